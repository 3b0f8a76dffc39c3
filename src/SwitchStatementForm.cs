/*
 * Modal dialog that edits the value list of a multiple-selection statement. fillList runs first:
 * it takes the caller's branch list and the indices that Delete must not clear, then adds one
 * numbered row per value. Row i and branches[i] stay aligned because each edit path changes both:
 * a double-click overlays the floating TextBox box on a value cell, losing focus writes the text
 * back, New appends a row and Delete blanks a value. OK closes with DialogResult.OK, and Cancel
 * closes through its button's DialogResult.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Struktograf2 {
    public class SwitchStatementForm : System.Windows.Forms.Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.RadioButton hasDefaultBranchYes;
        internal System.Windows.Forms.RadioButton hasDefaultBranchNo;
        internal System.Windows.Forms.ListView branchListView;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        protected System.Windows.Forms.Button btnOK;

        /// <summary>
        /// After fillList this is the caller's list object itself, edited in place; each entry is
        /// the value column of the row at the same index.
        /// </summary>
        internal List<String> branches;
        /// <summary>
        /// Row indices whose value Delete leaves unchanged; set only by fillList.
        /// </summary>
        internal List<int> emptyList;
        /// <summary>
        /// Floating editor for a value cell, created in the constructor and placed on the form by a
        /// double-click.
        /// </summary>
        TextBox box;
        internal String selectionText;




        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The list is a single-selection details view with number and value columns, and
        /// double-clicking it opens the editor box.
        /// </summary>
        protected virtual void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.hasDefaultBranchYes = new System.Windows.Forms.RadioButton();
            this.hasDefaultBranchNo = new System.Windows.Forms.RadioButton();
            this.branchListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnNew = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Auswahl-Text";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(114, 146);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(84, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = global::Struktograf2.Properties.Resources.menuDelete;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(369, 286);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(28, 286);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = global::Struktograf2.Properties.Resources.dlgCancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(115, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(91, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Mit \"sonst\"-Zweig";
            // 
            // hasDefaultBranchYes
            // 
            this.hasDefaultBranchYes.AutoSize = true;
            this.hasDefaultBranchYes.Location = new System.Drawing.Point(118, 46);
            this.hasDefaultBranchYes.Name = "hasDefaultBranchYes";
            this.hasDefaultBranchYes.Size = new System.Drawing.Size(36, 17);
            this.hasDefaultBranchYes.TabIndex = 4;
            this.hasDefaultBranchYes.TabStop = true;
            this.hasDefaultBranchYes.Text = global::Struktograf2.Properties.Resources.dlgYes;
            this.hasDefaultBranchYes.UseVisualStyleBackColor = true;
            // 
            // hasDefaultBranchNo
            // 
            this.hasDefaultBranchNo.AutoSize = true;
            this.hasDefaultBranchNo.Location = new System.Drawing.Point(118, 69);
            this.hasDefaultBranchNo.Name = "hasDefaultBranchNo";
            this.hasDefaultBranchNo.Size = new System.Drawing.Size(47, 17);
            this.hasDefaultBranchNo.TabIndex = 5;
            this.hasDefaultBranchNo.TabStop = true;
            this.hasDefaultBranchNo.Text = global::Struktograf2.Properties.Resources.dlgNo;
            this.hasDefaultBranchNo.UseVisualStyleBackColor = true;
            // 
            // branchListView
            // 
            this.branchListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.branchListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.branchListView.FullRowSelect = true;
            this.branchListView.GridLines = true;
            this.branchListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.branchListView.HideSelection = false;
            this.branchListView.LabelEdit = true;
            this.branchListView.Location = new System.Drawing.Point(6, 19);
            this.branchListView.MultiSelect = false;
            this.branchListView.Name = "branchListView";
            this.branchListView.Size = new System.Drawing.Size(102, 150);
            this.branchListView.TabIndex = 30;
            this.branchListView.TabStop = false;
            this.branchListView.UseCompatibleStateImageBehavior = false;
            this.branchListView.View = System.Windows.Forms.View.Details;
            this.branchListView.SelectedIndexChanged += new System.EventHandler(this.branchListView_SelectedIndexChanged);
            this.branchListView.DoubleClick += new System.EventHandler(this.branchListView_DoubleClick);
            this.branchListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.branchListView_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nr.";
            this.columnHeader1.Width = 28;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = global::Struktograf2.Properties.Resources.dlgValue;
            this.columnHeader2.Width = 43;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(114, 117);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(84, 23);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = global::Struktograf2.Properties.Resources.dlgNew;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox3);
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.hasDefaultBranchNo);
            this.groupBox2.Controls.Add(this.btnDelete);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.hasDefaultBranchYes);
            this.groupBox2.Controls.Add(this.textBox1);
            this.groupBox2.Controls.Add(this.btnNew);
            this.groupBox2.Controls.Add(this.branchListView);
            this.groupBox2.Location = new System.Drawing.Point(22, 88);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(422, 181);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zweige";
            // 
            // textBox3
            // 
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox3.ForeColor = System.Drawing.Color.Red;
            this.textBox3.Location = new System.Drawing.Point(215, 46);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.ShortcutsEnabled = false;
            this.textBox3.Size = new System.Drawing.Size(190, 59);
            this.textBox3.TabIndex = 23;
            this.textBox3.TabStop = false;
            this.textBox3.Text = "Keine Anführungszeichen mit eingeben! Diese werden bei einer Zeichenvariable autom" +
    "atisch eingesetzt.";
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Location = new System.Drawing.Point(215, 117);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(201, 50);
            this.textBox2.TabIndex = 22;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Hinweis: Zweige, die bereits Elemente enthalten, können nicht gelöscht werden. In " +
    "diesem Fall erst die Elemente löschen!";
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Location = new System.Drawing.Point(215, 21);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(147, 26);
            this.textBox1.TabIndex = 21;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "Zum Bearbeiten Doppelklick";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 13);
            this.label2.TabIndex = 20;
            // 
            // SwitchStatementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(465, 356);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Name = "SwitchStatementForm";
            this.Text = "Mehrfachauswahl bearbeiten";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public SwitchStatementForm() : base() {


            InitializeComponent();
            branches = new List<String>();
            

            box = new System.Windows.Forms.TextBox();
            box.LostFocus += new System.EventHandler(box_LostFocus);
            box.KeyPress += new KeyPressEventHandler(box_KeyPress);
        }

        /// <summary>
        /// Enter moves focus back to the list, which fires box_LostFocus and commits the edit.
        /// </summary>
        void box_KeyPress(object sender, KeyPressEventArgs e) {
            if (e.KeyChar == '\r') {
                branchListView.Focus();
            }
        }

        /// <summary>
        /// Writes the edited text to the selected row's value cell and to branches at the same
        /// index, then hides the box. With no selection, the text is dropped.
        /// </summary>
        void box_LostFocus(object sender, EventArgs e) {
            if (branchListView.SelectedItems.Count > 0) {
                ListViewItem item = branchListView.SelectedItems[0];
                item.SubItems[1].Text = box.Text;
                branches[branchListView.Items.IndexOf(item)] = box.Text;
            }
            box.Hide();
            
        }

        private void hasDefaultBranchYes_CheckedChanged(object sender, EventArgs e) {
            

        }

        /// <summary>
        /// Blanks the selected row's value in both the list and branches unless its index is in
        /// emptyList. The row itself stays, so later rows keep their numbers.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            
            if (branchListView.SelectedItems.Count > 0) {
                ListViewItem item = branchListView.SelectedItems[0];
                int branchIndex = branchListView.Items.IndexOf(item);
                
                if (!emptyList.Contains(branchListView.SelectedIndices[0])) {
                    branches[branchIndex] = "";
                    item.SubItems[1].Text = "";
                  
                    
                }
                
                
            }
        }


        /// <summary>
        /// Appends a row numbered Items.Count + 1 whose value starts as that same number; with 3
        /// rows, the new row is 4 with value 4.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e) {
            int branchNr = branchListView.Items.Count+1;
            ListViewItem newBranch = new ListViewItem(branchNr.ToString());
            newBranch.SubItems.Add(new ListViewItem.ListViewSubItem(newBranch, branchNr.ToString()));
            branchListView.Items.Add(newBranch);
            branches.Add(branchNr.ToString());
        }

        protected virtual void btnOK_Click(object sender, EventArgs e) {
          
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Rows are numbered from 1, and branches now refers to the caller's list, so later edits
        /// change it directly.
        /// </summary>
        internal void fillList(List<String> branchlist,List<int> emptyBranchesIndex) {
            int i = 1;
            branches = branchlist;
            emptyList = emptyBranchesIndex;
            foreach (String str in branchlist) {
                ListViewItem item = new ListViewItem(i.ToString());
                ListViewItem.ListViewSubItem item2 = new ListViewItem.ListViewSubItem(item, str);
                item.SubItems.Add(item2);
                branchListView.Items.Add(item);
                i++;
            }
            Invalidate();
        }

        internal virtual void setText(String txt) {
            selectionText = txt;
        }

        private void textBox1_TextChanged(object sender, EventArgs e) {

        }

        private void groupBox1_Enter(object sender, EventArgs e) {

        }

        private void branchListView_DoubleClick(object sender, EventArgs e) {

        }

        /// <summary>
        /// Finds the row under the click and overlays box on its value cell. The box is a child of
        /// the form, so the cell bounds are offset by the group box and list positions plus 1.
        /// Example: with groupBox2 at (22,88), the list at (6,19) and a cell at (28,20), the box
        /// lands at (57,128).
        /// </summary>
        private void branchListView_MouseDoubleClick(object sender, MouseEventArgs e) {
            int branchNr = 0;
            int xPosition = this.groupBox2.Left + this.branchListView.Left;
            int yPosition = this.groupBox2.Top + this.branchListView.Top;
            foreach (ListViewItem item in branchListView.Items) {
                {
                    if (item.Bounds.Contains(e.Location)) {

                        branchNr++;
                        box.Text = item.SubItems[1].Text;
                        int textBoxX = xPosition + item.SubItems[1].Bounds.Left+1;
                        int textBoxY = yPosition + item.SubItems[1].Bounds.Top+1;
                        int textBoxWidth = item.SubItems[1].Bounds.Width;
                        int textBoxHeight = item.SubItems[1].Bounds.Height;
                        box.BorderStyle = BorderStyle.None;
                        box.MinimumSize = new System.Drawing.Size(6, 6);
                        box.SetBounds(textBoxX, textBoxY, textBoxWidth, textBoxHeight);
                        this.Controls.Add(box);
                        box.BringToFront();
                        box.Show();
                        box.Focus();
                    }
                }

            }
            // When no row was hit, an item with the value New, which is not added to
            // branchListView, supplies the box's text and bounds.
            if (branchNr == 0) {
                int i = branchListView.Items.Count;
                ListViewItem newBranch = new ListViewItem(i.ToString());
                newBranch.SubItems.Add("New");
                box.Text = newBranch.SubItems[1].Text;
                int textBoxX = xPosition + newBranch.SubItems[1].Bounds.Left+1;
                int textBoxY = yPosition + newBranch.SubItems[1].Bounds.Top+1;
                int textBoxWidth = newBranch.SubItems[1].Bounds.Width;
                int textBoxHeight = newBranch.SubItems[1].Bounds.Height;
                box.BorderStyle = BorderStyle.None;
                box.MinimumSize = new System.Drawing.Size(6, 6);
                box.SetBounds(textBoxX, textBoxY, textBoxWidth, textBoxHeight);
                this.Controls.Add(box);
                box.BringToFront();
                box.Show();
                box.Focus();
            }
        }

        private void branchListView_SelectedIndexChanged(object sender, EventArgs e) {
            

        }
    }
}
