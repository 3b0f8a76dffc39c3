/*
 * Gathers the conflicts reported by every structogram into a table and lets the user fix the
 * selected one in a matching editor dialog. The constructor fills the table once; each
 * double-click or Edit press opens the owning structogram, runs the editor and then rebuilds the
 * list, and the form closes itself on display when nothing was found.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Struktograf2 {
    public partial class ConflictForm : Form {
        /// <summary>
        /// Rebuilt by findConflicts; each table row also keeps its conflict in Tag.
        /// </summary>
        List<Conflict> conflicts;
        public ConflictForm() {
            InitializeComponent();
            conflicts = new List<Conflict>();
            findConflicts();
        }
        private void findConflicts() {
            // Both are cleared so that a repeated scan replaces rows instead of appending them.
            conflictView.Items.Clear();
            conflicts.Clear();
            List<Structogram> structograms = mainForm.Singleton.getStructograms();
            // Sammle Konflikte der einzelnen Struktogramme
            foreach (Structogram s in structograms) {
                conflicts.AddRange(s.getConflicts());
            }
            // fülle tabelle
            string type;
            // Any conflict that is neither a function-call nor a parameter conflict is labelled as
            // a wrong variable declaration.
            foreach (Conflict c in conflicts) {
                if (c is FunctionCallConflict) {
                    type = Properties.Resources.txtFunctionCallConflict;
                }
                else if (c is ParameterConflict) {
                    type = Properties.Resources.txtArgParamConfict;
                }
                else {
                    type = Properties.Resources.txtWrongVarDeclaration;
                }


                ListViewItem row = new ListViewItem(c.getStructogram().Title);
                row.Tag = c;
                row.SubItems.Add(new ListViewItem.ListViewSubItem(row, type));
                row.SubItems.Add(new ListViewItem.ListViewSubItem(row, c.Description));
                row.ToolTipText = c.Description;
                conflictView.Items.Add(row);
                this.Invalidate();
            }
        }
        /// <summary>
        /// Acts on the first selected row only; the conflict checks below are separate ifs, so
        /// every matching branch runs.
        /// </summary>
        private void conflictView_DoubleClick(object sender, EventArgs e) {
            if (conflictView.SelectedItems.Count != 0) {
                Conflict c = (Conflict)conflictView.SelectedItems[0].Tag;
                Structogram s = c.getStructogram();
                mainForm.Singleton.openStructogram(s.Title);
                if (c is VariablesConflict || c is VariablesParameterConflict) {
                    Block innerBlock = ((VariablesConflict)c).getInnerBlock();
                    Variable innerVar = ((VariablesConflict)c).getInnerVariable();
                    // ermittle verfügbare Variablen
                    List<Variable> usedVariables = innerBlock.getAllVariables();
                    List<Variable> localVariables = innerBlock.getVariables();
                    // The dialog gets the block's own variables plus all it can see; on OK its
                    // list replaces the block's variables, otherwise the block is left as it was.
                    VariablesForm varForm = new VariablesForm(localVariables, usedVariables);
                    varForm.StartPosition = FormStartPosition.CenterParent;
                    varForm.setSelection(innerVar);
                    DialogResult varDialogResult = varForm.ShowDialog(this);
                    if (varDialogResult == DialogResult.OK) {
                        localVariables = varForm.variables;
                        innerBlock.setVariables(localVariables);
                    }
                    varForm.Dispose();
                }
                if (c is FunctionCallConflict) {
                    FunctionCall innerFunctionCall = ((FunctionCallConflict)c).getFunctionCall();
                    // The control of the offending call opens its code editor.
                    ElementControl ctrl = s.getControl().getElementControl(innerFunctionCall);
                    ctrl.editCode();
                }
                if (c is ParameterConflict) {
                    FunctionCall innerFunctionCall = ((ParameterConflict)c).getFunctionCall();
                    FunctionCallControl funcCtrl = (FunctionCallControl)s.getControl().getElementControl(innerFunctionCall);
                    // Arguments are edited against the called structogram through the call's
                    // control.
                    ArgumentForm argForm = new ArgumentForm();
                    Structogram functionStructogram = innerFunctionCall.Target;
                    argForm.setStructogram(functionStructogram);
                    argForm.setFunctionCallControl(funcCtrl);
                    argForm.ShowDialog();
                    argForm.Dispose();
                }
            }
            // Runs even with no selection, so the table always reflects edits made above.
            findConflicts();
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            conflictView_DoubleClick(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e) {
            Close();
        }

        private void ConflictForm_Shown(object sender, EventArgs e) {
            // Checked once the form shows; the constructor has already scanned.
            if (conflicts.Count == 0) {
                MessageBox.Show("Keien Variablenkonflikte vorhanden");
                Close();
            }
        }


    }
}
