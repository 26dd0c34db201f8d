/*
 * Stores auto-naming settings on the current project: the naming mode and custom format strings
 * for nodes, sections, laterals and their asset numbers. Each getter reads
 * WCProject.CurrentProject afresh, so results follow whichever project is current at call time;
 * with no project the mode falls back to AutoNameFormat.Value and each format string to null. Each
 * setter writes to that project and does nothing when there is none, so a value set with no open
 * project is lost.
 */
namespace TORLATIX.Core
{
    public class ProjectAutonaming : AutoNamingBase
    {
        public override AutoNaming.AutoNameFormat GetAutonamingFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingAutoNameFormat ?? AutoNaming.AutoNameFormat.Value;
        }

        /// <summary>
        /// Null here means either no project or no stored format; callers cannot tell the two
        /// apart.
        /// </summary>
        public override string GetNodeCustomFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingCustomNodeFormat;
        }

        public override string GetSectionAssetNumberCustomFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingCustomSectionAssetNumberFormat;
        }

        public override string GetSectionCustomFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingCustomSectionFormat;
        }

        public override string GetLateralAssetNumberCustomFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingCustomLateralAssetNumberFormat;
        }

        public override string GetLateralCustomFormat()
        {
            return TORLATIX.ValvaRia.WCProject.CurrentProject?.AutonamingCustomLateralFormat;
        }

        /// <summary>
        /// Returns quietly with no project; the same guard repeats in every setter below.
        /// </summary>
        public override void SetAutonamingFormat(AutoNaming.AutoNameFormat autoNameFormat)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingAutoNameFormat = autoNameFormat;
        }

        public override void SetNodeCustomFormat(string format)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingCustomNodeFormat = format;
        }

        public override void SetSectionAssetNumberCustomFormat(string format)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingCustomSectionAssetNumberFormat = format;
        }

        public override void SetSectionCustomFormat(string format)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingCustomSectionFormat = format;
        }

        public override void SetLateralAssetNumberCustomFormat(string format)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingCustomLateralAssetNumberFormat = format;
        }

        public override void SetLateralCustomFormat(string format)
        {
            if (TORLATIX.ValvaRia.WCProject.CurrentProject == null)
            {
                return;
            }

            TORLATIX.ValvaRia.WCProject.CurrentProject.AutonamingCustomLateralFormat = format;
        }
    }
}
