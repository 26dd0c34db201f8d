/*
 * Per-user on or off setting for one notification type, with a lazily built default list covering
 * every type.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UserNotificationsSettingModel
    {
        private static List<UserNotificationsSettingModel> _DefaultNoticationsSettings = null;
        public static List<UserNotificationsSettingModel> DefaultNoticationsSettings
        {
            get
            {
                // Built on the first read: one entry for each UserNotificationType value, each
                // with Value true from the initializer below.
                if (_DefaultNoticationsSettings == null)
                {
                    _DefaultNoticationsSettings = new List<UserNotificationsSettingModel>();
                    var values = Enum.GetValues(typeof(UserNotificationType));
                    foreach (UserNotificationType value in values)
                    {
                        _DefaultNoticationsSettings.Add(new UserNotificationsSettingModel
                        {
                            UserNotificationType = value,
                        });
                    }
                }
                // Every caller gets the same list instance, so changing it or its items changes
                // the defaults for all later callers.
                return _DefaultNoticationsSettings;
            }
        }

        public UserNotificationType UserNotificationType { get; set; }
        public bool Value { get; set; } = true;
    }
}
