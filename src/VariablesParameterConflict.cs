namespace Struktograf2
{
    /// <summary>
    /// A variable conflict with a parameter of the function; it is edited like any variable
    /// conflict.
    /// </summary>
    class VariablesParameterConflict : VariablesConflict
    {
        public VariablesParameterConflict(Structogram s) : base(s)
        {

        }
    }
}
