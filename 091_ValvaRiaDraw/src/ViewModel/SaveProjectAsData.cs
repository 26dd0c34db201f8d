/*
 * Application menu item whose command passes the Grid given as command parameter to
 * ProjectManager.SaveAs, which carries out the save-as.
 */
using System.Windows;
using System.Windows.Controls;
using ValvaRia.Draw.Infrastructure.Ribbon;

namespace ValvaRia.Draw.ViewModel
{
    class SaveProjectAsData : ApplicationMenuItemData
    {

        #region Construction 

        public SaveProjectAsData()
        {
            Command = new DelegateCommand<Grid>(FileSaveAsCommand);
        }

        #endregion 

        void FileSaveAsCommand(Grid grid)
        {
            ProjectManager.SaveAs(grid);
        }

    }
}
