/*
 * Describes a filter table by name, prefix, columns and database type, with a display translation;
 * VXFilterTableBasic carries only the name and database type.
 */
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
  public class VXFilterTable
  {
    [NonSerialized]
    private string m_translation;

    public string Name { get; set; }

    public string Prefix { get; set; }

    public List<VXFilterColumn> Columns { get; set; }

    public VXFilterDatabaseType Database { get; set; }

    /// <summary>
    /// Never returns null; an unset translation reads as an empty string.
    /// </summary>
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
  public class VXFilterTableBasic
  {
    public string Name { get; set; }

    public VXFilterDatabaseType Database { get; set; }
  }
}
