/*
 * Starts the Windows Forms application: turns on visual styles and the GDI+ text rendering
 * default, then runs the device enumeration form.
 */
using System;
using System.Windows.Forms;

namespace DeviceEnumerator
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var frm = new frmEnumerateDevices();
            Application.Run(frm);
        }

    }
}
