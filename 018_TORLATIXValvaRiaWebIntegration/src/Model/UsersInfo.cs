/*
 * Pairs a list of users with a total count. Each user has a string id, a name, an email and a flag
 * for completed registration.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class UsersInfo
    {
        public List<UserInfo> Users {get; set;}
        public int UsersTotalCount { get; set; }
    }
    public class UserInfo
    {
        public string Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public bool IsRegistrationCompleted { get; set; }
    }
}
