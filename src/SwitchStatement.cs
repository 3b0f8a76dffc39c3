/*
 * Models a multi-way branch in a structogram as an ordered list of case Blocks plus a separate
 * default Block, with an optional Argument whose type controls how case values are quoted. The
 * same branch list drives saving to an XML string, reloading through parse, generating indented
 * switch code, deep copying and structural comparison. The default Block always exists, but it is
 * written out or emitted as code only while hasDefaultBranch is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace Struktograf2
{
	public class SwitchStatement : Element
	{
		private bool hasDefaultBranch;
		private List<Block> branches;
		private Block defaultBranch;
		private int arrayIndex;
		private Argument argument;

		/// <summary>
		/// Branches sit one stack level below the parent block, or at level 0 when no parent is
		/// given. The three starting branches get the text and code "1", "2" and "3". The default
		/// block starts empty and takes its text from the settings.
		/// </summary>
		public SwitchStatement(Block b) : base(b)
		{
			branches = new List<Block>();
			int i = 0;
			if (b != null)
			{
				i = b.getStackLevel() + 1;
			}
			for (int j = 0; j < 3; j++)
			{
				Block block = new Block(i, this);
				block.Text = Convert.ToString(j + 1);
				block.Code = Convert.ToString(j + 1);
				branches.Add(block);
			}
			defaultBranch = new Block(i, this);
			defaultBranch.Text = Struktograf2.Properties.Settings.Default.defaultString;
		}

		public int ArrayIndex
		{
			get
			{
				return arrayIndex;
			}
			set
			{
				arrayIndex = value;
			}
		}

		public bool HasDefaultBranch
		{
			get
			{
				return hasDefaultBranch;
			}
			set
			{
				// Switching from true to false empties the default block. Any other assignment
				// puts a single Statement into the default block if that block is empty.
				if (hasDefaultBranch && !value)
				{
					defaultBranch.removeAll();
				}
				else if (defaultBranch.getElementCount() == 0)
				{
					defaultBranch.add(new Statement(defaultBranch), 0);
				}
				hasDefaultBranch = value;
			}
		}

		/// <summary>
		/// Writes the default flag, then the text and code content, the argument, each case branch
		/// in order, and finally the default block. The default block is written only when it is
		/// enabled. parse reads these back by element name.
		/// </summary>
		internal override void save(ref string xmlString)
		{
			xmlString += "<element type='switchStatement' default='";
			xmlString += (hasDefaultBranch ? "1" : "0");
			xmlString += "'>";
			xmlString += "<content type='text'>";
			if (Text != null)
			{
				xmlString += Structogram.maskXml(Text);
			}
			xmlString += "</content>";
			xmlString += "<content type='code'>";
			if (Code != null)
			{
				xmlString += Structogram.maskXml(Code);
			}
			xmlString += "</content>";
			if (argument != null)
			{
				argument.save(ref xmlString);
			}
			foreach (Block branch in branches)
			{
				branch.save(ref xmlString);
			}
			if (hasDefaultBranch)
			{
				defaultBranch.save(ref xmlString, true);
			}
			xmlString += "</element>";
		}

		internal override Element copy()
		{
			// Built with no parent, so the three seeded branches are cleared and replaced by
			// copies of this element's branches.
			SwitchStatement switchStatement = new SwitchStatement(null);
			switchStatement.Text = Text;
			switchStatement.Code = code;
			switchStatement.removeAllBranches();
			if (argument != null)
			{
				switchStatement.argument = argument.copyToClone(switchStatement.block);
			}
			foreach (Block branch in branches)
			{
				Block block = (Block)branch.copy();
				switchStatement.addBranch(block);
			}
			// Set before setDefaultBranch, so any placeholder the setter inserts goes into the
			// constructor's default block, which the copied block then replaces.
			switchStatement.HasDefaultBranch = hasDefaultBranch;
			switchStatement.setDefaultBranch((Block)defaultBranch.copy());
			return switchStatement;
		}

		internal override Element copyToClone(Block b)
		{
			// Unlike copy, the branches are rebuilt with copyToClone so they point to the new
			// switch as their owner, at b's level plus one.
			SwitchStatement switchStatement = new SwitchStatement(b);
			switchStatement.Text = Text;
			switchStatement.Code = code;
			if (argument != null)
			{
				switchStatement.argument = argument.copyToClone(switchStatement.block);
			}
			switchStatement.removeAllBranches();
			foreach (Block branch in branches)
			{
				switchStatement.addBranch(branch.copyToClone(switchStatement));
			}
			switchStatement.HasDefaultBranch = hasDefaultBranch;
			switchStatement.setDefaultBranch(defaultBranch.copyToClone(switchStatement));
			return switchStatement;
		}

		public void removeAllBranches()
		{
			branches.Clear();
		}

		private void setBranches(List<Block> neweBranches)
		{
			branches = neweBranches;
		}

		internal override void createCode(ref string s)
		{
			base.createCode(ref s);
			// Header lines get stackLevel+1 tabs and each break gets stackLevel+2. For example, at
			// level 1 the switch line has two tabs and break has three.
			int stackLevel = getBlock().getStackLevel();
			for (int i = 0; i < stackLevel + 1; i++)
			{
				s += "\t";
			}
			s = s + "//" + Text + "\n";
			for (int j = 0; j < stackLevel + 1; j++)
			{
				s += "\t";
			}
			s = s + "switch(" + code + ")\n";
			for (int k = 0; k < stackLevel + 1; k++)
			{
				s += "\t";
			}
			s += "{\n";
			foreach (Block branch in branches)
			{
				// Every case line gets an "@" prefix while this element is in
				// Structogram.activeElements.
				if (Structogram.activeElements.Contains(this))
				{
					s += "@";
				}
				for (int l = 0; l < stackLevel + 1; l++)
				{
					s += "\t";
				}
				s += "case ";
				// The case value is written only when an argument is set. A char argument wraps it
				// in single quotes, so branch Code a becomes case 'a':. Without an argument the
				// line is just "case :".
				if (argument != null)
				{
					if (argument.Typ == "char")
					{
						s += "'";
					}
					s = s + branch.Code;
					if (argument.Typ == "char")
					{
						s += "'";
					}
				}
				s += ":\n";
				branch.createSwitchCaseCode(ref s);
				s += "\n";
				for (int m = 0; m < stackLevel + 2; m++)
				{
					s += "\t";
				}
				s += "break;\n";
			}
			// The default section gets no break line.
			if (hasDefaultBranch)
			{
				for (int n = 0; n < stackLevel + 1; n++)
				{
					s += "\t";
				}
				s += "default";
				s = s + ":\n";
				defaultBranch.createSwitchCaseCode(ref s);
				s += "\n";
			}
			for (int num = 0; num < stackLevel + 1; num++)
			{
				s += "\t";
			}
			s += "}\n";
		}

		internal override ElementControl createElementControl()
		{
			SwitchStatementControl switchStatementControl = new SwitchStatementControl();
			switchStatementControl.setElement(this);
			addControlToStructogramControl(switchStatementControl);
			return switchStatementControl;
		}

		public int getBranchCount()
		{
			return branches.Count;
		}

		internal IEnumerable<Block> getBranches()
		{
			return branches;
		}

		internal void loescheBranch(int index)
		{
			branches.RemoveAt(index);
		}

		public Block addBranch()
		{
			// The new branch is one level deeper than the owning block and is appended after the
			// existing branches.
			Block newBranch = new Block(block.getStackLevel() + 1, this);
			branches.Add(newBranch);
			return newBranch;
		}

		/// <summary>
		/// Same depth rule as addBranch, but the new branch is inserted at pos. pos must be between
		/// 0 and the branch count.
		/// </summary>
		internal Block fuegeBranchEin(int pos)
		{
			Block block = new Block(getBlock().getStackLevel() + 1, this);
			branches.Insert(pos, block);
			return block;
		}

		public void addBranch(Block newBranch)
		{
			branches.Add(newBranch);
		}

		public void setDefaultBranch(Block b)
		{
			defaultBranch = b;
		}

		public Block getDefaultBranch()
		{
			return defaultBranch;
		}

		/// <summary>
		/// Walks the children of e through NextSibling, casting each one to XmlElement. e therefore
		/// needs at least one child, and every child must be an element. The flag is assigned
		/// directly, bypassing the setter's placeholder logic. Each block child is appended as a
		/// case, and a defaultBranch child replaces the default block.
		/// </summary>
		internal void parse(XmlElement e, Block b)
		{
			if (e.GetAttribute("default") == "1")
			{
				hasDefaultBranch = true;
			}
			else
			{
				hasDefaultBranch = false;
			}
			removeAllBranches();
			XmlElement xmlElement = (XmlElement)e.FirstChild;
			do
			{
				if (xmlElement.Name == "content" && xmlElement.GetAttribute("type") == "text")
				{
					Text = xmlElement.InnerText;
				}
				if (xmlElement.Name == "content" && xmlElement.GetAttribute("type") == "code")
				{
					Code = xmlElement.InnerText;
				}
				if (xmlElement.Name == "argument")
				{
					argument = new Argument(block);
					argument.parse(xmlElement);
				}
				if (xmlElement.Name == "block")
				{
					// b supplies the depth, so parsed branches sit at b's level plus one.
					Block branchBlock = new Block(b.getStackLevel() + 1, this);
					addBranch(branchBlock);
					branchBlock.parse(xmlElement);
				}
				if (xmlElement.Name == "defaultBranch")
				{
					Block block2 = new Block(b.getStackLevel() + 1, this);
					setDefaultBranch(block2);
					block2.parse(xmlElement);
				}
				xmlElement = (XmlElement)xmlElement.NextSibling;
			}
			while (xmlElement != null);
		}

		/// <summary>
		/// Collects only from the case branches, in order. The default block is not visited.
		/// </summary>
		internal override List<Conflict> getConflicts()
		{
			List<Conflict> list = new List<Conflict>();
			foreach (Block branch in branches)
			{
				list.AddRange(branch.getConflicts());
			}
			return list;
		}

		internal override List<FunctionCall> getFunctionCalls()
		{
			List<FunctionCall> list = new List<FunctionCall>();
			foreach (Block branch in branches)
			{
				list.AddRange(branch.getFunctionCalls());
			}
			return list;
		}

		internal override void parse(XmlElement e)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		internal Argument getArgument()
		{
			return argument;
		}

		/// <summary>
		/// Replaces any existing argument with a new one built from the variable and the two index
		/// strings.
		/// </summary>
		internal void setArgument(Variable v, string index, string index2)
		{
			argument = new Argument(block);
			argument.setVariable(v);
			argument.Index = index;
			argument.Index2 = index2;
		}

		/// <summary>
		/// Returns 0 when text, code, the branch count and each branch compared pairwise in order
		/// all match, and -1 otherwise. The argument and the default block are not compared.
		/// </summary>
		public override int compareTo(Element element)
		{
			if (!(element is SwitchStatement))
			{
				return -1;
			}
			SwitchStatement switchStatement = (SwitchStatement)element;
			if (text != switchStatement.text)
			{
				return -1;
			}
			if (code != switchStatement.code)
			{
				return -1;
			}
			int count = branches.Count;
			if (count != switchStatement.branches.Count)
			{
				return -1;
			}
			for (int i = 0; i < count; i++)
			{
				if (branches[i].compareTo(switchStatement.branches[i]) != 0)
				{
					return -1;
				}
			}
			return 0;
		}
	}
}
