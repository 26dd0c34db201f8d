/*
 * Carries a path, a flag to change it, and a folder-adding flag.
 */
namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public class MediaFilesExportPath
    {
        public bool ChangePath { get; set; }
        public string Path { get; set; }
        public bool AddPictureVideoFolder { get; set; }
    }
}
