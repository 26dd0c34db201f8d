namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// the enumeration of the available management template value list types
    /// </summary>
    public enum TemplateValueListType
    {
        /// <summary>
        /// Unknown is 0, the default for an unset value-list type. Values come from position, so
        /// append new types at the end.
        /// </summary>
        Unknown,
        Simple,
        UseKey,
        UseInternal,
        External
    }
}
