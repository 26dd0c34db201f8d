// Stand-in for ValvaRia.Spirallo.Tof.exe, the Spirallo time-of-flight viewer that VX's Spirallo window starts
// (113 RunTofSpiralloCommand) from its LaserScan folder with a measurement file and the report settings file VX
// wrote beside it; the viewer is not in the sources. It shows the measurement's values (the Val lines of the file's
// [TofData] section) under the two files' names, and does nothing more.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ValvaRia.Spirallo.Tof
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var values = new ListBox { Dock = DockStyle.Fill };
            values.Items.AddRange(File.ReadAllLines(args[0]).Where(line => line.StartsWith("Val")).ToArray());
            var form = new Form { Text = "ValvaRia Spirallo ToF - " + Path.GetFileName(args[0]) + " " + Path.GetFileName(args[1]) + " " + values.Items.Count + " values" };
            form.Controls.Add(values);
            Application.Run(form);
        }
    }
}
