/*
 * A dialog for editing a function-call element. The user picks the called structogram, optionally
 * a variable to receive its return value, and up to two array indices for that variable.
 * setOwnerControl must run first: it loads the structogram list and the variables visible from the
 * element's block, then selects the current target. Selecting a target raises
 * cmbName_SelectedIndexChanged, which sets the return type and rebuilds the variable list.
 * updateVariableList binds a DataTable of variables filtered by return type to cmbVariables and
 * fills the index boxes. The selection handler maps the chosen row back into variables through the
 * table's pos column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Beschreibung für FunctionCallCodeForm.
    /// </summary>
    public class FunctionCallCodeForm : CodeForm
    {
        /// <summary>
        /// Same order as the cmbName items, so cmbName.SelectedIndex indexes directly into this
        /// list.
        /// </summary>
        private List<Structogram> structograms;
        /// <summary>
        /// Title of the selected structogram; the argument-list button uses it to look the
        /// structogram up again.
        /// </summary>
        internal string functionText;
        /// <summary>
        /// The variable chosen to receive the result; it stays null until one is picked or set.
        /// </summary>
        internal Variable variable;
        private IContainer components;
        private Label label4;
        private Label label3;
        private Button btArgumentlist;
        private Label lblOpenBracket;
        private Label label1;
        internal ComboBox cmbVariables;
        internal ComboBox cmbName;
        private Label label5;
        private Label label6;
        internal TextBox txtReturnType;
        protected Label lblchooseIndex;
        public ComboBox cmbIndex2;
        public ComboBox cmbIndex1;
        protected Label index2Label;
        protected Label index1Lable;

        public FunctionCallCodeForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //liefert das Struktogramm der aktuell gewaehlten Funktion
        internal Structogram getStructogram()
        {
            // With nothing selected the index is -1, and the list access throws
            // ArgumentOutOfRangeException.
            int pos = cmbName.SelectedIndex;
            return structograms[pos];
        }

        /// <summary>
        /// The order matters here. variables and the cmbName items must exist before SelectedIndex
        /// is set, because setting it raises cmbName_SelectedIndexChanged, which reads both. If the
        /// element has no Target, the structogram is looked up by the element's text. If none is
        /// found, nothing is selected and the return type stays empty, so updateVariableList offers
        /// every variable.
        /// </summary>
        internal override void setOwnerControl(ElementControl ec)
        {
            ownerControl = ec;
            block = ((FunctionCall)ownerControl.getElement()).getBlock();
            variables = block.getAllVariables();
            structograms = mainForm.Singleton.getStructograms();
            foreach (Structogram s in structograms)
            {
                cmbName.Items.Add(s.Code);
            }
            Structogram signatur = ((FunctionCall)ec.getElement()).Target;
            string index1 = ((FunctionCall)ec.getElement()).ArrayIndex;
            string index2 = ((FunctionCall)ec.getElement()).ArrayIndex2;
            if (signatur == null)
            {
                string id = ((FunctionCall)ec.getElement()).Text;
                signatur = mainForm.Singleton.getStructogram(id);
            }
            if (signatur != null)
            {
                txtReturnType.Text = signatur.ReturnType;
                cmbName.SelectedIndex = structograms.IndexOf(signatur);
                functionText = signatur.Title;
                cmbIndex1.Text = index1;
                cmbIndex2.Text = index2;
            }
            updateVariableList();
        }

        internal List<Variable> getVariables()
        {
            return variables;
        }

        private void cmbVariable_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pos = cmbVariables.SelectedIndex;
            if (pos >= 0)
            {
                DataTable data = (DataTable)cmbVariables.DataSource;
                // The table is filtered, so the visible row number differs from the variable's
                // position; column 2 holds that position. For example, with variables [a:int,
                // s:float, b:int] and return type int, the rows are a and b, and row 1 maps to
                // position 2, which is b.
                int pos2 = (int)data.Rows[pos][2];
                // A scalar disables both index boxes, a one-dimensional array enables only the
                // first, and a two-dimensional array enables both.
                if (variables[pos2].ArrayLength <= 1)
                {
                    cmbIndex1.Text = " ";
                    cmbIndex2.Text = " ";
                    cmbIndex1.Enabled = false;
                    cmbIndex2.Enabled = false;
                }
                else
                {
                    cmbIndex1.Enabled = true;
                    if (variables[pos2].ArrayLength2 <= 1)
                    {
                        cmbIndex2.Text = " ";
                        cmbIndex2.Enabled = false;
                    }
                    else
                    {
                        cmbIndex2.Enabled = true;
                    }
                }
                variable = variables[pos2];
            }
        }

        internal void setVariable(Variable v)
        {
            variable = v;
            // Matches on the pos column, so this works only after updateVariableList has bound the
            // table.
            cmbVariables.SelectedValue = variables.IndexOf(v);
        }

        protected void btnVariables_Click(object sender, EventArgs e)
        {
            List<Variable> localVariables = block.getVariables();
            // The dialog receives the block's own variables and all visible ones. On OK, the
            // block's locals and this form's list are replaced and the combo is rebuilt. A form
            // shown with ShowDialog is not disposed when it closes, hence the explicit Dispose.
            var form = new VariablesForm(localVariables, this.variables);
            form.StartPosition = FormStartPosition.CenterParent;
            DialogResult dr = form.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                localVariables = form.variables;
                variables = form.controlList;
                block.setVariables(localVariables);
                this.updateVariableList();
            }
            form.Dispose();
        }

        private void cmbName_SelectedIndexChanged(object sender, EventArgs e)
        {
            int pos = cmbName.SelectedIndex;
            Structogram s = structograms[pos];
            txtReturnType.Text = s.ReturnType;
            functionText = s.Title;
            updateVariableList();
            // Picking a function that returns void disables the receiver choice; the list is still
            // rebuilt first with void as the type filter.
            if (s.ReturnType == "void")
            {
                cmbVariables.Enabled = false;
            }
            else
            {
                cmbVariables.Enabled = true;
            }
        }

        private void updateVariableList()
        {
            DataTable tab = new DataTable("Variables");
            tab.Columns.Add("name", typeof (string));


            tab.Columns.Add("name_typ_anzahl", typeof (string));
            tab.Columns.Add("pos", typeof(int));
            object[] arr = new object[3];
            // pos advances for every variable, including filtered ones, so the pos column always
            // holds the index into variables.
            int pos = 0;
            cmbIndex1.Items.Clear();
            cmbIndex2.Items.Clear();
            foreach (Variable v in variables)
            {
                if (v.Typ == txtReturnType.Text || txtReturnType.Text == "")
                {
                    arr[0] = v.Name;
                    arr[1] = v.Name + ": " + v.Typ;
                    arr[2] = pos;
                    // The label gains one bracket per dimension longer than 1 and then * for a
                    // pointer. For example, m of type int with lengths 3 and 4 shows as m:
                    // int[3][4].
                    if (v.ArrayLength > 1)
                    {
                        arr[1] = arr[1] + "[" + v.ArrayLength.ToString() + "]";
                    }
                    if (v.ArrayLength2 > 1)
                    {
                        arr[1] = arr[1] + "[" + v.ArrayLength2.ToString() + "]";
                    }
                    if (v.IstPointer)
                    {
                        arr[1] = arr[1] + "*";
                    }
                    // Rows.Add copies the array's values into a new row, so arr can be reused for
                    // the next variable.
                    tab.Rows.Add(arr);
                    // Only scalar integer variables are offered as index choices.
                    if (v.ArrayLength <= 1)
                    {
                        if (v.Typ == "int" || v.Typ == "long" || v.Typ == "short")
                        {
                            // Names get two leading spaces. They come only from variables that
                            // passed the return-type filter, so a non-integer return type leaves
                            // the index lists empty.
                            cmbIndex1.Items.Add("  " + v.Name);
                            cmbIndex2.Items.Add("  " + v.Name);
                        }
                    }
                }
                pos++;
            }

            cmbVariables.DisplayMember = "name_typ_anzahl";
            cmbVariables.ValueMember = "pos";
            // Binding selects the first row; the selection handler is left out of it, so it
            // neither replaces the chosen variable nor resets the index boxes.
            cmbVariables.SelectedIndexChanged -= new EventHandler(this.cmbVariable_SelectedIndexChanged);
            cmbVariables.DataSource = tab;
            cmbVariables.SelectedIndexChanged += new EventHandler(this.cmbVariable_SelectedIndexChanged);
            cmbVariables.Invalidate();
            try
            {
                // The list is filtered, so the row is found by the "pos" value, the position in
                // variables; with the variable absent no row matches.
                cmbVariables.SelectedValue = variables.IndexOf(variable);
            }
            catch (Exception)
            {
                cmbVariables.SelectedIndex = -1;
            }
        }

        private void btArgumentlist_Click(object sender, EventArgs e)
        {
            // Looks the structogram up by title, the same lookup setOwnerControl uses with the
            // element's text. ownerControl must be a FunctionCallControl, or the cast throws.
            Structogram myStructogram = mainForm.Singleton.getStructogram(functionText);
            var form = new ArgumentForm();
            form.setStructogram(myStructogram);
            form.setFunctionCallControl((FunctionCallControl)ownerControl);
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowDialog(this);
            form.Dispose();
        }


        protected override void setVariables(List<Variable> list)
        {
            // The list argument is ignored; the combo is rebuilt from the current variables field.
            updateVariableList();
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FunctionCallCodeForm));
            this.label4 = new Label();
            this.label3 = new Label();
            this.btArgumentlist = new Button();
            this.lblOpenBracket = new Label();
            this.label1 = new Label();
            this.cmbVariables = new ComboBox();
            this.label5 = new Label();
            this.txtReturnType = new TextBox();
            this.label6 = new Label();
            this.cmbName = new ComboBox();
            this.lblchooseIndex = new Label();
            this.cmbIndex2 = new ComboBox();
            this.cmbIndex1 = new ComboBox();
            this.index2Label = new Label();
            this.index1Lable = new Label();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(26, 33);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 181);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "Funktionsname";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(457, 185);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(14, 15);
            this.label3.TabIndex = 14;
            this.label3.Text = ")";
            // 
            // btArgumentlist
            // 
            this.btArgumentlist.Location = new System.Drawing.Point(363, 181);
            this.btArgumentlist.Name = "btArgumentlist";
            this.btArgumentlist.Size = new System.Drawing.Size(88, 23);
            this.btArgumentlist.TabIndex = 13;
            this.btArgumentlist.Text = Properties.Resources.dlgArgumentList;
            this.btArgumentlist.UseVisualStyleBackColor = true;
            this.btArgumentlist.Click += new System.EventHandler(this.btArgumentlist_Click);
            // 
            // lblOpenBracket
            // 
            this.lblOpenBracket.AutoSize = true;
            this.lblOpenBracket.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblOpenBracket.Location = new System.Drawing.Point(348, 185);
            this.lblOpenBracket.Name = "lblOpenBracket";
            this.lblOpenBracket.Size = new System.Drawing.Size(14, 15);
            this.lblOpenBracket.TabIndex = 12;
            this.lblOpenBracket.Text = "(";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 95);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Rückgabetyp";
            // 
            // cmbVariables
            // 
            this.cmbVariables.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmbVariables.FormattingEnabled = true;
            this.cmbVariables.Location = new System.Drawing.Point(104, 126);
            this.cmbVariables.Name = "cmbVariables";
            this.cmbVariables.Size = new System.Drawing.Size(121, 23);
            this.cmbVariables.TabIndex = 9;
            this.cmbVariables.SelectedIndexChanged += new System.EventHandler(this.cmbVariable_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(457, 129);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(14, 15);
            this.label5.TabIndex = 18;
            this.label5.Text = "=";
            // 
            // txtReturnType
            // 
            this.txtReturnType.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtReturnType.Location = new System.Drawing.Point(104, 91);
            this.txtReturnType.Name = "txtReturnType";
            this.txtReturnType.ReadOnly = true;
            this.txtReturnType.Size = new System.Drawing.Size(78, 21);
            this.txtReturnType.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(53, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 20;
            this.label6.Text = "Variable";
            // 
            // cmbName
            // 
            this.cmbName.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cmbName.FormattingEnabled = true;
            this.cmbName.Location = new System.Drawing.Point(104, 177);
            this.cmbName.Name = "cmbName";
            this.cmbName.Size = new System.Drawing.Size(238, 23);
            this.cmbName.TabIndex = 25;
            this.cmbName.SelectedIndexChanged += new System.EventHandler(this.cmbName_SelectedIndexChanged);
            // 
            // lblchooseIndex
            // 
            this.lblchooseIndex.AutoSize = true;
            this.lblchooseIndex.Location = new System.Drawing.Point(241, 150);
            this.lblchooseIndex.Name = "lblchooseIndex";
            this.lblchooseIndex.Size = new System.Drawing.Size(199, 13);
            this.lblchooseIndex.TabIndex = 31;
            this.lblchooseIndex.Text = "Index eingeben oder Variable auswählen";
            // 
            // cmbIndex2
            // 
            this.cmbIndex2.FormattingEnabled = true;
            this.cmbIndex2.Location = new System.Drawing.Point(353, 126);
            this.cmbIndex2.Name = "cmbIndex2";
            this.cmbIndex2.Size = new System.Drawing.Size(98, 21);
            this.cmbIndex2.TabIndex = 30;
            // 
            // cmbIndex1
            // 
            this.cmbIndex1.FormattingEnabled = true;
            this.cmbIndex1.Location = new System.Drawing.Point(244, 126);
            this.cmbIndex1.Name = "cmbIndex1";
            this.cmbIndex1.Size = new System.Drawing.Size(98, 21);
            this.cmbIndex1.TabIndex = 29;
            // 
            // index2Label
            // 
            this.index2Label.AutoSize = true;
            this.index2Label.Location = new System.Drawing.Point(350, 107);
            this.index2Label.Name = "index2Label";
            this.index2Label.Size = new System.Drawing.Size(61, 13);
            this.index2Label.TabIndex = 28;
            this.index2Label.Text = "Feldindex 2";
            // 
            // index1Lable
            // 
            this.index1Lable.AutoSize = true;
            this.index1Lable.Location = new System.Drawing.Point(241, 107);
            this.index1Lable.Name = "index1Lable";
            this.index1Lable.Size = new System.Drawing.Size(52, 13);
            this.index1Lable.TabIndex = 27;
            this.index1Lable.Text = "Feldindex";
            // 
            // FunctionCallCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 312);
            this.Controls.Add(this.lblchooseIndex);
            this.Controls.Add(this.cmbIndex2);
            this.Controls.Add(this.cmbIndex1);
            this.Controls.Add(this.index2Label);
            this.Controls.Add(this.index1Lable);
            this.Controls.Add(this.txtReturnType);
            this.Controls.Add(this.cmbVariables);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblOpenBracket);
            this.Controls.Add(this.btArgumentlist);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cmbName);
            this.HelpButton = true;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.Name = "FunctionCallCodeForm";
            this.Text = "Funktionsaufruf: Code bearbeiten";
            this.Controls.SetChildIndex(this.cmbName, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.btArgumentlist, 0);
            this.Controls.SetChildIndex(this.lblOpenBracket, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.cmbVariables, 0);
            this.Controls.SetChildIndex(this.txtReturnType, 0);
            this.Controls.SetChildIndex(this.lblComment, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.index1Lable, 0);
            this.Controls.SetChildIndex(this.index2Label, 0);
            this.Controls.SetChildIndex(this.cmbIndex1, 0);
            this.Controls.SetChildIndex(this.cmbIndex2, 0);
            this.Controls.SetChildIndex(this.lblchooseIndex, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
