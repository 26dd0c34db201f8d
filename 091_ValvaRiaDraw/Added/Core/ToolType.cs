namespace ValvaRia.Draw.Core
{
    /// <summary>The drawing tools of the canvas; ToolMax is last, so it equals the number of values before it.</summary>
    public enum ToolType
    {
        None,
        ToolPointer,
        ToolLine,
        ToolMeasurement,
        ToolEllipse,
        ToolRectangle,
        ToolPencil,
        ToolPolygon,
        ToolPolyline,
        ToolDropper,
        ToolArc,
        ToolSector,
        ToolChord,
        ToolFreehandPolygon,
        ToolText,
        ToolSymbol,
        ToolMax
    }
}
