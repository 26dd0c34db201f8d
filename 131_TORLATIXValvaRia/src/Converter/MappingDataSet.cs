using TORLATIX.Core;
using System;
using System.Data;

namespace TORLATIX.ValvaRia.Converter
{
  /// <summary>
  /// Mapping tables are read from XML and named by prefix, such as "_Substitute.&lt;field&gt;",
  /// "_Control.&lt;set&gt;", "_Standard.&lt;country&gt;.&lt;language&gt;" and
  /// "_Template.&lt;country&gt;.&lt;language&gt;", each looked up by a V8Column value with the
  /// result in V9Default.
  /// </summary>
  public class MappingDataSet : DataSet
  {
    public MappingDataSet() : base("TORLATIX.ValvaRia.Converter.Mapping")
    {
    }

    #region Functions

    /// <summary>Load the mapping file</summary>
    /// <param name="option">Options defining the target table to convert: 1=Section, 2=Node, 4=Direct</param>
    /// <returns>Returns true for success otherwise false</returns>
    public bool Load(string mappingFilePath, int option /* 1=Section, 2=Node, 4=Direct */)
    {
      // Read xml file
      try
      {
        // Any read failure, such as a missing file or invalid XML, is swallowed and reported only
        // as false; the option argument is not used here.
        ReadXml(mappingFilePath);
        return true;
      }
      catch (Exception)
      {
      }
      return false;
    }

