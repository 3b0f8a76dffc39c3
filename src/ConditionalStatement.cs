/*
 * Models a two-branch if/else element: it owns a left and a right block that sit one nesting level
 * below its parent block, and hands saving, copying, code generation, parsing, conflict and
 * function-call gathering and comparison on to both branches, left first. Saving writes the text,
 * the code, then the left and right blocks inside one element tag. Parsing reads them back in that
 * order, so the first block tag becomes the left branch. Generated code is a comment line, an if
 * line, the left block, an else line and the right block.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Struktograf2
{
    public class ConditionalStatement : Element
    {
        /// <summary>
        /// The left block is emitted right after the if line and the right block after else, so
        /// left is the true branch and right the false branch.
        /// </summary>
        private Block left;
        private Block right;

        public ConditionalStatement(Block b)
            : base(b)
        {
            // A null parent, as passed by copy, puts both branches at level 0; otherwise they sit
            // one deeper, e.g. a parent at level 2 gives branches at level 3.
            int newLevel = 0;
            if (b != null)
            {
                newLevel = b.getStackLevel() + 1;
            }
            left = new Block(newLevel, this);
            right = new Block(newLevel, this);
        }

        public Block getRight()
        {
            return right;
        }

        public void setRight(Block b)
        {
            right = b;
        }

        public Block getLeft()
        {
            return left;
        }

        public void setLeft(Block b)
        {
            left = b;
        }


        #region Copy/Parse
        /// <summary>
		/// saves an element into the xml file format
		/// </summary>
		/// <param name="xmlString">reference to the string to append data</param>
		internal override void save(ref String xmlString)
        {
            xmlString = xmlString + "<element type='conditionalStatement'>";
            xmlString = xmlString + "<content type='text'>";
            xmlString = xmlString + Structogram.maskXml(Text);
            xmlString = xmlString + "</content>";
            xmlString = xmlString + "<content type='code'>";
            xmlString = xmlString + Structogram.maskXml(Code);
            xmlString = xmlString + "</content>";
            left.save(ref xmlString);
            right.save(ref xmlString);
            xmlString = xmlString + "</element>";
        }

        /// <summary>
        /// Returns a deep copy of the element
        /// </summary>
        /// <returns></returns>
        internal override Element copy()
        {
            // Built without a parent, so the branch levels stay 0 until setBlock gives the copy a
            // parent and recomputes them.
            ConditionalStatement result = new ConditionalStatement(null);
            result.Text = Text;
            result.Code = code;

            result.setLeft((Block)left.copy());
            result.setRight((Block)right.copy());

            return result;
        }

        internal override Element copyToClone(Block b)
        {
            // Unlike copy, the cloned branches get the new statement as their owner through
            // copyToClone(result).
            ConditionalStatement result = new ConditionalStatement(b);
            result.Text = Text;
            result.Code = code;
            result.setLeft(left.copyToClone(result));
            result.setRight(right.copyToClone(result));

            return result;
        }
        /// <summary>
		/// Adds the code of the Conditional Statement to the target string,
		/// indenting it by the stack level of its block
		/// </summary>
		/// <param name="s">reference to the string to add</param>
		internal override void createCode(ref String s)
        {
            base.createCode(ref s);
            // Each header line gets the parent level plus one tabs, e.g. a parent at level 1 gives
            // two tabs before the comment, the if and the else; the branch bodies indent
            // themselves.
            for (int c = 0; c < block.getStackLevel() + 1; c++)
            {
                s += "\t";
            }
            s += "//" + Text + "\n";

            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s += "\t";
            }
            s = s + "if (" + Code + ")" + "\n";
            left.createCode(ref s);

            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s += "\t";
            }
            s = s + "else" + "\n";
            right.createCode(ref s);
            // The trailing newline separates the else branch from whatever element follows.
            s = s + "\n";

        }
        #endregion

        /// <summary>
        /// sets the block to 'b' and calculates the stacklevel 
        /// for the sub-block containers
        /// </summary>
        /// <param name="b">Parent block</param>
        public override void setBlock(Block b)
        {
            base.setBlock(b);
            // Recomputing both branch levels from the new parent keeps the generated indentation
            // right when the statement moves to another nesting depth.
            left.setStackLevel(b.getStackLevel() + 1);
            right.setStackLevel(b.getStackLevel() + 1);
        }
        #region getController
        internal override ElementControl createElementControl()
        {
            conditionalStatementControl conditionalStatementControl = new conditionalStatementControl();
            conditionalStatementControl.setElement(this);
            addControlToStructogramControl(conditionalStatementControl);
            return conditionalStatementControl;
        }
        #endregion


        internal IEnumerable<Block> getBranches()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region parse
        /// <summary>
        /// parses a Conditional statement from xml form
        /// </summary>
        /// <param name="element">xml node that has to be parsed into the element</param>
        internal override void parse(XmlElement element)
        {
            // Fresh empty branches replace the old ones before reading, and their level comes from
            // the parent block, so the parent must be set before parse is called.
            Block left = new Block(block.getStackLevel() + 1, this);
            Block right = new Block(block.getStackLevel() + 1, this);
            setLeft(left);
            setRight(right);
            // The first block child fills the left branch; every later block child is parsed into
            // the right one.
            Boolean gotLeft = false;

            // The loop expects at least one child, and each child must be an XmlElement for the
            // casts to hold.
            XmlElement child = (XmlElement)element.FirstChild;
            do
            {
                // Text and code content are told apart only by their type attribute, not by the
                // tag name.
                if (child.GetAttribute("type") == "text")
                {
                    this.Text = child.InnerText;
                }
                if (child.GetAttribute("type") == "code")
                {
                    this.Code = child.InnerText;
                }
                if (child.Name == "block")
                {
                    if (gotLeft)
                    {
                        right.parse(child);
                    }
                    else
                    {
                        left.parse(child);
                        gotLeft = true;
                    }

                }
                XmlElement nextSibling = (XmlElement)child.NextSibling;

                child = nextSibling;
            } while (child != null);
        }
        #endregion

        /// <summary>
        /// The condition itself adds nothing; only conflicts from the left branch, then the right,
        /// are collected.
        /// </summary>
        internal override List<Conflict> getConflicts()
        {
            List<Conflict> result = new List<Conflict>();
            result.AddRange(left.getConflicts());
            result.AddRange(right.getConflicts());

            return result;
        }

        internal override List<FunctionCall> getFunctionCalls()
        {
            List<FunctionCall> result = new List<FunctionCall>();
            result.AddRange(left.getFunctionCalls());
            result.AddRange(right.getFunctionCalls());

            return result;
        }

        /// <summary>
        /// Only equality is reported: 0 when the text, the code and both branches match, otherwise
        /// -1, with no ordering.
        /// </summary>
        public override int compareTo(Element element)
        {
            if (!(element is ConditionalStatement)) return -1;

            ConditionalStatement test = (ConditionalStatement)element;
            if (text != test.text) return -1;
            if (code != test.code) return -1;
            if (left.compareTo(test.left) != 0) return -1;
            if (right.compareTo(test.right) != 0) return -1;

            return 0;
        }
    }
}
