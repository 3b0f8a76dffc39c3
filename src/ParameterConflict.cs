/*
 * Conflict record for a structogram that holds a function call, one of its parameters and a
 * missing-argument flag; the constructor only forwards the structogram to Conflict, and the other
 * values stay null or false until set.
 */
namespace Struktograf2
{
    class ParameterConflict : Conflict
    {
        private FunctionCall functionCall;
        private Parameter parameter;
        private bool argumentMissing;

        public ParameterConflict(Structogram s) : base(s)
        {

        }

        public bool ArgumentMissing
        {
            get { return argumentMissing; }
            set { argumentMissing = value; }
        }

        internal FunctionCall getFunctionCall()
        {
            return this.functionCall;
        }

        internal void setFunctionCall(FunctionCall a)
        {
            this.functionCall = a;
        }

        internal Parameter getParameter()
        {
            return this.parameter;
        }

        internal void setParameter(Parameter p)
        {
            this.parameter = p;
        }
    }
}
