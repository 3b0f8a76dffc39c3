using System;
using System.Collections.Generic;
using System.Xml;

namespace Struktograf2
{
	/// <summary>
	/// Class containing an argument with all its necessary info and methods.
	/// </summary>
	public class Argument
	{
		#region fields
		/// <summary>
		/// Null until setVariable or a matching parse or copy sets it; Typ, Name and createCode
		/// need it.
		/// </summary>
		private Variable variable;
		private bool istreference;
		private string arrayIndex;
		private string arrayIndex2;
		private string parameterName;
		private Block block;
        #endregion

        #region constructors
        
        /// <summary>
        /// Createss an Argument containing a block as reference.
        /// </summary>
        /// <param name="b"> parent block </param>
        public Argument(Block b)
		{
			block = b;
		}
        #endregion

        #region properties
		
		/// <summary>
		/// Getter/Setter of the isReference boolean.
		/// </summary>
		/// <returns>arg is reference?</returns>
		public bool Istreference {
			get {
				return istreference;
			}set {
				istreference = value;
			}
		}
		
		/// <summary>
		/// Getter/Setter of the variables array index.
		/// </summary>
		/// <returns>The first array index</returns>
		public string Index {
			get {
				return arrayIndex;
			}set {
				arrayIndex = value;
			}
		}
		
		/// <summary>
		/// Getter/Setter of the variable's second array index.
		/// </summary>
		/// <returns>The second array index</returns>
		public string Index2 {
			get {
				return arrayIndex2;
			}set {
				arrayIndex2 = value;
			}
		}
		
		/// <summary>
		/// Getter/Setter of the variable's type.
		/// </summary>
		/// <returns>The argument's type.</returns>
		public string Typ {
			get {
				// Type and name pass through to the shared variable, so setting them changes the
				// variable itself.
				return variable.Typ;
			}set {
				variable.Typ = value;
			}
		}
		
		/// <summary>
		/// Getter/Setter of the argument's name.
		/// </summary>
		/// <returns>the argument's name.</returns>
		public string Name {
			get {
				return variable.Name;
			}set {
				variable.Name = value;
			}
		}
		
		/// <summary>
		/// Getter/Setter of the argument's real name.
		/// </summary>
		/// <returns>the argument's name.</returns>
		public string ParameterName {
			get {
				return parameterName;
			}set {
				this.parameterName = value;
			}
		}
		#endregion
		
		#region methods
		
		/// <summary>
		/// Sets the argument's variable to the given one.
		/// </summary>
		/// <param name="var">the new variable</param>
		internal void setVariable(Variable var)
        {
            this.variable = var;
        }

		/// <summary>
		/// Returns the parent block.
		/// </summary>
		/// <returns>the parent block</returns>
		internal Block getBlock()
        {
            return block;
        }

		/// <summary>
		/// Setter of the parent block.
		/// </summary>
		/// <param name="b">the block to set as parent</param>
		internal void setBlock(Block b)
        {
            this.block = b;
        }
		#endregion
		
		#region SaveLoadPrint

		/// <summary>
		/// Saves the argument.
		/// </summary>
		/// <param name="xmlString">the string the save will be appended to</param>
		internal void save(ref string xmlString)
		{		
        	// Only the variable's name is stored; parse relinks it by name to a variable visible
        	// from the block.
        	xmlString = xmlString + "<argument parametername='";
        	xmlString = xmlString + Structogram.maskXml(this.parameterName);
        	xmlString = xmlString + "' name = '";
        	xmlString = xmlString + Structogram.maskXml(this.Name);
        	xmlString = xmlString + "' arrayIndex = '";
        	xmlString = xmlString + Structogram.maskXml(this.arrayIndex);
        	xmlString = xmlString + "' arrayIndex2 = '";
        	xmlString = xmlString + Structogram.maskXml(this.arrayIndex2);
        	xmlString = xmlString + "' reference = '";
        	// The reference flag is stored as "1" or "0"; parse treats any value but "1" as false.
        	xmlString = xmlString + (this.istreference ? "1" : "0");
        	xmlString = xmlString + "'/>";
		}
		
		/// <summary>
		/// Parses an Argument.
		/// </summary>
		/// <param name="child">node of an argument</param>
		internal void parse(XmlElement child)
        {
            string name = child.GetAttribute("name");
            string index = child.GetAttribute("arrayIndex");
            string index2 = child.GetAttribute("arrayIndex2");
            // Needs the parent block set; the arguments stay unset if no visible variable has the
            // saved name.
            List<Variable> all = this.block.getAllVariables();
            foreach (Variable v in all)
            {
            	// With several variables of the same name, the last one in the list wins.
            	if (v.Name == name)
            	{
            		this.variable = v;
            		this.arrayIndex = index;
            		this.arrayIndex2 = index2;
	            	this.ParameterName = child.GetAttribute("parametername");
	            	this.Istreference = child.GetAttribute("reference") == "1";
            	}
            }
        } // ENDE parse
		#endregion
		
		/// <summary>
		/// Creates the code of the argument.
		/// </summary>
		/// <returns>the argument's code</returns>
		internal string createCode()
		{
			string retVal = "";
			// Passing by reference prefixes the address operator, as in &x.
			if (this.istreference) {
				retVal += "&";
			}
			retVal += this.Name;
			// Indices are written only for arrays longer than 1 with a nonblank index; the second
			// needs the first. With arrayIndex "i" and arrayIndex2 "j" this gives a[i][j].
			if (variable.ArrayLength > 1 && this.arrayIndex.Trim() != "")
			{
				retVal = retVal + "[" + this.arrayIndex + "]";
				if (variable.ArrayLength2 > 1 && this.arrayIndex2.Trim() != "") {
					retVal = retVal + "[" + this.arrayIndex2 + "]";
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Returns a copy of the argument in the passed block.
		/// </summary>
		/// <param name="b">block to create and return the argument in</param>
		/// <returns>the new argument</returns>
		internal Argument copyToClone(Block b)
		{
			Argument arg = new Argument(b);
			arg.arrayIndex = this.arrayIndex;
			arg.arrayIndex2 = this.arrayIndex2;
			arg.istreference = this.istreference;
			arg.parameterName = this.parameterName;
			// The variable is looked up by name in the target block, so the clone binds to the
			// variable visible there and stays null if none exists.
			foreach (Variable v in b.getAllVariables())
			{
				if (v.Name == this.Name)
				{
					arg.variable = v;
				}
			}
			return arg;
		}
		#region Getter
		/// <summary>
		/// Returns the variable.
		/// </summary>
		/// <returns>The variable</returns>
		internal Variable getVariable()
		{
			return this.variable;
		}
		#endregion
	}
}
