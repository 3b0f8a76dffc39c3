namespace Struktograf2 {
    public class FunctionCallControl : StatementControl {

        protected System.Windows.Forms.ToolStripMenuItem goToMenuItem_;

        public FunctionCallControl() {

            goToMenuItem_ = new System.Windows.Forms.ToolStripMenuItem(Properties.Resources.dlgOpenStructByFunctionCall);
            goToMenuItem_.Click += new System.EventHandler(goToMenuItem_Click);

            Paint += new System.Windows.Forms.PaintEventHandler(this.FunctionCallControl_Paint);
        }

        internal override void position(int x, int y, int width, int height) {
            int refSize = Properties.Settings.Default.referenceSize;
            txtText.MinimumSize = new System.Drawing.Size(refSize, refSize);

            int myWidth;

            string line = lblText.Text;
            if (lblText.Text == "") {
                // etwas setzen, um hoehe zu bestimmen
                line = "Gg";
            }
            System.Drawing.SizeF textSize;
            using (System.Drawing.Graphics g = CreateGraphics())
                textSize = g.MeasureString(line, Properties.Settings.Default.Schriftart);
            int textHeight = ((int)textSize.Height);

            SetBounds(x - 2, y - 2, width + 2, height + 2);

            x = refSize / 4 + 1;
            myWidth = width - refSize / 2 - 2; // nach rechts 5 und nach links 6 wegen Rand
            int textY = (Height - textHeight) / 2 - 2;

            lblText.SetBounds(x, textY, myWidth, textHeight);
            txtText.SetBounds(x, textY, myWidth, textHeight);
        }

        internal override void calculateMinimumBounds(System.Drawing.Graphics g) {
            base.calculateMinimumBounds(g);

            // funktionsaufruft-text so berechnen
            // damit es timmer ordentlich neu berechnet wird
            if (isCodeView) {
                //codeview

                string text = "";

                FunctionCall func = (FunctionCall) element;

                Structogram target = func.Target;
                Variable assignedVar = func.AssignedVariable;

                if (assignedVar.Name != null) {
                    text = assignedVar.Name + " = ";
                }

                // funktion ohne target sollte es nicht geben, naja
                if (target != null) {
                    text = text + target.Code + "(";
                } else {
                    text = text + element.Text + "(";
                }
                var arg = func.getArguments();
                foreach (Argument a in arg) {
                    if (a.Istreference) {
                        text += "&";
                    }
                    text += a.Name;
                    if (a.Index != "") {
                        text = text + "[" + a.Index + "]";
                    }
                    text = text + ", ";
                }
                if(arg.Count>0) {
                    text = text.Substring(0, text.Length - 2);
                }
                text = text + ")";
                lblText.Text = text;
            } else {
                //normalview
                lblText.Text = element.Text;

            }

            int refSize = Properties.Settings.Default.referenceSize;
            System.Drawing.Font font = Properties.Settings.Default.Schriftart;

            int textWidth = ((int)g.MeasureString(lblText.Text, font).Width) + 1;
            // je 1 wegen rahmen:
            textWidth += refSize / 2 + 6; // 4 links + 2px rein (brechnet aus draw)

            minimumWidth = textWidth > refSize ? textWidth : refSize;
        }

        // muss so, da man sonst paint in den einzelen methoden aufrufen muss
        // und dafuer muesste man im refresh dann sagen welches statement
        // und das ginge nur ueber dyn.typ oder nen switch, deshalb hier
        internal void draw(System.Drawing.Graphics g) {
            int refSize = Properties.Settings.Default.referenceSize;

            // Objekte die man fuer das malen braucht
            // Linien
            System.Drawing.Pen p = System.Drawing.Pens.Black;
            // linien sollen etwas nach innen gehen, 1s wegen rahmen
            int x1 = refSize / 4 - 2;
            int x2 = Width - refSize / 4 - 1;
            g.DrawLine(p, x1, 0, x1, Height);
            g.DrawLine(p, x2, 0, x2, Height);

        }

        private void FunctionCallControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            System.Drawing.Graphics g = e.Graphics;
            draw(g);
        }

        internal override void print(System.Drawing.Graphics g) {
            base.print(g);

            // objekte die man fuer das malen braucht
            System.Drawing.Brush blackbrush = System.Drawing.Brushes.Black;

            System.Drawing.Pen p = System.Drawing.Pens.Black;
            System.Drawing.Font font = Properties.Settings.Default.Schriftart;
            string text = lblText.Text;

            int refSize = Properties.Settings.Default.referenceSize;
            g.DrawLine(p, Left + refSize / 4, Top, Left + refSize / 4, Top + Height);
            g.DrawLine(p, Left + ClientRectangle.Width - 6, Top, Left + ClientRectangle.Width - 6, Top + Height);

        }

        internal override void setElement(Element e) {
            base.setElement(e);

            ContextMenuStrip.Items.Add(goToMenuItem_);
        }


        internal override void edit() {
            if (!isCodeView) {

                txtText.Text = lblText.Text;

                // Pos des Textbox setzen (darf icht zu hoch, aber auch nicht breiter werden, als StructogramControl!)
                int y = lblText.Top;
                int newHeight = lblText.Height;
                // textfeld ist damit auch an der x-pos von lblText
                txtText.SetBounds(0, y, lblText.Width, newHeight);

                // Editor nach vorne setzen
                txtText.BringToFront();
                txtText.Show();
                txtText.Focus();
            } else {
                // Funktionsaufruft hat spezielles codeview
                // aber nur wenn edit direkt gemacht wird (y)
                // und nicht ueber kontextmenue!!!
                editCode();
            }
        }

        private void goToMenuItem_Click(object sender, System.EventArgs e) {
            Structogram target = ((FunctionCall) element).Target;

            string name = getElement().Text;

            if (target == null && name == "") {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.txtFunctionNameMissing);
                return;
            }


            Structogram theStruct = ((FunctionCall) element).Target;

            // suchen nach struktogram mit dem funktionsnamen
            if (theStruct == null) {
                theStruct = mainForm.Singleton.getStructogram(name);
            }

            if (theStruct != null) {
                mainForm.Singleton.openStructogram(theStruct);
            } else {
                theStruct = mainForm.Singleton.newStructogram(name);
                // aufruf zuordnen
                ((FunctionCall) element).setTarget(theStruct);
            }
        }

        internal override void editCode() {
            FunctionCallCodeForm callCodeForm = new FunctionCallCodeForm();
            callCodeForm.setOwnerControl(this);
            callCodeForm.setVariable(((FunctionCall) element).AssignedVariable);

            callCodeForm.addComment(element.Text);
            callCodeForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            System.Windows.Forms.DialogResult result = callCodeForm.ShowDialog(this);

            if (result == System.Windows.Forms.DialogResult.OK) {
                // funktion
                if (callCodeForm.cmbName.SelectedItem != null) {
                    // wert kommt aus codeform
                    ((FunctionCall) element).setTarget(callCodeForm.getStructogram());
                    element.Code = callCodeForm.getStructogram().Code;
                }

                // index
                // alt bleibt auch wenn nichts ausgewaehlt wird
                ((FunctionCall) element).ArrayIndex = callCodeForm.cmbIndex1.Text;
                ((FunctionCall) element).ArrayIndex2 = callCodeForm.cmbIndex2.Text;

                // extern zuordnen
                if (callCodeForm.variable != null) {
                    ((FunctionCall) element).AssignedVariable = (callCodeForm.variable);
                }

                reDraw();

            }
            callCodeForm.Dispose();
        }

        // die methode wird gebraucht um zu testen, ob alle argumente initialisiert wurden

        internal System.Collections.Generic.List<Argument> getArgument() {
            return ((FunctionCall) element).getArguments();
        }


        // die methode wird gebraucht um alle Variablen in der closeBloack abzuspeichern
        internal System.Collections.Generic.List<Variable> getVariables() {
            return element.getBlock().getVariables();
        }
    }
}
