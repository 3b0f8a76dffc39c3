using System.Windows.Forms;

namespace Struktograf2
{
    /// <summary>
    /// A loop which has its termination criteria at its beginning.
    /// </summary>
    public class TopControlledLoop : Loop
    {
        public TopControlledLoop(Block b)
            : base(b)
        {
        }
        
        #region methods
        
        /// <summary>
        /// Saves the loop and its content to the string parameter.
        /// </summary>
        /// <param name="xmlString">string to append the element and block to</param>
        internal override void save(ref string xmlString)
        {
            // The element tag stays open around the text, the code and the content block so that
            // parse finds them as children.
            xmlString = xmlString + "<element type='topControlledLoop'>";
            // Text	
            xmlString = xmlString + "<content type='text'>";
            // Text and code are masked so that markup characters cannot break the XML.
            xmlString = xmlString + Structogram.maskXml(this.Text);
            xmlString = xmlString + "</content>";
            // Code	
            xmlString = xmlString + "<content type='code'>";
            xmlString = xmlString + Structogram.maskXml(this.Code);
            xmlString = xmlString + "</content>";
			
            this.content.save(ref xmlString);	
            xmlString = xmlString + "</element>";
        } // ENDE save
        
        /// <summary>
        /// Copies the element content class and returns a reference to it.
        /// </summary>
        /// <returns> copied element</returns>
        internal override Element copy()
        {
            // Built without a parent, so the copy's content keeps stack level 0 until setBlock is
            // called on it.
            TopControlledLoop elem = new TopControlledLoop(null);
            elem.Text = this.Text;
            elem.Code = this.Code;
            elem.setContent((Block)this.content.copy());
            return elem;
        }

        
        /// <summary>
        /// Returns a copy of this element and its contents.
        /// </summary>
        /// <param name="b">block to set as parent</param>
        /// <returns>element</returns>
        internal override Element copyToClone(Block b)
        {
            TopControlledLoop e = new TopControlledLoop(b);
            e.Text = this.Text;
            e.Code = this.Code;
            // The clone is passed as the new owner so the copied content points at the clone, not
            // at this loop.
            e.setContent(this.content.copyToClone(e));
            return e;
        }
        
        /// <summary>
        /// Returns a bottom controlled loop and copies the contents of the loop to the new element.
        /// </summary>
        /// <returns>a bottom controlled loop containing a copy of the loop</returns>
        internal BottomControlledLoop getBottomLoop()
        {
        	// Text, code and content carry over; only the loop kind changes.
        	BottomControlledLoop bcl = new BottomControlledLoop(null);
        	bcl.Text = this.Text;
        	bcl.Code = this.Code;
        	bcl.setContent((Block)this.content.copy());
        	return bcl;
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
			
			// Indents one tab deeper than the parent block's stack level; with level 1 the comment
			// and while lines get two tabs.
			for (int i = 0; i < this.block.getStackLevel() + 1; i++)
			{
				s = s + "\t";
			}
			s = s + "// ";
			s = s + this.Text;
			s = s + "\n";
			for (int i = 0; i < this.block.getStackLevel() + 1; i++)
			{
				s = s + "\t";
			}
			s = s + "while (";
			s = s + this.code;
			// No braces are written; the content block's createCode writes what follows the while
			// header.
			s = s + ")\n\n";
			this.content.createCode(ref s);
		}
		
		/// <summary>
		/// Compares two elements.
		/// </summary>
		/// <param name="element">element to compare with</param>
		/// <returns>the compare result</returns>
		public override int compareTo(Element element)
		{
			// Any other element kind, including a bottom-controlled loop with the same content,
			// counts as different.
			if (!(element is TopControlledLoop))
			{
				return -1;
			}
			
			TopControlledLoop aktTop = (TopControlledLoop) element;
			// Returns -1 for any mismatch and defers to the content comparison only when text and
			// code are equal.
			if (this.text != aktTop.text || this.code != aktTop.code)
			{
				return -1;
			}
			return this.content.compareTo(aktTop.content);
		}

		#endregion
    }
}
