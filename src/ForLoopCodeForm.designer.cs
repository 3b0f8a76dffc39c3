using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace Struktograf2
{
    public partial class ForLoopCodeForm
    {
        private System.ComponentModel.IContainer components;
        protected Label lblVar1;
        protected ComboBox cmbVariable;
        protected ComboBox cmbStart;
        protected ComboBox cmbComparer;
        protected ComboBox cmbEnd;
        protected ComboBox cmbStep;
        protected Label lblComp;
        protected Label lblEnd;
        protected Label lblIncr;
        protected Label lblVar2;
        protected Label lblFrom;
        protected Label lblTo;
        protected Label lblFor;
        protected Label lblinsertVar;
        private GroupBox groupBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblVar1 = new System.Windows.Forms.Label();
            this.cmbVariable = new System.Windows.Forms.ComboBox();
            this.cmbStart = new System.Windows.Forms.ComboBox();
            this.cmbComparer = new System.Windows.Forms.ComboBox();
            this.cmbEnd = new System.Windows.Forms.ComboBox();
            this.cmbStep = new System.Windows.Forms.ComboBox();
            this.lblComp = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.lblIncr = new System.Windows.Forms.Label();
            this.lblVar2 = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFor = new System.Windows.Forms.Label();
            this.lblinsertVar = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(19, 304);
            this.button1.TabIndex = 8;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(410, 304);
            this.btnOK.TabIndex = 6;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(323, 304);
            // 
            // lblVar1
            // 
            this.lblVar1.AutoSize = true;
            this.lblVar1.Location = new System.Drawing.Point(271, 22);
            this.lblVar1.Name = "lblVar1";
            this.lblVar1.Size = new System.Drawing.Size(93, 13);
            this.lblVar1.TabIndex = 29;
            this.lblVar1.Text = "Variable einsetzen";
            // 
            // cmbVariable
            // 
            this.cmbVariable.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbVariable.FormattingEnabled = true;
            this.cmbVariable.Location = new System.Drawing.Point(86, 19);
            this.cmbVariable.Name = "cmbVariable";
            this.cmbVariable.Size = new System.Drawing.Size(179, 21);
            this.cmbVariable.TabIndex = 1;
            this.cmbVariable.SelectedIndexChanged += new System.EventHandler(this.cmbVariable_SelectedIndexChanged);
            this.cmbVariable.Validating += new System.ComponentModel.CancelEventHandler(this.cmbVariable_Validating);
            // 
            // cmbStart
            // 
            this.cmbStart.FormattingEnabled = true;
            this.cmbStart.Location = new System.Drawing.Point(86, 46);
            this.cmbStart.Name = "cmbStart";
            this.cmbStart.Size = new System.Drawing.Size(178, 21);
            this.cmbStart.TabIndex = 2;
            // 
            // cmbComparer
            // 
            this.cmbComparer.FormattingEnabled = true;
            this.cmbComparer.Items.AddRange(new object[] {
            "<",
            ">",
            "<=",
            ">="});
            this.cmbComparer.Location = new System.Drawing.Point(86, 73);
            this.cmbComparer.Name = "cmbComparer";
            this.cmbComparer.Size = new System.Drawing.Size(178, 21);
            this.cmbComparer.TabIndex = 3;
            // 
            // cmbEnd
            // 
            this.cmbEnd.FormattingEnabled = true;
            this.cmbEnd.Location = new System.Drawing.Point(86, 100);
            this.cmbEnd.Name = "cmbEnd";
            this.cmbEnd.Size = new System.Drawing.Size(178, 21);
            this.cmbEnd.TabIndex = 4;
            // 
            // cmbStep
            // 
            this.cmbStep.FormattingEnabled = true;
            this.cmbStep.Items.AddRange(new object[] {
            "+",
            "-"});
            this.cmbStep.Location = new System.Drawing.Point(86, 127);
            this.cmbStep.Name = "cmbStep";
            this.cmbStep.Size = new System.Drawing.Size(178, 21);
            this.cmbStep.TabIndex = 5;
            // 
            // lblComp
            // 
            this.lblComp.AutoSize = true;
            this.lblComp.Location = new System.Drawing.Point(271, 76);
            this.lblComp.Name = "lblComp";
            this.lblComp.Size = new System.Drawing.Size(93, 13);
            this.lblComp.TabIndex = 40;
            this.lblComp.Text = "Vergleich Endwert";
            // 
            // lblEnd
            // 
            this.lblEnd.AutoSize = true;
            this.lblEnd.Location = new System.Drawing.Point(35, 103);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(46, 13);
            this.lblEnd.TabIndex = 41;
            this.lblEnd.Text = "Endwert";
            // 
            // lblIncr
            // 
            this.lblIncr.AutoSize = true;
            this.lblIncr.Location = new System.Drawing.Point(42, 130);
            this.lblIncr.Name = "lblIncr";
            this.lblIncr.Size = new System.Drawing.Size(39, 13);
            this.lblIncr.TabIndex = 42;
            this.lblIncr.Text = "auf/ab";
            // 
            // lblVar2
            // 
            this.lblVar2.AutoSize = true;
            this.lblVar2.Location = new System.Drawing.Point(271, 49);
            this.lblVar2.Name = "lblVar2";
            this.lblVar2.Size = new System.Drawing.Size(188, 13);
            this.lblVar2.TabIndex = 46;
            this.lblVar2.Text = "Variable einsetzen oder Zahl eingeben";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(11, 49);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(70, 13);
            this.lblFrom.TabIndex = 48;
            this.lblFrom.Text = "von Startwert";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(58, 76);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 49;
            this.lblTo.Text = "bis";
            // 
            // lblFor
            // 
            this.lblFor.AutoSize = true;
            this.lblFor.Location = new System.Drawing.Point(56, 22);
            this.lblFor.Name = "lblFor";
            this.lblFor.Size = new System.Drawing.Size(22, 13);
            this.lblFor.TabIndex = 50;
            this.lblFor.Text = "Für";
            // 
            // lblinsertVar
            // 
            this.lblinsertVar.AutoSize = true;
            this.lblinsertVar.Location = new System.Drawing.Point(271, 103);
            this.lblinsertVar.Name = "lblinsertVar";
            this.lblinsertVar.Size = new System.Drawing.Size(188, 13);
            this.lblinsertVar.TabIndex = 51;
            this.lblinsertVar.Text = "Variable einsetzen oder Zahl eingeben";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblinsertVar);
            this.groupBox1.Controls.Add(this.lblFor);
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Controls.Add(this.lblVar2);
            this.groupBox1.Controls.Add(this.lblEnd);
            this.groupBox1.Controls.Add(this.lblComp);
            this.groupBox1.Controls.Add(this.cmbEnd);
            this.groupBox1.Controls.Add(this.cmbComparer);
            this.groupBox1.Controls.Add(this.cmbStart);
            this.groupBox1.Controls.Add(this.cmbVariable);
            this.groupBox1.Controls.Add(this.lblVar1);
            this.groupBox1.Controls.Add(this.cmbStep);
            this.groupBox1.Controls.Add(this.lblIncr);
            this.groupBox1.Location = new System.Drawing.Point(12, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(473, 170);
            this.groupBox1.TabIndex = 52;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "For-Schleife";
            // 
            // ForLoopCodeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 351);
            this.Controls.Add(this.groupBox1);
            this.Name = "ForLoopCodeForm";
            this.Text = "Code für Zählschleife";
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.lblComment, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
