namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    /// <summary>
    /// Describes the comparison type between two datafields of a rule
    /// </summary>
    public enum CompareTypes
    {
        STARTSWITH,
        ENDSWITH,
        EMPTY,
        NOTEMPTY,
        EQUALS,
        NOT,
        GRATER,
        GRATEREQUALS,
        LOWER,
        LOWEREQUALS,
        RANGE,
        IN,
        NOTIN,
        LEN,
        FILEEXISTS,
        /// <summary>
        /// The value is compared as a bit flag rather than as a whole value.
        /// </summary>
        BITON,
        CONTAINS
    }
}
