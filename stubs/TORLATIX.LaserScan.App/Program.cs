// Stand-in for TORLATIX.LaserScan.App.exe, the laser scan program that VX's SCAN_LASERS (113 LaserScanInteraction) starts
// from its LaserScan folder after writing the laser scan configuration (LaserScan: the observation's video, the scan folder,
// the expected inner diameter, the report header); VX reads the first line the program writes. The program is not in the
// sources (011 holds parts of it). With -checkDiameter and no expected diameter in that configuration it answers
// "diameterMissing" and ends; otherwise it shows the video's name and the diameter, and does nothing more.
using System;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.LaserScan.App
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // read as the scan explorer (028 frmMain) reads it: GetWritableConfiguration's probe of the file (create, delete
            // on close) would, under Mono, empty the file VX wrote
            clsConfiguration configuration = new clsConfiguration("LaserScan", "LaserScan");
            int diameter = configuration.GetInt("Printing", "ExpectedInnerDiameterMM", 0);
            if (Array.IndexOf(args, "-checkDiameter") >= 0 && diameter == 0)
            {
                Console.WriteLine("diameterMissing");
                return;
            }
            string video = configuration.GetString("Application", "VideoFullName", "");
            var window = new Form { Text = "ValvaRia LaserScan - " + Path.GetFileName(video.Replace('\\', '/')) + " " + diameter + " mm" };
            window.Controls.Add(new Label { Dock = DockStyle.Fill, Text = window.Text });
            Application.Run(window);
        }
    }
}
