using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Struktograf2.Properties;

namespace Struktograf2
{
    #region Element
    /**Enthält den grundlegenden Aufbau eines Elements.
     */
    public abstract class Element
    {
        protected Block block; 
        protected string text;
        protected string code;
        #region (de-)serialization methods

        internal abstract void save(ref string xmlString);
        internal abstract Element copy();

        internal abstract ElementControl createElementControl();
        internal abstract void parse(XmlElement e);
        #endregion
        #region Implement IComparable interface
        public abstract int compareTo(Element element);
        #endregion
        public Element()
		{
        }

        /// <summary>
        /// The parameterless constructor leaves text and code null; this one sets both to empty
        /// strings.
        /// </summary>
        public Element(Block b)
		{
			this.block = b;

            this.code = "";
            text = "";
		}
		#region constructors
        #region properties
        // getter and setter of content (another language than code).
        public string Text
        {
            get{return this.text;}
            set{this.text = value;}
        }
        // getter and setter for code.
        public virtual string Code
        {
            get{return this.code;}
            set{this.code = value;}
        }
        // Element's parent-block setter.
        public virtual void setBlock(Block b)
		{
			block = b;
        }
        // Element's parent-block getter.
        public Block getBlock(){return block;}
        internal virtual List<Variable> getVariables()
        {
            return block.getVariables();
        }
        // makes clone of Element and sets clone's parent block to incoming Block
        internal virtual Element copyToClone(Block b)
        {
        	// copy() decides how deep the clone goes; the clone is then moved under b instead of
        	// keeping the source's parent.
        	Element e = copy(); // produces clone
        	e.setBlock(b); 
        	return e;
        }
        #endregion
        #endregion // constructors
        #region methods
        internal virtual void createCode(ref string s)
        {
            if (Structogram.activeElements.Contains(this))
            {
                // Active elements are marked with a leading "@" in the generated code.
                s+="@"; // marks active elements          
            }
        }

        #region Methods
          internal virtual List<Variable> getAllVariables()
          {
            
            return block.getAllVariables();           
          }
          /**
           Compares the gicen component with *this* and checks if it is a parent of the given
            component*/
          internal virtual bool isChildOf (Element sourceElement)
          {
            if ( this == sourceElement)
                return true;
            // Walks up through the parent blocks; an element counts as its own child.
            return block.isChildOf (sourceElement);

          }

        #endregion
        

        #region conflicts
        // returns structogram to which element belongs to.
        internal virtual Structogram getStructogram()
        {            
           return this.block.getStructogram();            
        }

        /**finds conflicts between functin variables (parameters) and called function variables. You are 
         * * not allowed to give a function's local (its) variable to a caller as argument (may happen only 
         * * after renaming of variable)*/
        internal virtual List<Conflict> getConflicts()
        {
            List<Conflict> result = new List<Conflict>();
            return result;
        }

        /**
         * Given argument variables from all function calls are collected in the list
         * * Delegated to children.
         * @return 
         */
        internal virtual List<FunctionCall> getFunctionCalls()
        {
            List<FunctionCall> result = new List<FunctionCall>();
            return result;
        }
        #endregion

        #region edit structogram
        internal void addControlToStructogramControl(IStructogramControl c)
        {
            AllControlls.allControlls.Add(c);           
        }

        // user chooses new loop type. loopcomponent replaces a normal block. otherwise the opposite action
        internal void surroundWithLoop(bool p)
        {
             getStructogram().surroundWithLoop(p);
        }

        /* removes this element from its block
         */
        internal void remove()
        {

            block.remove(this);
            Structogram.activeElements.Clear();
        }

        internal void paste()
        {
            // Pasted elements go directly after the clicked element, in clipboard order. Each is
            // copied, so the same clipboard can be pasted again.
            int index = block.getIndex(this); // paste position is always relative to the clicked element
            if (Structogram.clipList.Count > 0)
            {


                foreach (Element c in Structogram.clipList)
                {
                    block.add(c.copy(), index + 1); // copy and add to clicked element's right (below)
                    index++;
                }
            }
        }
        // removes clicked D from their parent block and writes to clipboardlist
        // is called when user selects delete item from contextmenu
        internal void cut()
        {
            // A click on an unselected element clears the selection and removes the element at once,
            // without filling the clipboard.
            if (!Structogram.activeElements.Contains(this))
            {
                Structogram.activeElements.Clear();
                block.remove(this);
                return;
            }
            Structogram.clipList.Clear();
            foreach (Element c in Structogram.activeElements)
            {
                Structogram.clipList.Add(c);
                c.getBlock().remove(c);
            }
            Structogram.activeElements.Clear();
        }

