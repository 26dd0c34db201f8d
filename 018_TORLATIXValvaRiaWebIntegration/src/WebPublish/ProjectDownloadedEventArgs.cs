/*
 * Event data carrying the ProjectInfo whose download attempt finished, for the manager's success
 * and failure events.
 */
using System;
using TORLATIX.ValvaRia.WebIntegration.Model;

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    public class ProjectDownloadedEventArgs : EventArgs
    {
        public ProjectInfo Project { get; private set; }

        public ProjectDownloadedEventArgs(ProjectInfo project)
        {
            Project = project;
        }
    }
}
