/*
 * Hosts a GMap.NET map control in a window sized around the requested map dimensions and hands the
 * map to a BackgroundMapViewModel, which serves as the data context. UI events go to that view
 * model: provider selection, scaling, and image generation when Finish is pressed. The window size
 * comes from the working area of the screen that holds the active window. When the map plus
 * margins does not fit, the window is placed at that screen's top-left corner and maximized once
 * loaded. Closing saves the view model settings, and Dispose releases the view model, stops tile
 * caching and disposes the map.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Drawing;
using ValvaRia.Draw.ViewModel;
using GMap.NET.WindowsPresentation;
using GMap.NET;
using GMap.NET.MapProviders;
using TORLATIX.Net.Proxy;

namespace ValvaRia.Draw
{
    /// <summary>
    /// Interaction logic for BackgroundMapWindow.xaml
    /// </summary>
    public partial class BackgroundMapWindow : Window, IDisposable
    {

        /// <summary>
        /// Set by SetFormSize when the map does not fit on screen, and read once in the Loaded
        /// handler to maximize the window.
        /// </summary>
        private bool _setFullScreen = false;

        public BackgroundMapWindow(double width, double height)
        {
            this.InitializeComponent();

            // The map size is fixed before SetFormSize runs, because its fit check and window size
            // are computed from map.Width and map.Height.
            map.Width = width;
            map.Height = height;

            // The proxy is assigned to a static GMapProvider property, so it applies to every map
            // provider in the process. It is set before the view model is built around the map.
            GMapProvider.WebProxy = WebProxyProvider.GetWebProxy();

            this.ViewModel = new ViewModel.BackgroundMapViewModel(map);
            this.DataContext = this.ViewModel;

            this.SetFormSize();

            this.Loaded += BackgroundMapWindow_Loaded;
        }

        private void BackgroundMapWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Maximizing waits until Loaded, after SetFormSize has moved the window to the chosen
            // screen's corner, so the window maximizes on that screen.
            if (this._setFullScreen)
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
        }

        public ViewModel.BackgroundMapViewModel ViewModel { get; set; }

        private void SetFormSize()
        {
            var Win = System.Windows.Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
            var windowInteropHelper = new WindowInteropHelper(Win);
            Screen screen = Screen.FromHandle(windowInteropHelper.Handle);

            int formWidth = screen.WorkingArea.Width;
            int formHeight = screen.WorkingArea.Height;
            // Example: an 800 by 600 map on a 1920 by 1040 working area passes both checks (1200 <
            // 1920, 700 < 1040) and gets a centered window of 1190 by 645.
            if ((this.map.Width + 400 < formWidth) && (this.map.Height + 100 < formHeight))
            {
                this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                this.WindowState = System.Windows.WindowState.Normal;
                this.Width = this.map.Width + 390;
                this.Height = this.map.Height + 45;
            }
            else
            {
                this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                this.Top = screen.WorkingArea.Top;
                this.Left = screen.WorkingArea.Left;
                this._setFullScreen = true;
            }
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ViewModel.ChangeProvider();
        }

        private void Finish_Click(object sender, RoutedEventArgs e)
        {
            // The image is generated before the dialog result is set and the window closed.
            // Closing also raises Window_Closing, which saves the settings.
            this.ViewModel.GenerateImage();
            this.DialogResult = true;
            this.Close();
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ValueChanged can fire inside InitializeComponent, before ViewModel is assigned in
            // the constructor.
            if (this.ViewModel != null)
            {
                this.ViewModel.ScaleMap();
            }
        }

        private void ShowCompass_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Forces a redraw so the change shows at once. It is skipped until the map has loaded.
            if (map.IsLoaded)
            {
                map.InvalidateVisual();
            }
        }

        private void ColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            if (map.IsLoaded)
            {
                map.InvalidateVisual();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.ViewModel.SaveSettings();
        }

        public void Dispose()
        {
            // Source is cleared before the view model is disposed, and tile caching is cancelled
            // before the map itself is disposed.
            this.ViewModel.Source = null;
            this.ViewModel.Dispose();
            map.Manager.CancelTileCaching();
            map.Dispose();
        }
    }
}
