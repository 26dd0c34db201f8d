/*
 * Application menu item whose command passes the grid parameter to ProjectManager.AddPage to add a
 * new page to the project.
 */
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using ValvaRia.Draw.Core;
using ValvaRia.Draw.Infrastructure.Ribbon;

using ValvaRia.Draw.UserControls;
using TORLATIX.Core;

namespace ValvaRia.Draw.ViewModel
{
    class NewPageData : ApplicationMenuItemData
    {
        public NewPageData() : base()
        {
            Command = new DelegateCommand<Grid>(NewPageCommand);
        }

        private void NewPageCommand(Grid grid)
        {
            ProjectManager.AddPage(grid);
        }
    }
}
