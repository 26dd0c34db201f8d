/*
 * Application menu item that deletes the page for the given grid through ProjectManager. It is
 * enabled only while the project status is not Empty.
 */
using System.Windows.Controls;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.Models;

namespace ValvaRia.Draw.ViewModel
{
    class DeletePageData : ApplicationMenuItemData
    {
        public DeletePageData() : base()
        {
            Command = new DelegateCommand<Grid>(DeletePageCommand, CanDeletePage);
        }

        private bool CanDeletePage(Grid arg)
        {
            return ViewModelData.ProjectStatus != ProjectStatus.Empty;
        }

        private void DeletePageCommand(Grid grid)
        {
            ProjectManager.DeletePage(grid);
        }
    }
}
