namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    /// <summary>
    /// How media files are handled on import.
    /// </summary>
    public enum ImportingMediaFilesType
    {
        ExportAll,

        SkipMediaFiles,

        ExcludeMediaFiles,

        /// <summary>The names the single formats' import steps give these choices: media records kept without their files, or left out.</summary>
        skip = SkipMediaFiles,
        SkipImportMedia = SkipMediaFiles,
        clear = ExcludeMediaFiles,
        ClearMediaItems = ExcludeMediaFiles,
        None = ExcludeMediaFiles,
        NoImport = ExcludeMediaFiles,

        /// <summary>Choices of single formats' imports (embedded media, a media folder or database, a code file, media left where they are) that no import setting here selects.</summary>
        OriginalAndEmbedded,
        DirImportExport,
        Database,
        ExtraCodeFile,
        DonNotRelocate
    }
}
