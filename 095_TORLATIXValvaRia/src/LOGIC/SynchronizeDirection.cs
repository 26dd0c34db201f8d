namespace TORLATIX.ValvaRia.LOGIC
{
  /// <summary>
  /// defines parameters for synchronization direction
  /// </summary>
  public enum SynchronizeDirection
  {
    /// <summary>
    /// copies the objects from global-object to current-object
    /// </summary>
    GlobalToLocal,

    /// <summary>
    /// copies the objects from current-object to global-object
    /// </summary>
    LocalToGlobal
  }
}
