/*
 * Ribbon button that replaces the background image of the open project. Its command receives the
 * workspace Grid and pulls the background Image and DrawingCanvas out of it. It then lets the user
 * pick a file and loads it. If the image size differs from the canvas, the user is asked whether
 * to resize the workspace. Either way the background is replaced, and a CommandChangeBackground
 * for the current ribbon page is added to the canvas history.
 */
namespace ValvaRia.Draw.ViewModel
{
  using System.Windows;
  using System.Windows.Controls;
  using Core;
  using Core.Commands;
  using Extensions;
  using System.Threading;
  using System.Threading.Tasks;
  using System;
  using ValvaRia.Draw.Infrastructure.Ribbon;

  internal class ChangeImageData : ButtonData
  {
    public ChangeImageData()
    {
      this.Command = new DelegateCommand<Grid>(ChangeImageAsync);
    }
    private async void ChangeImageAsync(Grid grid)
    {
      Image imageToChange = grid.GetBackgroundImage();
      DrawingCanvas canvas = grid.GetCanvas();
      // Both elements are needed for the change below, so a Grid lacking either stops with an
      // exception before any dialog opens.
      if (imageToChange == null || canvas == null)
      {
        throw new Exception("Working elements cannot be null!");
      }

      await ChangeBackgroudAsync(imageToChange, canvas);
    }

    /// <summary>
    /// Changes an image of an existing project.
    /// </summary>
    private async Task ChangeBackgroudAsync(Image imageToChange, DrawingCanvas canvas)
    {
      var dlg = new Microsoft.Win32.OpenFileDialog();

      dlg.InitialDirectory = ViewModelData.Settings.InitialDirectory;
      dlg.RestoreDirectory = true;

      if (dlg.ShowDialog() == true)
      {
        
        var bgroundImage = await ProjectManager.LoadImageAsync(dlg.FileName, CancellationToken.None);

        // Image sizes are truncated to int before comparing. An image 800.6 wide counts as 800 and
        // matches an 800 wide canvas, so no prompt appears.
        if (canvas.Height != (int)bgroundImage.Height || canvas.Width != (int)bgroundImage.Width)
        {
          MessageBoxResult msgbox = MessageBox.Show(Translations.MessageWorkspaceResize, Translations.CaptionWorkspaceResize, MessageBoxButton.YesNo, MessageBoxImage.Question);
          switch (msgbox)
          {
            case MessageBoxResult.Yes:
              // Only Yes stores the image's file name and size as the background properties. Any
              // other answer keeps the workspace size, and the background is still replaced below.
              ProjectManager.SetBackgroundProperties(dlg.FileName, (int)bgroundImage.Width, (int)bgroundImage.Height);
              break;

            default:
              break;
          }
        }
        ProjectManager.ChangeBackground(bgroundImage, imageToChange, canvas);
        CommandChangeBackground command = new CommandChangeBackground(imageToChange, ViewModelData.RibbonData.CurrentPage);
        canvas.AddCommandToHistory(command);
      }

    }
  }
}
