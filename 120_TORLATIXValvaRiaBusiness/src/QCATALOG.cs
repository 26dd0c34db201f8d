/*
 * Appends fully qualified column names for the catalog table to a shared SQL text that a
 * QueryBuilder is assembling. Each property getter picks a table qualifier from the builder's
 * m_queryType: exactly 2 gives QCAT, and any other value gives CATALOG. The getter then adds "."
 * and the column name to m_sqlString and returns a ComparisonOperator bound to the same builder,
 * so the next fragment continues the same string. Reading a property is therefore not side-effect
 * free. The order in which properties are read decides the order of the text.
 */
using System.Data.SqlClient;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
   public class  QCATALOG {
    /// <summary>
    /// Shared builder whose m_sqlString and m_queryType every getter reads or changes; this class
    /// keeps no text of its own, so two instances built on one QueryBuilder write into the same
    /// string.
    /// </summary>
    private QueryBuilder m_queryBuilder;
    
    /// <summary>
    /// qb is stored without a check; if it is null, the first property read throws
    /// NullReferenceException, because every getter dereferences it at once.
    /// </summary>
    public QCATALOG(QueryBuilder qb) {
      m_queryBuilder = null;
      m_queryBuilder = qb;
    }

    public ComparisonOperator CAT_AllowEdit {
      get {
        // Only the exact value 2 selects the QCAT qualifier; 0, 1, negative or any other value
        // falls through to CATALOG.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_AllowEdit";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_AllowEdit";
        // The operator gets the same builder, not a copy of the text, so whatever comparison it
        // writes lands right after the column name just appended.
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_BaseType {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_BaseType";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_BaseType";
        // Each read appends again: with m_queryType 1 and an empty string, reading this property
        // twice leaves "CATALOG.CAT_BaseTypeCATALOG.CAT_BaseType".
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Catalog_REF {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Catalog_REF";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Catalog_REF";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Copyright {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Copyright";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Copyright";
        // No space or separator is added before the name, so the text already in m_sqlString must
        // end in one, or the column runs into the previous token.
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }    

    public ComparisonOperator CAT_Country {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Country";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Country";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Created {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Created";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Created";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_CustomType {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_CustomType";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_CustomType";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Deleted {
      get {
        // A debugger watch or any other evaluation of this getter also appends to the SQL text, so
        // inspecting the property changes the query being built.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Deleted";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Deleted";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Description {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Description";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Description";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_IsCloned {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_IsCloned";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_IsCloned";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_IsCustom {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_IsCustom";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_IsCustom";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_IsInstalled {
      get {
        // The qualifier is taken from m_queryType at the moment of each read, so changing the
        // query type between reads mixes QCAT and CATALOG qualifiers in one string.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_IsInstalled";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_IsInstalled";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Language {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Language";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Language";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_ObjectType {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_ObjectType";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_ObjectType";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Ordinal {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Ordinal";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Ordinal";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_PK {
      get {
        // With m_queryType 2 and m_sqlString "WHERE ", reading CAT_PK leaves "WHERE QCAT.CAT_PK";
        // with type 0 it leaves "WHERE CATALOG.CAT_PK".
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_PK";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_PK";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Profile_REF {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Profile_REF";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Profile_REF";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Publisher {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Publisher";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Publisher";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_SortOrder {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_SortOrder";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_SortOrder";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Style {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Style";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Style";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_SysData {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_SysData";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_SysData";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_TimeStamp {
      get {
        // Every column property repeats the same two literals, so a renamed table or alias must be
        // changed in both branches of every getter.
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_TimeStamp";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_TimeStamp";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Updated {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Updated";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Updated";
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }

    public ComparisonOperator CAT_Version {
      get {
        if (m_queryBuilder.m_queryType == 2)
          m_queryBuilder.m_sqlString += "QCAT.CAT_Version";
        else
          m_queryBuilder.m_sqlString += "CATALOG.CAT_Version";
        // To add a column, copy this getter shape with both the QCAT and the CATALOG literal, and
        // return a ComparisonOperator on the same builder.
        return new ComparisonOperator(m_queryBuilder);
      }
      set {
      }
    }
  }
}
