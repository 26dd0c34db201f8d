/*
 * Turns a byte count into a short size text with a binary (1024) unit suffix, and maps null to an
 * empty string.
 */
using System;

namespace Web.CommonModels.Extensions
{
    public static class LongExtensions
    {
        public static string ToSizeString(this long byteCount)
        {
            // Minus one yields an empty string instead of a size.
            if (byteCount == -1)
            {
                return string.Empty;
            }

            string[] suf = {"B", "KB", "MB", "GB", "TB", "PB", "EB"}; //Longs run out around EB
            if (byteCount == 0)
            {
                return "0" + suf[0];
            }
            long bytes = Math.Abs(byteCount);
            // place is the power of 1024 below the value. For 1536, the log is about 1.06, so
            // place is 1 and the result is 1.5KB.
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            // B, KB and MB get one decimal place; GB and above get two.
            var accuracy = place <= 2 ? 1 : 2;
            double num = Math.Round(bytes/Math.Pow(1024, place), accuracy);
            // The sign is put back, so -2048 gives -2KB.
            return (Math.Sign(byteCount)*num) + suf[place];
        }

        public static string ToSizeString(this long? byteCount)
        {
            if (byteCount != null)
            {
                return ((long)byteCount).ToSizeString();
            }

            return string.Empty;
        }
    }
}
