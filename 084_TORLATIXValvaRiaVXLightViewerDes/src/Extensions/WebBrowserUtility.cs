/*
 * Defines an attached BindableSource property so a WebBrowser's page address can be set through
 * data binding, since WebBrowser.Source is not a dependency property. Each change of the attached
 * value is pushed into the browser's Source.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions
{
    public static class WebBrowserUtility
    {
        public static readonly DependencyProperty BindableSourceProperty =
            DependencyProperty.RegisterAttached("BindableSource", typeof(string), typeof(WebBrowserUtility), new UIPropertyMetadata(null, BindableSourcePropertyChanged));

        public static string GetBindableSource(DependencyObject obj)
        {
            return (string)obj.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject obj, string value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        public static void BindableSourcePropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser browser = o as WebBrowser;
            // Setting the property on anything other than a WebBrowser has no effect.
            if (browser != null)
            {
                string uri = e.NewValue as string;
                // Null or empty clears Source; any other text goes to new Uri(string), which
                // throws UriFormatException unless it is an absolute URI.
                browser.Source = !String.IsNullOrEmpty(uri) ? new Uri(uri) : null;
            }
        }
    }
}
