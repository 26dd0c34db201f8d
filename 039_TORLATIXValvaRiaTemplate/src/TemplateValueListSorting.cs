namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the available management template value list sortings
    /// </summary>
    public enum TemplateValueListSorting
    {
        /// <summary>
        /// not known
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// the sort order reference to the order in the predefined file
        /// </summary>
        OrdinalIndex = 1,
        /// <summary>
        /// the sort order reference to the DK - value
        /// </summary>
        Key = 2,
        /// <summary>
        /// the sort order reference to the Internal - value
        /// </summary>
        InternalKey = 4,
        /// <summary>
        /// the sort order reference to the Text - value
        /// </summary>
        Text = 8,

        /// <summary>
        /// use the ascending order for sorting
        /// </summary>
        Ascending = 0x100,
        /// <summary>
        /// use the descending order for sorting
        /// </summary>
        Descending = 0x200,
        /// <summary>
        /// use the combine the number in text for sorting
        /// </summary>
        SortNumbersInText = 0x400
    }
}
