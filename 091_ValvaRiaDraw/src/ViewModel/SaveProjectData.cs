/*
 * Application-menu item whose command saves the project held in the workspace Grid by calling
 * ProjectManager.Save with fixed arguments.
 */
namespace ValvaRia.Draw.ViewModel
{
  using System.Windows.Controls;
  using Core;
  using Extensions;
  using Infrastructure.Ribbon;

  internal class SaveProjectData : ApplicationMenuItemData
  {
    public SaveProjectData()
    {
      Command = new DelegateCommand<Grid>(FileSaveCommand);
    }

    private void FileSaveCommand(Grid grid)
    {
      ProjectManager.Save(grid, null, false, true, true);
    }
  }
}
