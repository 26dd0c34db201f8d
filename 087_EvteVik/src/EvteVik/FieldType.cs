namespace EvteVik
{
    /// <summary>
    /// The JSON type a ValidationField checks its value against. The field lists of the PACP,
    /// LACP and MACP tables name the same types under other names (Text, Int, Float, ...): those
    /// stand for the type of the same meaning.
    /// </summary>
    public enum FieldType
    {
        String,
        Decimal,
        Integer,
        Boolean,
        Guid,
        Date,
        Time,

        Text = String,
        QuickRating = String,
        Double = Decimal,
        Float = Decimal,
        Number = Decimal,
        Int = Integer,
        Long = Integer,
        Clock = Integer,
        Bool = Boolean,
        Enum = Boolean,
        ID = Guid,
        Key = Guid,
        ParentGuid = Guid,
    }
}
