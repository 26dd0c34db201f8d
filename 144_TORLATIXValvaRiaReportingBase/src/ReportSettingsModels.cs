/*
 * Declares report setting choices for the picture numbering style and for how observations are
 * colored.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Reporting.Base;

public enum PictureNumberFormat
{
    AutoNumbering,
    Full,
    Sequence,
    Filename,
    None,
}

public enum ObservationColors
{

    NoColors,
    GradedColors,
    CategoryColors

}
