/*
 * Carries the chosen renaming pattern and the custom preset list between AutoNamingConfig and its
 * callers.
 */
using System.Xml.Serialization;
using TORLATIX.ValvaRia.MediaRenaming;

namespace TORLATIX.ValvaRia.CommonBase.AutoNamingSetup
{
    public class AutoNamingPatternViewModel
    {
        public Pattern SelectedPattern { get; set; }
        public System.Collections.Generic.List<AutoNamingModel> CustomPresets { get; set; }
    }
}
