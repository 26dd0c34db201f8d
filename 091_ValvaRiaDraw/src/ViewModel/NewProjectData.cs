/*
 * Application-menu item that starts a new project in the workspace Grid, after offering to save a
 * project that is new or modified.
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

  public class NewProjectData : ApplicationMenuItemData
  {
    public NewProjectData()
    {
      Command = new DelegateCommand<Grid>(CreateNewProjectAsync);
    }

    private async void CreateNewProjectAsync(Grid grid)
    {
      // Cancel in the save prompt aborts. Any other answer goes on, and the returned status is
      // kept in ViewModelData.ProjectStatus.
      if (ProjectManager.ProjectIsNewOrModified(grid.GetCanvas())
          && ProjectManager.ShowSaveMessageDialog(grid) == MessageBoxResult.Cancel) return;

      ViewModelData.ProjectStatus = await ProjectManager.CreateNewProjectAsync(grid.GetCanvas(), grid.GetBackgroundImage());
    }
  }
}
