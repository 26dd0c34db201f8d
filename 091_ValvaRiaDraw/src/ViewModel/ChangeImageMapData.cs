/*
 * Ribbon button that, with a valid license, opens the background map dialog sized to the page
 * canvas and, when the user confirms, makes the rendered map the current page's background. The
 * image is shown on the canvas, saved as a file in the project's temp folder under the page name,
 * flagged on the page and in the settings, and recorded as an undoable step in the canvas history.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using TORLATIX.ValvaRia.SplashScreen;
using ValvaRia.Draw.Controls;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Core.Commands;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.Settings;
using Image = System.Windows.Controls.Image;

namespace ValvaRia.Draw.ViewModel
{
    public class ChangeImageMapData : ButtonData
    {
        public ChangeImageMapData() : base()
        {
            Command = new DelegateCommand<Grid>(ChangeImage);
        }

        private void ChangeImage(Grid grid)
        {
            if (!ValvaRia.Draw.Settings.Licensing.CheckLicense())
            {
                MessageBox.Show(Translations.BckgMapLicenseRequired);
                return;
            }

            DrawingCanvas canvas = grid.GetCanvas();

            using (BackgroundMapWindow view = new BackgroundMapWindow(canvas.ActualWidth, canvas.ActualHeight))
            {
                if (view.ShowDialog() == true)
                {
                    if (view.DialogResult == true)
                    {
                        Image background = grid.GetBackgroundImage();
                        background.Source = view.ViewModel.Source;
                        // The path is the temp folder, the page name and the background file name.
                        // The directory is created first because Bitmap.Save does not create
                        // folders.
                        var Name = Path.Combine(ProjectManager.Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageBackground);
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Name));
                        view.ViewModel.Result.Save(Name);
                        var CurrentPage = ViewModelData.RibbonData.CurrentPage;
                        CurrentPage.HasBackground = true;
                        ViewModelData.SettingsProjectSettings.ShowBackground = true;
                        canvas.ShowBackground = true;
                        canvas.AddCommandToHistory(new CommandChangeBackground(background, CurrentPage));
                        // Closes the loading box opened by GenerateImage.
                        LoadingBoxGateway.Close();
                    }
                }
            }

            GC.Collect();
        }
    }
}
