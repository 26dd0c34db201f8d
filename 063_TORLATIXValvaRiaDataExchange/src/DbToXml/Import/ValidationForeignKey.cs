/*
 * Checks one foreign-key rule: every child row must have a non-null key equal to the key of some
 * parent row. The key's type comes from the child column, the two tables are joined on that type,
 * and each child row left out of the join is logged to the ErrorLogger. Any such row makes
 * Validate return false.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Import
{
    public class ValidationForeignKey : IValidationRule
    {
        readonly ValidationRuleParameters m_ruleParameters;
        readonly DataSet m_inputDataSet;
        readonly ErrorLogger m_logger;

        public ValidationForeignKey(ValidationRuleParameters ruleParameters, DataSet inputDataSet, ErrorLogger logger)
        {
            this.m_logger = logger;
            this.m_ruleParameters = ruleParameters;
            this.m_inputDataSet = inputDataSet;
        }

        public bool Validate()
        {
            // This indexes the table and column directly, so it relies on CitiDataValidator's
            // structure check having passed.
            var keyType = m_inputDataSet.Tables[m_ruleParameters.TableName].Columns[m_ruleParameters.ColumnName].DataType;

            IEnumerable<DataRow> recordsWithCorrectKeys;

            // Matching is done on the type name, so Int16, Int32 and Int64 all match "int" and are
            // read as boxed values of the column's own type.
            if (keyType.Name.ToLowerInvariant().Contains("int"))
            {
                recordsWithCorrectKeys = GetRecordsWithCorrectKeys<object>(m_ruleParameters, m_inputDataSet);
            }
            else if (keyType.Name.ToLowerInvariant().Contains("decimal"))
            {
                recordsWithCorrectKeys = GetRecordsWithCorrectKeys<decimal>(m_ruleParameters, m_inputDataSet);
            }
            else if (keyType.Name.ToLowerInvariant().Contains("guid"))
            {
                recordsWithCorrectKeys = GetRecordsWithCorrectKeys<System.Guid>(m_ruleParameters, m_inputDataSet);
            }
            else
            {
                // Every other column type is read as string, so Field<string> throws
                // InvalidCastException on, for example, a DateTime column.
                recordsWithCorrectKeys = GetRecordsWithCorrectKeys<string>(m_ruleParameters, m_inputDataSet);
            }

            // Example: child keys 1, 2 and null with a parent holding only 1 leave the rows with 2
            // and null, because null keys never enter the join.
            IEnumerable<DataRow> records = m_inputDataSet.Tables[m_ruleParameters.TableName].AsEnumerable().Except(recordsWithCorrectKeys);
            if (records.Any())
            {
                foreach (var record in records)
                {
                    // The child table must have a column named Record, whose value is written to
                    // the log line.
                    ErrorLoggHelper.WriteTextLineInErrorLogger(this.m_logger, Translation.Txt("TORLATIX.ValvaRia.DataExchange.DbToXml.Import.CitiDataValidator", "ValidationForeignKey.foreignKeyMessage", "Foreign Key is required: ") + string.Format("{0}.{1}, Record={2}", this.m_ruleParameters.TableName, this.m_ruleParameters.ColumnName, record["Record"]));
                }

                return false;
            }

            return true;
        }

        public ValidationRuleParameters RuleParameters()
        {
            return this.m_ruleParameters;
        }

        private IEnumerable<DataRow> GetRecordsWithCorrectKeys<TFieldType>(ValidationRuleParameters ruleParameters, DataSet inputDataSet)
        {
            // Both sides filter and compare the column named ColumnName. A child row that matches
            // several parent rows appears several times, and Except collapses these.
            return from childTable in inputDataSet.Tables[ruleParameters.TableName].AsEnumerable().Where(r => !r.IsNull(ruleParameters.ColumnName))
                   join parentTable in inputDataSet.Tables[ruleParameters.ParentTableName].AsEnumerable().Where(r => !r.IsNull(ruleParameters.ColumnName))
                        on childTable.Field<TFieldType>(ruleParameters.ColumnName) equals parentTable.Field<TFieldType>(ruleParameters.ColumnName)
                   select childTable;
        }
    }
}
