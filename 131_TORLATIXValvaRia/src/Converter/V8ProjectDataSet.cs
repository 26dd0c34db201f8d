/*
 * Loads selected tables from a V8 project database into an in-memory DataSet and offers lookups
 * over them. Load opens the connector, fills each table chosen by the option bits under its own
 * name through a SQL Server or OLE DB adapter, and closes the connection afterwards. The lookup
 * helpers catch errors and fall back to an empty array, a placeholder column or null instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Converter
{
  public class V8ProjectDataSet : DataSet
  {
    public V8ProjectDataSet() : base("TORLATIX.ValvaRia.Converter.V8Project")
    {
    }

    #region Functions

    /// <summary>
    /// Option is a bit mask: 1 selects sections, 2 nodes and 4 direct tables. C_T and P_T are
    /// always loaded, and R_T is loaded whenever bit 1 or 2 is set. For example, option 5 loads
    /// C_T, P_T, R_T, the four section tables and the three direct tables. The result is the total
    /// row count, so 0 can mean a null connector, a failed open or empty tables.
    /// </summary>
    public int Load(TORLATIX.Data.DataConnector connector, int option)
    {
      int rows = 0;
      if (connector != null)
      {
        if (connector.Open())
        {
          // Tables for every option
          rows += LoadTable("C_T", connector.Connection);
          rows += LoadTable("P_T", connector.Connection);
          // Section and/or Node tables
          if ((option & 3) > 0)
          {
            rows += LoadTable("R_T", connector.Connection);
          }
          // Section tables
          if ((option & 1) > 0)
          {
            rows += LoadTable("S_T", connector.Connection);
            rows += LoadTable("SI_T", connector.Connection);
            rows += LoadTable("SO_T", connector.Connection);
            rows += LoadTable("SF_T", connector.Connection);
          }
          // Node tables
          if ((option & 2) > 0)
          {
            rows += LoadTable("N_T", connector.Connection);
            rows += LoadTable("NI_T", connector.Connection);
            rows += LoadTable("NO_T", connector.Connection);
            rows += LoadTable("NE_T", connector.Connection);
            rows += LoadTable("NC_T", connector.Connection);
            rows += LoadTable("NF_T", connector.Connection);
          }
          // Direct tables
          if ((option & 4) > 0)
          {
            rows += LoadTable("DR_T", connector.Connection);
            rows += LoadTable("TE_T", connector.Connection);
            rows += LoadTable("DC_T", connector.Connection);
          }
          connector.Connection.Close();
        }
      }
      return rows;
    }

    /// <summary>Load table in dataset</summary>
    /// <param name="table">Name of the table in V8 file</param>
    /// <returns>Returns number of rows on success otherwise 0</returns>
    private int LoadTable(string table, DbConnection connection)
    {
      // Read table from database
      try
      {
        // The adapter is chosen by the connection's runtime type. For any other type nothing is
        // filled, and if the table doesn't exist yet, the count lookup throws and 0 is returned.
        if (connection is SqlConnection)
        {
          SqlDataAdapter da1 = new SqlDataAdapter("SELECT * FROM [" + table + "]", (SqlConnection)connection);
          da1.Fill(this, table);
        }
        else if (connection is OleDbConnection)
        {
          OleDbDataAdapter da1 = new OleDbDataAdapter("SELECT * FROM [" + table + "]", (OleDbConnection)connection);
          da1.Fill(this, table);
        }
        return Tables[table].Rows.Count;
      }
      catch (Exception)
      {
      }
      return 0;
    }

    /// <summary>
    /// Returns an empty array rather than null for an unknown table or an invalid filter or sort
    /// expression.
    /// </summary>
    public DataRow[] DataRows(string tableName, string criteria = "", string orderBy = "")
    {
      DataRow[] dr = new DataRow[0];

      try
      {
        if (Tables.Contains(tableName))
        {
          dr = Tables[tableName].Select(criteria, orderBy);
        }
      }
      catch
      {
      }

      return dr;
    }

    public DataColumn GetColumn(string tableName, string columnName)
    {
      // This detached, nullable string column of length 50 is returned only when the table is
      // missing. If the table exists but lacks the column, the indexer yields null instead.
      DataColumn col = new DataColumn(columnName, typeof(string));
      col.MaxLength = 50;
      col.AllowDBNull = true;
      col.DefaultValue = null;
      col.ReadOnly = false;

      try
      {
        if (Tables.Contains(tableName))
        {
          col = Tables[tableName].Columns[columnName];
        }
      }
      catch (Exception)
      {
      }
      return col;
    }

    /// <summary>
    /// DBNull, empty strings and missing columns all give null, because their string form is empty
    /// or the lookup throws. A value such as 0 is returned unchanged.
    /// </summary>
    public static object GetValue(DataRow r, string columnName)
    {
      try
      {
        object obj = r[columnName];
        if ((obj?.ToString() ?? "") != "")
        {
          return obj;
        }
      }
      catch (Exception)
      {
      }
      return null;
    }

    /// <summary>Returns the own type</summary>
    public new Type GetType() => typeof(V8ProjectDataSet);

    #endregion
  }
}
