/*
 * Runs one setup form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace OrfoSetup2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new OrfoSetupForm());
        }
    }
}