        /**copies all action objects into the element list*/
        internal void copyClicked()
        {
            // If the clicked element is not selected it becomes the only selection, so copying
            // always captures what was clicked.
            if (!Structogram.activeElements.Contains(this))
            {
                Structogram.activeElements.Clear();
                Structogram.activeElements.Add(this);
            }
            Structogram.clipList.Clear (); // clear paste list
            foreach (Element c in Structogram.activeElements)
            {
                Structogram.clipList.Add(c);
            }
        }

        
        /**FILL CLIPLIST WITH SELECTED ELEMENTS ON RIGHT BUTTON CLICK!!!*/
        internal void addToClipList()
        {
            // The clipboard is emptied even when this element is not selected, so right-clicking
            // outside the selection leaves nothing to paste.
            Structogram.clipList.Clear(); // clear all the paste list
            if (Structogram.activeElements.Contains(this))
            {
                foreach (Element c in Structogram.activeElements)
                {
                    Structogram.clipList.Add(c); // add all active to clipboard
                }
            }
        }
        //this is called when item gets clicked and mouse is up
        internal void selected(bool add)
        {
            // if a note field has been selected, drop it
            if (Structogram.activeElements.Count > 0 && Structogram.activeElements[0] is Structogram)
            {                
                // A selected Structogram cannot share the selection with elements, so the
                // selection is reset first.
                Structogram.activeElements.Clear();
            }
            // make a copy of activeComponents
            List<Element> activeCopy = new List<Element>();
            foreach (Element c in Structogram.activeElements)
                activeCopy.Add(c);

            // if a new element is the child of the current active block 
            // we add it to the list of actIve elements
            // if the new element belongs to av different block we begin a new list of actIve elements
            if (activeCopy.Count > 0)
            {
                // The existing selection is anchored by the block of its first element; range
                // selection only works inside that one block.
                Block s = activeCopy[0].getBlock();
                if (add)
                {
                    if (this.getBlock() == s)
                    {
                        List<Element> listOfClickedBlockElements = s.getElements();

                        // With add set and the same block, the selection becomes the contiguous
                        // run between the old first selected element and this one, in either
                        // order. For indices 5 and 2, elements 2 to 4 and 5 are selected.
                        int g = listOfClickedBlockElements.IndexOf(Structogram.activeElements[0]);
                        int z = listOfClickedBlockElements.IndexOf(this);

                        Structogram.activeElements.Clear();
                        int swap = 0;
                        if (g > z)
                        {
                            swap = g;
                            g = z;
                            z = swap;
                        }

                        for (int i = g; i <= z; i++)
                            Structogram.activeElements.Add(listOfClickedBlockElements[i]);
                        s.getBlockControl().Invalidate(true);
                    }
                    else
                    {
                        Structogram.activeElements.Clear();
                        Structogram.activeElements.Add(this);
                    }
                }
                else
                {
                    Structogram.activeElements.Clear();
                    Structogram.activeElements.Add(this);
                }


                if (s != null)
                {
                    // Repaints the block of the earlier selection so its highlight is cleared or
                    // extended.
                    s.getBlockControl().Invalidate(true);
             
                    return;
                }
                
            }
            else
                Structogram.activeElements.Add(this); // stack is empty, since no action has been selected (eg. MouseDown on empty drawingboard in "normal" mode)
            
        }


        /**user starts dragging an already selected D(s) with the left mouse button.Otherwise,
         nothing is moved. Called on MouseDown.*/
        /* existing Ds are being dragged (copy or move). MouseDown.
         */
        internal void dragDrop(bool dragAndCopy, bool dropBelow)
        {
            // Moves or copies the clipboard elements next to this element: above it by default,
            // below it when dropBelow is set. Errors are shown in a message box and nothing is
            // thrown out of this method.
            if (Structogram.clipList.Count > 0)
            {             
             
                try
                {
                    List<Element> selectionList = Structogram.clipList;
                    if (selectionList.Count > 0)
                    {
                        Block sourceBlock = selectionList[0].getBlock();// first the the action stack
                        Element targetElement = this; // clicked element on which dragging was released
                        Block targetBlock = targetElement.getBlock(); // block of clicked element

                        // error cases:
                        // action D is contant of action list
                        if (selectionList.Contains(targetElement))
                            throw (new Exception(Resources.txtSourceBlockEqualsTargetBlock));
                     
                        // element is child of one of the action blocks
                        foreach (Element c in selectionList)
                            if (targetElement.isChildOf(c))
                                throw (new Exception(Resources.txtSourceBlockContainsTargetBlock));
                       
                        // For a move, the elements are taken out of the first element's block
                        // before the target index is read, so the index already accounts for their
                        // removal when the target is in the same block.
                        if (!dragAndCopy && sourceBlock != null)
                        {
                            // remove all active action D from their parent elements
                            foreach (Element c in selectionList)
                                sourceBlock.getElements().Remove(c);
                        }
                        int targetIndex = targetBlock.getIndex(this);
                        {
                            int index = 0;
                            if (dropBelow)
                                index = targetIndex + 1;
                            else index = targetIndex;
                            // Copies are placed in the same order as the clipboard, and the
                            // clipboard is kept so it can be dropped again. A move clears it
                            // because its elements now live in the target.
                            if (dragAndCopy)
                            {
                                foreach (Element e in selectionList)
                                {
                                    Element n = e.copy();
                                    targetBlock.add(n, index);
                                    index++;
                                }
                            }
                            else
                            {
                                foreach (Element e in selectionList)
                                {
                                    targetBlock.add(e, index);
                                    index++;
                                }
                                Structogram.clipList.Clear();
                            }
                        }
                    }               
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }
        internal bool isActive()
        {
           return Structogram.activeElements.Contains(this);
        }
        #endregion

        #endregion // methods
    }
    #endregion // Element    
}
