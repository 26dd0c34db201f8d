using System.Linq;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    /// <summary>
    /// Each value of this enum representing a unique evaluation, when mapping a value from valvaRia DB to MIRACULIX.
    /// </summary>
    public enum MappingElementType
    {
        /// <summary>
        /// A value from an arbitrary catalog (e.g. pipe-type)
        /// </summary>
        CatalogField = 0,

        /// <summary>
        /// A field name of choice by the user.
        /// </summary>
        FieldNameTypedInByUser = 1,

        /// <summary>
        /// An arbitrary string typed in by the user.
        /// </summary>
        StringTypedInByUser = 2,

        /// <summary>
        /// External list, e.g. linec list, EN14510 list, WRc old list...
        /// </summary>
        InternalListField = 3,

        /// <summary>
        /// Kinds the Miraculix editor colours: several fields, a function over several fields, a
        /// user function. Nothing in this version creates elements of these kinds.
        /// </summary>
        MultipleMappingField = 4,
        MultipleMappingFunction = 5,
        UserFunction = 6,
    }
}
