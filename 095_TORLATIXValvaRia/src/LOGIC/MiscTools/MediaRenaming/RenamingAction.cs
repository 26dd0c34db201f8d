namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
  /// <summary>
  /// Media renaming action
  /// </summary>
  public enum RenamingAction
  {
    /// <summary>
    /// The explicit numbers may be stored or compared as integers, so existing values must keep
    /// their numbers.
    /// </summary>
    Settings = 0,
    Section = 1,
    Lateral = 2,
    Node = 3,
    Project = 4,
    Simulation = 5
  }
}
