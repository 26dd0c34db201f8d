using TORLATIX.ValvaRia.DataExchange.Base.Dialogs;

namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    /// <summary>
    /// How media files are handled on export.
    /// </summary>
    public enum ExportingMediaFilesType
    {
        ExportAll,
        SkipCopyMediaFiles,
        ExcludeMediaFiles
    }
}
