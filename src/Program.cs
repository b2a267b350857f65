/*
 * Starts the Windows Forms application and runs its message loop until the FrmZalvofen main form
 * closes.
 */
using System;
using System.Windows.Forms;

namespace Zalvofen
{
    static class Program
    {
        /// <summary>
        /// Het startpunt van Zalvofen Factuur
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or Windows Forms throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmZalvofen());
        }
    }
}
