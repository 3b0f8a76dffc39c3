/*
 * Holds one declared variable: name, type, up to two array dimensions, a pointer flag, an initial
 * value and a meaning text. save writes a variable XML element with attributes plus value and
 * meaning children, and parse reads that form back, using a second dimension of 1 when count2 is
 * absent. save_alt writes a shorter element that has no second dimension, pointer flag, value or
 * meaning. createCode renders the variable as an indented C declaration line, while copy and
 * compareTo support duplication and field-by-field equality.
 */
using System;
using System.Xml;

namespace Struktograf2
{
    public class Variable
    {
        private String name;
        private String typ;
        /// <summary>
        /// Array size; any value of 1 or less means createCode and ToString print no brackets for
        /// it.
        /// </summary>
        private int arrayLength;
        private int arrayLength2;
        private Boolean isPointer;
        private String meaning;
        private String initialValue;

        public Variable()
        { }
        public Variable(String pName, String pTyp, int count, int count2)
        {
            name = pName;
            typ = pTyp;
            arrayLength = count;
            arrayLength2 = count2;

        }

        internal String Name
        {
            get { return name; }
            set { name = value; }
        }
        internal String Typ
        {
            get { return typ; }
            set { typ = value; }
        }
        internal int ArrayLength
        {
            get { return arrayLength; }
            set { arrayLength = value; }
        }
        internal int ArrayLength2
        {
            get { return arrayLength2; }
            set { arrayLength2 = value; }
        }

        public Boolean IstPointer
        {
            get { return isPointer; }
            set { isPointer = value; }
        }
        internal String Meaning
        {
            get { return meaning; }
            set { meaning = value; }
        }
        internal String Value
        {
            get { return initialValue; }
            set { initialValue = value; }
        }


        /// <summary>
        /// Shorter form. parse reads it with count2 defaulting to 1 and the pointer flag false, and
        /// leaves value and meaning unchanged because the child elements are absent.
        /// </summary>
        internal void save_alt(ref String xmlString)
        {
            xmlString = (xmlString + "<variable typ='"
                    + Structogram.maskXml(typ)
                    + "' name='"
                    + Structogram.maskXml(name)
                    + "' count='"
                    + arrayLength
                    + ("'/>"));
        }

        /// <summary>
        /// Name, type, value and meaning are written with XML escaping.
        /// </summary>
        internal void save(ref String xmlString)
        {
            // The pointer flag is written as '1' or '0', which matches the == "1" test in parse.
            xmlString = (xmlString + "<variable typ='"
                    + Structogram.maskXml(typ)
                    + "' name='"
                    + Structogram.maskXml(name)
                    + "' count='"
                    + arrayLength
                    + "' count2='"
                    + arrayLength2
                    + "' isPointer = '"
                    + (isPointer ? "1" : "0")
                    + "'>");
            xmlString = (xmlString + "<value>"
                    + Structogram.maskXml(initialValue)
                    + ("</value>"));
            xmlString = (xmlString + "<meaning>"
                    + Structogram.maskXml(meaning)
                    + "</meaning>");
            xmlString = (xmlString + "</variable>");
        }

        /// <summary>
        /// GetAttribute returns an empty string for a missing attribute, and Convert.ToInt32 throws
        /// a FormatException on an empty string, so count must be present and numeric.
        /// </summary>
        internal void parse(XmlElement element)
        {
            name = element.GetAttribute("name");
            typ = element.GetAttribute("typ");
            isPointer = element.GetAttribute("isPointer")=="1";
            arrayLength = Convert.ToInt32(element.GetAttribute("count"));
            if (element.HasAttribute("count2"))
            {
                arrayLength2 = Convert.ToInt32(element.GetAttribute("count2"));
            }
            else
            {
                arrayLength2 = 1;
            }
            // GetElementsByTagName searches all descendants, and with several matches the last one
            // wins; with none, the field keeps its previous value.
            foreach (XmlElement child in element.GetElementsByTagName("meaning"))
            {
                meaning = child.InnerText;
            }
            foreach (XmlElement child in element.GetElementsByTagName("value"))
            {
                initialValue = child.InnerText;
            }
        }


        /// <summary>
        /// Indents with stackLevel + 1 tabs, then writes the type, an optional pointer star, the
        /// name, brackets for each dimension over 1, an optional initializer, a semicolon and the
        /// meaning as a line comment. Example: at level 0, char s with arrayLength 10 and value abc
        /// gives a tab, then char s[10] = "abc"; followed by any meaning.
        /// </summary>
        internal String createCode(int stackLevel)
        {
            String result = "";
            for (int i = 0; i < stackLevel + 1; i++)
            {
                result += "\t";
            }
            result += Typ;
            if (isPointer)
            {
                result += "* ";
            }
            result = result + " " + Name;
            if (arrayLength > 1)
            {
                result = result + "[" + arrayLength.ToString() + "]";
            }
            if (arrayLength2 > 1)
            {
                result = result + "[" + arrayLength2.ToString() + "]";
            }
            // A null value (old files) counts as absent, like an empty one.
            if (!String.IsNullOrEmpty(Value))
            {
                result += " = ";
                // Char values are quoted: double quotes when the first dimension exceeds 1 (a
                // string), single quotes otherwise; other types get the value as it stands.
                if (typ == "char")
                {
                    if (arrayLength > 1)
                    {
                        result += "\"";
                    }
                    else
                    {
                        result += "'";
                    }
                }
                result += Value;
                if (typ == "char")
                {
                    if (arrayLength > 1)
                    {
                        result += "\"";
                    }
                    else
                    {
                        result += "'";
                    }
                }
            }

            result +=";";
            if (meaning!= ""){
                result= result + " //"+meaning;
            }
            result +="\n";
            return result;
        }

        /// <summary>
        /// Field-by-field copy; every field is a string, int or bool, so the copy can be changed
        /// without affecting the original.
        /// </summary>
        internal Variable copy()
        {
            Variable result = new Variable();
            result.arrayLength = arrayLength;
            result.arrayLength2 = arrayLength2;
            result.meaning = meaning;
            result.isPointer = isPointer;
            result.name = name;
            result.typ = typ;
            result.initialValue = initialValue;

            return result;

        }

        /// <summary>
        /// Reports equality only: 0 when all seven fields match and -1 otherwise, never 1, so it
        /// cannot be used to order variables.
        /// </summary>
        internal Int32 compareTo(Variable test)
        {
            if (name != test.name) return -1;
            if (meaning != test.meaning) return -1;
            if (typ != test.typ) return -1;
            if (arrayLength != test.arrayLength) return -1;
            if (arrayLength2 != test.arrayLength2) return -1;
            if (isPointer != test.isPointer) return -1;
            if (initialValue != test.initialValue) return -1;
            return 0;
        }

        /// <summary>
        /// The second dimension is shown only when the first exceeds 1: a 3x4 array prints as
        /// a:int[3][4], but a 1x4 array prints as a:int.
        /// </summary>
        public override String ToString()
        {
            String result = name + ":" + typ;

            if (arrayLength > 1)
            {
                result = result + "[" + arrayLength + "]";
                if (arrayLength2 > 1)
                {
                    result = result + "[" + arrayLength2 + "]";
                }
            }
            return result;
        }
    }
}
