/*
 * Code-entry dialog for a loop condition: it reuses the inherited txtCode box, places it between a
 * "while (" label and a ")" label, and gives all three the same Courier New font so the condition
 * reads as one line of C.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Struktograf2
{
    public class LoopCodeForm : TextCodeForm
    {
        internal Label whileLabel1;
        internal Label whileLabel2;
        private System.ComponentModel.IContainer components;

        public LoopCodeForm()
        {
            InitializeComponent();
            Font f = new Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.txtCode.TabIndex = 1;
            // txtCode spans x 90 to 340, so the closing label at 341 sits directly after it and
            // the opening label at 27 sits before it.
            this.txtCode.SetBounds(90, 80, 250, 50);
            whileLabel1 = new Label();
            whileLabel1.Text = "while (";
            whileLabel2 = new Label();
            whileLabel2.Text = ")";
            whileLabel1.Location = new Point(27, 84);
            whileLabel2.Location = new Point(341, 84);
            Controls.Add(whileLabel1);
            Controls.Add(whileLabel2);
            whileLabel1.Font = f;
            whileLabel2.Font = f;
            this.txtCode.Font = f;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoopCodeForm));
            this.SuspendLayout();
            // 
            // LoopCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoopCodeForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
