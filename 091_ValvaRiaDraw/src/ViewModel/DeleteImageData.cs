/*
 * Ribbon button command that removes the current page's background image. It clears the Image in
 * the grid, deletes the page's background file from the temp project folder, and marks the page as
 * having no background. It then saves the page image in another process and turns background
 * display off on both the canvas and the project settings.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.IO;

using TORLATIX.Core;

using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.UserControls;

namespace ValvaRia.Draw.ViewModel
{
    class DeleteImageData : ButtonData
    {
        public DeleteImageData() : base()
        {
            Command = new DelegateCommand<Grid>(DeleteImage, CanDeleteImage);
        }

        /// <summary>
        /// The button is enabled whenever the grid holds a canvas. DeleteImage separately requires
        /// the background Image and throws without it.
        /// </summary>
        private bool CanDeleteImage(Grid arg)
        {
            return arg.GetCanvas() != null;
        }

        private void DeleteImage(Grid grid)
        {
            Image background = grid.GetBackgroundImage();
            DrawingCanvas canvas = grid.GetCanvas();

            if (background == null || canvas == null) throw new Exception("Working elements cannot be null!");

            DeleteBackground(background, canvas);

            // The path is Temp, then the current page name, then the page-background entry, so
            // each page has its own file. A missing file is skipped.
            string backgroundPath = System.IO.Path.Combine(ProjectManager.Temp, ViewModelData.RibbonData.CurrentPage.Name, ProjectStructure.PageBackground);
            if (File.Exists(backgroundPath))
            {
                File.Delete(backgroundPath);
            }

            ViewModelData.RibbonData.CurrentPage.HasBackground = false;
            
            // Save Image
            ImageHandler.SaveCurrentPageToImageUsingDifferentProcess(ViewModelData.RibbonData.CurrentPage, null);

            // Marking the canvas dirty records the removal as an unsaved change.
            canvas.IsDirty = true;
            canvas.ShowBackground = false;
            ViewModelData.SettingsProjectSettings.ShowBackground = false;
        }

        /// <summary>
        /// Only the Source is cleared; the Image element stays in the grid.
        /// </summary>
        private void DeleteBackground(Image imageToChange, DrawingCanvas canvas)
        {
            imageToChange.Source = null;
        }
    }
}
