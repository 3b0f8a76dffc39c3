/*
 * Runs a Windows Forms dialog in which the user edits a list of variables: each row of the list
 * view shows a name, a type (with "*" for a pointer), two array counts, a meaning and a value, and
 * its Tag holds the matching Variable. New entries are typed into the input fields and added by
 * the accept button, and a double-click copies a row into those fields and sets changeMode so that
 * the next accept edits that row instead. The variables list and the list view rows are kept in
 * the same order, because deletion removes the same index from both. controlList holds every known
 * variable and is used to reject duplicate names and is pruned on deletion. The caller reads both
 * lists after OK or Cancel has closed the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Struktograf2
{
    /// <summary>
    /// Liste mit anzulegenden Variablen
    /// </summary>
    public class VariablesForm : Form
    {
        #region Steuerelemente

        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Button btnAddNew;
        private Label lblVariable;
        private ComboBox cmbTyp;
        private Button btnDelete;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// Each row's Tag is the Variable it shows; the sub-items are in column order: name, type,
        /// count 1, count 2, meaning, value.
        /// </summary>
        internal ListView variableslist;
        internal TextBox txtName;
        private ColumnHeader columnHeader3;
        /// <summary>
        /// Only this count box has the digit filter and the handler that locks the value field;
        /// txtCount2 takes any keys and is checked only in the accept handler.
        /// </summary>
        private TextBox txtCount;
        private Label label2;
        private Label label3;
        private TextBox textBox3;
        private ColumnHeader columnHeader4;
        private TextBox txtMeaning;
        private Label label4;
        private CheckBox chbPointer;
        private Label label5;
        private TextBox textBox1;
        private ColumnHeader columnHeader5;
        private TextBox textBox2;
        private TextBox txtWert;
        private Label label1;
        private TextBox txtCount2;
        private Label label6;
        private ColumnHeader columnHeader6;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// komplette Variablenliste
        /// </summary>
        internal List<Variable> controlList;

        /// <summary>
        /// liste der auf der Variablenform manipulierten/aktiven Variablen
        /// </summary>
        internal List<Variable> variables;

        /// <summary>
        /// liste der Datentypen
        /// </summary>
        private List<string> typeList;

        /// <summary>
        /// flagt, wenn die Variablenliste bereits existiert und Veränderungen 
        /// an den vorhandenen Variable vorgenomment werden sollen
        /// </summary>
        private bool changeMode;

        #endregion

        /// <summary>
        /// Releases the designer's component container only when disposing is true; the base call
        /// then disposes the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events; the tab order runs through the inputs (1–8),
        /// then OK, Cancel and Delete, and AcceptButton/CancelButton let Enter and Escape act as OK
        /// and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VariablesForm));
            this.variableslist = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnAddNew = new Button();
            this.lblVariable = new Label();
            this.cmbTyp = new ComboBox();
            this.txtName = new TextBox();
            this.btnDelete = new Button();
            this.txtCount = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.textBox3 = new TextBox();
            this.txtMeaning = new TextBox();
            this.label4 = new Label();
            this.chbPointer = new CheckBox();
            this.label5 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.txtWert = new TextBox();
            this.label1 = new Label();
            this.txtCount2 = new TextBox();
            this.label6 = new Label();
            this.SuspendLayout();
            // 
            // variableslist
            // 
            this.variableslist.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader6,
            this.columnHeader4,
            this.columnHeader5});
            this.variableslist.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.variableslist.FullRowSelect = true;
            this.variableslist.GridLines = true;
            this.variableslist.Location = new Point(12, 21);
            this.variableslist.Name = "variableslist";
            this.variableslist.Size = new Size(545, 119);
            this.variableslist.TabIndex = 12;
            this.variableslist.UseCompatibleStateImageBehavior = false;
            this.variableslist.View = View.Details;
            this.variableslist.SelectedIndexChanged += new EventHandler(this.variableslist_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = Properties.Resources.dlgName;
            this.columnHeader1.Width = 107;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Datentyp";
            this.columnHeader2.Width = 77;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = Properties.Resources.dlgArrayLength;
            this.columnHeader3.Width = 64;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Länge2";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = Properties.Resources.dlgMeaning;
            this.columnHeader4.Width = 149;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Wert";
            this.columnHeader5.Width = 78;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(446, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(12, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = Properties.Resources.dlgCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new Point(303, 254);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new Size(95, 23);
            this.btnAddNew.TabIndex = 8;
            this.btnAddNew.Text = Properties.Resources.btnAccept;
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new EventHandler(this.btnAccept_Click);
            // 
            // lblVariable
            // 
            this.lblVariable.AutoSize = true;
            this.lblVariable.Location = new Point(14, 198);
            this.lblVariable.Name = "lblVariable";
            this.lblVariable.Size = new Size(75, 13);
            this.lblVariable.TabIndex = 20;
            this.lblVariable.Text = "neue Variable:";
            // 
            // cmbTyp
            // 
            this.cmbTyp.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbTyp.FormattingEnabled = true;
            this.cmbTyp.Location = new Point(164, 214);
            this.cmbTyp.Name = "cmbTyp";
            this.cmbTyp.Size = new Size(123, 24);
            this.cmbTyp.TabIndex = 2;
            // 
            // txtName
            // 
            this.txtName.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new Point(12, 214);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(144, 22);
            this.txtName.TabIndex = 1;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new Point(117, 290);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = Properties.Resources.dlgDelete;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // txtCount
            // 
            this.txtCount.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCount.Location = new Point(293, 215);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new Size(39, 21);
            this.txtCount.TabIndex = 3;
            this.txtCount.Text = "1";
            this.txtCount.TextChanged += new EventHandler(this.txtCount_TextChanged);
            this.txtCount.KeyPress += new KeyPressEventHandler(this.txtAnzahl_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(164, 198);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Datentyp:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(294, 198);
            this.label3.Name = "label3";
            this.label3.Size = new Size(37, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Anz.1:";
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = BorderStyle.None;
            this.textBox3.Location = new Point(410, 214);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new Size(147, 70);
            this.textBox3.TabIndex = 17;
            this.textBox3.TabStop = false;
            this.textBox3.Text = "\"Anzahl 1\" ist die Anzahl Arrayelemente.  Einfache Variablen haben die Anzahl 1, eindimensionale Felder haben and der zweiten Stelle eine 1";
            // 
            // txtMeaning
            // 
            this.txtMeaning.Location = new Point(12, 257);
            this.txtMeaning.Name = "txtMeaning";
            this.txtMeaning.Size = new Size(180, 20);
            this.txtMeaning.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(14, 240);
            this.label4.Name = "label4";
            this.label4.Size = new Size(59, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Bedeutung";
            // 
            // chbPointer
            // 
            this.chbPointer.AutoSize = true;
            this.chbPointer.Location = new Point(383, 218);
            this.chbPointer.Name = "chbPointer";
            this.chbPointer.Size = new Size(15, 14);
            this.chbPointer.TabIndex = 5;
            this.chbPointer.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(380, 202);
            this.label5.Name = "label5";
            this.label5.Size = new Size(37, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Zeiger";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Location = new Point(14, 141);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(504, 17);
            this.textBox1.TabIndex = 15;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Zum Bearbeiten Doppelklick";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Location = new Point(327, 146);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new Size(230, 42);
            this.textBox2.TabIndex = 16;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Wen \"Wert\" angegeben wird, erfolgt eine Initialisierung";
            // 
            // txtWert
            // 
            this.txtWert.Location = new Point(198, 257);
            this.txtWert.Name = "txtWert";
            this.txtWert.Size = new Size(89, 20);
            this.txtWert.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(195, 240);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Wert";
            // 
            // txtCount2
            // 
            this.txtCount2.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCount2.Location = new Point(338, 215);
            this.txtCount2.Name = "txtCount2";
            this.txtCount2.Size = new Size(39, 21);
            this.txtCount2.TabIndex = 4;
            this.txtCount2.Text = "1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(337, 198);
            this.label6.Name = "label6";
            this.label6.Size = new Size(40, 13);
            this.label6.TabIndex = 24;
            this.label6.Text = "Anz. 2:";
            // 
            // VariablesForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(592, 332);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCount2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtWert);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.chbPointer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMeaning);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.cmbTyp);
            this.Controls.Add(this.lblVariable);
            this.Controls.Add(this.btnAddNew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.variableslist);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "VariablesForm";
            this.Text = "Variablen bearbeiten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public VariablesForm() : base()
        {
            // This constructor starts with empty lists and fills neither the list view nor the
            // type combo box; only the other constructor loads the data types.
            InitializeComponent();

            variables = new List<Variable>();
            controlList = new List<Variable>();

            variableslist.DoubleClick += variableslist_DoubleClick;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="variablesList">liste der aktuell angelegten Variablen</param>
        /// <param name="completeList">komplette variablenliste</param>
        internal VariablesForm(List<Variable> variablesList, List<Variable> completeList):base()
        {
            // Both lists are copied, so adding or deleting here leaves the caller's List objects
            // unchanged, but the Variable objects are shared, so edits in the accept handler
            // change them in place.
            InitializeComponent();

            variables = new List<Variable>();
            controlList = new List<Variable>();

            variables.AddRange(variablesList);

            KeyPress += VariablesForm_KeyPress;
            variableslist.DoubleClick += variableslist_DoubleClick;

            controlList.AddRange(completeList);

            foreach (Variable var in variablesList)
            {
                ListViewItem itm = new ListViewItem(var.Name);
                itm.Tag = var;

                // For example, Typ "int" with IstPointer true is shown as "int*"; the Variable
                // itself keeps the bare type.
                string sType = var.Typ + ((var.IstPointer) ? "*" : "");
                itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, sType));

                // The sub-items must be added in the order of the column headers, because the
                // accept handler addresses them by index 1 to 5.
                itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, var.ArrayLength.ToString()));
                itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, var.ArrayLength2.ToString()));
                itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, var.Meaning));
                itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, var.Value));

                variableslist.Items.Add(itm);

                this.Invalidate();
            }

            // liste der in der ini-datei vordefinerten datentypen laden
            typeList = DataTypes.Singleton.getDataTypes();

            // The combo box items are built from typeList in the same order, so a combo index is
            // also a typeList index.
            string[] types = new string[typeList.Count];
            typeList.CopyTo(types, 0);
            cmbTyp.Items.AddRange(types);
            // With no data types the selection stays at -1, which the accept handler rejects with
            // a message.
            if (cmbTyp.Items.Count > 0)
            {
                cmbTyp.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Hooked up only in the list-taking constructor and does nothing.
        /// </summary>
        void VariablesForm_KeyPress(object sender, KeyPressEventArgs e)
        {
             
        }

        /// <summary>
        /// Variable zum Aendern doppelklicken -> DoubleClick EventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void variableslist_DoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row is loaded; without a selection the double-click changes
            // nothing and changeMode stays as it was.
            if (variableslist.SelectedItems.Count > 0)
            {
                changeMode = true;
                ListViewItem itm = variableslist.SelectedItems[0];
                Variable v2 = (Variable)itm.Tag;
                // IndexOf gives -1 when the variable's type is not among the loaded types, which
                // clears the combo selection; the accept handler then rejects the edit and selects
                // the first type.
                cmbTyp.SelectedIndex = this.typeList.IndexOf(v2.Typ);
                txtName.Text = v2.Name;
                txtMeaning.Text = v2.Meaning;
                txtWert.Text = v2.Value;
                txtCount.Text = v2.ArrayLength.ToString();
                txtCount2.Text = v2.ArrayLength2.ToString();
                chbPointer.Checked = v2.IstPointer;
                btnAddNew.Text = Properties.Resources.btnAccept;
                lblVariable.Text = Properties.Resources.dlgChangeVariableName;


                // The value field is only disabled here, never re-enabled; for later typing
                // txtCount_TextChanged sets the state from the count.
                if (v2.ArrayLength > 1)
                {
                    txtWert.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Variable löschen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The same index is removed from the list view and from variables, which relies on
            // both holding the variables in the same order.
            if (variableslist.SelectedIndices.Count > 0)
            {
                int i = variableslist.SelectedIndices[0];
                variableslist.Items.RemoveAt(i);
                // The name is read before the entry is removed, so that every entry with that name
                // can also be taken out of controlList.
                string name = variables[i].Name;
                variables.RemoveAt(i);
                // Runs backwards so that RemoveAt does not shift the entries still to be checked;
                // if two entries share the name, both are removed.
                for (int j = controlList.Count - 1; j >= 0; j--)
                {
                    if (controlList[j].Name == name)
                    {
                        controlList.RemoveAt(j);
                    }
                }

                this.Invalidate();

            }
        }

        /// <summary>
        /// Variable(n) in Liste übernehmen -> btnAccept
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            ListViewItem itm;
            Variable var;
            int length, length2;

            // Bei Aenderung
            if (changeMode)
            {
                // Edits the first selected row; if nothing is selected, only the mode reset below
                // runs.
                if (variableslist.SelectedIndices.Count > 0)
                {
                    itm = variableslist.SelectedItems[0];
                    var = (Variable)itm.Tag;

                    // wenn der Datentyp nicht in der Liste der Datentypen ist
                    if (cmbTyp.SelectedIndex < 0 || cmbTyp.SelectedIndex >= this.typeList.Count)
                    {
                        MessageBox.Show(Properties.Resources.dlgSelectTypeFromList + Properties.Resources.dlgCanCreateOwnTypes);
                        // Falls back to the first type so that the user can accept again, or to -1
                        // when there are no types.
                        cmbTyp.SelectedIndex = cmbTyp.Items.Count > 0 ? 0 : -1;
                    }
                    // Anzahlen, die keine Zahlen sind, werden abgelehnt, bevor die Variable
                    // geaendert wird; der Aenderungsmodus bleibt, damit sie berichtigt werden.
                    else if (!int.TryParse(txtCount.Text, out length) || !int.TryParse(txtCount2.Text, out length2))
                    {
                        // Returns before the mode reset, so changeMode stays true and the
                        // corrected counts apply to the same row.
                        MessageBox.Show(Properties.Resources.dlgArrayCountExplanation);
                        return;
                    }
                    else
                    {
                        // eigenschaften
                        var.Typ = typeList[cmbTyp.SelectedIndex];
                        // The name is not checked against controlList in change mode, unlike for a
                        // new variable.
                        var.Name = txtName.Text;
                        var.Meaning = txtMeaning.Text;
                        var.Value = txtWert.Text;
                        var.ArrayLength = length;
                        var.ArrayLength2 = length2;

                        var.IstPointer = chbPointer.Checked;

                        // sichtdarstellung
                        itm.SubItems[0].Text = var.Name;
                        // The shown type comes from the combo text plus "*" for a pointer, for
                        // example "char*", while var.Typ keeps it without the star.
                        string sType = cmbTyp.SelectedItem.ToString();
                        
                        if (chbPointer.Checked)
                        {
                            sType += "*";
                        }
                        // Sub-item indices 1 to 5 match the column order set up in the
                        // constructor.
                        itm.SubItems[1].Text = sType;
                        itm.SubItems[2].Text = var.ArrayLength.ToString();
                        itm.SubItems[3].Text = var.ArrayLength2.ToString();
                        itm.SubItems[4].Text = var.Meaning;
                        itm.SubItems[5].Text = var.Value;
                    }
                }
                // Change mode ends here, even when nothing was selected or the type was rejected;
                // only a rejected count returns above.
                this.changeMode = false;
                // Switches the button and label back to the texts for adding a new variable.
                btnAddNew.Text = Properties.Resources.dlgNew;
                lblVariable.Text = Properties.Resources.dlgNewVariable + ":";
                return;


            }

            // ist der Variablenname bereits vergeben?
            string name = txtName.Text;
            // Counts exact, case-sensitive name matches across the complete list, including
            // variables not shown in this form; any match rejects the new name.
            int count = 0;
            foreach (Variable v in controlList)
            {
                if (v.Name == name)
                {
                    count++;
                }
            }
            if (count > 0)
            {
                MessageBox.Show(Properties.Resources.dlgVariableNameAssigned);
                return;
            }

            // wenn der Datentyp nicht in der Liste der Datentypen ist
            if (cmbTyp.SelectedIndex < 0 || cmbTyp.SelectedIndex >= typeList.Count)
            {
                // Unlike in change mode, this path returns, so nothing is added until a listed
                // type is selected.
                MessageBox.Show(Properties.Resources.dlgSelectTypeFromList + Properties.Resources.dlgCanCreateOwnTypes);
                cmbTyp.SelectedIndex = cmbTyp.Items.Count > 0 ? 0 : -1;
                return;
            }

            // Anzahlen pruefen, bevor die Zeile angelegt wird
            if (!int.TryParse(txtCount.Text, out length) || !int.TryParse(txtCount2.Text, out length2))
            {
                // Both counts must parse as int; txtCount2 has no key filter, so letters typed
                // there end here.
                MessageBox.Show(Properties.Resources.dlgArrayCountExplanation);
                return;
            }

            // Datentyp
            string Typ = cmbTyp.SelectedItem.ToString();

            // bei Pointer
            if (chbPointer.Checked)
            {
                // ... ein Sternchen anhaengen
                Typ += "*";
            }

            // neue Variable hinzufuegen
            itm = new ListViewItem(txtName.Text);

            // The row shows the raw count text, so "007" is displayed as typed while the Variable
            // gets 7.
            itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, Typ));
            itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, txtCount.Text));
            itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, txtCount2.Text));
            itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, txtMeaning.Text));
            itm.SubItems.Add(new ListViewItem.ListViewSubItem(itm, txtWert.Text));

            variableslist.Items.Add(itm);

            // The Variable gets the type without "*"; the pointer state is stored separately in
            // IstPointer.
            var = new Variable(txtName.Text, cmbTyp.SelectedItem.ToString(), length, length2);
            var.Meaning = txtMeaning.Text;
            var.Value = txtWert.Text;
            var.IstPointer = chbPointer.Checked;


            // Appending to variables and to the list view keeps their indices aligned for
            // deletion, and adding to controlList makes the name count as taken for later entries.
            variables.Add(var);
            controlList.Add(var);
            // The Tag links the row to its Variable for the double-click edit and for
            // setSelection.
            itm.Tag = var;
        }

        /// <summary>
        /// Abbruchbutton -> btnClose
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult here also covers the click when the form is shown modelessly;
            // the caller decides whether to keep the edited lists.
            DialogResult = DialogResult.Cancel;
            Close();
        }


        /// <summary>
        /// Schliesst das dialogfenster -> btnOK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK only closes the dialog; the changes have already been written to variables,
            // controlList and the shared Variable objects.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Prüft, ob der Zahlenwert der Textbox "Anzahl" tastaturtechnisch angepasst wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAnzahl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits and backspace (character 8); every other key is marked handled
            // and so never reaches the text box.
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)8)
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Aktuelle Variable auf der Liste selektieren
        /// </summary>
        /// <param name="v2">zu selektierende Variable</param>
        internal void setSelection(Variable v2)
        {
            // Compares by reference, so only the row whose Tag is this exact object is selected;
            // other selected rows stay selected.
            foreach (ListViewItem itm in variableslist.Items)
            {
                if (itm.Tag == v2)
                {
                    itm.Selected = true;
                }
            }
        }

        /// <summary>
        /// Wired to the list view but does nothing; editing starts on double-click.
        /// </summary>
        private void variableslist_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sperrt das Wertfeld, wenn die Anzahl der Arrayelemente größer als 1 ist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCount_TextChanged(object sender, EventArgs e)
        {
            // Text that is no number, such as an empty field while the user clears it or pasted
            // text, is skipped. txtWert keeps its previous enabled state in that case.
            int length;
            // For example, "3" disables the value field and "1" or "0" enables it again.
            if (int.TryParse(txtCount.Text, out length))
            {
                if (length > 1)
                {
                    txtWert.Enabled = false;
                }
                else
                {
                    txtWert.Enabled = true;
                }
            }
            
        }
    }
}
