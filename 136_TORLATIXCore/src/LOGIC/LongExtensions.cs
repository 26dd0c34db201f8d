using System;

namespace TORLATIX.Core.LOGIC
{
    /// <summary>
    /// Long numbers extension methods, to make long specific predefined operations simpler.
    /// </summary>
    public static class LongExtensions
    {
        /// <summary>
        /// Picks the largest 1024-based unit that keeps the value at 1 or more. For example, 1536
        /// gives i = 1, so the result is "1.5 KB". Zero or negative input returns "0 Bytes".
        /// </summary>
        public static string BytesToSizeString(this long val)
        {
            string result = "0 Bytes";
            string[] sizes = { "Bytes", "KB", "MB", "GB", "TB" };
            if (val > 0)
            {
                int i = (int)Math.Floor(Math.Log(val) / Math.Log(1024));
                result = string.Format("{0:0.##}", val / Math.Pow(1024, i)) + " " + sizes[i];
            }
            return result;
        }
    }
}
