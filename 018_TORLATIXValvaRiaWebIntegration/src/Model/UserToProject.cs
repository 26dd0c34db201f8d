/*
 * Links one project id to one user id, given as a string.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class UserToProject
    {
        public Guid ProjectId { get; set; }
        public string UserId { get; set; }
    }
}
