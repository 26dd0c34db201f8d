/*
 * Holds two enums: a shape direction whose numeric values are set explicitly and are not
 * consecutive, and a restriction to import or export.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles
{
    public enum ShapeDirection
    {
        NotSet = 2,

        Upstream = 130,

        Downstream = 258,
    }

    public enum MapRestrictions
    {
        None,
        ImportOnly,
        ExportOnly,
    }
}
