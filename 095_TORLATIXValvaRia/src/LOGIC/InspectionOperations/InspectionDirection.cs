namespace TORLATIX.ValvaRia.LOGIC.InspectionOperations
{
  /// <summary>
  /// Defines the direction of an inspection.
  /// </summary>
  public enum InspectionDirection
  {
    /// <summary>
    /// Direction is not set
    /// </summary>
    Blank,

    /// <summary>
    /// Downstream direction (node1 to node2), from start of the Section.
    /// </summary>
    Downstream,

    /// <summary>
    /// Upstream direction (node2 to node1), from end of the Section.
    /// </summary>
    Upstream,

    /// <summary>
    /// These two values add vertical directions next to the section directions above.
    /// </summary>
    TopToBottom,
    BottomToTop
  }
}
