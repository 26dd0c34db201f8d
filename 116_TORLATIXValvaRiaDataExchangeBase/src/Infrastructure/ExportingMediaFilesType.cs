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
        ExcludeMediaFiles,

        // the names the formats' export handlers give these choices
        All = ExportAll, Copy = ExportAll, CopyToExportedProject = ExportAll, Standard = ExportAll,
        None = ExcludeMediaFiles, NoExport = ExcludeMediaFiles, DontExport = ExcludeMediaFiles, DoNotExport = ExcludeMediaFiles,
        NoFiles = ExcludeMediaFiles, NoMedia = ExcludeMediaFiles, NO_DATA = ExcludeMediaFiles, SkipMedia = ExcludeMediaFiles,

        // choices of single formats (renamed, linked, archived files, paths) that no export setting here selects
        NonStandard = 3, ChangeFilenames, WithoutPath, WithFullPath, MediaFilesFolder, MediaDatabase, TransferOneFile,
        EmbedIntoOneArchive, Absolute, Links, ExportWithRenaming, ExportWithoutRenaming, AddPathToFile, Compact, File
    }
}
