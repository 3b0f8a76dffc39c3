/*
 * Modal dialog with one multi-line text box and OK and Cancel buttons. The caller fills it with
 * setText, shows it, and reads getText only when ShowDialog returns OK. Escape acts as Cancel
 * through CancelButton.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Dialog that edits the text of an element on several lines.
    /// </summary>
    public class frmTextEdit : Form
    {
        private TextBox txtText;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;

        public frmTextEdit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with the typed character already in the text, the caret behind it.
        /// </summary>
        public frmTextEdit(char c)
            : this()
        {
            // Used when a key is typed on an element with empty text, so the dialog opens with
            // that character entered.
            setText(c.ToString());
        }

        internal void setText(string text)
        {
            txtText.Text = text;
            // Puts the caret after the text, so typing appends rather than replacing it.
            txtText.SelectionStart = txtText.Text.Length;
        }

        internal string getText()
        {
            return txtText.Text;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtText = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.AcceptsReturn = true;
            this.txtText.Font = Properties.Settings.Default.Schriftart;
            this.txtText.Location = new Point(12, 12);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = ScrollBars.Vertical;
            this.txtText.Size = new Size(360, 110);
            this.txtText.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(216, 132);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = Properties.Resources.btnOK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(297, 132);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = Properties.Resources.btnCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmTextEdit
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 167);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTextEdit";
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.menuEditText;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
