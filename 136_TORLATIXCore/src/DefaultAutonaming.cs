/*
 * Reads and writes auto-naming settings through BaseConfig.Instance. GetAutonamingFormat prefers
 * the numeric GeneralAutoNaming_Format setting and otherwise derives a format from older boolean
 * and custom-format keys. Every other getter and setter maps one custom format string to one
 * setting key, and every setter saves with ConfigControl.SaveLocal. Because SetAutonamingFormat
 * writes the numeric key, the older keys stop deciding the format once it has been called.
 */
namespace TORLATIX.Core
{
    public class DefaultAutonaming : AutoNamingBase
    {
        public override AutoNaming.AutoNameFormat GetAutonamingFormat()
        {
            // -1 stands for an absent setting; a stored 2 is cast straight to the enum value 2
            // without checking that it is defined.
            int autoNameFormatValue = BaseConfig.Instance.GetFirstSettingInt("GeneralAutoNaming_Format", -1);
            
            // first check for new values
            if (autoNameFormatValue != -1)
                return (AutoNaming.AutoNameFormat)autoNameFormatValue;

            // ELSE legacy settings
            if (BaseConfig.Instance.GetFirstSettingBool("GeneralAutoNaming_UpstreamMh", false))
                return AutoNaming.AutoNameFormat.UpstreamNode;
            // These checks run in order and the first true flag wins, so if both UpstreamMh and
            // UpstreamDownstreamMh are set, UpstreamNode is returned.
            if (BaseConfig.Instance.GetFirstSettingBool("GeneralAutoNaming_UpstreamDownstreamMh", false))
                return AutoNaming.AutoNameFormat.UpstreamNodeDownstreamNode;
            if (BaseConfig.Instance.GetFirstSettingBool("GeneralAutoNaming_UpstreamDownstreamMhKeys", false))
                return AutoNaming.AutoNameFormat.UpstreamNodeDashDownstreamNode;
            // Either custom key being non-empty is enough to choose Custom; the asset-number and
            // lateral keys are not consulted here.
            if (BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_SectionDefaultKeyFormat", "") != string.Empty ||
                BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_NodeDefaultKeyFormat", "") != string.Empty)
                return AutoNaming.AutoNameFormat.Custom;

            // Reached when no numeric format is stored and every older key is false or empty.
            return AutoNaming.AutoNameFormat.None;
        }

        public override string GetNodeCustomFormat()
        {
            return BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_NodeDefaultKeyFormat", "");
        }

        public override string GetSectionAssetNumberCustomFormat()
        {
            return BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_SectionDefaultAssetNumberFormat", "");
        }

        public override string GetSectionCustomFormat()
        {
            return BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_SectionDefaultKeyFormat", "");
        }

        public override string GetLateralAssetNumberCustomFormat()
        {
            return BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_LateralDefaultAssetNumberFormat", "");
        }

        public override string GetLateralCustomFormat()
        {
            return BaseConfig.Instance.GetFirstSettingString("GeneralAutoNaming_LateralDefaultKeyFormat", "");
        }

        public override void SetAutonamingFormat(AutoNaming.AutoNameFormat autoNameFormat)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_Format", ConfigControl.SaveLocal, (int)autoNameFormat);
        }

        public override void SetNodeCustomFormat(string format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_NodeDefaultKeyFormat", ConfigControl.SaveLocal, format);
        }

        public override void SetSectionAssetNumberCustomFormat(string format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_SectionDefaultAssetNumberFormat", ConfigControl.SaveLocal, format);
        }

        /// <summary>
        /// When the numeric format key is unset, storing a non-empty string here makes
        /// GetAutonamingFormat return Custom unless an earlier boolean key is true.
        /// </summary>
        public override void SetSectionCustomFormat(string format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_SectionDefaultKeyFormat", ConfigControl.SaveLocal, format);
        }

        public override void SetLateralAssetNumberCustomFormat(string format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_LateralDefaultAssetNumberFormat", ConfigControl.SaveLocal, format);
        }

        public override void SetLateralCustomFormat(string format)
        {
            BaseConfig.Instance.SetSetting("GeneralAutoNaming_LateralDefaultKeyFormat", ConfigControl.SaveLocal, format);
        }
    }
}
