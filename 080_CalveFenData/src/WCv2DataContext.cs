using CalveFen.Data.Interfaces;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data;

/// <summary>
/// Represents the data context for ValvaRia v2, providing access to data sets and providers.
/// </summary>
public class WCv2DataContext
{
    /// <summary>
    /// Gets the data provider for the context.
    /// </summary>
    internal IWCv2DataProvider DataProvider { get; }

    /// <summary>
    /// Gets a value indicating whether the context can execute provider queries.
    /// </summary>
    public bool CanExecuteProviderQueries => DataProvider.CanExecuteProviderQueries;

    /// <summary>
    /// Initializes a new instance of the <see cref="WCv2DataContext"/> class with the specified data provider.
    /// </summary>
    /// <param name="dataProvider">The data provider to use for the context.</param>
    /// <exception cref="ArgumentNullException"> Thrown when <paramref name="dataProvider" /> is <see langword="null" />.
    /// </exception>
    public WCv2DataContext(IWCv2DataProvider dataProvider)
    {
        // Every query and data set built from this context reads the provider through this
        // property, so rejecting null here keeps those calls from failing later, at run time.
        DataProvider = dataProvider ?? throw new ArgumentNullException(nameof(dataProvider));
    }

    /// <summary>
    /// Gets a data set for the specified type of <see cref="WCv2DataModel"/>.
    /// </summary>
    /// <typeparam name="T">The type of <see cref="WCv2DataModel"/> for which to get the data set.</typeparam>
    /// <returns>A <see cref="WCv2DataSet{T}"/> representing the data set for the specified type.</returns>
    public WCv2DataSet<T> GetDataSet<T>() where T : WCv2DataModel => new(this);
}
