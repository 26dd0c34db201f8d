namespace CalveFen.Data;

/// <summary>
///     Represents the result of a ValvaRia v2 data query.
/// </summary>
/// <typeparam name="T">The type of data returned by the query.</typeparam>
public class WCv2DataQueryResult<T> : List<T>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WCv2DataQueryResult{T}"/> class.
    /// </summary>
    public WCv2DataQueryResult()
    { }

    /// <summary>
    /// Initializes a new instance of the <see cref="WCv2DataQueryResult{T}"/> class with the specified items.
    /// </summary>
    /// <param name="items">The items to include in the result.</param>
    public WCv2DataQueryResult(IEnumerable<T> items) : base(items)
    { }
}
