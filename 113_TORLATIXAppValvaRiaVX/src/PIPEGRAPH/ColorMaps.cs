/*
 * Holds named color maps and converts them to and from a flat key/value form. LoadConfig builds
 * two built-in maps when it is given nothing. Otherwise it rebuilds maps from "ColorMap..."
 * entries, whose quoted values hold a name followed by groups of red, green, blue and position.
 * SaveConfig writes that same format back, together with the selected map name. Maps are keyed by
 * name, so a later map with the same name replaces an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    public class ColorMaps
    {

        public Dictionary<string, ColorMap> maps = new Dictionary<string, ColorMap>();
        /// <summary>
        /// Name of the chosen map; it is not checked against maps, so it may name a map that does
        /// not exist.
        /// </summary>
        public string SelectedItem = "";
        public void Add(ColorMap colormap)
        {
            maps[colormap.name] = colormap;
        }

        public void LoadConfig(Dictionary<string, string> ini_ColorMaps)
        {
            // Existing maps are not cleared in either branch; entries are only added or replaced
            // by name.
            if (ini_ColorMaps == null || ini_ColorMaps.Count == 0)
            {
                ColorMap cm2 = new ColorMap("Grayscale");
                cm2.colorPos.Add(new ColorPosition(Color.FromArgb(0, 0, 0), 0.0));
                cm2.colorPos.Add(new ColorPosition(Color.FromArgb(0x7f, 0x7f, 0x7f), 0.5));
                cm2.colorPos.Add(new ColorPosition(Color.FromArgb(0xff, 0xff, 0xff), 1.0));

                ColorMap cm = new ColorMap("Colorscale");
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0x00,0x00,0x00), 0.0));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0x00,0x00,0xff), 0.1666f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0x00,0xff,0x00), 0.3333f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0xe6,0xe6,0xe6), 0.4f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0xb4,0xb4,0xb4), 0.6f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0xff,0x00,0x00), 0.6666f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0xff,0xff,0x00), 0.8333f));
                cm.colorPos.Add(new ColorPosition(Color.FromArgb(0xff, 0xff, 0xff), 1.0));

                Add(cm2);
                Add(cm);
                SelectedItem = cm.name;
            }
            else
            {
                SelectedItem = "";
                // A missing SelectedMap leaves SelectedItem null, which the next line turns into
                // an empty string.
                ini_ColorMaps.TryGetValue("SelectedMap", out SelectedItem);
                SelectedItem = (SelectedItem ?? "").Trim(new char[] { '"' });
                foreach (KeyValuePair<string, string> kv in ini_ColorMaps)
                {
                    if(kv.Key.StartsWith("ColorMap"))
                    {
                        // Example: the value "Grayscale;0;0;0;0;127;127;127;0.5;255;255;255;1"
                        // splits into 13 fields, the name followed by three stops of four fields
                        // each.
                        string[] values = (kv.Value.Trim(new char[] { '"' })).Split(new char[] { ';' });
                        int cntr = 0;
                        ColorMap cm = new ColorMap(values[cntr++]);
                        Add(cm);
                        // The loop runs only while four fields remain, so a trailing incomplete
                        // group is dropped. Fields that fail to parse become 0, and Color.FromArgb
                        // throws for channel values outside 0–255.
                        while(cntr < values.Length - 3)
                        {
                            int r = 0, g = 0, b = 0;
                            double pos = 0;
                            int.TryParse(values[cntr++], out r);
                            int.TryParse(values[cntr++], out g);
                            int.TryParse(values[cntr++], out b);
                            double.TryParse(values[cntr++], out pos);
                            cm.colorPos.Add(new ColorPosition(Color.FromArgb(r, g, b), pos));
                        }
                    }
                }

            }
        }

        public Dictionary<string, string> SaveConfig()
        {
            Dictionary<string, string> ini_ColorMaps = new Dictionary<string, string>();
            StringBuilder values = new StringBuilder();
            int cntrCm = -1;
            foreach (var kv in maps)
            {
                cntrCm++;
                values.Clear();
                ColorMap cm = kv.Value;
                
                values.Append(cm.name);
                values.Append(";");
            
                foreach (var cp in cm.colorPos)
                {
                    values.Append(cp.color.R.ToString());
                    values.Append(";");
                    values.Append(cp.color.G.ToString());
                    values.Append(";");
                    values.Append(cp.color.B.ToString());
                    values.Append(";");
                    // Positions are written and read with the current culture's number format.
                    values.Append(cp.position.ToString());
                    values.Append(";");
                }
                // Keys are numbered in dictionary enumeration order, as in ColorMap000 and
                // ColorMap001. The trailing ';' is trimmed and the whole value is quoted, which
                // matches what LoadConfig strips.
                ini_ColorMaps.Add("ColorMap" + cntrCm.ToString("000"), "\"" + values.ToString().TrimEnd(new char[] { ';' }) + "\"");
            }
            ini_ColorMaps.Add("SelectedMap", "\"" + SelectedItem + "\"");
            return ini_ColorMaps;
        }
    }
}
