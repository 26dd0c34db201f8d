using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Controls;
using System.IO;
using System.Windows;


using Microsoft.Win32;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// Menu item that saves pending changes and then opens a print preview of the project report.
    /// </summary>
    public class PrintProjectData : ApplicationMenuItemData
    {
        public PrintProjectData() : base()
        {
            Command = new DelegateCommand<Grid>(PrintProject);
        }

        private string GetImagePath()
        {
            // Example: a project path ending in "site.xml" gives "site.jpg" in the same folder.
            return Path.ChangeExtension(ViewModelData.SettingsProjectSettings.ProjectPath, ".jpg");
        }

        /// <summary>
        /// Saves the project of the drawing grid if it has a selection or unsaved changes.
        /// </summary>
        /// <param name="grid">Grid whose drawing should be saved.</param>
        /// <returns><c>true</c> if nothing had to be saved or saving succeeded; <c>false</c> otherwise.</returns>
        private bool SaveDrawingGridToJpeg(Grid grid)
        {
            DrawingCanvas canvas = grid.GetCanvas();

            // A selection counts as pending work, and it is cleared first so selection adornments
            // do not show up in the saved output.
            if (canvas.Selection.Any() || canvas.IsDirty)
            {
                canvas.UnselectAll();
                return ProjectManager.Save(grid, null, false, true, true); 
            }
            return true;
        }

        private void PrintProject(Grid grid)
        {
            // Write project to a image
            if (!SaveDrawingGridToJpeg(grid)) return;

            bool? isPortraitOrientation = grid.GetCanvas()?.PortraitOrientation;

            // The object name takes priority; the project name is used when the object name is
            // null or empty.
            string title = string.IsNullOrEmpty(Config.ObjectName) ? Config.ProjectName : Config.ObjectName;
            string path = Path.GetDirectoryName(ViewModelData.SettingsProjectSettings.ProjectPath);

            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog(title,
                                                                           path,
                                                                           (isPortraitOrientation == true) ? "ImageReport" : "HorizontalImageReport");
            printPreviewDialog.ShowDialog();
            // Forces a collection after the dialog closes so the large report images it held are
            // freed promptly.
            GC.Collect();
        }
    }
}
