using System.Windows;

namespace Valvaria.Merger.App.Features.LogViewer
{
    /// <summary>
    /// Interaction logic for LogsViewerWindow.xaml
    /// </summary>
    public partial class LogsViewerWindow : Window
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public LogsViewerWindow()
        {
            InitializeComponent();
        }
    }
}
