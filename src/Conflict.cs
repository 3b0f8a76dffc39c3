namespace Struktograf2
{
    /// <summary>
    /// A problem found in a structogram; the conflict list shows its description and opens the
    /// structogram it belongs to.
    /// </summary>
    class Conflict
    {
        private Structogram structogram;
        private string description;

        public Conflict(Structogram s)
        {
            this.structogram = s;
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        internal Structogram getStructogram()
        {
            return this.structogram;
        }
    }
}
