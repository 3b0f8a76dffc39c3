/*
 * Exercises the code dialogs by answering each modal form through UI.Answer, set up before the
 * menu or button action that opens it. It then checks element Code, variable lists and the text of
 * createCode. Nested answers handle a dialog opened from inside another. The last test saves the
 * project to a temporary folder and opens the code window. It checks that the window follows model
 * changes and that saving writes the createCode(true) output to a file under a Code folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    /// <summary>
    /// The code dialogs of the elements, the function header dialog and the code window.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void StatementCodeEditedInItsDialogReachesTheGeneratedCode()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element statement = UI.Elements(main)[0];
                statement.Text = "erhöhen";

                UI.Answer<TextCodeForm>(f =>
                {
                    f.txtCode.Text = "i = i + 1";
                    f.txtCode.SelectionStart = f.txtCode.Text.Length;
                    UI.Button(f, f.btnInsertComment.Text);
                    UI.Button(f, Resources.btnOK);
                });
                UI.ContextMenu(UI.Control(w, statement), Resources.menuEditCode);

                Assert.Equal("i = i + 1/* erhöhen */", statement.Code);
                // The generated lines hold the element text as a // comment, then the code with
                // its inline comment and a semicolon, each indented by a tab.
                Assert.Contains("\t// erhöhen\n\ti = i + 1/* erhöhen */;\n", UI.ActiveStructogram(main).createCode(false));
            });
        }

        [Fact]
        public void LocalVariablesAreEditedFromTheCodeDialogAndOfferedForInsertion()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element statement = UI.Elements(main)[0];

                UI.Answer<TextCodeForm>(f =>
                {
                    // The variables dialog is answered inside the code dialog's handler because
                    // that dialog's local-variables button opens it. The paste button then puts
                    // the new name into the code box.
                    UI.Answer<VariablesForm>(v => { UI.AddVariable(v, "summe", "int"); UI.Button(v, "OK"); });
                    UI.Button(f, Resources.dlgLocalVariables);
                    UI.Button(f, Resources.menuPaste);
                    Assert.Equal("summe", f.txtCode.Text);
                    UI.Button(f, Resources.btnOK);
                });
                UI.ContextMenu(UI.Control(w, statement), Resources.menuEditCode);

                // The variable is stored on the structogram's content, declared in the code, and
                // written as the statement.
                Assert.Equal("summe", UI.ActiveStructogram(main).getContent().getVariables().Single().Name);
                string code = UI.ActiveStructogram(main).createCode(false);
                Assert.Contains("\tint summe", code);
                Assert.Contains("\tsumme;\n", code);
            });
        }

        [Fact]
        public void VariablesDialogRefusesCountsThatAreNoNumbers()
        {
            UI.Run(main =>
            {
                UI.Answer<VariablesForm>(v =>
                {
                    TextBox count = UI.All<TextBox>(v).Single(t => t.Name == "txtCount");
                    TextBox count2 = UI.All<TextBox>(v).Single(t => t.Name == "txtCount2");
                    // Neither a non-numeric count nor an empty one is accepted. The explanation
                    // box appears and nothing is added to the list or to variables.
                    count.Text = "zwei";
                    count.Text = "";
                    UI.AnswerMessageBox(text => Assert.Equal(Resources.dlgArrayCountExplanation, text));
                    UI.AddVariable(v, "summe", "int");
                    Assert.Empty(v.variableslist.Items);
                    Assert.Empty(v.variables);

                    count.Text = "1";
                    UI.AddVariable(v, "summe", "int");
                    // A refused count in change mode leaves the variable as it was.
                    v.variableslist.Items[0].Selected = true;
                    UI.Raise(v.variableslist, "OnDoubleClick", System.EventArgs.Empty);
                    v.txtName.Text = "gesamt";
                    count2.Text = "";
                    UI.AnswerMessageBox(text => Assert.Equal(Resources.dlgArrayCountExplanation, text));
                    UI.Button(v, Resources.btnAccept);
                    Assert.Equal("summe", v.variables.Single().Name);
                    count2.Text = "1";
                    UI.Button(v, Resources.btnAccept);
                    UI.Button(v, "OK");
                });
                UI.Menu(main, Resources.menuGlobalVariables);

                Assert.Equal("gesamt", main.getGlobalVariables().Single().Name);
            });
        }

        [Fact]
        public void ForLoopDialogTakesCounterStartAndEndThroughTheSharedOkButton()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                // The global int i is the counter chosen by index 0 below.
                main.getGlobalVariables().Add(new Variable("i", "int", 1, 1));
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, "Zählschleife");
                ForLoop loop = (ForLoop)UI.Elements(main)[1];

                // Without a counter the code has an empty counter name.
                UI.Answer<ForLoopCodeForm>(f => UI.Button(f, Resources.btnOK));
                UI.ContextMenu(UI.Control(w, loop), Resources.menuEditCode);
                Assert.StartsWith(" = ", loop.Code);

                UI.Answer<ForLoopCodeForm>(f =>
                {
                    ComboBox[] boxes = UI.All<ComboBox>(f).ToArray();
                    boxes.Single(c => c.Name == "cmbVariable").SelectedIndex = 0;
                    boxes.Single(c => c.Name == "cmbStart").Text = "0";
                    boxes.Single(c => c.Name == "cmbComparer").Text = "<";
                    boxes.Single(c => c.Name == "cmbEnd").Text = "10";
                    boxes.Single(c => c.Name == "cmbStep").Text = "+";
                    UI.Button(f, Resources.btnOK);
                });
                UI.ContextMenu(UI.Control(w, loop), Resources.menuEditCode);

                // The parts join as counter = start; counter comparer end; and the step + turns
                // into "i ++".
                Assert.Equal("i = 0; i < 10; i ++", loop.Code);
                Assert.Contains("\tfor (i = 0; i < 10; i ++)\n", UI.ActiveStructogram(main).createCode(false));
            });
        }

        [Fact]
        public void FunctionHeaderDialogSetsNameReturnTypeAndParameters()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Menu(main, Resources.menuCodeView);

                UI.Answer<StructogramCodeForm>(f =>
                {
                    Assert.Equal("void", f.cmbReturnType.SelectedItem);
                    f.txtFunctionsname.Text = "summe";
                    f.cmbReturnType.SelectedItem = "int";
                    UI.Answer<VariablesForm>(v => { UI.AddVariable(v, "n", "int"); UI.Button(v, "OK"); });
                    UI.Button(f, Resources.dlgEditParameterList);
                    UI.Button(f, Resources.btnOK);
                });
                // In code view, the diagram control's "Code edit" menu opens the function header
                // dialog.
                UI.ContextMenu(w.structogramControl1, "Code edit");

                Structogram s = UI.ActiveStructogram(main);
                Assert.Equal("n", s.getParameter().Single().Name);
                Assert.StartsWith("int summe( int n)\n", s.createCode(false));
                // The code has a space after the opening parenthesis, while the diagram label has
                // none.
                Assert.Contains("int summe(int n)", UI.All<Label>(UI.Window(main).structogramControl1).Select(l => l.Text));
                // The parameter's variable also counts among all variables of the structogram.
                Assert.Contains(s.getParameter().Single().getVariable(), s.getAllVariables());
            });
        }

        [Fact]
        public void CodeWindowFollowsTheDiagramAndSavesTheCode()
        {
            UI.Run(main =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "struktograf-code");
                Directory.CreateDirectory(dir);
                // Saving gives the project a path; the code file then goes to a Code subfolder
                // named after the structogram.
                main.saveProjectAs(Path.Combine(dir, "code.sgf"));
                StructogramWindow w = UI.Window(main);
                Structogram s = UI.ActiveStructogram(main);
                UI.Click(UI.Control(w, s.getContent().getElements()[0]));

                UI.Menu(main, Resources.menuShowStructogramCode);
                CodeEditor editor = main.MdiChildren.OfType<CodeEditor>().Single();
                TextBox text = UI.All<TextBox>(editor).Single();
                // Line endings are normalised because the text box holds CRLF where createCode
                // uses \n.
                Assert.Equal(s.createCode(true), text.Text.Replace("\r\n", "\n"));
                // The selected statement is written as any other, with no mark.
                Assert.DoesNotContain("@", text.Text);

                s.getContent().getElements()[0].Code = "x = 2";
                // Changing the model and redrawing also refreshes the open code window.
                w.reDraw(false);
                Assert.Contains("x = 2;", text.Text);

                string file = Path.Combine(dir, "Code", "main.c");
                // Deleting the file first makes the later read show that the save wrote it.
                File.Delete(file);
                UI.Item(UI.All<ToolStrip>(editor), Resources.menuSaveCode).PerformClick();
                Assert.Equal(s.createCode(true), File.ReadAllText(file));
            });
        }
    }
}
