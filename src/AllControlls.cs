using System.Collections.Generic;

namespace Struktograf2
{
    // class to store all new controlls in one structure
    internal class AllControlls
    {
        /// <summary>
        /// Static, so every part of the program shares this one list for its whole lifetime.
        /// </summary>
        public static List<IStructogramControl> allControlls = new List<IStructogramControl>();
    }
}
