/*
 * Shows a dialog of numbered tips loaded from tipps.xml in the executable's directory. The
 * constructor reads the file with the system default encoding. It stores the text of up to 100
 * root children named tip in tips and sets count to how many were kept. Any failure is shown in a
 * message box and leaves count at zero. It then displays the tip at the given 1-based number, and
 * each click on the next button shows the following one, wrapping to the first after the last.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Reflection;

namespace Struktograf2
{

    public class TippsForm : System.Windows.Forms.Form
    {

        #region Konstruktoren/Destruktoren

        public TippsForm(int nr)
        {
            tips = new string[100];
            currentTipNr = nr;

            InitializeComponent();

            string inhalt = "";
            // Locates the file beside the running assembly rather than in the current working
            // directory.
            string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            FileInfo file = new FileInfo(dir + "\\tipps.xml");
            try
            {
                StreamReader reader = new StreamReader(file.FullName, Encoding.Default);
                inhalt = reader.ReadToEnd();
                reader.Close();

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched during parsing.
                doc.XmlResolver = null;
                doc.LoadXml(inhalt);
                XmlElement root = doc.DocumentElement;
                XmlNode sibling = root.FirstChild;
                int j = 0;
                do
                {
                    // Only direct children of the root are scanned; comments, whitespace and other
                    // element names are skipped without using a slot.
                    if (sibling.Name == "tip")
                    {
                        tips[j] = sibling.InnerText;
                        j++;
                    }
                    sibling = sibling.NextSibling;
                } while ((sibling != null) && (j < 100));
                count = j;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Texteditor");
            }

            // Runs even after a load error; an empty slot concatenates as empty text.
            showTipp();
            CenterToScreen();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #endregion

        #region Vom Windows-Formular-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnNextTip;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RichTextBox txtTippText;
        
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf mit dem Code-Editor nicht geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNextTip = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtTippText = new System.Windows.Forms.RichTextBox();
            this.chkShowTipps = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnNextTip
            // 
            this.btnNextTip.Location = new System.Drawing.Point(415, 233);
            this.btnNextTip.Name = "btnNextTip";
            this.btnNextTip.Size = new System.Drawing.Size(126, 23);
            this.btnNextTip.TabIndex = 0;
            this.btnNextTip.Text = "nächster Tipp";
            this.btnNextTip.UseVisualStyleBackColor = true;
            this.btnNextTip.Click += new System.EventHandler(this.btnNextTip_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 233);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "schließen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtTippText
            // 
            this.txtTippText.BackColor = System.Drawing.SystemColors.Control;
            this.txtTippText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTippText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTippText.Location = new System.Drawing.Point(26, 34);
            this.txtTippText.Name = "txtTippText";
            this.txtTippText.Size = new System.Drawing.Size(515, 180);
            this.txtTippText.TabIndex = 2;
            this.txtTippText.Text = "";
            // 
            // chkShowTipps
            // 
            this.chkShowTipps.AutoSize = true;
            this.chkShowTipps.Checked = true;
            this.chkShowTipps.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTipps.Location = new System.Drawing.Point(26, 237);
            this.chkShowTipps.Name = "chkShowTipps";
            this.chkShowTipps.Size = new System.Drawing.Size(185, 17);
            this.chkShowTipps.TabIndex = 3;
            this.chkShowTipps.Text = "Tipps bei Programmstart anzeigen";
            this.chkShowTipps.UseVisualStyleBackColor = true;
            // 
            // TippsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 280);
            this.Controls.Add(this.chkShowTipps);
            this.Controls.Add(this.txtTippText);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNextTip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TippsForm";
            this.Text = "Aktuelle Tipps";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.CheckBox chkShowTipps;

        public int currentTipNr;
        private string[] tips;
        private int count;
        #endregion

        #region Eventhandler

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        #endregion

        #region Methoden

        private void showTipp()
        {
            txtTippText.Text = "Tipp Nummer " + currentTipNr.ToString() + ": \n\n";
            txtTippText.Text += "Wussten Sie schon, dass ...\n" + tips[currentTipNr - 1];
            // Leaves currentTipNr pointing at the next tip, e.g. with count 5, showing tip 5 moves
            // it to 6, which wraps to 1.
            currentTipNr++;
            if (currentTipNr > count)
            {
                currentTipNr = 1;
            }
        }

        private void btnNextTip_Click(System.Object sender, System.EventArgs e)
        {
            showTipp();
        }

        #endregion

    }

}
