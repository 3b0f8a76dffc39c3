/*
 * Base dialog for editing an element's code: derived dialogs add their own fields, and this part
 * shows the element's description, offers a button for the block's local variables and closes with
 * OK or Cancel. setOwnerControl has to run before the variables button is used, because it fills
 * block and the visible variable list. After each accepted variables edit the new list goes to
 * setVariables, so a derived dialog can refresh what it offers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Base of the code dialogs of the elements: shows the element's description, edits the local
    /// variables of the element's block and closes with OK or Cancel.
    /// </summary>
    public class CodeForm : Form
    {
        /// <summary>
        /// The variables visible in the element's block.
        /// </summary>
        protected List<Variable> variables;
        /// <summary>
        /// Block of the owner element; it stays null until setOwnerControl runs.
        /// </summary>
        protected Block block;
        protected ElementControl ownerControl;

        protected Label label2;
        protected Label lblComment;
        protected Button btnOK;
        protected Button btnCancel;
        protected Button button1;
        private System.ComponentModel.IContainer components;

        public CodeForm()
        {
            InitializeComponent();
            variables = new List<Variable>();
        }

        /// <summary>
        /// Takes the element's block and the variables visible there.
        /// </summary>
        internal virtual void setOwnerControl(ElementControl ec)
        {
            ownerControl = ec;
            block = ec.getElement().getBlock();
            variables = block.getAllVariables();
            setVariables(variables);
        }

        /// <summary>
        /// Shows the visible variables; the dialogs that offer variables override it.
        /// </summary>
        protected virtual void setVariables(List<Variable> list)
        {
        }

        internal void addComment(string comment)
        {
            lblComment.Text = comment;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            openVariablesForm("");
        }

        /// <summary>
        /// Edits the local variables of the element's block, with the name box already filled;
        /// on OK the block and the visible list take them over.
        /// </summary>
        protected void openVariablesForm(string name)
        {
            // The first list is the block's own variables to edit and the second the visible ones.
            // On OK the form's variables replace the block's locals and its controlList becomes
            // the new visible list.
            VariablesForm form = new VariablesForm(block.getVariables(), variables);
            form.txtName.Text = name;
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                block.setVariables(form.variables);
                variables = form.controlList;
                setVariables(variables);
            }
            form.Dispose();
        }

        /// <summary>
        /// Virtual, so a derived dialog can run its own steps before calling btnOK_Click, which
        /// sets the OK result and closes.
        /// </summary>
        protected virtual void btnOK_Click_1(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Escape reaches this handler too, because btnCancel is the form's CancelButton.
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
            this.label2 = new Label();
            this.lblComment = new Label();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.button1 = new Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Text = Properties.Resources.dlgDescription + ":";
            // 
            // lblComment
            // 
            this.lblComment.Location = new Point(26, 30);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new Size(460, 40);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(410, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = Properties.Resources.btnOK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click_1);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(323, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = Properties.Resources.btnCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // button1
            // 
            this.button1.Location = new Point(19, 270);
            this.button1.Name = "button1";
            this.button1.Size = new Size(120, 23);
            this.button1.TabIndex = 9;
            this.button1.Text = Properties.Resources.dlgLocalVariables;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // CodeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(523, 309);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CodeForm";
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.menuEditCode;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
