/*
 * Adds a monospaced, multi-line code box to the code dialog, a button that writes the description
 * label into the code as a block comment, and a variable panel whose chosen entry is typed in at
 * the caret.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Code dialog with a code box: the description can be put into the code as a comment, and a
    /// visible variable can be inserted at the caret.
    /// </summary>
    public class TextCodeForm : CodeForm
    {
        internal TextBox txtCode;
        internal Button btnInsertComment;
        private InsertVariablePanel insertVariablePanel;
        private System.ComponentModel.IContainer components;

        public TextCodeForm()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because the panel exists only once that has
            // run.
            insertVariablePanel.EventInsert += new InsertVariablePanel.InsertEventHandler(insertVariablePanel_EventInsert);
        }

        protected override void setVariables(List<Variable> list)
        {
            insertVariablePanel.setVariables(list);
        }

        private void insertVariablePanel_EventInsert()
        {
            // SelectedText replaces the selection, or inserts at the caret when nothing is
            // selected; focus returns so typing continues in the box.
            txtCode.SelectedText = insertVariablePanel.getCodeToInsert();
            txtCode.Focus();
        }

        private void btnInsertComment_Click(object sender, EventArgs e)
        {
            // Uses the base dialog's description label.
            txtCode.SelectedText = "/* " + lblComment.Text + " */";
            txtCode.Focus();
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
            this.txtCode = new TextBox();
            this.btnInsertComment = new Button();
            this.insertVariablePanel = new InsertVariablePanel();
            this.SuspendLayout();
            // 
            // txtCode
            // 
            this.txtCode.AcceptsReturn = true;
            this.txtCode.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCode.Location = new Point(27, 80);
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.ScrollBars = ScrollBars.Vertical;
            this.txtCode.Size = new Size(318, 80);
            this.txtCode.TabIndex = 1;
            // 
            // btnInsertComment
            // 
            this.btnInsertComment.Location = new Point(355, 80);
            this.btnInsertComment.Name = "btnInsertComment";
            this.btnInsertComment.Size = new Size(160, 23);
            this.btnInsertComment.TabIndex = 2;
            this.btnInsertComment.Text = "Kommentar einfügen";
            this.btnInsertComment.UseVisualStyleBackColor = true;
            this.btnInsertComment.Click += new EventHandler(this.btnInsertComment_Click);
            // 
            // insertVariablePanel
            // 
            this.insertVariablePanel.Location = new Point(15, 180);
            this.insertVariablePanel.Name = "insertVariablePanel";
            this.insertVariablePanel.TabIndex = 3;
            // 
            // TextCodeForm
            // 
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnInsertComment);
            this.Controls.Add(this.insertVariablePanel);
            this.Name = "TextCodeForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
