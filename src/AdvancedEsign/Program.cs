using System;
using System.Windows.Forms;

namespace AdvancedEsign
{
    static class Program
    {
        /// <summary>The start: the Login window; the program ends when Login is cancelled or the main window closes.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Login());
        }
    }
}
