/*
 * Builds empty DataTables with fixed column layouts for error reporting: a general Error table and
 * a Structure table. The Structure columns must stay in the order NormDataValidationLogic passes
 * to Rows.Add.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace DataValidator.Model
{
    #region Fehlerliste

    public class ErrorList
    {       

        public DataTable CreateErrorList()
        {                    
            DataTable dt = new DataTable();

            dt.TableName = "Error";
            // Nr is the only integer column; every other column holds strings.
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Line", typeof(string));
            dt.Columns.Add("Position", typeof(string));
            dt.Columns.Add("Message", typeof(string));

            return dt;
        }

        public DataTable CreateStructureErrorList()
        {
            DataTable dt = new DataTable();

            dt.TableName = "Structure";
            // Callers add rows positionally, so inserting or reordering a column shifts every
            // value they write.
            dt.Columns.Add("Nr", typeof(int));
            dt.Columns.Add("Type", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("Rule Nr", typeof(string));
            dt.Columns.Add("Identification", typeof(string));
            dt.Columns.Add("Table", typeof(string));
            dt.Columns.Add("GUID", typeof(string));
            
            return dt;
        }

    }
    #endregion
}
