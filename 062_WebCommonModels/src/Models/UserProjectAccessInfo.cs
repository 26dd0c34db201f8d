/*
 * Project access data for a user: id, custom URL, role names, optional project and project-group
 * access tokens, and company id.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UserProjectAccessInfo
    {
        public string Id { get; set; }
        public string CustomUrl { get; set; }
        public IEnumerable<string> Roles { get; set; }
        public Guid? ProjectAccessToken { get; set; }
        public Guid? ProjectGroupAccessToken { get; set; }
        public Guid CompanyId { get; set; }
    }

}