    /// <summary>Check if mapped field exists in V9 target</summary>
    /// <param name="tableName">Table name of V8 source</param>
    /// <param name="fieldName">Field name of V8 source</param>
    /// <returns>Returns true for success otherwise false</returns>
    public bool ExistsInTarget(string tableName, string fieldName, string[] targets)
    {
      foreach (DataTable t in Tables)
      {
        // Only tables whose name matches one of the given targets are checked; a field counts as
        // mapped when the first row of that table has it, even with an empty value.
        if (t.TableName.StartsIn(targets) && (MapToTarget(t.TableName, fieldName) != null))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Returns an empty array, never null, when the table is missing or the filter or sort
    /// expression is invalid.
    /// </summary>
    public DataRow[] MappedRows(string tableName, string criteria = "", string orderBy = "")
    {
      DataRow[] dr = new DataRow[0];
      try
      {
        if (Tables.Contains(tableName))
        {
          dr = Tables[tableName].Select(criteria, orderBy);
        }
      }
      catch (Exception)
      {
      }
      return dr;
    }

    /// <summary>
    /// Only the first row of the table is read, so each target table is expected to hold a single
    /// mapping row. Returns "" for DBNull, and null when the table, a row or the column is missing.
    /// </summary>
    public string MapToTarget(string tableName, string fieldName)
    {
      try
      {
        if (Tables.Contains(tableName))
        {
          DataRow[] dr = Tables[tableName].Select();
          if ((dr != null) && (dr.Length > 0))
          {
            return dr[0][fieldName]?.ToString() ?? "";
          }
        }
      }
      catch (Exception)
      {
      }
      return null;
    }

    public object SubstituteTo(string fieldName, object srcValue)
    {
      object value = srcValue;
      try
      {
        // Null and empty source values are passed through unchanged without any lookup.
        if (!string.IsNullOrEmpty(srcValue?.ToString() ?? ""))
        {
          // Check source field
          string[] srcFields = fieldName.Split(','); // FieldName[,start,length]
          string tblName = "_Substitute." + srcFields[0];
          // Has substitution tbl
          if (Tables.Contains(tblName))
          {
            DataRow[] dr = null;
            if (srcFields.Length > 2)
            {
              string srcText = srcValue?.ToString() ?? "";
              int start = CoreLib.ToInt(srcFields[1], 0);
              int length = CoreLib.ToInt(srcFields[2], 0);
              if (start + length <= srcText.Length)
              {
                dr = Tables[tblName].Select("V8Column = '" + EscapeFilterValue(srcText.Substring(start, length)) + "'");
              }
            }
            else
            {
              dr = Tables[tblName].Select("V8Column = '" + EscapeFilterValue(srcValue?.ToString()) + "'");
            }
            // Check default values by source fieldname if no substitution rows have been found
            if ((dr == null) || (dr.Length == 0))
            {
              dr = Tables[tblName].Select("V8Column = '#DEFAULT'");
            }

            // Get values
            if ((dr != null) && (dr.Length > 0))
            {
              value = dr[0]["V9Default"];
            }
            // Null values must be handled special
            if ((value?.ToString() ?? "") == "#NULL")
            {
              value = null;
            }
            // Set true values must be handled special
            if ((value?.ToString() ?? "") == "#TRUE")
            {
              value = true;
            }
            // Set false values must be handled special
            if ((value?.ToString() ?? "") == "#FALSE")
            {
              value = false;
            }
          }
        }
      }
      catch (Exception)
      {
      }
      return value;
    }

    /// <summary>Returns the own type</summary>
    public new Type GetType() => typeof(MappingDataSet);

    /// <summary>Escape a value for use inside a quoted filter expression</summary>
    private static string EscapeFilterValue(string value) => value?.Replace("'", "''");

    #region Static Type Mapping Functions

    /// <summary>
    /// Get the datatype of the value from V8 (stored as object in .NET and translated to MS Jet datatype, 
    /// see http://msdn.microsoft.com/en-us/library/system.Data.oledb.oledbtype.aspx, enumeration OleDbType)
    /// to datatype of the value in V9 (OleDBType string)
    /// </summary>
    /// <param name="v8DataType">V8 data type</param>
    /// <returns>Returns V9 OleDbType as string</returns>
    public static string MapDataType(Type v8DataType)
    {
      if (v8DataType.Equals(typeof(int)) || v8DataType.Equals(typeof(long)))
      {
        return "INT";
      }
      if (v8DataType.Equals(typeof(float)) || v8DataType.Equals(typeof(double)))
      {
        return "DEC";
      }
      if (v8DataType.Equals(typeof(DateTime)))
      {
        return "DAT";
      }
      if (v8DataType.Equals(typeof(bool)))
      {
        return "BOL";
      }
      if (v8DataType.Equals(typeof(Guid)))
      {
        return "GUI";
      }
      return "TXT";
    }

    /// <summary>Map control setttings table</summary>
    /// <param name="setName">Set name of the control</param>
    /// <returns>Returns the mapped V9 value or null</returns>
    public static string MapControl(MappingDataSet dataSet, string setName)
    {
      try
      {
        string tblName = "_Control." + setName;
        if (dataSet.Tables.Contains(tblName))
        {
          DataRow[] dr = dataSet.Tables[tblName].Select();
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>Map country value</summary>
    /// <param name="v8Language">V8 country</param>
    /// <returns>Returns the mapped V9 value or null</returns>
    public static string MapCountry(MappingDataSet dataSet, string v8Language)
    {
      try
      {
        // Country and language mapping share the same table layout, differing only in table name.
        if (dataSet.Tables.Contains("_Standard.Country"))
        {
          DataRow[] dr = dataSet.Tables["_Standard.Country"].Select("V8Column = '" + EscapeFilterValue(v8Language) + "'");
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>Map language value</summary>
    /// <param name="v8Language">V8 language</param>
    /// <returns>Returns the mapped V9 value or null</returns>
    public static string MapLanguage(MappingDataSet dataSet, string v8Language)
    {
      try
      {
        if (dataSet.Tables.Contains("_Standard.Language"))
        {
          DataRow[] dr = dataSet.Tables["_Standard.Language"].Select("V8Column = '" + EscapeFilterValue(v8Language) + "'");
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>Map standard value</summary>
    /// <param name="v8Country">V8 country</param>
    /// <param name="v8Language">V8 language</param>
    /// <param name="v8Standard">V8 standard</param>
    /// <returns>Returns the mapped V9 value or null</returns>
    public static string MapStandard(MappingDataSet dataSet, string v8Country, string v8Language, string v8Standard, string vxType = null)
    {
      try
      {
        // An empty country or language still forms a name such as "_Standard..", which simply
        // finds no table and yields null.
        string tblName = "_Standard." + v8Country + "." + v8Language;
        if (dataSet.Tables.Contains(tblName))
        {
          DataRow[] dr = null;
          // A row that matches both the standard and the type wins; otherwise the first row for
          // the standard alone is used regardless of its type.
          if (!string.IsNullOrEmpty(vxType))
          {
            dr = dataSet.Tables[tblName].Select("(V8Column = '" + EscapeFilterValue(v8Standard) + "') AND (V9Substitute = '" + EscapeFilterValue(vxType) + "')");
          }
          if ((dr is null) || (dr.Length == 0))
          {
            dr = dataSet.Tables[tblName].Select("(V8Column = '" + EscapeFilterValue(v8Standard) + "')");
          }
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>Map template value</summary>
    /// <param name="v8Country">V8 country</param>
    /// <param name="v8Language">V8 language</param>
    /// <param name="v8Template">V8 template</param>
    /// <param name="vxType">Optional: V9 substitute type</param>
    /// <returns>V9 template</returns>
    public static string MapTemplate(MappingDataSet dataSet, string v8Country, string v8Language, string v8Template, string vxType = null)
    {
      try
      {
        string tblName = "_Template." + v8Country + "." + v8Language;
        if (dataSet.Tables.Contains(tblName))
        {
          DataRow[] dr = null;
          // Same two-step lookup as for standards: type-specific row first, then any row for the
          // template.
          if (!string.IsNullOrEmpty(vxType))
          {
            dr = dataSet.Tables[tblName].Select("(V8Column = '" + EscapeFilterValue(v8Template) + "') AND (V9Substitute = '" + EscapeFilterValue(vxType) + "')");
          }
          if ((dr is null) || (dr.Length == 0))
          {
            dr = dataSet.Tables[tblName].Select("(V8Column = '" + EscapeFilterValue(v8Template) + "')");
          }
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return null;
    }

    /// <summary>Map default type</summary>
    /// <param name="tableName">Mapping table name</param>
    /// <param name="_default">Value returned if no default type is mapped</param>
    /// <returns>Returns the mapped V9 default type or the given default</returns>
    public static string MapDefaultType(MappingDataSet dataSet, string tableName, string _default)
    {
      try
      {
        if (dataSet.Tables.Contains(tableName))
        {
          // The row with V8Column "_DefaultType" carries the default; the given fallback is
          // returned when the table or row is missing or the cast fails.
          DataRow[] dr = dataSet.Tables[tableName].Select("V8Column = '_DefaultType'");
          if ((dr != null) && (dr.Length > 0))
          {
            return (string)dr[0]["V9Default"];
          }
        }
      }
      catch
      {
      }
      return _default;
    }

    #endregion

    #endregion
  }
}
