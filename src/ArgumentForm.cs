/*
 * Lets the user bind each parameter of a called function to a variable visible in the enclosing
 * block. The caller sets the structogram first and then the function call control; that second
 * call loads the parameters, the argument list and the visible variables, and fills one list row
 * per parameter. Selecting a row filters the variable combo to that parameter's type. Accepting
 * replaces that parameter's entry in the argument list obtained from the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Struktograf2
{
	/// <summary>
	/// Description of ArgumentForm.
	/// </summary>
	public partial class ArgumentForm : Form
	{
		/// <summary>
		/// Row n of parameterView shows parameter[n], so list selections index straight into this
		/// list.
		/// </summary>
		private List<Parameter> parameter;
		private List<Argument> arguments;
		/// <summary>
		/// The value column of the variable combo holds positions in this list.
		/// </summary>
		private List<Variable> variables;
		private FunctionCallControl functionCallControl;
		private BlockControl ownerBlockControl;
		private Structogram structogram;
		private Block block;
		
		public ArgumentForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			cmbVariables.SelectedIndexChanged += new EventHandler(cmbVariables_SelectedIndexChanged);
		}
		
		/// <summary>
		/// SelectedValue is cast to int, which holds because updateVariableList sets ValueMember
		/// before DataSource. A single space in a disabled index box trims to empty, so no index is
		/// written for it.
		/// </summary>
		private void cmbVariables_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbVariables.SelectedValue != null)
			{
				int index = (int)cmbVariables.SelectedValue;
				if (variables[index].ArrayLength <= 1 )
				{
					cmbIndex1.Text = " ";
					cmbIndex2.Text = " ";
					cmbIndex1.Enabled = false;
					cmbIndex2.Enabled = false;
					
				}
				else
				{
					cmbIndex1.Enabled = true;
					if (variables[index].ArrayLength2 <= 1 )
					{
						cmbIndex2.Text = " ";
						cmbIndex2.Enabled = false;
						
					}
					else
					{
						cmbIndex2.Enabled = true;
					}
				}
				if (variables[index].IstPointer) //Pointer auf Variable macht keinen Sinn
				{
					chbPointer.Checked = false;
					chbPointer.Enabled = false;
				}
				else
				{
					chbPointer.Enabled = true;
				}
			}			
		}
		
		/// <summary>
		/// Needs setStructogram to have run first; without a structogram the list view stays empty
		/// and parameter and variables stay unset.
		/// </summary>
		internal void setFunctionCallControl(FunctionCallControl ac)
		{
			this.functionCallControl = ac;
			this.ownerBlockControl = (BlockControl)ac.Parent;
			block = ac.getElement().getBlock();
			this.arguments = ac.getArgument();
			if (structogram != null)
			{
				parameter = structogram.getParameter();
				variables = block.getAllVariables();
				//fill the list box with the name if the parameter
				foreach (Parameter param in parameter)
				{
					String s = param.Typ;
					if (param.IstPointer)
					{
						s += "*";
					}
					ListViewItem item = new ListViewItem(s);
					item.SubItems.Add(param.Name);
					//passende Variable suchen
					int i = 0;
					int j = 0;
					for(;i< arguments.Count && j == 0;i++) 
					{
						if (arguments[i].ParameterName == param.Name)
						{
							j++;
						}
					}
					if (j>0)
					{
						// The loop increments i once more after the match before the j test stops
						// it: a match at arguments[0] leaves i at 1, and this steps back to 0.
						i--;
						// A reference to x with indexes i and j shows as &x[i][j]; blank indexes
						// are dropped.
						String arg = arguments[i].Istreference?"&":"";
						arg += arguments[i].Name;
						if (arguments[i].Index.Trim() != "")
						{
							arg += "[" + arguments[i].Index.Trim() + "]";
						}
						if (arguments[i].Index2.Trim() != "")
						{
							arg += "[" + arguments[i].Index2.Trim() + "]";
						}
						item.SubItems.Add(arg);
					}
					else
					{
						item.SubItems.Add("?");	
					}
					parameterView.Items.Add(item);					
				}	
			}
		}
		
		private void parameterView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (parameterView.SelectedIndices.Count > 0)
			{
				int index = parameterView.SelectedIndices[0];
				txtParametertyp.Text = parameter[index].Typ;
				updateVariableList();
			}
		}
		
		private void updateVariableList()
		{
			cmbIndex1.Items.Clear();
			cmbIndex2.Items.Clear();
			DataTable table = new DataTable("Variables");
			table.Columns.Add("index",typeof(int));
			table.Columns.Add("name_typ",typeof(string));
			object[] row = new object[2];
			int index = 0;
			foreach (var item in variables)
			{
				// An empty type text offers every variable.
				if (item.Typ == txtParametertyp.Text || txtParametertyp.Text == "") 
				{
					// Stores the position in variables rather than the table row, so filtered-out
					// entries don't shift the mapping.
					row[0] = index;
					row[1] = item.Name + ": " + item.Typ;
					if (item.ArrayLength > 1)
					{
						row[1] = row[1] + "["+ item.ArrayLength+"]";
					}
					if (item.ArrayLength2 > 1)
					{
						row[1] = row[1] + "["+ item.ArrayLength2+"]";
					}
					if (item.IstPointer)
					{
						row[1] = row[1] + "*";
					}
					table.Rows.Add(row);
				}
				// Index choices are all scalar int, long or short variables, whatever the type
				// filter; the two leading spaces are trimmed off when read.
				if (item.ArrayLength <= 1)
				{
					if (item.Typ == "int" || item.Typ == "long" || item.Typ == "short")
					{
						cmbIndex1.Items.Add("  " + item.Name);
						cmbIndex2.Items.Add("  " + item.Name);
					}
				}
				index++;
			}
			cmbVariables.DisplayMember = "name_typ";
			cmbVariables.ValueMember = "index";
			cmbVariables.DataSource = table;
			cmbVariables.Invalidate();			
		}
		
		/// <summary>
		/// On OK the edited function variables go back to the block and the visible list is
		/// replaced before the combo is rebuilt. Dispose is called explicitly because a form shown
		/// with ShowDialog is not disposed when it closes.
		/// </summary>
		void BtnVariablesClick(object sender, EventArgs e)
		{
			List<Variable> functionVariables = functionCallControl.getVariables();
			VariablesForm form = new VariablesForm(functionVariables,variables);
			form.StartPosition = FormStartPosition.CenterParent;
			DialogResult result = form.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				functionVariables = form.variables;
				variables = form.controlList;
				block.setVariables(functionVariables);
				updateVariableList();
			}
			form.Dispose();
		}
		
		
		
		void BtnCancelClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();					
		}
		
		
		void BtnOKClick(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();		
		}
		
		void BtnAddClick(object sender, EventArgs e)
		{
			if (parameterView.SelectedIndices.Count > 0 && cmbVariables.SelectedValue != null)
			{
				int index = parameterView.SelectedIndices[0];
				int indexOfVar = (int)cmbVariables.SelectedValue;
				
				Variable variable = variables[indexOfVar];
				//search Argument with ParameterName
				Argument argument = null;
				// Without a break the last argument for the parameter wins; if none exists,
				// argument stays null and Remove removes nothing.
				foreach (var item in arguments)
				{
					if (item.ParameterName == parameter[index].Name)
					{
						argument = item;
					}
				}
				arguments.Remove(argument);
				{
					argument = new Argument(block);
					argument.ParameterName = parameter[index].Name;
					argument.setVariable(variable);
					argument.Index = cmbIndex1.Text.Trim();
					argument.Index2 = cmbIndex2.Text.Trim();
					argument.Istreference = chbPointer.Checked;
					arguments.Add(argument);
					
					// The row text is refreshed only when parameter and variable types match; the
					// argument is stored either way.
					if (parameter[index].Typ == variable.Typ)
					{
						String argumentText = argument.Istreference?"&":"";
						argumentText += variable.Name;
						if (argument.Index.Trim() != "")
						{
							argumentText += "[" + argument.Index + "]";
						}
						if (argument.Index2.Trim() != "")
						{
							argumentText += "[" + argument.Index2 + "]";
						}
						parameterView.SelectedItems[0].SubItems[2].Text = argumentText;
					}
					
				}
			}
		}
		
		internal void setStructogram(Structogram s)
		{
			structogram = s;
		}
	}
}
