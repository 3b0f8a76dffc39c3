/*
 * Models one block of a structogram: an ordered list of elements plus the variables declared local
 * to it. It sits in a tree. Each element is tied back to its block through setBlock when added,
 * and the block reaches upward through parent. Saving, parsing, code generation, copying, conflict
 * checking and function-call collection all walk this tree. They recurse into the contained
 * elements, while variable lookup, isChildOf and getStructogram climb the parent chain. A new
 * block always starts with one Statement, which copy, copyToClone and parse remove before filling
 * in their own elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Struktograf2
{
    /// <summary>
    /// A block is itself an Element, so it is saved, copied, compared and checked like the elements
    /// it contains; the constructor sets the inherited block reference to null, and the surrounding
    /// structure is reached through parent instead.
    /// </summary>
    public class Block : Element
    {
        //Der Block enthaelt eine Liste von anderen Elementen.
        //im Konstruktor wird ein Element vom Typ Statement hinzugefuegt.
        private List<Element> elements;

        //eine Verschachtelungstiefe ist anzugeben (fuer den Code wichtig)

        private int stackLevel;
        /// <summary>
        /// The element that owns this block. getAllVariables, isChildOf, getStructogram and
        /// getConflicts call into it without a null check, so a block that answers these needs a
        /// parent.
        /// </summary>
        private Element parent;

        //lokale Variablen des Blockes
        private List<Variable> variables;
        /// <summary>
        /// Only stored by setControl and returned by getBlockControl; no other code here reads it.
        /// </summary>
        private BlockControl blockControl;

        /// <summary>
        /// ebene is the nesting depth that createCode turns into leading tabs, and parentElement
        /// becomes parent.
        /// </summary>
        public Block(int ebene, Element parentElement)
        {
            stackLevel = ebene;
            parent = parentElement;
            this.variables = new List<Variable>();
            elements = new List<Element>();
            // A fresh block is never empty: it holds one Statement at position 0.
            Statement s = new Statement(this);
            // add ties the statement back to this block through setBlock.
            add(s, 0);
            this.text = "";
            this.code = "";
            this.block = null;
        }

        internal int getStackLevel()
        {
            return stackLevel;
        }

        /// <summary>
        /// Only the level field changes here. Each direct element is handed this block again
        /// through setBlock, and any adjustment of deeper levels depends on what setBlock does.
        /// </summary>
        internal void setStackLevel(int p)
        {
            stackLevel = p;
            foreach (Element e in elements)
            {
                e.setBlock(this);
            }
        }

        internal Element getElement(int p)
        {
            return elements[p];
        }

        /// <summary>
        /// Returns the live list rather than a copy, so inserts made through it skip the setBlock
        /// call that add performs.
        /// </summary>
        internal List<Element> getElements()
        {
            return elements;
        }

        /// <summary>
        /// Stores the given list itself, so the caller and the block share one list afterwards.
        /// </summary>
        internal void setVariables(List<Variable> pVariables)
        {
            this.variables = pVariables;
        }

        internal override List<Variable> getVariables()
        {
            return variables;
        }

        public int getElementCount()
        {
            return elements.Count;
        }

        /// <summary>
        /// fuegt das uebergebene Element an der Stelle position in die Liste aller
        /// Elemente des Blockes ein.
        /// </summary>
        /// <param name="e">das einzufuegende Element</param>
        /// <param name="pos">die Position in der Liste aller Elemente</param>
        public void add(Element e, int pos)
        {
            // Insert accepts positions 0 to Count, where Count appends; anything outside that
            // range throws ArgumentOutOfRangeException before setBlock runs.
            elements.Insert(pos, e);
            e.setBlock(this);
        }


        public void remove(Element e)
        {
            // Removes the first equal entry and does nothing if e is absent; the element's block
            // reference is left as it was.
            elements.Remove(e);
        }

        internal override void save(ref string xmlString)
        {
            // A block saved as an ordinary element is written as a block tag; only the overload
            // below can write a defaultBranch tag instead.
            save(ref xmlString, false);
        }


        /// <summary>
        /// Speichert den Block in den uebergebenen xmlString. Er erweitert den String 
        /// um seine Strukturen
        /// </summary>
        /// <param name="xmlString">der xml-String</param>
        /// <param name="isDefaultBranch">definiert ob ein disjunkter Zweig vorliegt<br>
        /// --> ob in der Switch-case-Bedingung oder im Default-Zweig gleicher Code steht
        /// </param>
        internal void save(ref string xmlString, bool isDefaultBranch)
        {
            //Block ebenfalls als elementare Stuktur in das xml speichern
            if (isDefaultBranch)
            {
                xmlString = xmlString + "<defaultBranch text='";
            }
            else
            {
                xmlString = xmlString + "<block text='";
            }

            // The attribute is delimited by single quotes, so apostrophes are turned into double
            // quotes before maskXml runs. This also changes text itself, so for example it's
            // becomes it"s in the block from then on.
            if (this.text != null)
            {
                this.text = this.text.Replace('\'', '"');
                xmlString = xmlString + Structogram.maskXml(text);
            }
            xmlString = xmlString + "'>";

            // Variables are written before the elements; parse tells them apart by tag name and
            // keeps each in its own list.
            foreach(Variable v in variables)
            {
                v.save(ref xmlString);
            }

            //und nun alle Elemente innerhalb des Blockes
            foreach (Element e in elements)
            {
                // Each element writes itself, and nested blocks recurse through this same method.
                e.save(ref xmlString);
            }

            if (isDefaultBranch)
            {
                xmlString = xmlString + "</defaultBranch>";
            }
            else
            {
                xmlString = xmlString + "</block>";
            }
        }

        public int getIndex(Element e)
        {
            return elements.IndexOf(e);
        }

        internal void removeAll()
        {
            // Only the elements are cleared; the local variables stay.
            elements.Clear();
        }

        /// <summary>
        /// Deep copy that keeps the same parent. The constructor's placeholder Statement is removed
        /// first, so the copy holds exactly the copied elements.
        /// </summary>
        internal override Element copy()
        {
            Block newBlock = new Block(stackLevel, parent);
            newBlock.text = text;
            newBlock.code = code;

            //das Statement entfernen
            newBlock.removeAll();

            //die Variablen kopieren
            foreach (Variable v in variables)
            {
                newBlock.variables.Add(v.copy());
            }

            //jetzt die Elemente kopieren und einzeln in den neuen Block einfuegen...
            int i = 0;
            Element e2;
            foreach (Element e in elements)
            {
                e2 = e.copy();
                // i always equals the new block's current Count, so each copy is appended and the
                // order is kept.
                newBlock.add(e2, i);
                i++;
            }
            return newBlock;
        }

        /// <summary>
        /// Like copy, but the new block gets newParent, and each element is copied with
        /// copyToClone(newBlock), so nested parts attach to the new tree rather than the old one.
        /// </summary>
        internal Block copyToClone(Element newParent)
        {
            Block newBlock = new Block(stackLevel, newParent);
            newBlock.text = text;
            newBlock.code = code;

            //das Statement entfernen
            newBlock.removeAll();

            //die Variablen kopieren
            foreach(Variable v in variables)
            {
                newBlock.variables.Add(v.copy());
            }

            //jetzt die Elemente kopieren und einzeln in den neuen Block einfuegen...
            int i = 0;
            Element e2;
            foreach (Element e in elements)
            {
                e2 = e.copyToClone(newBlock);
                newBlock.add(e2, i);
                i++;
            }
            return newBlock;
        }

        /// <summary>
        /// Output is wrapped in braces indented by stackLevel tabs. For example, stackLevel 2 gives
        /// two tabs and then {, the variable declarations, one blank line if there were any, each
        /// element's own code, and two tabs before }. Elements handle their own indentation.
        /// </summary>
        internal override void createCode(ref string s)
        {
            //zuerst einmal die Tabulatoren einfuegen
            for (int i = 0; i < stackLevel; i++)
            {
                s = s + "\t";
            }
            s = s + "{\n";
            foreach (Variable v in variables)
            {
                s = s + v.createCode(stackLevel);
            }
            if (variables.Count > 0)
            {
                s = s + "\n";
            }

            //jetzt alle Elemente des Blockes abarbeiten...
            foreach (Element e in elements)
            {
                e.createCode(ref s);
            }
            for (int i = 0; i < stackLevel; i++)
            {
                s = s + "\t";
            }
            s = s + "}\n";
        }

        internal void entferneNr(int p)
        {
            // RemoveAt throws ArgumentOutOfRangeException for p below 0 or not below Count.
            elements.RemoveAt(p);
        }

        /// <summary>
        /// Emits the block's body without braces. Each variable is declared as type, space, name,
        /// semicolon, one tab deeper than stackLevel; for example, at stackLevel 1, int x becomes
        /// two tabs then int x;. A block with no elements emits a lone ; so there is still a
        /// statement.
        /// </summary>
        internal void createSwitchCaseCode(ref string s)
        {
            foreach (Variable v in variables)
            {
                for (int i = 0; i < stackLevel + 1; i++)
                {
                    s = s + "\t";
                }
                s = s + v.Typ + " " + v.Name + ";\n";
            }
            //jetzt alle Elemente des Blockes abarbeiten...
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].createCode(ref s);
            }
            if (elements.Count == 0)
            {
                s = s + ";";
            }
        }


        //ein Block hat kein ElementControl
        internal override ElementControl createElementControl()
        {
            // Callers that ask any Element for a control receive null for blocks.
            return null;
        }

        internal bool isEmpty()
        {
            // Counts elements only; a block with variables but no elements still reports empty.
            if (elements.Count == 0)
            {
                return true;
            }
            return false;
        }


        internal void addVariable(Variable v)
        {
            this.variables.Add(v);
        }

        internal override void parse(XmlElement xmlBlock)
        {
            // The text attribute fills both text and code.
            this.text = xmlBlock.GetAttribute("text");
            this.code = xmlBlock.GetAttribute("text");
            int i = 0;
            // Drops the constructor's placeholder Statement so only the parsed elements remain.
            removeAll();
            // i counts element children in document order and gives each new element its position.
            // Variable children go to the variable list and do not advance i.
            foreach (XmlElement xmlEl in xmlBlock.ChildNodes)
            {
                if (xmlEl.Name == "element")
                {
                    if (xmlEl.GetAttribute("type") == "statement")
                    {
                        // Each element is created with this block as its owner before parse runs.
                        Statement s = new Statement(this);
                        s.parse(xmlEl);
                        add(s, i);
                    }
                    if (xmlEl.GetAttribute("type") == "functionCall")
                    {
                        FunctionCall s = new FunctionCall(this);
                        s.parse(xmlEl);
                        add(s, i);
                    }
                    if (xmlEl.GetAttribute("type") == "conditionalStatement")
                    {
                        ConditionalStatement cs = new ConditionalStatement(this);
                        cs.parse(xmlEl);
                        add(cs, i);
                    }
                    // One branch covers all three loop kinds; the inner if picks the concrete
                    // class, and bottomControlledLoop falls through to the else.
                    if (xmlEl.GetAttribute("type") == "topControlledLoop" || xmlEl.GetAttribute("type") == "bottomControlledLoop" || xmlEl.GetAttribute("type") == "ForLoop")
                    {
                        Loop s;
                        //z.B. kopfgesteuerte Schleifen
                        if (xmlEl.GetAttribute("type") == "topControlledLoop")
                        {
                            s = new TopControlledLoop(this);
                        }
                        else if (xmlEl.GetAttribute("type") == "ForLoop")
                        {
                            s = new ForLoop(this);
                        }
                        else

                        {
                            s = new BottomControlledLoop(this);

                        }
                        s.parse(xmlEl);
                        add(s, i);
                    }
                    if (xmlEl.GetAttribute("type") == "switchStatement")
                    {
                        SwitchStatement switchStatement = new SwitchStatement(this);
                        // The switch statement also receives this block as a second argument to
                        // its parse.
                        switchStatement.parse(xmlEl, this);
                        add(switchStatement, i);
                    }
                    i++;
                }
                if (xmlEl.Name == "variable")
                {
                    Variable v = new Variable();
                    v.parse(xmlEl);
                    addVariable(v);
                }
            }
        }

        /// <summary>
        /// Outer variables come first, then this block's own. For example, a parent giving [a] and
        /// a block with [b] yield [a, b]. Duplicate names are kept.
        /// </summary>
        internal override List<Variable> getAllVariables()
        {
            List<Variable> vs = new List<Variable>();

            //zuerst die vom Elternblock
            vs.AddRange(parent.getAllVariables());

            //jetzt die eigenen hinzufuegen
            vs.AddRange(this.variables);
            return vs;
        }

        /// <summary>
        /// Walks the parent chain, so this returns true when sourceElement is anywhere above the
        /// block.
        /// </summary>
        internal override bool isChildOf(Element sourceElement)
        {
            if (parent == sourceElement)
            {
                return true;
            }
            return parent.isChildOf(sourceElement);
        }

        internal void setControl(BlockControl bc)
        {
            this.blockControl = bc;
        }

        internal BlockControl getBlockControl()
        {
            return blockControl;
        }

        /// <summary>
        /// Collects variable problems for this block and everything nested in it. For each local
        /// variable, the outer variables from the parent are scanned. The first name match adds one
        /// conflict and stops the scan, so a variable gets at most one such conflict however many
        /// outer variables share its name. Separately, a type missing from DataTypes adds a second
        /// conflict. Local variables are not compared with each other.
        /// </summary>
        internal override List<Conflict> getConflicts()
        {
            List<Conflict> cs = new List<Conflict>();
            List<Variable> vs = parent.getAllVariables();
            foreach(Variable v in variables)
            {
                int i = 0, found = 0;
                while (i < vs.Count && found==0)
                {
                    if (v.Name == vs[i].Name)
                    {
                        VariablesConflict vc = new VariablesConflict(getStructogram());
                        vc.Description = Properties.Resources.dlgConflictText1 + v.Name;
                        vc.setInnerBlock(this);
                        vc.setInnerVariable(v);
                        cs.Add(vc);
                        found++;
                    }
                    i++;
                }
                if (!DataTypes.Singleton.getDataTypes().Contains(v.Typ))
                {
                    VariablesConflict vc = new VariablesConflict(getStructogram());
                    vc.setInnerVariable(v);
                    vc.setInnerBlock(this);
                    vc.Description = Properties.Resources.dlgConflictText2;
                    cs.Add(vc);
                }

            }
            // Nested elements add their own conflicts, which reaches inner blocks.
            foreach (Element e2 in elements)
            {
                cs.AddRange(e2.getConflicts());
            }
            return cs;
        }

        internal override Structogram getStructogram()
        {
            // Climbs parent links until the parent is the Structogram itself.
            if (parent is Structogram)
            {
                return (Structogram)parent;
            }
            return parent.getStructogram();
        }

        internal override List<FunctionCall> getFunctionCalls()
        {
            List<FunctionCall> fcs = new List<FunctionCall>();
            foreach (Element e2 in elements)
            {
                // A FunctionCall is collected and not searched further; every other element is
                // searched recursively.
                if (e2 is FunctionCall)
                {
                    fcs.Add((FunctionCall)e2);
                    continue;
                }
                fcs.AddRange(e2.getFunctionCalls());
            }
            return fcs;
        }

        /// <summary>
        /// Returns 0 only for structural equality and -1 otherwise, never a positive value, so it
        /// gives no ordering. It compares text, code, the variables pairwise and the elements
        /// pairwise in list order, so the same elements in a different order count as unequal.
        /// </summary>
        protected int compareTo(Block testBlock)
        {
            if (this.Text != testBlock.Text || this.code != testBlock.code)
            {
                return -1;
            }
            int c = variables.Count;
            if (c != testBlock.variables.Count)
            {
                return -1;
            }
            for (int i = 0; i < c; i++)
            {
                if (variables[i].compareTo(testBlock.variables[i]) != 0)
                {
                    return -1;
                }
            }
            c = elements.Count;
            if (elements.Count != testBlock.getElements().Count)
            {
                return -1;
            }
            List<Element> es = testBlock.getElements();
            for (int i = 0; i < c; i++)
            {
                if (elements[i].compareTo(es[i]) != 0)
                {
                    return -1;
                }
            }
            return 0;
        }

        public override int compareTo(Element test)
        {
            if (test is Block)
            {
                return compareTo((Block)test);
            }
            // Anything that is not a Block is unequal.
            return -1;
        }
    }
}
