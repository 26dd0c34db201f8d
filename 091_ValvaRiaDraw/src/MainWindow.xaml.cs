/*
 * Main window that loads the application configuration right after its XAML is built, then
 * restores saved screen settings once the native window exists, detaching that handler so it runs
 * once.
 */
using System;
using System.Drawing.Printing;
using System.Windows;
using ValvaRia.Draw.Models;
using ValvaRia.Draw.Models.Tools;
using ValvaRia.Draw.Settings;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            Core.ConfigLoader.Load();
        }

        private void RibbonWindow_SourceInitialized(object sender, EventArgs e)
        {
            ScreenSettings.Load(this);

            this.SourceInitialized -= RibbonWindow_SourceInitialized;
        }
    }
}
