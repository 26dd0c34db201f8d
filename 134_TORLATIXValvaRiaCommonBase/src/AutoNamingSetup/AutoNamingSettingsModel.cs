/*
 * Is the root element, AutoNamingSettings, of the settings XML file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.CommonBase.AutoNamingSetup
{
    [Serializable]
    [XmlRoot("AutoNamingSettings")]
    public class AutoNamingSettingsModel
    {
        public string SelectedPresetName { get; set; }
        public List<AutoNamingModel> AutoNamingPresets { get; set; }

        /// <summary>
        /// Picks the first preset flagged IsSelected and ignores SelectedPresetName.
        /// </summary>
        public AutoNamingModel SelectedPreset => AutoNamingPresets?.FirstOrDefault(t => t.IsSelected);
    }
}
