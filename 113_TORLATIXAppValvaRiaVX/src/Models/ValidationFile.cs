using System;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    class ValidationFile
    {
        public ValidationFile(string file)
        {
            this.File = file;
            // Keeps the part after the last backslash (or slash) and drops a ".xml" ending in any case, so
            // "C:\v\Rules.XML" gives "Rules".
            this.Name = file.Substring(file.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            if (Name.ToUpperInvariant().EndsWith(".XML"))
                Name = Name.Substring(0, Name.Length - 4);
        }
        public string Name { get; set; }
        public string File { get; set; }
    }
}
