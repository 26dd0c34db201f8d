/*
 * Holds one project file entry; FileKey simply returns RelativePath, so entries with equal
 * relative paths share a key.
 */
using System;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectFileModel
    {
        public string FileKey => RelativePath;
        public string ItemType { get; set; }
        public string Name { get; set; }
        public string RelativePath { get; set; }
        public DateTime? ModificationDate { get; set; }
        public long Size { get; set; }
        public string SizeToDisplay { get; set; }
    }
}
