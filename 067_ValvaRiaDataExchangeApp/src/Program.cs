/*
 * Entry point: sets the GIS license first, then applies the standard WinForms rendering settings
 * and runs MainWindow until it closes.
 */
using System;
using System.Windows.Forms;
using ValvaRia.DataExchange.App.Infrastructure;

namespace ValvaRia.DataExchange.App
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs before MainWindow is built, so GIS components are licensed before the form's
            // constructor runs.
            GisLicense.Initialize();
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
