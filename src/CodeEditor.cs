/*
 * Shows generated C code in an editable monospaced text box and writes it to a file. The caller
 * passes the code to the constructor, then sets the folder and base name through setDirectory and
 * setFilename. saveCode and the save button need both to be set, while Save As only offers them as
 * defaults. Both save paths go through writeCode, which turns the box's Windows line ends back
 * into single newlines. The button handlers show any exception's message in a box instead of
 * letting it escape.
 */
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
        /// <summary>
        /// Target folder and base name without extension, which saveCode joins as
        /// directory\filename.c.
        /// </summary>
        private string directory;
        private string filename;

        private ToolStrip toolStrip1;
        private ToolStripButton btnSaveCode;
        private ToolStripButton btnSaveCodeAs;
        private TextBox txtCode;
        private System.ComponentModel.IContainer components;

        public CodeEditor(string code)
        {
            InitializeComponent();
            setText(code);
        }

        /// <summary>
        /// Normalizing to \n first keeps an existing \r\n from turning into \r\r\n: both "a\r\nb"
        /// and "a\nb" end up as "a\r\nb".
        /// </summary>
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
            // Example: directory out and filename main give out\main.c.
            writeCode(directory + "\\" + filename + ".c");
        }

        private void writeCode(string path)
        {
            // Declared outside the try so the finally block can close a writer that was opened
            // even when writing throws; if the constructor throws, writer stays null and nothing
            // is closed.
            StreamWriter writer = null;
            try
            {
                // With false an existing file is replaced, not appended to.
                writer = new StreamWriter(path, false);
                writer.Write(txtCode.Text.Replace("\r\n", "\n"));
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        private void btnSaveCode_Click(object sender, EventArgs e)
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

        private void btnSaveCodeAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "c";
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "C-Dateien (*.c)|*.c|Alle Dateien (*.*)|*.*";
            // The dialog starts in the save folder only when that folder already exists.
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
            saveFileDialog.Dispose();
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
            this.toolStrip1 = new ToolStrip();
            this.btnSaveCode = new ToolStripButton();
            this.btnSaveCodeAs = new ToolStripButton();
            this.txtCode = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.btnSaveCode,
                this.btnSaveCodeAs});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnSaveCode
            // 
            this.btnSaveCode.Image = Properties.Resources.save;
            this.btnSaveCode.Name = "btnSaveCode";
            this.btnSaveCode.Text = Properties.Resources.menuSaveCode;
            this.btnSaveCode.Click += new EventHandler(this.btnSaveCode_Click);
            // 
            // btnSaveCodeAs
            // 
            this.btnSaveCodeAs.Image = Properties.Resources.save1;
            this.btnSaveCodeAs.Name = "btnSaveCodeAs";
            this.btnSaveCodeAs.Text = Properties.Resources.menuSaveCodeAs;
            this.btnSaveCodeAs.Click += new EventHandler(this.btnSaveCodeAs_Click);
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
            this.Controls.Add(this.toolStrip1);
            this.Name = "CodeEditor";
            this.Text = Properties.Resources.dlgCodeEditor;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
