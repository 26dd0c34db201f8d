/*
 * Maps a three-letter object type code (SEC, LAT, NOD) to ObjectType. Null or any other string,
 * including lowercase variants, gives Unknown rather than throwing.
 */
using System;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    class ColumnObjectTypeConversion
    {
        internal static ObjectType Convert(string type)
        {
            switch (type)
            {
                case "SEC":
                    return ObjectType.Section;
                case "LAT":
                    return ObjectType.Lateral;
                case "NOD":
                    return ObjectType.Node;
                default:
                    return ObjectType.Unknown;
            }
        }
    }
}
