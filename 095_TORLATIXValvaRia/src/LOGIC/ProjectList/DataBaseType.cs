namespace TORLATIX.ValvaRia.LOGIC.ProjectList
{
  /// <summary>
  /// enum of supported database types
  /// </summary>
  public enum DataBaseType
  {
    /// <summary> MS SQL </summary>
    MsSql = 1,
    /// <summary> Oracle </summary>
    Oracle,
    /// <summary> Compact MS SQL </summary>
    SqlCe,
    /// <summary> SQLite</summary>
    SQLite,
    /// <summary>
    /// Default has no explicit value, so it follows SQLite. Numbering starts at 1, which means a
    /// value of 0 matches no member.
    /// </summary>
    Default
  }
}
