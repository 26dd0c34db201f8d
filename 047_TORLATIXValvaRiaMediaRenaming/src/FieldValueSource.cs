namespace TORLATIX.ValvaRia.MediaRenaming
{
    /// <summary>
    /// Enum which represents additional field source
    /// </summary>
    public enum FieldValueSource
    {
        /// <summary>
        /// user complete source name
        /// </summary>
        Custom = 0,

        /// <summary>
        /// comp_Database table
        /// </summary>
        Database = 1,

        /// <summary>
        /// InspectionDir
        /// </summary>
        TemplateText = 2,

        /// <summary>
        /// single text item of InspectionDir
        /// </summary>
        TemplateItem = 3,
    }
}
