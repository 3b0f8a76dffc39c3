/*
 * Runs the MDI main window. It owns the current Project, opens a StructogramWindow per structogram
 * as an MDI child (reusing an open one), and routes the File, Project, Code, View and Help
 * commands to the project or the active window. The static Singleton is set before anything else
 * so child windows can reach the form and its view flag. Replacing the project always passes
 * through closeProject, which closes the children and empties the shared Structogram lists, and
 * the menu commands that replace it first ask saveOnClosing. The recent-projects entries are read
 * from a history.ini beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Struktograf2.Properties;

namespace Struktograf2 {
	/// <summary>
	/// The main window: holds the open project, shows one StructogramWindow per opened
	/// structogram and offers the commands that concern the whole project.
	/// </summary>
	public class mainForm : System.Windows.Forms.Form {
		#region Properties
		/// <summary>
		/// The last constructed main window; set first in the constructor.
		/// </summary>
		public static mainForm Singleton;

		/// <summary>
		/// Assigned by newProject and openProject, never cleared; since the constructor calls
		/// newProject, every command finds a project.
		/// </summary>
		private Project myProject;
		/// <summary>
		/// The IsCodeView setter only changes this flag; setCodeView also redraws the open
		/// diagrams.
		/// </summary>
		private bool isCodeView = false;

		/// <summary>
		/// The shortcuts of the main menu, taken away while a text box is being typed in.
		/// </summary>
		private Dictionary<ToolStripMenuItem, Keys> shortcuts = new Dictionary<ToolStripMenuItem, Keys>();
		/// <summary>
		/// The items and separator inserted by the last updateRecentProjects call, so the next call
		/// removes exactly those.
		/// </summary>
		private List<ToolStripItem> recentProjectItems = new List<ToolStripItem>();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateProjectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator recentProjectsSeparator;
		private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newStructogramToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openStructogramToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openStructogramFromFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveStructogramAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteStructogramToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem globalVariablesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dataTypesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findConflictsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem codeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showStructogramCodeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem createProjectCodeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveCodeInSingleFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveCodeInMultipleFilesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem codeViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem normalViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tipsToolStripMenuItem;

		public bool IsCodeView {
			get { return isCodeView; }
			set { isCodeView = value; }
		}

		public Project MyProject {
			get { return myProject; }
		}
		#endregion

		#region Konstruktor
		public mainForm() {
			// The windows and controls created below already ask the main window for the view.
			Singleton = this;
			InitializeComponent();
			// Captures the shortcuts these four items got in InitializeComponent, e.g. Ctrl+N for
			// a new project; setTextFocus puts back exactly these values.
			foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { newProjectToolStripMenuItem, openProjectToolStripMenuItem, saveToolStripMenuItem, printToolStripMenuItem })
				shortcuts.Add(item, item.ShortcutKeys);
			// Needs only the menu and history.ini, so it can run before any project exists.
			updateRecentProjects();
			// Creates the first project without asking to save, since nothing can be modified yet.
			newProject();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Zugriff auf das Projekt
		internal List<Structogram> getStructograms() {
			return myProject.getStructograms();
		}

		internal Structogram getStructogram(string title) {
			return myProject.getStructogram(title);
		}

		internal List<Variable> getGlobalVariables() {
			return myProject.getGlobalVariables();
		}

		/// <summary>
		/// The project's directory; a project that was never saved uses the working directory.
		/// </summary>
		internal string getMyDirectory() {
			if (myProject.MyDirectory != null)
				return myProject.MyDirectory;
			// This is the base of the Code subfolder in the code commands, so an unsaved project
			// writes its code under the working directory.
			return Environment.CurrentDirectory;
		}

		private StructogramWindow getActiveStructogramWindow() {
			// Null when no child is active or the active child is another form, such as a
			// CodeEditor; every caller checks for null.
			return ActiveMdiChild as StructogramWindow;
		}
		#endregion

		#region Struktogramme
		internal void openStructogram(string title) {
			Structogram s = getStructogram(title);
			// An unknown title opens nothing.
			if (s != null)
				openStructogram(s);
		}

		/// <summary>
		/// Activates the window of the structogram when it is open, otherwise opens one.
		/// </summary>
		internal void openStructogram(Structogram s) {
			foreach (Form f in MdiChildren) {
				// Compared by reference, so the same structogram is not opened in a second window
				// from here; the existing window is only brought to the front.
				if (f is StructogramWindow && ((StructogramWindow)f).getStructogram() == s) {
					f.Activate();
					return;
				}
			}
			StructogramWindow window = new StructogramWindow(s);
			window.MdiParent = this;
			// The caption starts as the title; updateStructogramView keeps it current later.
			window.Text = s.Title;
			window.Show();
			window.WindowState = FormWindowState.Maximized;
			// The window's menu has been merged into the main menu, so its own strip is hidden.
			window.MainMenuStrip.Visible = false;
		}

		internal Structogram newStructogram(string name) {
			myProject.newStructogram(name);
			List<Structogram> structograms = myProject.getStructograms();
			// The new structogram is taken as the last list entry, which relies on the project
			// appending it.
			Structogram s = structograms[structograms.Count - 1];
			openStructogram(s);
			updateStructogramView();
			return s;
		}

		/// <summary>
		/// Brings the window captions and the list of structograms up to date, e.g. after a title
		/// was edited.
		/// </summary>
		internal void updateStructogramView() {
			foreach (Form f in MdiChildren) {
				if (f is StructogramWindow)
					f.Text = ((StructogramWindow)f).getStructogram().Title;
			}
			// Rebuilt from scratch on every call, so the entries match the project's current list
			// and order.
			openStructogramToolStripMenuItem.DropDownItems.Clear();
			foreach (Structogram s in myProject.getStructograms()) {
				ToolStripMenuItem item = new ToolStripMenuItem(s.Title);
				// The item carries the structogram itself, so a click opens it by reference, which
				// works even when two structograms share a title.
				item.Tag = s;
				item.Click += new EventHandler(structogramItem_Click);
				openStructogramToolStripMenuItem.DropDownItems.Add(item);
			}
			this.Text = "Struktograf - " + myProject.Title;
		}

		private void structogramItem_Click(object sender, EventArgs e) {
			openStructogram((Structogram)((ToolStripItem)sender).Tag);
		}

		private void newStructogramToolStripMenuItem_Click(object sender, EventArgs e) {
			// Every new structogram starts with the same default name from the resources.
			newStructogram(Resources.txtDefaultName);
		}

		private void openStructogramFromFileToolStripMenuItem_Click(object sender, EventArgs e) {
			using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
				openFileDialog.Filter = "xml Files (*.xml)|*.xml|All Files (*.*)|*.*";
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					openStructogramFile(openFileDialog.FileName);
			}
		}

		/// <summary>
		/// Adds the structogram saved in an .xml file to the project and opens it.
		/// </summary>
		internal Structogram openStructogramFile(string path) {
			// The file name without extension is the initial title, e.g. work\sort.xml gives sort.
			Structogram s = new Structogram(Path.GetFileNameWithoutExtension(path));
			s.loadFile(path);
			s.Filename = path;
			// Added only after loadFile returns, so a load that throws leaves the project
			// unchanged.
			myProject.AddStructogram(s);
			openStructogram(s);
			updateStructogramView();
			return s;
		}

		private void saveStructogramAsToolStripMenuItem_Click(object sender, EventArgs e) {
			StructogramWindow window = getActiveStructogramWindow();
			if (window == null)
				return;
			try {
				window.saveAs();
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		private void deleteStructogramToolStripMenuItem_Click(object sender, EventArgs e) {
			StructogramWindow window = getActiveStructogramWindow();
			if (window == null)
				return;
			// The default button is No, so pressing Enter does not delete.
			if (MessageBox.Show(Resources.txtDeleteStructogramQuestion, Resources.menuDeleteStructogram,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
				Structogram s = window.getStructogram();
				window.Close();
				// Removed from the project by title, not by reference.
				myProject.removeStructogram(s.Title);
				// The static list shared by all diagrams is emptied after the removal.
				Structogram.activeElements.Clear();
				updateStructogramView();
			}
		}
		#endregion

		#region Projekt
		/// <summary>
		/// Replaces the open project by an empty one with the main function.
		/// </summary>
		private void newProject() {
			// The old windows close before the new project replaces the old one.
			closeProject();
			myProject = new Project();
			myProject.Title = Resources.dlgNewProject;
			newStructogram(Resources.txtDefaultNameOfMain);
		}

		private void closeProject() {
			foreach (Form f in MdiChildren)
				f.Close();
			// Both static lists are shared by all windows, so they are emptied to keep nothing of
			// the old project in them.
			Structogram.activeElements.Clear();
			Structogram.clipList.Clear();
		}

		/// <summary>
		/// Opens a project file (.sgf) with the structogram of the main function, or else the first
		/// one. Project builds its paths with backslashes, so the path is handed over in that form.
		/// </summary>
		internal void openProject(string path) {
			path = path.Replace('/', '\\');
			closeProject();
			myProject = new Project();
			myProject.loadFile(path);
			// A structogram whose code is main is preferred, else the first one; a project with
			// none opens no window but still refreshes the menu and caption.
			Structogram first = myProject.getStructogramByCode("main");
			if (first == null && myProject.getStructograms().Count > 0)
				first = myProject.getStructograms()[0];
			if (first != null)
				openStructogram(first);
			updateStructogramView();
			// Recorded only after loading, so a load that throws is not added to the history.
			myProject.updateRecentProjects(path);
			updateRecentProjects();
		}

		/// <summary>
		/// Asks whether a modified project is saved first; false when the user cancels.
		/// </summary>
		private bool saveOnClosing() {
			// An unchanged project needs no question.
			if (!myProject.isModified())
				return true;
			DialogResult dr = MessageBox.Show(Resources.dlgSaveOnClose, Resources.menuSave,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Cancel)
				return false;
			// Yes returns the save's own result, so a failing or canceled save keeps the old
			// project, or the window open when closing.
			if (dr == DialogResult.Yes)
				return saveProject();
			return true;
		}

		private bool saveProject() {
			// Without a directory the project was never saved, so the path is asked for; canceling
			// returns false.
			if (myProject.MyDirectory == null)
				return saveProjectAs();
			try {
				myProject.save();
			} catch (Exception ex) {
				// A failed save is reported and returns false, which stops callers like
				// saveOnClosing.
				MessageBox.Show(ex.Message);
				return false;
			}
			// The recent list is reread after each successful save.
			updateRecentProjects();
			return true;
		}

		private bool saveProjectAs() {
			using (SaveFileDialog saveFileDialog = new SaveFileDialog()) {
				saveFileDialog.DefaultExt = "sgf";
				saveFileDialog.AddExtension = true;
				saveFileDialog.Filter = "Struktograf-Projekte (*.sgf)|*.sgf";
				// Proposes the project title as file name.
				saveFileDialog.FileName = myProject.Title + ".sgf";
				if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
					return false;
				saveProjectAs(saveFileDialog.FileName);
				// True once a path is chosen, whatever the outcome of the save that
				// saveProjectAs(string) then runs.
				return true;
			}
		}

		internal void saveProjectAs(string path) {
			path = path.Replace('/', '\\');
			// E.g. C:/work/demo.sgf becomes C:\work\demo.sgf, giving directory C:\work and title
			// demo.
			myProject.MyDirectory = path.Substring(0, path.LastIndexOf('\\'));
			myProject.Title = Path.GetFileNameWithoutExtension(path.Substring(path.LastIndexOf('\\') + 1));
			// The directory is set now, so saveProject saves directly instead of asking again.
			saveProject();
			// Refreshes the caption with the new title.
			updateStructogramView();
		}

		/// <summary>
		/// Lists the projects kept in history.ini beside the executable above the quit item.
		/// </summary>
		private void updateRecentProjects() {
			// Removes the entries of the previous call first, so the list is not doubled.
			foreach (ToolStripItem item in recentProjectItems)
				fileToolStripMenuItem.DropDownItems.Remove(item);
			recentProjectItems.Clear();
			// The folder of the executing assembly's module, not the project folder.
			string configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			// Without history.ini no recent projects are shown.
			if (!File.Exists(configPath + @"\history.ini"))
				return;
			// Entries follow recentProjectsSeparator in file order; with two lines they take the
			// two places after it and a new separator comes third, before Quit.
			int index = fileToolStripMenuItem.DropDownItems.IndexOf(recentProjectsSeparator) + 1;
			foreach (string line in File.ReadAllLines(configPath + @"\history.ini")) {
				ToolStripMenuItem item = new ToolStripMenuItem(line);
				item.Click += new EventHandler(recentProjectItem_Click);
				fileToolStripMenuItem.DropDownItems.Insert(index++, item);
				recentProjectItems.Add(item);
			}
			ToolStripSeparator separator = new ToolStripSeparator();
			fileToolStripMenuItem.DropDownItems.Insert(index, separator);
			recentProjectItems.Add(separator);
		}

		private void recentProjectItem_Click(object sender, EventArgs e) {
			if (saveOnClosing())
				openProject(((ToolStripItem)sender).Text);
		}

		private void newProjectToolStripMenuItem_Click(object sender, EventArgs e) {
			if (saveOnClosing())
				newProject();
		}

		private void openProjectToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!saveOnClosing())
				return;
			using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
				openFileDialog.Filter = "Struktograf-Projekte (*.sgf)|*.sgf";
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					openProject(openFileDialog.FileName);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
			saveProject();
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
			saveProjectAs();
		}

		/// <summary>
		/// Converts a project of the old format into a .sgf file beside it and opens that.
		/// </summary>
		private void updateProjectToolStripMenuItem_Click(object sender, EventArgs e) {
			if (!saveOnClosing())
				return;
			using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
				openFileDialog.Filter = "All Files (*.*)|*.*";
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
					convertProject(openFileDialog.FileName);
			}
		}

		internal void convertProject(string path) {
			path = path.Replace('/', '\\');
			Project.updateProject(path);
			// The converted file is looked for beside the original, with the extension after the
			// last dot replaced, e.g. work\demo.prj gives work\demo.sgf; if it is missing, nothing
			// opens and no message appears.
			string converted = path.Substring(0, path.LastIndexOf('.')) + ".sgf";
			if (File.Exists(converted))
				openProject(converted);
		}

		private void globalVariablesToolStripMenuItem_Click(object sender, EventArgs e) {
			// The project's global variables are passed as both arguments; on OK form.variables
			// replaces them.
			using (VariablesForm form = new VariablesForm(myProject.getGlobalVariables(), myProject.getGlobalVariables())) {
				form.StartPosition = FormStartPosition.CenterParent;
				if (form.ShowDialog(this) == DialogResult.OK)
					myProject.setGlobalVariables(form.variables);
			}
		}

		private void dataTypesToolStripMenuItem_Click(object sender, EventArgs e) {
			// Starts from a new EnumerationType each time, so this command only adds user types.
			using (EnumForm form = new EnumForm(new EnumerationType())) {
				form.StartPosition = FormStartPosition.CenterParent;
				if (form.ShowDialog(this) == DialogResult.OK)
					myProject.addUserType(form.getEnumeration());
			}
		}

		private void findConflictsToolStripMenuItem_Click(object sender, EventArgs e) {
			using (ConflictForm form = new ConflictForm()) {
				form.StartPosition = FormStartPosition.CenterParent;
				// The dialog result is not used here.
				form.ShowDialog(this);
			}
		}
		#endregion

		#region Drucken
		private void printToolStripMenuItem_Click(object sender, EventArgs e) {
			StructogramWindow window = getActiveStructogramWindow();
			if (window == null) {
				MessageBox.Show(Resources.dlgClickBeforePrint);
				return;
			}
			PrintDocument document = new PrintDocument();
			document.DocumentName = window.getStructogram().Title;
			// The active window's handlers draw the pages, so the document is tied to that window.
			document.BeginPrint += new PrintEventHandler(window.printDocument1_BeginPrint);
			document.PrintPage += new PrintPageEventHandler(window.printDocument1_PrintPage);
			// With no installed printer a message is shown and nothing is printed.
			if (PrinterSettings.InstalledPrinters.Count == 0) {
				MessageBox.Show(Resources.dlgPrintingImpossible);
				return;
			}
			using (PrintDialog dialog = new PrintDialog()) {
				dialog.Document = document;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					document.Print();
			}
		}

		/// <summary>
		/// Shows the active diagram on an A4 page (in hundredths of an inch, one-inch margins)
		/// drawn by the diagram window itself, so the preview needs no printer.
		/// </summary>
		private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e) {
			StructogramWindow window = getActiveStructogramWindow();
			if (window == null) {
				MessageBox.Show(Resources.dlgClickBeforePrint);
				return;
			}
			// 827 x 1169 is A4 at 100 per inch; the margin rectangle leaves 100 on each side,
			// since 100 + 627 + 100 = 827 and 100 + 969 + 100 = 1169. No page settings are passed
			// to the handler.
			Bitmap page = new Bitmap(827, 1169);
			Graphics g = Graphics.FromImage(page);
			g.Clear(Color.White);
			window.printDocument1_PrintPage(this, new PrintPageEventArgs(g, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null));
			// Only the drawing surface is released; the bitmap remains as the picture box image.
			g.Dispose();

			Form preview = new Form();
			preview.Text = Resources.menuPrintPreview;
			preview.AutoScroll = true;
			preview.ClientSize = new Size(860, 640);
			preview.StartPosition = FormStartPosition.CenterParent;
			PictureBox pictureBox = new PictureBox();
			pictureBox.Image = page;
			pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			Button closeButton = new Button();
			closeButton.Text = Resources.menuClose;
			// The picture starts below the close button so the button does not cover it.
			pictureBox.Top = closeButton.Height;
			// Both the button and Escape end the dialog through DialogResult.Cancel.
			closeButton.DialogResult = DialogResult.Cancel;
			preview.CancelButton = closeButton;
			preview.Controls.Add(pictureBox);
			preview.Controls.Add(closeButton);
			preview.ShowDialog(this);
			preview.Dispose();
		}
		#endregion

		#region Code
		private void showStructogramCodeToolStripMenuItem_Click(object sender, EventArgs e) {
			StructogramWindow window = getActiveStructogramWindow();
			if (window != null)
				window.createCode(getMyDirectory() + @"\" + @"Code");
		}

		private void createProjectCodeToolStripMenuItem_Click(object sender, EventArgs e) {
			string code = "";
			// The code is built into the string through ref; the editor opens as an MDI child with
			// the project title as file name and the Code subfolder as directory.
			myProject.createCode(ref code);
			CodeEditor editor = new CodeEditor(code);
			editor.setDirectory(getMyDirectory() + @"\" + @"Code");
			editor.setFilename(myProject.Title);
			editor.MdiParent = this;
			editor.Text += ": " + myProject.Title;
			editor.Show();
		}

		/// <summary>
		/// Asks for the folder of the project code; null when the user cancels.
		/// </summary>
		private string selectCodeDirectory() {
			using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
				dialog.Description = Resources.dlgSelectDirectory;
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return null;
				// Turns forward slashes into backslashes, like the other paths here.
				return dialog.SelectedPath.Replace('/', '\\');
			}
		}

		private void saveCodeInSingleFileToolStripMenuItem_Click(object sender, EventArgs e) {
			string directory = selectCodeDirectory();
			if (directory == null)
				return;
			try {
				myProject.saveCodeInSingleFile(directory);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}

		private void saveCodeInMultipleFilesToolStripMenuItem_Click(object sender, EventArgs e) {
			string directory = selectCodeDirectory();
			if (directory == null)
				return;
			try {
				myProject.saveCodeInFiles(directory);
			} catch (Exception ex) {
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region Ansicht und Hilfe
		/// <summary>
		/// Switches every open diagram between code view and normal view.
		/// </summary>
		internal void setCodeView(bool codeView) {
			// Set before redrawing, since the redraw reads the view from the main window.
			isCodeView = codeView;
			foreach (Form f in MdiChildren) {
				if (f is StructogramWindow)
					((StructogramWindow)f).reDraw(false);
			}
		}

		private void codeViewToolStripMenuItem_Click(object sender, EventArgs e) {
			setCodeView(true);
		}

		private void normalViewToolStripMenuItem_Click(object sender, EventArgs e) {
			setCodeView(false);
		}

		private void tipsToolStripMenuItem_Click(object sender, EventArgs e) {
			using (TippsForm form = new TippsForm(1)) {
				form.ShowDialog(this);
			}
		}

		/// <summary>
		/// While a text box is being typed in, the main menu's shortcuts are taken away so the keys
		/// reach the text box; they are given back afterwards.
		/// </summary>
		internal void setTextFocus(bool p) {
			foreach (KeyValuePair<ToolStripMenuItem, Keys> shortcut in shortcuts)
				shortcut.Key.ShortcutKeys = p ? Keys.None : shortcut.Value;
		}
		#endregion

		#region Beenden
		private void quitToolStripMenuItem_Click(object sender, EventArgs e) {
			Close();
		}

		private void mainForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Cancels closing when the user picks Cancel or the chosen save fails.
			if (!saveOnClosing())
				e.Cancel = true;
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// A null handler is used for items that only open a submenu.
		/// </summary>
		private ToolStripMenuItem createMenuItem(string text, EventHandler click) {
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			if (click != null)
				item.Click += click;
			return item;
		}

		/// <summary>
		/// The order in each AddRange array is the order shown in the menu; recentProjectsSeparator
		/// marks where updateRecentProjects inserts entries, just before Quit.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.newProjectToolStripMenuItem = createMenuItem(Resources.menuNewProject, this.newProjectToolStripMenuItem_Click);
			this.openProjectToolStripMenuItem = createMenuItem(Resources.menuOpenProject, this.openProjectToolStripMenuItem_Click);
			this.saveToolStripMenuItem = createMenuItem(Resources.menuSave, this.saveToolStripMenuItem_Click);
			this.saveAsToolStripMenuItem = createMenuItem(Resources.menuSaveAs, this.saveAsToolStripMenuItem_Click);
			this.updateProjectToolStripMenuItem = createMenuItem(Resources.menuUpdateProject, this.updateProjectToolStripMenuItem_Click);
			this.printPreviewToolStripMenuItem = createMenuItem(Resources.menuPrintPreview, this.printPreviewToolStripMenuItem_Click);
			this.printToolStripMenuItem = createMenuItem(Resources.menuPrint, this.printToolStripMenuItem_Click);
			this.recentProjectsSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.quitToolStripMenuItem = createMenuItem(Resources.menuQuit, this.quitToolStripMenuItem_Click);
			this.fileToolStripMenuItem = createMenuItem(Resources.menuFile, null);
			this.newStructogramToolStripMenuItem = createMenuItem(Resources.menuNewStructogram, this.newStructogramToolStripMenuItem_Click);
			this.openStructogramToolStripMenuItem = createMenuItem(Resources.menuOpenStructogram, null);
			this.openStructogramFromFileToolStripMenuItem = createMenuItem(Resources.menuOpenStructogramFromFile, this.openStructogramFromFileToolStripMenuItem_Click);
			this.saveStructogramAsToolStripMenuItem = createMenuItem(Resources.menuSaveStruktogramAs, this.saveStructogramAsToolStripMenuItem_Click);
			this.deleteStructogramToolStripMenuItem = createMenuItem(Resources.menuDeleteStructogram, this.deleteStructogramToolStripMenuItem_Click);
			this.globalVariablesToolStripMenuItem = createMenuItem(Resources.menuGlobalVariables, this.globalVariablesToolStripMenuItem_Click);
			this.dataTypesToolStripMenuItem = createMenuItem(Resources.menuDataTypes, this.dataTypesToolStripMenuItem_Click);
			this.findConflictsToolStripMenuItem = createMenuItem(Resources.menuFindVariableConflicts, this.findConflictsToolStripMenuItem_Click);
			this.projectToolStripMenuItem = createMenuItem(Resources.menuProject, null);
			this.showStructogramCodeToolStripMenuItem = createMenuItem(Resources.menuShowStructogramCode, this.showStructogramCodeToolStripMenuItem_Click);
			this.createProjectCodeToolStripMenuItem = createMenuItem(Resources.menuCreateProjectCode, this.createProjectCodeToolStripMenuItem_Click);
			this.saveCodeInSingleFileToolStripMenuItem = createMenuItem(Resources.menuSaveCodeInSingleFile, this.saveCodeInSingleFileToolStripMenuItem_Click);
			this.saveCodeInMultipleFilesToolStripMenuItem = createMenuItem(Resources.menuSaveCodeInMultipleFiles, this.saveCodeInMultipleFilesToolStripMenuItem_Click);
			this.codeToolStripMenuItem = createMenuItem(Resources.menuCode, null);
			this.codeViewToolStripMenuItem = createMenuItem(Resources.menuCodeView, this.codeViewToolStripMenuItem_Click);
			this.normalViewToolStripMenuItem = createMenuItem(Resources.menuNormalView, this.normalViewToolStripMenuItem_Click);
			this.viewToolStripMenuItem = createMenuItem(Resources.menuView, null);
			this.tipsToolStripMenuItem = createMenuItem("Tipps...", this.tipsToolStripMenuItem_Click);
			this.helpToolStripMenuItem = createMenuItem(Resources.menuHelp, null);
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// fileToolStripMenuItem
			// 
			this.newProjectToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.N;
			this.openProjectToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.O;
			this.saveToolStripMenuItem.Image = Resources.save;
			this.saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
			this.saveAsToolStripMenuItem.Image = Resources.save1;
			this.printToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newProjectToolStripMenuItem,
				this.openProjectToolStripMenuItem,
				this.saveToolStripMenuItem,
				this.saveAsToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(),
				this.updateProjectToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(),
				this.printPreviewToolStripMenuItem,
				this.printToolStripMenuItem,
				this.recentProjectsSeparator,
				this.quitToolStripMenuItem});
			// 
			// projectToolStripMenuItem
			// 
			this.projectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newStructogramToolStripMenuItem,
				this.openStructogramToolStripMenuItem,
				this.openStructogramFromFileToolStripMenuItem,
				this.saveStructogramAsToolStripMenuItem,
				this.deleteStructogramToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(),
				this.globalVariablesToolStripMenuItem,
				this.dataTypesToolStripMenuItem,
				this.findConflictsToolStripMenuItem});
			// 
			// codeToolStripMenuItem
			// 
			this.codeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.showStructogramCodeToolStripMenuItem,
				this.createProjectCodeToolStripMenuItem,
				this.saveCodeInSingleFileToolStripMenuItem,
				this.saveCodeInMultipleFilesToolStripMenuItem});
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.codeViewToolStripMenuItem,
				this.normalViewToolStripMenuItem});
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.Add(this.tipsToolStripMenuItem);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.projectToolStripMenuItem,
				this.codeToolStripMenuItem,
				this.viewToolStripMenuItem,
				this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.TabIndex = 0;
			// 
			// mainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 700);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "mainForm";
			this.Text = "Struktograf";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
