/*
 * Pairs a list of user-project entries with a separate total count.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class UserProjectsInfo
    {
        public List<UserProjectInfo> Projects { get; set; }
        public int UserProjectsTotalCount { get; set; }
    }
}
