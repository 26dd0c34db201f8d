/*
 * Reads an INI-style text file into sections of key/value pairs, with all lookups
 * case-insensitive, and answers queries against them. Lines before any [section] header belong to
 * the unnamed section "". The single-key GetValue reads that section, and GetSections leaves it
 * out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.PIPEGRAPH
{
    class IniReader
    {
        Dictionary<string, Dictionary<string, string>> ini = new Dictionary<string, Dictionary<string, string>>(StringComparer.InvariantCultureIgnoreCase);

        public IniReader(string file)
        {
            // Splitting on "\n" and then trimming also removes "\r" from Windows line endings;
            // blank lines are dropped. File read errors propagate to the caller.
            string[] lines = File.ReadAllText(file).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.Trim()).ToArray();
            Dictionary<string, string> currentIniFile = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            ini[""] = currentIniFile;
            foreach (string line in lines)
            {
                if (line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currentIniFile = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                    // For "[Pipe]" the name is "Pipe"; a repeated header replaces the earlier
                    // section's dictionary.
                    ini[line.Substring(1, line.LastIndexOf("]") - 1)] = currentIniFile;
                }
                else
                {
                    int indexOf = line.IndexOf("=");
                    if (indexOf == -1)
                    {
                        currentIniFile[line] = "";
                    }
                    else
                    {
                        // Splits at the first '=' without trimming either part, so "a = b=c"
                        // stores key "a " with value " b=c". A repeated key keeps the last value.
                        currentIniFile[line.Substring(0, indexOf)] = line.Substring(indexOf + 1);
                    }
                }
            }
        }
        public double GetDouble(string section, string key, double _default)
        {
            // A missing key returns the default's own text. Text that does not parse in the
            // current culture also yields _default.
            if (double.TryParse(GetValue(section, key, _default.ToString()), out double dvalue))
                return dvalue;
            return _default;
        }


        public string GetValue(string key)
        {
            return GetValue("", key, "");
        }

        public string GetValue(string section, string key)
        {
            return GetValue(section, key, "");
        }

        public string GetValue(string section, string key, string _default)
        {
            if (ini.TryGetValue(section, out Dictionary<string, string> lst))
            {
                if (lst.TryGetValue(key, out string value))
                {
                    return value;
                }
            }
            return _default;
        }
        public List<string> GetKeys(string section)
        {
            if (ini.TryGetValue(section, out Dictionary<string, string> lst))
            {
                return lst.Keys.ToList();
            }
            return new List<string>();
        }

        public List<string> GetSections()
        {
            return ini.Keys.Where(t => t != "").ToList();
        }

        public Dictionary<string, string> GetSection(string section)
        {
            if (ini.TryGetValue(section, out Dictionary<string, string> lst))
            {
                // Returns the reader's own dictionary, so changes to it change later lookups. A
                // missing section gives null, whereas GetKeys gives an empty list.
                return lst;
            }
            return null;
        }
    }
}
