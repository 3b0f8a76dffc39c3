/*
 * Dialog for editing a counting loop's counter, start value, end value, comparison and step
 * direction. Only scalar int, long or short variables are offered, and start and end accept either
 * such a name or free text. Picking a counter refills the start and end lists without it, and the
 * values reach the loop only when OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Struktograf2 {
    public partial class ForLoopCodeForm : CodeForm {
        /// <summary>
        /// Edited in place, but only in btnOK_Click_1.
        /// </summary>
        ForLoop loop;
        public ForLoopCodeForm(ForLoop l) {
            this.loop = l;
            InitializeComponent();
            this.variables = new List<Variable>();
        }
        /// <summary>
        /// Fills from this.variables; cmbEnd leaves out the current counter, and a start value
        /// naming the counter is not selected in the list. Example: counter i, variables i and n,
        /// Start "i": cmbStart lists i and n, cmbEnd only n, and "i" comes back as typed text.
        /// </summary>
        protected override void setVariables(List<Variable> list) {
            cmbVariable.Items.Clear();
            cmbStart.Items.Clear();
            cmbEnd.Items.Clear();
            bool found = false;  // start wert
            bool f = false;      // end wert

            foreach (Variable var in this.variables) {
                if (var.ArrayLength <= 1) {
                    if (var.Typ == "int" || var.Typ == "long" || var.Typ == "short") {
                        cmbVariable.Items.Add(var);
                        cmbStart.Items.Add(var.Name);
                        // Laufvariable 
                        string forVar = "";
                        // Without a counter the name stays empty, so no variable is held back.
                        if (loop.Counter != null) {
                            forVar = loop.Counter.Name;
                        }
                        // Endwert
                        if (forVar != var.Name) {
                            // if-Kondition seperat, da ein Startwert namens i und ein Laufvariable namens i als doppelter Wert dargestellt wird.
                            if (var.Name == loop.Start) {
                                cmbStart.SelectedItem = var.Name;
                                found = true;
                            }
                            cmbEnd.Items.Add(var.Name);
                            if ((var.Name == loop.End) && (forVar != var.Name)) {
                                cmbEnd.SelectedItem = var.Name;
                                f = true;
                            }

                        }
                    }
                }
            }

            cmbVariable.SelectedItem = this.loop.Counter;
            // A value matching no listed name, such as a literal 0, is shown as typed text.
            if (!found) cmbStart.Text = this.loop.Start;
            if (!f) cmbEnd.Text = this.loop.End;
            cmbComparer.SelectedItem = this.loop.Comparer;
            // Step is a character, so its string form is matched against the + and - items.
            cmbStep.SelectedItem = this.loop.Step.ToString();
        }
        /// <summary>
        /// Same filtering as setVariables, but it leaves cmbVariable alone and lists every name in
        /// both boxes, only refusing to select the counter as end value.
        /// </summary>
        private void initializeComboBoxes() {
            cmbStart.Items.Clear();
            cmbEnd.Items.Clear();
            bool found = false;  // start wert
            bool f = false;      // end wert
            foreach (Variable var in this.variables) {
                if (var.ArrayLength <= 1) {
                    if (var.Typ == "int" || var.Typ == "long" || var.Typ == "short") {
                        cmbStart.Items.Add(var.Name);
                        if (var.Name == loop.Start) {
                            cmbStart.SelectedItem = var.Name;
                            found = true;
                        }
                        cmbEnd.Items.Add(var.Name);
                        if ((var.Name == loop.End) && (loop.Counter == null || loop.Counter.Name != var.Name)) {
                            cmbEnd.SelectedItem = var.Name;
                            f = true;
                        }
                    }
                }
            }
            if (!found) cmbStart.Text = this.loop.Start;
            if (!f) cmbEnd.Text = this.loop.End;
        }
        private void cmbVariable_SelectedIndexChanged(object sender, EventArgs e) {
            // Refilling sets the stored start and end values; the ones in the boxes are kept.
            string start = cmbStart.Text, end = cmbEnd.Text;
            initializeComboBoxes();
            int index = -1;

            // Both boxes received the same names in the same order, so one index removes the
            // counter from each; with variables i and n and counter n, index 1 is dropped from
            // both.
            for (int i = cmbStart.Items.Count, j = 0; j < i; j++) {
                if (cmbStart.Items[j].ToString() == cmbVariable.SelectedItem.ToString())
                    index = j;
            }
            if (index >= 0) {
                cmbStart.Items.RemoveAt(index);
                cmbEnd.Items.RemoveAt(index);
            }
            cmbStart.Text = start;
            cmbEnd.Text = end;
        }

        /// <summary>
        /// A leading digit only shows a message; e.Cancel stays unset, so focus still leaves the
        /// box.
        /// </summary>
        private void cmbVariable_Validating(object sender, CancelEventArgs e) {
            if (cmbVariable.Text.Length > 0) {
                int number;
                string varName = cmbVariable.Text;
                if (int.TryParse(varName[0].ToString(), out number)) {
                    MessageBox.Show("Variablennamen dürfen nicht mit Ziffern beginnen");
                    return;
                }


                bool exists = false;
                int i = 0;
                // The items are Variable objects, so a typed name is compared with each Name and
                // with the text the list shows for it.
                foreach (Variable variable in cmbVariable.Items) {
                    if (variable.Name == varName || variable.ToString() == varName) {
                        exists = true;
                    }
                    i++;
                }
                // Auswahl wurde geändert, neue Variable anlegen
                if (!exists) {
                    DialogResult dialog = MessageBox.Show("Soll diese Variable angelegt werden?", "Neue Variable", MessageBoxButtons.YesNo);
                    if (dialog == DialogResult.Yes) {
                        this.openVariablesForm(varName);
                    }
                }
            }
        }

        protected override void btnOK_Click_1(object sender, EventArgs e) {
            loop.Counter = (Variable)cmbVariable.SelectedItem;
            loop.Start = cmbStart.Text;
            loop.End = cmbEnd.Text;
            loop.Comparer = cmbComparer.Text;
            // Only the first character is kept; an empty box defaults to '+'.
            if (cmbStep.Text.Length > 0)
                loop.Step = cmbStep.Text[0];
            else
                loop.Step = '+';
            // Base handling runs after the loop fields are set.
            base.btnOK_Click(sender, e);
        }
    }
}
