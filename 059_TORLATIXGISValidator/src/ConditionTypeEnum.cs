namespace TORLATIX.GISValidator
{
    /// <summary>
    /// Enumerador para tipos de condição.
    /// </summary>
    public enum ConditionTypeEnum
    {
        /// <summary>
        /// Condition kinds: membership in a value list, or emptiness of the field.
        /// </summary>
        ValueIn,
        ValueNotIn,
        IsEmpty,
        IsNotEmpty
    }
}
