/*
 * Code-behind for the database info window; it only loads the window's XAML.
 */
namespace Valvaria.Merger.App.Features.DatabaseInfo
{
    using System.Windows;

    public partial class DatabaseInfoWindow : Window
    {
        public DatabaseInfoWindow()
        {
            InitializeComponent();
        }
    }
}
