/*
 * Defines translated labels for the main window and the main window's view model. The view model
 * navigates to the merge configurator on construction and mirrors the navigation service's current
 * view model into a bindable property. It opens a separate log viewer window per command
 * invocation and refreshes a memory usage string once per second.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Valvaria.Merger.App.Features.LogViewer;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Navigation;

namespace Valvaria.Merger.App.Features.MainWindow
{
    /// <summary>
    /// The labels are fetched once, when the class is initialized.
    /// </summary>
    public class MainWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MainWindow.MainWindowTranslations";
        public static readonly string MainLogsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MainLogsText", "Logs");

        public static readonly string MainMemoryUsedText =
            TORLATIX.Core.Translation.Txt(CLASS_NAME, "MemoryUsedText", "Memory used:");
    }

    internal class MainWindowViewModel : ViewModelBase, IDisposable
    {
        private readonly MergerNavigationService _navigation;
        private readonly LogsViewerViewModel.Factory _logsViewerFactory;
        private ViewModelBase _currentViewModel;
        private string _title;
        private string _usedMemory;
        private readonly TimeSpan _delayForUpdatingUsedMemory = TimeSpan.FromSeconds(1);

        public MainWindowViewModel(MergeConfiguratorViewModel mergeConfiguratorViewModel,
            MergerNavigationService navigation, LogsViewerViewModel.Factory logsViewerFactory)
        {
            _navigation = navigation;
            // Navigation happens before the event is subscribed, so this first change is not seen
            // through CurrentViewModelChanged. The current view model is copied in explicitly a
            // few lines below.
            _navigation.Navigate(mergeConfiguratorViewModel);
            Title = "Sync Tool";
            // This async void loop returns to the constructor at its first await and then keeps
            // running. It has no exit condition.
            RefreshUsedMemory();

            _navigation.CurrentViewModelChanged += CurrentViewModelChanged;
            CurrentViewModel = _navigation.CurrentViewModel;
            // The command is created before the factory field is assigned, which is fine because
            // the field is read only when the command runs.
            OpenLogsViewerCommand = new RelayCommand(OpenLogsViewer);
            _logsViewerFactory = logsViewerFactory;
        }

        public ICommand OpenLogsViewerCommand { get; }

        private async void OpenLogsViewer()
        {
            // Each invocation creates a fresh view model with no context, so it shows all entries.
            // The using disposes it only after the Show task completes, which happens when the
            // window closes. Several log windows can be open at once, each with its own view
            // model.
            using var logViewer = _logsViewerFactory();
            await new LogsViewerWindow().Show(logViewer);
        }

        private void CurrentViewModelChanged(object sender, ViewModelBase viewModel)
        {
            CurrentViewModel = viewModel;
        }

        public ViewModelBase CurrentViewModel
        {
            get => _currentViewModel;
            set => Set(ref _currentViewModel, value);
        }

        public string Title
        {
            get => _title;
            set => Set(ref _title, value);
        }

        public string UsedMemory
        {
            get => _usedMemory;
            set => Set(ref _usedMemory, value);
        }

        private async void RefreshUsedMemory()
        {
            while (true)
            {
                await Task.Delay(_delayForUpdatingUsedMemory);
                // Divides bytes by 1048576 (2^20). For example, 52428800 bytes gives "50.0 MB".
                // Passing false means no collection is forced before measuring.
                UsedMemory = $"{GC.GetTotalMemory(false) / 1048576.0:#.0} MB";
            }
        }

        public void Dispose()
        {
            // Only the navigation subscription is released here.
            _navigation.CurrentViewModelChanged -= CurrentViewModelChanged;
        }
    }
}
