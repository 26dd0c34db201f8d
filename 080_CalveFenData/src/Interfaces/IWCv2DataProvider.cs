using System.Linq.Expressions;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Interfaces;

/// <summary>
///     Access to ValvaRia v2 data
/// </summary>
public interface IWCv2DataProvider
{
    /// <summary>
    /// Gets a value indicating whether the data provider can execute provider queries.
    /// </summary>
    bool CanExecuteProviderQueries { get; }

    /// <summary>
    /// Retrieves all items of type T from the data source.
    /// </summary>
    IEnumerable<T> GetItems<T>() where T : WCv2DataModel;

    /// <summary>
    /// Retrieves the specified items of type T from the data source.
    /// </summary>
    IEnumerable<T> GetItems<T>(IEnumerable<Guid> ids) where T : WCv2DataModel;

    /// <summary>
    /// Retrieves items of type T from the data source based on the specified query.
    /// </summary>
    IEnumerable<T> GetItems<T>(Expression<Func<IEnumerable<T>, IEnumerable<T>>> query)
        where T : WCv2DataModel;

    /// <summary>
    /// Executes a provider query and retrieves items of type T from the data source.
    /// </summary>
    IEnumerable<T> ExecuteProviderQuery<T, TProvider>(
        Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression)
        where T : WCv2DataModel
        where TProvider : class;

    /// <summary>
    /// Executes a provider query to find items of type T that match the specified search text and search fields.
    /// </summary>
    IEnumerable<Guid> Find<T, TProvider>(
        Expression<Func<IQueryable<TProvider>, IQueryable<TProvider>>> providerQueryExpression,
        string searchText,
        IEnumerable<string> searchFields)
        where T : WCv2DataModel
        where TProvider : class;
}
