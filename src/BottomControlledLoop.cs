/*
 * Models a loop whose condition is tested after its body: it writes itself as XML, copies itself
 * with or without a parent block, turns into a head-tested loop, emits do-while code and compares
 * itself with other elements. Text is the label and Code the condition, and every copy carries
 * both.
 */
using System;
using System.Linq;

namespace Struktograf2
{
    /// <summary>
    /// Fußgesteuerte Schleife
    /// </summary>
    public class BottomControlledLoop : Loop
    {
        public BottomControlledLoop(Block b) : base(b) { }


        /// <summary>
        /// Appends the element tag with the masked label and condition, then lets the body block
        /// append its own XML before the tag closes, so the body is nested inside this element.
        /// </summary>
        internal override void save(ref string xmlString)
        {
            xmlString += "<element type='bottomControlledLoop'>";
            xmlString += "<content type='text'>";
            xmlString += Structogram.maskXml(Text);
            xmlString += "</content>";
            xmlString += "<content type='code'>";
            xmlString += Structogram.maskXml(Code);
            xmlString += "</content>";
            content.save(ref xmlString);
            xmlString += "</element>";
        }


        /// <summary>
        /// Detached copy with a null parent block; the body goes through its own copy().
        /// </summary>
        internal override Element copy()
        {
            BottomControlledLoop bottomControlledLoop = new BottomControlledLoop(null);
            bottomControlledLoop.Text = this.Text;
            bottomControlledLoop.Code = this.Code;
            bottomControlledLoop.setContent((Block)content.copy());

            return bottomControlledLoop;
        }


        /// <summary>
        /// Unlike copy(), the clone is attached to block b, and the body is cloned with the new
        /// loop as its owner.
        /// </summary>
        internal override Element copyToClone(Block b)
        {
            BottomControlledLoop fcl = new BottomControlledLoop(b);
            fcl.Text = this.Text;
            fcl.Code = this.Code;

            fcl.setContent(content.copyToClone(fcl));

            return fcl;
        }


        /// <summary>
        /// Wandle eine Fußgesteuerte Schleife in eine kopf geteuerte um
        /// </summary>
        internal TopControlledLoop getTopLoop()
        {
            TopControlledLoop tcl = new TopControlledLoop(null);
            tcl.Text = this.Text;
            tcl.Code = this.Code;
            // Passes this loop's own content object, not a copy() of it as copy() does.
            tcl.setContent(this.content);

            return tcl;
        }

        /// <summary>
        /// After the base output, each line is indented by stack level plus one tabs (level 0 gives
        /// one tab); the body sits between do and a comment line holding the label, and an active
        /// element gets an @ before that line's indentation.
        /// </summary>
        internal override void createCode(ref string s)
        {
            base.createCode(ref s);
            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s += "\t";
            }
            s += "do\n";
            content.createCode(ref s);
            if (Structogram.activeElements.Contains(this))
            {
                s += "@";
            }
            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s += "\t";
            }
            s += "// ";
            s += this.Text;
            s += "\n";
            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s += "\t";
            }
            s += "while (";
            s += code;
            s += ");\n\n";
        }

        /// <summary>
        /// Returns -1 on any type, label or condition mismatch; otherwise the body comparison
        /// decides.
        /// </summary>
        public override int compareTo(Element element)
        {
            if (!(element is BottomControlledLoop))
            {
                return -1;
            }
            BottomControlledLoop tElement = (BottomControlledLoop)element;
            if (text != tElement.Text || code != tElement.Code)
            {
                return -1;
            }
            return content.compareTo(tElement.getContent());
        }

    }
}
