/*
 * Represents a call to another structogram as a statement. The call can assign its result to a
 * variable, optionally indexed, and binds named arguments to the callee's parameters. The target
 * structogram supplies the emitted name and the parameter order in createCode, and setTarget
 * registers this call with it. getConflicts instead looks the callee up among all structograms by
 * matching this element's code. save writes the text, code, assigned variable and arguments to
 * XML, and parse rebuilds them, resolving the variable by name among the block's visible
 * variables, so the block must be set before parsing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Struktograf2
{
    public class FunctionCall : Statement
    {
        /// <summary>
        /// Starts as a fresh variable typed "void", which means the call assigns nothing:
        /// createCode then writes no "name = " prefix, and getConflicts compares the callee's
        /// return type against "void".
        /// </summary>
        private Variable assignedVariable;
        /// <summary>
        /// Index expressions are kept as text and written verbatim between brackets in createCode;
        /// they are used only when the assigned variable is an array.
        /// </summary>
        private String arrayIndex;
        private String arrayIndex2;

        public String ArrayIndex
        {
            get { return arrayIndex; }
            set { arrayIndex = value; }
        }

        public String ArrayIndex2
        {
            get { return arrayIndex2; }
            set { arrayIndex2 = value; }
        }

        private List<Argument> arguments;
        /// <summary>
        /// Callee whose Code and parameter list drive createCode; it is set only through setTarget,
        /// so the callee's list of calls stays in step with it.
        /// </summary>
        private Structogram target;

        public FunctionCall(Block b) : base(b)
        {
            arguments = new List<Argument>();
            assignedVariable = new Variable();
            assignedVariable.Typ = "void";
        }

        public Variable AssignedVariable
        {
            get { return assignedVariable; }
            set { assignedVariable = value; }
        }

        /// <summary>
        /// Builds a detached copy with no block. Target and assigned variable are assigned to the
        /// copy's fields as they are, and each argument is re-created through copyToClone with this
        /// element's block.
        /// </summary>
        internal override Element copy()
        {
            FunctionCall f = new FunctionCall(null);
            f.Text = this.Text;
            f.code = this.code;
            f.target = this.target;
            f.assignedVariable = this.assignedVariable;
            f.arrayIndex = this.arrayIndex;
            f.arrayIndex2 = this.arrayIndex2;
            foreach (Argument argument in this.arguments)
            {
                f.arguments.Add(argument.copyToClone(block));
            }
            return f;
        }

        internal override Element copyToClone(Block b)
        {
            FunctionCall f = (FunctionCall)base.copyToClone(b);

            // Rebinds the assigned variable to the variable of the same name visible in b, so the
            // clone refers to b's variable. With duplicate names the last match wins; without a
            // match, the variable from the base copy is kept.
            foreach (Variable var in b.getAllVariables())
            {
                if (this.assignedVariable.Name == var.Name)
                {
                    f.assignedVariable = var;
                }
            }

            // The arguments of the base copy are replaced by arguments bound to b.
            f.arguments.Clear();
            foreach (Argument argument in this.arguments)
            {
                Argument newArgument = argument.copyToClone(b);
                f.arguments.Add(newArgument);
            }

            return f;
        }

        /// <summary>
        /// Emits a comment line holding the text, then one call line; both are indented by the
        /// stack level plus one tab.
        /// </summary>
        internal override void createCode(ref string s)
        {
            // Without a target this list stays empty, so no arguments are written between the
            // parentheses.
            List<Parameter> parameters = new List<Parameter>();
            if (target != null)
            {
                parameters = target.getParameter();
            }

            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s = s + "\t";
            }
            s = s + "// ";
            s = s + Text;
            s = s + "\n";
            for (int i = 0; i < block.getStackLevel() + 1; i++)
            {
                s = s + "\t";
            }
            if (assignedVariable.Typ != "void")
            {
                // Indices as for arguments: only for arrays with a nonblank index, the second needs
                // the first, e.g. a[i][j] = ...
                s = s + assignedVariable.Name;
                if (assignedVariable.ArrayLength > 1 && !String.IsNullOrWhiteSpace(arrayIndex))
                {
                    s = s + "[" + arrayIndex + "]";
                    if (assignedVariable.ArrayLength2 > 1 && !String.IsNullOrWhiteSpace(arrayIndex2))
                    {
                        s = s + "[" + arrayIndex2 + "]";
                    }
                }
                s = s + " = ";
            }

            // The callee's Code is preferred as the called name; the element text is the fallback
            // when there is no target or the target has no code.
            if (target != null)
            {
                if (target.Code != null)
                {
                    s = s + target.Code;
                }
                else
                {
                    s = s + text;
                }
            }
            else
            {
                s = s + text;
            }
            s = s + "( ";

            // Arguments are written in the callee's parameter order, not in list order: for each
            // parameter, every argument whose ParameterName matches is appended. Example:
            // parameters (x, y) with arguments for y producing "2" and for x producing "1" give
            // "f( 1, 2);" when the name is f.
            for (int i = 0; i < parameters.Count; i++)
            {
                if (i > 0)
                {
                    s = s + ", ";
                }

                foreach (Argument a in arguments)
                {
                    if (a.ParameterName == parameters[i].Name)
                    {
                        s = s + a.createCode();
                    }
                }
            }

            s = s + ");";
            s = s + "\n\n";
        }

        internal override void save(ref string xmlString)
        {
            // Refreshes the stored code from the target first, so the saved callee name matches
            // what createCode would emit.
            if (target != null)
            {
                code = target.Code;
            }
            xmlString = xmlString + "<element type= ";
            xmlString = xmlString + "'functionCall'";
            xmlString = xmlString + ">";
            xmlString = xmlString + "<content type='text'>";
            xmlString = xmlString + Structogram.maskXml(text);
            xmlString = xmlString + "</content>";
            xmlString = xmlString + "<content type='code'>";
            xmlString = xmlString + Structogram.maskXml(code);
            xmlString = xmlString + "</content>";
            xmlString = xmlString + "<variable name='";
            xmlString = xmlString + Structogram.maskXml(assignedVariable.Name);
            xmlString = xmlString + "' arrayIndex = '";
            xmlString = xmlString + Structogram.maskXml(this.arrayIndex);
            xmlString = xmlString + "' arrayIndex2 = '";
            xmlString = xmlString + Structogram.maskXml(this.arrayIndex2);
            xmlString = xmlString + "'/>";
            // Each argument appends its own XML inside this element, and parse reads it back as an
            // argument child.
            foreach (Argument argument in this.arguments)
            {
                argument.save(ref xmlString);
            }

            xmlString = xmlString + "</element>";
        }

        internal override ElementControl createElementControl()
        {
            FunctionCallControl n = new FunctionCallControl();
            n.setElement(this);
            addControlToStructogramControl(n);
            return n;
        }

        /// <summary>
        /// Accepts both the attribute form, &lt;text value=…&gt; and &lt;code value=…&gt;, and the
        /// &lt;content type=…&gt; form for text and code. The loop starts at the first child and
        /// casts every sibling to XmlElement, so the element needs at least one child and only
        /// element children.
        /// </summary>
        internal override void parse(XmlElement element)
        {

            XmlElement node = (XmlElement)element.FirstChild;
            XmlElement temp;
            do
            {
                if (node.Name == "text")
                {
                    this.Text = node.GetAttribute("value");
                }

                if (node.Name == "content" && node.GetAttribute("type") == "text")
                {
                    this.Text = node.InnerText;
                }

                if (node.Name == "code")
                {
                    this.Code = node.GetAttribute("value");
                }

                if (node.Name == "content" && node.GetAttribute("type") == "code")
                {
                    this.Code = node.InnerText;
                }

                // The variable is resolved by name in the block's visible variables; if none
                // matches, the assigned variable and array indices stay unchanged.
                if (node.Name == "variable")
                {
                    String variableName = node.GetAttribute("name");
                    String arrIndex = node.GetAttribute("arrayIndex");
                    String arrIndex2 = node.GetAttribute("arrayIndex2");
                    List<Variable> allVariables = this.block.getAllVariables();
                    foreach (Variable var in allVariables)
                    {
                        if (var.Name == variableName)
                        {
                            this.AssignedVariable = var;
                            this.ArrayIndex = arrIndex;
                            this.ArrayIndex2 = arrIndex2;
                        }
                    }
                }

                if (node.Name == "argument")
                {
                    // Each argument is bound to this call's block before it parses its own node.
                    Argument a = new Argument(block);
                    a.parse(node);
                    this.arguments.Add(a);
                }

                temp = (XmlElement)node.NextSibling; node = temp;

            } while (temp != null);
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller affect code generation, saving and
        /// checks.
        /// </summary>
        internal List<Argument> getArguments()
        {
            return this.arguments;
        }

        #region Check Core

        /// <summary>
        /// The callee is found by comparing every structogram's Code with this element's code, not
        /// through the target field; when several match, the last one is checked.
        /// </summary>
        internal override List<Conflict> getConflicts()
        {
            List<Conflict> conflicts = new List<Conflict>();

            String funcCode = code;

            Structogram targetStruct = null;

            List<Structogram> allStructs = mainForm.Singleton.getStructograms();

            int foundStructsCount = 0;
            foreach (Structogram s in allStructs)
            {
                if (s.Code == funcCode)
                {
                    foundStructsCount++;
                    targetStruct = s;
                }
            }

            // When no callee exists, no further checks run and a single conflict is returned.
            if (foundStructsCount == 0)
            {
                FunctionCallConflict fcc = new FunctionCallConflict(getStructogram());
                fcc.setFunctionCall(this);
                fcc.Description = global::Struktograf2.Properties.Resources.txtFuncNotExists;
                conflicts.Add(fcc);
            }
            else
            {
                // The return type must equal the assigned variable's type. A call that assigns
                // nothing compares against "void", so an int function called without assignment is
                // reported.
                if (targetStruct.ReturnType != assignedVariable.Typ)
                {
                    FunctionCallConflict fcc = new FunctionCallConflict(getStructogram());
                    fcc.setFunctionCall(this);
                    fcc.Description = global::Struktograf2.Properties.Resources.txtTypeNotMatchingFunction;
                    conflicts.Add(fcc);
                }

                List<Parameter> functionParams = targetStruct.getParameter();
                if (functionParams.Count != this.arguments.Count)
                {
                    ParameterConflict pc = new ParameterConflict(getStructogram());
                    pc.Description = global::Struktograf2.Properties.Resources.txtArgCountNotMatchingParams;
                    pc.setFunctionCall(this);
                    conflicts.Add(pc);
                }

                // Each parameter is matched to the first argument with the same ParameterName,
                // whose type must equal the parameter's; a parameter without any argument gets its
                // own conflict. Example: parameters a:int and b:double with only an argument a:int
                // yield a count conflict and a missing-argument conflict for b.
                foreach (Parameter param in functionParams)
                {
                    int paramFound = 0;

                    for (int i = 0; i < this.arguments.Count && paramFound == 0; i++)
                    {

                        if (param.Name == this.arguments[i].ParameterName)
                        {

                            paramFound++;

                            if (param.Typ != this.arguments[i].Typ)
                            {
                                ParameterConflict pc = new ParameterConflict(getStructogram());
                                pc.setFunctionCall(this);
                                pc.setParameter(param);
                                pc.Description = global::Struktograf2.Properties.Resources.txtArgTypeNotMatchingParamType;
                                conflicts.Add(pc);
                            }
                        }
                    }

                    if (paramFound == 0)
                    {
                        ParameterConflict pc = new ParameterConflict(getStructogram());
                        pc.setFunctionCall(this);
                        pc.setParameter(param);
                        pc.Description = global::Struktograf2.Properties.Resources.txtNoArgMatchingParam;
                        conflicts.Add(pc);
                    }
                }
            }

            return conflicts;
        }

        #endregion

        /// <summary>
        /// Moves the registration: the call is removed from the old target's list of calls before
        /// being added to the new target's list.
        /// </summary>
        internal void setTarget(Structogram s)
        {
            if (this.target != null)
            {
                this.target.removeFunctionCall(this);
            }

            if (s != null)
            {
                this.target = s;
                this.target.addFunctionCall(this);
            }
        }

        public Structogram Target
        {
            get { return this.target; }
        }
    }
}
