/*
 * A WinForms control that shows one structogram as a title line above a BlockControl holding its
 * content. In code view the title is the C signature built from return type, name and parameters;
 * otherwise it is the plain title. The title is edited inline through a hidden TextBox placed over
 * the label, and the name through a modal dialog. prepare fills the title and block through
 * assemble, measures both with calculateMinimumBounds, then sizes and places the children, so
 * assemble must run before measuring. Selection goes through the shared Structogram.activeElements
 * list, and focus state is passed on to the parent window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Struktograf2.Properties;

namespace Struktograf2
{
    /// <summary>
    /// Represents a UserControl with ContextMenus, Editfields and several other Methods.
    /// </summary>
	public class StructogramControl : System.Windows.Forms.UserControl, IStructogramControl
	{
		private StructogramWindow parentForm;
		private int minimumHeight;
		private int minimumWidth;
		private int textWidth;
		private int textHeight;
		private Structogram structogram;
		/// <summary>
		/// True while the title TextBox is being edited; remove checks it so that deleting is
		/// refused during editing.
		/// </summary>
		private bool isTextFocus;

		//Controls
		private BlockControl blockControl1;
		private System.Windows.Forms.TextBox txtTitle;
		/// <summary>
		/// Read once from the main form at construction; it picks the title format and what a
		/// double click edits.
		/// </summary>
		private bool isCodeView;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitle;
        protected ToolStripMenuItem editMenuItem;
        protected ToolStripMenuItem codeEditMenuItem;

		/// <summary>
		/// Creates a new Instance of the StructogramControl
		/// </summary>
		/// <param name="form">is the MdiChild, the StructogramControl is in </param>
		public StructogramControl(StructogramWindow form)
		{
			isCodeView = mainForm.Singleton.IsCodeView;
			parentForm = form;
			// Must come before the handlers below, as it creates the label, text box and menu
			// items they attach to.
			InitializeComponent();
			this.Paint += new PaintEventHandler(this.Structogram_Paint);

			isTextFocus = false;

            lblTitle.DoubleClick += new EventHandler(StructogramControl_DoubleClick);
			txtTitle.GotFocus += new EventHandler(txtTitle_GotFocus);
			txtTitle.LostFocus += new EventHandler(txtTitle_LostFocus);
			this.Click += new EventHandler(this.StructogramControl_Click);

			//ContextMenuStrip
            editMenuItem.Click += editMenuItem_Click;
            
			codeEditMenuItem.Click += new EventHandler(codeEditMenuItem_Click);

			this.KeyUp += new KeyEventHandler(StructogramControl_KeyUp);

		}

		private void StructogramControl_KeyUp(object sender, KeyEventArgs e)
		{
			//Determines wether an alpha-numerical character was typed
			if ((e.KeyValue > 47 && e.KeyValue < 58) || (e.KeyValue > 64 && e.KeyValue < 91))
			{	//if no modifier has been pressed
				if(e.Modifiers == Keys.Shift || (e.KeyValue > 47 && e.KeyValue < 58))
				{
					int i = e.KeyValue;
					return;
				}
				else if(e.KeyValue > 64 && e.KeyValue < 91)
				{
					int i = e.KeyValue;
					return;
				}
					

			}
		}

		public int MinimumHeight
		{
			get{return minimumHeight;}
		}

		public int MinimumWidth
		{
			get{return minimumWidth;}
		}


		/// <summary>
		/// Clicking the background selects the whole structogram of the active window in place of
		/// the selected element.
		/// </summary>
		private void StructogramControl_Click(object sender, EventArgs e)
		{
            Focus();
			//set all Elements inactive
            if (Structogram.activeElements.Count > 0)
			{
				Element oldElem = Structogram.activeElements[0];
				Structogram.activeElements.Clear();
				//set the Structogram to active
				Structogram struc = ((StructogramWindow) mainForm.Singleton.ActiveMdiChild).getStructogram();
				Structogram.activeElements.Add(struc);

                // A structogram has no block control to repaint; any other old element's block is
                // invalidated so it redraws without its selection.
                if (!(oldElem is Structogram)) {

                    BlockControl oldBlockControl = oldElem.getBlock().getBlockControl();
                    oldBlockControl.Invalidate(true);
                }
			}
		}


		private void txtTitle_LostFocus(object sender, EventArgs e)
		{
			// Focus events from the hidden box come after an edit has already ended and must not
			// be taken as a new edit.
			if (!txtTitle.Visible)
			{
				return;
			}
			setTextFocus(false);

			if(structogram != null){
				lblTitle.Text = txtTitle.Text;
				structogram.Title = txtTitle.Text;

				// The window caption follows the title.
				parentForm.Text = txtTitle.Text;
				
				txtTitle.Hide();
				lblTitle.BringToFront();
                mainForm.Singleton.updateStructogramView();
			}
			// Runs even without a structogram so the window repaints after the edit ends; only
			// after the event, as the click that took the focus may still be at work on this
			// control, which the rebuild disposes.
			parentForm.BeginInvoke(new MethodInvoker(delegate { parentForm.reDraw(false); }));
		}


		private void txtTitle_GotFocus(object sender, EventArgs e)
		{
			// Mono hands the focus back to the box after it was hidden; that is no edit.
			if (!txtTitle.Visible)
			{
				return;
			}
			setTextFocus(true);
		}

		private void StructogramControl_DoubleClick(object sender, EventArgs e)
		{
			if(isCodeView)
			{
				editCode();
			}
			else
			{
				edit();
			}
		}

		/// <summary>
		/// Showing the box over the label and focusing it raises GotFocus, which marks text focus
		/// and starts the edit.
		/// </summary>
		internal void edit()
		{
			txtTitle.Text = lblTitle.Text;
			
			txtTitle.BringToFront();
			txtTitle.Show();
			txtTitle.Focus();
		}

        private void codeEditMenuItem_Click(Object sender, EventArgs e)
		{
			editCode();
		}

		/// <summary>
		/// The dialog is modal; name, return type and function calls are updated only on OK, and
		/// the dialog is disposed in both cases.
		/// </summary>
		internal void editCode()
		{
			StructogramCodeForm codeForm = new StructogramCodeForm();

			codeForm.txtFunctionsname.Text = structogram.Code;
			codeForm.setStructogram(structogram);

			codeForm.StartPosition = FormStartPosition.CenterParent;
			DialogResult result = codeForm.ShowDialog(this);

			if (result == DialogResult.OK)
			{
				structogram.Code = codeForm.txtFunctionsname.Text;
				structogram.ReturnType = codeForm.cmbReturnType.SelectedItem.ToString();
				structogram.getFunctionCalls();
				
			}
			codeForm.Dispose();

			// Only code view shows the name in the title, so only it needs a redraw, which also
			// marks the structogram modified.
			if(isCodeView)
			{
				((IStructogramControl)this).reDraw();
			}
		}

        private void editMenuItem_Click(Object sender, EventArgs e)
        {
            StructogramControl_DoubleClick(sender, e);
        }

		/// <summary>
		/// Calculates the MinimumBounds of this Control, with the input of a given graphics object.
		/// </summary>
		/// <param name="g">is the used graphics object to draw the control.</param>
		public void calculateMinimumBounds(Graphics g)
		{
			// The block is measured first because the minimum size depends on it.
			int referenceSize = Settings.Default.referenceSize;
			blockControl1.calculateMinimumBounds(g);

			textHeight = (int)g.MeasureString(lblTitle.Text, Settings.Default.Schriftart).Height + 2;
				// Height is the block's height plus two reference sizes for the title area and
				// margins.
				minimumHeight = blockControl1.MinimumHeight + (referenceSize * 2);


			//minimal width is determined by the length of title or a block
			Font f = lblTitle.Font;
			textWidth = (int)g.MeasureString(lblTitle.Text, f).Width;

			minimumWidth = blockControl1.MinimumWidth;
			if(textWidth > minimumWidth)
			{
				minimumWidth = textWidth;
			}

			// Example with referenceSize 20, block width 150 and title width 200: 200 wins, giving
			// 220.
			minimumWidth += referenceSize;
		}

		public void Structogram_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int referenceSize = Settings.Default.referenceSize;
			int x,y;

			// AutoScrollPosition is negative when scrolled, so the control moves with the scroll
			// of the parent; the parent must be a Panel for this cast.
			x = ((Panel)this.Parent).AutoScrollPosition.X;
			y = ((Panel)this.Parent).AutoScrollPosition.Y;
			
			Location = new Point(x+(referenceSize/2), y+(referenceSize/2));
		}

		/// <summary>
		/// Full layout pass for screen display: fills the title and block, measures them, then
		/// places the block below the title and both title controls at its top.
		/// </summary>
		internal void prepare()
		{
			// The Graphics is used only for measuring and is disposed before layout resumes.
			Graphics g = this.CreateGraphics();
			SuspendLayout();

			//draw the title
			if(isCodeView)
			{
				string codeForStructogram = structogram.ReturnType + " " + structogram.Code;
				codeForStructogram += "(";

				List<Parameter> pList = structogram.getParameter();

				for(int i=0; i<pList.Count; i++)
				{
					codeForStructogram += pList[i].Typ + " "+ pList[i].Name;
					if(i < pList.Count - 1)
					{
						codeForStructogram += ", ";
					}
				}

				lblTitle.Text = codeForStructogram + ")";
			}
			else
			{
				lblTitle.Text = structogram.Title;
			}

			int referenceSize = Settings.Default.referenceSize;

			assemble();
			blockControl1.setCodeview(isCodeView);
			
			calculateMinimumBounds(g);
			g.Dispose();
			SetBounds(referenceSize/2, referenceSize/2, minimumWidth, minimumHeight);
            // The block is inset a quarter reference size at the sides and starts one and a half
            // reference sizes down, below the title.
            blockControl1.position(referenceSize / 4, referenceSize * 3 / 2, Width - referenceSize / 2, blockControl1.MinimumHeight);
				lblTitle.SetBounds(referenceSize/2, 2, Width, textHeight);
				txtTitle.SetBounds(referenceSize/2, 2, Width, textHeight);

			ResumeLayout(true);
			Invalidate(true);
        }

		/// <summary>
		/// Lays out with a caller's Graphics, without placing the text box and without
		/// invalidating.
		/// </summary>
		internal void prepare(Graphics g)
		{
			int referenceSize = Settings.Default.referenceSize;
			assemble();
			calculateMinimumBounds(g);
			SetBounds(referenceSize/2, referenceSize/2, minimumWidth, minimumHeight);
			blockControl1.position(referenceSize/4, referenceSize*3/2, Width-referenceSize/2, blockControl1.MinimumHeight);
			lblTitle.SetBounds(referenceSize/2, 2, Width, textHeight);
		}

		/// <summary>
		/// Uses the size from an earlier layout; it only moves the control to the margin origin,
		/// then draws the border, the title and the block.
		/// </summary>
		public void print(Graphics g, Rectangle marginBounds, float faktor)
		{
			int referenceSize = Settings.Default.referenceSize;
			int textWidth = marginBounds.Width;
			SetBounds(marginBounds.X, marginBounds.Y, Width, Height);

			float textSize = Settings.Default.Schriftart.Size;
			Font textFont = Settings.Default.Schriftart;
			Brush b = Brushes.Black;
			Pen p = Pens.Black;
			Pen p1 = Pens.Black;
			g.DrawRectangle(p1, new Rectangle(marginBounds.X,marginBounds.Y,Width,Height));
            g.DrawString(lblTitle.Text, textFont, b, new Point(Left + 2, Top + 2));

			
            // The block is placed relative to the new position before it is printed.
            blockControl1.placeOnPage(Left + referenceSize/2, Top + referenceSize, Width - referenceSize, blockControl1.MinimumHeight);

			blockControl1.print(g);
		}

		/// <summary>
		/// assemble() passt den Struktogrammtitel an
		/// </summary>
		private void assemble()
		{
			// Builds, for example, "int sum(int a, int b)" from return type int, name sum and two
			// int parameters.
			if(isCodeView)
			{
				string codeForStructogram = structogram.ReturnType + " " + structogram.Code;
				codeForStructogram += "(";

				List<Parameter> pList = structogram.getParameter();

				for(int i=0; i<pList.Count; i++)
				{
					codeForStructogram += pList[i].Typ + " "+ pList[i].Name;
					if(i < pList.Count - 1)
					{
						codeForStructogram += ", ";
					}
				}

				lblTitle.Text = codeForStructogram + ")";
			}
			else
			{
				lblTitle.Text = structogram.Title;
			}


			// The text box always gets the plain title, even in code view.
			blockControl1.setBlock(structogram.getContent());
			txtTitle.Text = structogram.Title;
		}

		internal void setElement(Structogram s)
		{
			structogram = s;
			// A null structogram is stored, but no title or block is set.
			if(s !=null)
			{
				setCodeview(mainForm.Singleton.IsCodeView);
				lblTitle.Text = isCodeView ? structogram.Code : structogram.Title;

				assemble();
			}
		}

		/// <summary>
		/// Marks the structogram modified before the parent window rebuilds.
		/// </summary>
		void IStructogramControl.reDraw()
		{
			structogram.Modified = true;
			if(parentForm != null)
			{
				parentForm.reDraw(false);
			}
		}

		/// <summary>
		/// Active when the structogram itself is in the shared selection list.
		/// </summary>
		bool IStructogramControl.isActive()
		{
			//if Structogram is active
			if(Structogram.activeElements.Contains(structogram))
				return true;

			return false;
		}

		internal void setCodeview(bool p)
		{
		}

		internal bool getisCodeView()
		{
			return isCodeView;
		}
		#region Focus Management
		internal void setTextFocus(bool p)
		{
			isTextFocus = p;
			parentForm.setTextFocus(p);
		}
		#endregion

		/// <summary>
		/// Returns false and keeps the structogram while the title is being edited.
		/// </summary>
		internal bool remove()
		{
			if(!isTextFocus)
			{
				structogram.remove();
				return true;
			}
			return false;
		}

		internal List<Parameter> getParameter()
		{
			return structogram.getParameter();
		}

		internal void bearbeiteConflict(Conflict conflict)
		{
		}

		/// <summary>
		/// The structogram has no element control of its own; every other element is searched for
		/// in the block control.
		/// </summary>
		internal ElementControl getElementControl(Element elem)
		{
			if(structogram == elem)
			{
				return null;
			}
			else
			{
				return blockControl1.getElementControl(elem);
			}
		}

		/// <summary>
		/// Turns off drag and drop on this control.
		/// </summary>
		void IStructogramControl.stopDrop()
		{
			AllowDrop = false;
		}

		/// <summary>
		/// Passes a typed character to the control of the first selected element, so that its edit
		/// can begin.
		/// </summary>
		internal void edit(int ascii)
		{
		    if (Structogram.activeElements.Count > 0)
		    {
		        Element activeElement = Structogram.activeElements[0];

		        if (activeElement != null)
		        {
                    // The control for a Statement or Loop is a StatementControl; an element that is
                    // not drawn in this window has none.
                    if (activeElement is Statement || activeElement is Loop)
                    {
                        StatementControl elemCtrl = (StatementControl)getElementControl(activeElement);
                        if (elemCtrl != null)
                            elemCtrl.edit(ascii);

                    }
                }
		        
                // Conditional statements have a control of their own type, so they are cast
                // separately.
                if (activeElement != null && activeElement is ConditionalStatement)
		        {
		            conditionalStatementControl elemCtrl =(conditionalStatementControl)getElementControl(activeElement);
		            if (elemCtrl != null)
		                elemCtrl.edit(ascii);
		        }
		    }
		}

        #region Windows_Form_Designer_generated_code

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing; base cleanup always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ContextMenuStrip = new ContextMenuStrip();
            this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.blockControl1 = new BlockControl();
            AllControlls.allControlls.Add(blockControl1);
            editMenuItem = new ToolStripMenuItem("Edit");
            codeEditMenuItem = new ToolStripMenuItem("Code edit");
            ContextMenuStrip.Items.Add(editMenuItem);
            ContextMenuStrip.Items.Add(codeEditMenuItem);
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			lblTitle.Location = new System.Drawing.Point(0, 0);
			lblTitle.MinimumSize = new System.Drawing.Size(100, 20);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new System.Drawing.Size(125, 20);
			lblTitle.TabIndex = 42;
            lblTitle.Font = Settings.Default.Schriftart;
			// 
			// txtTitle
			// 
			txtTitle.Location = new System.Drawing.Point(0, 0);
			txtTitle.MinimumSize = new System.Drawing.Size(100, 20);
			txtTitle.Name = "txtTitle";
			txtTitle.Size = new System.Drawing.Size(125, 20);
			txtTitle.TabIndex = 1;
			txtTitle.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Controls.Add(txtTitle);
            txtTitle.Font = Settings.Default.Schriftart;

			txtTitle.Hide();
			// 
			// blockControl1
			//
			blockControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			blockControl1.Name = "blockControl1";
			blockControl1.TabIndex = 0;
			// 
			// StructogramControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			
			this.BackColor = Color.White;
			this.Padding = new System.Windows.Forms.Padding(0,0,0,0);
			this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.Controls.Add(lblTitle);
			this.Controls.Add(blockControl1);
            this.MinimumSize = new System.Drawing.Size(Settings.Default.referenceSize*2, Settings.Default.referenceSize*2);
			this.Name = "StructogramControl";
			this.Size = new System.Drawing.Size(80, 83);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
	}
}
