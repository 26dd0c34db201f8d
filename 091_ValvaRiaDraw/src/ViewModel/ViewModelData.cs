/*
 * Static hub for the drawing UI's view-model state: ribbon and toolbar data built on demand,
 * existing-symbol buttons, property presets, pages, dialog commands, and the functions used to
 * confirm, pick files and prompt for text. Most backing fields are thread-static, so each thread
 * builds its own instances on first access, while Settings and the injected functions are shared
 * auto-properties. RibbonData reads the functions when it is first built, so later replacements do
 * not reach it. SettingsProjectSettings must be set before the new-project commands run, since
 * they dereference it.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Graphics;
using ValvaRia.Draw.EventsHandling;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.ViewModel.ToolBar;
using Window = System.Windows.Window;
using TORLATIX.Core.Models.ValvaRiaDraw;

namespace ValvaRia.Draw.ViewModel
{
    class ViewModelData
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy, starting null, so the lazy getters below
        /// create separate objects per thread.
        /// </summary>
        [ThreadStatic]
        private static RibbonData m_data;

        [ThreadStatic]
        private static ToolBarData m_toolBarData;

        [ThreadStatic]
        private static ICommand m_closeCommand;

        [ThreadStatic]
        private static ICommand m_newProjectCloseCommand;

        [ThreadStatic]
        private static ICommand m_cancelImageProcessingCommand;

        [ThreadStatic]
        private static ICommand m_selectFile;

        [ThreadStatic]
        private static ObservableCollection<ControlData> m_existingToolsCollection;

        [ThreadStatic]
        private static ObservableCollection<UserPropertiesViewModel> m_propertiesCollection;


        /// <summary>
        /// Source for the running image analysis; each file selection replaces it, so the cancel
        /// command targets the latest run.
        /// </summary>
        [ThreadStatic]
        private static CancellationTokenSource cancellationSource;

        static ViewModelData()
        {
            Handlers = new InteractionHandlers();

            // These defaults hold until the host replaces them: confirmation declines, file
            // selection returns no path, and input prompts return their default answer unchanged.
            ConfirmFunc = (message, caption) =>
            {
                return false;
            };

            FileOpenFunc = () =>
            {
                return null;
            };

            GetInputFunc = (message, caption, defaultAnswer) =>
            {
                return defaultAnswer;
            };

            Settings = new ApplicationSettings();
        }

        /// <summary>
        /// Filled once from Settings.UserPropertiesCollection on first access. Unlike the symbol
        /// list, it is not resubscribed to later changes in that collection.
        /// </summary>
        public static ObservableCollection<UserPropertiesViewModel> PropertiesCollection
        {
            get
            {
                if (m_propertiesCollection == null)
                {
                    m_propertiesCollection = new ObservableCollection<UserPropertiesViewModel>();
                    RefreshUserProperties();
                }
                return m_propertiesCollection;
            }
        }

        public static Func<string, string, bool> ConfirmFunc { get; set; }
        public static Func<string> FileOpenFunc { get; set; }
        public static Func<string, string, string, string> GetInputFunc { get; set; }
        public static Action<DrawingCanvas, Image> ProjectLoadAction { get; set; }
        public static ProjectStatus ProjectStatus { get; set; }
        public static ApplicationSettings Settings { get; set; }
        public static ProjectSettings SettingsProjectSettings { get; set; }

        public static RibbonData RibbonData
        {
            // The three functions are captured when this first runs, so assigning ConfirmFunc and
            // the others afterwards leaves this RibbonData using the old ones.
            get { return m_data ?? (m_data = new RibbonData(ConfirmFunc, FileOpenFunc, GetInputFunc)); }
        }

        public static void InitializeRibbonData()
        {
            // Reading RibbonData here creates it if needed, and the new page becomes both the
            // current page and the only entry in Pages.
            RibbonData.CurrentPage = new DrawPage() { Name = "Page1" };
            Pages = new ObservableCollection<DrawPage>(new[]
            {
                RibbonData.CurrentPage
            });
        }

        public static InteractionHandlers Handlers { get; }

        public static ObservableCollection<DrawPage> Pages { get; set; }

        public static ToolBarData ToolBarData
        {
            get { return m_toolBarData ?? (m_toolBarData = new ToolBarData()); }
        }

        public static ObservableCollection<ControlData> ExistingSymbolsCollection
        {
            get
            {
                if (m_existingToolsCollection == null)
                {
                    CreateSymbolExistingTools();
                }
                return m_existingToolsCollection;
            }
        }

        private static void CreateSymbolExistingTools()
        {
            m_existingToolsCollection = new ObservableCollection<ControlData>();

            // Any add, remove or replace in the stored symbols triggers a full rebuild, which also
            // discards edit state held by the old ExistingSymbolData objects. The handler is
            // attached once for each thread that first reads ExistingSymbolsCollection.
            Settings.UserSymbolCollection.CollectionChanged += (sender, args) =>
            {
                RefreshUserSymbols();
            };
            RefreshUserSymbols();
        }

        private static void RefreshUserSymbols()
        {
            m_existingToolsCollection.Clear();
            Settings.UserSymbolCollection.Each(userSymbol =>
            {
                // ConfirmFunc is read at each rebuild, so buttons made after it is replaced use
                // the new function.
                m_existingToolsCollection.Add(new ExistingSymbolData(userSymbol, Settings.UserSymbolCollection, ConfirmFunc));
            });
        }

        private static void RefreshUserProperties()
        {
            m_propertiesCollection.Clear();
            Settings.UserPropertiesCollection.Each(userPreset =>
            {
                m_propertiesCollection.Add(new UserPropertiesViewModel(userPreset));
            });
        }

        public static ICommand NewProjectCloseCommand
        {
            get { return m_newProjectCloseCommand ?? (m_newProjectCloseCommand = new DelegateCommand<object>(NewProjectCloseWindow)); }
        }

        private static void NewProjectCloseWindow(object window)
        {
            var w = window as Window;

            if (w == null)
                return;

            // Portrait needs width at most height, and landscape needs width at least height;
            // equal sides pass either. For example, 297 by 210 marked Portrait shows the warning
            // and keeps the window open. Any other layout value skips the check.
            if (SettingsProjectSettings.LayoutType == PageLayout.Portrait)
            {
                if (SettingsProjectSettings.Width > SettingsProjectSettings.Height)
                {
                    MessageBox.Show(Translations.MessageWarningPortrait, System.Windows.Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }
            else if (SettingsProjectSettings.LayoutType == PageLayout.Landscape)
            {
                if (SettingsProjectSettings.Width < SettingsProjectSettings.Height)
                {
                    MessageBox.Show(Translations.MessageWarningLandscape, System.Windows.Application.Current.MainWindow.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }

            // Setting DialogResult to true reports success to the ShowDialog caller. WPF allows
            // setting it only on a window opened with ShowDialog.
            w.DialogResult = true;
            w.Close();
        }

           public static ICommand CloseCommand
        {
            get { return m_closeCommand ?? (m_closeCommand = new DelegateCommand<object>(CloseWindow)); }
        }

        private static void CloseWindow(object window)
        {
            var w = window as Window;

            if (w == null)
                return;

            // Closes any Window passed in with a true dialog result; a parameter of any other type
            // is ignored.
            w.DialogResult = true;
            w.Close();
        }

        public static ICommand SelectImageFileForProject
        {
            get { return m_selectFile ?? (m_selectFile = new DelegateCommand<string>(SelectImageFileDialogAsync)); }
        }

        private async static void SelectImageFileDialogAsync(string dialogFilter)
        {
            // Starts in the saved InitialDirectory when it exists on disk, otherwise in the user's
            // Personal folder.
            var dlg = new OpenFileDialog()
            {
                InitialDirectory = Settings.InitialDirectory != null && Directory.Exists(Settings.InitialDirectory) ?
                    Settings.InitialDirectory : Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                RestoreDirectory = true,
                Filter = Translations.ImageAndPdfFileDialogFilter,
            };

            if (dlg.ShowDialog() == true)
            {
                try
                {
                    cancellationSource = new CancellationTokenSource();
                    // The new-project window is frozen and shows its cancel control while the
                    // image is analysed. The finally block undoes both, whatever the outcome.
                    SettingsProjectSettings.NewProjectWindowFreeze = true;
                    SettingsProjectSettings.NewProjectWindowShowCancel = true;
                    await ProjectManager.GetImageFilePropertiesAsync(dlg.FileName, cancellationSource.Token);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation ends with an information message and is not rethrown.
                    MessageBox.Show(Translations.ImageProcessingCancelled, Translations.ImageProcessing, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                catch (Exception)
                {
                    MessageBox.Show(Translations.ImageProcessingErrorMessage, Translations.ImageProcessing, MessageBoxButton.OK, MessageBoxImage.Error);
                    // The exception is rethrown after the error message. Because the method is
                    // async void, it reaches the synchronization context rather than a caller.
                    throw;
                }
                finally
                {
                    SettingsProjectSettings.NewProjectWindowShowCancel = false;
                    SettingsProjectSettings.NewProjectWindowFreeze = false;
                }
            }
        }

        public static ICommand NewProjectCancelImageProcessingCommand
        {
            get { return m_cancelImageProcessingCommand ?? (m_cancelImageProcessingCommand = new DelegateCommand(NewProjectCancelImageProcessing)); }
        }

        private static void NewProjectCancelImageProcessing()
        {
            // Does nothing before the first file selection. Otherwise it signals the token given
            // to GetImageFilePropertiesAsync and hides the cancel control at once, without waiting
            // for the finally block.
            if (cancellationSource != null)
            {
                cancellationSource.Cancel();
                SettingsProjectSettings.NewProjectWindowShowCancel = false;
            }
        }

    }
}
