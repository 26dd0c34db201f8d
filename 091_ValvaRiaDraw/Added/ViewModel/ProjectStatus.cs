namespace ValvaRia.Draw.ViewModel
{
    /// <summary>State of the open drawing project.</summary>
    public enum ProjectStatus
    {
        None,
        Empty,
        New,
        Edit
    }

    /// <summary>Where a page moves in the page list.</summary>
    public enum MoveDirection
    {
        Up,
        Down,
        Top,
        Bottom
    }
}
