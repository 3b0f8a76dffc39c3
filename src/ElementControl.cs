/*
 * Common behaviour for the controls that draw single elements of a structogram. The constructor
 * reads the code-view flag, builds the context menu and hooks the mouse and drop handlers. Derived
 * controls pass child controls to forwardMouseEvents, so clicks on those children act on the
 * element. A left press on an already selected element arms a drag box, and moving out of it
 * starts a drag that carries this control. A drop hands the copy flag and the drop half to
 * element.dragDrop. Model changes from the menu or a drop end in reDraw, which passes the request
 * up the parent chain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Struktograf2.Properties;

namespace Struktograf2
{
    /// <summary>
    /// Base of the controls that draw one element of a block: selection by click, the element's
    /// context menu, dragging a selected element and dropping elements onto it.
    /// </summary>
    public abstract class ElementControl : UserControl, IStructogramControl
    {
        protected Element element;
        /// <summary>
        /// Whether the element shows its code instead of its text; it is taken from the main form
        /// at construction and changed through setCodeview.
        /// </summary>
        protected bool isCodeView;
        /// <summary>
        /// Minimum size filled in by calculateMinimumBounds and read through MinimumHeight and
        /// MinimumWidth.
        /// </summary>
        protected int minimumHeight;
        protected int minimumWidth;
        /// <summary>
        /// The base class never sets this; StatementControl sets it when measuring its text.
        /// </summary>
        protected int textWidth;

        // Mouse/Drag and Drop Logik
        private Rectangle dragBoxFromMouseDown = Rectangle.Empty;

        public ElementControl()
        {
            isCodeView = mainForm.Singleton.IsCodeView;
            AllowDrop = true;

            ContextMenuStrip = new ContextMenuStrip();
            addMenuItem(Resources.menuEditText, editMenuItem_Click);
            addMenuItem(Resources.menuEditCode, codeEditMenuItem_Click);
            addMenuItem(Resources.menuCopy, copyMenuItem_Click);
            addMenuItem(Resources.menuCut, cutMenuItem_Click);
            addMenuItem(Resources.menuPaste, pasteMenuItem_Click);
            addMenuItem(Resources.menuDelete, deleteMenuItem_Click);
            addMenuItem(Resources.menuSurroundByTopLoop, surroundByTopLoopMenuItem_Click);
            addMenuItem(Resources.menuSurroundByBottomLoop, surroundByBottomLoopMenuItem_Click);

            MouseDown += ElementControl_MouseDown;
            MouseMove += ElementControl_MouseMove;
            MouseClick += ElementControl_MouseClick;
            DragEnter += ElementControl_DragEnter;
            DragDrop += ElementControl_DragDrop;
        }

        private void addMenuItem(string text, EventHandler click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += click;
            ContextMenuStrip.Items.Add(item);
        }

        public int MinimumHeight
        {
            get { return minimumHeight; }
        }

        public int MinimumWidth
        {
            get { return minimumWidth; }
        }

        public Element getElement()
        {
            return element;
        }

        internal virtual void setElement(Element e)
        {
            element = e;
        }

        internal virtual void setCodeview(bool p)
        {
            isCodeView = p;
        }

        internal void setTextFocus(bool p)
        {
            // Only a BlockControl parent receives the text focus state; with any other parent the
            // call does nothing.
            if (Parent is BlockControl)
            {
                ((BlockControl)Parent).setTextFocus(p);
            }
        }

        /// <summary>
        /// Child controls such as labels hand their mouse and drop events to this control, so the
        /// whole area of the element selects, drags and takes drops.
        /// </summary>
        protected void forwardMouseEvents(Control c)
        {
            c.AllowDrop = true;
            // Child coordinates are moved into this control's space before the shared handlers
            // run, so the drag box and the drop-half test use one frame.
            c.MouseDown += (sender, e) => ElementControl_MouseDown(this, translate(c, e));
            c.MouseMove += (sender, e) => ElementControl_MouseMove(this, translate(c, e));
            c.MouseClick += (sender, e) => ElementControl_MouseClick(this, translate(c, e));
            c.DoubleClick += (sender, e) => OnDoubleClick(e);
            c.DragEnter += ElementControl_DragEnter;
            c.DragDrop += ElementControl_DragDrop;
        }

        private MouseEventArgs translate(Control c, MouseEventArgs e)
        {
            // Example: a press at (5, 3) in a label placed at (2, 2) arrives as (7, 5).
            return new MouseEventArgs(e.Button, e.Clicks, e.X + c.Left, e.Y + c.Top, e.Delta);
        }

        #region Auswahl und Drag and Drop

        private void ElementControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only an element that is already selected can be dragged.
            if (e.Button == MouseButtons.Left && element.isActive())
            {
                Size dragSize = SystemInformation.DragSize;
                // The box is centred on the press point. With a 4 by 4 drag size, a press at (10,
                // 10) gives a 4 by 4 rectangle from (8, 8), and the drag starts only once the
                // pointer leaves it.
                dragBoxFromMouseDown = new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
            }
            else
            {
                dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void ElementControl_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                dragBoxFromMouseDown != Rectangle.Empty &&
                !dragBoxFromMouseDown.Contains(e.X, e.Y))
            {
                // Cleared before DoDragDrop so that later move events of the same press do not
                // start a second drag.
                dragBoxFromMouseDown = Rectangle.Empty;
                // The dragged element joins the clip list before the drag begins; DoDragDrop then
                // runs until the drop or a cancel.
                element.addToClipList();
                DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        private void ElementControl_MouseClick(object sender, MouseEventArgs e)
        {
            // A click ends any armed drag, so a press and release without moving only selects.
            dragBoxFromMouseDown = Rectangle.Empty;
            Focus();
            // A right click keeps a selection that holds this element, so the context menu acts
            // on the whole selection.
            if (e.Button == MouseButtons.Right && element.isActive())
            {
                return;
            }
            // add is true when the global multiple-select flag is set or Shift is held, and it is
            // passed on to element.selected.
            bool add = Structogram.multipleSelect || (ModifierKeys & Keys.Shift) == Keys.Shift;
            element.selected(add);
            Invalidate(true);
        }

        private void ElementControl_DragEnter(object sender, DragEventArgs e)
        {
            // Move is the default effect; only the copy test below changes it.
            e.Effect = DragDropEffects.Move;
            // Bit 4 of KeyState is the Shift key (Mono leaves KeyState 0, so ModifierKeys is read
            // too); Shift while dragging copies instead of moving.
            if ((e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void ElementControl_DragDrop(object sender, DragEventArgs e)
        {
            bool copy = (e.KeyState & 4) == 4 || (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
            // e.X and e.Y are screen coordinates, hence PointToClient. With a height of 40, client
            // Y 25 drops below, while Y 20, which is not past the half, drops above.
            bool dropBelow = PointToClient(new Point(e.X, e.Y)).Y > Height / 2;
            element.dragDrop(copy, dropBelow);
            // Rebuilt once the drag has ended, since the dragged control is still in use until then.
            BeginInvoke(new MethodInvoker(reDraw));
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The selection colour applies while the element is active. BackColor is assigned only
            // on a change, because assigning it invalidates the control and would otherwise
            // trigger another repaint on every paint.
            Color c = isActive() ? Settings.Default.Auswahlfarbe : Settings.Default.Hintergrundfarbe;
            if (BackColor != c)
            {
                BackColor = c;
            }
            base.OnPaintBackground(e);
        }
        #endregion

        #region Kontextmenü
        private void editMenuItem_Click(object sender, EventArgs e)
        {
            edit();
        }

        private void codeEditMenuItem_Click(object sender, EventArgs e)
        {
            editCode();
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            // Each menu action changes the model first and then asks the parents to rebuild.
            element.copyClicked();
            reDraw();
        }

        private void cutMenuItem_Click(object sender, EventArgs e)
        {
            element.cut();
            reDraw();
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            element.paste();
            reDraw();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            element.remove();
            reDraw();
        }

        private void surroundByTopLoopMenuItem_Click(object sender, EventArgs e)
        {
            element.surroundWithLoop(false);
            reDraw();
        }

        private void surroundByBottomLoopMenuItem_Click(object sender, EventArgs e)
        {
            element.surroundWithLoop(true);
            reDraw();
        }
        #endregion

        #region Bearbeiten, Layout und Druck
        internal virtual void edit()
        {
        }

        internal virtual void editCode()
        {
        }

        /// <summary>
        /// Matches its own element by reference and returns null otherwise, so a caller can go on
        /// to other controls.
        /// </summary>
        internal virtual ElementControl getElementControl(Element elem)
        {
            if (element == elem)
            {
                return this;
            }
            return null;
        }

        internal virtual void calculateMinimumBounds(Graphics g)
        {
            int referenceSize = Settings.Default.referenceSize;
            // The base minimum is a square of the reference size; derived controls replace it with
            // measured sizes.
            minimumWidth = referenceSize;
            minimumHeight = referenceSize;
        }

        internal virtual void position(int x, int y, int width, int height)
        {
            // The bounds are moved up and left by 2 and grown by 2: x 10, y 10, width 50, height
            // 30 give bounds at (8, 8) of 52 by 32. placeOnPage below uses the values unchanged.
            SetBounds(x - 2, y - 2, width + 2, height + 2);
        }

        internal virtual void placeOnPage(int x, int y, int width, int height)
        {
            SetBounds(x, y, width, height);
        }

        internal virtual void print(Graphics g)
        {
            // Draws at Left and Top, so it relies on placeOnPage having set page coordinates;
            // derived print methods call this for the frame.
            g.DrawRectangle(new Pen(new SolidBrush(Color.Black)), new Rectangle(Left, Top, Width, Height));
        }
        #endregion

        #region IStructogramControl
        public void reDraw()
        {
            // Without a parent that implements IStructogramControl the call does nothing.
            if (Parent is IStructogramControl)
            {
                ((IStructogramControl)Parent).reDraw();
            }
        }

        public bool isActive()
        {
            return element.isActive();
        }

        public void stopDrop()
        {
            // Turns off drop on this control only; child controls that forwardMouseEvents set to
            // accept drops keep accepting them.
            AllowDrop = false;
        }
        #endregion
    }
}
