/*
 * Holds string constants for the backup-type labels used in backup folder names and the file
 * extensions counted as local database files.
 */
namespace ValvaRia.Backup
{
    public static class DBBackupType
    {
        /// <summary>
        /// Empty, so BackupFolder adds no label or space.
        /// </summary>
        public const string UNDEFINED = "";
        public const string WEB_EXPORT = "Web Export";
        public const string WEB = "Web";
        public const string MERGER = "Merger";
        public const string DDMS_EXPORT = "DDMS Export";
        public const string GIS_IMPORT = "GIS Import";
        public const string MANUAL = "Manual";
        public const string CONVERTED = "Converted";
        public const string RESTORE = "Restore";
        public const string MEASUREMENT_3D = "3D Measurement";
        public const string FIT_NODES_TO_MEASUREMENTS = "Fit Nodes To Measurements";
    }

    public static class DBExtensionType
    {
        /// <summary>
        /// The leading dot is needed because Path.GetExtension includes it. Matching is exact and
        /// case-sensitive.
        /// </summary>
        public const string SQLite = ".db3";
        public const string SQLce = ".sdf";
    }
}
