namespace Struktograf2
{
	partial class ArgumentForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.CheckBox chbPointer;
		private System.Windows.Forms.ListView parameterView;
		private System.Windows.Forms.Button btnVariables;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtParametertyp;
		private System.Windows.Forms.Label label4;
		internal System.Windows.Forms.ComboBox cmbVariables;
		protected System.Windows.Forms.Label lblchooseIndex;
		protected System.Windows.Forms.ComboBox cmbIndex2;
		protected System.Windows.Forms.ComboBox cmbIndex1;
		protected System.Windows.Forms.Label index2Label;
		protected System.Windows.Forms.Label index1Lable;
		
		/// <summary>
		/// Disposes resources used by the form.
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
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArgumentForm));
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.chbPointer = new System.Windows.Forms.CheckBox();
			this.parameterView = new System.Windows.Forms.ListView();
			this.btnVariables = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.txtParametertyp = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbVariables = new System.Windows.Forms.ComboBox();
			this.lblchooseIndex = new System.Windows.Forms.Label();
			this.cmbIndex2 = new System.Windows.Forms.ComboBox();
			this.cmbIndex1 = new System.Windows.Forms.ComboBox();
			this.index2Label = new System.Windows.Forms.Label();
			this.index1Lable = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(180, 285);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(75, 23);
			this.btnDelete.TabIndex = 21;
			this.btnDelete.Text = global::Struktograf2.Properties.Resources.menuDelete;
			this.btnDelete.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(515, 285);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(84, 23);
			this.btnOK.TabIndex = 20;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(21, 285);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = global::Struktograf2.Properties.Resources.dlgCancel;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(515, 217);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(84, 23);
			this.btnAdd.TabIndex = 18;
			this.btnAdd.Text = global::Struktograf2.Properties.Resources.btnAccept;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(466, 200);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(50, 13);
			this.label3.TabIndex = 17;
			this.label3.Text = "Referenz";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = global::Struktograf2.Properties.Resources.dlgArgument;
			this.columnHeader3.Width = 278;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = global::Struktograf2.Properties.Resources.dlgParameter;
			this.columnHeader2.Width = 190;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = global::Struktograf2.Properties.Resources.dlgParameterType;
			this.columnHeader1.Width = 103;
			// 
			// chbPointer
			// 
			this.chbPointer.AutoSize = true;
			this.chbPointer.Location = new System.Drawing.Point(483, 224);
			this.chbPointer.Name = "chbPointer";
			this.chbPointer.Size = new System.Drawing.Size(15, 14);
			this.chbPointer.TabIndex = 14;
			this.chbPointer.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chbPointer.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.chbPointer.UseVisualStyleBackColor = true;
			// 
			// parameterView
			// 
			this.parameterView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.parameterView.FullRowSelect = true;
			this.parameterView.GridLines = true;
			this.parameterView.Location = new System.Drawing.Point(24, 12);
			this.parameterView.MultiSelect = false;
			this.parameterView.Name = "parameterView";
			this.parameterView.Size = new System.Drawing.Size(575, 166);
			this.parameterView.TabIndex = 11;
			this.parameterView.UseCompatibleStateImageBehavior = false;
			this.parameterView.View = System.Windows.Forms.View.Details;
			this.parameterView.SelectedIndexChanged += new System.EventHandler(this.parameterView_SelectedIndexChanged);
			// 
			// btnVariables
			// 
			this.btnVariables.Location = new System.Drawing.Point(134, 246);
			this.btnVariables.Name = "btnVariables";
			this.btnVariables.Size = new System.Drawing.Size(121, 23);
			this.btnVariables.TabIndex = 26;
			this.btnVariables.Text = global::Struktograf2.Properties.Resources.dlgLocalVariables;
			this.btnVariables.UseVisualStyleBackColor = true;
			this.btnVariables.Click += new System.EventHandler(this.BtnVariablesClick);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(142, 201);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(45, 13);
			this.label6.TabIndex = 25;
			this.label6.Text = "Variable";
			// 
			// txtParametertyp
			// 
			this.txtParametertyp.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtParametertyp.Location = new System.Drawing.Point(24, 217);
			this.txtParametertyp.Name = "txtParametertyp";
			this.txtParametertyp.ReadOnly = true;
			this.txtParametertyp.Size = new System.Drawing.Size(100, 21);
			this.txtParametertyp.TabIndex = 24;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(31, 201);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(69, 13);
			this.label4.TabIndex = 23;
			this.label4.Text = "Parametertyp";
			// 
			// cmbVariables
			// 
			this.cmbVariables.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbVariables.FormattingEnabled = true;
			this.cmbVariables.Location = new System.Drawing.Point(134, 217);
			this.cmbVariables.Name = "cmbVariables";
			this.cmbVariables.Size = new System.Drawing.Size(121, 23);
			this.cmbVariables.TabIndex = 22;
			// 
			// lblchooseIndex
			// 
			this.lblchooseIndex.AutoSize = true;
			this.lblchooseIndex.Location = new System.Drawing.Point(258, 243);
			this.lblchooseIndex.Name = "lblchooseIndex";
			this.lblchooseIndex.Size = new System.Drawing.Size(199, 13);
			this.lblchooseIndex.TabIndex = 31;
			this.lblchooseIndex.Text = "Index eingeben oder Variable auswählen";
			// 
			// cmbIndex2
			// 
			this.cmbIndex2.FormattingEnabled = true;
			this.cmbIndex2.Location = new System.Drawing.Point(370, 219);
			this.cmbIndex2.Name = "cmbIndex2";
			this.cmbIndex2.Size = new System.Drawing.Size(98, 21);
			this.cmbIndex2.TabIndex = 30;
			// 
			// cmbIndex1
			// 
			this.cmbIndex1.FormattingEnabled = true;
			this.cmbIndex1.Location = new System.Drawing.Point(261, 219);
			this.cmbIndex1.Name = "cmbIndex1";
			this.cmbIndex1.Size = new System.Drawing.Size(98, 21);
			this.cmbIndex1.TabIndex = 29;
			// 
			// index2Label
			// 
			this.index2Label.AutoSize = true;
			this.index2Label.Location = new System.Drawing.Point(367, 200);
			this.index2Label.Name = "index2Label";
			this.index2Label.Size = new System.Drawing.Size(61, 13);
			this.index2Label.TabIndex = 28;
			this.index2Label.Text = "Feldindex 2";
			// 
			// index1Lable
			// 
			this.index1Lable.AutoSize = true;
			this.index1Lable.Location = new System.Drawing.Point(258, 200);
			this.index1Lable.Name = "index1Lable";
			this.index1Lable.Size = new System.Drawing.Size(52, 13);
			this.index1Lable.TabIndex = 27;
			this.index1Lable.Text = "Feldindex";
			// 
			// ArgumentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(624, 324);
			this.Controls.Add(this.lblchooseIndex);
			this.Controls.Add(this.cmbIndex2);
			this.Controls.Add(this.cmbIndex1);
			this.Controls.Add(this.index2Label);
			this.Controls.Add(this.index1Lable);
			this.Controls.Add(this.btnVariables);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtParametertyp);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmbVariables);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chbPointer);
			this.Controls.Add(this.parameterView);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ArgumentForm";
			this.Text = "ArgumentForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
