using System;
using System.Data;

namespace TORLATIX.Core.COMMAND
{
    /// <summary>
    /// Basis-Klasse von Command und CommandRule
    /// </summary>
    public class BaseCommand : DataTable
    {
        /// <summary>
        /// Each table describes exactly one command or rule through row 0; further rows are only
        /// used when the table holds a list of rules.
        /// </summary>
        protected bool m_encrypted; //<= Encryption

        /// <summary>
        /// Every column allows DBNull, so a row created empty by SetColumnValue is valid without
        /// any value set.
        /// </summary>
        public BaseCommand(string tableName, string prefix) : base(tableName)
        {
            Columns.Add(prefix + "ID", typeof(Guid)).AllowDBNull = true;
            Columns.Add(prefix + "Name", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Number", typeof(int)).AllowDBNull = true;
            Columns.Add(prefix + "Type", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Description", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Status", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Method", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Debug", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Progress", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Result", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Error", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Remark", typeof(string)).AllowDBNull = true;
            Columns.Add(prefix + "Connection", typeof(string)).AllowDBNull = true;

        }


        #region METHODEN
        /// <summary>
        /// Returns null when there is no row or the column name is unknown; an existing row with no
        /// value gives DBNull, which the typed getters turn into null by failing the cast.
        /// </summary>
        protected virtual object GetColumnValue(string column)
        {
            try
            {
                return Rows[0][column];
            }
            catch { return null; }
        }

        protected virtual void SetColumnValue(string column, object value)
        {
            // The first setter call creates row 0, so properties can be set on a fresh table
            // without adding a row first.
            if (Rows.Count == 0)
            {
                Rows.Add(NewRow()); //create empty row if table hasn't got one allready
            }
            // Type mismatches and unknown columns are passed on to the caller, so a failed set
            // does not go unnoticed. Null clears the value.
            Rows[0][column] = value ?? DBNull.Value;
        }
        #endregion METHODEN
    }
}
