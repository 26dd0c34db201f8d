/*
 * Plain data holder for one file system entry, with its date and size kept as display strings
 * rather than typed values.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class FileSystemItem
    {
        public string Name { get; set; }

        public string Extension { get; set; }

        public string FullPath { get; set; }

        public FileSystemItemType ItemType { get; set; }

        public string ItemTypeToDisplay { get; set; }

        public string LastModifiedDate { get; set; }

        public string Size { get; set; }
    }
}
