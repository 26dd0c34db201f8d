/*
 * Formats a signed byte count as a size string with a binary-unit suffix, returning an empty
 * string for -1 or null.
 */
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class LongExtensions
    {
        public static string ToSizeString(this long byteCount)
        {
            if (byteCount == -1)
            {
                return string.Empty;
            }
            string[] suf = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if (byteCount == 0)
            {
                return "0" + suf[0];
            }
            long bytes = Math.Abs(byteCount);
            // The unit index is floor(log base 1024). For example, 1536 gives place 1 and
            // 1536/1024 = 1.5, so the result is "1.5KB", while -2048 gives "-2KB". Number
            // formatting follows the current culture.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suf[place];
        }

        public static string ToSizeString(this long? byteCount)
        {
            if(byteCount.HasValue)
            {
                return ToSizeString(byteCount.Value);
            }
            return string.Empty;
        }
    }
}
