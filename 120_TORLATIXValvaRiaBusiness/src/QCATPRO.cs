/*
 * Appends fully qualified column names for the CATPRO table to the SQL text of a shared
 * QueryBuilder. When m_queryType is exactly 2 a getter qualifies with QCATPRO; otherwise it uses
 * CATPRO. After appending, it returns a ComparisonOperator on the same builder, so reading a
 * property both writes text and hands over control for the comparison that follows.
 */
using System.Data.SqlClient;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
   public class QCATPRO {
    /// <summary>
    /// Builder shared with the returned operators; all text goes into its m_sqlString, and
    /// m_queryType decides the qualifier.
    /// </summary>
    private QueryBuilder m_queryBuilder;
    
    /// <summary>
    /// qb is kept as given, so a null builder fails only on the first property read.
    /// </summary>
    public QCATPRO(QueryBuilder qb) {
      m_queryBuilder = null;
      m_queryBuilder = qb;
    }

    public ComparisonOperator PRO_CatDir_REF {
      get {
        // For type 2 this class qualifies with QCATPRO, while QCATALOG uses QCAT for the same
        // type, so each table keeps its own alias.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_CatDir_REF";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_CatDir_REF";
        // The returned operator shares the builder, so its output follows the column name
        // directly.
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_CatPro_REF {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_CatPro_REF";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_CatPro_REF";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Created {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Created";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Created";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Deleted {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Deleted";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Deleted";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Description {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Description";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Description";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_ExportType {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_ExportType";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_ExportType";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Format {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Format";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Format";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_PK {
      get {
        // With m_queryType 2 and m_sqlString "ON ", reading PRO_PK leaves "ON QCATPRO.PRO_PK"; any
        // other type gives "ON CATPRO.PRO_PK".
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_PK";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_PK";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Scored {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Scored";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Scored";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_SortOrder {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_SortOrder";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_SortOrder";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_SysData {
      get {
        // No separator is written, and repeated reads append repeatedly, so each property should
        // be read once, in the order its text must appear.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_SysData";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_SysData";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_TimeStamp {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_TimeStamp";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_TimeStamp";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator PRO_Updated {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCATPRO.PRO_Updated";
        else
          m_queryBuilder.m_sqlString += "CATPRO.PRO_Updated";
        // New columns copy this shape with both literals; the qualifier strings must match the
        // aliases used elsewhere in the query.
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }
  }
}
