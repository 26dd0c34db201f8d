namespace Valvaria.Merger.Logging
{
    /// <summary>
    /// An item shown in an expandable list of the merge log, by its label.
    /// </summary>
    public interface IExpandableListItem
    {
        string Label { get; }
    }
}
