// Plain stand-in for the remote-support tool VX starts (TeamViewer.exe): a window named after it that stays open until
// it is closed; it connects nowhere (VX does not talk to it).
using System;
using System.Windows.Forms;

namespace TeamViewer
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form { Text = "TeamViewer (remote support stand-in) in " + Environment.CurrentDirectory, Width = 480, Height = 120 });
        }
    }
}
