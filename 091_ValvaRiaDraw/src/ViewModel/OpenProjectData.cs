/*
 * Application-menu item that opens a saved .drw project into the workspace. It checks that the
 * Grid holds the background Image and the canvas, then offers to save unsaved work. Next it asks
 * for a file and hands the path, with both elements, to ProjectManager.OpenZippedProjectAsync.
 */
namespace ValvaRia.Draw.ViewModel
{
  using System;
  using System.Windows;
  using System.Windows.Controls;
  using Core;
  using Extensions;
  using Infrastructure.Ribbon;
  using MessageBox = System.Windows.MessageBox;

  internal class OpenProjectData : ApplicationMenuItemData
  {
    public OpenProjectData()
    {
      Command = new DelegateCommand<Grid>(OpenProjectAsync);
    }
    private async void OpenProjectAsync(Grid grid)
    {
      Image imageToChange = grid.GetBackgroundImage();
      DrawingCanvas canvas = grid.GetCanvas();
      if (imageToChange == null || canvas == null)
      {
        throw new Exception("Working elements cannot be null!");
      }

      // Cancel in the save prompt stops here, before the file dialog opens.
      if (ProjectManager.ProjectIsNewOrModified(grid.GetCanvas())
          && ProjectManager.ShowSaveMessageDialog(grid) == MessageBoxResult.Cancel) return;

      string filePath = FileOpenDialog();
      // An empty path means the dialog was not confirmed, so nothing is loaded.
      if (string.IsNullOrWhiteSpace(filePath)) return;

      await ProjectManager.OpenZippedProjectAsync(canvas, imageToChange, filePath);
    }

    /// <summary>
    /// Returns the chosen .drw path, or string.Empty when the dialog is closed without confirming.
    /// The dialog starts in the configured initial directory.
    /// </summary>
    private static string FileOpenDialog()
    {
      string filePath = string.Empty;

      var dlg = new Microsoft.Win32.OpenFileDialog
      {
        Filter = "drw files (*.drw)|*.drw",
        DefaultExt = "drw",
        InitialDirectory = ViewModelData.Settings.InitialDirectory,
        RestoreDirectory = true
      };

      if (dlg.ShowDialog() == true)
      {
        filePath = dlg.FileName;
      }

      return filePath;
    }
  }
}
