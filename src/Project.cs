/*
 * Keeps a project's structograms, global variables and user-defined types, stores them as a zip
 * archive with one .pj description entry plus one .xml entry per structogram, converts projects
 * from the older layout, and generates C source from them. Loading reads every entry, parses the
 * .pj through parse and each other entry into a Structogram, then relinks function calls by code.
 * Saving writes the same layout to the title-named .sgf in myDirectory and records that path in
 * history.ini. Code generation shares writeProjectHeader and emits prototypes, then main, then the
 * remaining functions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;

namespace Struktograf2
{
    public class Project
    {
        //Listen mit Strukturtypen
        private List<Structogram> structograms;
        /// <summary>
        /// Global variables written into the .pj description and declared in the generated header;
        /// setGlobalVariables stores the caller's list object itself, so later changes to that list
        /// show up here.
        /// </summary>
        private List<Variable> globalVariables;
        /// <summary>
        /// User-defined types in insertion order; addUserType appends without a name check, while
        /// addUserTypes skips names already present.
        /// </summary>
        private List<UserType> usertypes;
        //string mit Title des Projekts
        private String title;
        /// <summary>
        /// Folder of the .sgf archive; loadFile sets it to the path up to the last backslash, and
        /// save writes nothing while it is null.
        /// </summary>
        private String myDirectory;
        private String myFilepath;

        //Konstruktor der Klasse Project
        public Project()
        {
            //neue Liste mit Strukturtypen wird erstellt
            this.structograms = new List<Structogram>();
            // All lists start empty so loading and the add methods can append without null checks.
            this.globalVariables = new List<Variable>();
            this.usertypes = new List<UserType>();
        }

        //Getter und Setter
        internal string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        internal string MyDirectory
        {
            get { return this.myDirectory; }
            set { this.myDirectory = value; }
        }
        internal string MyFilepath
        {
            get { return this.myFilepath; }
            set { this.myFilepath = value; }
        }

        internal List<Structogram> getStructograms()
        {
            return this.structograms;
        }

        internal List<Variable> getGlobalVariables()
        {
            return this.globalVariables;
        }

        internal void setGlobalVariables(List<Variable> vars)
        {
            this.globalVariables = vars;
        }

        internal void newStructogram(String name)
        {
            Structogram tmpStruct = new Structogram(name);
            this.structograms.Add(tmpStruct);
        }

        //Methode lädt ein Projekt mit seinen Struktogrammen aus der Zip-Datei
        internal void loadFile(String fullpath)
        {
            // Declared outside try so the finally block can close the stream even when opening or
            // reading fails partway.
            ZipInputStream s = null;
            try
            {
                //Entpacken
                s = new ZipInputStream(File.OpenRead(fullpath));

                ZipEntry theEntry = null;
                String individualFilePath = fullpath.Substring(0, fullpath.IndexOf('.'));
                // For dir\demo.sgf, myDirectory becomes dir.
                this.myDirectory = fullpath.Substring(0, fullpath.LastIndexOf('\\'));
                // Every entry is read before any function call is relinked, because a call's
                // target may come later in the archive; relinking matches each call's Code against
                // the structogram codes and sets null where none matches.
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    String tempString;
                    String fileName = theEntry.Name;
                    int tmpL = fileName.Length;
                    int dotIndex = fileName.LastIndexOf('.');
                    // The extension is everything after the last dot: for main.xml, tmpL is 8 and
                    // dotIndex 4, so Substring(5, 3) yields xml.
                    string fileEXT = fileName.Substring(dotIndex + 1, tmpL - dotIndex-1);
                    // Only an entry ending in pj is the project description; every other entry is
                    // read as one structogram named after the entry name without its extension,
                    // matching the Title + .xml names that save writes.
                    if ( fileEXT == "pj") 
                    {
                        //Datei entpacken
                        byte[] data = Project.ReadEntryData(s);
                        tempString = Project.ByteArrayToString(data);
                        this.parse(tempString);
                    }
                    else
                    {
                        String filename = fileName.Substring(0, fileName.LastIndexOf('.'));
                        Structogram tmpStruct = new Structogram(filename);
                        //Datei entpacken
                        byte[] data = Project.ReadEntryData(s);
                        tempString = Project.ByteArrayToString(data);
                        tmpStruct.parse(tempString);
                        structograms.Add(tmpStruct);
                    }
                }
                //Aufrufe wieder mit den aufgerufenen Struktogrammen verbinden
                foreach (Structogram st in structograms)
                    foreach (FunctionCall f in st.getFunctionCalls())
                        f.setTarget(getStructogramByCode(f.Code));
            }
            catch (System.Exception e)
            {
                // Any failure ends loading with a message box and is not rethrown, so structograms
                // and types read before the error stay in the project.
                MessageBox.Show(e.Message, "Texteditor");
            }
            finally
            {
                if (s != null)
                    s.Close();
            }

        }

        //Methode zum parsen der geöffneten XML-Datei
        private void parse(String xmlString)
        {
            //ProjektDokument wird instanziert
            XmlDocument xmlDoc = new XmlDocument();

            // LoadXml throws on malformed text; that exception ends up in loadFile's catch block.
            xmlDoc.LoadXml(xmlString);
            XmlElement root = xmlDoc.DocumentElement;

            //Titel wird aus XML-File ausgelesen
            this.title = root.GetAttribute("title");

            // Children are visited in document order and dispatched on element name; structogram
            // elements written by save are not handled here, because structograms come from their
            // own zip entries.
            XmlElement curNode = (XmlElement)root.FirstChild;
            while (curNode != null)
            {
                if (curNode.Name == "structtype")
                {
                    StructType s = new StructType();
                    s.parse(curNode);
                    addUserType(s);
                }
                if (curNode.Name == "enumerationtype")
                {
                    EnumerationType e = new EnumerationType();
                    e.parse(curNode);
                    addUserType(e);
                }
                if (curNode.Name == "variable")
                {
                    Variable v = new Variable();
                    v.parse(curNode);
                    globalVariables.Add(v);
                }
                // All three type kinds go through addUserType, so types keep their file order and
                // repeated names in the file are kept.
                if (curNode.Name == "usertype")
                {
                    UserType v = new UserType();
                    v.parse(curNode);
                    addUserType(v);
                }
                curNode = (XmlElement)curNode.NextSibling;
            }

        }

        //Methode speichert Projekt und zugehörige Structogramme in Zip-Datei
        internal void save()
        {
            // While myDirectory is null the method returns without writing and without raising an
            // error.
            if (this.myDirectory != null)
            {
                //zip-Datei erstellen
                ZipOutputStream s = new ZipOutputStream(File.Create(this.myDirectory + "\\" + this.title + ".sgf"));
                // Level 5 on SharpZipLib's 0 to 9 scale trades archive size against speed.
                s.SetLevel(5);

                //XML-String erstellen für .pj
                string xmlSKFile = "<project title='";
                // The title is masked because it sits inside a single-quoted attribute; user
                // types, global variables and the structogram listing follow in the order parse
                // reads them back.
                xmlSKFile += Structogram.maskXml(this.Title);
                xmlSKFile += "'>";
                List<UserType> utList = getUserTypes();
                foreach (UserType ut in utList)
                {
                    ut.save(ref xmlSKFile);
                }

                foreach (Variable v in globalVariables)
                {
                    v.save(ref xmlSKFile);
                }
                       
                //jedes Struktogramm wird als string in die xml datei geschrieben
                foreach (Structogram s1 in structograms)
                {
                    // The same masked title fills both the title and file attributes; the matching
                    // zip entry uses the unmasked Title, which loadFile turns back into the
                    // structogram name.
                    string tmp = Structogram.maskXml(s1.Title);
                    xmlSKFile += "<structogram title='";
                    xmlSKFile += tmp;
                    xmlSKFile += "' file='";
                    xmlSKFile += tmp;
                    xmlSKFile += "'/>";
                }

                xmlSKFile += "</project>";

                //XML wird gespeichert

                string xmlString;
                byte[] buffer;
                ZipEntry entry;
                
                try
                {
                    xmlString = xmlSKFile;
                    buffer = Project.StringToByteArray(xmlString);
                    // The .pj entry is named after the project title, but loadFile recognises it
                    // only by its pj extension.
                    entry = new ZipEntry(title + ".pj");
                    s.PutNextEntry(entry);
                    s.Write(buffer, 0, buffer.Length);
                }
                catch (System.Exception e1)
                {
                    throw e1;
                }
                //jedes Struktogramm im String wird in eigene XMl-Datei abgespeichert
                foreach (Structogram struk in structograms)
                {
                    xmlString = struk.createXML();
                    try
                    {
                        buffer = Project.StringToByteArray(xmlString);
                        entry = new ZipEntry(struk.Title + ".xml");
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                    }
                    catch (System.Exception e2)
                    {
                        throw e2;
                    }
                }

                this.updateRecentProjects(this.myDirectory + "\\" + this.title + ".sgf");
 
                // Finish writes the zip central directory and Close releases the file; both have
                // to come after the last entry has been written.
                s.Finish();
                s.Close();
            }
        }

        //Methode sucht Strukt-Objekt mit bestimmtem Namen in Liste, wenn vorhanden wird dieses zurückgegeben, ansonsten null
        internal Structogram getStructogram(string strukt_title)
        {
            // Linear search returning the first structogram whose Title equals the argument
            // exactly, or null for an empty list or no match; flag never changes, so only the
            // index bound and the early return end the loop.
            int flag = 0;
            if (structograms.Count > 0)
            {
                Structogram tmp;
                int i = 0;
                do
                {
                    tmp = structograms[i];
                    if (tmp.Title == strukt_title)
                        return tmp;
                    i++;
                } while (i < this.structograms.Count && flag == 0);
            }
            return null;
        }

        //Methode sucht Strukt-Objekt mit bestimmtem Code in Liste, wenn vorhanden wird dieses zurückgegeben, ansonsten null
        internal Structogram getStructogramByCode(string code)
        {
            // Same search as getStructogram but compares Code, which is what loadFile uses to
            // reconnect function calls with their targets.
            int flag = 0;
            if (structograms.Count > 0)
            {
                Structogram tmp;
                int i = 0;
                do
                {
                    tmp = structograms[i];
                    if (tmp.Code == code)
                        return tmp;
                    i++;
                } while (i < this.structograms.Count && flag == 0);
            }
            return null;
        }

        //Methode schreibt Code von Struktogrammen in mehrere Dateien und speichert diese im vom User gewünschten Ordner 
        //der Projekt-Header mit Datentypen und globalen Variablen wird in eine eigene .h-Datei geschrieben,
        //jedes Struktogramm erhält eine eigene .c-Datei und (außer "main") eine eigene .h-Datei
        internal void saveCodeInFiles(String codeDirectory)
        {
            // Every file is overwritten because each StreamWriter opens with append false;
            // exceptions are rethrown, and files written before a failure remain on disk.
            try
            {
                //Datei mit Header wird erstellt
                string fileH = codeDirectory + "\\" + this.title + ".h";
                // For project title demo this writes demo.h holding the includes, user types and
                // global variables.
                string sH = this.writeProjectHeader();
                StreamWriter tmpStreamH = new StreamWriter(fileH, false);
                tmpStreamH.Write(sH);
                tmpStreamH.Close();

                //Struktogramm wird in Datei geschrieben
                string file;
                foreach (Structogram s in structograms)
                {

                    //Datei .h wird erstellt       
                    file = codeDirectory + "\\" + s.Code + ".h";
                    // The structogram whose Code is main gets only a .c file, so a project with
                    // main and sum produces demo.h, main.c, sum.h and sum.c.
                    if (s.Code != "main")
                        s.saveHeaderToFile(file);                    

                    //Datei .c wird erstellt  
                    file = codeDirectory + "\\" + s.Code + ".c";                    
                    s.saveCodeInSingleFile(file, this.title);
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        //gibt den Header des Projekts mit Includes, benutzerdefinierten Datentypen und globalen Variablen zurück
        private string writeProjectHeader()
        {
            // Builds the shared C header text: three standard includes, then each user type
            // through its createCode, then each global variable declaration; each section comment
            // appears only when its list is non-empty.
            String s = "";
            s+="#include <stdio.h>\n" +
                              "#include <stdlib.h>\n" +
                              "#include <string.h>\n";
            //Falls benutzerdefinierte Typen existieren
            if (this.usertypes.Count > 0) s+="\n//Benutzerdefinierte Datentypen\n";
            foreach (UserType ut in usertypes)
            {
                ut.createCode(ref s);
                s+="\n";
            }

            //globale Variablen
            if (globalVariables.Count > 0) s+="//Globale Variablen\n";
            foreach (Variable v in globalVariables)
            {
                s+=v.createCode(-1);
                s+="\n";
            }
            s+="\n";
            return s;
        }

        // gibt den Code zu allen Strukts in code zurück: Header, Prototypen, danach die Hauptfunktion und die übrigen Funktionen

        //ref string code: final string to be written as structogram code
        internal void createCode(ref string code)
        {
            // Output order is header, prototypes of every non-main structogram, main's body, then
            // the remaining functions, so every function is declared before main can call it.
            code += this.writeProjectHeader();

            // If several structograms have Code main, only the last one is emitted and both loops
            // skip the rest; if none has it, only the prototypes and the other functions appear.
            Structogram mainStructogram = null;
            code += "//Prototypen\n";
            foreach (Structogram s in structograms)
            {
                if (s.Code != "main")
                    code += s.savePrototype();
                else
                    mainStructogram = s;
            }
            code += "\n";
            if (mainStructogram != null)
                code += mainStructogram.createCode(false);
            code += "\n";

            foreach (Structogram s in structograms)
            {
                if (s.Code != "main")
                {
                    code += "\n";
                    code += s.createCode(false);
                }
            }
        }

        //Methode schreibt Code von Struktogrammen in eine Datei und speichert diese im vom User gewünschten Ordner 
        internal void saveCodeInSingleFile(String codeDirectory)
        {
            // Writes the same layout as createCode straight into the title-named .c file, without
            // the prototype section comment; the finally block closes the file whether or not
            // writing succeeded.
            StreamWriter tmpStream = null;
            try
            {
                String file = codeDirectory + "\\" + this.title + ".c";
                tmpStream = new StreamWriter(file, false);

                Structogram mainStructogram = null;
                tmpStream.Write(this.writeProjectHeader());
                foreach (Structogram s in structograms)
                {
                    if (s.Code != "main")
                        tmpStream.Write(s.savePrototype());
                    else
                        mainStructogram = s;
                }
                if (mainStructogram != null)
                {
                    tmpStream.Write("\n");
                    tmpStream.Write(mainStructogram.createCode(false));
                }

                foreach (Structogram s in structograms)
                {
                    if (s.Code != "main")
                    {
                        tmpStream.Write("\n");
                        tmpStream.Write(s.createCode(false));
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                if (tmpStream != null)
                    tmpStream.Close();
            }
        }

        //Methode prüft ob sich was im Projekt ändert und gibt dies in true zurück später 
        //wird dann am Ende der Bearbeitung gefragt ob man noch abspeichern will
        internal bool isModified()
        {
            // Only the structograms' Modified flags are consulted; changes to global variables or
            // user types alone do not make this return true.
            foreach (Structogram s in structograms)
            {
                if (s.Modified == true)
                    return true;
            }
            return false;
        }

        //Methode zum hinzufügen eines Strukts zu einem Projekt
        internal void AddStructogram(Structogram s)
        {
            structograms.Add(s);
        }

        //Methode zum entfernen eines Strukts aus einem Projekt
        internal void removeStructogram(string title)
        {
            // The loop scans every structogram and s keeps the last match, so with two
            // structograms of the same title only the later one is removed; an unknown title
            // changes nothing.
            Structogram s = null;
            foreach (Structogram s1 in structograms)
            {
                if (s1.Title == title)
                    s = s1;
            }
            if (s != null)
                structograms.Remove(s);
        }

        //Methode konvertiert ein Projekt im alten Format in eine Zip-Datei im neuen Format
        internal static void updateProject(String path)
        {
            // file is the path without its last extension, and the new archive is file + .sgf in
            // the same folder as the source file.
            String file = path.Substring(0,path.LastIndexOf('.'));
            String projectDirectory = path.Substring(0, path.LastIndexOf('\\'));

            try
            {
                //Projekt wird geparst

                //XML-String erstellen
                String xmlString;
                StreamReader srx = new StreamReader(path);
                xmlString = srx.ReadToEnd();
                srx.Close();

                // Old German element and attribute names are renamed by plain text replacement
                // over the whole document, values included; replacing datei before _file turns an
                // old _datei into _file and then into file.
                xmlString = xmlString.Replace("struktogramm", "structogram");
                xmlString = xmlString.Replace("projekt", "project");
                xmlString = xmlString.Replace("titel", "title");
                xmlString = xmlString.Replace("datei", "file");
                xmlString = xmlString.Replace("_file", "file");

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);
                XmlElement root = xmlDoc.DocumentElement;

                //Titel wird aus XML-File ausgelesen
                string title = root.GetAttribute("title");

                // The old Struktogramme folder is renamed to structograms; any failure here, such
                // as a missing source folder, is ignored, and the lookups below try both folders.
                String folderPath = projectDirectory + "\\Struktogramme";
                String destinationPath = projectDirectory + "\\structograms";
                try
                {
                    System.IO.Directory.Move(folderPath, destinationPath);
                }
                catch (System.Exception) { }
                //Zip-Erstellung
                String outputFilePath = file+ ".sgf";           

                //Datei wird erstellt
                ZipOutputStream zip = new ZipOutputStream(File.Create(outputFilePath));
                zip.SetLevel(5);
                
                //----------------------------------------------------------------
                //Abarbeitung des Dokuments

                //Speichern des XML-Dokument

                byte[] buffer;
                ZipEntry entry;
                try
                {
                    // The converted project text becomes the .pj entry unchanged; loadFile later
                    // parses it through parse.
                    buffer = Project.StringToByteArray(xmlString);
                    entry = new ZipEntry(title + ".pj");
                    zip.PutNextEntry(entry);
                    zip.Write(buffer, 0, buffer.Length);
                }
                catch (System.Exception e1)
                {
                    throw e1;
                }
                
                //wandert durch das XML-Dokument und erstellt die eigentlichen Dateien
                XmlElement curNode = (XmlElement)root.FirstChild;
                while (curNode != null)
                {

                    // Only structogram children produce entries; each one's XML comes from the new
                    // folder, else the old folder, else a file the user picks.
                    if (curNode.Name == "structogram")
                    {
                        string strukt_file = curNode.GetAttribute("file");
                        // Falls back to the _file attribute when file is missing, since
                        // GetAttribute returns an empty string for an absent attribute.
                        if (strukt_file == "")
                            strukt_file = curNode.GetAttribute("_file");

                        //Wenn Ordnerstruktur vor dem Update bereits im neuen VErzeichnis war
                        string fullpath1 = projectDirectory + "\\structograms\\" + strukt_file + ".xml";
                        //Wenn es noch im alten Verzeichnis war
                        string fullpath2 = projectDirectory + "\\Struktogramme\\" + strukt_file + ".xml";
                        //Schleifenmanagement
                        String xmlSTRUKT = "";
                        try
                        {
                            if (System.IO.File.Exists(fullpath1))
                            {
                                StreamReader SR1;
                                SR1 = File.OpenText(fullpath1);
                                xmlSTRUKT = SR1.ReadToEnd();
                                SR1.Close();
                            }
                            else if (System.IO.File.Exists(fullpath2))
                            {
                                StreamReader SR1;
                                SR1 = File.OpenText(fullpath2);
                                xmlSTRUKT = SR1.ReadToEnd();
                                SR1.Close();
                            }
                            else
                            {
                                // When neither folder holds the file, the user is asked for it;
                                // cancelling leaves xmlSTRUKT empty, so no entry is written for
                                // this structogram.
                                OpenFileDialog openFileDialog = new OpenFileDialog();
                                openFileDialog.Title = "Wo ist " + strukt_file + "?";
                                string initialpath = projectDirectory + "\\structograms";
                                openFileDialog.InitialDirectory = initialpath;
                                openFileDialog.Filter = "xml Files (*.xml)|*.xml|All Files (*.*)|*.*";
                                if (openFileDialog.ShowDialog() == DialogResult.OK)
                                {
                                    String fileLocation = openFileDialog.FileName;
                                    StreamReader SR1;
                                    SR1 = File.OpenText(fileLocation);
                                    xmlSTRUKT = SR1.ReadToEnd();
                                    SR1.Close();
                                }
                                openFileDialog.Dispose();
                            }
                            //Wandlungsmaschine
                            xmlSTRUKT = xmlSTRUKT.Replace("struktogramm", "structogram");
                            xmlSTRUKT = xmlSTRUKT.Replace("projekt", "project");
                            xmlSTRUKT = xmlSTRUKT.Replace("titel", "title");
                            xmlSTRUKT = xmlSTRUKT.Replace("datei", "file");
                            xmlSTRUKT = xmlSTRUKT.Replace("rueckgabetyp", "returnType");
                            xmlSTRUKT = xmlSTRUKT.Replace("mehrfachauswahl", "switchStatement");
                            xmlSTRUKT = xmlSTRUKT.Replace("verzweigung", "conditionalStatement");
                            xmlSTRUKT = xmlSTRUKT.Replace("kopfschleife", "topControlledLoop");
                            xmlSTRUKT = xmlSTRUKT.Replace("fussschleife", "bottomControlledLoop");
                            xmlSTRUKT = xmlSTRUKT.Replace("anweisung", "statement");
                            xmlSTRUKT = xmlSTRUKT.Replace("aufruf", "functionCall");
                            xmlSTRUKT = xmlSTRUKT.Replace("referenz", "reference");
                            xmlSTRUKT = xmlSTRUKT.Replace("anzahl", "count");
                            xmlSTRUKT = xmlSTRUKT.Replace("beschreibung", "description");
                            xmlSTRUKT = xmlSTRUKT.Replace("_file","file");
                        }
                        catch (System.Exception)
                        {
                            // A read failure is reported and conversion continues; with nothing
                            // read, this structogram is left out of the archive.
                            MessageBox.Show("Datei kann nicht gelesen werden.");
                        }
                        if (xmlSTRUKT != "")
                        try
                        {
                            byte[] buffer1 = Project.StringToByteArray(xmlSTRUKT);
                            // The entry is named after the title attribute rather than the file
                            // attribute, because loadFile takes the entry name as the
                            // structogram's title.
                            ZipEntry entry1 = new ZipEntry(curNode.GetAttribute("title") + ".xml");
                            zip.PutNextEntry(entry1);
                            zip.Write(buffer1, 0, buffer1.Length);
                        }
                        catch (System.Exception e2)
                        {
                            throw e2;
                        }
                        
                    }
                    curNode = (XmlElement)curNode.NextSibling;
                }

                zip.Finish();
                zip.Close();
            }
            catch (System.Exception e)
            {
                // Any other failure, such as an unreadable project file or malformed XML, ends
                // conversion with a message and is not rethrown.
                MessageBox.Show(e.Message,"Konvertierungsfehler");
            }
        }

        internal List<UserType> getUserTypes()
        {
            return this.usertypes;
        }

        /// <summary>
        /// Returns the first user type whose Name matches exactly, or null when none does.
        /// </summary>
        internal UserType getUserType(String name)
        {
            foreach (UserType ut in usertypes)
            {
                if (ut.Name == name)
                {
                    return ut;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends each type whose name is not yet present; because usertypes grows during the
        /// loop, a name repeated within list keeps only its first occurrence. Example: existing [A]
        /// and list [B, A, B] give [A, B].
        /// </summary>
        internal void addUserTypes(List<UserType> list)
        {
            foreach (UserType ut in list)
            {
                int i = 0;
                foreach (UserType ut2 in usertypes)
                {
                    if (ut2.Name == ut.Name)
                    {
                        i++;
                    }
                }
                if (i == 0)
                {
                    this.usertypes.Add(ut);
                }
            }
        }

        /// <summary>
        /// Appends without a name check, unlike addUserTypes; parse uses this, so types keep their
        /// file order and duplicates are kept.
        /// </summary>
        internal void addUserType(UserType ut)
        {
            usertypes.Add(ut);
        }

        //Methode schreibt letzte fünf geöffnete Dateien in History.ini 
        internal void updateRecentProjects(string FileName)
        {
            // Keeps history.ini beside the executing assembly's first module as at most five
            // paths, newest first.
            StreamWriter SW = null;
            StreamReader SRead = null;
            try
            {
                string configPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // History in String speichern
                String[] hist = new String[5];
                int i = 0;
                //Prüfen, ob schon ein Verlauf vorhanden ist
                FileInfo fi = new FileInfo(configPath + @"\history.ini");
                if (fi.Exists)
                {
                    SRead = File.OpenText(configPath + @"\history.ini");
                    // Reads up to five lines; i ends as the number of lines actually read.
                    while (i < 5 && ((hist[i] = SRead.ReadLine()) != null))
                    {
                        i++;
                    }
                    SRead.Close();
                }

                //neuen Verlauf schreiben
                String[] newhist = new String[5];
                int j = 0;
                int z;
                // newhist[0] is reserved for FileName, so older entries fill slots 1 to 4 in
                // order, skipping any equal to FileName. Example: history a, b, c, d, e with
                // FileName c gives c, a, b, d, e.
                for (z = 0; z < i; z++)
                {
                    if (j < 4 && hist[z] != FileName)
                    {
                        j++;
                        newhist[j] = hist[z];
                    }
                }
                newhist[0] = FileName;
                SW = new StreamWriter(configPath + @"\history.ini", false);
                foreach (String s in newhist)
                {
                    // Unfilled slots stay null and are skipped, so the first save produces a
                    // one-line file.
                    if (s != "" && s != null)
                    {
                        SW.WriteLine(s);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (SW != null)
                {
                    SW.Close();
                }
                if (SRead != null)
                {
                    SRead.Close();
                }
            }
        }

        //liest den Inhalt des aktuellen Zip-Eintrags vollständig ein
        private static byte[] ReadEntryData(ZipInputStream zis)
        {
            // Copies the current entry in 4096-byte chunks until Read returns 0, which
            // ZipInputStream does at the end of the entry rather than of the archive.
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] buffer = new byte[4096];
                int count;
                while ((count = zis.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, count);
                }
                return ms.ToArray();
            }
        }

        //Hilfsmethoden zum Konvertieren von String-ByteString und umgekehrt
        private static byte[] StringToByteArray(String str)
        {
            // Both helpers use UTF-8, so text written by save and updateProject is decoded the
            // same way by loadFile.
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        private static String ByteArrayToString(byte[] arr)
        {
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            return enc.GetString(arr);
        }
    }
}
