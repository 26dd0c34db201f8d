using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace TORLATIX.ValvaRia.LOGIC
{
    public class IniFile
    {
        public string _path;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        /// <summary>
        /// INIFILE Constructor
        /// </summary>
        /// <param name="iniPath">INI file path</param>
        public IniFile(string iniPath)
        {
            _path = iniPath;
        }
        /// <summary>
        /// write value
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="key">Key</param>
        /// <param name="value">Value</param>
        public void IniWriteValue(string section, string key, string value)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                WriteWithoutKernel32(section, key, value);
            else
                WritePrivateProfileString(section, key, value, _path);
        }

        /// <summary>
        /// What WritePrivateProfileString does, where there is no kernel32 (Mono on Linux): a null value removes the
        /// key, a null key the section, a null section changes nothing.
        /// </summary>
        private void WriteWithoutKernel32(string section, string key, string value)
        {
            if (section == null)
                return;
            var lines = File.Exists(_path) ? new List<string>(File.ReadAllLines(_path)) : new List<string>();
            int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            int end = start < 0 ? -1 : lines.FindIndex(start + 1, l => l.TrimStart().StartsWith("["));
            end = end < 0 ? lines.Count : end;
            int at = start < 0 || key == null ? -1 : lines.FindIndex(start + 1, end - start - 1, l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            if (key == null && start >= 0)
                lines.RemoveRange(start, end - start);
            else if (value == null && at >= 0)
                lines.RemoveAt(at);
            else if (at >= 0)
                lines[at] = key + "=" + value;
            else if (key != null && value != null)
            {
                if (start < 0)
                    lines.Add("[" + section + "]");
                lines.Insert(start < 0 ? lines.Count : end, key + "=" + value);
            }
            File.WriteAllLines(_path, lines);
        }

        /// <summary>
        /// read value
        /// </summary>
        /// <param name="section">Section</param>
        /// <param name="key">Key</param>
        /// <returns>Return value</returns>
        public string IniReadValue(string section, string key)
        {
            // Values longer than 254 characters are truncated, because the buffer also holds the
            // terminator.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return ReadAll().TryGetValue(section, out var keys) && keys.TryGetValue(key, out var value) ? value : string.Empty;
            var temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, string.Empty, temp, 255, _path);

            return temp.ToString();
        }

        /// <summary>
        /// delete specific section
        /// </summary>
        public void DeleteSection(string section = null)
        {
            // A null key and null value remove the whole section in WritePrivateProfileString. A
            // null section here lets the API act on the file as a whole.
            IniWriteValue(section, null, null);
        }

        /// <summary>
        /// check whether specific key exists
        /// </summary>
        public bool KeyExists(string section, string key)
        {
            // A key whose value is empty counts as missing.
            return IniReadValue(section, key).Length > 0;
        }

        /// <summary>
        /// Reads the complete ini file to a dictionary containing sections and appropriate key value pairs.
        /// </summary>
        /// <returns>Dictionary containing all sections and their key value pairs of the complete INI file.</returns>
        public Dictionary<string, Dictionary<string, string>> ReadAll()
        {
            var result = new Dictionary<string, Dictionary<string, string>>();
            Dictionary<string, string> group = null;

            if (!File.Exists(_path))
                return result;
            
            // ReadAll decodes the file with the default encoding and EnumerateAll as ASCII, so
            // characters outside ASCII may come out differently between the two.
            var lines = File.ReadLines(_path, Encoding.Default);

            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                if (line.StartsWith("["))
                {
                    var end = line.IndexOf("]");
                    // "[]" and lines with no "]" are skipped, and the current section stays in
                    // effect.
                    if (end < 2)
                        continue;
                    var heading = line.Substring(1, end - 1);
                    group = new Dictionary<string, string>();
                    // A duplicate section name or a duplicate key in one section throws
                    // ArgumentException.
                    result.Add(heading, group);
                }

                // A header line is not tested here.
                else if (group != null)
                {
                    var i = line.IndexOf("=");
                    // Lines before the first section, and lines whose "=" is missing or first, are
                    // ignored.
                    if(i < 1)
                        continue;
                    var name = line.Substring(0, i);
                    var value = line.Substring(i + 1);
                    group.Add(name, value);
                }
            }

            return result;
        }

        public IEnumerable<IniItem> EnumerateAll()
        {
            if (!File.Exists(_path))
                yield break;

            string group = null;
            var lines = File.ReadLines(_path, Encoding.ASCII);            
            foreach (var line in lines)
            {
                if (string.IsNullOrWhiteSpace(line))
                    continue;

                if (line.StartsWith("["))
                {
                    var end = line.IndexOf("]");
                    if (end < 2)
                        continue;
                    group = line.Substring(1, end - 1);
                }
                else if (group != null)
                {
                    var i = line.IndexOf("=");
                    if (i < 1)
                        continue;

                    var key = line.Substring(0, i);
                    // "K=a; b" yields two items, "a" and "b", under the same key.
                    var valueSplit = line.Substring(i + 1).Split(';');
                    foreach (var value in valueSplit)
                    {                        
                        yield return new IniItem()
                        {
                            Group = group,
                            Key = key,
                            Value = value.Trim()
                        };
                    }
                }
            }
        }
    }

    public class IniItem
    {
        public string Group { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
