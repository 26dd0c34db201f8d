/*
 * Describes one column offered to the filter by name, data type, filterable flag and column type,
 * plus a display translation that reads as an empty string when unset.
 */
using System;

namespace TORLATIX.ValvaRia.Database.Filter
{
  public class VXFilterColumn
  {
    [NonSerialized]
    private string m_translation;

    public string Name { get; set; }

    public string DataType { get; set; }

    public string Filterable { get; set; }

    public string ColumnType { get; set; }


    /// <summary>
    /// Only the exact, case-sensitive text "Date" maps to Date; any other ColumnType, including
    /// null, maps to String.
    /// </summary>
    public VXColumnType VxColumnType
    {
      get
      {
        if (ColumnType == "Date")
        {
          return VXColumnType.Date;
        }
        return VXColumnType.String;
      }
    }

    public string Translation
    {
      get
      {
        if (m_translation == null)
        {
          return string.Empty;
        }
        return m_translation;
      }
      set
      {
        m_translation = value;
      }
    }
  }
}
