/*
 * Writes one column at a time, each value followed by the separator, so every record line ends
 * with ';'.
 */
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV40
{
    static class TV40Extensions
    {
        internal static void AppendValue(this StringBuilder sb, object value)
        {
            // StringBuilder.Append(object) adds nothing for null, so null fields become empty
            // columns.
            sb.Append(value).Append(TV40Consts.COLUMN_SEPARATOR);
        }

        internal static void AppendEmptyValue(this StringBuilder sb)
        {
            sb.Append(TV40Consts.COLUMN_SEPARATOR);
        }
    }
}
