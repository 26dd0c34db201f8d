using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data;

/// <summary>
///     Represents a query for ValvaRia v2 data.
/// </summary>
public abstract class WCv2DataQuery
{
    /// <summary>
    ///     Gets the type of the data being queried.
    /// </summary>
    public Type Type { get; }

    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="WCv2DataQuery" /> class using the specified context and type.
    /// </summary>
    /// <param name="context">
    ///     The <see cref="WCv2DataContext" /> used to retrieve the data, or
    ///     <see langword="null"> when not used </see>.
    /// </param>
    /// <param name="type">The type of the data being queried. It must be a subclass of <see cref="WCv2DataModel" />.</param>
    protected WCv2DataQuery(WCv2DataContext context, Type type)
    {
        // Context may be null here, as the parameterless constructors pass it; Execute and Find
        // dereference it without a check.
        Context = context;
        Type = type;
    }

    #endregion

    #region Data

    internal WCv2DataContext Context { get; }

    #endregion
}

/// <summary>
///     Represents a query for a specific type of ValvaRia v2 data.
/// </summary>
/// <typeparam name="T">The type of data being queried.</typeparam>
public class WCv2DataQuery<T> : WCv2DataQuery where T : WCv2DataModel
{
    /// <summary>
    /// Null means no filter expression. When the ids list is also null, Execute passes this null on
    /// to GetItems, and what that does is up to the provider.
    /// </summary>
    private readonly Expression<Func<IEnumerable<T>, IEnumerable<T>>>? _query;

    /// <summary>
    /// When set, the id list takes precedence over the expression, because Execute checks it first.
    /// The two are never both set by the constructors shown.
    /// </summary>
    private readonly IEnumerable<Guid>? _ids;

    /// <summary>
    /// Initializes a new instance of the <see cref="WCv2DataQuery{T}"/> class.
    /// </summary>
    protected WCv2DataQuery() : base(null, typeof(T))
    {
    }

    internal WCv2DataQuery(WCv2DataContext context) : base(context, typeof(T))
    {
    }

    internal WCv2DataQuery(WCv2DataContext context, Expression<Func<IEnumerable<T>, IEnumerable<T>>> query)
        : base(context, typeof(T))
    {
        _query = query;
    }

    internal WCv2DataQuery(WCv2DataContext context, IEnumerable<Guid> ids)
        : base(context, typeof(T))
    {
        _ids = ids;
    }

    /// <summary>
    /// Executes the query in memory and returns the result.
    /// </summary>
    /// <returns>The query result.</returns>
    public virtual WCv2DataQueryResult<T> Execute()
    {
        // The branch depends only on whether ids were given. An empty id list still takes the id
        // path and is not treated as "all items".
        if (_ids is null)
        {
            // A null _query binds to the expression overload of GetItems, not the parameterless
            // one, because its static type selects the overload.
            return new WCv2DataQueryResult<T>(Context.DataProvider.GetItems<T>(_query));
        }

        return new WCv2DataQueryResult<T>(Context.DataProvider.GetItems<T>(_ids));
    }
}

/// <summary>
///     Represents a query for a specific type of ValvaRia v2 data.
/// </summary>
/// <typeparam name="T">The type of data being queried.</typeparam>
public class WCv2DataQuery<T, TProvider> : WCv2DataQuery<T>
    where T : WCv2DataModel
    where TProvider : class
{
    /// <summary>
    /// This field hides the base class's expression field, so the base Execute path never sees this
    /// provider query.
    /// </summary>
    private Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>>? _query;

    private WCv2DataQuery()
    {
    }

    internal WCv2DataQuery(
        WCv2DataContext context,
        Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>>? query)
        : base(context) => _query = query;

    /// <summary>
    /// Executes the provider query and returns the result.
    /// </summary>
    /// <returns>The query result.</returns>
    public override WCv2DataQueryResult<T> Execute()
    {
        // This path always goes through the provider query and ignores any expression or ids the
        // base class could hold.
        return new WCv2DataQueryResult<T>(Context.DataProvider.ExecuteProviderQuery<T, TProvider>(_query));
    }

    /// <summary>
    /// Executes a search for the specified text in the provided search fields.
    /// </summary>
    /// <param name="searchText">The text to search for.</param>
    /// <param name="searchFields">The fields to search in.</param>
    /// <returns>An <see cref="IEnumerable{Guid}"/> representing the search results.</returns>
    public virtual IEnumerable<Guid> Find(string searchText, IEnumerable<string> searchFields)
    {
        // Find returns only identifiers. The results can be passed to NewQuery(ids) to load the
        // items.
        return Context.DataProvider.Find<T, TProvider>(_query, searchText, searchFields);
    }
}
