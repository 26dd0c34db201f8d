/*
 * Checks the Citi import's foreign key validation on a small in-memory data set. One helper builds
 * a single parent row and numbered child rows with a chosen key type. A second helper runs
 * ValidationForeignKey with a rule that ties the child's Haltung column to the parent's.
 */
using System;
using System.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.DbToXml.Import;
using Xunit;

namespace DataExchange.Tests
{
    /// <summary>The Citi import's foreign key check over the tables read from the Citi database.</summary>
    public class CitiImportValidationTests
    {
        private static DataSet Tables(Type keyType, object parentKey, params object[] childKeys)
        {
            var data = new DataSet();
            DataTable parent = data.Tables.Add("Haltung");
            parent.Columns.Add("Haltung", keyType);
            parent.Rows.Add(parentKey);
            DataTable child = data.Tables.Add("Untersuchung");
            child.Columns.Add("Record", typeof(int));
            child.Columns.Add("Haltung", keyType);
            // Record numbers start at 1, so three child keys give rows numbered 1, 2 and 3.
            for (int i = 0; i < childKeys.Length; i++)
            {
                child.Rows.Add(i + 1, childKeys[i]);
            }
            return data;
        }

        private static bool Validate(DataSet data)
        {
            var rule = new ValidationRuleParameters { TableName = "Untersuchung", ColumnName = "Haltung", ParentTableName = "Haltung", ParentColumnName = "Haltung" };
            return new ValidationForeignKey(rule, data, new ErrorLogger()).Validate();
        }

        // 64-bit keys match their parent; a row without a key fails the check instead of throwing.
        [Fact]
        public void Int64KeysMatchAndRowsWithoutKeyAreReported()
        {
            Assert.True(Validate(Tables(typeof(long), 7L, 7L, 7L)));
            Assert.False(Validate(Tables(typeof(long), 7L, 7L, 8L)));
            // The first child key matches the parent here, so the false result rests on the DBNull
            // row alone.
            Assert.False(Validate(Tables(typeof(decimal), 7m, 7m, DBNull.Value)));
        }
    }
}
