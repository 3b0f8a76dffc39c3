/*
 * Starts the program: turns on visual styles and GDI-based text rendering, then runs mainForm's
 * message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Struktograf2
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must precede creating any window.
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Application.Run(new mainForm());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
