namespace TORLATIX.ValvaRia.DataExchange.Base.Infrastructure
{
    /// <summary>
    /// How media files are handled on import.
    /// </summary>
    public enum ImportingMediaFilesType
    {
        ExportAll,

        SkipMediaFiles,

        ExcludeMediaFiles
    }
}
