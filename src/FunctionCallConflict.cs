namespace Struktograf2
{
    /// <summary>
    /// A function call whose called function is missing or does not fit the call.
    /// </summary>
    class FunctionCallConflict : Conflict
    {
        private FunctionCall functionCall;

        public FunctionCallConflict(Structogram s) : base(s)
        {

        }

        internal FunctionCall getFunctionCall()
        {
            return this.functionCall;
        }

        internal void setFunctionCall(FunctionCall f)
        {
            this.functionCall = f;
        }
    }
}
