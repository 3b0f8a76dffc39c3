/*
 * Models a counting loop as a counter variable, start and end expressions, a comparison operator
 * and a step sign, together with a body block one nesting level deeper. save writes these parts as
 * typed content entries followed by the body; parse reads them back, binds the counter by name to
 * a variable visible from the parent block, and rebuilds the header code with setCode. copy and
 * copyToClone duplicate the parts and the body, and createCode writes a commented C for header
 * that is followed by the body's code.
 */
using System.Collections.Generic;
using System.Xml;

namespace Struktograf2
{
    public class ForLoop : Loop
    {
        private Variable counter;
        private string start;
        private string end;
        private string comparer;
        /// <summary>
        /// Only '+' or '-' are accepted through the Step property; setCode doubles the sign into ++
        /// or --.
        /// </summary>
        private char step = '+';

        public ForLoop(Block b) : base(b) { }

        #region Properties

        public Variable Counter
        {
            get { return counter; }
            set { counter = value; }
        }

        public char Step
        {
            get { return step; }
            // Any other character is ignored and the previous step is kept.
            set
            {
                if (value == '+' || value == '-')
                    step = value;
            }
        }

        public string Start
        {
            get { return start; }
            set { start = value; }
        }

        public string End
        {
            get { return end; }
            set { end = value; }
        }

        public string Comparer
        {
            get { return comparer; }
            // An operator outside these five leaves the comparer unchanged, which starts out null.
            set
            {
                if (value == "<" || value == ">" || value == ">=" || value == "<=" || value == "==")
                    comparer = value;
            }
        }

        public override string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        #endregion
        
        internal override void save(ref string xmlString)
        {
            xmlString += "<element type='ForLoop'>";

            xmlString += "<content type='text'>";
            xmlString += Structogram.maskXml(this.Text);
            xmlString += "</content>";

            // The counter entry is written only when a counter is set; parse then leaves counter
            // null.
            if (counter != null)
            {
                xmlString += "<content type='counter'>";
                xmlString += Structogram.maskXml(counter.Name);
                xmlString += "</content>";
            }

            xmlString += "<content type='start'>";
            xmlString += Structogram.maskXml(start);
            xmlString += "</content>";

            xmlString += "<content type='comparer'>";
            xmlString += Structogram.maskXml(comparer);
            xmlString += "</content>";

            xmlString += "<content type='end'>";
            xmlString += Structogram.maskXml(end);
            xmlString += "</content>";

            xmlString += "<content type='step'>";
            xmlString += Structogram.maskXml(step.ToString());
            xmlString += "</content>";

            xmlString += "<content type='code'>";
            xmlString += Structogram.maskXml(this.Code);
            xmlString += "</content>";

            // The body block follows all content entries inside the same element.
            content.save(ref xmlString);

            xmlString += "</element>";
        }

        /// <summary>
        /// The copy has no parent block, and its body is copied with copy rather than copyToClone.
        /// </summary>
        internal override Element copy()
        {
            ForLoop copy = new ForLoop(null);
            copy.Text = this.Text;
            copy.Code = this.Code;
            copy.Start = start;
            copy.End = end;
            copy.Step = step;
            copy.Comparer = comparer;
            if (counter != null)
                copy.Counter = counter.copy();
            copy.setContent((Block)content.copy());
            return copy;
        }

        /// <summary>
        /// Here the copy is attached to block b, and the body is cloned with the new loop as its
        /// owner.
        /// </summary>
        internal override Element copyToClone(Block b)
        {
            ForLoop cloneLoop = new ForLoop(b);
            cloneLoop.Text = this.Text;
            cloneLoop.Code = this.Code;
            cloneLoop.Start = start;
            cloneLoop.End = end;
            cloneLoop.Step = step;
            cloneLoop.Comparer = comparer;
            if (counter != null)
                cloneLoop.Counter = counter.copy();
            cloneLoop.setContent(content.copyToClone(cloneLoop));
            return cloneLoop;
        }
        
        internal override void createCode(ref string s)
        {
            base.createCode(ref s);

            // One tab more than the parent block's stack level, so level 1 gives two tabs before
            // the comment and before the header.
            for (int i = 0; i < block.getStackLevel() + 1; i++)
                s += "\t";

            s += "// ";
            s += this.Text;
            s += "\n";

            for (int i = 0; i < block.getStackLevel() + 1; i++)
                s += "\t";

            s += "for (";
            s += this.code;
            s += ")\n";

            this.content.createCode(ref s);
        }

        /// <summary>
        /// The body block must exist before the loop, because a block entry may come before or
        /// after the content entries. The code entry that is read here is replaced at the end by
        /// setCode, which rebuilds it from the parts.
        /// </summary>
        internal override void parse(XmlElement element)
        {
            Block contentBlock = new Block(block.getStackLevel() + 1, this);
            this.setContent(contentBlock);
            // The do-while reads FirstChild before any check, so the element is expected to have
            // at least one child.
            XmlElement subelement = (XmlElement)element.FirstChild;

            do
            {
                if (subelement.Name == "content" &&	subelement.GetAttribute("type") == "text")
                {
                    this.Text = subelement.InnerText;
                }

                if (subelement.Name == "content" &&	subelement.GetAttribute("type") == "code")
                {
                    this.Code = subelement.InnerText;
                }

                if (subelement.Name == "content" && subelement.GetAttribute("type") == "start")
                {
                    this.start = subelement.InnerText;
                }

                if (subelement.Name == "content" && subelement.GetAttribute("type") == "comparer")
                {
                    // The field is set directly, so the operator check in the Comparer setter does
                    // not apply to loaded files.
                    this.comparer = subelement.InnerText;
                }

                if (subelement.Name == "content" && subelement.GetAttribute("type") == "end")
                {
                    this.end = subelement.InnerText;
                }

                if (subelement.Name == "content" && subelement.GetAttribute("type") == "step")
                {
                    // Only the first character is kept, and it is not checked against '+' or '-'.
                    this.step = subelement.InnerText[0];
                }

                if (subelement.Name == "content" &&	subelement.GetAttribute("type") == "counter")
                {
                    // The name is matched against every variable the parent block reports; if
                    // several match, the last one wins, and if none matches, counter stays null.
                    List<Variable> globalVariables = this.block.getAllVariables();

                    foreach (Variable globalV in globalVariables)
                    {
                        if (globalV.Name == subelement.InnerText)
                        {
                            this.counter = globalV;
                        }
                    }
                }

                if (subelement.Name == "block")
                {
                    contentBlock.parse(subelement);
                }
                subelement = (XmlElement)subelement.NextSibling;
            } while (subelement != null);

            //generate code
            setCode();

        }

        /// <summary>
        /// Counter i, Start 0, Comparer "&lt;", End 10 and Step '+' give "i = 0; i &lt; 10; i ++".
        /// Without a counter, the name parts are empty.
        /// </summary>
        internal void setCode()
        {
            string counterName = this.Counter != null ? this.Counter.Name : "";
            this.Code = counterName + " = " + this.Start + "; " + counterName + " " + this.Comparer + " " + this.End + "; " + counterName + " " + this.Step + this.Step;

        }
        #region Comparer
        /// <summary>
        /// Returns -1 for another element type or for a different text or header code; otherwise
        /// the result comes from comparing the bodies. Start, end and step count only through the
        /// code.
        /// </summary>
        public override int compareTo(Element element)
        {
            if (!(element is ForLoop))
            {
                return -1;
            }

            ForLoop el = (ForLoop)element;

            if (this.text != el.text || this.code != el.code)
            {
                return -1;
            }

            return this.content.compareTo(el.content);
        }
        #endregion
    }
}
