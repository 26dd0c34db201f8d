/*
 * Checks a DataSet before import in two passes: first that each table and column named by the
 * rules exists, then, only if all do, each rule's own data check. Structure problems are collected
 * as text for ValidateMessages, while the rules write their findings to the ErrorLogger. A false
 * result with an empty message string therefore means a data rule failed. The rule list is fixed
 * in code and built in the constructor.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;
using System.Text;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Import
{
    class CitiDataValidator
    {
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DbToXml.Import.CitiDataValidator";

        readonly System.Data.DataSet m_inputData;
        readonly System.Text.StringBuilder m_validationMessages;

        /// <summary>
        /// Set true only in the constructor and only ever lowered afterwards, so once Validate
        /// fails, later calls on this instance also return false.
        /// </summary>
        bool m_isValid;
        List<IValidationRule> m_validationRules;
        readonly ErrorLogger m_logger;

        public CitiDataValidator(System.Data.DataSet inputData, ErrorLogger logger)
        {
            this.m_inputData = inputData;
            this.m_validationMessages = new StringBuilder();
            this.m_isValid = true;
            this.m_logger = logger;

            // Must run after the fields above are assigned, because each rule is built with
            // m_inputData and m_logger.
            this.CreateValidationRuleList();
        }

        public string ValidateMessages
        {
            get
            {
                return this.m_validationMessages.ToString();
            }
        }

        /// <summary>
        /// The data rules are skipped when the structure check fails, because they index the named
        /// tables and columns without checking them.
        /// </summary>
        public bool Validate()
        {
            ChecksInputDatStructure();
            if (m_isValid)
            {
                ValidateAllRules();
            }

            return m_isValid;
        }

        private void ValidateAllRules()
        {
            // There is no early exit, so every rule runs and logs its own offending rows even
            // after another rule has failed.
            foreach (var rule in m_validationRules)
            {
                var x = rule.Validate();
                if (x == false)
                {
                    m_isValid = false;
                }
            }
        }

        /// <summary>
        /// A blank name skips its check, so a rule may name only a table, or a table and column
        /// with no parent.
        /// </summary>
        private void ChecksInputDatStructure()
        {
            foreach (var rule in this.m_validationRules)
            {
                var ruleParameters = rule.RuleParameters();
                if (!string.IsNullOrWhiteSpace(ruleParameters.TableName) && !m_inputData.Tables.Contains(ruleParameters.TableName))
                {
                    m_validationMessages.AppendLine(Translation.Txt(CLASS_NAME, "missingTable", "There is no table in input dataset: ") + ruleParameters.TableName);
                    m_isValid = false;
                    // Moves on to the next rule because the later checks index this table, and the
                    // Tables indexer returns null for an unknown name, which would then throw.
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(ruleParameters.ColumnName) && !m_inputData.Tables[ruleParameters.TableName].Columns.Contains(ruleParameters.ColumnName))
                {
                    m_validationMessages.AppendLine(Translation.Txt(CLASS_NAME, "missingColumn", "There is no column in input dataset: ") + ruleParameters.TableName + "." + ruleParameters.ColumnName);
                    m_isValid = false;
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(ruleParameters.ParentTableName) && !m_inputData.Tables.Contains(ruleParameters.ParentTableName))
                {
                    m_validationMessages.AppendLine(Translation.Txt(CLASS_NAME, "missingTable", "There is no table in input dataset: ") + ruleParameters.ParentTableName);
                    m_isValid = false;
                    continue;
                }
                if (!string.IsNullOrWhiteSpace(ruleParameters.ParentColumnName) && !m_inputData.Tables[ruleParameters.ParentTableName].Columns.Contains(ruleParameters.ParentColumnName))
                {
                    m_validationMessages.AppendLine(Translation.Txt(CLASS_NAME, "missingColumn", "There is no column in input dataset: ") + ruleParameters.ParentTableName + "." + ruleParameters.ParentColumnName);
                    m_isValid = false;
                }
            }
        }

        /// <summary>
        /// Each rule checks that the key of every Untersuchung row matches an existing parent row,
        /// one for Projekt and one for Haltung.
        /// </summary>
        private void CreateValidationRuleList()
        {
            m_validationRules = new List<IValidationRule>()
            {
                new ValidationForeignKey(new ValidationRuleParameters()
                {
                    TableName = "Untersuchung",
                    ColumnName = "Projekt",
                    ParentTableName = "Projekt",
                    ParentColumnName = "Projekt"
                }, m_inputData, m_logger),
                new ValidationForeignKey(new ValidationRuleParameters()
                {
                    TableName = "Untersuchung",
                    ColumnName = "Haltung",
                    ParentTableName = "Haltung",
                    ParentColumnName = "Haltung"
                }, m_inputData, m_logger),
            };
        }
    }
}
