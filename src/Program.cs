/*
 * Starts the application on a single-threaded apartment thread and runs the main form until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace PersVcs
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
