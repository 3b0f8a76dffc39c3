using System;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Struktograf2
{
	/// <summary>
	/// The control of the conditional statement.
	/// </summary>
	public class conditionalStatementControl : 	ElementControl
	{
		#region fields
		/// <summary>
		/// The left block containing the left part of the if statement.
		/// </summary>
		private BlockControl left;
		
		/// <summary>
		/// The right block containing the right part of the if statement.
		/// </summary>
		private BlockControl right;
		
		/// <summary>
		/// the height of the condtition to draw 
		/// </summary>
		private int headerHeight;
		
		private System.ComponentModel.IContainer components;
		#endregion
		
		/// <summary>
		/// Constructor of the statement. Initializes the blocks als gets the reference size.
		/// </summary>
		public conditionalStatementControl()
		{
			// Read before the header height is set; the header starts at the reference size plus 2
			// until calculateMinimumBounds sets it.
			int buffer = Struktograf2.Properties.Settings.Default.referenceSize;
			InitializeComponent();
			left = new BlockControl();
			// Both child blocks are registered in the shared control list as well as added as
			// child controls.
			AllControlls.allControlls.Add(left);
			right = new BlockControl();
			AllControlls.allControlls.Add(right);
			
			this.Controls.Add(left);
			this.Controls.Add(right);
			Paint += this.conditionalStatementControl_Paint;
			DoubleClick += this.conditionalStatementControl_DoubleClick;
			this.headerHeight = 2 + buffer;
		}
		
		/// <summary>
		/// Getter of the left BlockControl.
		/// </summary>
		/// <returns>left part of the if statement</returns>  
		public BlockControl getLeft()
		{
			return left;
		}
		
		/// <summary>
		/// Getter of the right BlockControl.
		/// </summary>
		/// <returns>right part of the if statement</returns>
		public BlockControl getRight()
		{
			return right;
		}
		
		#region Events
		
		/// <summary>
		/// Opens the edit dialog after a doubleclick.
		/// </summary>
		/// <param name="sender">doubleclicked object</param>
		/// <param name="e">no args passed</param>
		private void conditionalStatementControl_DoubleClick(object sender, EventArgs e)
		{
			this.edit();
		}
		#endregion
		
		#region SaveLoadPrint / Block loading
		
		/// <summary>
		/// Event handler for drawing. Draws the text and comment if the if statement.
		/// </summary>
		/// <param name="sender">object to draw</param>
		/// <param name="e">graph information</param>
		private void conditionalStatementControl_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			string temp = "";
			temp = element.Text;
			if (isCodeView) {
				temp = "if(" + element.Code + ")";
			}
			// The two diagonals run from the top corners to the top of the left block at the point
			// where the two blocks meet.
			e.Graphics.DrawLine(Pens.Black, 0, 0, this.left.Width, this.left.Top);
			e.Graphics.DrawLine(Pens.Black, this.Width, 0, this.left.Width, this.left.Top);
			Font f = Struktograf2.Properties.Settings.Default.Schriftart;
			// Condition text may span several lines; each line is centred on its own.
			string[] s = temp.Split('\n');
			int maxBreit = 0;
			List<int> breite = new List<int>(); 
			
			//Wird benötigt um vorher die Höhe der Zeile zu ermitteln und danach in den Test zu schreiben.
			int zaehler = 0;
			foreach (string t in s)
			{
				breite.Add((int)g.MeasureString(t, f).Width);
				if (breite[zaehler] > maxBreit)
				{
					maxBreit = breite[zaehler];
				}
				zaehler++;
			}
			int start = (this.Width - maxBreit) / 2;
			int y = 4;
			int höhe = 0;
			int startleft = 0;
			int startright = this.Width;
			
			//Schreibt die Bedingung der IF-Anweisung in die obere Ecke. 
			//Mehrere Zeilen möglich.
			if (s.Length > 0)
			{
				höhe = (int)e.Graphics.MeasureString(s[0], f).Height;	
				zaehler = 0;
				foreach (string w in s)
				{
					// Moves the left and right limits inward with each line to follow the
					// diagonals. With left width 100, line height 15 and header 60, each line
					// starts 25 pixels further right.
					startleft += this.left.Width * höhe / this.headerHeight; 
					startright -= this.right.Width * höhe / this.headerHeight;
					start = startleft + (startright - startleft - breite[zaehler]) / 2;
					e.Graphics.DrawString(w, f, Brushes.Black, new Point(start, y));
					y += höhe;
					zaehler++;
				}
			}
			
			//Schreibt die "wahr" und "falsch" Kommentare in die Ecken
			int h = (int)e.Graphics.MeasureString(Struktograf2.Properties.Settings.Default.txtLeft, f).Height;
			int r = (int)e.Graphics.MeasureString(Struktograf2.Properties.Settings.Default.txtRight, f).Width;
			e.Graphics.DrawString(Struktograf2.Properties.Settings.Default.txtLeft, f, Brushes.Black, new Point(4, this.left.Top - h - 4));
			e.Graphics.DrawString(Struktograf2.Properties.Settings.Default.txtRight, f, Brushes.Black, new Point(this.Width - r - 4, this.left.Top - h - 4));
		}
		
        /// <summary>
        /// Draws the element for printing.
        /// </summary>
        /// <param name="g">graphics to print on.</param>
        internal override void print(Graphics g)
        {
            // Printing works in page coordinates, so every position is offset by this control's
            // Left and Top instead of starting at 0.
            base.print(g);
            string temp = "";
            temp = element.Text;
            if (isCodeView) {
                temp = "if(" + element.Code + ")";
            }
            g.DrawLine(Pens.Black, this.Left, this.Top, this.Left + this.left.Width, this.left.Top);
            g.DrawLine(Pens.Black, this.Left + this.Width, this.Top, this.Left + this.left.Width, this.left.Top);
            Font f = Struktograf2.Properties.Settings.Default.Schriftart;
            string[] s = temp.Split('\n');
            int maxBreit = 0;
            List<int> breite = new List<int>();
            
            //Wird benötigt um vorher die Höhe der Zeile zu ermitteln und danach in den Test zu schreiben.
            int zaehler = 0;
            foreach (string t in s)
            {
                breite.Add((int)g.MeasureString(t, f).Width);
                if (breite[zaehler] > maxBreit)
                {
                    maxBreit = breite[zaehler];
                }
                zaehler++;
            }
            
            //Setzen der Breiten und Höhen für Printing
            int start = (this.Width - maxBreit) / 2;
            int yP = this.Top + 4;
            int höheP = 0;
            int startleftP = this.Left;
            int startrightP = this.Left + this.Width;
            //Schreibt die Bedingung der IF-Anweisung in die obere Ecke.
            //Mehrere Zeilen möglich.
            if (s.Length > 0)
            {
                höheP = (int)g.MeasureString(s[0], f).Height;
                zaehler = 0;
                foreach (string w in s)
                {
                    startleftP += this.left.Width * höheP / this.headerHeight;
                    startrightP -= this.right.Width * höheP / this.headerHeight;
                    start = startleftP + (startrightP - startleftP - breite[zaehler]) / 2;
                    g.DrawString(w, f, Brushes.Black, new Point(start, yP));
                    yP += höheP;
                    zaehler++;
                }
            }
            
            //Schreibt die "wahr" und "falsch" Kommentare in die Ecken
            int hP = (int)g.MeasureString(Struktograf2.Properties.Settings.Default.txtLeft, f).Height;
            int rP = (int)g.MeasureString(Struktograf2.Properties.Settings.Default.txtRight, f).Width;
            g.DrawString(Struktograf2.Properties.Settings.Default.txtLeft, f, Brushes.Black, new Point(this.Left + 4, this.left.Top - hP - 4));
            g.DrawString(Struktograf2.Properties.Settings.Default.txtRight, f, Brushes.Black, new Point(this.Left + this.Width - rP - 4, this.left.Top - hP - 4));
            left.print(g);
            right.print(g);
        } 
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Calculates the minimal bounds of the conditional statement.
		/// </summary>
		/// <param name="g">graphics</param>
		internal override void calculateMinimumBounds(Graphics g)
		{
			Font f = Struktograf2.Properties.Settings.Default.Schriftart;
			int buffer = Struktograf2.Properties.Settings.Default.referenceSize;
			string temp= "";
			if (isCodeView) {
				temp = "if(" + element.Code + ")";
			} else {
				temp = element.Text;
			}
			string[] s = temp.Split('\n');
			int höhe = 0;
			if (s.Length > 0)
			{
				höhe = (int)g.MeasureString(s[0], f).Height;
			}
			// Reserves one line more than the condition has; two lines of height 15 give 45,
			// raised to at least twice the reference size.
			int kappenhöhe = (s.Length + 1) * höhe;
			this.headerHeight = kappenhöhe > buffer * 2 ? kappenhöhe : buffer * 2;
			this.left.calculateMinimumBounds(g);
			this.right.calculateMinimumBounds(g);
			// Both branches take the taller minimum height so they end level.
			int maxhöhe = this.left.MinimumHeight > this.right.MinimumHeight ? 
			this.left.MinimumHeight : this.right.MinimumHeight;
			this.minimumHeight = headerHeight + maxhöhe;
			
			int breitel = this.left.MinimumWidth;
			int breiter = this.right.MinimumWidth;
			int gesbreite = breitel + breiter;
			
			//ermittelt die Breite der If-Bedingung. Graphics.MeasureString muss zwei Mal aufgerufen werden.
			//Diese brauchen die Breite und Höhe von reinem großen Buchstaben Gg jedoch
			//schreibt die Font hier auf dem Bildschirm ca. 6% breiter, weshalb immer die Höhe ermittelt wird und
			//von der Länge des Teststrings abgezogen wird.
			höhe = (int)g.MeasureString("Gg", f).Height;
			this.headerHeight = kappenhöhe > buffer * 2 ? kappenhöhe : buffer * 2;
			int testlangMax = 0;
			int zeilenzaehler = 1;
			//Wird benötigt um vorher die Höhe der Zeile zu ermitteln und danach in den Test zu schreiben.
			foreach (string t in s)
			{
				// Widens the line in proportion to how far the diagonals narrow at that depth.
				// With header 60, line height 15 and a 40-pixel line 1 this gives 60*40/45 = 53.
				// The header always exceeds the line count times the line height because of the
				// extra line, so the divisor stays positive.
				int testlang = (this.headerHeight * (int)g.MeasureString(t, f).Width) / (this.headerHeight - zeilenzaehler * höhe);
				if (testlang > testlangMax)
				{
					testlangMax = testlang;
				}
				zeilenzaehler++;
			}
			this.minimumWidth = testlangMax > gesbreite ? testlangMax : gesbreite;
		}
		
		/// <summary>
		/// Called by event handlers the edit the text of the element via text boxes.
		/// </summary>
		/// <param name="p">key press to read the pressed key from</param>
		internal void edit(int p)
		{
			frmTextEdit form = null;
			if (this.isCodeView)
			{
				this.editCode();
			}
			else
			{
				// Key code 32 (space) means no typed character, so the dialog opens with the
				// current text. Any other key on empty text seeds the dialog with that character.
				if (this.element.Text == string.Empty && p != 32)
				{
					form = new frmTextEdit((char) p);
				}
				else
				{
					form = new frmTextEdit();
					form.setText(this.element.Text);
				}
				form.StartPosition = FormStartPosition.CenterParent;
				DialogResult result = form.ShowDialog(this);
				string ret;
				if (result == DialogResult.OK)
				{
					ret = form.getText();
					
				}
				else
				{
					ret = this.element.Text;
				}
				form.Close();
				form.Dispose();
				this.element.Text = ret;
			}
			reDraw();
		}
		
		/// <summary>
		/// Opens the edit dialog without a pressed key.
		/// </summary>
		internal override void edit()
		{
			this.edit(32);
		}
		
		/// <summary>
		/// Opens the code dialog of the if condition and takes over the code on OK.
		/// </summary>
		internal override void editCode()
		{
			conditionalStatementCodeForm form = new conditionalStatementCodeForm();
			form.setOwnerControl(this);
			form.txtCode.Text = this.element.Code;
			form.addComment(this.element.Text);
			form.StartPosition = FormStartPosition.CenterParent;
			DialogResult result = form.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				this.element.Code = form.txtCode.Text;
			}
			form.Dispose();
			reDraw();
		}
		
		/// <summary>
		/// Returns the control of the passed element, searching this control and both blocks.
		/// </summary>
		/// <param name="elem">element to find the control of</param>
		/// <returns>the control or null</returns>
		internal override ElementControl getElementControl(Element elem)
		{
			if (this.element == elem)
			{
				return this;
			}
			// The left block is searched first, then the right.
			ElementControl control = this.left.getElementControl(elem);
			if (control != null)
			{
				return control;
			}
			control = this.right.getElementControl(elem);
			if (control != null)
			{
				return control;
			}
			return null;
		}
		
		/// <summary>
		/// Positions the element with its blocks in the dranwing area.
		/// </summary>
		/// <param name="x">left</param>
		/// <param name="y">top</param>
		/// <param name="width">width</param>
		/// <param name="height">height</param>
		internal override void position(int x, int y, int width, int height)
		{
			this.SuspendLayout();
			// The control extends 2 pixels up and left and grows by 2, so its border overlaps the
			// neighbouring borders.
			this.SetBounds(x - 2, y - 2, width + 2, height + 2);
			int breitel = this.left.MinimumWidth;
			int breiter = this.right.MinimumWidth;
			int hoehel = this.left.MinimumHeight;
			int hoeher = this.right.MinimumHeight;
			// Extra width is split between both branches; an odd remainder pixel is dropped.
			int differenz = width - (breitel + breiter); 
			if (differenz > 0)
			{
				breitel += differenz / 2;
				breiter += differenz / 2;
			}
			if (hoehel > hoeher) 
			{
				hoeher = hoehel;
			} else {
				hoehel = hoeher;
			}
			
			// Child positions are relative to this control, below the header.
			this.left.position(0, this.headerHeight, breitel, hoehel);
			this.right.position(breitel, this.headerHeight, breiter, hoeher);
			this.ResumeLayout(true);
		}
		
		/// <summary>
		/// Associates the controller class with the conditionalstatement element.
		/// </summary>
		/// <param name="e">element to associate</param>
		internal override void setElement(Element e)
		{
			if (e != null)
			{
				base.setElement(e);
				this.left.setBlock(((ConditionalStatement) element).getLeft());
				this.right.setBlock(((ConditionalStatement) element).getRight());
			}
		}
		
		/// <summary>
		/// Sets the view of the element to code or text.
		/// </summary>
		/// <param name="p">true for code view</param>
		internal override void setCodeview(bool p)
		{
			isCodeView = p;
		}
		
		/// <summary>
		/// Positions the blocks terminated by the if statement on the page.
		/// </summary>
		/// <param name="x">left</param>
		/// <param name="y">top</param>
		/// <param name="width">width</param>
		/// <param name="height">height</param>
		internal override void placeOnPage(int x, int y, int width, int height)
		{
			this.SetBounds(x, y, width, height);
			int breitel = this.left.MinimumWidth;
			int breiter = this.right.MinimumWidth;
			int hoehel = this.left.MinimumHeight;
			int hoeher = this.right.MinimumHeight;
			int differenz = width - (breitel + breiter); 
			if (differenz > 0)
			{
				breitel += differenz / 2;
				breiter += differenz / 2;
			}
			if (hoehel > hoeher) 
			{
				hoeher = hoehel;
			} else {
				hoehel = hoeher;
			}
			// On the page the child positions are absolute, so this control's offsets are added.
			this.left.placeOnPage(this.Left, this.Top + this.headerHeight, breitel, hoehel);
			this.right.placeOnPage(this.Left + breitel, this.Top + this.headerHeight, breiter, hoeher);
		}
		#endregion
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// conditionalStatementControl
			//
			this.AutoSize = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Name = "conditionalStatementControl";
			this.Size = new System.Drawing.Size(40, 40);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
	
	/// <summary>
	/// Edit form for an if condition.
	/// A bit customized for the if statement.
	/// </summary>
	public class conditionalStatementCodeForm : TextCodeForm 
	{
		internal System.Windows.Forms.Label ifLabel1;
		internal System.Windows.Forms.Label ifLabel2;
		private System.ComponentModel.IContainer components;
		
		public conditionalStatementCodeForm()
		{
			// The if labels and the code box share a monospaced font so the code lines up between
			// "if (" and ")".
			System.Drawing.Font newfont = new System.Drawing.Font("Courier New", 
			                                                      9.75F, System.Drawing.FontStyle.Regular, 
			                                                      System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.txtCode.TabIndex = 1;
			
			//Label 1 if
			this.ifLabel1 = new System.Windows.Forms.Label();
			this.ifLabel1.Text = "if (";
			
			//Label 2 )
			this.ifLabel2 = new System.Windows.Forms.Label();
			this.ifLabel2.Text = ")";
			
			//Position
			this.ifLabel1.Location = new System.Drawing.Point(27, 84);
			this.ifLabel2.Location = new System.Drawing.Point(341, 84);
			
			//Hinzufügen
			this.Controls.Add(this.ifLabel1);
			this.Controls.Add(this.ifLabel2);
			
			//Schriftart
			this.ifLabel1.Font = newfont;
			this.ifLabel2.Font = newfont;
			txtCode.Font = newfont;
			
			//Format
			txtCode.SetBounds(65,  80, 280, 80);
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// btnInsertComment
			//
			this.btnInsertComment.TabIndex = 2;
			//
			// button1
			//
			this.button1.TabIndex = 9;
			//
			// btnOK
			//
			this.btnOK.TabIndex = 7;
			//
			// btnCancel
			//
			this.btnCancel.TabIndex = 8;
			//
			// txtCodeForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(523, 309);
			this.Name = "conditionalStatementCodeForm";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
	
}
