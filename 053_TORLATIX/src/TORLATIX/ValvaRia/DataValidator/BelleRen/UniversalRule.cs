/*
 * Base for validation rules that turn the rows of one SQL query into UniversalValidationResult
 * items. A derived class supplies its Id, its texts, the query through GetSqlQuery, and the
 * Proceed enumeration. GetDataReader runs the query on the given connection and returns the rows
 * buffered.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataValidator.BelleRen
{
    public abstract class UniversalRule
    {
        public abstract int Id { get; }
        public abstract string Description { get; set; }
        public abstract string FailureText { get; set; }

        protected abstract string GetSqlQuery();
        public abstract IEnumerable<UniversalValidationResult> Proceed(IDbConnection dbConnection, Guid? inspPk);
        /// <summary>
        /// The rows are copied into a DataProvider before the command and reader are disposed, so
        /// the returned reader stays readable after both are gone. A closed connection is opened
        /// here and is not closed again.
        /// </summary>
        protected virtual IDataReader GetDataReader(IDbConnection dbConnection, Guid? inspPk)
        {
            DataProvider dataProvider = new DataProvider();

            String query = GetSqlQuery();

            if (dbConnection.State == ConnectionState.Closed) dbConnection.Open();
            using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = query;
#pragma warning disable S2077 // "SQL queries" should not be vulnerable to injection attacks
                using (IDataReader executedReader = cmd.ExecuteReader())
#pragma warning restore S2077 // "SQL queries" should not be vulnerable to injection attacks
                {
                    dataProvider.FromDataReader(executedReader, 0, null, true);
                    executedReader.Close();
                }
            }

            return dataProvider;
        }
    }
}
