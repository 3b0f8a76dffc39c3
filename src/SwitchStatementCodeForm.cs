/*
 * Dialog for choosing the variable a switch statement tests, with up to two array index texts.
 * setOwnerControl must run before the dialog is shown: it collects the block's variables of type
 * int, long, short, char or byte, preselects the statement's current argument and fills the combo
 * boxes. The selection handler enables the index boxes according to the chosen variable's array
 * lengths, and OK stores the trimmed index texts, which callers read through getVariable, Index
 * and Index2. The local-variables button edits the block's variables in a VariablesForm and
 * refills the boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Compression;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace Struktograf2
{
    public class SwitchStatementCodeForm : SwitchStatementForm
    {
        private ElementControl ownerControl;
        private Block block;
        /// <summary>
        /// Candidates in the same order as the items of cmbVariables, so a combo position is also
        /// an index into this list.
        /// </summary>
        internal List<Variable> variables;
        private VariablesForm variablesform;

        private Variable variable;

        private String index;

        internal String Index
        {
            get { return index; }
            set { index = value; }
        }

        private String index2;

        internal String Index2
        {
            get { return index2; }
            set { index2 = value; }
        }

        private int selectedIndex;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel structogramPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbVariables;
        private System.Windows.Forms.Button button1;
        protected System.Windows.Forms.Label lblchooseIndex;
        protected System.Windows.Forms.ComboBox cmbIndex2;
        protected System.Windows.Forms.ComboBox cmbIndex1;
        protected System.Windows.Forms.Label index2Label;
        protected System.Windows.Forms.Label index1Lable;

        public SwitchStatementCodeForm()
        {
            InitializeComponent();
            variables = new List<Variable>();
            cmbVariables.LostFocus += new System.EventHandler(this.cmbVariables_LostFocus);
        }

        /// <summary>
        /// Typed text that exactly names a candidate is turned into a real selection, using its
        /// position in variables, which matches the combo order.
        /// </summary>
        private void cmbVariables_LostFocus(Object sender, System.EventArgs e)
        {
            if (cmbVariables.SelectedIndex < 0)
            {
                int pos = 0;
                String variablenName = cmbVariables.Text;
                bool isContained = false;

                foreach (Variable item in variables)
                {

                    if (item.Name == variablenName)
                    {
                        isContained = true;
                        break;
                    }
                    pos++;
                }
                if (isContained)
                {
                    cmbVariables.SelectedIndex = pos;
                }

            }
        }

        internal override void setText(string txt)
        {
            base.setText(txt);
            this.cmbVariables.SelectedValue = txt;
        }

        /// <summary>
        /// When the statement has no argument, the first candidate is preselected with empty
        /// indices; with no argument and no candidates, variable stays null.
        /// </summary>
        internal void setOwnerControl(ElementControl ec)
        {
            ownerControl = ec;
            block = ownerControl.getElement().getBlock();
            foreach (Variable item in block.getAllVariables())
            {
                if (item.Typ == "int" || item.Typ == "long" || item.Typ == "short"
                    || item.Typ == "char" || item.Typ == "byte")
                    variables.Add(item);
            }

            Argument argument = ((SwitchStatement)ec.getElement()).getArgument();
            if (argument != null)
            {
                this.variable = argument.getVariable();
                this.Index = argument.Index;
                this.Index2 = argument.Index2;
            }

            if (argument == null && variables.Count > 0)
            {
                variable = variables[0];
                this.Index = "";
                this.Index2 = "";
            }

            setVariables(variables);
        }

        private void setVariables(List<Variable> list)
        {
            // The local selectedIndex hides the field of the same name. Only non-array int, long
            // and short candidates become index entries, and i counts just those, so i is their
            // position in the index boxes. Example: candidates n:int, arr:int[5] and k:long give
            // index entries "  n" and "  k", and an Index of "k" selects position 1.
            int i = 0;
            int selectedIndex = -1;
            int count = 0;
            this.variables = list;

            this.cmbVariables.Items.Clear();
            this.cmbIndex1.Items.Clear();
            this.cmbIndex2.Items.Clear();
            foreach (Variable item in variables)
            {
                this.cmbVariables.Items.Add(item);
                if (item.ArrayLength <= 1)
                {
                    if (item.Typ == "int" || item.Typ == "long" || item.Typ == "short")
                    {
                        this.cmbIndex1.Items.Add("  " + item.Name);
                        this.cmbIndex2.Items.Add("  " + item.Name);

                        if (item.Name == this.Index)
                        {
                            this.cmbIndex1.SelectedIndex = i;
                        }

                        if (item.Name == this.Index2)
                        {
                            this.cmbIndex2.SelectedIndex = i;
                        }
                        i++;
                    }
                }
                // A stored index that names no listed variable, such as a literal, is shown as
                // free text instead.
                if (cmbIndex1.SelectedIndex < 0)
                {
                    cmbIndex1.Text = this.Index;
                }

                if (cmbIndex2.SelectedIndex < 0)
                {
                    cmbIndex2.Text = this.Index2;
                }

                if (variable == item)
                {
                    selectedIndex = count;
                }

                count++;
            }
            if (selectedIndex >= 0)
            {
                this.cmbVariables.SelectedIndex = selectedIndex;
            }
        }

        protected void button1_Click(object sender, EventArgs e)
        {

            // The dialog edits the variables declared in the block of the enclosing block control.
            // On OK they are written back, and the candidate list is replaced by the form's
            // control list before the boxes are refilled.
            Block b = ((BlockControl)ownerControl.Parent).getBlock();
            List<Variable> vars = b.getVariables();
            variablesform = new VariablesForm(vars, variables);
            // The name typed into the variable box is prefilled only when this handler is invoked
            // with that box as sender.
            if (sender == this.cmbVariables)
            {
                this.variablesform.txtName.Text = this.cmbVariables.Text;
            }
            variablesform.StartPosition = FormStartPosition.CenterParent;
            DialogResult result = variablesform.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                vars = variablesform.variables;
                variables = variablesform.controlList;
                b.setVariables(vars);
                setVariables(variables);
                cmbVariables.Focus();
            }
            variablesform.Dispose();
        }

        private void txtText_TextUpdate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The index boxes follow the chosen variable: a scalar disables both, while an array
        /// enables the first and enables the second only when ArrayLength2 is above 1. Example:
        /// ArrayLength 5 with ArrayLength2 1 enables index 1 and blanks index 2.
        /// </summary>
        private void cmbVariables_SelectedValueChanged(object sender, EventArgs e)
        {
            int index = this.cmbVariables.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            if (variables[index].ArrayLength <= 1)
            {
                this.cmbIndex1.Text = " ";
                this.cmbIndex2.Text = " ";
                this.cmbIndex1.Enabled = false;
                this.cmbIndex2.Enabled = false;
            }
            else
            {
                this.cmbIndex1.Enabled = true;
                if (variables[index].ArrayLength2 <= 1)
                {
                    this.cmbIndex2.Text = " ";
                    this.cmbIndex2.Enabled = false;
                }
                else
                {
                    this.cmbIndex2.Enabled = true;
                }
            }
            this.variable = variables[index];
        }

        internal Variable getVariable()
        {
            return variable;
        }

        /// <summary>
        /// Stores the raw text; trimming happens only on OK.
        /// </summary>
        private void cmbIndex1_Leave(object sender, EventArgs e)
        {
            index = cmbIndex1.Text;
        }

        private void cmbIndex2_Leave(object sender, EventArgs e)
        {
            index2 = cmbIndex2.Text;
        }

        private void btnOK_Click_2(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The index texts are read again here because pressing OK need not fire Leave on the index
        /// boxes first; the blank " " of a cleared box counts as no index.
        /// </summary>
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            index = cmbIndex1.Text.Trim();
            index2 = cmbIndex2.Text.Trim();

            base.btnOK_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, wires these handlers to this form: the variable box's selection
        /// change, Leave on both index boxes, the local-variables button and the inherited OK
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SwitchStatementCodeForm));
            this.label2 = new System.Windows.Forms.Label();
            this.structogramPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbVariables = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lblchooseIndex = new System.Windows.Forms.Label();
            this.cmbIndex2 = new System.Windows.Forms.ComboBox();
            this.cmbIndex1 = new System.Windows.Forms.ComboBox();
            this.index2Label = new System.Windows.Forms.Label();
            this.index1Lable = new System.Windows.Forms.Label();
            this.structogramPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(27, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "switch(";
            // 
            // structogramPanel
            // 
            this.structogramPanel.Controls.Add(this.label2);
            this.structogramPanel.Location = new System.Drawing.Point(31, 24);
            this.structogramPanel.Name = "structogramPanel";
            this.structogramPanel.Size = new System.Drawing.Size(89, 20);
            this.structogramPanel.TabIndex = 21;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(428, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = ")";
            // 
            // cmbVariables
            // 
            this.cmbVariables.FormattingEnabled = true;
            this.cmbVariables.Location = new System.Drawing.Point(122, 24);
            this.cmbVariables.Name = "cmbVariables";
            this.cmbVariables.Size = new System.Drawing.Size(142, 21);
            this.cmbVariables.TabIndex = 0;
            this.cmbVariables.SelectedValueChanged += new System.EventHandler(this.cmbVariables_SelectedValueChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(28, 54);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Lokale Variablen...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click_1);
            // 
            // lblchooseIndex
            // 
            this.lblchooseIndex.AutoSize = true;
            this.lblchooseIndex.Location = new System.Drawing.Point(270, 48);
            this.lblchooseIndex.Name = "lblchooseIndex";
            this.lblchooseIndex.Size = new System.Drawing.Size(199, 13);
            this.lblchooseIndex.TabIndex = 39;
            this.lblchooseIndex.Text = "Index eingeben oder Variable auswählen";
            // 
            // cmbIndex2
            // 
            this.cmbIndex2.FormattingEnabled = true;
            this.cmbIndex2.Location = new System.Drawing.Point(346, 24);
            this.cmbIndex2.Name = "cmbIndex2";
            this.cmbIndex2.Size = new System.Drawing.Size(76, 21);
            this.cmbIndex2.TabIndex = 36;
            this.cmbIndex2.Leave += new System.EventHandler(this.cmbIndex2_Leave);
            // 
            // cmbIndex1
            // 
            this.cmbIndex1.FormattingEnabled = true;
            this.cmbIndex1.Location = new System.Drawing.Point(273, 24);
            this.cmbIndex1.Name = "cmbIndex1";
            this.cmbIndex1.Size = new System.Drawing.Size(64, 21);
            this.cmbIndex1.TabIndex = 35;
            this.cmbIndex1.Leave += new System.EventHandler(this.cmbIndex1_Leave);
            // 
            // index2Label
            // 
            this.index2Label.AutoSize = true;
            this.index2Label.Location = new System.Drawing.Point(343, 5);
            this.index2Label.Name = "index2Label";
            this.index2Label.Size = new System.Drawing.Size(61, 13);
            this.index2Label.TabIndex = 38;
            this.index2Label.Text = "Feldindex 2";
            // 
            // index1Lable
            // 
            this.index1Lable.AutoSize = true;
            this.index1Lable.Location = new System.Drawing.Point(270, 5);
            this.index1Lable.Name = "index1Lable";
            this.index1Lable.Size = new System.Drawing.Size(52, 13);
            this.index1Lable.TabIndex = 37;
            this.index1Lable.Text = "Feldindex";
            // 
            // SwitchStatementCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 330);
            this.Controls.Add(this.lblchooseIndex);
            this.Controls.Add(this.cmbIndex2);
            this.Controls.Add(this.cmbIndex1);
            this.Controls.Add(this.index2Label);
            this.Controls.Add(this.index1Lable);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmbVariables);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.structogramPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SwitchStatementCodeForm";
            this.Text = "Code-Editor";
            this.Controls.SetChildIndex(this.structogramPanel, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cmbVariables, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.index1Lable, 0);
            this.Controls.SetChildIndex(this.index2Label, 0);
            this.Controls.SetChildIndex(this.cmbIndex1, 0);
            this.Controls.SetChildIndex(this.cmbIndex2, 0);
            this.Controls.SetChildIndex(this.lblchooseIndex, 0);
            this.structogramPanel.ResumeLayout(false);
            this.structogramPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
