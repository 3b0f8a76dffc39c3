/*
 * A plain structogram statement that holds a description text and free code lines. It saves and
 * parses both as <content> children, emits them as commented, indented code, and compares equal to
 * another statement only when both strings match.
 */
using System.Xml;

namespace Struktograf2
{
    public class Statement : Element
    {
        public Statement(Block b) : base(b)
        {
            Text = "";
        }

        internal override void save(ref string xmlString)
        {
            xmlString = xmlString + "<element type= ";
            xmlString = xmlString + "'statement'";
            xmlString = xmlString + ">";
            xmlString = xmlString + "<content type='text'>";
            xmlString = xmlString + Structogram.maskXml(text);
            xmlString = xmlString + "</content>";
            xmlString = xmlString + "<content type='code'>";
            xmlString = xmlString + Structogram.maskXml(code);
            xmlString = xmlString + "</content>";
            xmlString = xmlString + "</element>";
        }

        internal override Element copy()
        {
            Statement n = new Statement(block);
            n.Text = this.Text;
            n.code = this.code;

            return n;
        }

        /// <summary>
        /// After the base output, writes the text as one comment line with CRLF turned into spaces,
        /// then each \n-separated code line indented and closed with a semicolon. Example: code "a
        /// = 1\nb = 2" at stack level 0 gives "\ta = 1;\n\tb = 2;\n" followed by a blank line.
        /// </summary>
        internal override void createCode(ref string s)
        {
            base.createCode(ref s);
            string[] lines;
            lines = code.Split(new char[1] { '\n' });
            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s = s + "\t";
            }
            s = s + "// ";
            string x = Text.Replace("\r\n", " ");
            s = s + x;
            s = s + "\n";
            foreach (string line in lines)
            {
                for (int i = 0; i < block.getStackLevel() + 1; i++)
                {
                    s = s + "\t";
                }
                s = s + line;
                s = s + ";\n";
            }
            s = s + "\n";
        }

        internal override ElementControl createElementControl()
        {
            StatementControl n = new StatementControl();
            n.setElement(this);
            addControlToStructogramControl(n);
            return n;
        }

        /// <summary>
        /// Children are told apart only by their type attribute, not by element name; every child
        /// must be an element, and at least one must exist.
        /// </summary>
        internal override void parse(XmlElement element)
        {
            XmlElement node = (XmlElement)element.FirstChild;
            XmlElement temp;
            do
            {
                if (node.GetAttribute("type") == "text")
                {
                    this.Text = node.InnerText;
                }
                if (node.GetAttribute("type") == "code")
                {
                    this.Code = node.InnerText;
                }
                temp = (XmlElement)node.NextSibling; node = temp;
            } while (temp != null);
        }

        /// <summary>
        /// This is not an ordering: 0 means another Statement with equal text and code, and -1
        /// covers every other case.
        /// </summary>
        public override int compareTo(Element element)
        {
            if (!(element is Statement))
            {
                return -1;
            }

            Statement c = (Statement)element;

            if (this.text != c.text || this.code != c.code)
            {
                return -1;
            }

            return 0;
        }
    }
}
