namespace Valvaria.Merger.App.Features.Common
{
    /// <summary>
    /// The page a pagination moves to, or a change of the page size.
    /// </summary>
    public enum PagingMode
    {
        First,
        Next,
        Previous,
        Last,
        PageCountChange
    }
}
