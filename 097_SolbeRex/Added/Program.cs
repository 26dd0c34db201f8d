using System;
using System.Windows.Forms;

namespace SolbeRex
{
    // The test client's start: nothing in the sources ran frmSolbeRex, so this is its Main.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmSolbeRex());
        }
    }
}
