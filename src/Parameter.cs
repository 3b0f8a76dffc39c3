/*
 * Wraps a Variable as a function parameter. The three properties read and write that wrapped
 * object. save and parse turn it into and out of a parameter XML element, and createCode renders
 * it as C declaration text.
 */
using System;
using System.Xml;

namespace Struktograf2
{
    /// <summary>
    /// Funktionsklasse für die Funktionsparameter
    /// </summary>
    class Parameter //für Funktion
    {
        private Variable variable;

        public Parameter()
        {
            variable = new Variable();
        }

        public bool IstPointer
        {
            set { variable.IstPointer = value; }
            get { return variable.IstPointer; }

        }
        public string Typ
        {
            set { variable.Typ = value; }
            get { return variable.Typ; }
        }

        public string Name
        {
            set { variable.Name = value; }
            get { return variable.Name; }
        }

        internal void setVariable(Variable var)
        {
            variable = var;
        }

        internal void save(ref string xmlString)
        {
            xmlString += "<parameter typ='";
            xmlString += Typ;
            xmlString += "' name = '";
            xmlString += Name;
            xmlString += "' zeiger = '";
            // The pointer flag is written as "1" or "0". parse treats any other value, including a
            // missing attribute, as false.
            xmlString += (IstPointer ? "1" : "0");
            xmlString += "'/>";
        }

        internal Variable getVariable()
        {
            return variable;
        }

        internal void parse(XmlElement element)
        {
            Typ = element.GetAttribute("typ");
            Name = element.GetAttribute("name");
            IstPointer = (element.GetAttribute("zeiger") == "1");
        }

        internal string createCode()
        {
            // For example, Typ "int", Name "n" and the pointer flag set give "int* n".
            String res = Typ + (IstPointer ? "*" : "") + " " + Name;
            return res;
        }

        internal Parameter copy()
        {
            // The copy gets its own new Variable, so later edits to either parameter do not reach
            // the other.
            Parameter p = new Parameter();
            p.IstPointer = this.IstPointer;
            p.Name = this.Name;
            p.Typ = Typ;
            return p;
        }
    }
}
