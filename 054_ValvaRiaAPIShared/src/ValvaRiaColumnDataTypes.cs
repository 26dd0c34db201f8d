namespace ValvaRia.API.Shared
{
    /// <summary>
    /// Standardized column data types of a template.
    /// </summary>
    public enum ValvaRiaColumnDataTypes
    {
        Unknown,
        Text,
        Integer,
        Decimal,
        Boolean,
        Date,
        Time
    }
}
