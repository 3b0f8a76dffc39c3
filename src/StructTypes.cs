using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Struktograf2
{
    /// <summary>
    /// Base class of the user defined types. 
    /// </summary>
    public class UserType
    {
        #region properties
        protected string name;
        protected string art;
        protected string meaning;
        internal string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        internal string Art
        {
            get
            {
                return this.art;
            }
            set
            {
                this.art = value;
            }
        }
        internal string Meaning
        {
            get
            {
                return this.meaning;
            }
            set
            {
                this.meaning = value;
            }
        }

        #endregion
        #region methods
        /// <summary>
        /// Saving the elements of the type.
        /// </summary>
        internal virtual void save()
        {
            // Only the overload taking a string is used for saving; this one always throws.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Saving the type to a xml element tag. 
        /// </summary>
        /// <param name="xmlProject">a string to append the node to</param>
        internal virtual void save(ref string xmlProject)
        {
            // Name, kind and meaning are masked, as they go into single-quoted attributes.
            xmlProject = xmlProject + "<usertype name='";
            xmlProject = xmlProject + Structogram.maskXml(this.name);
            xmlProject = xmlProject + "' art='";
            xmlProject = xmlProject + Structogram.maskXml(this.art);
            xmlProject = xmlProject + "' meaning='";
            xmlProject = xmlProject + Structogram.maskXml(this.meaning);
            xmlProject = xmlProject + "'/>";
        }

        /// <summary>
        /// Parses a node and creates a type object representing it.
        /// </summary>
        /// <param name="element">node to parse</param>
        internal virtual void parse(XmlElement element)
        {
            this.name = element.GetAttribute("name");
            this.art = element.GetAttribute("art");
            this.meaning = element.GetAttribute("meaning");
        }
        
        
		/// <summary>
		/// Creates a typedef definition for the type as c code representing it.
		/// </summary>
		/// <param name="code">string the code will be appended to</param>
		internal virtual void createCode(ref string code)
		{
			code = code + "typedef ";
			// The kind is compared with localized resource strings, so the comparison depends on
			// the active resource language.
			if (this.art == Properties.Resources.dlgStructure)
			{
				code = code + "struct ";
			}
			if (this.art == Properties.Resources.dlgEnumeration)
			{
				code = code + "enum ";
			}
			code = code + this.name;
			if (this.art == Properties.Resources.dlgStructure)
			{
				// A plain user type of structure kind gets an empty brace pair; other kinds get
				// none.
				code = code + "{ } ";
			}
			code = code + ";";
		}
        #endregion
    }
    #region StructType
    /// <summary>
    /// Class computing and saving user defined structs.
    /// Derived from UserType.
    /// </summary>
    public class StructType : UserType
    {
        #region Fields
        private List<Variable> structElements;
        #endregion

        #region Constructors
        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public StructType()
        {
            structElements = new List<Variable>();
        }
        #endregion
		
		#region Methods

        /// <summary>
        /// Getter of the child list.
        /// </summary>
        /// <returns>list with Structelements</returns>
        public List<Variable> getStructElements()
        {
            return this.structElements;
        }
        
        /// <summary>
        /// Returns struct element by its name via linear search.
        /// </summary>
        /// <param name="elementName">names of the element to find</param>
        /// <returns>the found variable </returns>
        public Variable getStructElement(string elementName)
        {
            foreach (Variable v in structElements)
            {
            	if(v.Name == elementName)
            	{
            		return v;
            	}
            }
            return null;
        }

        /// <summary>
        /// Adds a struct element to the list.
        /// </summary>
        /// <param name="v">the struct element</param>
        /// <param name="position">position in the list</param>
        public void addStructElement(Variable v, int position)
        {
            // The position must lie between 0 and the list count, or Insert throws.
            structElements.Insert(position, v);
        }

        /// <summary>
        /// Deletes a struct element with the passed name via
        /// linear search. 
        /// </summary>
        /// <param name="name">name of the variable to remove</param>
        public void deleteStructElement(string name)
        {
            Variable d = null;
            // When several elements share the name, the last one found is the one removed.
            foreach (Variable v in structElements)
            {
                if (v.Name == name)
                {
                    d = v;
                }
            }
            if (d != null)
            {
                structElements.Remove(d);
            }
        }

        /// <summary>
        /// Updates a struct element with the passed name.
        /// All references will be removed from the structure and the insert at its old position.
        /// A linear search will return the elements and their index.
        /// </summary>
        /// <param name="name">name of the variable to update</param>
        /// <param name="substitute">the new element for the old element in the struct</param>
        public void updateStructElement(string name, Variable substitute)
        {
            Variable old = null;
            int index = 0;
            int oldIndex = 0;
            // With duplicate names, the last match is replaced and keeps its index; earlier
            // matches stay.
            foreach (Variable v in structElements)
            {
            	if (v.Name == name)
            	{
            		old = v;
            		oldIndex = index;
            	}
            	index++;
            }
            // Nothing is inserted when no element has the name.
            if (old != null) {
                structElements.Remove(old);
                structElements.Insert(oldIndex, substitute);
            }
        }
        #endregion
		
		#region SaveLoadPrint
		
		 /// <summary>
        /// Saves the type to a xml element tag. 
        /// </summary>
        /// <param name="xmlProject">a string to append the node to</param>
        internal override void save(ref string xmlProject)
        {
        	  xmlProject = xmlProject + "<structtype name='";
	          xmlProject = xmlProject + Structogram.maskXml(this.name);
	          xmlProject = xmlProject + "' meaning='";
	          xmlProject = xmlProject + Structogram.maskXml(this.meaning);
	          xmlProject = xmlProject + "'>";
	          foreach (Variable v in this.structElements)
	          {
	            v.save(ref xmlProject);
	          }
        	  xmlProject = xmlProject + "</structtype>";
        }

        /// <summary>
        /// Parses a node and creates a struct object representing it.
        /// </summary>
        /// <param name="structure">node to parse</param>
        internal override void parse(XmlElement structure)
        {
            this.name = structure.GetAttribute("name");
            this.meaning = structure.GetAttribute("meaning");
            // The kind is not stored in the file for structs; it is restored from the structure
            // resource string.
            this.art = Properties.Resources.dlgStructure;
            // Every child node is cast to XmlElement, so the struct node must hold only element
            // children, each one a variable.
            foreach (XmlElement e in structure.ChildNodes) {
                Variable v = new Variable();
                v.parse(e);
                this.structElements.Add(v);
            }
        }
        #endregion
		
		/// <summary>
		/// Creates c code representing the struct.
		/// </summary>
		/// <param name="code">the string to return the code to</param>
		internal override void createCode(ref string code)
		{
			code = code + "typedef ";
			code = code + "struct ";
			code = code + this.name;
			// The tag name gets a Tag suffix; for a struct named Point this writes "typedef struct
			// PointTag {" and ends with "} Point;".
			code = code + "Tag {";
			foreach (Variable v in this.structElements) {
				code = code + "\n";
				// Elements are generated at stack level 0, one per line, in list order.
				code = code + v.createCode(0);	
			}
			code = code + "\n} ";
			code = code + this.name;
			// The meaning is written as a line comment after the closing semicolon.
			code = code + "; //";
			code = code + this.meaning;
			code = code + "\n";
		}
    }
    #endregion
    #region DataTypes
	/// <summary>
	/// Simple class that computes the types c provides.
	/// </summary>
	public class DataTypes
	{
		#region Fields
		
		/// <summary>
		/// Singelton instance.
		/// </summary>
    	private static DataTypes singleInstance;
		
		/// <summary>
		/// list of the types
		/// </summary>
		private List<string> types;
		#endregion
		
		#region Constructor

		/// <summary>
		/// Constructor. Types ist initialized with a list of the default types.
		/// </summary>
		private DataTypes()
		{
			types = new List<string>();
			types.Add("void");
			types.Add("int");
			types.Add("float");
			types.Add("double");
			types.Add("long");
			types.Add("unsigned int");
			types.Add("unsigned long");
			types.Add("char");
			types.Add("string");
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Getter of the singleton instance.
		/// </summary>
		/// <returns>the singleton instance</returns>
		public static DataTypes Singleton 
		{
			get
			{
				// Created lazily on first access without locking, so it assumes access from a
				// single thread.
				if (singleInstance == null)
				{
					singleInstance = new DataTypes(); 
				}
			return singleInstance;
			}
		}

		#endregion
		
		#region Methods
		/// <summary>
		/// Returns a list of types.
		/// </summary>
		/// <returns>types of c</returns>
		internal List<string> getDataTypes()
		{
			// Returns a new list on every call so callers cannot change the shared default types.
			List<string> retVal = new List<string>();
			retVal.AddRange(types);
			return retVal;
		}
		
		#endregion
	}
	#endregion
}
