/*
 * Edits a structogram's function header in a dialog. setStructogram has to come first: it fills
 * the return type list from DataTypes and copies the variables of the current parameters into a
 * working list. The parameter button edits that working list through VariablesForm, and only the
 * OK button turns it back into Parameter objects on the structogram. Name and return type stay in
 * txtFunctionsname and cmbReturnType for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Dialog for the function header of a structogram: function name, return type and parameter
    /// list. The caller takes name and return type over; the parameters are written back on OK.
    /// </summary>
    public class StructogramCodeForm : Form
    {
        private Structogram structogram;
        /// <summary>
        /// The variables of the edited parameter list, in parameter order.
        /// </summary>
        private List<Variable> parameterVariables;

        private Label lblFunctionName;
        internal TextBox txtFunctionsname;
        private Label lblReturnType;
        internal ComboBox cmbReturnType;
        private Label lblParameterList;
        private ListBox lstParameter;
        private Button btnEditParameterList;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;

        public StructogramCodeForm()
        {
            InitializeComponent();
            parameterVariables = new List<Variable>();
        }

        internal void setStructogram(Structogram s)
        {
            structogram = s;

            // The return types are the data types that the variables dialog offers as well.
            cmbReturnType.Items.Clear();
            cmbReturnType.Items.AddRange(DataTypes.Singleton.getDataTypes().ToArray());
            int index = cmbReturnType.Items.IndexOf(s.ReturnType);
            // A return type that is not among the data types falls back to the first entry, so the
            // box always opens with a selection.
            cmbReturnType.SelectedIndex = index >= 0 ? index : 0;

            parameterVariables.Clear();
            foreach (Parameter p in s.getParameter())
            {
                parameterVariables.Add(p.getVariable());
            }
            showParameters();
        }

        private void showParameters()
        {
            lstParameter.Items.Clear();
            foreach (Variable v in parameterVariables)
            {
                // One line per parameter: type, a star for a pointer, a space, then the name, so
                // type int with the pointer flag and name p shows as int* p.
                lstParameter.Items.Add(v.Typ + (v.IstPointer ? "*" : "") + " " + v.Name);
            }
        }

        private void btnEditParameterList_Click(object sender, EventArgs e)
        {
            // Names are checked against the global variables and the parameters.
            VariablesForm form = new VariablesForm(parameterVariables, structogram.getAllVariables());
            form.Text = Properties.Resources.dlgEditParameterList;
            form.StartPosition = FormStartPosition.CenterParent;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The working list is replaced only on OK; Cancel keeps the previous one.
                parameterVariables = form.variables;
                showParameters();
            }
            form.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Rebuilds the list from getParameter with one new Parameter per working variable, in
            // the same order; Cancel leaves that list untouched here.
            List<Parameter> parameters = structogram.getParameter();
            parameters.Clear();
            foreach (Variable v in parameterVariables)
            {
                Parameter p = new Parameter();
                p.setVariable(v);
                parameters.Add(p);
            }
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

        /// <summary>
        /// AcceptButton and CancelButton, set near the end, make Enter run btnOK_Click and Escape
        /// run btnCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblFunctionName = new Label();
            this.txtFunctionsname = new TextBox();
            this.lblReturnType = new Label();
            this.cmbReturnType = new ComboBox();
            this.lblParameterList = new Label();
            this.lstParameter = new ListBox();
            this.btnEditParameterList = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblFunctionName
            // 
            this.lblFunctionName.AutoSize = true;
            this.lblFunctionName.Location = new Point(12, 15);
            this.lblFunctionName.Name = "lblFunctionName";
            this.lblFunctionName.Text = Properties.Resources.dlgFunctionName;
            // 
            // txtFunctionsname
            // 
            this.txtFunctionsname.Location = new Point(110, 12);
            this.txtFunctionsname.Name = "txtFunctionsname";
            this.txtFunctionsname.Size = new Size(250, 20);
            this.txtFunctionsname.TabIndex = 0;
            // 
            // lblReturnType
            // 
            this.lblReturnType.AutoSize = true;
            this.lblReturnType.Location = new Point(12, 45);
            this.lblReturnType.Name = "lblReturnType";
            this.lblReturnType.Text = Properties.Resources.dlgReturnType;
            // 
            // cmbReturnType
            // 
            this.cmbReturnType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbReturnType.Location = new Point(110, 42);
            this.cmbReturnType.Name = "cmbReturnType";
            this.cmbReturnType.Size = new Size(150, 21);
            this.cmbReturnType.TabIndex = 1;
            // 
            // lblParameterList
            // 
            this.lblParameterList.AutoSize = true;
            this.lblParameterList.Location = new Point(12, 75);
            this.lblParameterList.Name = "lblParameterList";
            this.lblParameterList.Text = Properties.Resources.dlgParameterList;
            // 
            // lstParameter
            // 
            this.lstParameter.Location = new Point(110, 75);
            this.lstParameter.Name = "lstParameter";
            this.lstParameter.Size = new Size(250, 95);
            this.lstParameter.TabIndex = 2;
            // 
            // btnEditParameterList
            // 
            this.btnEditParameterList.Location = new Point(110, 176);
            this.btnEditParameterList.Name = "btnEditParameterList";
            this.btnEditParameterList.Size = new Size(170, 23);
            this.btnEditParameterList.TabIndex = 3;
            this.btnEditParameterList.Text = Properties.Resources.dlgEditParameterList;
            this.btnEditParameterList.UseVisualStyleBackColor = true;
            this.btnEditParameterList.Click += new EventHandler(this.btnEditParameterList_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(204, 215);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = Properties.Resources.btnOK;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(285, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = Properties.Resources.btnCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // StructogramCodeForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 250);
            this.Controls.Add(this.lblFunctionName);
            this.Controls.Add(this.txtFunctionsname);
            this.Controls.Add(this.lblReturnType);
            this.Controls.Add(this.cmbReturnType);
            this.Controls.Add(this.lblParameterList);
            this.Controls.Add(this.lstParameter);
            this.Controls.Add(this.btnEditParameterList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StructogramCodeForm";
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.dlgDefineFunctionHeader;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
