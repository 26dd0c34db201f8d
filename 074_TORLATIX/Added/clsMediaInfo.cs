using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// The properties of a video clip the players and importers need (size, pixel aspect ratio,
    /// rotation, frame rate, duration), read once in the constructor with ffprobe: the one beside
    /// the program's ffmpeg (Assemblies\FFMpeg), else the one on the PATH. A clip that cannot be
    /// read keeps 0 for each value and 1 as aspect ratio.
    /// </summary>
    public class clsMediaInfo
    {
        private double m_Duration;

        public clsMediaInfo(string fileName, bool logClipInfo = false)
        {
            FileName = fileName;
            if (!File.Exists(fileName))
                return;
            foreach (string line in Probe(fileName))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    Apply(line.Substring(0, split), line.Substring(split + 1).Trim());
            }
            if (logClipInfo)
                Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "clsMediaInfo {0}: {1}x{2}, PAR {3}, {4} fps, {5} s, rotation {6}", fileName, ClipWidth, ClipHeight, PixelAspectRatio, FrameRate, m_Duration, Rotation));
        }

        public string FileName { get; }
        public int ClipWidth { get; private set; }
        public int ClipHeight { get; private set; }
        public double PixelAspectRatio { get; private set; } = 1.0;
        public double FrameRate { get; private set; }

        /// <summary>Clockwise rotation the clip is to be shown with, in degrees (0, 90, 180, 270).</summary>
        public int Rotation { get; private set; }

        /// <summary>The clip's length in seconds (0 where unknown).</summary>
        internal double Duration => m_Duration;

        /// <summary>The ffprobe the clips are read with.</summary>
        public static string FfprobePath => ToolPath("ffprobe");

        /// <summary>The ffmpeg beside it, which the player takes frames with.</summary>
        internal static string FfmpegPath => ToolPath("ffmpeg");

        private static string ToolPath(string name)
        {
            string exe = Path.DirectorySeparatorChar == '\\' ? name + ".exe" : name;
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            return new[]
            {
                Path.Combine(baseDir, "Assemblies", "FFMpeg", exe),
                Path.Combine(baseDir, "..", "Assemblies", "FFMpeg", exe)
            }.FirstOrDefault(File.Exists) ?? exe;
        }

        /// <summary>Writes the clip's frame at that time (seconds) to the file, in the format its extension names.</summary>
        internal static bool GrabFrame(string fileName, double seconds, string targetFile)
        {
            var start = new ProcessStartInfo(FfmpegPath, string.Format(CultureInfo.InvariantCulture,
                "-v error -y -ss {0:0.###} -i \"{1}\" -frames:v 1 \"{2}\"", Math.Max(0, seconds), fileName, targetFile))
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            try
            {
                using (var process = Process.Start(start))
                    process.WaitForExit();
                return File.Exists(targetFile) && new FileInfo(targetFile).Length > 0;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // No ffmpeg: no frame.
                return false;
            }
        }

        private static string[] Probe(string fileName)
        {
            var start = new ProcessStartInfo(FfprobePath,
                "-v error -select_streams v:0 -show_entries stream=width,height,sample_aspect_ratio,r_frame_rate:stream_tags=rotate:stream_side_data=rotation:format=duration -of default=noprint_wrappers=1 \"" + fileName + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                CreateNoWindow = true
            };
            try
            {
                using (var process = Process.Start(start))
                {
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    return output.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // No ffprobe: the clip's values stay unknown.
                return new string[0];
            }
        }

        private void Apply(string key, string value)
        {
            switch (key)
            {
                case "width": ClipWidth = ParseInt(value); break;
                case "height": ClipHeight = ParseInt(value); break;
                case "sample_aspect_ratio": PixelAspectRatio = Ratio(value, ':') is double par && par > 0 ? par : 1.0; break;
                case "r_frame_rate": FrameRate = Ratio(value, '/') ?? 0; break;
                case "duration": m_Duration = ParseDouble(value); break;
                // The tag counts clockwise; the display matrix (side data) counts counter-clockwise.
                case "TAG:rotate": Rotation = Normalize(ParseInt(value)); break;
                case "rotation": Rotation = Normalize(-ParseInt(value)); break;
            }
        }

        private static int Normalize(int degrees) => ((degrees % 360) + 360) % 360;

        private static int ParseInt(string value) => (int)Math.Round(ParseDouble(value));

        private static double ParseDouble(string value)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }

        /// <summary>"num&lt;separator&gt;den" as a number; null for a zero denominator or no number.</summary>
        private static double? Ratio(string value, char separator)
        {
            string[] parts = value.Split(separator);
            if (parts.Length != 2)
                return null;
            double den = ParseDouble(parts[1]);
            return den == 0 ? (double?)null : ParseDouble(parts[0]) / den;
        }
    }
}
