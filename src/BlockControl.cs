/*
 * A WinForms panel that shows one Block as a vertical stack of element controls and lets the user
 * paste or drag elements into it. setBlock links the block and this panel, and assemble rebuilds
 * one child control per element. Layout runs calculateMinimumBounds before position or
 * placeOnPage, because both stack children by the MinimumHeight computed there. Paste and drop
 * both read the shared Structogram.clipList, insert into the block, and ask the parent chain to
 * redraw through IStructogramControl.reDraw. Dragging with Shift held copies elements; without
 * Shift, they are taken out of their source block and reinserted here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Windows;


namespace Struktograf2
{
    public class BlockControl : Panel, IStructogramControl
    {
        /// <summary>
        /// The block shown here; it is set only through setBlock, and the layout and drop methods
        /// dereference it, so setBlock must run before them.
        /// </summary>
        private Block block;
        /// <summary>
        /// When true, calculateMinimumBounds measures the fixed text "default" instead of the
        /// block's own text.
        /// </summary>
        private Boolean isCodeView;
        private int minimumHeight;
        private int minimumWidth;
        /// <summary>
        /// Pixel width of the text measured in the last calculateMinimumBounds call, exposed
        /// through TextWidth.
        /// </summary>
        private int textWidth;
        private System.ComponentModel.IContainer components;

        public BlockControl()
        {
            isCodeView = mainForm.Singleton.IsCodeView;
            AllowDrop = true;
            isCodeView = false;
            InitializeComponent();
            MinimumSize = new System.Drawing.Size(Struktograf2.Properties.Settings.Default.referenceSize, Struktograf2.Properties.Settings.Default.referenceSize);

            DragDrop += new DragEventHandler(BlockControl_DragDrop);
            DragEnter += new DragEventHandler(BlockControl_DragEnter);
            // pasteMenuItem is created inside InitializeComponent, so this subscription has to
            // come after that call.
            pasteMenuItem.Click += new EventHandler(pasteMenuItem_Click);
        }

        #region Aufbau der Blockobjekte

        public Block getBlock()
        {
            return block;
        }

        /// <summary>
        /// Links both directions (block to panel through setControl), then rebuilds the child
        /// controls, so controls left over from a previous block are discarded.
        /// </summary>
        public void setBlock(Block b)
        {
            block = b;
            b.setControl(this);
            assemble();
        }


        protected System.Windows.Forms.ToolStripMenuItem pasteMenuItem;

        /// <summary>
        /// Appends copies of the clipboard elements at the end of the block, in clipboard order;
        /// with 3 existing elements and 2 clipped, the copies land at positions 3 and 4. Redraw
        /// happens only when something was pasted.
        /// </summary>
        void pasteMenuItem_Click(Object sender, EventArgs e)
        {
            Block b = getBlock();
            int pos = b.getElementCount();
            if (Structogram.clipList.Count > 0)
            {
                foreach (Element elem in Structogram.clipList)
                {
                    b.add(elem.copy(), pos);
                    pos++;
                }
                ((IStructogramControl)this).reDraw();
            }
        }
        #endregion


        #region DragNDrop

        void BlockControl_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            // Bit 4 of KeyState is the Shift key (Mono leaves KeyState 0, so ModifierKeys is read
            // too); Shift while dragging copies instead of moving.
            if ((e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Only the first clipboard element is used to find an existing child control, searched
        /// recursively through nested element controls, and that control is redrawn after the drop
        /// if found. Any exception, including the self-containment refusal, ends as a message box
        /// instead of leaving the handler.
        /// </summary>
        void BlockControl_DragDrop(object sender, DragEventArgs e)
        {
            if (Structogram.clipList.Count > 0)
            {
                Element elemToMove = Structogram.clipList[0];
                ElementControl control = getElementControl(elemToMove);

                try
                {

                    // Dropping elements into a sub-block of one of them would make it contain
                    // itself, so this case is refused with a message.
                    if (Structogram.clipList.Exists(c => block.isChildOf(c)))
                    {
                        throw new Exception(Struktograf2.Properties.Resources.txtSourceBlockContainsTargetBlock);

                    }
                    else
                    {
                        List<Element> clipList = Structogram.clipList;
                        if (clipList.Count > 0)
                        {

                            // The first element's block is the source from which every clipped
                            // element is removed on a move.
                            Block fromBlock = clipList[0].getBlock();

                            // entferne Ausgewählte Elemente aus dem Quellblock, falls diese verschoben,
                            // nicht nur kopiert werden sollen
                            if (!((e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift) && (fromBlock != null))
                            {
                                foreach (Element elem in clipList)
                                {
                                    fromBlock.getElements().Remove(elem);
                                }
                            }

                            // Insertion starts at position 0, so dropped elements go to the top of
                            // this block in clipboard order; two elements take positions 0 and 1,
                            // ahead of the existing ones.
                            if ((e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                            {// Copy, we need a clone
                                int pos = 0;
                                foreach (Element elem in clipList)
                                {
                                    Element theClone = elem.copy();
                                    getBlock().add(theClone, pos);
                                    pos++;
                                }

                            }
                            else
                            { // move, just add them in a new position
                                int pos = 0;
                                foreach (Element elem in clipList)
                                {
                                    // The same instances are inserted again, which is why the move
                                    // branch above removed them from their source block first.
                                    getBlock().add(elem, pos);
                                    pos++;
                                }
                            }
                            ((IStructogramControl)this).reDraw();
                            if (control != null)
                            {
                                control.reDraw();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #endregion

        #region addRemoceControl

        /// <summary>
        /// Changes only the block model and then redraws; the control itself is not added to
        /// Controls here.
        /// </summary>
        internal void add(ElementControl ec, int pos)
        {
            this.block.add(ec.getElement(), pos);
            ((IStructogramControl)this).reDraw();
        }

        /// <summary>
        /// Removes from the block model only and, unlike add, triggers no redraw.
        /// </summary>
        internal void removeAt(int pos)
        {

            this.block.entferneNr(pos);
        }
        #endregion

        internal void setCodeview(Boolean p)
        {
            isCodeView = p;
            foreach (Control c in Controls)
            {

            }
        }

        /// <summary>
        /// Forwards to the parent if it is a StructogramControl or an ElementControl; with any
        /// other parent, or none, the call does nothing.
        /// </summary>
        internal void setTextFocus(Boolean p)
        {
            if (Parent is StructogramControl)
            {
                ((StructogramControl)Parent).setTextFocus(p);
            }
            else if (Parent is ElementControl)
            {
                ((ElementControl)Parent).setTextFocus(p);
            }

        }

        /// <summary>
        /// Depth-first search that compares each direct ElementControl child by reference. If a
        /// child is no match, the search continues through that child's own getElementControl, and
        /// null comes back when nothing matches.
        /// </summary>
        public ElementControl getElementControl(Element elem)
        {
            foreach (Control c in Controls)
            {
                if (c is ElementControl)
                {
                    if (((ElementControl)c).getElement() == elem)
                    {
                        return (ElementControl)c;
                    }
                    else
                    {
                        ElementControl test = ((ElementControl)c).getElementControl(elem);
                        if (test != null) return test;
                    }
                }
            }
            return null;
        }

        #region paint
        /// <summary>
        /// Discards all current child controls and creates one per element, in block order;
        /// position, placeOnPage and print rely on Controls having that same order when they stack
        /// children.
        /// </summary>
        internal void assemble()
        {
            this.Controls.Clear();

            if (!block.isEmpty())
            {
                List<Element> elems = block.getElements();

                foreach (Element elem in elems)
                {
                    ElementControl ec = elem.createElementControl();
                    this.Controls.Add(ec);
                }
            }

        }

        /// <summary>
        /// Children are measured first. The block then takes the widest child width and the sum of
        /// child heights, each at least referenceSize. For example, with referenceSize 30 and
        /// children of 50x20 and 40x25, the result is width 50 and height 45; with no children,
        /// both are 30.
        /// </summary>
        internal void calculateMinimumBounds(Graphics g)
        {
            int referenceSize = Struktograf2.Properties.Settings.Default.referenceSize;

            minimumWidth = referenceSize;
            int minimumHeigth = 0;
            string text = isCodeView ? "default" : block.Text;
            textWidth = (int)(g.MeasureString(text, Struktograf2.Properties.Settings.Default.Schriftart).Width);
            MinimumSize = new System.Drawing.Size(referenceSize, referenceSize);

            foreach (Control c in Controls)
            {
                if (c is ElementControl)
                {
                    ((ElementControl)c).calculateMinimumBounds(g);
                    if (((ElementControl)c).MinimumWidth > minimumWidth)
                    {
                        minimumWidth = ((ElementControl)c).MinimumWidth;
                    }
                    minimumHeigth += ((ElementControl)c).MinimumHeight;
                }
            }

            this.minimumHeight = (minimumHeigth > referenceSize) ?
                            minimumHeigth : referenceSize;
        }

        public int MinimumHeight
        {
            get { return minimumHeight; }
        }

        public int MinimumWidth
        {
            get { return minimumWidth; }
        }

        public int TextWidth
        {
            get { return textWidth; }
        }

        /// <summary>
        /// Places this panel, then stacks each child at full width and at its MinimumHeight. Layout
        /// logic is suspended while the bounds change and is resumed once at the end.
        /// </summary>
        internal void position(int x, int y, int width, int height)
        {
            SuspendLayout();
            SetBounds(x, y, width, height);
            // Children are positioned relative to this panel, so stacking starts at its top edge
            // and not at the y passed in.
            y = 0;
            foreach (ElementControl c in Controls)
            {
                c.position(0, y, width, c.MinimumHeight);
                y += c.MinimumHeight;
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// Unlike position, children receive page coordinates that start at this block's own x and
        /// y, so they share the block's coordinate space; each child then moves y down by its
        /// MinimumHeight.
        /// </summary>
        internal void placeOnPage(int x, int y, int width, int height)
        {
            int referenceSize = Struktograf2.Properties.Settings.Default.referenceSize;
            MinimumSize = new System.Drawing.Size(referenceSize, referenceSize);

            SetBounds(x, y, width, height);
            foreach (ElementControl c in Controls)
            {
                int elemHeight = c.MinimumHeight;
                c.placeOnPage(x, y, width, elemHeight);
                y += elemHeight;
            }
        }

        /// <summary>
        /// Children are drawn first and the border last, at Left and Top, which placeOnPage has set
        /// to page coordinates.
        /// </summary>
        internal void print(Graphics g)
        {

            foreach (ElementControl c in Controls)
            {
                c.print(g);
            }

            g.DrawRectangle(Pens.Black, new Rectangle(this.Left, this.Top, this.Width, this.Height));
        }

        /// <summary>
        /// Passes the request up the parent chain and does nothing when the parent is not an
        /// IStructogramControl.
        /// </summary>
        void IStructogramControl.reDraw()
        {
            if (Parent is IStructogramControl)
            {
                ((IStructogramControl)Parent).reDraw();
            }
        }

        /// <summary>
        /// Delegates to the parent, which therefore must be an IStructogramControl.
        /// </summary>
        bool IStructogramControl.isActive()
        {
            return ((IStructogramControl)Parent).isActive();
        }

        /// <summary>
        /// Turns off dropping on this panel only; child controls keep their own setting.
        /// </summary>
        void IStructogramControl.stopDrop()
        {
            AllowDrop = false;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            AllowDrop = false;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the fixed look (single border, no padding or margin, light gray background) and
        /// builds a context menu whose only item is the paste entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoSize = false;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(Struktograf2.Properties.Settings.Default.referenceSize, Struktograf2.Properties.Settings.Default.referenceSize);
            this.ResumeLayout(false);
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem(Struktograf2.Properties.Resources.menuPaste);
            this.ContextMenuStrip.Items.Add(this.pasteMenuItem);
        }
    }
}
