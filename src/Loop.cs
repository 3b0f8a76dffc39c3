using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Struktograf2
{
    /// <summary>
    /// Abstract class of head-controlled loops.
    /// Contains the content.
    /// </summary>
    public abstract class Loop : Element
    {
        protected Block content;
        
        internal abstract override Element copy();
        
        public Loop(Block b)
            : base(b)
        {
            if (this.block != null)
            {
                // The content block starts at the parent's stack level here and is raised to
                // parent level plus one only when setBlock is called; a loop built with a null
                // parent starts its content at level 0.
                content = new Block(this.block.getStackLevel(), this);
            }
            else
            {
                content = new Block(0, this);
            }
            this.Text = "";			
        }

        /// <summary>
        /// Sets the reference to the parent-block.
        /// Anpasst auch den Stacklevel des Contents
        /// </summary>
        /// <param name="b">block</param>
        public override void setBlock(Block b)
        {
            base.setBlock(b);
            // Keeps the content one nesting level deeper than the parent block, which createCode
            // relies on for indentation.
            content.setStackLevel(b.getStackLevel() + 1);
        }

        /// <summary>
        /// Sets the reference to the content.
        /// </summary>
        /// <param name="b">block</param>
        public void setContent(Block b)
        {
            this.content = b;
        }

        /// <summary>
        /// Gets the content of the loop.
        /// </summary>
        /// <returns>block</returns>
        public Block getContent()
        {
            return this.content;
        }

        /// <summary>
        /// Adds a new element to the content of the loop.
        /// </summary>
        /// <param name="e">element</param>
        /// <param name="pos">position</param>
        public void add(Element e, int pos)
        {
            content.add(e, pos);
        } // END add

        /// <summary>
        /// Saves the loop and its contents to the parameter.
        /// </summary>
        /// <param name="xmlString">string to append the element and block to</param>
        internal override void save(ref string xmlString)
        {
            xmlString = xmlString + "<block>";
            this.content.save(ref xmlString);
            xmlString = xmlString + "</block>";
        } // ENDE save
		
		 /// <summary>
        /// Erstellt die zugehörige Containerklasse des General Control.
        /// </summary>
        /// <returns> Die erstellte Containerklasse</returns>
        internal override ElementControl createElementControl()
        {
            LoopControl control = new LoopControl();
            control.setElement(this);
            this.addControlToStructogramControl(control);
            return control;
        }
        
		/// <summary>
		/// Creates the c code of the element and calls this method 
		/// recursively for the elements of contained blocks.
		/// The code is appended to the passed string.
		/// </summary>
		/// <param name="s">string the code will be appended to </param>
		internal override void createCode(ref string s)
		{
			base.createCode(ref s);
		}

		/// <summary>
		/// Parses the loop element and its child elements.
		/// </summary>
		/// <param name="element">node that contains the loop</param>
        internal override void parse(XmlElement element)
        {
            // Uses the parent block's stack level, so the parent must be set before parsing; the
            // content created in the constructor is replaced.
            Block b = new Block(this.block.getStackLevel() + 1, this);
            this.setContent(b);
            // Assumes the node has at least one element child and that every child is an element;
            // a text or comment node would fail the cast.
            XmlElement child = (XmlElement)element.FirstChild;
            do
            {
                if (child.Name == "content" && child.GetAttribute("type") == "text")
                {
                    this.Text = child.InnerText;
                }
                if (child.Name == "content" && child.GetAttribute("type") == "code")
                {
                    this.Code = child.InnerText;
                }
                // Several block children would all be parsed into the same content block, in
                // document order.
                if (child.Name == "block")
                {
                    b.parse(child);
                }
                XmlElement tmp = (XmlElement)child.NextSibling;
                child = tmp;
            } while (child != null);
        }
        
        /// <summary>
        /// Returns a list of Conflicts with this element and the elements of the content.
        /// </summary>
        /// <returns>the conflicts in a list</returns>
        internal override List<Conflict> getConflicts()
        {
            // Only the content's conflicts are returned; the loop itself adds none.
            return this.content.getConflicts();
        }

        /// <summary>
        /// Returns all function calls of the element and the elements in its contents.
        /// </summary>
        /// <returns>a list of functioncall objects of the element and the element in its contents</returns>
        internal override List<FunctionCall> getFunctionCalls()
        {
            return this.content.getFunctionCalls();
        }
        
        /// <summary>
        /// Removes the loop.
        /// </summary>
        internal void removeLoop()
        {
        	// Lifts the content elements into the parent block at the loop's position, keeping
        	// their order, and then drops the loop.
        	Block parentBlock = this.getBlock();
        	List<Element> list = this.content.getElements();
        	int index = parentBlock.getIndex(this);
        	int count = 0;
        	foreach (Element e in list)
        	{
        		// Each insert goes one slot further on, so with the loop at index 3 and two
        		// children they land at 3 and 4 and the loop moves to 5 before it is removed.
        		parentBlock.add(list[count], index);
        		count++;
        		index++;
        	}
        	parentBlock.remove(this);
        }
    }


}
