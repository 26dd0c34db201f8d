/*
 * Describes one source element of a mapping: a catalog column, a user-typed field name, a literal
 * string or an internal value list, with an optional function. Caption picks the identifying text
 * according to ElementType. MiraculixMappingDictionaryBuilder uses Caption to look up data values
 * and uses the function to transform them.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Mappings.Entities
{
    [Serializable]
    public class MappingElement
    {
        public MappingElementType ElementType { get; set; }

        /// <summary>
        /// Typed field names and typed strings that are blank or whitespace give an empty string,
        /// and so does an unknown element type.
        /// </summary>
        public string Caption
        {
            get
            {
                switch (ElementType)
                {
                    case MappingElementType.CatalogField:
                        return CatalogCaption;
                    case MappingElementType.FieldNameTypedInByUser:
                        return !string.IsNullOrWhiteSpace(FieldNameTypedInByUser) ? FieldNameTypedInByUser : string.Empty;
                    case MappingElementType.StringTypedInByUser:
                        return !string.IsNullOrWhiteSpace(StringTypedInByUser) ? StringTypedInByUser : string.Empty;
                    case MappingElementType.InternalListField:
                        return !string.IsNullOrEmpty(ValueListName) ? ValueListName : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the part after the first ';'. "CAT;DIAM" gives "DIAM" and "A;B;C" gives "B;C". A
        /// value with no ';' is returned whole, and a blank value gives an empty string.
        /// </summary>
        public string CatalogCaption
        {
            get
            {
                if (string.IsNullOrWhiteSpace(Catalog_Export_ID))
                {
                    return string.Empty;
                }

                if (!Catalog_Export_ID.Contains(";"))
                {
                    return Catalog_Export_ID;
                }

                return Catalog_Export_ID.Substring(Catalog_Export_ID.IndexOf(';') + 1);
            }
        }

        public Guid Catalog_Key { get; set; }

        public string Catalog_Export_ID { get; set; }

        public string Catalog_Column_ID { get; set; }

        public string ValueListName { get; set; }

        public string FieldNameTypedInByUser { get; set; }

        public string StringTypedInByUser { get; set; }

        public MappingElementFunction Function { get; set; }
    }

    public class MappingElementFunction
    {
        public MappingElementFunctionType FunctionType { get; set; }

        /// <summary>
        /// The builder reads START_CHAR and LENGTH from this list by name and needs their Value to
        /// be a boxed int.
        /// </summary>
        public System.Collections.Generic.List<MappingElementFunctionParameter> FuctionParameters { get; set; }
    }

    public class MappingElementFunctionParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
