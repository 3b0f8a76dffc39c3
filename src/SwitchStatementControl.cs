/*
 * Displays and edits a switch statement of a structogram as a Windows Forms control. The control
 * has a header band with the switch text and a diagonal line, one child BlockControl column per
 * case branch, and an optional default column at the right edge. setElement builds the branch
 * controls from the SwitchStatement model. calculateMinimumBounds then sizes the children and this
 * control, position lays the children out inside it, and Paint draws the header from the
 * children's resulting widths and positions. placeOnPage and print repeat the layout and drawing
 * in page coordinates. The cached hasDefaultBranch flag is shared by all of these, and only
 * setElement, _edit, Paint and print refresh it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Struktograf2.Properties;

namespace Struktograf2
{
    public class SwitchStatementControl : ElementControl
    {
        /// <summary>
        /// Cached copy of the model's HasDefaultBranch. calculateMinimumBounds, position and
        /// placeOnPage read it without refreshing it, so they depend on an earlier setElement,
        /// _edit or paint having set it.
        /// </summary>
        private bool hasDefaultBranch;
        /// <summary>
        /// One BlockControl per regular branch, in model order. Paint, position and print walk this
        /// list left to right, so its order is the column order.
        /// </summary>
        List<BlockControl> branches;
        /// <summary>
        /// Always created, even when the switch has no default branch. It only joins Controls when
        /// the flag is set.
        /// </summary>
        BlockControl defaultBlockControl;
        private System.ComponentModel.IContainer components;

        #region Eigenschaften

        #endregion

        #region Konstruktor
        public SwitchStatementControl()
        {
            InitializeComponent();
            branches = new List<BlockControl>();
            // Created before any element is attached, so the Paint and layout code never see a
            // null default control.
            defaultBlockControl = new BlockControl();
            AllControlls.allControlls.Add(defaultBlockControl);

            Paint += new PaintEventHandler(SwitchStatementControl_Paint);
            DoubleClick += new EventHandler(SwitchStatementControl_DoubleClick);
        }

        private void SwitchStatementControl_DoubleClick(object sender, EventArgs e)
        {
            edit ();
        }
        #endregion

        #region Methoden


        #region Zeichnen

        private void SwitchStatementControl_Paint(object sender, PaintEventArgs e)
        {
            // With referenceSize 10, the header band (titleLine) is 20 pixels high, and the branch
            // columns start at y = 20.
            int referenceSize = Settings.Default.referenceSize;// incomming else branch sizes do not start at the border;
            hasDefaultBranch = ((SwitchStatement) element).HasDefaultBranch;
            int titleLine = 2 * referenceSize;
            string t = isCodeView ? ("switch (" + element.Code + ")") : element.Text;
            // compute maximum width
            int zw = 0;
            SizeF stringSize = e.Graphics.MeasureString(t,Settings.Default.Schriftart);
            zw = (int)stringSize.Width;
            // Right-aligns the title with one referenceSize of margin. With Width 200, text width
            // 80 and referenceSize 10, startX is 110.
            int startX = Width - zw - referenceSize;
            //Text zeichnen
            e.Graphics.DrawString(t, Settings.Default.Schriftart, Brushes.Black, startX, 2);

            // texts for the branches
            int branchMiddle;

            int x = 1;
            int y = 0;
            // Labels sit at two thirds of the header height, using integer division. With
            // titleLine 20, myY is 40 / 3 = 13.
            int myY = titleLine * 2 / 3;
            int defaultStart = 1;
            // The default column sits flush with the right border, so its left edge is Width minus
            // its width. With Width 300 and a default width of 60, defaultEnd is 240.
            int defaultEnd = Width - defaultBlockControl.Width;
            int i = 0;
            foreach (BlockControl bc in branches)
            {
                // Height of the diagonal above this branch's left edge, scaled along the run from
                // 0 to the right border. With titleLine 20, Left 100 and defaultEnd 200, y is 10.
                // The divisor becomes zero if defaultEnd or Width is 0.
                if (hasDefaultBranch)
                    y = titleLine * (bc.Left) / defaultEnd;
                else
                    y = titleLine * (bc.Left) / Width;
                // Each vertical divider runs from the point where it meets the main diagonal down
                // to the bottom of the header band.
                e.Graphics.DrawLine(Pens.Black, x, y, x, titleLine);
                string s = bc.getBlock().Text;
                if (isCodeView && ((SwitchStatement)element).getArgument()!=null)
                {
                    string type = ((SwitchStatement)element).getArgument().Typ;
                    // In code view, a char argument gets its case labels drawn in single quotes,
                    // so a label a is shown as 'a'.
                    if (type == "char")
                        s = "'" + s + "'";
                }
                stringSize = e.Graphics.MeasureString(s, Settings.Default.Schriftart);
                zw = (int)stringSize.Width;
                // Centres the label in the column: with x 1, column width 80 and label width 30,
                // the label starts at 26.
                branchMiddle = x + (bc.Width - zw) / 2;
                e.Graphics.DrawString(s, Settings.Default.Schriftart, Brushes.Black, branchMiddle, myY);
                // position gives each column width1 + 2 pixels but advances by width1. bc.Width -
                // 2 is therefore the true step to the next column, and neighbouring columns share
                // a 2-pixel border.
                x += bc.Width - 2; //Abstand soll 2 betragen
                i++;
            }

            // right line
            int rightBorder;
            if (hasDefaultBranch)
                rightBorder = defaultEnd;
            else
                rightBorder = Width;
            // The main diagonal runs from the top-left corner to the bottom of the header at
            // rightBorder. The branch dividers end on this line because their y values use the
            // same proportion.
            e.Graphics.DrawLine(Pens.Black, 0, 0, rightBorder, titleLine);


            // text for default branch
            if (hasDefaultBranch)
            {
                // After the loop, x is the left edge of the default column. The label is centred
                // there, and in code view it reads default instead of the block text.
                string s = isCodeView? "default": defaultBlockControl.getBlock().Text;
                int zw2 = (int)e.Graphics.MeasureString(s, Settings.Default.Schriftart).Width;
                int defaultX2 = x + (defaultBlockControl.Width - zw2) / 2;
                e.Graphics.DrawString(s, Settings.Default.Schriftart, Brushes.Black, defaultX2, myY);
                // The second diagonal falls from the top-right corner to where the main one ends,
                // forming the inverted triangle above the default column.
                e.Graphics.DrawLine(Pens.Black, Width, 0, rightBorder, titleLine);
            }
        }
        #endregion

        #region Bearbeiten
        // activated by Mouse doubleclick event
        internal override void edit()
        {
            // The view mode picks the dialog: the code form works on a variable argument, and the
            // text form works on free text.
            SwitchStatementForm form;
            if (isCodeView)
            {
                form = new SwitchStatementCodeForm();
                ((SwitchStatementCodeForm)form).setOwnerControl(this);
            }
            else
            {
                form = new SwitchStatementTextForm();
                form.setText(element.Text);
            }
            _edit(form);
        }

        /// <summary>
        /// Shared editing path for edit and editCode. It fills the form from the model, shows it
        /// modally, and on OK writes the argument or text, the branch titles and the default flag
        /// back to the SwitchStatement, then redraws.
        /// </summary>
        internal void _edit(SwitchStatementForm form)
        {
            // content in textbox
            form.selectionText = isCodeView ? element.Code : element.Text; // element's content in text mode
            // The Yes box uses the cached flag, while the No box reads the model directly.
            form.hasDefaultBranchYes.Checked = hasDefaultBranch; // in default mode
            form.hasDefaultBranchNo.Checked = !((SwitchStatement)element).HasDefaultBranch; // in no-default mode

            // content in list box
            List<string> titles = new List<string>(); // titles of branches without default
            List<int> emptyBranchesIndex = new List<int>();// indices of empty branches
            int i = 0;
            foreach (BlockControl bc in branches)
            {
                string s = bc.getBlock().Text;
                // A title is listed unless the switch has a default branch and the title is the
                // word default.
                if (!((SwitchStatement)element).HasDefaultBranch || s != "default")
                    titles.Add(s);

                // A branch with no child controls is reported to the form as empty.
                if (bc.Controls.Count == 0) // empty branches
                    emptyBranchesIndex.Add(i);
                i++;
            }
            form.fillList(titles, emptyBranchesIndex); // fill list with data and check (or mark as empty) all empty branches.
            
            // display element edit form
            form.StartPosition = FormStartPosition.CenterParent;

            // The dialog is modal with this control as its owner. Only OK changes the model. Both
            // paths dispose the form.
            if (form.ShowDialog(this) == DialogResult.OK)
            {  
                List<string> tits = form.branches; // titles
                if (form is SwitchStatementCodeForm)
                {
                    Variable var = ((SwitchStatementCodeForm)form).getVariable();
                    // The second index is only appended when the first one is non-empty. For
                    // variable a with indices i and j, Code becomes a[i][j].
                    string ind = ((SwitchStatementCodeForm)form).Index, ind2 = ((SwitchStatementCodeForm)form).Index2;
                    if (var != null)
                    {   // user has chosen a new variable
                        element.Code = var.Name;
                        if (ind!="")
                        {
                            element.Code += "[" + ind + "]";
                            if (ind2!="")
                                element.Code += "[" + ind2 + "]";
                        }                        
                        ((SwitchStatement)element).setArgument(var, ind, ind2);
                    }
                }
                else // new text
                    element.Text = form.selectionText;
                // Add all the branches in the list to the if component
                // In so doing identify the newly defined branches
                // and the branches in the list that are to be removed 
                // from the component

                List<int> emptyBranchesIdx = new List<int>();
                
                // The titles list is matched to branches by position. Existing branches are
                // retitled, and titles beyond branches.Count create new branch blocks.
                for (i = 0; i < tits.Count; i++)
                {
                    if (i < branches.Count) // these branches already exist
                    {

                        // Text and Code are both set to the title, so the same case label shows in
                        // text view and in code view.
                        branches[i].getBlock().Text = tits[i];
                        branches[i].getBlock().Code = tits[i];
                        if (tits[i] == "") //empty
                            emptyBranchesIdx.Add(i);

          
                    }
                    else
                    {
                            // new blocks are created here.
                            Block m = ((SwitchStatement)element).getBlock();
                            // A new branch block gets the stack level of the block that holds the
                            // switch.
                            Block n = new Block(m.getStackLevel(), element);
                            n.Text = tits[i];
                            n.Code = tits[i];
                            ((SwitchStatement)element).addBranch(n);
                    }
                }
                // Deletes from the highest index down. With empty indices 1 and 3, removing 3
                // first keeps index 1 valid. Removing 1 first would shift the former branch 3 to
                // index 2.
                for (i = emptyBranchesIdx.Count; i > 0;i--) // reversed since index changes after removing
                {
                    ((SwitchStatement)element).loescheBranch(emptyBranchesIdx[i - 1]);
                }
                // The flag is stored in both the cache and the model before reDraw, so the next
                // layout pass sees the new default setting.
                hasDefaultBranch = form.hasDefaultBranchYes.Checked;
                ((SwitchStatement)element).HasDefaultBranch = hasDefaultBranch;
                form.Dispose();
                reDraw();
                return;
            }
            form.Dispose();
        }
        
        private void fuegeBranchEin(string s, int pos)
        {
            Block newB = ((SwitchStatement)element).fuegeBranchEin(pos);
            newB.Text = s;
        }
        
        private void addBranch(string title)
        {
            Block b = ((SwitchStatement)element).addBranch();
            b.Text = title;
            BlockControl bc = new BlockControl();
            AllControlls.allControlls.Add(bc);
            bc.setBlock(b);
            branches.Add(bc);
        }
        #endregion

        #region Platz 
        /// <summary>
        /// Each column needs the larger of its content width and its label width. Height is the
        /// header band plus the tallest column. With titleLine 20 and column heights 40 and 60,
        /// minimumHeight is 80.
        /// </summary>
        internal override void calculateMinimumBounds(Graphics g)
        {
            Font f = Settings.Default.Schriftart;
            int maximumBranchHeight = 0, totalBranchesWidth = 0;
            foreach (BlockControl bn in this.branches)
            {
                // Each child computes its own minimum bounds here, and position later reads those
                // values, so this method must run before position.
                bn.calculateMinimumBounds(g);
                if (bn.MinimumHeight > maximumBranchHeight)
                    maximumBranchHeight = bn.MinimumHeight;
                int bnWidth = bn.MinimumWidth;
                int bnTextWidth = bn.TextWidth;
                int MinWidth = (bnTextWidth > bnWidth ? bnTextWidth : bnWidth);
                totalBranchesWidth += MinWidth;
            }
            if (hasDefaultBranch)
            {
                defaultBlockControl.calculateMinimumBounds(g);
                int defaultBlockHeight = defaultBlockControl.MinimumHeight;
                if (defaultBlockHeight > maximumBranchHeight)
                    maximumBranchHeight = defaultBlockHeight;
                int defaultBlockWidth = defaultBlockControl.MinimumWidth;
                int defaultBlockTextWidth = defaultBlockControl.TextWidth;
                int MinWidth = (defaultBlockTextWidth > defaultBlockWidth ? defaultBlockTextWidth : defaultBlockWidth);
                totalBranchesWidth += MinWidth;
            }
            int titleLine = 2 * Settings.Default.referenceSize;
            this.minimumHeight = titleLine + maximumBranchHeight;
            // height computed.
            // width:
            String switchText;
            if (isCodeView)
                switchText = "switch (" + element.Code + ")";
            else
                switchText = element.Text;

            // The title needs its text width plus four referenceSizes. With text width 100 and
            // referenceSize 10, textWidth is 140. With branch widths 50 and 70 (120 in total),
            // minimumWidth becomes 140.
            textWidth = (int)g.MeasureString(switchText, f).Width
                        + 4 * Settings.Default.referenceSize;// to align text in centre of default block. 
            minimumWidth = textWidth > totalBranchesWidth ? textWidth : totalBranchesWidth;

        }
        #endregion

        #region Position

        /**
         Called once for child and parent comoponents when divisions are made or if one wants to position all the components
        @param x X-position
        @param y Y-position
        @param altX width
        @param altY height*/

        internal override void position(int x, int y, int width, int height)
        {

            // Sums the width each column needs, using the same larger-of rule as
            // calculateMinimumBounds.
            int w;// width of branch
            int branchesWidth = 0;
            foreach (BlockControl b in this.branches)
            {
                int minWidth = b.MinimumWidth;
                int width1 = (b.TextWidth > minWidth ? b.TextWidth : minWidth);

                branchesWidth += width1;
            }

            if (hasDefaultBranch)
            {
                int minWidth = defaultBlockControl.MinimumWidth;
                int width1 = (defaultBlockControl.TextWidth > minWidth ? defaultBlockControl.TextWidth : minWidth);

                branchesWidth += width1;
            }
            // Layout is suspended so the many child SetBounds calls lead to a single layout pass
            // at ResumeLayout.
            SuspendLayout();

            int referenceSize = Settings.Default.referenceSize;// to allow writing of title within the if statement
          
            // reserve one reference size for title in if
            SetBounds(x - 2, y -2, width + 2, height + 2);       

            int titleLine = 2 * Settings.Default.referenceSize;// space for title

            int branchRestWidth = width - branchesWidth;
            // The default branch counts as one more column when it exists. At least one column is
            // required, because this count is the divisor below.
            int branchCount = ((SwitchStatement)element).getBranchCount()+(hasDefaultBranch?1:0);

            // Spare width is shared equally and the remainder goes to the last regular branch.
            // With width 300, needed 238 and 4 columns, dw is 15 and rw is 2.
            int dw = branchRestWidth / branchCount;// remaining width per branch
            int rw = branchRestWidth - dw * branchCount; // final remaining width after equal distribution

            // The children live in this control's Controls, so their coordinates start from 0
            // inside it.
            x = 0;
            foreach (BlockControl b in this.branches)
            {
                w = b.MinimumWidth;
                int w2 = b.TextWidth;
                int width1 = w2 > w ? w2 : w; // find wider of width and textwidth

                // When the needed width exceeds the available width, dw is zero or negative. In
                // that case no spare width, and also no remainder, is added.
                if (dw > 0)
                {
                    width1 += dw;
                    if (branches.IndexOf(b) == branches.Count - 1) // last branch
                        width1 += rw;
                }
                // Each child is 2 pixels wider and taller than its share, so neighbouring columns
                // overlap on a shared border line.
                b.position(x, titleLine, width1 + 2, height - titleLine + 2);
                x += width1;
            }
            if (hasDefaultBranch)
            {

                w = defaultBlockControl.MinimumWidth;
                int w2 = defaultBlockControl.TextWidth;
                int width1 = w2 > w ? w2 : w; // find wider of width and textwidth

                if (dw > 0)
                {
                    width1 += dw;
                }
                defaultBlockControl.position(x, titleLine, width1 + 2, height - titleLine + 2);
            }
            else
                defaultBlockControl.SendToBack();
            ResumeLayout(true);
        }

        #endregion

        #region Platzieren
        /**
         Placing the component on the drawing board.
         Position refers to the upper left corner*/
        internal override void placeOnPage(int x, int y,
                                           int width, int height)
        {

            int referenceSize = Settings.Default.referenceSize;
            SetBounds(x, y, width, height);
         
            int titleLine = 2 * Settings.Default.referenceSize;

            string temp = "";
            int stringWidth = 0, elementWidth, maxStringWidth = 0;
            // Measuring text needs a Graphics object of this control, and it is disposed at the
            // end of the method.
            Graphics g = this.CreateGraphics();

            // compute default minimum block width matching switch title

            foreach (BlockControl b in this.branches)
            {
                temp = b.getBlock().Text;
                elementWidth = b.MinimumWidth;
                // Unlike calculateMinimumBounds, this uses plain text width, not the branch's
                // TextWidth.
                SizeF stringSize = g.MeasureString(temp, Settings.Default.Schriftart);
                stringWidth = (int)stringSize.Width;
                // Unlike position, the needed width here counts the default column with its
                // displayed label, which reads default in code view.
                maxStringWidth += (stringWidth > elementWidth ? stringWidth : elementWidth);
                        
            }

            if (hasDefaultBranch)
            {
                Block block = ((SwitchStatement)element).getDefaultBranch();
                    temp = isCodeView?"default":block.Text;
                    SizeF tempWidth = g.MeasureString(temp, Settings.Default.Schriftart);
                    stringWidth = (int)tempWidth.Width;
                    elementWidth = defaultBlockControl.MinimumWidth;
                    maxStringWidth += (stringWidth > elementWidth ? stringWidth : elementWidth);

            }
            int restWidth = width - maxStringWidth;

            // As in position, the default branch also gets a share of the spare width.
            int branchCount = ((SwitchStatement)element).getBranchCount() + (hasDefaultBranch ? 1 : 0);
            // With width 300, needed 238 and 4 columns, each column gets 15 extra pixels, and the
            // remainder rw is 2.
            int blockWidth = restWidth / branchCount;
            int branchWidth = 0;

            int rw = restWidth - blockWidth * branchCount;   
            foreach (BlockControl b in this.branches)
            {
                {
                    temp = b.getBlock().Text;
                    int stringLength = (int)(g.MeasureString(temp, Settings.Default.Schriftart).Width);
                    // start
                    stringWidth = stringLength;
                    elementWidth = b.MinimumWidth;
                    branchWidth = stringWidth > elementWidth ? stringWidth : b.MinimumWidth;// end
                    if (blockWidth > 0)
                    {
                        branchWidth += blockWidth;
                        if (branches.IndexOf(b) == branches.Count - 1) // last branch
                            branchWidth += rw;
                    }
                    // Children are placed in the same coordinates as this control, starting at the
                    // x passed in and at Top + titleLine.
                    b.placeOnPage(x,Top + titleLine, branchWidth, height - titleLine);

                }
                x += branchWidth;

            }
            if (hasDefaultBranch)
            {
                Block block = ((SwitchStatement)element).getDefaultBranch();
                {
                    temp = isCodeView?"default":block.Text;
                    int stringLength = (int)g.MeasureString(temp, Settings.Default.Schriftart).Width;
                    // start
                    stringWidth = stringLength;
                    elementWidth = defaultBlockControl.MinimumWidth;
                    branchWidth = stringWidth > elementWidth ? stringWidth : defaultBlockControl.MinimumWidth;// end
                    if (blockWidth > 0)
                    {
                        branchWidth += blockWidth;
                        // rw has already been added to the last regular branch. The default column
                        // only gets it when there are no regular branches, because then IndexOf's
                        // -1 equals Count - 1.
                        if (branches.IndexOf(defaultBlockControl) == branches.Count - 1) // last branch
                            branchWidth += rw;
                    }
                    defaultBlockControl.placeOnPage(x,Top + titleLine, branchWidth, height - titleLine);
                }
            }
            g.Dispose();
        }
        #endregion

        #region Drucken
        /**
         Prints if component out
        */
        internal override void print(Graphics g)
        {
            int referenceSize = Settings.Default.referenceSize;
            // Printing refreshes the cached flag from the model before drawing, as Paint does.
            hasDefaultBranch = ((SwitchStatement)element).HasDefaultBranch;
            int titleLine = 2 * referenceSize;
            string t = isCodeView?("switch (" + element.Code + ")"):element.Text;
            int stringLength = (int)g.MeasureString(t, Settings.Default.Schriftart).Width;
            // Uses the same right alignment as Paint, shifted by Left and Top into page
            // coordinates.
            int startX = Left + Width - stringLength - referenceSize;
            g.DrawString(t, Settings.Default.Schriftart, Brushes.Black, startX, Top + 2);

            //This draws the bottleneck line to the if component's header
            int y = Top;
            int teilY = Top + (titleLine * 2 / 3);
            int x = Left;
            // Absolute x of the left edge of the default column, which is also where the main
            // diagonal ends.
            int defaultEnd = Left + Width - defaultBlockControl.Width; // border between last branch and default branch
            int i = 0;
            foreach (BlockControl bc in branches)
            {
                if (hasDefaultBranch)
                    y = Top + titleLine * (bc.Left - Left) / (defaultEnd - Left);
                else
                    y = Top + titleLine * (bc.Left - Left) / Width;
                g.DrawLine(Pens.Black, x, y, x, Top + titleLine);
               
               
                int stringWidth = (int)g.MeasureString(bc.getBlock().Text, Settings.Default.Schriftart).Width;
                int branchMiddle = x + (bc.Width - stringWidth) / 2;
                string s = bc.getBlock().Text;
                if (isCodeView && ((SwitchStatement)element).getArgument() != null)
                    if (((SwitchStatement)element).getArgument().Typ == "char")
                            s ="'" + s + "'";
                g.DrawString(s, Settings.Default.Schriftart, Brushes.Black, branchMiddle, teilY);
                x += bc.Width;

                // Draws the content after having drawn the header
                bc.print(g);
                i++;
            }
            //Draws the bottleneck line to the if component's last header
            int rightBorder;
            if (hasDefaultBranch)
                rightBorder = defaultEnd;
            else
                rightBorder = Left + Width;
        
            g.DrawLine(Pens.Black, Left, Top, rightBorder, Top + titleLine);

            // text and default branch
            if (hasDefaultBranch)
            {
                // The default column's content is printed before its label and the second
                // diagonal.
                defaultBlockControl.print(g);
                string s = isCodeView?"default": defaultBlockControl.getBlock().Text;
                int stringWidth2 = (int)g.MeasureString(s, Settings.Default.Schriftart).Width;
                int defaultX2 = x + (defaultBlockControl.Width - stringWidth2) / 2;
                g.DrawString(s, Settings.Default.Schriftart, Brushes.Black, defaultX2, teilY);
                g.DrawLine(Pens.Black, Left + Width, Top, rightBorder, Top + titleLine);
            }
        }
        #endregion
        #region copy
        /// <summary>
        /// A null element is ignored. Otherwise one BlockControl is built and added to Controls for
        /// each model branch, in order.
        /// </summary>
        internal override void setElement(Element e)
        {
            if (e != null)
            {
                base.setElement(e); // set own element reference and this to element's controls reference
                foreach (Block block in ((SwitchStatement)e).getBranches())
                {
                    BlockControl bc = new BlockControl(); // branches are controls
                    AllControlls.allControlls.Add(bc);
                    bc.setBlock(block); // element's references
                    branches.Add(bc);
                    Controls.Add(bc);// references by controls(Board)
                }

                hasDefaultBranch = ((SwitchStatement)e). HasDefaultBranch;

                // The default block is bound even when the switch has no default branch, but only
                // becomes a visible child when the flag is set.
                defaultBlockControl.setBlock(((SwitchStatement)element).getDefaultBranch());
                if (hasDefaultBranch) 
                    Controls.Add(defaultBlockControl);
            }
           
        }
        #endregion
        /// <summary>
        /// Only stores the mode. Drawing and layout read it on their next run.
        /// </summary>
        internal override void setCodeview(bool p)
        {
            isCodeView = p;
        }
        /// <summary>
        /// Always opens the code form, whatever the current view mode is.
        /// </summary>
        internal override void  editCode()
        {
            SwitchStatement ss = (SwitchStatement)element;
            SwitchStatementCodeForm form = new SwitchStatementCodeForm();
            form.setOwnerControl(this);

            _edit(form);
        }
        /// <summary>
        /// Searches depth-first: this control, then each branch in order, then the default column.
        /// It returns null when no control shows elem.
        /// </summary>
        internal override ElementControl getElementControl(Element elem)
        {
            if (element == elem)
                return this;
            foreach (BlockControl bc in branches)
            {
                ElementControl c = bc.getElementControl(elem);
                if (c != null)
                    return c;
            }
            {
                ElementControl c = defaultBlockControl.getElementControl(elem);
                if ( c!= null)
            		return c;
            }

            return null;
        }
        #endregion // methods

        #region Component Designer generated code
       /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
       private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}
