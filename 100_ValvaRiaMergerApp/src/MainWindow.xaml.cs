using System.Windows;
using Valvaria.Merger.App.Features.MainWindow;

namespace Valvaria.Merger.App
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The view model is assigned as DataContext by the caller after construction.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
