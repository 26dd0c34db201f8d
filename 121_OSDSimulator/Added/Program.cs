using System;
using System.Windows.Forms;

namespace OSD_Simulator
{
    // The simulator's start: nothing in the sources ran frmGenericOSD, so this is its Main.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmGenericOSD());
        }
    }
}
