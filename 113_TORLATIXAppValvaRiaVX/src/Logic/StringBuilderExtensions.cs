/*
 * Appends a "label:|value|" segment to the builder and skips null or blank values, so empty fields
 * add nothing.
 */
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class StringBuilderExtensions
    {
        public static void AppendLineForOsdText(this StringBuilder builder, string label, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return;
            }

            builder.AppendFormat(
                "{0}:|{1}|",
                label,
                value);
        }
    }
}
