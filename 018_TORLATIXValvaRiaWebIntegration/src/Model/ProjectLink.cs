/*
 * Describes a shareable web link for a project, with an optional id and end date, a download
 * permission and a URL. The uniqueness flag is hidden from bound views.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectLink
    {
        public Guid? Id { get; set; }
        public Guid ProjectId { get; set; }
        public DateTime? EndDate { get; set; }
        public bool IsAllowedToDownload { get; set; }
        public string ProjectUrl { get; set; }
        [Browsable(false)]
        public bool IsProjectUrlUnique { get; set; }
    }
}
