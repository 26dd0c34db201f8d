/*
 * Code-behind for a user control whose only logic is loading its XAML-defined content when
 * constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Controls
{
    /// <summary>
    /// Interaktionslogik für Spinner.xaml
    /// </summary>
    public partial class Spinner : UserControl
    {
        public Spinner()
        {
            InitializeComponent();
        }
    }
}
