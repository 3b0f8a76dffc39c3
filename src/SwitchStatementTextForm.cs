/*
 * Switch-statement form that takes its selection text from a free text box instead of a list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Das Formular für das Textlabel einer Switch-Case-Anweisung
    /// </summary>
    class SwitchStatementTextForm : SwitchStatementForm
    {
        internal TextBox txtText;
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            this.txtText = new System.Windows.Forms.TextBox();


            this.SuspendLayout();
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(105, 24);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(175, 20);
            this.txtText.TabIndex = 0;
            this.txtText.LostFocus += new System.EventHandler(this.txtText_LostFocus);
            // 
            // SwitchStatementTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(303, 327);
            this.Controls.Add(this.txtText);
            this.Name = "SwitchStatementTextForm";
            this.Controls.SetChildIndex(this.txtText, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void txtText_LostFocus(object sender, EventArgs e)
        {
            // Typed text is stored only when the box loses focus.
            selectionText = txtText.Text;
        }

        internal override void setText(string txt)
        {
            selectionText = txt;
            this.txtText.Text = selectionText;
        }
    }
}
