/*
 * Dialog for editing an EnumerationType: the constructor fills the list view from the type's
 * elements and the two text boxes from its name and meaning. The add, delete, up and down handlers
 * change the list view and the EnumerationType together, so both keep the same element order. Name
 * and meaning are copied back only by OK, while element edits are already applied to the type when
 * the dialog is cancelled.
 */
using System.Resources;
using System.Windows.Forms;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
namespace Struktograf2 {
	/// <summary>
	/// Dialog zum Bearbeiten eines Aufzählungstyps.
	/// </summary>
	public class EnumForm : System.Windows.Forms.Form {
        /// <summary>
        /// The edited type itself, not a copy: every list change is written to it at once, and
        /// getEnumeration returns this same object.
        /// </summary>
        private EnumerationType enumeration;
		private System.ComponentModel.IContainer components;
		private Label label7;
        private TextBox txtStructMeaning;
        private Label label6;
        internal TextBox txtStructName;
		private System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblVariable;
		private System.Windows.Forms.Button btnAddNew;
        private Button btnCancel;
        private Button btnOK;
		internal System.Windows.Forms.ListView valueList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
        private Button btnUp;
        private Button btnDown;
		
		public EnumForm(EnumerationType e) {
			
            enumeration = e;
			//Windows-Formular-Designer-Unterstützung
			InitializeComponent();
            
            //eigene
            foreach(string s in e.getEnumerationElements()){
              
                ListViewItem item = new ListViewItem(s);
		        valueList.Items.Add(item);
            }
            txtStructName.Text = e.Name;
            txtStructMeaning.Text = e.Meaning;
		}

        /// <summary>
        /// Moves the selected element one place down in both views. Example: [a, b, c] with b
        /// selected (index 1) becomes [a, c, b], and the enumeration deletes b by value and
        /// reinserts it at index 2. The last element stays where it is.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e) {
            if (valueList.SelectedItems.Count == 0)
                return;
            ListViewItem item = valueList.SelectedItems[0];
            int index = valueList.Items.IndexOf(item);
            if (index < valueList.Items.Count - 1) {
                valueList.Items.Remove(item);
                valueList.Items.Insert(index + 1, item);
                enumeration.deleteEnumerationElement(item.Text);
                enumeration.addEnumerationElement(item.Text, index + 1);
            }
        }

