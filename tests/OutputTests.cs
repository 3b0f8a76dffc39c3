/*
 * Checks the program's outputs through its main form: C code for a whole project written to one
 * file or to one file per function, the print preview, printing, the diagram copied to the
 * clipboard as a picture, and the tips dialog. saveCallingProject builds a project in which main
 * calls a second structogram, and saves it so that the code writers have a folder and a project
 * name to work from. hasInk judges a rendered page by its dark pixels. Each test runs inside
 * UI.Run, and every dialog handler is registered with UI.Answer before the menu item that opens
 * the dialog is chosen.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    /// <summary>
    /// Project code files, printing, the diagram as a picture and the tips.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// A project whose main calls "quadrat", titled "Quadrat berechnen", saved as prog.sgf.
        /// </summary>
        private static string saveCallingProject(mainForm main)
        {
            // The call goes in at position 1, behind the element at 0, so main's code holds a call
            // to quadrat.
            Block content = UI.ActiveStructogram(main).getContent();
            FunctionCall call = new FunctionCall(content);
            call.Code = "quadrat";
            content.add(call, 1);
            Structogram helper = main.newStructogram("quadrat");
            helper.Title = "Quadrat berechnen";
            helper.ReturnType = "int";
            string dir = UI.TempDir("project-code");
            // The project is saved before any code is written, and the tests then expect prog.c
            // and prog.h, named after prog.sgf.
            main.saveProjectAs(Path.Combine(dir, "prog.sgf"));
            return dir;
        }

        [Fact]
        public void ProjectCodeInOneFileHoldsTypesAndGlobalsBeforeMainAndTheFunctions()
        {
            UI.Run(main =>
            {
                string dir = saveCallingProject(main);
                EnumerationType colour = new EnumerationType();
                colour.Name = "farbe";
                colour.addEnumerationElement("rot", 0);
                main.MyProject.addUserType(colour);
                Variable x = new Variable("x", "int", 1, 1);
                // An empty value gives a declaration without an initialiser, which the expected
                // text shows as "int x;".
                x.Value = "";
                main.MyProject.getGlobalVariables().Add(x);

                main.MyProject.saveCodeInSingleFile(dir.Replace('/', '\\'));
                string single = File.ReadAllText(Path.Combine(dir, "prog.c"));
                // Order in the single file: the three includes, the user types, the globals, the
                // prototype of quadrat, then main. Each type line and each global line ends in an
                // empty // comment.
                Assert.StartsWith("#include <stdio.h>\n#include <stdlib.h>\n#include <string.h>\n\n//Benutzerdefinierte Datentypen\n"
                    + "typedef enum farbeTag {rot} farbe; //\n\n//Globale Variablen\nint x; //\n\n\nint quadrat();\n\nvoid main( )\n", single);
                // The prototype written above lets main call quadrat before quadrat's definition
                // appears.
                Assert.True(single.IndexOf("void main( )") < single.IndexOf("int quadrat( )"));
            });
        }

        [Fact]
        public void ProjectCodeInSeveralFilesIsNamedByFunctionAsTheIncludesAre()
        {
            UI.Run(main =>
            {
                string dir = saveCallingProject(main);

                main.MyProject.saveCodeInFiles(dir.Replace('/', '\\'));
                // The project header is named after the project, and main gets no header of its
                // own.
                Assert.True(File.Exists(Path.Combine(dir, "prog.h")));
                Assert.False(File.Exists(Path.Combine(dir, "main.h")));
                // Each function other than main gets a header that declares it extern and a source
                // file that includes the project header.
                Assert.Equal("extern int quadrat();\n", File.ReadAllText(Path.Combine(dir, "quadrat.h")));
                Assert.StartsWith("#include \"prog.h\"\nint quadrat( )", File.ReadAllText(Path.Combine(dir, "quadrat.c")));
                // main.c includes quadrat.h because main calls quadrat.
                Assert.StartsWith("#include \"prog.h\"\n#include \"quadrat.h\"\n", File.ReadAllText(Path.Combine(dir, "main.c")));
            });
        }

        /// <summary>
        /// Samples every second pixel in both directions and reports whether any has a red channel
        /// below 128, which counts as ink.
        /// </summary>
        private static bool hasInk(Bitmap page)
        {
            for (int x = 0; x < page.Width; x += 2)
                for (int y = 0; y < page.Height; y += 2)
                    if (page.GetPixel(x, y).R < 128)
                        return true;
            return false;
        }

        [Fact]
        public void PreviewShowsThePrintedDiagramAndPrintingWithoutPrinterSaysSo()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                // The first element gets visible text, so the page holds more than frame lines. It
                // is then selected, and a top-controlled loop is added through the toolbar as an
                // undoable step.
                UI.ActiveStructogram(main).getContent().getElement(0).Text = "ausgeben";
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuTopLoop);
                UI.Answer<Form>(f => f.Text == Resources.menuPrintPreview, f =>
                {
                    Assert.True(hasInk((Bitmap)UI.All<PictureBox>(f).Single().Image));
                    UI.Button(f, Resources.menuClose);
                });
                UI.Menu(main, Resources.menuPrintPreview);

                // message captures the text of the box that Print shows, and without a printer
                // that text is dlgPrintingImpossible.
                string message = null;
                UI.AnswerMessageBox(text => message = text);
                UI.Menu(main, Resources.menuPrint);
                Assert.Equal(Resources.dlgPrintingImpossible, message);

                // Clearing first makes ContainsImage prove that the copy itself put the picture
                // there.
                Clipboard.Clear();
                UI.Menu(main, Resources.menuCopyGraphicToClipboard);
                Assert.True(Clipboard.ContainsImage());

                // Printing and the picture leave the undo and redo history as it was.
                UI.Tool(w, Resources.menuUndo);
                // A single undo removes the loop and leaves only the statement, so neither the
                // preview nor printing added a step of its own.
                Assert.IsType<Statement>(UI.Elements(main).Single());
                // Copying again between undo and redo must not drop the redo step, and redo brings
                // the loop back at index 1.
                UI.Menu(main, Resources.menuCopyGraphicToClipboard);
                UI.Menu(main, Resources.menuReDo);
                Assert.IsType<TopControlledLoop>(UI.Elements(main)[1]);
            });
        }

        [Fact]
        public void PreviewKeepsAMultipleChoiceWithDefaultBranchInsideTheFrame()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                // The statement text is wider than the switch, so the diagram's width is set by
                // the statement, and any branch drawn wider would stick out of the frame.
                UI.Elements(main)[0].Text = "eine Anweisung, die breiter als die Auswahl ist";
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuSwitchStatement);
                ((SwitchStatement)UI.Elements(main)[1]).HasDefaultBranch = true;

                UI.Answer<Form>(f => f.Text == Resources.menuPrintPreview, f =>
                {
                    // The frame is drawn from the top left margin corner (100, 100).
                    Bitmap page = (Bitmap)UI.All<PictureBox>(f).Single().Image;
                    int right = 100, bottom = 100, outside = 0;
                    // These loops walk right along row 100 and down column 100 while the pixels
                    // stay dark, so right and bottom end on the last pixel of the frame's top and
                    // left edges.
                    while (page.GetPixel(right + 1, 100).R < 128)
                        right++;
                    while (page.GetPixel(100, bottom + 1).R < 128)
                        bottom++;
                    // Counts dark pixels to the right of the frame, between its top and bottom
                    // edges. For example, if the top edge ends at x 600, the scan starts at column
                    // 601.
                    for (int x = right + 1; x < page.Width; x++)
                        for (int y = 101; y < bottom; y++)
                            if (page.GetPixel(x, y).R < 128)
                                outside++;
                    Assert.Equal(0, outside);
                    UI.Button(f, Resources.menuClose);
                });
                UI.Menu(main, Resources.menuPrintPreview);
            });
        }

        [Fact]
        public void TipsShowOneTipAfterTheOther()
        {
            UI.Run(main =>
            {
                UI.Answer<TippsForm>(f =>
                {
                    // The tips form has a single rich text box whose text starts with the tip's
                    // number.
                    RichTextBox text = UI.All<RichTextBox>(f).Single();
                    Assert.StartsWith("Tipp Nummer 1:", text.Text);
                    UI.Button(f, "nächster Tipp");
                    Assert.StartsWith("Tipp Nummer 2:", text.Text);
                    // The tip body after "..." and one more character must not be empty. If the
                    // marker is missing, IndexOf gives -1 and the check starts at index 3.
                    Assert.NotEqual("", text.Text.Substring(text.Text.IndexOf("...") + 4).Trim());
                    UI.Button(f, "schließen");
                });
                UI.Menu(main, "Tipps...");
            });
        }
    }
}
