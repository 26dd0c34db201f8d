using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace TORLATIX.Core
{
    /// <summary>File helpers under their older name; FHLib is the fuller class (SearchFile, enmSearchFlags, clsFileNameComparer).</summary>
    public class clsFH : FHLib
    {
        /// <summary>
        /// Logs a file's version, date and size (verbose: also its full path and product), or that it is missing.
        /// </summary>
        public static void LogFileInfo(string fullPath, bool verbose)
        {
            string message;
            if (!File.Exists(fullPath))
            {
                message = "File not found: " + fullPath;
            }
            else
            {
                var file = new FileInfo(fullPath);
                var version = FileVersionInfo.GetVersionInfo(fullPath);
                message = string.Format("{0}: version {1}, {2:yyyy-MM-dd HH:mm:ss}, {3} bytes", verbose ? fullPath : file.Name, version.FileVersion ?? "-", file.LastWriteTime, file.Length);
                if (verbose && !string.IsNullOrEmpty(version.ProductName))
                    message += ", " + version.ProductName + " " + version.ProductVersion;
            }
            Logging.WriteMsg(Logging.enmMsgTypes.Info, CoreLib.enmClassTypes.System, nameof(clsFH), nameof(LogFileInfo), message);
        }
    }

    /// <summary>Number helpers under their older name (see NumLib).</summary>
    public static class clsMath
    {
        /// <summary>The value limited to [min, max].</summary>
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            return value.CompareTo(min) < 0 ? min : value.CompareTo(max) > 0 ? max : value;
        }

        /// <summary>The least-squares line y = m * x + t through the points (m and t stay as they are for fewer than two distinct x).</summary>
        public static void LinearRegression(ref double m, ref double t, System.Drawing.PointF[] points)
        {
            double n = points.Length, sx = 0, sy = 0, sxx = 0, sxy = 0;
            foreach (var p in points)
            {
                sx += p.X; sy += p.Y; sxx += (double)p.X * p.X; sxy += (double)p.X * p.Y;
            }
            double d = n * sxx - sx * sx;
            if (d == 0)
                return;
            m = (n * sxy - sx * sy) / d;
            t = (sy - m * sx) / n;
        }
    }

    public partial class clsStr
    {
        /// <summary>
        /// Splits a text into lines of at most charsPerLine characters. With reformat the line breaks of the text are ignored
        /// and lines break at a space where there is one; without it the text's own lines are kept and only cut where too long.
        /// </summary>
        public static string[] SplitStringToLines(string text, int charsPerLine, bool reformat)
        {
            var lines = new List<string>();
            var parts = reformat ? new[] { (text ?? "").Replace("\r\n", " ").Replace('\n', ' ') } : (text ?? "").Replace("\r\n", "\n").Split('\n');
            foreach (var part in parts)
            {
                var rest = part;
                while (rest.Length > charsPerLine)
                {
                    var cut = reformat ? rest.LastIndexOf(' ', charsPerLine) : -1;
                    if (cut <= 0)
                        cut = charsPerLine;
                    lines.Add(rest.Substring(0, cut).TrimEnd());
                    rest = rest.Substring(cut).TrimStart();
                }
                lines.Add(rest);
            }
            return lines.ToArray();
        }
    }
}
