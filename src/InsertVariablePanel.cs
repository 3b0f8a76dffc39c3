/*
 * Offers the block's variables in a combo box, optionally with one or two array indexes, and hands
 * the resulting expression to its owner. setVariables must run before any selection, since both
 * handlers index into the stored list. The paste button builds the text, stores it and raises
 * EventInsert, whose handler reads it back through getCodeToInsert.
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
	/// Description of InsertVariablePanel
	/// </summary>
	internal class InsertVariablePanel : System.Windows.Forms.UserControl
	{
		List<Variable> variables;
		string codeToInsert;
		protected System.Windows.Forms.Label lblchooseIndex;
		protected System.Windows.Forms.ComboBox cmbIndex2;
		protected System.Windows.Forms.ComboBox cmbIndex1;
		protected System.Windows.Forms.Label index2Label;
		protected System.Windows.Forms.Label index1Lable;
		protected System.Windows.Forms.Button btnPaste;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.ComboBox cmbVariables;
		
		public InsertVariablePanel()
		{
			InitializeComponent();
		}
		
		public event InsertEventHandler EventInsert;
		
		public delegate void InsertEventHandler();

		/// <summary>
		/// get the source code to insert in the block
		/// </summary>
		public string getCodeToInsert()
		{
			return codeToInsert;
		}
		
		private void InitializeComponent()
		{
			this.lblchooseIndex = new System.Windows.Forms.Label();
			this.cmbIndex2 = new System.Windows.Forms.ComboBox();
			this.cmbIndex1 = new System.Windows.Forms.ComboBox();
			this.index2Label = new System.Windows.Forms.Label();
			this.index1Lable = new System.Windows.Forms.Label();
			this.btnPaste = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbVariables = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblchooseIndex
			// 
			this.lblchooseIndex.AutoSize = true;
			this.lblchooseIndex.Location = new System.Drawing.Point(178, 48);
			this.lblchooseIndex.Name = "lblchooseIndex";
			this.lblchooseIndex.Size = new System.Drawing.Size(199, 13);
			this.lblchooseIndex.TabIndex = 34;
			this.lblchooseIndex.Text = "Index eingeben oder Variable auswählen";
			// 
			// cmbIndex2
			// 
			this.cmbIndex2.FormattingEnabled = true;
			this.cmbIndex2.Location = new System.Drawing.Point(290, 24);
			this.cmbIndex2.Name = "cmbIndex2";
			this.cmbIndex2.Size = new System.Drawing.Size(98, 21);
			this.cmbIndex2.TabIndex = 29;
			// 
			// cmbIndex1
			// 
			this.cmbIndex1.FormattingEnabled = true;
			this.cmbIndex1.Location = new System.Drawing.Point(181, 24);
			this.cmbIndex1.Name = "cmbIndex1";
			this.cmbIndex1.Size = new System.Drawing.Size(98, 21);
			this.cmbIndex1.TabIndex = 28;
			// 
			// index2Label
			// 
			this.index2Label.AutoSize = true;
			this.index2Label.Location = new System.Drawing.Point(287, 5);
			this.index2Label.Name = "index2Label";
			this.index2Label.Size = new System.Drawing.Size(61, 13);
			this.index2Label.TabIndex = 33;
			this.index2Label.Text = "Feldindex 2";
			// 
			// index1Lable
			// 
			this.index1Lable.AutoSize = true;
			this.index1Lable.Location = new System.Drawing.Point(178, 5);
			this.index1Lable.Name = "index1Lable";
			this.index1Lable.Size = new System.Drawing.Size(52, 13);
			this.index1Lable.TabIndex = 32;
			this.index1Lable.Text = "Feldindex";
			// 
			// btnPaste
			// 
			this.btnPaste.Location = new System.Drawing.Point(400, 22);
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(75, 23);
			this.btnPaste.TabIndex = 30;
			this.btnPaste.Text = global::Struktograf2.Properties.Resources.menuPaste;
			this.btnPaste.UseVisualStyleBackColor = true;
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 31;
			this.label1.Text = "Variable einsetzen";
			// 
			// cmbVariables
			// 
			this.cmbVariables.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cmbVariables.FormattingEnabled = true;
			this.cmbVariables.Location = new System.Drawing.Point(12, 22);
			this.cmbVariables.Name = "cmbVariables";
			this.cmbVariables.Size = new System.Drawing.Size(149, 21);
			this.cmbVariables.TabIndex = 27;
			this.cmbVariables.SelectedIndexChanged += new System.EventHandler(this.cmbVariables_SelectedIndexChanged);
			// 
			// InsertVariablePanel
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblchooseIndex);
			this.Controls.Add(this.cmbIndex2);
			this.Controls.Add(this.cmbIndex1);
			this.Controls.Add(this.index2Label);
			this.Controls.Add(this.index1Lable);
			this.Controls.Add(this.btnPaste);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbVariables);
			this.Name = "InsertVariablePanel";
			this.Size = new System.Drawing.Size(486, 66);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		void cmbVariables_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex equals the position in variables because setVariables adds one row per
			// variable in order; non-arrays disable both index boxes and one-dimensional arrays
			// only the second.
			int index = cmbVariables.SelectedIndex;
			if (variables[index].ArrayLength <= 1 )
			{
				cmbIndex1.Text = " ";
				cmbIndex2.Text = " ";
				cmbIndex1.Enabled = false;
				cmbIndex2.Enabled = false;
			}
			else
			{
				cmbIndex1.Enabled = true;
				if (variables[index].ArrayLength2 <= 1 )
				{
					cmbIndex2.Text = " ";
					cmbIndex2.Enabled = false;
				}
				else
				{
					cmbIndex2.Enabled = true;
				}
			}
		}		
		
		public void setVariables(List<Variable> list)
		{
			this.variables = list;
			DataTable table = new DataTable("Variables");
			table.Columns.Add("name",typeof(string));
			table.Columns.Add("name_typ_anzahl",typeof(string));
			// The same array is reused for every variable; DataTable.Rows.Add copies its values
			// into a new row.
			object[] row = new object[2];
			foreach (var item in variables)
			{
				row[0] = item.Name;
				row[1] = item.Name + ": " + item.Typ;
				if (item.ArrayLength > 1)
				{
					row[1] = row[1] + "["+ item.ArrayLength+"]";
					if (item.ArrayLength2 > 1)
					{
						row[1] = row[1] + "["+ item.ArrayLength2+"]";
					}
				}
				table.Rows.Add(row);
				// Scalar int, long and short variables become index choices, prefixed with two
				// spaces that are trimmed on paste.
				if (item.ArrayLength <= 1)
				{
					if (item.Typ == "int" || item.Typ == "long" || item.Typ == "short")
					{
						cmbIndex1.Items.Add("  " + item.Name);
						cmbIndex2.Items.Add("  " + item.Name);
					}
				}
			}
			cmbVariables.DataSource = table;
			cmbVariables.ValueMember = "name";
			cmbVariables.DisplayMember = "name_typ_anzahl";
			cmbVariables.Invalidate();
		}
		
		/// <summary>
		/// paste button clicked
		/// </summary>
		protected void btnPaste_Click(object sender, EventArgs e)
		{
			if (this.cmbVariables.SelectedValue!= null)
			{
				string returnValue = cmbVariables.SelectedValue.ToString();
				int index = cmbVariables.SelectedIndex;
				int anzahl = variables[index].ArrayLength;
				String s = cmbIndex1.Text.Trim();
				// A second index is added only after a first one, and only for arrays: variable a
				// with lengths 5 and 3 and indexes i and 2 gives a[i][2], while a blank first
				// index gives just a.
				if (anzahl > 1 && s.Trim() != "")
				{
					returnValue = returnValue + "[" + s + "]";
					int anzahl2 = variables[index].ArrayLength2;
					s = cmbIndex2.Text.Trim();
					if (anzahl2 > 1 && s.Trim() != "")
					{
						returnValue = returnValue + "[" + s + "]";
					}
				}
				codeToInsert = returnValue;
				EventInsert();					
			}
		}		
	}
}
