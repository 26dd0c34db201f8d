using TORLATIX.ValvaRia.Business.Permissions;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Database.Permissions;

namespace TORLATIX.ValvaRia.LOGIC.Permissions
{
    /// <summary>
    /// Permission helper to check the actual user has a required permission.
    /// </summary>
    public static class PermissionHelper
    {

        /// <summary>
        /// Checks if the actual user has a <see cref="PermissionType"/> 
        /// </summary>
        /// <param name="permissionType"></param>
        /// <returns></returns>
        public static bool HasRequiredPermission(PermissionType permissionType)
        {
            // With no logged-in user every permission is denied.
            if (Application.CurrentUser == null)
                return false;

            return PermissionExtensions.HasRequiredPermission(Application.CurrentUser, permissionType);
        }
    }
}
