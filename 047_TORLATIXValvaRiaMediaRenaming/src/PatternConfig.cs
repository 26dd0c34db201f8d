/*
 * XML root Settings holding the Pattern list, written as AvailablePatternList with one
 * AvailablePatternElement per item.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.MediaRenaming
{
    [Serializable]
    [XmlRoot("Settings")]
    public class PatternConfig
    {
        [XmlArray("AvailablePatternList")]
        [XmlArrayItem("AvailablePatternElement")]
        public List<Pattern> AvailablePatterns { get; set; }
    }
}
