/*
 * Maps catalog column data types to three-letter codes and back. Both directions fall back to Text
 * (TXT) for anything they don't recognise, so unknown values never throw.
 */
using System;

namespace TORLATIX.ValvaRia.Catalog.Conversion.Conversions
{
    static class ColumnDataTypeConversion
    {
        public static String Convert(CatalogColumnDataType dataType)
        {
            switch (dataType)
            {
                case CatalogColumnDataType.Text: return "TXT";
                case CatalogColumnDataType.Integer: return "INT";
                case CatalogColumnDataType.Boolean: return "BOL";
                case CatalogColumnDataType.Decimal: return "DEC";
                case CatalogColumnDataType.Date: return "DAT";
                case CatalogColumnDataType.Time: return "TIM";
                case CatalogColumnDataType.Guid: return "GUI";
                // Any enum value outside the seven listed cases, such as a cast integer with no
                // member, is written as TXT.
                default: return "TXT";
            }
        }

        public static CatalogColumnDataType Convert(string dataType)
        {
            switch (dataType)
            {
                case "TXT": return CatalogColumnDataType.Text;
                case "INT": return CatalogColumnDataType.Integer;
                case "BOL": return CatalogColumnDataType.Boolean;
                case "DEC": return CatalogColumnDataType.Decimal;
                case "DAT": return CatalogColumnDataType.Date;
                case "TIM": return CatalogColumnDataType.Time;
                case "GUI": return CatalogColumnDataType.Guid;
                // A null string, or a code differing only in case like "txt", also lands here,
                // because the switch compares strings exactly.
                default: return CatalogColumnDataType.Text;
            }
        }
    }
}
