/*
 * Drives the main form through project-level work: saving and reopening a project, texts with
 * ampersands, apostrophes and umlauts, an empty project, converting an old two-level XML project,
 * managing single structograms, global variables and enumeration types. Opening replaces the
 * loaded objects, so round trips are judged by compareTo returning 0 between the object held
 * before saving and the one read back. variable builds an int variable whose meaning and value
 * start empty. withoutMessage wraps a step so that any message box fails the test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Struktograf2.Properties;
using Xunit;

namespace Struktograf2.Tests
{
    /// <summary>
    /// Project files, the structograms of a project, its global variables and types.
    /// </summary>
    public class ProjectTests
    {
        private static Variable variable(string name)
        {
            // Meaning and Value start empty, and tests overwrite them where they matter, as for g
            // below.
            Variable v = new Variable(name, "int", 1, 1);
            v.Meaning = "";
            v.Value = "";
            return v;
        }

        /// <summary>
        /// Runs a step that must not show a message box; one that shows up fails the test.
        /// </summary>
        private static void withoutMessage(System.Action step)
        {
            // The returned timer is what answers message boxes. Disposing it after the step stops
            // it from failing later steps of the same test.
            System.Windows.Forms.Timer error = UI.AnswerMessageBox(text => Assert.Fail(text));
            step();
            error.Dispose();
        }

        [Fact]
        public void SavedProjectOpensAgainEqualAndIsListedAsRecent()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                Structogram first = UI.ActiveStructogram(main);
                Element statement = first.getContent().getElement(0);
                statement.Text = "x setzen";
                statement.Code = "x = 1";
                // Selecting the statement and then adding a loop, an if and a switch puts each of
                // these element kinds into the saved file.
                UI.Click(UI.Control(w, statement));
                UI.Tool(w, Resources.menuTopLoop);
                UI.Tool(w, Resources.menuConditionalStatement);
                UI.Tool(w, Resources.menuSwitchStatement);
                first.getContent().getElement(1).Code = "x > 0";
                first.getContent().addVariable(variable("x"));
                main.getGlobalVariables().Add(variable("g"));
                Structogram second = main.newStructogram("hilfe");
                second.getContent().getElement(0).Text = "zweites";

                string path = Path.Combine(UI.TempDir("save"), "projekt.sgf");
                main.saveProjectAs(path);
                // Saving clears the project's modified flag.
                Assert.False(main.MyProject.isModified());
                // Reopening the file just saved replaces the structograms, so first is no longer
                // the object that getStructogram returns, and equality is checked with compareTo.
                main.openProject(path);

                Assert.NotSame(first, main.getStructogram("main"));
                Assert.Equal(0, first.compareTo(main.getStructogram("main")));
                Assert.Equal(0, second.compareTo(main.getStructogram("hilfe")));
                Assert.Equal("x", main.getStructogram("main").getContent().getVariables().Single().Name);
                Assert.Equal("g", main.getGlobalVariables().Single().Name);
                // The project title comes from the file name without .sgf.
                Assert.Equal("projekt", main.MyProject.Title);
                Assert.Same(main.getStructogram("main"), UI.ActiveStructogram(main));
                // UI.Item must find the saved path, written with backslashes, among the main
                // menu's entries.
                UI.Item(new ToolStrip[] { main.MainMenuStrip }, path.Replace('/', '\\'));
            });
        }

        [Fact]
        public void NamesAndTextsWithQuotesAndAmpersandsAreSavedAndOpenedAgain()
        {
            UI.Run(main =>
            {
                Structogram s = UI.ActiveStructogram(main);
                // These texts carry ampersands, a less-than sign, apostrophes and umlauts, and
                // each must come back unchanged after the round trip.
                s.Title = "Max & Moritz";
                Variable g = variable("g");
                g.Meaning = "Moritz' Zähler < 10 & gerade";
                g.Value = "3";
                main.getGlobalVariables().Add(g);
                EnumerationType farbe = new EnumerationType();
                farbe.Name = "Farbe";
                farbe.Meaning = "rot & grün";
                farbe.addEnumerationElement("ROT", 0);
                main.MyProject.addUserType(farbe);
                StructType punkt = new StructType();
                punkt.Name = "Punkt";
                punkt.Meaning = "x & y";
                punkt.addStructElement(variable("x"), 0);
                main.MyProject.addUserType(punkt);
                UserType zahl = new UserType();
                zahl.Name = "Zahl";
                zahl.Art = Resources.dlgStructure;
                zahl.Meaning = "Moritz' Zahl";
                main.MyProject.addUserType(zahl);
                Variable feld = variable("feld");
                feld.ArrayLength = 10;
                s.getContent().addVariable(feld);
                StructogramWindow w = UI.Window(main);
                UI.Click(UI.Control(w, s.getContent().getElement(0)));
                UI.Tool(w, Resources.menuFunctionCall);
                FunctionCall call = (FunctionCall)s.getContent().getElement(1);
                Argument argument = new Argument(s.getContent());
                // The argument points at the array variable feld and carries its own index
                // expression, so both the link and the index have to survive saving.
                argument.setVariable(feld);
                argument.Index = "i & 1";
                call.getArguments().Add(argument);

                string path = Path.Combine(UI.TempDir("quotes"), "Ein- & Ausgabe.sgf");
                // Either step fails the test if it shows a message box.
                withoutMessage(() => main.saveProjectAs(path));
                withoutMessage(() => main.openProject(path));

                Assert.Equal("Ein- & Ausgabe", main.MyProject.Title);
                // The structogram is found again by its title, ampersand included.
                Structogram loaded = main.getStructogram("Max & Moritz");
                Assert.Equal(0, s.compareTo(loaded));
                Assert.Equal("i & 1", ((FunctionCall)loaded.getContent().getElement(1)).getArguments().Single().Index);
                Assert.Equal(0, g.compareTo(main.getGlobalVariables().Single()));
                // User types come back in the order they were added: the enumeration, the struct,
                // then the plain type.
                Assert.Equal(new[] { "rot & grün", "x & y", "Moritz' Zahl" }, main.MyProject.getUserTypes().Select(t => t.Meaning));
            });
        }

        [Fact]
        public void ProjectWithoutStructogramsIsSavedAndOpenedAgain()
        {
            UI.Run(main =>
            {
                // Yes answers the delete question, so main, the only structogram, is removed and
                // the project has none.
                UI.AnswerMessageBox(text => { }, "YesClick");
                UI.Menu(main, Resources.menuDeleteStructogram);
                string path = Path.Combine(UI.TempDir("empty"), "leer.sgf");
                main.saveProjectAs(path);

                withoutMessage(() => main.openProject(path));
                Assert.Equal("leer", main.MyProject.Title);
                Assert.Empty(main.getStructograms());
            });
        }

        [Fact]
        public void OldProjectIsConvertedAndOpened()
        {
            UI.Run(main =>
            {
                string dir = UI.TempDir("old");
                // The old format is alt.xml, which lists structograms by file name, each stored as
                // Struktogramme/<name>.xml with German element and attribute names.
                Directory.CreateDirectory(Path.Combine(dir, "Struktogramme"));
                File.WriteAllText(Path.Combine(dir, "alt.xml"), "<projekt titel='alt'><struktogramm titel='main' datei='main'/></projekt>");
                File.WriteAllText(Path.Combine(dir, "Struktogramme", "main.xml"),
                    "<struktogramm titel='main' rueckgabetyp='int' code='main'><block text=''>" +
                    "<variable typ='int' name='i' anzahl='1'/>" +
                    "<element type='anweisung'><content type='text'>zaehlen</content><content type='code'>i++</content></element>" +
                    "</block></struktogramm>");

                // Conversion writes alt.sgf beside the old file and loads the converted project.
                main.convertProject(Path.Combine(dir, "alt.xml"));

                Assert.True(File.Exists(Path.Combine(dir, "alt.sgf")));
                Assert.Equal("alt", main.MyProject.Title);
                Structogram s = UI.ActiveStructogram(main);
                // rueckgabetyp becomes ReturnType, and the code content of the anweisung element
                // becomes the element's Code.
                Assert.Equal("int", s.ReturnType);
                Assert.Equal("i++", s.getContent().getElement(0).Code);
                // An old variable has no value, so it is declared without one.
                Assert.Contains("\tint i;", s.createCode(false));
            });
        }

        [Fact]
        public void StructogramsAreCreatedRenamedOpenedSavedDeletedAndOpenedFromFile()
        {
            UI.Run(main =>
            {
                Structogram first = UI.ActiveStructogram(main);
                // The new structogram gets the default name and its own window, which becomes the
                // active window.
                UI.Menu(main, Resources.menuNewStructogram);
                StructogramWindow w = UI.Window(main);
                Structogram s = w.getStructogram();
                Assert.Equal(Resources.txtDefaultName, s.Title);
                Assert.Equal(2, main.getStructograms().Count);

                // edit() shows the title text box. UI.Press on the control ends the edit and
                // applies the title to both the structogram and the window caption.
                w.structogramControl1.edit();
                TextBox title = UI.All<TextBox>(w.structogramControl1).Single(t => t.Name == "txtTitle");
                title.Text = "hilfe";
                UI.Press(w.structogramControl1);
                Assert.Equal("hilfe", s.Title);
                Assert.Equal("hilfe", w.Text);

                // The menu entries named after titles switch to the existing windows without
                // opening new ones, so two MDI children remain.
                UI.Menu(main, "main");
                Assert.Same(first, UI.ActiveStructogram(main));
                UI.Menu(main, "hilfe");
                Assert.Same(w, UI.Window(main));
                Assert.Equal(2, main.MdiChildren.Length);

                string file = Path.Combine(UI.TempDir("xml"), "hilfe.xml");
                s.getContent().getElement(0).Text = "gespeichert";
                // A failed write leaves the structogram modified.
                UI.Click(UI.Control(w, s.getContent().getElement(0)));
                // Adding a statement marks the structogram as modified before the saves are tried.
                UI.Tool(w, Resources.menuStatement);
                // The target lies inside hilfe.xml, which does not exist as a folder, so the write
                // throws an IOException.
                Assert.ThrowsAny<IOException>(() => s.saveAs(Path.Combine(file, "fehlt.xml")));
                Assert.True(s.Modified);
                s.saveAs(file);
                Assert.False(s.Modified);

                // Yes deletes the active structogram hilfe and closes its window, leaving only
                // main's window.
                UI.AnswerMessageBox(text => Assert.Equal(Resources.txtDeleteStructogramQuestion, text), "YesClick");
                UI.Menu(main, Resources.menuDeleteStructogram);
                Assert.Null(main.getStructogram("hilfe"));
                Assert.Single(main.MdiChildren);

                // Opening the single file adds the structogram under its saved title and makes it
                // active again.
                Structogram loaded = main.openStructogramFile(file);
                Assert.Same(loaded, main.getStructogram("hilfe"));
                Assert.Equal(0, s.compareTo(loaded));
                Assert.Same(loaded, UI.ActiveStructogram(main));
            });
        }

        [Fact]
        public void EndingATitleEditByAFocusChangeRenamesAndRebuildsTheDiagram()
        {
            UI.Run(main =>
            {
                StructogramWindow w = UI.Window(main);
                w.structogramControl1.edit();
                UI.All<TextBox>(w.structogramControl1).Single(t => t.Name == "txtTitle").Text = "berechne";

                // The focus moves to the diagram, as a click on it moves it; the program answers again.
                w.structogramControl1.Focus();
                // DoEvents lets the focus-change handling run before the title is checked.
                Application.DoEvents();
                Assert.Equal("berechne", UI.ActiveStructogram(main).Title);
                // Adding a statement afterwards must give the new element a control, which shows
                // that the diagram was rebuilt.
                UI.Click(UI.Control(w, UI.Elements(main)[0]));
                UI.Tool(w, Resources.menuStatement);
                Assert.NotNull(UI.Control(w, UI.Elements(main)[1]));
            });
        }

        [Fact]
        public void GlobalVariablesAreVisibleInEveryStructogram()
        {
            UI.Run(main =>
            {
                // Registered before the menu opens the variables form, this adds zaehler of type
                // int and confirms with OK.
                UI.Answer<VariablesForm>(v => { UI.AddVariable(v, "zaehler", "int"); UI.Button(v, "OK"); });
                UI.Menu(main, Resources.menuGlobalVariables);

                Assert.Equal("zaehler", main.getGlobalVariables().Single().Name);
                Structogram other = main.newStructogram("hilfe");
                // A structogram created after the global was added still lists it among all its
                // variables.
                Assert.Contains(main.getGlobalVariables().Single(), other.getAllVariables());
                string code = "";
                // The project code is written into the string passed by reference, which starts
                // empty.
                main.MyProject.createCode(ref code);
                Assert.Contains("//Globale Variablen\nint zaehler;", code);
            });
        }

        [Fact]
        public void EnumerationTypeIsAddedAndWrittenAsTypedef()
        {
            UI.Run(main =>
            {
                UI.Answer<EnumForm>(f =>
                {
                    f.txtStructName.Text = "Farbe";
                    // Each value is typed into txtName and accepted in turn, so the list holds ROT
                    // and then GRUEN.
                    foreach (string value in new[] { "ROT", "GRUEN" })
                    {
                        f.txtName.Text = value;
                        UI.Button(f, Resources.btnAccept);
                    }
                    UI.Button(f, "OK");
                });
                UI.Menu(main, Resources.menuDataTypes);

                UserType type = main.MyProject.getUserTypes().Single();
                Assert.Equal("Farbe", type.Name);
                // The project code opens in a CodeEditor MDI child whose single text box holds the
                // code.
                UI.Menu(main, Resources.menuCreateProjectCode);
                CodeEditor editor = main.MdiChildren.OfType<CodeEditor>().Single();
                // The enum tag is the type name followed by Tag, and the values are listed in the
                // order they were entered.
                Assert.Contains("typedef enum FarbeTag {ROT, GRUEN} Farbe;", UI.All<TextBox>(editor).Single().Text);
            });
        }
    }
}
