/*
 * Extension methods on User and UserGroup that decide whether a user may use a feature and can act
 * on that answer. HasRequiredPermission is the core check. The notification and execute variants
 * call it, then show a translated warning box or run a delegate. Permission rows are queried from
 * the system database on each call.
 */
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Core.UI.MessageDialogs;
using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Database.Permissions
{
    public static class PermissionExtensions
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.Permissions.PermissionExtensions";


        /// <summary>
        /// The checks run in this order: admin level grants everything; a live user row for this
        /// permission type gives its value; otherwise a live group row gives its value; with
        /// neither row, access is granted. Example: no user row and a group row with UGP_Value
        /// false gives false. Rows with a deleted stamp are skipped. SingleOrDefault throws if two
        /// live rows match the same user (or group) and type.
        /// </summary>
        public static bool HasRequiredPermission(this User user, PermissionType permissionType)
        {
            if (user.IsAdmin())
                return true;


            USER_PERMISSION userPermission = TORLATIXCommon.Application.Environment.SystemDatabase.Entity.USER_PERMISSION.
                SingleOrDefault(f => f.USERP_User_FK == user.PrimaryKey && f.USERP_Deleted == null &&
                                     f.USERP_KeyType == (int)permissionType);

            if (userPermission != null)
                return userPermission.USERP_Value;


            // This is reached only when the user has no row of their own, so user.UserGroup must
            // be set at this point.
            UGROUP_PERMISSION userGroupPermission =
                TORLATIXCommon.Application.Environment.SystemDatabase.Entity.UGROUP_PERMISSION.SingleOrDefault(f =>
                    f.UGP_UserGroup_FK == user.UserGroup.PrimaryKey && f.UGP_Deleted == null &&
                    f.UGP_KeyType == (int)permissionType);

            return userGroupPermission == null || userGroupPermission.UGP_Value;
        }


        public static bool HasRequiredPermissionWithNotification(this User user, PermissionType permissionType)
        {
            bool hasRequiredPermission = user.HasRequiredPermission(permissionType);
            if (!hasRequiredPermission)
            {
                ShowErrorMessage();
            }

            return hasRequiredPermission;
        }

        /// <summary>
        /// Runs action only when access is granted and returns the same flag; an exception thrown
        /// by action reaches the caller. Pass false for showMessageIfFalse to deny without a
        /// dialog.
        /// </summary>
        public static bool ExecuteIfHasPermission(this User user, PermissionType permissionType, Action action, bool showMessageIfFalse = true)
        {
            bool hasRequiredPermission = user.HasRequiredPermission(permissionType);
            if (hasRequiredPermission)
            {
                action();
                return hasRequiredPermission;
            }

            if (showMessageIfFalse)
                ShowErrorMessage();

            return hasRequiredPermission;
        }

        private static void ShowErrorMessage()
        {
            // Both texts are looked up under CLASS_NAME with their keys, so changing that constant
            // changes which translations are found.
            VXMessageBox.Show(Translation.Msg(CLASS_NAME, "PermissionExtensions_DontHavePermission_Message",
                "You don't have sufficient privileges to run this feature."), Translation.Msg(CLASS_NAME, "PermissionExtensions_DontHavePermission_Caption",
                "Access denied"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }

        public static bool IsAdmin(this User user)
        {
            // Only level 9 counts as admin, and admin skips both permission tables.
            return user.UserLevel == 9;
        }

        /// <summary>
        /// Will return false, if the user has the flag USER_Disabled set to true
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        public static bool IsUserAccountActive(this User user)
        {
            // A null USER_Disabled counts as active.
            return !(user.Data.USER_Disabled ?? false);
        }

        public static bool IsGroupActive(this UserGroup group)
        {
            // A null UG_Disabled counts as active, as for users.
            return !(group.Data.UG_Disabled ?? false);
        }

    }
}
