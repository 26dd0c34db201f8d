using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Catalog;

/// <summary>
/// Unknown is serialised as an empty string, and an empty attribute reads back as Unknown.
/// </summary>
public enum ClockDisplayType
{
    [XmlEnum(Name = "")]
    Unknown = 0,

    /// <summary>
    /// Hours and Striches
    /// </summary>
    Text = 1,

    Graphical = 2,
    Slider = 3,

    /// <summary>
    /// Top, Bottom, Right, Left
    /// </summary>
    Cardinal = 4,

    /// <summary>
    /// Upper hours
    /// </summary>
    Upper = 5,

    /// <summary>
    /// Lower hours
    /// </summary>
    Lower = 6

}
