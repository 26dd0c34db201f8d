namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the available management template types
    /// </summary>
    public enum TemplateType
    {
        /// <summary>
        /// Unknown is 0 and is the default. Values come from position, so keep the order stable.
        /// </summary>
        Unknown,
        Standard,
        Custom,
        ProjectLocal
    }
}
