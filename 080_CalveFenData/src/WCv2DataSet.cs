using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data;

/// <summary>
///     Represents a data set for ValvaRia v2.
/// </summary>
public abstract class WCv2DataSet
{
    /// <summary>
    ///     Gets the type of the data set.
    /// </summary>
    public Type Type { get; }

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="WCv2DataSet"/> class.
    /// </summary>
    /// <param name="context">The data context.</param>
    /// <param name="type">The type of the data set.</param>
    protected WCv2DataSet(WCv2DataContext context, Type type)
    {
        Context = context;
        Type = type;
    }

    #endregion

    #region Data

    /// <summary>
    /// Gets the data context.
    /// </summary>
    internal WCv2DataContext Context { get; }

    #endregion
}

/// <summary>
///     Represents a data set for a specific ValvaRia v2 data model.
/// </summary>
/// <typeparam name="T">The type of the data model.</typeparam>
public class WCv2DataSet<T> : WCv2DataSet
    where T : WCv2DataModel
{
    /// <summary>
    /// This leaves Context null, so NewQuery&lt;TProvider&gt; rejects it, and the other NewQuery
    /// overloads build queries that fail only when executed.
    /// </summary>
    private WCv2DataSet() : base(null, typeof(T))
    {}

    internal WCv2DataSet(WCv2DataContext context) : base(context, typeof(T))
    {}

    /// <summary>
    /// Returns a string representation of the data set.
    /// </summary>
    /// <returns>A string representation of the data set.</returns>
    public override string ToString() => "WCv2DataSet<" + Type.Name + ">";

    /// <summary>
    /// Creates a new query based on the specified query expression.
    /// </summary>
    /// <param name="query">The query expression.</param>
    /// <returns>A new instance of the <see cref="WCv2DataQuery{T}"/> class representing the query.</returns>
    public WCv2DataQuery<T> NewQuery(Expression<Func<IEnumerable<T>, IEnumerable<T>>> query)
        => new(Context, query);

    /// <summary>
    /// Creates a new query based on the specified ids.
    /// </summary>
    /// <param name="ids">The ids.</param>
    /// <returns>A new instance of the <see cref="WCv2DataQuery{T}"/> class representing the query.</returns>
    public WCv2DataQuery<T> NewQuery(IEnumerable<Guid> ids)
        => new(Context, ids);

    /// <summary>
    /// Creates a new query based on the specified provider query expression.
    /// </summary>
    /// <typeparam name="TProvider">The type of the provider.</typeparam>
    /// <param name="providerQueryExpression">The provider query expression.</param>
    /// <returns>A new instance of the <see cref="WCv2DataQuery{T, TProvider}"/> class representing the query.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown when the current context does not support provider queries.
    /// </exception>
    public WCv2DataQuery<T> NewQuery<TProvider>(Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression)
        where TProvider : class
    {
        // The check runs when the query is built, not when it is executed, so an unsupported
        // provider fails early and with a clear message. The null check covers data sets created
        // by the private constructor.
        if(Context is null || !Context.CanExecuteProviderQueries)
        {
            throw new InvalidOperationException("Cannot execute provider queries in the current context.");
        }

        // The declared return type is the base query type, but Execute is virtual, so callers
        // still get the provider-query behaviour.
        return new WCv2DataQuery<T, TProvider>(Context, providerQueryExpression);
    }
}
