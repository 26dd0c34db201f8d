/*
 * A page or set of application users together with a count.
 */
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UserListResult
    {
        public int UsersCount { get; set; }
        /// <summary>
        /// Starts as an empty list, not null.
        /// </summary>
        public List<ApplicationUserModel> Users { get; set; } = new List<ApplicationUserModel>();
    }
}
