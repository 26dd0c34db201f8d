using System.Threading.Tasks;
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

        /// <summary>
        /// Shows the log of the view model; the task ends when the window is closed.
        /// </summary>
        public Task Show(LogsViewerViewModel viewModel)
        {
            var closed = new TaskCompletionSource<bool>();
            DataContext = viewModel;
            Closed += (sender, args) => closed.TrySetResult(true);
            Show();
            return closed.Task;
        }
    }
}
