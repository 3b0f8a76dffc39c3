namespace Struktograf2 {
    partial class ConflictForm {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView conflictView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnOK;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConflictForm));
            this.conflictView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // conflictView
            // 
            this.conflictView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.conflictView.Dock = System.Windows.Forms.DockStyle.Left;
            this.conflictView.FullRowSelect = true;
            this.conflictView.GridLines = true;
            this.conflictView.HideSelection = false;
            this.conflictView.Location = new System.Drawing.Point(0, 0);
            this.conflictView.MultiSelect = false;
            this.conflictView.Name = "conflictView";
            this.conflictView.Size = new System.Drawing.Size(457, 373);
            this.conflictView.TabIndex = 0;
            this.conflictView.UseCompatibleStateImageBehavior = false;
            this.conflictView.View = System.Windows.Forms.View.Details;
            this.conflictView.DoubleClick += new System.EventHandler(this.conflictView_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = global::Struktograf2.Properties.Resources.dlgStructograms;
            this.columnHeader1.Width = 130;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = global::Struktograf2.Properties.Resources.dlgErrorType;
            this.columnHeader2.Width = 105;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = global::Struktograf2.Properties.Resources.dlgDescription;
            this.columnHeader3.Width = 216;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(489, 239);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = global::Struktograf2.Properties.Resources.menuEdit;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(489, 338);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ConflictForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 373);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.conflictView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConflictForm";
            this.Text = "Konflike bearbeiten";
            this.Shown += new System.EventHandler(this.ConflictForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
