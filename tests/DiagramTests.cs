/*
 * Drives a main form through the shared UI helpers, each test wrapped in UI.Run. It checks the
 * element list, the selection in Structogram.activeElements, the labels and the generated code.
 * Helpers at the top build common states: selecting the structogram itself, leaving exactly one
 * element selected through a range click, and appending named statements. Selection and the clip
 * list are static members of Structogram, so tests depend on the order of their steps. The
 * multiple-select button is pressed once before and once after each range click. A drag is
 * simulated by filling the clip list and raising OnDragDrop at a screen Y near the top or bottom
 * edge of the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    /// <summary>
    /// Drawing, selecting, editing and restructuring a diagram in its window.
    /// </summary>
    public class DiagramTests
    {
        /// <summary>
        /// Selects the structogram itself, so new elements are appended to its main block.
        /// </summary>
        private static void selectStructogram(StructogramWindow w)
        {
            // getElement(0) assumes the main block holds at least one element. That element is
            // clicked before OnClick is raised on the diagram control, and the diagram control's
            // click is what leaves the structogram selected.
            UI.Click(UI.Control(w, w.getStructogram().getContent().getElement(0)));
            UI.Raise(w.structogramControl1, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// A range click (multiple-select button) on the element selects just it, as it does once
        /// the selected elements are out of its block.
        /// </summary>
        private static void selectRange(StructogramWindow w, Element e)
        {
            // With the button pressed, the click selects from the current selection to e. When
            // nothing in e's block is selected, that range is e alone.
            UI.Tool(w, "Mehrfach Auswählen");
            UI.Click(UI.Control(w, e));
            UI.Tool(w, "Mehrfach Auswählen");
            // Fails at once if the range reached other elements, so every later step starts from
            // exactly one selected element.
            Assert.Equal(new[] { e }, Structogram.activeElements);
        }

        /// <summary>
        /// Gives the element already in the diagram the first text and appends one statement for
        /// each further text, so the list follows the order of texts. An empty texts throws at
        /// texts[0]. The list is taken before the loop but is indexed at elements[i] after each
        /// insert, so it must be the block's live list. Callers rely on this when they check e
        /// after cuts and pastes.
        /// </summary>
        private static List<Element> appendStatements(mainForm main, params string[] texts)
        {
            StructogramWindow w = UI.Window(main);
            List<Element> elements = UI.Elements(main);
            elements[0].Text = texts[0];
            for (int i = 1; i < texts.Length; i++)
            {
                // Selecting the structogram puts each new statement at the end of the main block.
                selectStructogram(w);
                UI.Tool(w, Resources.menuStatement);
                elements[i].Text = texts[i];
            }
            // Texts are assigned straight to the model, so one redraw at the end makes the
            // controls show them before callers look the controls up.
            w.reDraw(false);
            return elements;
        }

        [Fact]
        public void ToolbarClickInsertsEveryKindAfterTheSelectionAndDrawsIt()
        {
            // Appends one element of each toolbar kind. It then checks their types in order, that
            // every control is at least as tall as its positive minimum height, and that the tops
            // strictly increase.
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                string[] buttons = { Resources.menuStatement, Resources.menuConditionalStatement, Resources.menuSwitchStatement,
                    Resources.menuTopLoop, Resources.menuBottomLoop, "Zählschleife", Resources.menuFunctionCall };
                foreach (string button in buttons)
                {
                    selectStructogram(w);
                    UI.Tool(w, button);
                }

                // There are eight kinds for seven buttons because the first Statement is the one a
                // new diagram already holds. Each button's element follows in the order the
                // buttons were pressed.
                Type[] kinds = { typeof(Statement), typeof(Statement), typeof(ConditionalStatement), typeof(SwitchStatement),
                    typeof(TopControlledLoop), typeof(BottomControlledLoop), typeof(ForLoop), typeof(FunctionCall) };
                List<Element> elements = UI.Elements(main);
                Assert.Equal(kinds, elements.Select(e => e.GetType()));
                // Starting at int.MinValue lets the first control pass with any Top; each later
                // control must sit strictly lower than the one before it.
                int top = int.MinValue;
                foreach (Element e in elements)
                {
                    ElementControl c = UI.Control(w, e);
                    Assert.True(c.Height >= c.MinimumHeight && c.MinimumHeight > 0);
                    Assert.True(c.Top > top);
                    top = c.Top;
                }

                // A click on an element inserts behind it, not at the end.
                UI.Click(UI.Control(w, elements[0]));
                // With elements[0] clicked, the new loop lands at index 1, ahead of the seven
                // appended elements.
                UI.Tool(w, Resources.menuTopLoop);
                Assert.IsType<TopControlledLoop>(UI.Elements(main)[1]);
            });
        }

        [Fact]
        public void ToolbarDragDropsTheNewElementAboveOrBelowTheTarget()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element first = UI.Elements(main)[0];

                // What the toolbar button hands to the drag, dropped on the lower half.
                Structogram.clipList.Clear();
                // The clip list carries the dropped element, as the toolbar button would fill it.
                // It is cleared first so that only this one element is dropped.
                Structogram.clipList.Add(new ConditionalStatement(null));
                ElementControl target = UI.Control(w, first);
                // The point (1, Height - 2) lies two pixels above the target's bottom edge and is
                // converted to screen Y. That counts as the lower half, so the new element goes
                // after first.
                UI.Raise(target, "OnDragDrop", new DragEventArgs(null, 0, 0, target.PointToScreen(new System.Drawing.Point(1, target.Height - 2)).Y, DragDropEffects.All, DragDropEffects.Move));
                Assert.IsType<ConditionalStatement>(UI.Elements(main)[1]);

                Structogram.clipList.Clear();
                Structogram.clipList.Add(new ForLoop(null));
                target = UI.Control(w, first);
                // A point two pixels below the top edge is the upper half, so the ForLoop goes
                // before first, which moves to index 1.
                UI.Raise(target, "OnDragDrop", new DragEventArgs(null, 0, 0, target.PointToScreen(new System.Drawing.Point(1, 2)).Y, DragDropEffects.All, DragDropEffects.Move));
                Assert.IsType<ForLoop>(UI.Elements(main)[0]);
                Assert.Same(first, UI.Elements(main)[1]);
            });
        }

        [Fact]
        public void ClickSelectsAndMultipleSelectButtonSelectsARange()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                // Four statements a to d; e stays in step with the block.
                List<Element> e = appendStatements(main, "a", "b", "c", "d");

                UI.Click(UI.Control(w, e[1]));
                Assert.Equal(new[] { e[1] }, Structogram.activeElements);
                Assert.True(UI.Control(w, e[1]).isActive());

                // Pressing the button before clicking e[3] extends the selection from e[1],
                // selecting all three elements in block order. The second press comes after the
                // click, as it does in selectRange.
                UI.Tool(w, "Mehrfach Auswählen");
                UI.Click(UI.Control(w, e[3]));
                Assert.Equal(new[] { e[1], e[2], e[3] }, Structogram.activeElements);
                UI.Tool(w, "Mehrfach Auswählen");

                // A left click on the window at (700, 500), away from the elements, clears the
                // selection.
                UI.Raise(w, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 700, 500, 0));
                Assert.Empty(Structogram.activeElements);
            });
        }

        [Fact]
        public void EveryStructogramWindowShowsItsWholeToolbarAndRestoresToAVisibleSize()
        {
            UI.Run(main =>
            {
                // Opening a second structogram makes the loop check the toolbar layout in more
                // than one window.
                main.newStructogram("hilfe");
                main.openStructogram("main");
                foreach (StructogramWindow w in main.MdiChildren)
                {
                    // The multiple-select item locates the toolstrip. That strip must sit at the
                    // top of a parent exactly as tall as itself.
                    ToolStrip tools = UI.Item(UI.All<ToolStrip>(w), "Mehrfach Auswählen").Owner;
                    Assert.Equal(0, tools.Top);
                    Assert.Equal(tools.Height, tools.Parent.Height);
                }
                StructogramWindow window = UI.Window(main);
                // DoEvents lets the restored layout run before Height is read. The window must
                // then be taller than 200 pixels.
                window.WindowState = FormWindowState.Normal;
                Application.DoEvents();
                Assert.True(window.Height > 200);
            });
        }

        [Fact]
        public void TypingALetterEditsTheSelectedStatementInPlace()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element statement = UI.Elements(main)[0];
                UI.Click(UI.Control(w, statement));

                // A KeyUp of X on the window with a statement selected opens that statement's text
                // box, seeded with the lowercase letter.
                UI.Raise(w, "OnKeyUp", new KeyEventArgs(Keys.X));
                MyTextBox box = UI.All<MyTextBox>(UI.Control(w, statement)).Single();
                Assert.True(box.Visible);
                Assert.Equal("x", box.Text);
                box.AppendText(" = 1");
                // Typing in the box leaves the diagram alone.
                UI.Raise(w, "OnKeyUp", new KeyEventArgs(Keys.Y));
                Assert.Equal("x = 1", box.Text);

                // A click on the diagram ends the edit.
                UI.Press(w.structogramControl1);
                Assert.Equal("x = 1", statement.Text);
                Assert.Contains("// x = 1", UI.ActiveStructogram(main).createCode(false));
                Assert.Equal("x = 1", UI.All<Label>(UI.Control(w, statement)).Single().Text);
            });
        }

        [Fact]
        public void EndingATextEditByAFocusChangeRebuildsTheDiagram()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element statement = UI.Elements(main)[0];
                UI.Click(UI.Control(w, statement));
                UI.Raise(w, "OnKeyUp", new KeyEventArgs(Keys.E));
                UI.All<MyTextBox>(UI.Control(w, statement)).Single().AppendText("ingabe lesen");

                // The focus moves to the diagram, as a click on it moves it.
                w.structogramControl1.Focus();
                Application.DoEvents();
                Label label = UI.All<Label>(UI.Control(w, statement)).Single();
                // The rebuilt label must be at least as wide as the longer text needs.
                Assert.True(label.Width >= label.PreferredWidth);
                // An insert through the toolbar then gets a control for its new element, which
                // shows the diagram was rebuilt.
                UI.Tool(w, Resources.menuStatement);
                Assert.NotNull(UI.Control(w, UI.Elements(main)[1]));
            });
        }

        [Fact]
        public void ConditionTextIsEditedInItsDialogAndKeptOnCancel()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuConditionalStatement);
                Element condition = UI.Elements(main)[1];

                // The answer is set up before the action that opens the dialog. The dialog must
                // open with "a" from the typed key, and OK stores the new text.
                UI.Answer<frmTextEdit>(f => { Assert.Equal("a", f.getText()); f.setText("a > 0"); UI.Button(f, Resources.btnOK); });
                UI.Click(UI.Control(w, condition));
                // For a condition, the typed letter leads to the dialog instead of an inline box.
                UI.Raise(w, "OnKeyUp", new KeyEventArgs(Keys.A));
                Assert.Equal("a > 0", condition.Text);

                // Cancel after changing the text leaves the condition as OK left it.
                UI.Answer<frmTextEdit>(f => { f.setText("b"); UI.Button(f, Resources.btnCancel); });
                UI.ContextMenu(UI.Control(w, condition), Resources.menuEditText);
                Assert.Equal("a > 0", condition.Text);
            });
        }

        [Fact]
        public void ContextMenuCopiesPastesCutsDeletesAndSurroundsWithLoops()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                List<Element> e = appendStatements(main, "a", "b", "c");

                UI.ContextMenu(UI.Control(w, e[0]), Resources.menuCopy);
                // Paste after e[2] appends a copy of a that is a separate object from e[0].
                UI.ContextMenu(UI.Control(w, e[2]), Resources.menuPaste);
                Assert.Equal(new[] { "a", "b", "c", "a" }, e.Select(x => x.Text));
                Assert.NotSame(e[0], e[3]);

                // The block's own menu pastes at its end, a new copy each time.
                UI.ContextMenu(UI.ActiveStructogram(main).getContent().getBlockControl(), Resources.menuPaste);
                UI.ContextMenu(UI.ActiveStructogram(main).getContent().getBlockControl(), Resources.menuPaste);
                Assert.Equal(new[] { "a", "b", "c", "a", "a", "a" }, e.Select(x => x.Text));
                Assert.Equal(6, e.Distinct().Count());
                // Deleting e[5] first keeps e[4] at its index. The third delete follows a click
                // that selects e[3].
                UI.ContextMenu(UI.Control(w, e[5]), Resources.menuDelete);
                UI.ContextMenu(UI.Control(w, e[4]), Resources.menuDelete);
                UI.Click(UI.Control(w, e[3]));
                UI.ContextMenu(UI.Control(w, e[3]), Resources.menuDelete);
                Assert.Equal(new[] { "a", "b", "c" }, e.Select(x => x.Text));
                // Each selectRange between steps checks that exactly one element is selected and
                // leaves it that way.
                selectRange(w, e[2]);

                UI.Click(UI.Control(w, e[1]));
                // Cutting b leaves a, c; pasting after c then restores b at the end.
                UI.ContextMenu(UI.Control(w, e[1]), Resources.menuCut);
                Assert.Equal(new[] { "a", "c" }, e.Select(x => x.Text));
                selectRange(w, e[1]);
                UI.ContextMenu(UI.Control(w, e[1]), Resources.menuPaste);
                Assert.Equal(new[] { "a", "c", "b" }, e.Select(x => x.Text));

                // A cut takes the whole selected range, and paste puts back only what was cut.
                UI.Click(UI.Control(w, e[1]));
                UI.Tool(w, "Mehrfach Auswählen");
                UI.Click(UI.Control(w, e[2]));
                UI.Tool(w, "Mehrfach Auswählen");
                UI.ContextMenu(UI.Control(w, e[2]), Resources.menuCut);
                Assert.Equal(new[] { "a" }, e.Select(x => x.Text));
                UI.ContextMenu(UI.Control(w, e[0]), Resources.menuPaste);
                Assert.Equal(new[] { "a", "c", "b" }, e.Select(x => x.Text));

                // The structogram itself is neither copied nor cut; the clip stays as it was.
                selectStructogram(w);
                UI.Tool(w, Resources.menuCopy);
                UI.Tool(w, Resources.menuCut);
                UI.Click(UI.Control(w, e[2]));
                UI.Tool(w, Resources.menuPaste);
                Assert.Equal(new[] { "a", "c", "b", "c", "b" }, e.Select(x => x.Text));

                // Toolbar delete and cut take the selected element; the context menu cuts an unselected one.
                UI.Tool(w, Resources.menuDelete);
                selectRange(w, e[2]);
                UI.Tool(w, Resources.menuCut);
                selectRange(w, e[1]);
                UI.ContextMenu(UI.Control(w, e[2]), Resources.menuCut);
                Assert.Equal(new[] { "a", "c" }, e.Select(x => x.Text));
                selectRange(w, e[0]);

                UI.Click(UI.Control(w, e[0]));
                // The bottom loop replaces a at index 0 and holds a as its only body element.
                UI.ContextMenu(UI.Control(w, e[0]), Resources.menuSurroundByBottomLoop);
                BottomControlledLoop loop = Assert.IsType<BottomControlledLoop>(e[0]);
                Assert.Equal("a", loop.getContent().getElements().Single().Text);

                UI.Click(UI.Control(w, e[1]));
                UI.ContextMenu(UI.Control(w, e[1]), Resources.menuSurroundByTopLoop);
                Assert.IsType<TopControlledLoop>(e[1]);
            });
        }

        [Fact]
        public void DraggingASelectedElementMovesItOrCopiesItWithShift()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                List<Element> e = appendStatements(main, "a", "b", "c");
                Element a = e[0];

                UI.Click(UI.Control(w, a));
                // A move drop on the lower part of c puts a after it.
                drop(w, a, e[2], false, true);
                Assert.Equal(new[] { "b", "c", "a" }, e.Select(x => x.Text));

                UI.Click(UI.Control(w, a));
                // A shift drop above the first element copies. A new a goes first, and the
                // original object a stays at the end.
                drop(w, a, e[0], true, false);
                Assert.Equal(new[] { "a", "b", "c", "a" }, e.Select(x => x.Text));
                Assert.Same(a, e[3]);
            });
        }

        /// <summary>
        /// What a drag of the selected source and its drop on the target hand to the program.
        /// </summary>
        private static void drop(StructogramWindow w, Element source, Element target, bool shift, bool below)
        {
            // Puts the source in the clip list as a drag would. It then raises OnDragDrop two
            // pixels inside the bottom or top edge of the target. With shift, it passes key state
            // 4 and a Copy effect; otherwise it passes 0 and Move.
            source.addToClipList();
            ElementControl c = UI.Control(w, target);
            int y = c.PointToScreen(new System.Drawing.Point(1, below ? c.Height - 2 : 2)).Y;
            UI.Raise(c, "OnDragDrop", new DragEventArgs(null, shift ? 4 : 0, 0, y, DragDropEffects.All, shift ? DragDropEffects.Copy : DragDropEffects.Move));
        }

        [Fact]
        public void AnElementIsNotDroppedIntoItsOwnBranch()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuTopLoop);
                TopControlledLoop loop = (TopControlledLoop)UI.Elements(main)[1];
                Element inner = loop.getContent().getElements()[0];

                string message = null;
                // Captures the message box text so the refusal can be checked.
                UI.AnswerMessageBox(text => message = text);
                UI.Click(UI.Control(w, loop));
                // Dropping the loop after its own body element must be refused with the
                // source-contains-target message, leaving both where they were.
                drop(w, loop, inner, false, true);

                Assert.Equal(Resources.txtSourceBlockContainsTargetBlock, message);
                Assert.Same(loop, UI.Elements(main)[1]);
                Assert.Same(inner, loop.getContent().getElements().Single());

                // Nor together with the element before it, when the loop is not the first one dragged.
                message = null;
                UI.AnswerMessageBox(text => message = text);
                // Selecting from the first statement to the loop makes the loop the second element
                // of the dragged range.
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, "Mehrfach Auswählen");
                UI.Click(UI.Control(w, loop));
                UI.Tool(w, "Mehrfach Auswählen");
                drop(w, loop, inner, false, true);

                Assert.Equal(Resources.txtSourceBlockContainsTargetBlock, message);
                Assert.Equal(2, UI.Elements(main).Count);
                Assert.Same(inner, loop.getContent().getElements().Single());

                // Nor onto the loop's body block.
                message = null;
                UI.AnswerMessageBox(text => message = text);
                loop.addToClipList();
                // The inner control's parent is raised at Y 0, which drops on the body block
                // instead of on an element.
                UI.Raise(UI.Control(w, inner).Parent, "OnDragDrop", new DragEventArgs(null, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));

                Assert.Equal(Resources.txtSourceBlockContainsTargetBlock, message);
                Assert.Equal(2, UI.Elements(main).Count);
                Assert.Same(inner, loop.getContent().getElements().Single());
            });
        }

        [Fact]
        public void LoopKindChangesAndLoopIsRemovedAndUndoRedoRestore()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuTopLoop);

                UI.Click(UI.Control(w, UI.Elements(main)[1]));
                // The top loop at index 1 becomes a bottom loop.
                UI.ContextMenu(UI.Control(w, UI.Elements(main)[1]), Resources.menuChangeToBottomLoop);
                BottomControlledLoop loop = Assert.IsType<BottomControlledLoop>(UI.Elements(main)[1]);
                selectRange(w, UI.Elements(main)[0]);

                UI.Click(UI.Control(w, loop));
                // Removing the loop puts its single body statement in its place, which leaves two
                // statements.
                UI.ContextMenu(UI.Control(w, loop), Resources.menuRemoveLoop);
                Assert.Equal(new[] { typeof(Statement), typeof(Statement) }, UI.Elements(main).Select(x => x.GetType()));
                selectRange(w, UI.Elements(main)[0]);

                // Undo brings the bottom loop back; redo through the main menu removes it again.
                UI.Tool(w, Resources.menuUndo);
                Assert.IsType<BottomControlledLoop>(UI.Elements(main)[1]);
                UI.Menu(main, Resources.menuReDo);
                Assert.Equal(2, UI.Elements(main).Count);
                Assert.IsType<Statement>(UI.Elements(main)[1]);
            });
        }

        [Fact]
        public void TypingAfterTheSelectedElementWasDeletedDoesNothing()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuStatement);
                UI.Click(UI.Control(w, UI.Elements(main)[1]));
                UI.ContextMenu(UI.Control(w, UI.Elements(main)[1]), Resources.menuDelete);

                // With the selected element gone, a key opens no edit, and the remaining
                // statement's text stays empty.
                UI.Raise(w, "OnKeyUp", new KeyEventArgs(Keys.X));
                Assert.Equal("", UI.Elements(main).Single().Text);
            });
        }

        [Fact]
        public void UndoAfterAnUndoAndAnEditRestoresTheStateBeforeTheEdit()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuTopLoop);
                // The undone top loop is followed by a new bottom loop. The next undo must return
                // to the lone statement from before that insert, not to the top loop.
                UI.Tool(w, Resources.menuUndo);
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuBottomLoop);
                Assert.IsType<BottomControlledLoop>(UI.Elements(main)[1]);

                UI.Tool(w, Resources.menuUndo);
                Assert.IsType<Statement>(UI.Elements(main).Single());
            });
        }

        [Fact]
        public void CodeViewShowsTheCodeOfEveryElement()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Element statement = UI.Elements(main)[0];
                statement.Text = "Zähler erhöhen";
                statement.Code = "i++";
                UI.Click(UI.Control(w, statement));
                UI.Tool(w, Resources.menuTopLoop);
                UI.Elements(main)[1].Code = "i < 10";

                // Code view shows code in the labels: a statement shows its Code, the loop header
                // is built as "while( " plus the code plus ")", and the diagram control shows the
                // "void main()" header.
                UI.Menu(main, Resources.menuCodeView);
                Assert.True(main.IsCodeView);
                Assert.Equal("i++", UI.All<Label>(UI.Control(w, statement)).Single().Text);
                Assert.Contains("while( i < 10)", UI.All<Label>(UI.Control(w, UI.Elements(main)[1])).Select(l => l.Text));
                Assert.Contains("void main()", UI.All<Label>(w.structogramControl1).Select(l => l.Text));

                UI.Menu(main, Resources.menuNormalView);
                Assert.Equal("Zähler erhöhen", UI.All<Label>(UI.Control(w, statement)).Single().Text);
            });
        }
    }
}
