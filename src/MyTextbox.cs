/*
 * Lets a handler wired to another control replay its key events through this box's own key-down
 * processing.
 */
using System.Windows.Forms;
using System;


namespace Struktograf2
{
    public class MyTextBox : TextBox
    {
        public void delete(Object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
    }
}
