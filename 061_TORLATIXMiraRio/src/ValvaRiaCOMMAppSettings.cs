
/*
 * Maps application-level setting requests onto the module's own settings store. Get and Set both
 * go through one helper, which picks the module setting and then either writes or reads it.
 */
namespace TORLATIX.MiraRio
{
    public static class ValvaRiaCOMMAppSettings
    {

        /// <summary>
        /// Passes Save=false and no value, so the helper reads the setting from the store and
        /// returns it.
        /// </summary>
        public static object Get(AppSettings Setting, int Par1)
        {
            return GetSetValvaRiaCOMMSetting(Setting, false, null, Par1);
        }
        /// <summary>
        /// Passes Save=true; the helper then returns null, which is discarded here.
        /// </summary>
        public static void Set(AppSettings Setting, object Value, int Par1)
        {
            GetSetValvaRiaCOMMSetting(Setting, true, Value, Par1);
        }


        private static object GetSetValvaRiaCOMMSetting(AppSettings Setting, bool Save, object Value, int Par1)
        {
            // Any setting other than SendManualDistanceToOSD falls through as
            // ValvaRiaCOMMSettings.none, so unmapped requests still reach the module store under
            // none.
            Settings.ValvaRiaCOMMSettings ValvaRiaCOMMSetting = Settings.ValvaRiaCOMMSettings.none;

            if (Setting == AppSettings.SendManualDistanceToOSD)
                ValvaRiaCOMMSetting = Settings.ValvaRiaCOMMSettings.SendManualDistanceToOSD;

            object GetValue = null;

            // Par1 reaches the store unchanged on both the write and the read path.
            if (Save)
                Settings.SetValvaRiaCOMMSetting(ValvaRiaCOMMSetting, Value, "", Par1);
            else
                GetValue = Settings.GetValvaRiaCOMMSetting(ValvaRiaCOMMSetting, "", Par1);

            // After a save, GetValue is still null.
            return GetValue;
        }


        public enum AppSettings {
            none = 0,
            SendManualDistanceToOSD = 1
        }

    }
}
