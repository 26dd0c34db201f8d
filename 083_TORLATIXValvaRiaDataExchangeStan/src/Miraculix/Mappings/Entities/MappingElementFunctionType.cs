/*
 * Names the functions a mapping element can apply; Substring is the only one.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    public enum MappingElementFunctionType
    {
        Substring = 0,
    }
}