        /// <summary>
        /// Mirror of btnDown_Click; the element at index 0 cannot move up, so nothing changes for
        /// it.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e) {
            if (valueList.SelectedItems.Count == 0)
                return;
            ListViewItem item = valueList.SelectedItems[0];
            int index = valueList.Items.IndexOf(item);
            if (index > 0) {
                valueList.Items.Remove(item);
                valueList.Items.Insert(index - 1, item);
                enumeration.deleteEnumerationElement(item.Text);
                enumeration.addEnumerationElement(item.Text,index-1);
            }
        }
        
		/// <summary>
		/// Removes the selected row and the element with the same text; MultiSelect is off, so at
		/// most one index is selected.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e) {
			if(valueList.SelectedIndices.Count > 0){
				int index = valueList.SelectedIndices[0];
				string value = valueList.Items[index].Text;
                enumeration.deleteEnumerationElement(value);
                valueList.Items.RemoveAt(index);
				this.Invalidate();
			}
		}

		/// <summary>
		/// Appends the text box content as a new element unless an element with exactly that text
		/// already exists; the comparison is case-sensitive.
		/// </summary>
		private void btnAccept_Click(object sender, System.EventArgs e) {
			string text = txtName.Text;
			int count = 0;
            if (enumeration.getEnumerationElements().Count > 0) {
                foreach (string s in enumeration.getEnumerationElements()) {
                    if (s == text)
                        count++;
                }
            }
			if(count > 0){
				MessageBox.Show(Struktograf2.Properties.Resources.dlgVariableNameAssigned);
				return;
			}
			ListViewItem item = new ListViewItem(txtName.Text);
			valueList.Items.Add(item);
			// The insert index is the current element count, so the new value goes last, matching
			// its position at the end of the list view.
			enumeration.addEnumerationElement(txtName.Text,enumeration.getEnumerationElements().Count);
			
		}
		
		internal EnumerationType getEnumeration(){
			return enumeration;
		}

		/// <summary>
		/// The button's DialogResult is also set to Cancel in the designer, so a modal caller sees
		/// Cancel either way.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Only here are name and meaning written back; setting DialogResult to OK then ends a
        /// modal ShowDialog with that result.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            enumeration.Name = txtStructName.Text;
            enumeration.Meaning = txtStructMeaning.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

		#region Vom Windows-Formular-Designer generierter Code
		/// <summary>
		/// Die verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
		if( disposing ) {
			if(components != null) {
				components.Dispose();
			}
		}
		base.Dispose( disposing );
		}
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
        private void InitializeComponent(){
            this.label7 = new System.Windows.Forms.Label();
            this.txtStructMeaning = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtStructName = new System.Windows.Forms.TextBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblVariable = new System.Windows.Forms.Label();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.valueList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(228, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(133, 13);
            this.label7.TabIndex = 66;
            this.label7.Text = "Bedeutung des Datentyps:";
            // 
            // txtStructMeaning
            // 
            this.txtStructMeaning.Location = new System.Drawing.Point(211, 42);
            this.txtStructMeaning.Name = "txtStructMeaning";
            this.txtStructMeaning.Size = new System.Drawing.Size(258, 20);
            this.txtStructMeaning.TabIndex = 65;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(27, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(109, 13);
            this.label6.TabIndex = 64;
            this.label6.Text = "Name des Datentyps:";
            // 
            // txtStructName
            // 
            this.txtStructName.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStructName.Location = new System.Drawing.Point(27, 40);
            this.txtStructName.Name = "txtStructName";
            this.txtStructName.Size = new System.Drawing.Size(167, 22);
            this.txtStructName.TabIndex = 63;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(129, 358);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 50;
            this.btnDelete.Text = Struktograf2.Properties.Resources.dlgDelete;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(25, 320);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(169, 22);
            this.txtName.TabIndex = 44;
            // 
            // lblVariable
            // 
            this.lblVariable.AutoSize = true;
            this.lblVariable.Location = new System.Drawing.Point(27, 304);
            this.lblVariable.Name = "lblVariable";
            this.lblVariable.Size = new System.Drawing.Size(80, 13);
            this.lblVariable.TabIndex = 47;
            this.lblVariable.Text = "neues Element:";
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new System.Drawing.Point(200, 320);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(95, 23);
            this.btnAddNew.TabIndex = 46;
            this.btnAddNew.Text = Struktograf2.Properties.Resources.btnAccept;
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(25, 358);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 49;
            this.btnCancel.Text = Struktograf2.Properties.Resources.dlgCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(394, 358);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 48;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // valueList
            // 
            this.valueList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.valueList.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueList.FullRowSelect = true;
            this.valueList.GridLines = true;
            this.valueList.Location = new System.Drawing.Point(25, 79);
            this.valueList.MultiSelect = false;
            this.valueList.Name = "valueList";
            this.valueList.Size = new System.Drawing.Size(363, 222);
            this.valueList.TabIndex = 43;
            this.valueList.UseCompatibleStateImageBehavior = false;
            this.valueList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = Struktograf2.Properties.Resources.dlgName;
            this.columnHeader1.Width = 358;
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(394, 160);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 67;
            this.btnUp.Text = "nach oben";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(394, 189);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 68;
            this.btnDown.Text = "nach unten";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // EnumForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 393);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtStructMeaning);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtStructName);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblVariable);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.valueList);
            this.Name = "EnumForm";
            this.Text = "EnumForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
