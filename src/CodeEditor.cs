using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// Window inside the main window that shows generated C code and saves it as filename.c.
    /// </summary>
    public class CodeEditor : Form
    {
        private string directory;
        private string filename;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveCodeToolStripMenuItem;
        private ToolStripMenuItem saveCodeAsToolStripMenuItem;
        private TextBox txtCode;
        private System.ComponentModel.IContainer components;

        public CodeEditor(string code)
        {
            InitializeComponent();
            setText(code);
        }

        internal void setText(string code)
        {
            // The text box needs Windows line ends to show the lines.
            txtCode.Text = code.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        internal void setDirectory(string dir)
        {
            directory = dir;
        }

        internal void setFilename(string name)
        {
            filename = name;
        }

        /// <summary>
        /// Writes the code to filename.c in the directory, which is created when missing.
        /// </summary>
        internal void saveCode()
        {
            Directory.CreateDirectory(directory);
            writeCode(directory + "\\" + filename + ".c");
        }

        private void writeCode(string path)
        {
            StreamWriter writer = null;
            try
            {
                writer = new StreamWriter(path, false);
                writer.Write(txtCode.Text.Replace("\r\n", "\n"));
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        private void saveCodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                saveCode();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void saveCodeAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "c";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "C-Dateien (*.c)|*.c|Alle Dateien (*.*)|*.*";
            if (Directory.Exists(directory))
                saveFileDialog.InitialDirectory = directory;
            saveFileDialog.FileName = filename + ".c";
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    writeCode(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.saveCodeToolStripMenuItem = new ToolStripMenuItem();
            this.saveCodeAsToolStripMenuItem = new ToolStripMenuItem();
            this.txtCode = new TextBox();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveCodeToolStripMenuItem,
                this.saveCodeAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = Properties.Resources.menuCode;
            // 
            // saveCodeToolStripMenuItem
            // 
            this.saveCodeToolStripMenuItem.Image = Properties.Resources.save;
            this.saveCodeToolStripMenuItem.Name = "saveCodeToolStripMenuItem";
            this.saveCodeToolStripMenuItem.Text = Properties.Resources.menuSaveCode;
            this.saveCodeToolStripMenuItem.Click += new EventHandler(this.saveCodeToolStripMenuItem_Click);
            // 
            // saveCodeAsToolStripMenuItem
            // 
            this.saveCodeAsToolStripMenuItem.Image = Properties.Resources.save1;
            this.saveCodeAsToolStripMenuItem.Name = "saveCodeAsToolStripMenuItem";
            this.saveCodeAsToolStripMenuItem.Text = Properties.Resources.menuSaveCodeAs;
            this.saveCodeAsToolStripMenuItem.Click += new EventHandler(this.saveCodeAsToolStripMenuItem_Click);
            // 
            // txtCode
            // 
            this.txtCode.Dock = DockStyle.Fill;
            this.txtCode.Font = new Font("Courier New", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtCode.Multiline = true;
            this.txtCode.Name = "txtCode";
            this.txtCode.ScrollBars = ScrollBars.Both;
            this.txtCode.WordWrap = false;
            // 
            // CodeEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 450);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.menuStrip1);
            this.Name = "CodeEditor";
            this.Text = Properties.Resources.dlgCodeEditor;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
