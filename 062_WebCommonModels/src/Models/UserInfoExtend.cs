/*
 * Adds a Language string to the inherited UserInfo members.
 */
using TORLATIX.Licensing.WebModels.Enums;

namespace Web.CommonModels.Models
{
    public class UserInfoExtend: UserInfo
    {
        public string Language { get; set; }
    }
}
