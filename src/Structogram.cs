using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace Struktograf2
{
    /// <summary>
    /// Root of one function diagram: owns the main block, the parameter list and the code name, and
    /// carries the selection and clipboard state that all open diagrams share.
    /// </summary>
    public class Structogram : Element
    {
        public static String clipText;

        /// <summary>
        /// Static, so the selection is shared by every open diagram; the last entry is taken as the
        /// insertion anchor and the first entry's block as the target block.
        /// </summary>
        public static List<Element> activeElements = new List<Element>();
        /// <summary>
        /// Holds references to the live elements, not copies; paste copies each entry again, so one
        /// clip can be pasted any number of times.
        /// </summary>
        public static List<Element> clipList = new List<Element>();

        public static bool multipleSelect = false;

        private Block content;
        private String title;
        private string filename;
        private bool modified;
        private string xmlString;
        private StructogramControl structogramcontrol;
        private string returnType;

        private List<Parameter> parameter;
        private List<FunctionCall> functionCalls;
        private List<FunctionCall> callsToThisFunction;



        /// <summary>
        /// The code name starts out equal to the title; returnType starts as "void" and the diagram
        /// counts as unmodified.
        /// </summary>
        public Structogram(String text)
            : base(null)
        {
            content = new Block(0, this);
            parameter = new List<Parameter>();
            functionCalls = new List<FunctionCall>();
            callsToThisFunction = new List<FunctionCall>();
            title = text;
            code = title;
            returnType = "void";
            modified = false;
        }

        public String Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                // The code name only follows the title while it is unset or still "Title"; once it
                // has been edited, renaming the title leaves it alone.
                if(code == null || code == "Title")
                    code = title;
            }
        }

        public String ReturnType
        {
            get
            {
                return returnType;
            }
            set
            {
                returnType = value;
            }
        }

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        public bool Modified
        {
            get
            {
                return modified;
            }
            set
            {
                modified = value;
            }
        }

        public void setContent(Block b)
        {
            content = b;

            // Änderung melden
            modified = true;
        }

        /// <summary>
        /// Hängt ein Element an eine bestimmte Stelle im Struktogramm an
        /// </summary>
        /// <param name="e">Das einzufügende Element</param>
        /// <param name="pos">Die Position im Struktogramm</param>
        public void add(Element e, int pos)
        {
            // in den Hauptblock einfügen
            content.add(e, pos);

            // Änderung melden
            modified = true;
        }

        /// <summary>
        /// Ermittelt die Einfügeposition des neuen Elements und fügt dieses ein
        /// </summary>
        /// <param name="typ">Der Typ des einzufügenden Eulements</param>
        public void insertElement(Elementtyp typ)
        {
            // Voreinstellung: anhängen
            int pos = 0;

            // das neu einzufügende Element
            Element newElement = null;

            // falls ein Element im Struktogramm ausgewählt ist
            if (Structogram.activeElements.Count > 0)
            {
                // letztes ausgewähltes Element bestimmen
                int count = Structogram.activeElements.Count - 1;
                // Position of the last selected element; the new element goes directly after it
                // (pos + 1). With the diagram itself selected, pos is the last index of the main
                // block, so the element is appended.
                Element e = Structogram.activeElements[count];

                // falls es sich um ein Element handelt...
                if (((e is Structogram) == false))
                {
                    // ... Position des ausgewählten Elements bestimmen
                    pos = e.getBlock().getIndex(e);
                }
                else
                {
                    // sonst am Ende des Hauptblocks anfügen
                    pos = ((Structogram)e).getContent().getElementCount() - 1;
                }

                // falls ein Element ausgewählt ist
                if (e != null)
                {
                    // überlieferten Block des ausgewählten Elements holen
                    Block b = e.getBlock();

                    // With the diagram selected, getBlock() does not give the main block, so the
                    // main block is taken explicitly as the target.
                    if ((e is Structogram) == true)
                    {
                        // falls es sich um ein Struktogramm handelt, den Hauptblock des Struktogramms holen
                        b = ((Structogram)e).getContent();
                    }

                    // sofern der Parent-Block des einzuordnenden Elements existiert...
                    if (b != null)
                    {
                        // A type outside these cases leaves newElement null, and that null is
                        // still handed to b.add below.
                        switch (typ)
                        {
                            // ...entsprechend des einzufügenden Elementtyps das
                            // neue Element initialisieren
                            case Elementtyp.eStatement:
                                newElement = new Statement(b);
                                break;
                            case Elementtyp.eConditionalStatement:
                                newElement = new ConditionalStatement(b);
                                break;
                            case Elementtyp.eSwitchStatement:
                                newElement = new SwitchStatement(b);
                                break;
                            case Elementtyp.eTopControlledLoop:
                                newElement = new TopControlledLoop(b);
                                break;
                            case Elementtyp.eBottomControlledLoop:
                                newElement = new BottomControlledLoop(b);
                                break;
                            case Elementtyp.eForLoop:
                                newElement = new ForLoop(b);
                                break;
                            case Elementtyp.eFunctionCall:
                                newElement = new FunctionCall(b);
                                break;
                        }


                    }

                    // Element hinzufügen
                    b.add(newElement, pos + 1);
                }
                else if (((e is Structogram) == true) && ((Structogram)e).getContent().getElementCount() == 0)
                {
                    // ansonsten sofern das aktive Element ein Struktogramm ist und der Hauptblock keine Elemente enthält, ...
                    ((Structogram)e).getContent().add(newElement, 0);
                }

                // Änderung melden
                modified = true;
            }
        }

        /// <summary>
        /// Entfernt das markierte Element
        /// </summary>
        internal void remove()
        {
            // Aktive Elemente holen
            List<Element> l = activeElements;

            // falls mindestens ein Element markiert ist
            if (l.Count > 0)
            {
                // Parent-Block des ersten Elements holen
                Block b = l[0].getBlock();

                // sofern der Parent-Block gefunden wurde...
                if (b != null)
                {
                    // Alle markierten Elemente entfernen
                    foreach (Element e in l)
                    {
                        // All selected elements are removed from the first element's block; every
                        // entry is assumed to sit in that same block.
                        b.remove(e);
                    }
                    activeElements.Clear();

                    // Änderung melden
                    modified = true;
                }
            }
        }

        /// <summary>
        /// Schneidet das markierte Element aus, entfernt es aus dem Struktogramm und legt es in der Zwischenablage ab
        /// </summary>
        public void cut()
        {
            // falls ein Element markiert ist (das Struktogramm selbst wird nicht ausgeschnitten)
            if (Structogram.activeElements.Count > 0 && !(Structogram.activeElements[0] is Structogram))
            {
                // Zwischenablage leeren
                Structogram.clipList.Clear();

                // Alle markierten Elemente durchlaufen
                foreach (Element e in Structogram.activeElements)
                {
                    // Elemente in die Zwischenablge jeden anhängen
                    Structogram.clipList.Add(e);

                    // Element aus dem struktogramm entfernen
                    e.getBlock().remove(e);
                }
                Structogram.activeElements.Clear();
            }
        }

        /// <summary>
        /// Kopiert das ausgewählte Element in die Zwischenablage
        /// </summary>
        public void copyToClipboard()
        {
            // sofern ein Element markiert ist (das Struktogramm selbst wird nicht kopiert)...
            if (Structogram.activeElements.Count > 0 && !(Structogram.activeElements[0] is Structogram))
            {
                // Zwischenablage leeren
                Structogram.clipList.Clear();

                // alle markierten Elemente in die Zwischenablage kopieren
                foreach (Element e in Structogram.activeElements)
                {
                    // Only references are stored, so later edits to the original also show in the
                    // clipboard until paste copies them.
                    Structogram.clipList.Add(e);
                }
            }
        }

        /// <summary>
        /// Fügt die kopierten Elemente wieder ein 
        /// Stellt kopierte Elemente wieder her
        /// </summary>
        public void paste()
        {
            // falls mindestens ein Element in der Zwischenablage abgelegt wurde
            if (Structogram.clipList.Count > 0)
            {
                // Anzahl der markierten Elemente bestimmen
                int n = Structogram.activeElements.Count;

                // falls mindestens ein Element markiert ist
                if (n > 0)
                {
                    // das letzte markierte Element bestimmen
                    Element lastSelectedElement = Structogram.activeElements[n - 1];

                    // Parent-Block des ersten ausgewählten Elements holen
                    Block b = Structogram.activeElements[0].getBlock();
                    // Null when the selection starts with the diagram itself; in that case a paste
                    // is only possible while the main block is empty, and only the first clip
                    // entry is inserted.
                    if (b != null)
                    {
                        // Position des ersten Elements ermitteln, das dem zuletzt ausgewählten Element folgt
                        int i = b.getIndex(lastSelectedElement) + 1;

                        // alle gemerkten Elemente werden in den parent-block an der gefundenen Stelle eingesetzt
                        foreach (Element e in Structogram.clipList)
                        {
                            // gemerktes Element anhängen
                            b.add(e.copy(), i);

                            // Einfügeposition incrementieren
                            i++;
                        }
                    }
                    else if ((lastSelectedElement == this) && (content.getElementCount() == 0))
                    {
                        // ansonsten, sofern das Struktogramm selbst ausgewählt ist und keine Elemente im Hauptblock enthalten sind: einsetzen
                        content.add(Structogram.clipList[0].copy(), 0);

                    }
                }
            }
        }

        #region //Schleifen

        /// <summary>
        /// Wraps the selected elements in a new loop placed at the first selected element's index.
        /// The elements must share one block and are expected in display order.
        /// </summary>
        internal void surroundWithLoop(bool bottomControlled)
        {
            // The diagram itself cannot be wrapped.
            if (activeElements.Count > 0 && !(activeElements[0] is Structogram))
            {
                // A snapshot of the selection, so the loop below works on a fixed list even if the
                // shared selection changes while elements are moved.
                List<Element> selectedElements = new List<Element>();
                foreach (Element element in activeElements)
                {
                    selectedElements.Add(element);
                }
                Block b = selectedElements[0].getBlock();
                int index = b.getIndex(selectedElements[0]);
                Loop newLoop = null;

                if (bottomControlled)
                {
                    newLoop = new BottomControlledLoop(b);

                }
                else
                {
                    newLoop = new TopControlledLoop(b);
                }

                // The new loop comes with default content; it is emptied so that only the selected
                // elements end up inside.
                newLoop.getContent().removeAll();
                // Inserted at the first element's index, which pushes the selected elements back
                // by one; their later removal leaves the loop where the first one stood.
                b.add(newLoop, index);
                int i = 0;
                foreach (Element element in selectedElements)
                {
                    // Added before removing from b; i keeps their relative order inside the loop.
                    newLoop.getContent().add(element, i);
                    b.remove(element);
                    i++;
                }
            }
        }
        #endregion

        /// <summary>
        /// Speichert Struktogramm unter übergebenem Pfad und Namen als XML
        /// </summary>
        /// <param name="name">Pfad und Name der Datei</param>
        public void saveAs(string name)
        {
            // Datenstrom erstellen
            StreamWriter writer = null;

            // Dateiname merken
            this.filename = name;

            // Änderungsstatus merken, da save ihn schon vor dem Schreiben zurücksetzt
            bool wasModified = modified;

            // XML-String aus dem Struktogramm erstellen
            save(ref xmlString);

            // A failed write rethrows to the caller and leaves Modified unchanged; the writer is
            // closed in every case.
            try
            {
                // Strom zum Raus-Schreiben öffnen
                writer = new StreamWriter(this.filename, false);

                // Datei schreiben
                writer.Write(xmlString);

                // Struktogramm als unverändert markieren
                Modified = false;
            }
            catch (Exception e)
            {
                // Änderungsstatus wiederherstellen und Fehler weitergeben
                modified = wasModified;
                throw e;
            }
            finally
            {
                // Datenstrom freigeben
                if (writer != null) writer.Close();
            }
        }


        /// <summary>
        /// Erstellt den XML-String aus dem Struktogramm
        /// </summary>
        /// <param name="xmlString">Übergabeparameter. Der XML-String wird in dieser Variablen abgelegt</param>
        internal override void save(ref string xmlString)
        {
            // Attribute values are single-quoted, so maskXml must escape apostrophes; parse reads
            // these attributes back by the same names.
            xmlString = "<structogram title='";
            xmlString += maskXml(this.title);
            xmlString += "' returnType = '";
            xmlString += maskXml(this.returnType);
            xmlString += "' code = '";
            xmlString += maskXml(this.code);
            xmlString += "'>";

            foreach (Parameter p in parameter)
            {
                p.save(ref xmlString);
            }

            content.save(ref xmlString);
            xmlString += "</structogram>";

            // Building the string clears the modified flag even before anything is written to
            // disk.
            modified = false;
        }


        /// <summary>
        /// Lädt ein Struktrogramm aus dem Speicher
        /// </summary>
        /// <param name="_file">String mit dem Pfad und Namen der zu ladenden Datei</param>
        public void loadFile(String _file)
        {
            // Hauptblock von Inhalt leeren
            content.removeAll();

            // Any error, whether in reading or in parsing, only shows a message box. Because the
            // main block was emptied above, a failed load leaves a diagram with an empty or
            // partial block.
            try
            {
                // gewählte Datei öffnen und lesend an XML-Parser übergeben
                StreamReader reader = new StreamReader(_file);
                // Kept in xmlString, the same field that saving fills.
                xmlString = reader.ReadToEnd();
                reader.Close();

                // XML parsen
                parse(xmlString);

                // Struktogramm als unverändert markieren
                modified = false;
            }
            catch (Exception ex)
            {
                // Fehlermeldung anzeigen
                MessageBox.Show("Die Datei konnte nicht gelesen werden. Fehler: " + ex.Message, "Texteditor");
            }
        }

        /// <summary>
        /// Analysiert einen XML-String und erstellt daraus das Struktogramm
        /// </summary>
        /// <param name="xmlString">der XML-String mit dem Struktogramm</param>
        internal void parse(string xmlString)
        {
            // neues XML-Dokument öffnen
            XmlDocument doc = new XmlDocument();

            // keine externen Ressourcen auflösen
            doc.XmlResolver = null;

            // übergebenen String als XML-Inhalt setzen
            doc.LoadXml(xmlString);

            // erstes Element der Datei holen, dieses muss zwangsläufig das Wurzelelement "structgram" sein
            XmlElement root = doc.DocumentElement;

            // an die eigentliche Parse-Funktion übergeben
            parse(root);
        }


        /// <summary>
        /// Erstellt aus einem übergebenen XML-Element ein Struktogramm
        /// </summary>
        /// <param name="root">Das XML-Element mit dem Struktogrammdaten</param>
        internal override void parse(XmlElement root)
        {
            // Titel des Strukogramms holen
            title = root.GetAttribute("title");
            // A missing attribute yields an empty string, not null; createCode then writes an
            // empty return type as "void".
            code = root.GetAttribute("code");
            returnType = root.GetAttribute("returnType");

            // erstes Kindelement holen
            XmlElement child = (XmlElement)root.FirstChild;

            // Expects at least one child and assumes every child is an element: an empty root or a
            // text or comment node here makes the cast or the Name access throw. Parameters are
            // appended to the existing list and not cleared first.
            do
            {
                // falls es sich um einen Parameter handelt...
                if (child.Name == "parameter")
                {
                    // ...neues Parameter-Objekt erstellen
                    Parameter p = new Parameter();

                    // XML-Daten an diese Funktion übergeben
                    p.parse(child);

                    // Parameter in Parameter-Funktions-Liste eintragen
                    parameter.Add(p);
                }
                else if (child.Name == "block")
                {
                    // XML-Daten in den Hauptblock laden
                    content.parse(child);
                }

                // zum nächsten Kind-Element wechseln
                child = (XmlElement)child.NextSibling;
            }
            while (child != null);	// solange gültige Kind-Elemente gefunden werden, suchen
        }

        /// <summary>
        /// Maskiert XML-Escape-Sequenzen (bzw. HTML-Escape-Sequenzen) um deren
        /// Eigenschaft als Steuerzeichen zu verhindern
        /// </summary>
        /// <param name="TextXml">Text, der nicht als Steuerzeichen interpretiert werden soll</param>
        /// <returns>Übergebener Text mit Maskierung aller XML-Sonderzeichen</returns>
        internal static string maskXml(String TextXml)
        {
            // Null input returns an empty string. Escapes all five XML special characters, for
            // example "a<'b" becomes "a&lt;&apos;b".
            String TextHtml = ""; //neue leere Zeichenkette definieren     

            if (TextXml != null)//eingehende Zeichenkette überprüfen
            {
                foreach (char Zeichen in TextXml) //jedes zeichen der eingehenden Zeichenkette überprüfen
                {
                    if (Zeichen == '<')//öffnende eckige Klammer
                    {
                        TextHtml += "&lt;"; //in Klartext umwandeln und an Zeichenkette anhängen
                    }
                    else if (Zeichen == '>')//schließende eckige Klammer
                    {
                        TextHtml += "&gt;"; //in Klartext umwandeln und an Zeichenkette anhängen
                    }
                    else if (Zeichen == '&')//Kaufmanns-And
                    {
                        TextHtml += "&amp;";//in Klartext umwandeln und an Zeichenkette anhängen
                    }
                    else if (Zeichen == '\"')//Anführungszeichen
                    {
                        TextHtml += "&quot;";//in Klartext umwandeln und an Zeichenkette anhängen
                    }
                    else if (Zeichen == '\'')//Apostroph
                    {
                        TextHtml += "&apos;";//in Klartext umwandeln und an Zeichenkette anhängen
                    }
                    else
                    {
                        TextHtml += Zeichen; //ansonsten aktuelles Zeichen an Zeichenkette anhängen
                    }
                }
            }
            return TextHtml; // maskierte Zeichenkette zurückgeben
        }

        /// <summary>
        /// Wird für Struktogramme nicht unterstützt, siehe copyStructogram
        /// </summary>
        internal override Element copy()
        {
            // Diagrams are duplicated with copyStructogram; calling this throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Kopiert das Struktogramm in ein gleiches neues Struktogramm
        /// </summary>
        /// <returns>Neues Struktogramm</returns>
        internal Structogram copyStructogram()
        {
            // Produces a separate diagram: parameters are copied one by one, and the content is
            // cloned with the new diagram as its owner.
            Structogram s = new Structogram(title);
            s.code = this.code;
            s.title = this.title;
            s.returnType = this.returnType;

            foreach (Parameter p in parameter)
            {
                s.parameter.Add(p.copy());
            }

            s.content = content.copyToClone(s);

            return s;
        }

        /// <summary>
        /// Erstellt aus dem Struktogramm Quellcode
        /// </summary>
        /// <param name="includeHeader">Gibt an, ob der Quellcode mit oder ohne Header zurück gegeben wird</param>
        /// <returns>Quellcode als String</returns>
        internal string createCode(bool includeHeader)
        {
            // Leeren String erstellen
            // falls Header-Datei mit gewünscht, diese hinzufügen
            String s = includeHeader ? "#include <stdio.h>\n#include <stdlib.h>\n#include <string.h>\n" : "";

            // falls Rückgabetyp vorhanden, ...
            if (returnType != "")
            {
                // ... diesen in den String einfügen
                s += returnType + " ";
            }
            else
            {
                // ansonsten 'void' einfügen
                s += "void ";
            }

            // Namen der Funktion
            s += code + "( ";

            // Anzahl der Parameter holen
            int l = parameter.Count;

            // alle Parameter auflisten
            for (int i = 0; i < l; i++)
            {
                // aktuelles Parameter holen und in den String einfügen
                s += parameter[i].createCode();

                // falls nicht der letzte Parameter, ...
                if (i < l - 1)
                {
                    // ... Trennzeichen einfügen
                    s += ", ";
                }
            }

            // Schließen der Parameter-Liste
            s += ")\n";

            // Quelltext für den Inhalt erstellen
            content.createCode(ref s);

            // fertigen String zurückgeben, ohne das "@", das die aktiven Elemente am Zeilenanfang
            // markiert: es ist kein C-Code, und kein Fenster liest es
            return System.Text.RegularExpressions.Regex.Replace(s, "^@", "", System.Text.RegularExpressions.RegexOptions.Multiline);
        }

        /// <summary>
        /// Soll den Quellcode des Struktogramms in den String übergebenen hinzufügen
        /// -> derzeit ohne Funktion
        /// </summary>
        /// <param name="s">String zum Anhängen des Quellcodes</param>
        internal override void createCode(ref string s)
        {
            // Throws; whole-function code comes from createCode(bool).
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Erstellt ein ElementControl-Objekt für das Struktogramm
        /// -> derzeit ohne Funktion
        /// </summary>
        /// <returns>NULL</returns>
        internal override ElementControl createElementControl()
        {
            // A diagram has no ElementControl; its view is the StructogramControl.
            return null;
        }

        /// <summary>
        /// Erstellt einen StructogramControl-Objekt für das Struktogramm
        /// </summary>
        /// <param name="form">Das übergeordnete StructogramWindow-Formular</param>
        /// <returns>Das neue StructogramControl</returns>
        internal StructogramControl createStructogramControl(StructogramWindow form)
        {
            // neues StructogramControl erstellen
            StructogramControl sc = new StructogramControl(form);

            // A diagram keeps only one control: the old one is detached from this element and
            // disposed before the new one takes its place.
            if (this.structogramcontrol != null)
            {
                this.structogramcontrol.setElement(null);
                this.structogramcontrol.Dispose();
                this.structogramcontrol = null;
            }

            // Element-Zeiger auf dieses Strukogramm setzen
            sc.setElement(this);

            // StructogrammControl-Zeiger auf das neue Steuerelement zeigen lassen
            this.structogramcontrol = sc;

            // fertiges StructogrammControl zurückgeben
            return sc;
        }

        public StructogramControl getControl()
        {
            return structogramcontrol;
        }

        /// <summary>
        /// Liefert den Hauptblock eines Struktogramms
        /// </summary>
        /// <returns>der Hauptblock des Struktogrammes</returns>
        internal Block getContent()
        {
            return content;
        }

        /// <summary>
        /// Liefert die Parameterliste eines Struktogrammes
        /// </summary>
        internal List<Parameter> getParameter()
        {
            return parameter;
        }

        /// <summary>
        /// Liefert alle Variablen, welche im Struktogramm sichtbar sind
        /// </summary>
        /// <returns>Liste aller sichtbaren Variablen</returns>
        internal override List<Variable> getAllVariables()
        {
            // neue Variable-Liste zum Speichern erstellen
            List<Variable> result = new List<Variable>();

            // Visible variables are the global variables plus this function's parameters;
            // variables declared in the body are not included here.
            result.AddRange(mainForm.Singleton.getGlobalVariables());

            // Parameter der Funktion in die Liste einfügen
            List<Parameter> paraList = getParameter();

            foreach (Parameter para in paraList)
            {
                Variable var = para.getVariable();
                result.Add(var);
            }

            // gefundene Variablen zurückgeben
            return result;

        }

        /// <summary>
        /// Ein Struktogramm ist nie Kind eines anderen Elements
        /// </summary>
        /// <param name="sourceElement">Das mögliche übergeordnete Element</param>
        /// <returns>immer false</returns>
        internal override bool isChildOf(Element sourceElement)
        {
            return false;
        }

        /// <summary>
        /// Erstellt einen Prototyp für die Funktion und gibt diesen zurück
        /// </summary>
        internal string savePrototype()
        {
            // Unlike createCode, an empty return type is written as it is here, without the "void"
            // fallback. Example: int f(int a, char* b);
            string prot = returnType + " " + code + "(";
            // Alle Parameter anhängen
            for (int i = 0; i < parameter.Count; ++i)
            {
                if (i > 0)
                    prot += ", ";
                prot += parameter[i].createCode();
            }

            // Funktionsdefinition abschließen
            prot += ");\n";

            return prot;
        }

        #region Quellcode erstellung
        /// <summary>
        /// Speichert den Header für die Datei in eine Datei
        /// </summary>
        /// <param name="filePath">Speicher Ort und Dateiname</param>
        internal void saveHeaderToFile(String filePath)
        {
            // Datenstrom erstellen
            StreamWriter writer = null;

            // Writes a single extern prototype and overwrites any existing file. Close is called
            // on success and again in finally; calling it twice does no harm.
            try
            {
                // raus schreiben
                writer = new StreamWriter(filePath, false);

                // Funktionsdefinition hinzufügen
                string header = "extern " + savePrototype();
                writer.Write(header);

                // Datei schließen
                writer.Close();
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace to this line.
                throw e;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Speichert den Code in eine Datei
        /// </summary>
        /// <param name="filePath">Pfad und Dateiname wo die Datei gespeichert werden soll</param>
        internal void saveCodeInSingleFile(String filePath, String projectTitle)
        {
            // Datenstrom erstellen
            StreamWriter writer = null;

            try
            {
                // eine Datei zum schreiben öffnen
                writer = new StreamWriter(filePath, false);

                // die Include-Zeilen an den Anfang schreiben
                String includes = createIncludes(projectTitle);

                // Funktionszugriff in die C-Datei
                String code = createCode(false);

                // rausschreiben
                writer.Write(includes);
                // The project header comes first, then one header per called function, then the
                // function code without the standard library includes.
                writer.Write(code);

                // Datei schließen
                writer.Close();

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Datenstrom freigeben
                if (writer != null)
                    writer.Close();
            }
        }
        #endregion

        /// <summary>
        /// The diagram reports only its main block's conflicts.
        /// </summary>
        internal override List<Conflict> getConflicts()
        {
            return content.getConflicts();
        }

        /// <summary>
        /// Includes the project header plus one "name.h" for each distinct called function name;
        /// duplicates are dropped, and the order follows the first call found.
        /// </summary>
        internal string createIncludes(string projectTitle)
        {
            string s = "#include \"" + projectTitle + ".h\"\n";

            List<FunctionCall> calls = new List<FunctionCall>();
            calls.AddRange(content.getFunctionCalls());
            List<string> functions = new List<string>();

            foreach (FunctionCall f in calls)
            {
                if (!functions.Contains(f.Code))
                {
                    functions.Add(f.Code);
                }
            }

            foreach (string f in functions)
            {
                s += "#include \"" + f + ".h\"\n";
            }
            return s;
        }

        /// <summary>
        /// Tracks calls made to this function from elsewhere, as opposed to the calls made inside
        /// its own body.
        /// </summary>
        internal void addFunctionCall(FunctionCall functionCall)
        {
            callsToThisFunction.Add(functionCall);
        }

        internal void removeFunctionCall(FunctionCall functionCall)
        {
            callsToThisFunction.Remove(functionCall);
        }
        /// <summary>
        /// Returns the calls in this diagram's body, not callsToThisFunction.
        /// </summary>
        internal override List<FunctionCall> getFunctionCalls()
        {
            return content.getFunctionCalls();
        }

        /// <summary>
        /// Vergleicht das Struktogramm anhand von Titel und Hauptblock mit einem anderen Struktogramm
        /// </summary>
        /// <param name="test">das zu vergleichende Struktogramm</param>
        /// <returns>-1, falls die Titel verschieden sind, sonst das Ergebnis des Vergleichs der Hauptblöcke</returns>
        internal int compareTo(Structogram test)
        {
            // Different titles always give -1; only with equal titles is the main block compared.
            if (this.Title != test.Title)
            {
                return -1;
            }

            return this.content.compareTo(test.getContent());

        }

        public override int compareTo(Element element)
        {
            if (element is Structogram)
            {
                return compareTo((Structogram)element);
            }
            return -1;
        }

        /// <summary>
        /// Erstellt den XML-String aus dem Struktogramm
        /// </summary>
        /// <returns>Der XML-String des Struktogramms</returns>
        internal string createXML()
        {
            // Builds the same XML as save(ref string) and also stores it in xmlString; keep the
            // two in step.
            xmlString = "<structogram title='";
            xmlString += maskXml(this.title);
            xmlString += "' returnType = '";
            xmlString += maskXml(this.returnType);
            xmlString += "' code = '";
            xmlString += maskXml(this.code);
            xmlString += "'>";

            foreach (Parameter p in parameter)
            {
                p.save(ref xmlString);
            }

            content.save(ref xmlString);
            xmlString += "</structogram>";

            modified = false;

            return xmlString;

        }

        /// <summary>
        /// Setzt einen String in die Zwischenablage
        /// </summary>
        /// <param name="zwischenablagentext">Der Text der gesetzt werden soll</param>
        internal static void setClipText(string zwischenablagentext)
        {
            clipText = zwischenablagentext;
        }

        /// <summary>
        /// Holt den String aus der Zwischenablage der zuletzt über die For-Anweisung kopiert wurde
        /// </summary>
        /// <returns>Der gewünschte String</returns>
        internal static string getClipText()
        {
            // Never returns null, so callers can use the result directly.
            if (clipText != null)
                return clipText;
            else
                return "";
        }

        /// <summary>
        /// Setzt multipleSelect auf den Übergabewert
        /// </summary>
        /// <param name="p">Der entsprechende Wert für multipleSelect</param>
        internal static void setMultipleSelect(bool p)
        {
            multipleSelect = p;
        }
    }
}
