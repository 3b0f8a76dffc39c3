using System.Windows.Forms;

namespace Struktograf2
{
    internal class myPanel : Panel
    {
        public myPanel()
        {
        }

        /// <summary>
        /// Places the diagram control with a 50-pixel margin from the panel's top-left corner.
        /// </summary>
        public myPanel(StructogramControl strukt)
        {
            this.Controls.Add(strukt);
            strukt.Location = new System.Drawing.Point(50, 50);
        }

        protected override void Dispose(bool disposing)
        {
            // Child controls are disposed explicitly before the collection is cleared, so the
            // panel releases them even though they are detached. A disposed child leaves the
            // collection, so a copy of it is walked.
            foreach (Control c in new System.Collections.ArrayList(this.Controls))
            {
                c.Dispose();
            }
            this.Controls.Clear();
            base.Dispose(disposing);
        }
    }
}
