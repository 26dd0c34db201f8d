using System;
using System.Windows.Forms;

namespace TelleLin
{
    // The server's start: nothing in the sources ran frmTelleLin, so this is its Main; the switches
    // (-port:, -url:) go to the form that reads them.
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmTelleLin(args));
        }
    }
}
