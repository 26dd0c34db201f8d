using System;
using System.Windows.Forms;

namespace ZaltaRex
{
    // The simulator's start: nothing in the sources ran Form1, so this is its Main.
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
