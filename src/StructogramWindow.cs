/*
 * Hosts one structogram in an editor window. Toolbars, menus and keys call into the Structogram
 * model held in s, and each model change is followed by reDraw, which discards the displayed
 * StructogramControl, builds a new one from s and puts it in the scrolling panel. reDraw(false)
 * also stores a copy of the model in a ten-step undo history and empties the redo list; undo,
 * redo, printing and the clipboard image call reDraw(true) to refresh without recording. While a
 * text element is being typed in, the isTextFocus flag set through setTextFocus suspends
 * rebuilding, the clipboard commands and their menu shortcuts. New elements come from the palette
 * buttons, either by a click or by dragging, and a dragged element travels through the shared
 * Structogram.clipList.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Struktograf2 {
	/// <summary>
	/// Editor form for a single structogram; the model lives in s and the visible control is
	/// rebuilt from it by reDraw.
	/// </summary>
	public class StructogramWindow : System.Windows.Forms.Form {
		#region Properties
		#region IntelliSense verbergen

		/// <summary>
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnStatement;
		private System.Windows.Forms.ToolStripButton btnConditionalStatement;
		private System.Windows.Forms.ToolStripButton btnSwitchStatement;
		private System.Windows.Forms.ToolStripButton btnTopControlledLoop;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.ToolStripButton btnBottomControlledLoop;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripButton btnFunctionCall;
		private System.Windows.Forms.ToolStrip toolStrip2;		
		private System.Windows.Forms.ToolStripButton btnCut;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnPaste;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem graphicInClipBoardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem codeviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem normalViewToolStripMenuItem;
		/// <summary>
		/// Replaced by a new control on every reDraw that runs, so references to an older instance
		/// stop matching what is shown.
		/// </summary>
		internal StructogramControl structogramControl1;
		/// <summary>
		/// Created in initialisiere rather than by the designer; it holds the current
		/// StructogramControl as its only child.
		/// </summary>
		internal myPanel structogramPanel;
		/// <summary>
		/// The edited model; undo and redo swap its content in place rather than replacing the
		/// object.
		/// </summary>
		private Structogram s;
		private System.Windows.Forms.ContextMenuStrip ElementControlMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem codeEditToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem surroundByTopControlledLoopToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem surroundByBottomControlledLoopToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton btnRedo;
		private System.Windows.Forms.ToolStripMenuItem reDoToolStripMenuItem;

		// Mouse/Drag and Drop Logik
		private Rectangle dragBoxFromMouseDown;
		/// <summary>
		/// Set by btn_MouseDown; a drag starts only once the pointer leaves this box.
		/// </summary>
		private System.Windows.Forms.ToolStripButton btnForLoop;
		private System.Windows.Forms.ToolStripButton btnMultipleSelect;

		/// <summary>
		/// True while a text element is being edited; reDraw, the clipboard commands and KeyUp
		/// forwarding are skipped then.
		/// </summary>
		private bool isTextFocus = false;


		// für Undo Funktion
		private List<Structogram> oldStructograms = new List<Structogram>();
		/// <summary>
		/// Redo states, filled by undo and cleared by every recorded reDraw(false).
		/// </summary>
		private List<Structogram> newerStructograms = new List<Structogram>();
		#endregion

		/// <summary>
		/// The open code editor, or null; editor_FormClosing resets it so createCode builds a new
		/// one next time.
		/// </summary>
		private CodeEditor editor;
		#endregion
		#region Methods
		#region .::BASE::.
		#region Konstruktor & Destruktor(e)

		/// <summary>
		/// Detaches the panel click handler added in initialisiere before the designer components
		/// are released.
		/// </summary>
		protected override void Dispose(bool disposing) {
			structogramPanel.MouseClick -= new MouseEventHandler(StructogramWindow_MouseClick);
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Each element button carries a Tag of 0 to 6, which btnNewElement_Click parses into an
		/// Elementtyp, and shares the same Click, MouseDown and MouseMove handlers. KeyPreview lets
		/// the form see key events before the focused child control does.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StructogramWindow));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.btnStatement = new System.Windows.Forms.ToolStripButton();
			this.btnConditionalStatement = new System.Windows.Forms.ToolStripButton();
			this.btnSwitchStatement = new System.Windows.Forms.ToolStripButton();
			this.btnTopControlledLoop = new System.Windows.Forms.ToolStripButton();
			this.btnBottomControlledLoop = new System.Windows.Forms.ToolStripButton();
			this.btnForLoop = new System.Windows.Forms.ToolStripButton();
			this.btnFunctionCall = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.codeEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.graphicInClipBoardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.surroundByTopControlledLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.surroundByBottomControlledLoopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reDoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnCut = new System.Windows.Forms.ToolStripButton();
			this.btnPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.btnRedo = new System.Windows.Forms.ToolStripButton();
			this.btnMultipleSelect = new System.Windows.Forms.ToolStripButton();
			this.codeviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.normalViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ElementControlMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			this.toolStripContainer1.ContentPanel.BackColor = System.Drawing.Color.Transparent;
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(760, 513);
			this.toolStripContainer1.ContentPanel.Click += new System.EventHandler(this.ContentPanel_Click);
			this.toolStripContainer1.ContentPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.toolStripContainer1_ContentPanel_MouseClick);
			this.toolStripContainer1.ContentPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.toolStripContainer1_ContentPanel_MouseDoubleClick);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(792, 566);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.Color.LightSteelBlue;
			this.Controls.Add(this.menuStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btnEdit,
				this.btnStatement,
				this.btnConditionalStatement,
				this.btnSwitchStatement,
				this.btnTopControlledLoop,
				this.btnBottomControlledLoop,
				this.btnForLoop,
				this.btnFunctionCall,
				this.btnDelete});
			this.toolStrip1.Location = new System.Drawing.Point(0, 3);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(32, 282);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// btnEdit
			// 
			this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
			this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(30, 26);
			this.btnEdit.Text = "toolStripButton1";
			this.btnEdit.ToolTipText = Properties.Resources.menuEditText;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnStatement
			// 
			this.btnStatement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnStatement.Image = ((System.Drawing.Image)(resources.GetObject("btnStatement.Image")));
			this.btnStatement.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStatement.Name = "btnStatement";
			this.btnStatement.Size = new System.Drawing.Size(30, 26);
			this.btnStatement.Tag = "0";
			this.btnStatement.Text = "eStatement";
			this.btnStatement.ToolTipText = Properties.Resources.menuStatement;
			this.btnStatement.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnStatement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnStatement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnConditionalStatement
			// 
			this.btnConditionalStatement.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btnConditionalStatement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnConditionalStatement.Image = ((System.Drawing.Image)(resources.GetObject("btnConditionalStatement.Image")));
			this.btnConditionalStatement.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnConditionalStatement.Name = "btnConditionalStatement";
			this.btnConditionalStatement.Size = new System.Drawing.Size(30, 26);
			this.btnConditionalStatement.Tag = "1";
			this.btnConditionalStatement.Text = "eConditionalStatement";
			this.btnConditionalStatement.ToolTipText = Properties.Resources.menuConditionalStatement;
			this.btnConditionalStatement.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnConditionalStatement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnConditionalStatement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnSwitchStatement
			// 
			this.btnSwitchStatement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSwitchStatement.Image = ((System.Drawing.Image)(resources.GetObject("btnSwitchStatement.Image")));
			this.btnSwitchStatement.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSwitchStatement.Name = "btnSwitchStatement";
			this.btnSwitchStatement.Size = new System.Drawing.Size(30, 26);
			this.btnSwitchStatement.Tag = "2";
			this.btnSwitchStatement.Text = "eSwitchStatement";
			this.btnSwitchStatement.ToolTipText = Properties.Resources.menuSwitchStatement;
			this.btnSwitchStatement.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnSwitchStatement.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnSwitchStatement.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnTopControlledLoop
			// 
			this.btnTopControlledLoop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTopControlledLoop.Image = ((System.Drawing.Image)(resources.GetObject("btnTopControlledLoop.Image")));
			this.btnTopControlledLoop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTopControlledLoop.Name = "btnTopControlledLoop";
			this.btnTopControlledLoop.Size = new System.Drawing.Size(30, 26);
			this.btnTopControlledLoop.Tag = "3";
			this.btnTopControlledLoop.Text = "eTopControlledLoop";
			this.btnTopControlledLoop.ToolTipText = Properties.Resources.menuTopLoop;
			this.btnTopControlledLoop.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnTopControlledLoop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnTopControlledLoop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnBottomControlledLoop
			// 
			this.btnBottomControlledLoop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnBottomControlledLoop.Image = ((System.Drawing.Image)(resources.GetObject("btnBottomControlledLoop.Image")));
			this.btnBottomControlledLoop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnBottomControlledLoop.Name = "btnBottomControlledLoop";
			this.btnBottomControlledLoop.Size = new System.Drawing.Size(30, 26);
			this.btnBottomControlledLoop.Tag = "4";
			this.btnBottomControlledLoop.Text = "eBottomControlledLoop";
			this.btnBottomControlledLoop.ToolTipText = Properties.Resources.menuBottomLoop;
			this.btnBottomControlledLoop.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnBottomControlledLoop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnBottomControlledLoop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnForLoop
			// 
			this.btnForLoop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnForLoop.Image = ((System.Drawing.Image)(resources.GetObject("btnForLoop.Image")));
			this.btnForLoop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnForLoop.Name = "btnForLoop";
			this.btnForLoop.Size = new System.Drawing.Size(30, 26);
			this.btnForLoop.Tag = "5";
			this.btnForLoop.Text = "Zählschleife";
			this.btnForLoop.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnForLoop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnForLoop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnFunctionCall
			// 
			this.btnFunctionCall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFunctionCall.Image = ((System.Drawing.Image)(resources.GetObject("btnFunctionCall.Image")));
			this.btnFunctionCall.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFunctionCall.Name = "btnFunctionCall";
			this.btnFunctionCall.Size = new System.Drawing.Size(30, 26);
			this.btnFunctionCall.Tag = "6";
			this.btnFunctionCall.Text = "eFunctionCall";
			this.btnFunctionCall.ToolTipText = Properties.Resources.menuFunctionCall;
			this.btnFunctionCall.Click += new System.EventHandler(this.btnNewElement_Click);
			this.btnFunctionCall.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
			this.btnFunctionCall.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnNewElement_MouseMove);
			// 
			// btnDelete
			// 
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(30, 26);
			this.btnDelete.Text = "toolStripButton2";
			this.btnDelete.ToolTipText = Properties.Resources.menuDelete;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.editToolStripMenuItem,
				this.viewToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(792, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.optionsToolStripMenuItem,
				this.codeEditToolStripMenuItem,
				this.graphicInClipBoardToolStripMenuItem,
				this.copyToolStripMenuItem,
				this.cutToolStripMenuItem,
				this.pasteToolStripMenuItem,
				this.deleteToolStripMenuItem,
				this.surroundByTopControlledLoopToolStripMenuItem,
				this.surroundByBottomControlledLoopToolStripMenuItem,
				this.undoToolStripMenuItem,
				this.reDoToolStripMenuItem});
			this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.editToolStripMenuItem.MergeIndex = 1;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(75, 20);
			this.editToolStripMenuItem.Text = Properties.Resources.menuEdit;
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Image = Properties.Resources.accessories_text_editor;
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.optionsToolStripMenuItem.Text = Properties.Resources.menuEditText;
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// codeEditToolStripMenuItem
			// 
			this.codeEditToolStripMenuItem.Name = "codeEditToolStripMenuItem";
			this.codeEditToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.codeEditToolStripMenuItem.Text = Properties.Resources.menuEditCode;
			this.codeEditToolStripMenuItem.Click += new System.EventHandler(this.codeEditToolStripMenuItem_Click);
			// 
			// graphicInClipBoardToolStripMenuItem
			// 
			this.graphicInClipBoardToolStripMenuItem.Name = "graphicInClipBoardToolStripMenuItem";
			this.graphicInClipBoardToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.graphicInClipBoardToolStripMenuItem.Text = Properties.Resources.menuCopyGraphicToClipboard;
			this.graphicInClipBoardToolStripMenuItem.Click += new System.EventHandler(this.graphicInClipBoardToolStripMenuItem_Click_1);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Image = Properties.Resources.edit_copy;
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.copyToolStripMenuItem.Text = Properties.Resources.menuCopy;
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Image = Properties.Resources.edit_cut;
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.cutToolStripMenuItem.Text = Properties.Resources.menuCut;
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Image = Properties.Resources.edit_paste;
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.pasteToolStripMenuItem.Text = Properties.Resources.menuPaste;
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.deleteToolStripMenuItem.Text = Properties.Resources.menuDelete;
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// surroundByTopControlledLoopToolStripMenuItem
			// 
			this.surroundByTopControlledLoopToolStripMenuItem.Name = "surroundByTopControlledLoopToolStripMenuItem";
			this.surroundByTopControlledLoopToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.surroundByTopControlledLoopToolStripMenuItem.Text = Properties.Resources.menuSurroundByTopLoop;
			this.surroundByTopControlledLoopToolStripMenuItem.Click += new System.EventHandler(this.surroundByTopControlledLoopToolStripMenuItem_Click);
			// 
			// surroundByBottomControlledLoopToolStripMenuItem
			// 
			this.surroundByBottomControlledLoopToolStripMenuItem.Name = "surroundByBottomControlledLoopToolStripMenuItem";
			this.surroundByBottomControlledLoopToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.surroundByBottomControlledLoopToolStripMenuItem.Text = Properties.Resources.menuSurroundByBottomLoop;
			this.surroundByBottomControlledLoopToolStripMenuItem.Click += new System.EventHandler(this.surroundByBottomControlledLoopToolStripMenuItem_Click);
			// 
			// undoToolStripMenuItem
			// 
			this.undoToolStripMenuItem.Image = Properties.Resources.Zurück;
			this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
			this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.undoToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.undoToolStripMenuItem.Text = Properties.Resources.menuUndo;
			this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
			// 
			// reDoToolStripMenuItem
			// 
			this.reDoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("reDoToolStripMenuItem.Image")));
			this.reDoToolStripMenuItem.Name = "reDoToolStripMenuItem";
			this.reDoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.reDoToolStripMenuItem.Size = new System.Drawing.Size(263, 22);
			this.reDoToolStripMenuItem.Text = Properties.Resources.menuReDo;
			this.reDoToolStripMenuItem.Click += new System.EventHandler(this.reDoToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(12, 20);
			// 
			// toolStrip2
			// 
			this.toolStrip2.BackColor = System.Drawing.Color.LightSteelBlue;
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.ImageScalingSize = new System.Drawing.Size(22, 22);
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btnCopy,
				this.btnCut,
				this.btnPaste,
				this.toolStripButton1,
				this.btnRedo,
				this.btnMultipleSelect});
			this.toolStrip2.Location = new System.Drawing.Point(0, 24);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(792, 29);
			this.toolStrip2.Stretch = true;
			this.toolStrip2.TabIndex = 1;
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(26, 26);
			this.btnCopy.Text = "toolStripButton1";
			this.btnCopy.ToolTipText = Properties.Resources.menuCopy;
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnCut
			// 
			this.btnCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnCut.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
			this.btnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCut.Name = "btnCut";
			this.btnCut.Size = new System.Drawing.Size(26, 26);
			this.btnCut.Text = "toolStripButton4";
			this.btnCut.ToolTipText = Properties.Resources.menuCut;
			this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
			// 
			// btnPaste
			// 
			this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
			this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Size = new System.Drawing.Size(26, 26);
			this.btnPaste.Text = "toolStripButton5";
			this.btnPaste.ToolTipText = Properties.Resources.menuPaste;
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(26, 26);
			this.toolStripButton1.Text = "toolStripButton1";
			this.toolStripButton1.ToolTipText = Properties.Resources.menuUndo;
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// btnRedo
			// 
			this.btnRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRedo.Image = ((System.Drawing.Image)(resources.GetObject("btnRedo.Image")));
			this.btnRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.Size = new System.Drawing.Size(26, 26);
			this.btnRedo.Text = "toolStripButton2";
			this.btnRedo.Click += new System.EventHandler(this.btnRedo_Click);
			// 
			// btnMultipleSelect
			// 
			this.btnMultipleSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnMultipleSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnMultipleSelect.Image")));
			this.btnMultipleSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMultipleSelect.Name = "btnMultipleSelect";
			this.btnMultipleSelect.Size = new System.Drawing.Size(26, 26);
			this.btnMultipleSelect.Text = "Mehrfach Auswählen";
			this.btnMultipleSelect.Click += new System.EventHandler(this.btnMultipleSelect_Click);
			// 
			// codeviewToolStripMenuItem
			// 
			this.codeviewToolStripMenuItem.Name = "codeviewToolStripMenuItem";
			this.codeviewToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// normalViewToolStripMenuItem
			// 
			this.normalViewToolStripMenuItem.Name = "normalViewToolStripMenuItem";
			this.normalViewToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
			// 
			// ElementControlMenuStrip
			// 
			this.ElementControlMenuStrip.Name = "ElementControlMenuStrip";
			this.ElementControlMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// StructogramWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "StructogramWindow";
			this.Text = "Struktograf";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StructogramWindow_FormClosing);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.StructogramWindow_MouseClick);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.StructogramWindow_MouseDoubleClick);
			this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public StructogramWindow() {
			// nun noch die initialisierung des Struktogramms
			s = new Structogram(Properties.Resources.txtDefaultName);

			// s must be set before this, since initialisiere and reDraw read it.
			InitializeComponent();
			initialisiere();
			// The first reDraw(false) stores the starting state, so undo, which needs at least two
			// snapshots, can go back to it.
			reDraw(false);
		}
		public StructogramWindow(Structogram strukt) {
			// nun noch die initialisierung des Struktogramms
			s = strukt;

			InitializeComponent();
			initialisiere();
			reDraw(false);
		}

		#endregion

		#region OnClosing-Stuff  (für Speichern-Dialog)
		/// <summary>
		/// Closing the diagram window also closes its code editor.
		/// </summary>
		private void StructogramWindow_FormClosing(object sender, FormClosingEventArgs e) {
			if(editor != null)
				editor.Close();
		}

		protected override void OnClosing(CancelEventArgs e) {

			if (editor != null)
				editor.Close();

			base.OnClosing(e);
		}
		#endregion

		#endregion
		#region Initialisierung

		/// <summary>
		/// Builds the scrolling panel that hosts the diagram and resets the shared font to size 12
		/// and referenceSize 32. Any exception is shown and closes the window.
		/// </summary>
		private void initialisiere() {
			try {
				isTextFocus = false;

				structogramPanel = new myPanel();
				structogramPanel.AutoScroll = true;
				// A fixed 1000 by 1000 scroll area, independent of the diagram's real size.
				structogramPanel.AutoScrollMinSize = new System.Drawing.Size(1000, 1000);
				structogramPanel.Dock = System.Windows.Forms.DockStyle.Fill;
				structogramPanel.Location = new System.Drawing.Point(0, 0);
				structogramPanel.Name = "structogramPanel";
				structogramPanel.Size = new System.Drawing.Size(792, 513);
				structogramPanel.TabIndex = 0;
				toolStripContainer1.ContentPanel.Controls.Add(structogramPanel);
				this.toolStripContainer1.MouseClick += new MouseEventHandler(StructogramWindow_MouseClick);
				this.structogramPanel.MouseClick += new MouseEventHandler(StructogramWindow_MouseClick);

				// und Font in die Propertys laden
				Properties.Settings.Default.Schriftart = new Font(Properties.Settings.Default.Schriftart.FontFamily, (float)12);
				Properties.Settings.Default.referenceSize = 32;

				this.KeyUp += new KeyEventHandler(StructogramWindow_KeyUp);
			} catch (Exception e) {
				// The window closes here, but the constructor still goes on to call reDraw.
				MessageBox.Show(e.Message, "Fehler", MessageBoxButtons.OK);
				Close();
			}

			// nicht verändert.
			s.Modified = false;
		}

		#endregion
		#region Tastatur Behandlung

		/// <summary>
		/// Forwards letter and digit keys typed without Ctrl to the diagram so that typing starts
		/// editing the selected element; keys typed into a text box stay there.
		/// </summary>
		private void StructogramWindow_KeyUp(object sender, KeyEventArgs e) {
			// keine Strg - Kombinationen
			if (!isTextFocus && e.Modifiers != Keys.Control) {
				// die Taste "0" bis einschließlich "Z"
				if ((e.KeyValue > 47 && e.KeyValue < 58) || (e.KeyValue > 64 && e.KeyValue < 91)) {
					// Digits keep their code; letters become lowercase unless Shift is the only
					// modifier held. Example: 'A' is 65, and 65 + 32 = 97, which is 'a'.
					int ch;
					if (e.Modifiers == Keys.Shift || (e.KeyValue > 47 && e.KeyValue < 58))
						// kein Kleinbuchstabe
						ch = e.KeyValue;
					else if (e.KeyValue > 64 && e.KeyValue < 91) {
						// Berechnung von "A" auf "a":
						ch = e.KeyValue + 32;
					} else
						ch = 32;

					// Hands the character to the diagram so typing starts editing the selected
					// element.
					structogramControl1.edit(ch);
				}
			}
		}
		#endregion
		#region reset Focus
		private void ContentPanel_Click(object sender, EventArgs e) {
			structogramControl1.Focus();
		}
		/// <summary>
		/// Focuses the diagram and drops the selection, repainting the block of the first selected
		/// element so its highlight disappears.
		/// </summary>
		private void StructogramWindow_MouseClick(object sender, MouseEventArgs e) {
			structogramControl1.Focus();
			if (Structogram.activeElements.Count > 0) {
				// The block is read before Clear because the list is empty afterwards.
				Block b = Structogram.activeElements[0].getBlock();
				Structogram.activeElements.Clear();
				if (b != null)
					b.getBlockControl().Invalidate(true);
			}
		}
		private void toolStripContainer1_ContentPanel_MouseClick(object sender, MouseEventArgs e) {
			this.StructogramWindow_MouseClick(sender, e);
		}
		#endregion

		#region Button Methoden

		private void btnSave_Click(object sender, EventArgs e) {
			save();
		}

		private void btnEdit_Click(object sender, EventArgs e) {
			this.editToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// The element type comes only from the button's Tag, so a new palette button needs a Tag
		/// matching an Elementtyp value.
		/// </summary>
		private void btnNewElement_Click(object sender, EventArgs e) {
			string test = sender.ToString();
			int i = 0;
			// Statement
			if (test == "eStatement")
				i = 0;
			i = int.Parse(((ToolStripItem)sender).Tag.ToString());		// ausführliche Schreibweise...

			// Element einfügen
			s.insertElement((Elementtyp)i);
			((IStructogramControl)this.structogramControl1).reDraw();
		}

		private void btnDelete_Click(object sender, EventArgs e) {
			try {
				// reDraw(false) below records an undo step; an exception from remove skips it and
				// is only shown.
				s.remove();
				reDraw(false);
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		private void beendenToolStripMenuItem_Click(object sender, EventArgs e) {
			Close();
		}

		/// <summary>
		/// Asks only when the model is modified, with No as the default button; Yes opens the save
		/// dialog even if a filename is already known.
		/// </summary>
		private void saveOnClosing() {
			if (s.Modified) {
				DialogResult dr = MessageBox.Show(Properties.Resources.dlgSaveOnClose,
					"_File save", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dr == DialogResult.Yes)
					saveAs();
			}
		}
		#endregion
		#region Printable

		// handle the PrintPage-Event
		internal void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
			// Measures a fresh control on the printer's Graphics and shrinks it uniformly to fit
			// the margins; it is never enlarged.
			Graphics gr = e.Graphics;
			Pen pn = new Pen(Brushes.Black, 3);

			// Printable-Object holen
			StructogramControl pt = s.createStructogramControl(this);
			// vorbereiten für korrektes Zeichnen des Struktogramms -> MinimumWidth/Height werden berechnet.
			pt.prepare(gr);

			// Freiraum auf Blatt
			int innerWidth = pt.MinimumWidth;
			int innerHeight = pt.MinimumHeight;

			// Skalierung berechnen
			float scaleWidth, scaleHeight, scale;
			scaleWidth = ((float)e.MarginBounds.Width) / ((float)innerWidth);
			scaleHeight = ((float)e.MarginBounds.Height) / ((float)innerHeight);
			scale = 1;		// keine Skalierung
			// Example: margins 650 by 900 and a diagram of 1300 by 600 give 0.5 and 1.5, so the
			// smaller, 0.5, is used; if both are at least 1, the scale stays 1.
			if (scaleWidth < 1 || scaleHeight < 1) {
				// es ist eine Skalierung < 1 notwendig
				scale = (scaleWidth < scaleHeight) ? scaleWidth : scaleHeight;
			}

			// Skalieren:
			gr.ScaleTransform(scale, scale);

			// Set after ScaleTransform, so this footer position and its text are scaled along with
			// the diagram.
			Point p = new Point(e.MarginBounds.Left, e.MarginBounds.Bottom + 10);
			String str = "Projekt: " + Struktograf2.mainForm.Singleton.MyProject.Title;
			str = str + " - " + DateTime.Today.ToShortDateString();
			gr.DrawString(str, Properties.Settings.Default.Schriftart, Brushes.Black, p);

			// Zeichnet das Schriftstück
			pt.print(e.Graphics, e.MarginBounds, scale);
			pn.Dispose();

			// reset required because of images; printing changes nothing, so no undo step
			this.reDraw(true);
		}
		#endregion
		#region Copy-, Paste- & Cut -Methoden
		/// <summary>
		/// While a text box has focus the diagram clipboard is left alone, so text editing keeps
		/// its own copy and paste.
		/// </summary>
		private void btnCopy_Click(object sender, EventArgs e) {
			if (!isTextFocus) {
				s.copyToClipboard();
				((IStructogramControl)this.structogramControl1).reDraw();
			}
		}

		private void btnPaste_Click(object sender, EventArgs e) {
			if (!isTextFocus) {
				try {
					// The control is redrawn even when the paste fails, unlike cut, which redraws
					// only on success.
					s.paste();
				} catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
				((IStructogramControl)this.structogramControl1).reDraw();
			}
		}

		private void btnCut_Click(object sender, EventArgs e) {
			if (!isTextFocus) {
				try {
					s.cut();
					((IStructogramControl)this.structogramControl1).reDraw();
				} catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
		}

		private void StructogramWindow_KeyDown(object sender, KeyEventArgs e) {
			if (!isTextFocus) {
				try {

					// remove on the control reports whether something was deleted; only then is a
					// redraw needed.
					if (e.KeyCode == Keys.Delete && structogramControl1.remove()) {
						((IStructogramControl)this.structogramControl1).reDraw();
					}

					if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control) {
						s.copyToClipboard();
						((IStructogramControl)this.structogramControl1).reDraw();
					}

					if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control) {
						s.paste();
						((IStructogramControl)this.structogramControl1).reDraw();
					}

					if (e.KeyCode == Keys.X && e.Modifiers == Keys.Control) {
						s.cut();
						((IStructogramControl)this.structogramControl1).reDraw();
					}
				} catch (Exception ex) {
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
		}
		#endregion

		/// <summary>
		/// The 100 by 100 bitmap only supplies a Graphics for prepare to lay the diagram out.
		/// Example: a 300 by 200 control gives a 302 by 202 image with the diagram drawn at (1, 1)
		/// on white, leaving a one-pixel border.
		/// </summary>
		private void graphicInClipBoardToolStripMenuItem_Click_1(object sender, EventArgs e) {
			// Copy to ClipBoard
			Bitmap tempbmp = new Bitmap(100, 100);
			Graphics tg = Graphics.FromImage(tempbmp);
			StructogramControl sc = s.createStructogramControl(this);
			sc.prepare(tg);
			int height = sc.Height + 2;
			int width = sc.Width + 2;
			Bitmap bmp = new Bitmap(width, height);
			bmp.SetResolution(100, 100);

			Graphics gr = Graphics.FromImage(bmp);
			gr.PageUnit = GraphicsUnit.Display;
			sc.SetBounds(1, 1, width - 2, height - 2);

			gr.Clear(Color.White);
			sc.print(gr, new Rectangle(1, 1, width - 2, height - 2), 1);

			Clipboard.SetImage(bmp);
			tg.Dispose();
			tempbmp.Dispose();
			gr.Dispose();
			// the picture changes nothing, so no undo step
			this.reDraw(true);
		}
		
		private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
			this.btnCopy_Click(sender, e);
		}

		private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
			this.btnPaste_Click(sender, e);
		}

		private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
			this.btnCut_Click(sender, e);
		}

		private void StructogramWindow_MouseDoubleClick(object sender, MouseEventArgs e) {
			((IStructogramControl)this.structogramControl1).reDraw();
		}

		private void toolStripContainer1_ContentPanel_MouseDoubleClick(object sender, MouseEventArgs e) {
			this.StructogramWindow_MouseDoubleClick(sender, e);
		}
		#endregion

		#region Methods

		private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
			save();
		}


		/// <summary>
		/// Saves to the known filename, or asks for one when the model has none; errors are shown,
		/// not thrown.
		/// </summary>
		private void save() {
			try {
				if (s.Filename != null) {
					s.saveAs(s.Filename);
				} else {
					saveAs();
				}
			} catch (Exception ex) {
				System.Windows.Forms.MessageBox.Show("Fehler beim Save: " + ex.Message);
			}
		}

		internal void saveAs() {
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.DefaultExt = "xml";
			saveFileDialog.AddExtension = true;
			// The current filename is passed as the start folder; a cancelled dialog saves
			// nothing.
			saveFileDialog.InitialDirectory = s.Filename;
			DialogResult dr = saveFileDialog.ShowDialog();
			String saveFileName;
			if (dr == DialogResult.OK) {
				saveFileName = saveFileDialog.FileName;
				s.saveAs(saveFileName);
			}
			saveFileDialog.Dispose();
		}

		/// <summary>
		/// Runs only while the left button is held and the pointer has left the box set on
		/// MouseDown. A new element of the button's type is made the single entry of the shared
		/// clipList, and the window itself is passed as the drag data.
		/// </summary>
		private void btnNewElement_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left &&
				this.dragBoxFromMouseDown != System.Drawing.Rectangle.Empty &&
				!this.dragBoxFromMouseDown.Contains(e.X, e.Y)) {
				// Drag-and-Drop vorbereiten

				// aktuelles Element erzeugen 
				Element el = null;
				// ein TextElement soll duplizierbar an der gewünschten Stelle platziert werden. 
				if (sender == btnStatement)
					el = new Statement(null);

				
				if (sender == btnConditionalStatement)
					el = new ConditionalStatement(null);
				if (sender == btnSwitchStatement)
					el = new SwitchStatement(null);
				if (sender == btnBottomControlledLoop)
					el = new BottomControlledLoop(null);
				if (sender == btnTopControlledLoop)
					el = new TopControlledLoop(null);

				if (sender == btnForLoop)
					el = new ForLoop(null);

				if (sender == btnFunctionCall)
					el = new FunctionCall(null);

				Structogram.clipList.Clear();
				Structogram.clipList.Add(el);
				this.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
			}
		}

		private void newToolStripMenuItem_Click(object sender, EventArgs e) {
			if (s.Modified)
				saveOnClosing();
			s = new Structogram("holla");
			structogramControl1.setElement(s);
			((IStructogramControl)structogramControl1).reDraw();
		}

		/// <summary>
		/// Centers a box of the system drag size on the press point; with a 4 by 4 drag size and a
		/// press at (10, 10) the box is (8, 8, 4, 4).
		/// </summary>
		private void btn_MouseDown(object sender, MouseEventArgs e) {
			Size dragSize = SystemInformation.DragSize;
			dragBoxFromMouseDown = new Rectangle(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
		}


		/// <summary>
		/// Also tells the main form, and removes the Delete, Ctrl+C, Ctrl+V and Ctrl+X menu
		/// shortcuts while typing, so these keys reach the text box; false restores them.
		/// </summary>
		internal void setTextFocus(bool p) {
			this.isTextFocus = p;
			mainForm.Singleton.setTextFocus(p);

			// die allgemeinen Shortcuts in der Menubar deaktivieren wenn im TextElement geschrieben wird!
			if (p) {
				deleteToolStripMenuItem.ShortcutKeys = Keys.None;
				copyToolStripMenuItem.ShortcutKeys = Keys.None;
				pasteToolStripMenuItem.ShortcutKeys = Keys.None;
				cutToolStripMenuItem.ShortcutKeys = Keys.None;
			} else {
				deleteToolStripMenuItem.ShortcutKeys = Keys.Delete;
				copyToolStripMenuItem.ShortcutKeys = Keys.C | Keys.Control;
				pasteToolStripMenuItem.ShortcutKeys = Keys.V | Keys.Control;
				cutToolStripMenuItem.ShortcutKeys = Keys.X | Keys.Control;
			}
		}

		internal Structogram getStructogram() {
			return s;
		}

		internal void createCode(string directory) {
			String str = s.createCode(true);

			// A hidden or closed editor is replaced by a new child of the main form; a visible one
			// only gets new text.
			if (editor == null || !editor.Visible) {
				editor = new CodeEditor(str);
				editor.setDirectory(directory);
				editor.MdiParent = mainForm.Singleton;
				editor.Text += ": " + s.Code;
				editor.FormClosing += new FormClosingEventHandler(editor_FormClosing);
			} else {
				editor.setText(s.createCode(true));
			}
			// The editor filename is set only when the model has a non-empty Code.
			if (!(s.Code == ""))
				editor.setFilename(s.Code);

			editor.Show();
		}

		/// <summary>
		/// Unlike createCode, never opens an editor; it only refreshes one that is visible.
		/// </summary>
		public void updateCode() {
			if (editor != null && editor.Visible)
				editor.setText(s.createCode(true));
		}

		private void editor_FormClosing(object sender, FormClosingEventArgs e) {
			editor = null;
		}
		private bool multipleSelectActivated = false;

		/// <summary>
		/// Edits the most recently selected element through its control. If it has no control, the
		/// whole diagram is edited only when that element is the structogram itself; with no
		/// selection the diagram is edited directly.
		/// </summary>
		private void editToolStripMenuItem_Click(object sender, EventArgs e) {
			if (Structogram.activeElements.Count > 0) {
				int count = Structogram.activeElements.Count - 1;
				Element el = Structogram.activeElements[count];
				ElementControl elc = this.structogramControl1.getElementControl(el);
				if (elc != null) {
					elc.Focus();
					elc.edit();
				} else {
					// teste, ob das letzte noch im Struktogram enthaltene  Element selektiert 
					// ist
					if (el is Structogram)
						this.structogramControl1.edit();
				}
			} else {
				// irgendein blauer Hintergrund sorgt dafür, dass bearbeitbar ist...
				this.structogramControl1.edit();
			}
		}

		/// <summary>
		/// Same selection rules as editToolStripMenuItem_Click, but opens code editing instead of
		/// text editing.
		/// </summary>
		private void codeEditToolStripMenuItem_Click(object sender, EventArgs e) {
			if (Structogram.activeElements.Count > 0) {
				int count = Structogram.activeElements.Count - 1;
				Element el = Structogram.activeElements[count];
				ElementControl elc = this.structogramControl1.getElementControl(el);
				if (elc != null) {
					elc.Focus();
					elc.editCode();
				} else {
					// teste, ob das letzte noch im Struktogram enthaltene  Element selektiert 
					// ist
					if (el is Structogram)
						this.structogramControl1.editCode();
				}
			} else {
				// irgendein blauer Hintergrund sorgt dafür, dass bearbeitbar ist...
				this.structogramControl1.editCode();
			}
		}

		/// <summary>
		/// Does nothing but reset focus while isTextFocus is true, so no rebuild or undo step
		/// happens during typing.
		/// </summary>
		internal void reDraw(bool isUndo) {
			if (!isTextFocus) {
				// edit-stack löschen, da alle AllControlsls abgebaut werden.
				foreach (IStructogramControl ct in AllControlls.allControlls) {
					// Each registered control is told to stop any drop before the shared registry
					// is emptied, because all of them are replaced.
					ct.stopDrop();
				}
				AllControlls.allControlls.Clear();

				// structogramm erneut aufbauen und im Fenster anzeigen
				StructogramControl sc = s.createStructogramControl(this);

				// Vorbereitung des Layouts:
				sc.prepare();

				// das letzte Element (Struktogramm) im Fenster darstellen
				structogramControl1 = sc;
				structogramPanel.Controls.Clear();
				structogramPanel.Controls.Add(sc);

				// Update on Code:
				if (editor != null) {
					// Regenerates the code view on each rebuild, but only when an editor exists.
					string CodeDirectory = Struktograf2.mainForm.Singleton.getMyDirectory() + @"\" + @"Code";
					createCode(CodeDirectory);
				}
				// Liste für Undo-Funktion anpassen (max.10 Schritte):
				if (!isUndo) {
					oldStructograms.Add(s.copyStructogram());
					int listEnde = 10;
					if (oldStructograms.Count > listEnde) {
						// Past ten entries the list shifts down and the last slot is removed: with
						// 11 snapshots, index 0 is dropped and 10 remain, oldest first.
						for (int i = 0; i < listEnde; i++)
							oldStructograms[i] = oldStructograms[i+1];
						oldStructograms.RemoveAt(listEnde);
					}
					// redo-Liste löschen
					newerStructograms.Clear();
				} // if (!isUndo)
			} // if (!isTextFocus)

			// Focus im Panel zurücksetzen:
			this.Focus();
		}

		internal void saveUndoStep() {
		}
		internal void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e) {

		}

		private void surroundByTopControlledLoopToolStripMenuItem_Click(object sender, EventArgs e) {
			s.surroundWithLoop(false);
			this.reDraw(false);
		}

		private void surroundByBottomControlledLoopToolStripMenuItem_Click(object sender, EventArgs e) {
			s.surroundWithLoop(true);
			this.reDraw(false);
		}

		private void undoToolStripMenuItem_Click(object sender, EventArgs e) {
			// Wenn mindestens ein Zustand vorhanden ist:
			int size = oldStructograms.Count;
			// The last snapshot is the current state, so the one before it, at size - 2, is
			// restored. Example: with A, B, C, C goes to the redo list, B is loaded and the list
			// becomes A, B.
			if (size > 1) {
				// aktuellen Zustand zwischenspeichern:
				newerStructograms.Add(s.copyStructogram());
				// und den vorhergehenden Zustand laden
				s.setContent(this.oldStructograms[size - 2].getContent().copyToClone(s));
				oldStructograms.RemoveAt(size - 1);
				// true keeps reDraw from recording the restored state again and from clearing the
				// redo list.
				this.reDraw(true);
			}
		}

		private void toolStripButton1_Click(object sender, EventArgs e) {
			this.undoToolStripMenuItem_Click(sender, e);
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!isTextFocus) {
				s.remove();
				this.reDraw(false);
			}
			return;
		}

		private void btnRedo_Click(object sender, EventArgs e) {
			// letzte Undo-Aktion rückgängig machen
			// zunächst wenn die Redo-Liste Elemente enthält.
			int size = newerStructograms.Count;
			// Loads the newest redo state and appends a copy of it to the undo history, so undo
			// can return to it.
			if (size > 0) {
				// alten Struktogram (letzte Redo-Aktion) laden. 
				s.setContent(newerStructograms[size-1].getContent());
				newerStructograms.RemoveAt(size-1);
				// zuletzt état von  Structogram übernehmen. 
				oldStructograms.Add(s.copyStructogram());
				this.reDraw(true);
			}
		}
		private void reDoToolStripMenuItem_Click(object sender, EventArgs e) {
			btnRedo_Click(sender, e);
		}
		/// <summary>
		/// Keeps the window flag and the shared Structogram.multipleSelect in step and swaps the
		/// button image to show the state.
		/// </summary>
		private void btnMultipleSelect_Click(object sender, EventArgs e) {
			if (multipleSelectActivated) {
				this.multipleSelectActivated = false;
				Structogram.multipleSelect = false;
				this.btnMultipleSelect.Image = Struktograf2.Properties.Resources.MFA_deaktiviert;
			} else {
				multipleSelectActivated = true;
				Structogram.multipleSelect = true;
				this.btnMultipleSelect.Image = Struktograf2.Properties.Resources.MFA_Aktiviert;
			}
		}
	}
	#endregion
}
