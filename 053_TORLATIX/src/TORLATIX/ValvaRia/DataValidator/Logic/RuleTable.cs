/*
 * Flattens one rule from a rules DataSet into a table with one row per criterion. The rule is
 * found by its description in the "rule" table. Its tables come from "table" by rule_id, each
 * table's relation and fields come from "relation" and "field" by table_id, and each field's
 * criteria come from "criteria" by field_id. The task argument carries the rule's task flag back
 * to the caller.
 */
using System.Data;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    public class RuleTable
    {
        public DataTable CreateTableWithRuleValues(string ruleName, Model.Task task, DataSet rulesSet)
        {
            DataTable ruleTable = new DataTable("Description");
            // Reset first so the flag stays false when no rule matches. With several matching
            // rules, the last one's task value is kept.
            task.Bool = false;

            string[] columnString = { "tableName", "fieldName", "criterionBinder", "criterionOperator", "criterionValue", "primaryKey", "foreignKey", "ruleId" };
            foreach (string columnName in columnString)
            {
                ruleTable.Columns.Add(columnName);
            }

            // A name beginning with VR loses its first ten characters, so "VR200001: Pipes"
            // becomes "Pipes". Substring throws for a name shorter than two characters, or for one
            // that starts with VR and is shorter than ten.
            if (ruleName.Substring(0, 2) == "VR")
            {
                ruleName = ruleName.Substring(10, ruleName.Length - 10);
            }

            DataRow[] defName = rulesSet.Tables["rule"].Select("description='" + ruleName + "'");

            foreach (DataRow rul in defName)
            {
                string boolString = rul["task"].ToString();
                string ruleId = rul["ruleId"].ToString();
                task.Bool = System.Convert.ToBoolean(boolString);
                // ruleId is written into each output row. rule_id links to the "table" rows and
                // must be an int, or the cast throws.
                int rul_Id = (int)rul["rule_id"];
                DataRow[] tabl = rulesSet.Tables["table"].Select("rule_id='" + rul_Id.ToString() + "'");

                foreach (DataRow table in tabl)
                {
                    int tablId = (int)table["table_id"];

                    string primaryKey = string.Empty;
                    string foreignKey = string.Empty;

                    // If a table has several relation rows, the last one's keys win. With none,
                    // both keys stay empty.
                    if (rulesSet.Tables.Contains("relation"))
                    {
                        DataRow[] rel = rulesSet.Tables["relation"].Select("table_id='" + tablId.ToString() + "'");
                        foreach (DataRow relation in rel)
                        {
                            primaryKey = relation["primaryKey"].ToString();
                            foreignKey = relation["foreignKey"].ToString();
                        }
                    }
                    if (rulesSet.Tables.Contains("field"))
                    {
                        DataRow[] fiel = rulesSet.Tables["field"].Select("table_id='" + tablId.ToString() + "'");
                        foreach (DataRow field in fiel)
                        {
                            int fieldId = (int)field["field_id"];
                            // Without a "criteria" table, fields produce no rows.
                            DataRow[] criteria = rulesSet.Tables.Contains("criteria") ? rulesSet.Tables["criteria"].Select("field_id='" + fieldId.ToString() + "'") : new DataRow[0];
                            foreach (DataRow crit in criteria)
                            {
                                ruleTable.Rows.Add(table["tableName"].ToString(),
                                                     field["fieldName"].ToString(),
                                                     crit["criterionBinder"].ToString(),
                                                     crit["criterionOperator"].ToString(),
                                                     crit["criterionValue"].ToString(),
                                                     primaryKey,
                                                     foreignKey,
                                                     ruleId);
                            }
                        }
                        // A placeholder row holding only the table name and keys, with an empty
                        // ruleId, is added when the "field" table exists but lists no fields for
                        // this table. Without a "field" table, nothing is added for that table.
                        if (fiel.Length == 0)
                        {
                            ruleTable.Rows.Add(
                                table["tableName"].ToString(),
                                                     string.Empty,
                                                     string.Empty,
                                                     string.Empty,
                                                     string.Empty,
                                                     primaryKey,
                                                     foreignKey,
                                                     string.Empty
                                );
                        }
                    }
                }
            }
            return ruleTable;
        }

    }
}
