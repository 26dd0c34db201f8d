/*
 * Reads lookup lists from a relational database through a caller-supplied DbConnection: employee
 * login names, distinct submit-to values from work orders, and work-order templates. Each method
 * opens the connection itself and closes it in a finally block. The connection must therefore be
 * handed in closed, and it is closed again even when the query throws. Results are fully read into
 * memory before returning, and rows with NULL in a needed column are skipped.
 */
using System.Collections.Generic;
using System.Data.Common;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml
{
    public class CityWorksBaseInformationLoader
    {
        /// <summary>
        /// Holder for one login value. Only LoadSubmitToOperators fills ShowText; entries from
        /// LoadOperators leave it null.
        /// </summary>
        public class OperatorLogin
        {
            public string Login { get; set; }
            public string ShowText { get; set; }
        }

        /// <summary>
        /// One template row. All three properties are non-null because LoadTemplates drops any row
        /// with a NULL column.
        /// </summary>
        public class TemplateInfo
        {
            public string TemplateId { get; set; }
            public string TemplateDescription { get; set; }
            public string EntityType { get; set; }
        }

        /// <summary>
        /// Returns one entry per employee row with a non-empty login. The query does not group, so
        /// repeated login names stay repeated. If no rows match, the result is an empty list rather
        /// than null.
        /// </summary>
        public List<OperatorLogin> LoadOperators(DbConnection connection)
        {
            List<OperatorLogin> operators = new List<OperatorLogin>();

            using (DbCommand command = connection.CreateCommand())
            {
                // Opening happens inside the using but before the try, so an Open failure skips
                // the finally; the command is still disposed.
                connection.Open();
                try
                {
                // ISNULL(...,'') <> '' removes both NULL and empty logins on the server; the
                // IsDBNull check below is only a second guard.
                command.CommandText = "SELECT [LOGINNAME]  FROM [azteca].[EMPLOYEE] where ISNULL([LOGINNAME],'') <>'' ";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            operators.Add(new OperatorLogin { Login = reader.GetString(0) });
                        }
                    }
                }
                }
                finally
                {
                    connection.Close();
                }
            }
            return operators;
        }

        /// <summary>
        /// GROUP BY makes each distinct submit-to value appear once. Login and ShowText receive the
        /// same string.
        /// </summary>
        public List<OperatorLogin> LoadSubmitToOperators(DbConnection connection)
        {
            List<OperatorLogin> operators = new List<OperatorLogin>();

            using (DbCommand command = connection.CreateCommand())
            {
                connection.Open();
                try
                {
                // COALESCE is used here where the employee query uses ISNULL; both filter out NULL
                // and empty values.
                command.CommandText = "select SUBMITTO from azteca.WORKORDER where COALESCE(SUBMITTO,'')<>'' group by SUBMITTO  ";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            operators.Add(new OperatorLogin { Login = reader.GetString(0), ShowText = reader.GetString(0) });
                        }
                    }
                }
                }
                finally
                {
                    connection.Close();
                }
            }
            return operators;
        }

        /// <summary>
        /// Reads every template row without a filter. Rows missing an id, description or entity
        /// type are dropped silently instead of raising an error.
        /// </summary>
        public List<TemplateInfo> LoadTemplates(DbConnection connection)
        {
            List<TemplateInfo> templates = new List<TemplateInfo>();

            using (DbCommand command = connection.CreateCommand())
            {
                connection.Open();
                try
                {
                command.CommandText = "SELECT [WOTEMPLATEID], [DESCRIPTION],[APPLYTOENTITY] from [azteca].[WOTEMPLATE]";
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && !reader.IsDBNull(1) && !reader.IsDBNull(2))
                        {
                            // GetString expects all three columns to be string-typed; any other
                            // column type throws on the read.
                            templates.Add(new TemplateInfo { TemplateId = reader.GetString(0), TemplateDescription = reader.GetString(1), EntityType = reader.GetString(2) });
                        }
                    }
                }
                }
                finally
                {
                    connection.Close();
                }
            }
            return templates;
        }
    }
}
