namespace TORLATIX.ValvaRia.LOGIC.Permissions
{
  /// <summary>
  /// Defines Permissions Tabs
  /// </summary>
  public enum PermissionTab
  {
    /// <summary>
    /// None
    /// </summary>
    None,
    /// <summary>
    /// Group
    /// </summary>
    Group,
    /// <summary>
    /// User
    /// </summary>
    User
  }
}
