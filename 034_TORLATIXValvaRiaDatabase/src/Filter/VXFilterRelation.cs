/*
 * Describes a join between a parent and a child filter table by naming each side's table, column
 * and database type; Clone copies all of these into a new instance.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Database.Filter
{
  public class VXFilterRelation
  {
    [NonSerialized]
    private VXFilterDatabaseType m_childDatabase;
    [NonSerialized]
    private VXFilterDatabaseType m_parentDatabase;

    public string Parent { get; set; }
    
    private string m_childQueryName;

    /// <summary>
    /// XmlIgnore keeps this out of XML output; reading it falls back to Child while no explicit
    /// name has been set.
    /// </summary>
    [XmlIgnore]
    public string ChildQueryName
    {
      get
      {
        return m_childQueryName ?? Child;
      }
      set
      {
        m_childQueryName = value;
      }
    }

    public string ParentColumn { get; set; }

    public VXFilterDatabaseType ParentDatabase
    {
      get
      {
        return m_parentDatabase;
      }
      set
      {
        m_parentDatabase = value;
      }
    }

    public string Child { get; set; }

    public string ChildColumn { get; set; }

    public VXFilterDatabaseType ChildDatabase
    {
      get
      {
        return m_childDatabase;
      }
      set
      {
        m_childDatabase = value;
      }
    }
    /// <summary>
    /// Returns the text before the first underscore, e.g. "POS_ItemNo" gives "POS", or an empty
    /// string when there is no underscore; ChildColumn must not be null.
    /// </summary>
    public string ExcerptChildColumnPrefix()
    {
      var split = ChildColumn.Split('_');
      return split.Length > 1 ? split[0] : string.Empty;
    }
  
    /// <summary>
    /// Reading ChildQueryName here copies its Child fallback, so the clone holds that name
    /// explicitly.
    /// </summary>
    public VXFilterRelation Clone()
    {
      return new VXFilterRelation 
      { 
        ChildQueryName = ChildQueryName, 
        ParentDatabase = ParentDatabase, 
        Parent = Parent, 
        ParentColumn = ParentColumn, 
        ChildDatabase = ChildDatabase, 
        Child = Child, ChildColumn = ChildColumn
      };
    }
  }
}
