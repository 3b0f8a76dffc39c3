/*
 * Holds an ordered list of enumeration value names for a user type and keeps it editable by
 * position and by name. The same list is written to and read back from the project XML, and turned
 * into a C typedef. parse appends to the list, so it expects a fresh instance; save and createCode
 * keep the list order.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Struktograf2.Properties;

namespace Struktograf2
{
    public class EnumerationType : UserType
    {
        /// <summary>
        /// Order matters: it is the order of the saved values and of the generated enum constants.
        /// </summary>
        private List<string> enumerationElements;

        public EnumerationType()
        {
            enumerationElements = new List<string>();
        }

        public List<String> getEnumerationElements()
        {
            return enumerationElements;
        }


        /// <summary>
        /// List.Insert semantics apply: position may equal Count to append, and any value outside
        /// 0..Count throws.
        /// </summary>
        public void addEnumerationElement(String v, int position)
        {
            enumerationElements.Insert(position, v);
            return;
        }

        /// <summary>
        /// Removes only one entry per call, even when the name occurs several times, because
        /// List.Remove drops the first equal string; an unknown name changes nothing.
        /// </summary>
        public void deleteEnumerationElement(String name)
        {
            string toDelete = null;
            foreach (String u in enumerationElements)
            {
                if (u == name)
                {
                    toDelete = u;
                }
            }
            if (toDelete != null)
            {
                enumerationElements.Remove(toDelete);
            }
            return;
        }

        /// <summary>
        /// Replaces the entry in place, so its position in the list, and so its enum order, is
        /// kept. An unknown name leaves the list as it is, and so does an empty name, because an
        /// empty string also marks "not found" here.
        /// </summary>
        public void updateEnumerationElement(String name, String substitute)
        {
            String elementToUpdate = "";

            int i = 0;
            int index = 0;

            //find elements to update
            foreach (String u in enumerationElements)
            {
                if (u == name)
                {
                    elementToUpdate = u;
                    // the substitute takes the place of the (last) match
                    index = i;
                }
                i++;
            }

            if (elementToUpdate != "")
            {
                enumerationElements.RemoveAt(index);
                enumerationElements.Insert(index, substitute);
            }
        }

        internal override void save(ref string xmlProject)
        {
            // Name, meaning and values are masked for the XML.
            xmlProject += "<enumerationtype name='";
            xmlProject += Structogram.maskXml(name);
            xmlProject += "' meaning='";
            xmlProject += Structogram.maskXml(meaning);
            xmlProject += "'>";

            foreach (String e in enumerationElements)
            {
                xmlProject += "<value>" + Structogram.maskXml(e) + "</value>";
            }

            xmlProject += "</enumerationtype>";
        }

        /// <summary>
        /// Appends the text of each child named value in document order; other child elements are
        /// skipped.
        /// </summary>
        internal override void parse(XmlElement enumeration)
        {
            name = enumeration.GetAttribute("name");
            meaning = enumeration.GetAttribute("meaning");

            art = Resources.dlgStructure;

            foreach (XmlElement value in enumeration.ChildNodes)
            {
                if (value.Name == "value")
                {
                    enumerationElements.Add(value.InnerText);
                }
            }
        }

        /// <summary>
        /// For name Color, meaning "hue" and values Red, Green this builds "typedef enum ColorTag
        /// {Red, Green} Color; //hue" plus a newline; with no values the braces stay empty.
        /// </summary>
        internal override void createCode(ref string code)
        {
            code += "typedef ";
            code += "enum ";
            code += name;
            code += "Tag {";
            int max = enumerationElements.Count;
            int count = 0;

            foreach (String e in enumerationElements)
            {
                code += e;
                // A separator follows every value but the last.
                if (count < max - 1)
                {
                    code += ", ";
                }
                count++;
            }

            code += "} ";
            code += name;
            code += "; //";
            code += meaning;
            code += "\n";
        }
    }
}
