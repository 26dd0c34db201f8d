using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.APPS.Converter
{
    /// <summary>
    /// Reperesents a Mapping file in a file based ComboBox.
    /// Displayed name e.g. removes prefix Mapping_ and file ending. 
    /// Also contains full file path and all allowed V8 files
    /// </summary>
    class MappingFileItem
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.MappingFileItem";

        private HashSet<string> _validFiles = new HashSet<string>();

        public MappingFileItem(string filePath)
        {
            if (filePath.EndsWith("Mapping.xml"))
            {
                Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "txtDefaultMappingOption", "Default Mapping");
            }
            else
            {
                Text = filePath.Replace(System.IO.Path.Combine(TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Environment.MappingPath, "Mapping_"), "");
                // Without the mapping-folder prefix the full path is kept as the name, including
                // ".xml".
                if (Text != filePath)
                {
                    Text = Text.Replace(".xml", "");
                }
            }

            Path = filePath;

            ReadAllowedFiles();
        }

        private void ReadAllowedFiles()
        {
            // Only direct children of the root whose names start with "_Standard" are read; Load
            // throws if the file is missing or not XML, so the constructor fails too.
            var stufen = XDocument
                .Load(Path)
                .Elements()
                .First()
                .Elements()
                .Where (x => x.Name.ToString().StartsWith("_Standard"))
                .Select(standard => standard.Elements().FirstOrDefault(x => x.Name == "V8Column")?.Value);

            // Entries lacking a V8Column element yield null and blank values are skipped, so
            // neither null nor whitespace is ever stored.
            foreach (var item in stufen.Where(x => !string.IsNullOrWhiteSpace(x)))
            {
                _validFiles.Add(item.ToUpper());
            }
        }

        public string Text { get; private set; }

        public string Path { get; private set; }

        /// <summary>
        /// Checks if a forme filename is represented in the file 
        /// </summary>
        /// <param name="key">filename of forme</param>
        /// <returns>true if file is valid and contained in mapping file</returns>
        public bool IsMatching(string key)
        {
            // Only upper-cased names are stored, so the key must already be upper case to match;
            // "ABC.DAT" matches where "abc.dat" does not.
            return _validFiles.Contains(key);
        }
    }
}
