using System;
using System.Drawing;
using System.Windows.Forms;
using Struktograf2.Properties;

namespace Struktograf2
{
    /// <summary>
    /// Draws a plain statement as a box with its text (its code in code view). The text is
    /// edited in place in txtText, which lies over lblText while it is shown.
    /// </summary>
    public class StatementControl : ElementControl
    {
        protected Label lblText;
        protected MyTextBox txtText;
        private System.ComponentModel.IContainer components;

        public StatementControl()
        {
            InitializeComponent();
            forwardMouseEvents(lblText);

            DoubleClick += new EventHandler(StatementControl_DoubleClick);
            txtText.GotFocus += new EventHandler(txtText_GotFocus);
            txtText.LostFocus += new EventHandler(txtText_LostFocus);
        }

        private void StatementControl_DoubleClick(object sender, EventArgs e)
        {
            edit();
        }

        private void txtText_GotFocus(object sender, EventArgs e)
        {
            // Mono hands the focus back to the box after it was hidden; that is no edit.
            if (!txtText.Visible)
            {
                return;
            }
            setTextFocus(true);
        }

        /// <summary>
        /// Leaving the text box keeps the typed text in the element and rebuilds the diagram.
        /// </summary>
        private void txtText_LostFocus(object sender, EventArgs e)
        {
            if (!txtText.Visible)
            {
                return;
            }
            element.Text = txtText.Text;
            lblText.Text = txtText.Text;
            txtText.Hide();
            setTextFocus(false);
            // Rebuilt after the event, as the click that took the focus may still be at work on a
            // control that the rebuild disposes.
            BeginInvoke(new MethodInvoker(reDraw));
        }

        internal override void setElement(Element e)
        {
            base.setElement(e);
            if (e != null)
            {
                lblText.Text = isCodeView ? e.Code : e.Text;
            }
        }

        #region Bearbeiten
        internal override void edit()
        {
            if (isCodeView)
            {
                editCode();
                return;
            }
            txtText.Text = element.Text;
            txtText.SetBounds(lblText.Left, lblText.Top, lblText.Width, lblText.Height);
            txtText.BringToFront();
            txtText.Show();
            txtText.Focus();
            txtText.SelectionStart = txtText.Text.Length;
        }

        /// <summary>
        /// Starts editing from a typed key; on an empty text the key's character is the first one
        /// typed. 32 stands for no character.
        /// </summary>
        internal void edit(int ascii)
        {
            if (txtText.Visible)
            {
                return;
            }
            edit();
            if (!isCodeView && element.Text == string.Empty && ascii != 32)
            {
                txtText.Text = ((char)ascii).ToString();
                txtText.SelectionStart = txtText.Text.Length;
            }
        }

        internal override void editCode()
        {
            TextCodeForm form = new TextCodeForm();
            form.setOwnerControl(this);
            form.txtCode.Text = element.Code;
            form.addComment(element.Text);
            form.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = form.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                element.Code = form.txtCode.Text;
            }
            form.Dispose();
            reDraw();
        }
        #endregion

        #region Layout und Druck
        internal override void calculateMinimumBounds(Graphics g)
        {
            int referenceSize = Settings.Default.referenceSize;
            lblText.Text = isCodeView ? element.Code : element.Text;
            // An empty text measures with no height, so a sample with ascender and descender
            // gives the line height instead.
            string text = lblText.Text == "" ? "Gg" : lblText.Text;
            SizeF size = g.MeasureString(text, Settings.Default.Schriftart);
            textWidth = (int)size.Width + 8;
            minimumWidth = textWidth > referenceSize ? textWidth : referenceSize;
            int height = (int)size.Height + 8;
            minimumHeight = height > referenceSize ? height : referenceSize;
        }

        internal override void position(int x, int y, int width, int height)
        {
            SuspendLayout();
            SetBounds(x - 2, y - 2, width + 2, height + 2);
            lblText.SetBounds(2, 2, width - 2, height - 2);
            txtText.SetBounds(2, 2, width - 2, height - 2);
            ResumeLayout(true);
        }

        internal override void print(Graphics g)
        {
            base.print(g);
            // Loops print their own caption.
            if (element is Statement)
            {
                g.DrawString(lblText.Text, Settings.Default.Schriftart, new SolidBrush(Color.Black), new Point(Left + lblText.Left, Top + lblText.Top));
            }
        }
        #endregion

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
            this.lblText = new Label();
            this.txtText = new MyTextBox();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Font = Settings.Default.Schriftart;
            this.lblText.Location = new Point(2, 2);
            this.lblText.Name = "lblText";
            this.lblText.TextAlign = ContentAlignment.MiddleLeft;
            this.lblText.UseMnemonic = false;
            // 
            // txtText
            // 
            this.txtText.Font = Settings.Default.Schriftart;
            this.txtText.Location = new Point(2, 2);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.BorderStyle = BorderStyle.None;
            this.txtText.Hide();
            // 
            // StatementControl
            // 
            this.AutoSize = false;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblText);
            this.Name = "StatementControl";
            this.Size = new Size(40, 40);
            this.ResumeLayout(false);
        }
    }
}
