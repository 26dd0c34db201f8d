using LibVLCSharp.Shared;
using System;
using System.Globalization;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Extensions
{
    /// <summary>
    /// This code is for bugfix when sometime timespan got parsed unexpectedly to mil. second insted of sec.
    /// </summary>
    public static class VideoHelper
    {
        /// <summary>
        /// The format with hundredths of a second is tried first; "00:01:05.50" parses to 65.5
        /// seconds, and "00:01:05" falls back to whole seconds. Any other layout returns false.
        /// </summary>
        public static bool TryParsePosition(string timeCtr, out TimeSpan dt)
        {
            bool isParsed = false;
            isParsed = TimeSpan.TryParseExact(timeCtr, @"hh\:mm\:ss\.ff", CultureInfo.InvariantCulture, out dt);
            if (!isParsed)
                isParsed = TimeSpan.TryParseExact(timeCtr, @"hh\:mm\:ss", CultureInfo.InvariantCulture, out dt);
            return isParsed;
        }
    }
}
