// TORLATIX.MiraRio.Utils: the device layer's shared helpers that no file holds, written from their callers (the
// device base's project bar and two-column masks, the Ipek, Visatec, Spering and MiniCam drivers, the OSD
// panel): unit texts, splitting of mask texts into display lines, the Ipek model from its identification,
// telegram assembly, console colour numbers and character translation tables.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio
{
    public static class Utils
    {
        /// <summary>The OSD device models of Ipek, told apart by their identification text.</summary>
        public enum IpekOSDDevices
        {
            unknown = 0,
            invalid,
            DE03SW,
            DE08,
            VC,
            VC500,
            DCX,
        }

        /// <summary>The unit as shown behind a value ("m", "ft", "°", ...); empty for none.</summary>
        public static string MeasuringUnitToStr(MeasuringUnits unit)
        {
            string name = unit.ToString().ToLowerInvariant();
            if (name.Contains("millimeter")) return "mm";
            if (name.Contains("centimeter")) return "cm";
            if (name.Contains("millifeet")) return "mft";
            if (name.Contains("feet") || name.Contains("foot")) return "ft";
            if (name.Contains("inch")) return "in";
            if (name.Contains("celsius") || name.Contains("celcius")) return "°C";
            if (name.Contains("percent")) return "%";
            if (name.Contains("bar")) return "bar";
            if (name.Contains("pascal")) return "hPa";
            if (name.Contains("gon")) return "gon";
            if (name.Contains("deg") || name.Contains("grad") || name.Contains("angle") || name.Contains("inclination")) return "°";
            if (name.Contains("meter") || name.Contains("distance")) return "m";
            return "";
        }

        /// <summary>
        /// The project bar in display lines of at most lineLen characters. The bar holds its lines one after another,
        /// each as fieldsPerLine fields and its alignment, all separated by "|" (OsdTextBuilder's project bar): the
        /// alignment 0 shows the line's fields from the left, n (1 to fieldsPerLine) the fields from the n-th on at
        /// the right end of the line; a line's empty fields are left out.
        /// </summary>
        public static string[] SplitProjectBarToLines(string bar, int lineLen, int fieldsPerLine)
        {
            string[] parts = (bar ?? "").Split('|');
            List<string> lines = new List<string>();
            for (int start = 0; start < parts.Length; start += fieldsPerLine + 1)
            {
                int count = Math.Min(fieldsPerLine, parts.Length - start);
                int align = start + fieldsPerLine < parts.Length && int.TryParse(parts[start + fieldsPerLine], out int a) ? a : 0;
                int split = align > 0 ? Math.Min(align - 1, count) : count;
                Func<int, int, string> fields = (from, n) => string.Join(" ", new ArraySegment<string>(parts, from, n).Select(f => f.Trim()).Where(f => f.Length > 0));
                string left = fields(start, split);
                string right = fields(start + split, count - split);
                string line = right.Length > 0 ? left + right.PadLeft(Math.Max(lineLen - left.Length, right.Length + (left.Length > 0 ? 1 : 0))) : left;
                lines.Add(line.Length > lineLen ? line.Substring(0, lineLen) : line);
            }
            while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
                lines.RemoveAt(lines.Count - 1);
            return lines.ToArray();
        }

        /// <summary>
        /// Label/value data, one pair a line with the label and value separated by a tab, as display lines of at
        /// most lineLen characters: with dispdesc "label value" with the values in one column, else the values only.
        /// </summary>
        public static string[] Split2ColumnDataToLines(string data, int lineLen, bool dispdesc)
        {
            List<string[]> pairs = new List<string[]>();
            int labelWidth = 0;
            foreach (string line in (data ?? "").Replace("\r", "").Split('\n'))
            {
                if (line.Length == 0) continue;
                string[] pair = line.Split(new[] { '\t' }, 2);
                if (pair.Length == 1) pair = new[] { "", pair[0] };
                pairs.Add(pair);
                labelWidth = Math.Max(labelWidth, pair[0].Length);
            }
            labelWidth = Math.Min(labelWidth, lineLen / 2);
            List<string> lines = new List<string>();
            foreach (string[] pair in pairs)
            {
                string label = pair[0].Length > labelWidth ? pair[0].Substring(0, labelWidth) : pair[0].PadRight(labelWidth);
                string text = dispdesc ? label + " " + pair[1] : pair[1];
                lines.Add(text.Length > lineLen ? text.Substring(0, lineLen) : text);
            }
            return lines.ToArray();
        }

        /// <summary>
        /// The Ipek model and firmware version named in a device's identification text (e.g. "VC500 V2.1.3");
        /// invalid for an empty text, unknown when it names no known model.
        /// </summary>
        public static void EvaluateIpekOSDDevice(string deviceID, out IpekOSDDevices type, out Version version)
        {
            version = new Version(0, 0, 0, 0);
            if (string.IsNullOrWhiteSpace(deviceID))
            {
                type = IpekOSDDevices.invalid;
                return;
            }
            string id = deviceID.ToUpperInvariant();
            if (id.Contains("VC500")) type = IpekOSDDevices.VC500;
            else if (id.Contains("DCX")) type = IpekOSDDevices.DCX;
            else if (id.Contains("DE08")) type = IpekOSDDevices.DE08;
            else if (id.Contains("DE03")) type = IpekOSDDevices.DE03SW;
            else if (Regex.IsMatch(id, @"\bVC\b|VISION\s*CONTROL")) type = IpekOSDDevices.VC;
            else type = IpekOSDDevices.unknown;
            Match m = Regex.Match(deviceID, @"(\d+)\.(\d+)(?:\.(\d+))?(?:\.(\d+))?");
            if (m.Success)
                version = new Version(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value),
                    m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0, m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0);
        }

        /// <summary>A telegram: header bytes, the text in the device's encoding, trailer bytes.</summary>
        public static byte[] ToByteArray(byte[] header, string text, byte[] trailer, Encoding encoding)
        {
            byte[] body = encoding.GetBytes(text ?? "");
            byte[] buf = new byte[header.Length + body.Length + trailer.Length];
            header.CopyTo(buf, 0);
            body.CopyTo(buf, header.Length);
            trailer.CopyTo(buf, header.Length + body.Length);
            return buf;
        }

        /// <summary>The colour of an OSD colour number, which counts as ConsoleColor does (0 black ... 15 white).</summary>
        public static Color ConsoleColor2Color(int colorNumber)
        {
            switch ((ConsoleColor)(colorNumber & 0x0F))
            {
                case ConsoleColor.Black: return Color.Black;
                case ConsoleColor.DarkBlue: return Color.DarkBlue;
                case ConsoleColor.DarkGreen: return Color.DarkGreen;
                case ConsoleColor.DarkCyan: return Color.DarkCyan;
                case ConsoleColor.DarkRed: return Color.DarkRed;
                case ConsoleColor.DarkMagenta: return Color.DarkMagenta;
                case ConsoleColor.DarkYellow: return Color.Olive;
                case ConsoleColor.Gray: return Color.Gray;
                case ConsoleColor.DarkGray: return Color.DarkGray;
                case ConsoleColor.Blue: return Color.Blue;
                case ConsoleColor.Green: return Color.Lime;
                case ConsoleColor.Cyan: return Color.Cyan;
                case ConsoleColor.Red: return Color.Red;
                case ConsoleColor.Magenta: return Color.Magenta;
                case ConsoleColor.Yellow: return Color.Yellow;
                default: return Color.White;
            }
        }

        /// <summary>A character table that maps every byte to itself (no translation).</summary>
        public static void InitChartable(ref byte[] table)
        {
            if (table == null || table.Length < 256) table = new byte[256];
            for (int i = 0; i < 256; i++) table[i] = (byte)i;
        }

        /// <summary>
        /// Reads a character translation file into the table: one mapping a line, "source=target" as decimal or
        /// 0x hexadecimal byte values; lines starting with ';' or '#' are comments.
        /// </summary>
        public static void ReadChartable(string fileName, ref byte[] table)
        {
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#') continue;
                string[] kv = line.Split('=');
                if (kv.Length == 2)
                    table[ParseByte(kv[0])] = ParseByte(kv[1]);
            }
        }

        static byte ParseByte(string s)
        {
            s = s.Trim();
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToByte(s.Substring(2), 16) : byte.Parse(s);
        }
    }
}
