/*
 * Binds the main window to its view model and disposes that view model while the window closes.
 */
using System;
using System.Windows;
using TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.MainWindow.ViewModels;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Features.MainWindow.Views;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : System.Windows.Window
{
    public MainWindow(MainWindowViewModel viewModel)
    {
        InitializeComponent();
        DataContext = viewModel;
        Closing += MainWindow_Closing;
    }

    private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if (DataContext is IDisposable vm)
        {
            // Any exception from Dispose is swallowed, so closing goes ahead even when cleanup
            // fails.
            try { vm.Dispose(); } catch { }
        }
    }
}
