using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using TORLATIX.Core;
using ValvaRia.Draw.Core;
using ValvaRia.Draw.Extensions;
using ValvaRia.Draw.Infrastructure.Ribbon;
using ValvaRia.Draw.UserControls;

namespace ValvaRia.Draw.ViewModel
{
    /// <summary>
    /// Ribbon menu item that deletes the open project after confirmation and then closes the
    /// application.
    /// </summary>
    class DeleteProjectData : ApplicationMenuItemData
    {
        const String CLASS_NAME = "ValvaRia.Draw.ViewModel.DeleteProjectData";

        public DeleteProjectData() : base()
        {
            Command = new DelegateCommand<Grid>(DeleteProject);
        }

        private void DeleteProject(Grid grid)
        {
            String messageContentForProject, messageContentForThisProject;
            // The title is shared by both the informational and the confirmation dialogs below.
            String messageTitleForProject = Translation.Txt(CLASS_NAME, "DeleteProjectMessageTitle", "Delete...");

            // Show nothing to do if project is new and unsaved
            if (ViewModelData.ProjectStatus == ProjectStatus.New)
            {
                messageContentForProject = Translation.Txt(CLASS_NAME, "DeleteNewProjectMsg", "The project is new and unsaved. Nothing to delete.");
                MessageBox.Show(messageContentForProject, messageTitleForProject, MessageBoxButton.OK, MessageBoxImage.Asterisk);

                return;
            }

            // Check if we are deleting files from the main folder and database or only from the ValvaRia Draw folder
            // If there is only one elements extracted from the main database, then we are deleting whole project from the main folder
            if (ViewModelData.Settings.IsProjectFromVX)
            {
                // Depending on whether there are multiple elements extracted or not, ask different messages
                if (Config.isProjectOnly)
                {
                    // The project-only case names the project, the other case names the object
                    // type and object name.
                    messageContentForProject = String.Format(Translation.Txt(CLASS_NAME, "DeleteProjectMessageContent", "Do you wish to remove files for project '{0}'?"), Config.ProjectName);
                } else
                {
                    messageContentForProject = String.Format(Translation.Txt(CLASS_NAME, "DeleteProjectSpecificTypeMessageContent", "Do you wish to remove {0} files for '{1}'?"), Config.ObjectType, Config.ObjectName);
                }
            }
            else
            {
                messageContentForProject = Translation.Txt(CLASS_NAME, "DeleteOpenedProjectMessageContent", "Do you wish to remove the project?");
            }

            // The default button is No, so pressing Enter leaves the project untouched.
            var result = MessageBox.Show(messageContentForProject, messageTitleForProject, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
            if (result == MessageBoxResult.Yes)
            {
                // The application shuts down only when deletion reports success; on failure the
                // editor stays open with the project loaded.
                bool success = ProjectManager.DeleteProject();

                if (success) Application.Current.Shutdown();
            }
        }
    }
}
