/*
 * StringBuilder helpers that write one TV 3.1 column followed by the separator, so a written row
 * ends with a trailing separator.
 */
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.Standards.TV31
{
    internal static class TV31Extensions
    {
        internal static void AppendValue(this StringBuilder sb, object value)
        {
            sb.Append(value).Append(TV31Consts.COLUMN_SEPARATOR);
        }

        internal static void AppendEmptyValue(this StringBuilder sb)
        {
            sb.Append(TV31Consts.COLUMN_SEPARATOR);
        }
    }
}
