/*
 * Conflict record for a structogram that pairs an outer and an inner block with a variable from
 * each; the constructor only forwards the structogram to Conflict, and all four references stay
 * null until their setters are called.
 */
namespace Struktograf2
{
    class VariablesConflict : Conflict
    {
        /// <summary>
        /// Each get method returns exactly what its matching set method stored last.
        /// </summary>
        private Block outerBlock;
        private Block innerBlock;
        private Variable outerVariable;
        private Variable innerVariable;


        public VariablesConflict(Structogram s) : base(s)
        {

        }

        internal Block getOuterBlock()
        {
            return this.outerBlock;
        }

        internal void setOuterBlock(Block b)
        {
            this.outerBlock = b;
        }

        internal Block getInnerBlock()
        {
            return this.innerBlock;
        }

        internal void setInnerBlock(Block b)
        {
            this.innerBlock = b;
        }

        internal Variable getOuterVariable()
        {
            return this.outerVariable;
        }

        internal void setOuterVariable(Variable v)
        {
            this.outerVariable = v;
        }

        internal Variable getInnerVariable()
        {
            return this.innerVariable;
        }

        internal void setInnerVariable(Variable v)
        {
            this.innerVariable = v;
        }
    }
}
