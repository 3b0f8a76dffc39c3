/*
 * Shows one loop element of a structogram as a header text plus a nested BlockControl holding the
 * loop body, and edits it. setElement binds the element, the body block and the context-menu
 * entries. position relies on the body's MinimumHeight, which calculateMinimumBounds refreshes.
 * Bottom-controlled loops put the text below the body, for loops keep a strip above and below, and
 * other loops put the text above. placeOnPage and print repeat this arrangement for page output.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Struktograf2 {
    public class LoopControl : StatementControl {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Body block, created once in the constructor and rebound to the element's content in
        /// setElement.
        /// </summary>
        protected BlockControl content;


        private System.Windows.Forms.ToolStripMenuItem changeItem;
        private System.Windows.Forms.ToolStripMenuItem removeItem;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// The body block is registered in AllControlls.allControlls and added as a child before
        /// any element is bound, so content is never null afterwards.
        /// </summary>
        public LoopControl()
            : base() {
            this.InitializeComponent();

            content = new BlockControl();
            AllControlls.allControlls.Add(content);
            Controls.Add(content);
            txtText.Multiline = false;
        }

        /// <summary>
        /// Swaps a top-controlled loop for its bottom-controlled counterpart, or the reverse. The
        /// new loop is inserted at the old one's index and the old one is then removed by
        /// reference, so the new loop keeps the same place in the parent block. The selection is
        /// cleared because it may still hold the replaced element.
        /// </summary>
        private void changeItem_Click(object sender, EventArgs e) {
            Element newloop=null;

            //Loop neu erstellen 
            if (element is TopControlledLoop && !(element is ForLoop)) {
                newloop=((TopControlledLoop)element).getBottomLoop();
            }
            else if ( element is BottomControlledLoop) {
                newloop = ((BottomControlledLoop)element).getTopLoop();
            }

            //alte Schleife ersetzen
            if (!(element is ForLoop)) {
                Block b1 = element.getBlock();
                int index = b1.getIndex(element);
                b1.add(newloop, index);
                b1.remove(element);
                Structogram.activeElements.Clear();
                reDraw();
            }
        }

        private void removeItem_Click(object sender, EventArgs e) {
            ((Loop)element).removeLoop();
            Structogram.activeElements.Clear();
            reDraw();
        }

        internal override void edit() {
            if (isCodeView) {
                editCode();
                return;
            }
            base.edit();
        }

        /// <summary>
        /// Opens a modal dialog centred on this control. For a ForLoop, loop.setCode() runs only on
        /// OK. Other loops get LoopCodeForm prefilled with Code, and the text is written back only
        /// on OK. The form is disposed and the control redrawn even after Cancel.
        /// </summary>
        internal override void editCode() {
            if (element is ForLoop) {
                ForLoop loop = (ForLoop)element;
                ForLoopCodeForm form = new ForLoopCodeForm(loop);
                form.setOwnerControl(this);
                form.addComment(element.Text);
                form.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.OK) {
                    loop.setCode();
                }
                form.Dispose();
                reDraw();
            }
            else {
                LoopCodeForm form = new LoopCodeForm();
                form.setOwnerControl(this);
                form.txtCode.Text = element.Code;
                form.addComment(element.Text);
                form.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = form.ShowDialog(this);
                if (result == DialogResult.OK) {
                    element.Code = form.txtCode.Text;
                }
                form.Dispose();
                reDraw();
            }
        }

        /// <summary>
        /// Null is ignored. The change item's label depends on the loop kind, with ForLoop excluded
        /// from the top-loop case, and a ForLoop gets neither the change item nor the remove item.
        /// </summary>
        internal override void setElement(Element e) {
            if (e != null) {
                base.setElement(e);
                content.setBlock(((Loop)e).getContent());
                String txt = "";
                if (element is TopControlledLoop && !(element is ForLoop)) {
                    txt = Properties.Resources.menuChangeToBottomLoop;
                }
                else if (element is BottomControlledLoop) {
                    txt = Properties.Resources.menuChangeToTopLoop;
                }
                if (!(element is ForLoop)) {
                    changeItem = new ToolStripMenuItem(txt);
                    ContextMenuStrip.Items.Add(changeItem);
                    changeItem.Click += changeItem_Click;

                    String txt2 = "";
                    txt2 = Properties.Resources.menuRemoveLoop;
                    removeItem = new ToolStripMenuItem(txt2);
                    ContextMenuStrip.Items.Add(removeItem);
                    removeItem.Click += removeItem_Click;
                }
                lblText.Text = e.Text;
            }
        }

        /// <summary>
        /// Returns this control for its own element; otherwise the body block searches its
        /// children. Null means elem is neither this loop nor inside its body.
        /// </summary>
        internal override ElementControl getElementControl(Element elem) {
            if (element == elem) {
                return this;
            }
            ElementControl result = content.getElementControl(elem);
            if (result != null) {
                return result;
            }
            return null;
        }

        internal override void setCodeview(bool p) {
            if (isCodeView) {
                lblText.Text = element.Code;
            }
            else {
                lblText.Text = element.Text;
            }
        }

        /// <summary>
        /// Width is the larger of the measured text plus 8 and the body width plus one
        /// referenceSize indent. Height is the body plus one referenceSize row, and a ForLoop adds
        /// a second row. Example: with referenceSize 20, a body of 100×60 and text 150 wide, width
        /// is max(158, 120) = 158 and height is 80, or 100 for a ForLoop.
        /// </summary>
        internal override void calculateMinimumBounds(Graphics g) {
            if (mainForm.Singleton.IsCodeView) {
                if (element is ForLoop) {
                    lblText.Text = "for( " + element.Code + ")";
                }
                else {
                    lblText.Text = "while( " +element.Code + ")";
                }
            }
            else {
                lblText.Text = element.Text;
            }

            //berechnete Breite und Höhe des Inhalts
            this.content.calculateMinimumBounds(g);
            // Uses the body's MinimumWidth and MinimumHeight, which the call on content just
            // before this line has computed.
            textWidth = 8 + (int)g.MeasureString(lblText.Text, Properties.Settings.Default.Schriftart).Width;
            int widthBody = Properties.Settings.Default.referenceSize + this.content.MinimumWidth;
            this.minimumWidth = (textWidth > widthBody ? textWidth : widthBody);
            this.minimumHeight = this.content.MinimumHeight + Properties.Settings.Default.referenceSize;
            if (element is ForLoop) {
                this.minimumHeight = minimumHeight + Properties.Settings.Default.referenceSize ;
            }
        }

        /// <summary>
        /// bodyy_0 is the height left over beyond the body's minimum. Example: with height 100 and
        /// a body minimum of 60, bodyy_0 is 40. A ForLoop body then starts at y 22 and leaves 18
        /// pixels below it, while a plain top loop body starts at y 42.
        /// </summary>
        internal override void position(int x, int y, int width, int height) {
            this.SuspendLayout();

            int actualbodyheight = this.content.MinimumHeight;
            int bodyy_0 = height - actualbodyheight;
            int inset = Properties.Settings.Default.referenceSize;
            txtText.MinimumSize = new Size(inset, inset);
            lblText.Font = Properties.Settings.Default.Schriftart;

            SetBounds(x - 2, y - 2, width + 2, height + 2);
            String bodyTest = lblText.Text;
            // Measuring a fixed sample when the label is empty keeps the header row's height tied
            // to the font rather than to the empty string.
            if (lblText.Text == "") {
                bodyTest = "Gg";//wenn leer,muss Größe berechnet werden
            }

            // The body starts at y 0 and the text row, 1.1 times the measured height, starts at
            // the body's minimum height.
            if (element is BottomControlledLoop) {
                SizeF size;
                using (Graphics g = CreateGraphics())
                    size = g.MeasureString(bodyTest, Properties.Settings.Default.Schriftart);
                int h = (int) (size.Height * 1.1);
                lblText.SetBounds(0, content.MinimumHeight, width + 2, h);
                txtText.SetBounds(0, content.MinimumHeight, width, h);
                content.position(inset, 0, width - inset, height - inset);
            }
            else {
                int h;
                using (Graphics g = CreateGraphics())
                    h = (int)(g.MeasureString(bodyTest, Properties.Settings.Default.Schriftart).Height *1.1);
                lblText.SetBounds(0, 0, width + 2, h);
                txtText.SetBounds(0, 0, width , h);

                if (element is ForLoop) {
                    content.position(inset, bodyy_0 / 2 + 2, width - inset, height - bodyy_0);
                }
                else {
                    content.position(inset, bodyy_0 + 2, width - inset, height - bodyy_0);
                }
            }
            lblText.BringToFront();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Page layout uses fixed referenceSize strips instead of measured text. Bottom loops
        /// reserve one strip below the body, a ForLoop one above and one below, and other loops one
        /// above. In all three cases the body is indented by referenceSize.
        /// </summary>
        internal override void placeOnPage(int x, int y, int width, int height) {
            int inset = Properties.Settings.Default.referenceSize;
            SetBounds(x, y, width, height);
            if (element is BottomControlledLoop) {
                content.placeOnPage(x + inset, y, width - inset, height - inset);
            }
            else if (element is ForLoop) {
                content.placeOnPage(x + inset, y + inset, width - inset, height - 2 * inset);
            }
            else {
                content.placeOnPage(x + inset, y + inset, width - inset, height - inset);
            }
        }

        /// <summary>
        /// The header text is drawn below the body's current Height for bottom-controlled loops and
        /// otherwise 2 pixels under the top, and the body is drawn last.
        /// </summary>
        internal override void print(Graphics g) {
            base.print(g);

            String txt = (isCodeView ? element.Code : element.Text);
            Font fnt = Properties.Settings.Default.Schriftart;
            int textWidth = (int)g.MeasureString(txt, fnt).Width;
            
            int bodyheight = this.content.Height;
            if (element is BottomControlledLoop) {
                g.DrawString(txt, fnt, Brushes.Black, new Point(Left, Top + bodyheight + 2));
            }
            else {
                g.DrawString(txt, fnt, Brushes.Black, new Point(Left, Top + 2));
            }
            content.print(g);
        }

    }


}
