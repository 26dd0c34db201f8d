/*
 * Checks that a table column holds no null values, and logs one offending row to the ErrorLogger
 * when it does.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Import
{
    public class ValidationRuleRequired : IValidationRule
    {
        readonly ValidationRuleParameters m_ruleParameters;
        readonly DataSet m_inputDataSet;
        readonly ErrorLogger m_logger;

        public ValidationRuleRequired(ValidationRuleParameters ruleParameters, DataSet inputDataSet, ErrorLogger logger)
        {
            this.m_ruleParameters = ruleParameters;
            this.m_inputDataSet = inputDataSet;
            this.m_logger = logger;
        }

        public bool Validate()
        {
            // The column name goes unquoted into a DataTable filter expression, so it must be a
            // name the expression parser accepts.
            var result = m_inputDataSet.Tables[this.m_ruleParameters.TableName].Select(string.Format(" {0} Is NULL", this.m_ruleParameters.ColumnName));
            if (result.Any())
            {
                // Only result[0] is logged, so several empty rows produce one line, and the table
                // needs a Record column.
                ErrorLoggHelper.WriteTextLineInErrorLogger(this.m_logger, Translation.Txt("TORLATIX.ValvaRia.DataExchange.DbToXml.Import.CitiDataValidator", "ValidationRuleRequired.requiredFieldMissing", "There is empty value in required field: ") + string.Format("{0}.{1}, Record={2}", this.m_ruleParameters.TableName, this.m_ruleParameters.ColumnName, result[0]["Record"]));

                return false;
            }

            return true;
        }

        public ValidationRuleParameters RuleParameters()
        {
            return this.m_ruleParameters;
        }
    }
}
