/*
 * Plain data holders nested in the static helper: a table paired with one of its views and both
 * identifiers, a child-to-parent column relation, and a coded system type carrying a sort order.
 */
using System;

namespace TORLATIX.ValvaRia.Template
{
  public static partial class ReverseCompatibilityHelper
  {
    public class TableView
    {
      public string Schema { get; set; }

      public string Table { get; set; }

      public Guid TableId { get; set; }

      public string View { get; set; }

      public Guid ViewId { get; set; }

      /// <summary>
      /// A view name starting with "detail" (a case-sensitive, culture-sensitive comparison) gives
      /// DET and any other name gives GRD; View must be set before Kind is read, because a null
      /// View throws.
      /// </summary>
      public string Kind => View.StartsWith("detail") ? "DET" : "GRD";
    }

    public class TableRelation
    {
      public string Table { get; set; }

      public string Column { get; set; }

      public string ParentTable { get; set; }

      public string ParentColumn { get; set; }
    }

    public class SystemType
    {
      public string Name { get; set; }

      public string Code { get; set; }

      public string Description { get; set; }

      public int SortOrder { get; set; }
    }
  }
}
