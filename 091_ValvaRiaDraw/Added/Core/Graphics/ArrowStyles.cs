namespace ValvaRia.Draw.Core.Graphics
{
    /// <summary>Arrowhead at a line's start or end, or the direction mark in its middle.</summary>
    public enum ArrowStyles
    {
        None,
        OpenArrow,
        FilledArrow,
        BaseLine,
        ShowDirection
    }
}
