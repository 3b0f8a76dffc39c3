/*
 * Drives a running main form through the UI helper to test function calls. Each test inserts a
 * call into the structogram "main" with insertCall and then works through context menus and
 * dialogs. The answer to each dialog is registered with UI.Answer before the action that opens it.
 * The tests check that a call reaches or creates its target, that the call code dialog keeps an
 * assigned array variable and its indices through editing, copy, paste, save and open, and that
 * missing functions and wrong argument counts show up as conflicts that can be edited from the
 * conflict form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    /// <summary>
    /// Function calls between the structograms of a project and the conflicts they cause.
    /// </summary>
    public class CallTests
    {
        /// <summary>
        /// Clicks the first element of the active window, picks the function call tool and reads
        /// the new call as the second element, so the window must hold exactly one element before
        /// the call is inserted after it.
        /// </summary>
        private static FunctionCall insertCall(mainForm main, string text)
        {
            StructogramWindow w = UI.Window(main);
            UI.Click(UI.Control(w, UI.Elements(main)[0]));
            UI.Tool(w, Resources.menuFunctionCall);
            FunctionCall call = (FunctionCall)UI.Elements(main)[1];
            call.Text = text;
            return call;
        }

        [Fact]
        public void GoingToAMissingFunctionCreatesItAndTheCodeDialogPicksTheTarget()
        {
            // No structogram named "rechne" exists yet, so the context menu must create it, make
            // it the call's target and activate it.
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                FunctionCall call = insertCall(main, "rechne");

                UI.ContextMenu(UI.Control(w, call), Resources.dlgOpenStructByFunctionCall);
                Structogram target = main.getStructogram("rechne");
                Assert.NotNull(target);
                Assert.Same(target, call.Target);
                Assert.Same(target, UI.ActiveStructogram(main));

                // Going from main a second time reuses the existing target and only activates its
                // window, which is why exactly two MDI children remain.
                main.openStructogram("main");
                UI.ContextMenu(UI.Control(w, call), Resources.dlgOpenStructByFunctionCall);
                Assert.Same(target, UI.ActiveStructogram(main));
                Assert.Equal(2, main.MdiChildren.Length);

                main.openStructogram("main");
                // The answer picks the target by name in the code dialog; after OK the call's code
                // is that name, and main's generated code holds the call with an empty argument
                // list.
                UI.Answer<FunctionCallCodeForm>(f =>
                {
                    f.cmbName.SelectedItem = "rechne";
                    UI.Button(f, Resources.btnOK);
                });
                UI.ContextMenu(UI.Control(w, call), Resources.menuEditCode);
                Assert.Equal("rechne", call.Code);
                Assert.Contains("\trechne( );\n", UI.ActiveStructogram(main).createCode(false));

                // A call with a chosen target needs no text to go there.
                call.Text = "";
                UI.ContextMenu(UI.Control(w, call), Resources.dlgOpenStructByFunctionCall);
                Assert.Same(target, UI.ActiveStructogram(main));
            });
        }

        [Fact]
        public void CallDialogKeepsTheAssignedArrayVariableAndItsIndex()
        {
            UI.Run(main =>
            {
                // rechne returns int, so the call can assign its result; the call's text "rechnen"
                // differs from the target name, so the target is set through setTarget and not
                // through the text.
                Structogram rechne = main.newStructogram("rechne");
                rechne.ReturnType = "int";
                main.openStructogram("main");
                FunctionCall call = insertCall(main, "rechnen");
                Variable feld = new Variable("feld", "int", 5, 1);
                // feld is third of four variables, so the dialog has to find it among the others
                // when it fills its list; it is the only one declared with 5 instead of 1 as its
                // first size.
                UI.ActiveStructogram(main).getContent().setVariables(new List<Variable> { new Variable("name", "char", 1, 1), new Variable("n", "int", 1, 1), feld, new Variable("k", "int", 1, 1) });
                call.setTarget(rechne);
                call.AssignedVariable = feld;
                call.ArrayIndex = "2";

                UI.Answer<FunctionCallCodeForm>(f =>
                {
                    Assert.Equal("2", f.cmbIndex1.Text);
                    Assert.True(f.cmbIndex1.Enabled);
                    // Rebuilding the filtered list after the local variables dialog keeps the
                    // variable and its index.
                    UI.Answer<VariablesForm>(v => UI.Button(v, "OK"));
                    UI.Button(f, Resources.dlgLocalVariables);
                    Assert.Same(feld, f.variable);
                    Assert.Equal("2", f.cmbIndex1.Text);
                    UI.Button(f, Resources.btnOK);
                });
                // Opening the code dialog and pressing OK must leave the call's assigned variable
                // and index as they were set.
                UI.ContextMenu(UI.Control(UI.Window(main), call), Resources.menuEditCode);
                Assert.Same(feld, call.AssignedVariable);
                Assert.Equal("2", call.ArrayIndex);
            });
        }

        [Fact]
        public void ACallAssignedToAnArrayElementKeepsBothIndicesInCodeCopyAndFile()
        {
            UI.Run(main =>
            {
                // hilfe returns int and takes one int parameter n, which is what the generated
                // call line expects.
                Structogram helper = main.newStructogram("hilfe");
                helper.ReturnType = "int";
                Parameter p = new Parameter();
                p.setVariable(new Variable("n", "int", 1, 1));
                helper.getParameter().Add(p);
                main.openStructogram("main");
                // a is declared with two sizes above 1, so both index boxes are filled; k is a
                // scalar that serves as the argument.
                Variable a = new Variable("a", "int", 5, 3);
                Variable k = new Variable("k", "int", 1, 1);
                foreach (Variable v in new[] { a, k })
                {
                    v.Meaning = "";
                    v.Value = "";
                    UI.ActiveStructogram(main).getContent().addVariable(v);
                }
                FunctionCall call = insertCall(main, "hilfe");
                UI.Answer<FunctionCallCodeForm>(c =>
                {
                    c.cmbName.SelectedItem = "hilfe";
                    c.setVariable(a);
                    c.cmbIndex1.Text = "i";
                    c.cmbIndex2.Text = "j";
                    UI.Button(c, Resources.btnOK);
                });
                UI.ContextMenu(UI.Control(UI.Window(main), call), Resources.menuEditCode);
                // The argument is built on the call's block and bound to k and to parameter n;
                // with the indices i and j this yields "a[i][j] = hilfe( k);".
                Argument argument = new Argument(call.getBlock());
                argument.setVariable(k);
                argument.ParameterName = "n";
                call.getArguments().Add(argument);
                Assert.Contains("\ta[i][j] = hilfe( k);\n", UI.ActiveStructogram(main).createCode(false));

                // A pasted copy keeps the indices and the argument, and so does the saved and opened project.
                UI.ContextMenu(UI.Control(UI.Window(main), call), Resources.menuCopy);
                UI.ContextMenu(UI.Control(UI.Window(main), call), Resources.menuPaste);
                // After copy and paste the line appears twice, once from the original and once
                // from the copy.
                Assert.Equal(2, Regex.Matches(UI.ActiveStructogram(main).createCode(false), @"\ta\[i\]\[j\] = hilfe\( k\);\n").Count);
                string path = Path.Combine(UI.TempDir("call"), "projekt.sgf");
                // Saving and reopening must keep both lines, so the indices and the argument have
                // to be written to the file and read back.
                main.saveProjectAs(path);
                main.openProject(path);
                Assert.Equal(2, Regex.Matches(UI.ActiveStructogram(main).createCode(false), @"\ta\[i\]\[j\] = hilfe\( k\);\n").Count);
            });
        }

        [Fact]
        public void ConflictsOfMissingFunctionsAndArgumentCountsAreListedAndEdited()
        {
            UI.Run(main =>
            {
                // No structogram named "fehlt" exists, so this call should give a
                // FunctionCallConflict with txtFuncNotExists.
                FunctionCall missing = insertCall(main, "fehlt");
                missing.Code = "fehlt";
                Structogram helper = main.newStructogram("hilfe");
                Parameter p = new Parameter();
                p.setVariable(new Variable("n", "int", 1, 1));
                helper.getParameter().Add(p);
                main.openStructogram("main");
                // This call targets hilfe, which has one parameter, but the call gets no
                // arguments, which should give a ParameterConflict.
                FunctionCall wrongCount = insertCall(main, "Hilfe aufrufen");
                UI.Answer<FunctionCallCodeForm>(c => { c.cmbName.SelectedItem = "hilfe"; UI.Button(c, Resources.btnOK); });
                UI.ContextMenu(UI.Control(UI.Window(main), wrongCount), Resources.menuEditCode);

                // Conflicts are gathered from every structogram; their count is the number of rows
                // the conflict form must list.
                var conflicts = main.getStructograms().SelectMany(s => s.getConflicts()).ToList();
                Assert.Contains(conflicts, c => c is FunctionCallConflict && ((FunctionCallConflict)c).getFunctionCall() == missing
                    && c.Description == Resources.txtFuncNotExists);
                Assert.Contains(conflicts, c => c is ParameterConflict && c.Description == Resources.txtArgCountNotMatchingParams);

                UI.Answer<ConflictForm>(f =>
                {
                    // Single fails unless the form holds exactly one ListView.
                    ListView list = UI.All<ListView>(f).Single();
                    Assert.Equal(conflicts.Count, list.Items.Count);
                    ListViewItem row = list.Items.Cast<ListViewItem>().First(i => i.Tag is FunctionCallConflict);
                    Assert.Equal(Resources.txtFunctionCallConflict, row.SubItems[1].Text);

                    // Editing the call from the list points it at an existing function.
                    UI.Answer<FunctionCallCodeForm>(c => { c.cmbName.SelectedItem = "main"; UI.Button(c, Resources.btnOK); });
                    row.Selected = true;
                    // Double-clicking the selected row opens the call dialog, which is answered
                    // with "main"; once the missing function is fixed, the list shrinks by one.
                    UI.Raise(list, "OnDoubleClick", System.EventArgs.Empty);
                    Assert.Equal(conflicts.Count - 1, list.Items.Count);

                    // The argument dialog of a call lists the parameters of the call's target.
                    UI.Answer<ArgumentForm>(a =>
                    {
                        Assert.Equal("n", UI.All<ListView>(a).Single().Items[0].SubItems[1].Text);
                        UI.Button(a, Resources.dlgCancel);
                    });
                    // The ParameterConflict row opens ArgumentForm for the wrong-count call; that
                    // dialog is cancelled after its first row shows hilfe's parameter n.
                    list.Items.Cast<ListViewItem>().First(i => i.Tag is ParameterConflict).Selected = true;
                    UI.Raise(list, "OnDoubleClick", System.EventArgs.Empty);
                    UI.Button(f, "OK");
                });
                // This menu opens the conflict form answered above; afterwards the edited call's
                // code is "main".
                UI.Menu(main, Resources.menuFindVariableConflicts);
                Assert.Equal("main", missing.Code);
            });
        }
    }
}
