/*
 * Starts the WPF application on an STA thread: Main creates App, sets the startup window URI from
 * the string table, and runs the message loop.
 */
using System;
using System.Windows;
using App.Strings;

namespace TileCacheBuilder
{
    public class App : Application
    {
        public void InitializeComponent()
        {
            // Set the application's startup URI.
            this.StartupUri = new System.Uri(StringTable.GetString18(), System.UriKind.Relative);
        }

        /// <summary>
        /// Application Entry Point.
        /// </summary>
        [System.STAThreadAttribute()]
        public static void Main()
        {
            App app = new App();
            app.InitializeComponent();
            app.Run();
        }
    }
}
