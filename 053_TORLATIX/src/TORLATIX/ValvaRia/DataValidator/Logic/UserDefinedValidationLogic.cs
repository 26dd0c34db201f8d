/*
 * Evaluates enabled user rules, with ids from VR200000 up to VR300000, against a data set and
 * appends one Information row for every element a rule detects. For each rule, RuleTable flattens
 * its criteria. definitionOnMultipleTables then turns them into DataTable.Select filters for up to
 * three tables, taken in the order of the rule's table rows. Rows of the first table lead to rows
 * of the second through a foreign key, and those lead to rows of the third. Only rows of the last
 * listed table are reported. The counter field is never reset, so numbering continues across calls
 * on one instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    public class UserDefinedValidationLogic
    {
        /// <summary>
        /// Starts at 0 and is incremented before each row, so the first row is numbered 1.
        /// </summary>
        int counter;

        public DataTable UserValidation(DataSet data, DataTable structureErrorDt, DataSet rulesSet)
        {
            // Ids are collected first, and each one is then looked up again in the "rule" table.
            ArrayList ruleToDo = new ArrayList();

            foreach (DataRow rul in rulesSet.Tables["rule"].Select("ruleId>='VR200000' and ruleId < 'VR300000' and task='true'"))
            {
                ruleToDo.Add(rul["ruleId"].ToString());
            }
            foreach (string loop in ruleToDo)
            {
                string ruleDescription = string.Empty;

                // Create the main table with all content of a set of rule
                DataTable rule = new DataTable();
                Model.Task task = new Model.Task();
                RuleTable ruleTable = new RuleTable();

                // Selects the rule matching with the Rule's ID
                bool boolean = true;
                // With several rows for one id, the last one's key and description are used. With
                // none, rul_Id stays 0 and the description stays empty.
                DataRow[] defName = rulesSet.Tables["rule"].Select("ruleId='" + loop + "'");
                int rul_Id = 0;
                foreach (DataRow rul in defName)
                {
                    rul_Id = int.Parse(rul["rule_Id"].ToString());
                    ruleDescription = rul["description"].ToString();
                }

                // Selection of the tables with the rule value
                DataRow[] customerRow = rulesSet.Tables["table"].Select("rule_id='" + rul_Id.ToString() + "'");
                {
                    task.Bool = boolean;
                    // CreateTableWithRuleValues finds the rule again by its description, so rules
                    // sharing a description all contribute their criteria here.
                    rule = ruleTable.CreateTableWithRuleValues(ruleDescription, task, rulesSet);

                    // boolean is still true here, so every selected rule is evaluated.
                    if (boolean == true)
                    {
                        structureErrorDt = definitionOnMultipleTables(data, structureErrorDt, rulesSet, customerRow, rule, ruleDescription, loop);

                    }
                }
            }
            return structureErrorDt;
        }


        /// <summary>
        /// Each criteria row of a table adds four entries in the order binder, field name,
        /// operator, value (columns 2, 1, 3 and 4 of the rule table). CreateConditionString joins
        /// them into one filter. Tables beyond the third are ignored.
        /// </summary>
        public DataTable definitionOnMultipleTables(DataSet data,
                                                DataTable structureErrorDt,
                                                DataSet dataSetRulesFile,
                                                DataRow[] customerRow,
                                                DataTable rule,
                                                string ruleDescription,
                                                string rule_id
                                                )
        {
            ArrayList tableNames = new ArrayList();            // array of the tables involved
            ArrayList relationInformations = new ArrayList();  // array of the tables relations

            tableNames = CreatesArrayOfTablesInvolved(customerRow, tableNames);
            // relationInformations[2] becomes the column of the second table matched to the first
            // table's key. relationInformations[3] becomes the column of the third table matched
            // to the second table's key. These positions hold only when the earlier relation rows
            // supplied the expected number of non-empty values.
            relationInformations = CreatesArrayOfRelationsInQuerry(dataSetRulesFile, customerRow, relationInformations);

            // Creating the query string
            ArrayList arrayTable1 = new ArrayList();           // first table conditions (gt3,eq4,neq2,)
            ArrayList arrayTable2 = new ArrayList();           // second table conditions
            ArrayList arrayTable3 = new ArrayList();           // third table conditions
            StringBuilder table1QueryString = new StringBuilder();
            StringBuilder table2QueryString = new StringBuilder();
            StringBuilder table3QueryString = new StringBuilder();
            if (tableNames.Count >= 1)
            {
                // Criteria are picked by table name, so two table rows with the same name share
                // the same criteria.
                foreach (DataRow value in rule.Select("tableName='" + tableNames[0].ToString() + "'"))
                {
                    arrayTable1.Add(value[2].ToString());
                    arrayTable1.Add(value[1].ToString());
                    arrayTable1.Add(value[3].ToString());
                    arrayTable1.Add(value[4].ToString());
                }
                if (tableNames.Count >= 2)
                {
                    foreach (DataRow value in rule.Select("tableName='" + tableNames[1].ToString() + "'"))
                    {
                        arrayTable2.Add(value[2].ToString());
                        arrayTable2.Add(value[1].ToString());
                        arrayTable2.Add(value[3].ToString());
                        arrayTable2.Add(value[4].ToString());
                    }
                    if (tableNames.Count >= 3)
                    {
                        foreach (DataRow value in rule.Select("tableName='" + tableNames[2].ToString() + "'"))
                        {
                            arrayTable3.Add(value[2].ToString());
                            arrayTable3.Add(value[1].ToString());
                            arrayTable3.Add(value[3].ToString());
                            arrayTable3.Add(value[4].ToString());
                        }
                        table3QueryString = CreateConditionString(arrayTable3);
                    }
                    table2QueryString = CreateConditionString(arrayTable2);
                }
                table1QueryString = CreateConditionString(arrayTable1);
            }
            if (tableNames.Count >= 1)
            {
                string table1Query = string.Empty;

                // Query creation
                if (string.IsNullOrEmpty(table1QueryString.ToString()))
                {
                    // An empty filter makes Select return every row of the first table.
                    table1Query = string.Format("");
                }
                else
                {
                    table1Query = string.Format("{0}", table1QueryString.ToString());
                }

                // Executes the first query
                foreach (DataRow value in data.Tables[tableNames[0].ToString()].Select(table1Query))
                {
                    Trace.WriteLine(value[0].ToString());
                    // Column 0 of each row is used as its key for the next table.
                    string firstPrimaryKey = value[0].ToString();
                    if (tableNames.Count >= 2)
                    {
                        string table2Query = string.Empty;
                        // An empty condition string or "''" leaves only the foreign key test.
                        if (table2QueryString.ToString().Trim() == "''" || table2QueryString.ToString().Trim().Length == 0)
                        {
                            // The foreign key column of the second table must equal the first
                            // table's key, written as a quoted string.
                            table2Query = string.Format("{0}='{1}'", relationInformations[2].ToString(), firstPrimaryKey);
                        }
                        else
                        {
                            table2Query = string.Format("{0}='{1}' AND {2}", relationInformations[2].ToString(), firstPrimaryKey, table2QueryString.ToString());
                        }
                        foreach (DataRow value2 in data.Tables[tableNames[1].ToString()].Select(table2Query))
                        {
                            string secondPrimaryKey = value2[0].ToString();
                            Trace.WriteLine(value2[0].ToString());
                            // The reported fields depend on depth. Three tables report column 3
                            // and OBS_PK of the third table. Two report INS_Key and INS_PK of the
                            // second. One reports OBJ_Key and OBJ_PK of the first.
                            if (tableNames.Count >= 3)
                            {
                                string table3Query = string.Empty;

                                // Query creation
                                if (table3QueryString.ToString().Trim() == "''" || table3QueryString.ToString().Trim().Length == 0)
                                {
                                    table3Query = string.Format("{0}='{1}'", relationInformations[3].ToString(), secondPrimaryKey);
                                }
                                else
                                {
                                    // Third-table rows must point at the current second-table row
                                    // and also meet the third filter.
                                    table3Query = string.Format("{0}='{1}' AND {2}", relationInformations[3].ToString(), secondPrimaryKey, table3QueryString.ToString());
                                }

                                // Executes the third query
                                foreach (DataRow value3 in data.Tables[tableNames[2].ToString()].Select(table3Query))
                                {
                                    counter = counter + 1;
                                    structureErrorDt.Rows.Add(
                                                             counter,
                                                             "Information",
                                                             string.Format("This element was detecte by your rule {0}.", ruleDescription),
                                                             rule_id,
                                                             value3[3].ToString(),
                                                             tableNames[2].ToString(),
                                                             value3["OBS_PK"].ToString() //table third PK
                                                             ); //table 3
                                    Trace.WriteLine(value3[0].ToString());   // adding the value of OBS_PK
                                }
                            }
                            else
                            {
                                counter = counter + 1;
                                structureErrorDt.Rows.Add(
                                                             counter,
                                                             "Information",
                                                             string.Format("This element was detecte by your rule {0}.", ruleDescription),
                                                             rule_id,
                                                             value2["INS_Key"].ToString(),
                                                             tableNames[1].ToString(),
                                                             value2["INS_PK"].ToString()
                                                             ); //table 2
                                Trace.WriteLine(value2[0].ToString());
                            }
                        }
                    }
                    else
                    {
                        counter = counter + 1;
                        structureErrorDt.Rows.Add(
                                                             counter,
                                                             "Information",
                                                             string.Format("This element was detecte by your rule {0}.", ruleDescription),
                                                             rule_id,
                                                             value["OBJ_Key"].ToString(),
                                                             tableNames[0].ToString(),
                                                             value["OBJ_PK"].ToString()
                                                             ); //table 1
                        Trace.WriteLine(value[0].ToString());
                    }
                }
            }
            return structureErrorDt;
        }

        private ArrayList CreatesArrayOfRelationsInQuerry(DataSet dataSetRulesFile, DataRow[] customerRow, ArrayList relation)
        {
            foreach (DataRow cusRow in customerRow)
            {
                // The third column of each table row is cast to int as its id, so a non-int value
                // throws.
                int tableID = (int)cusRow[2];
                // The indexer gives null for a missing table, and then no relations are gathered.
                if (dataSetRulesFile.Tables["relation"] != null)
                {
                    DataRow[] customerRelationRow = dataSetRulesFile.Tables["relation"].Select("table_id='" + tableID.ToString() + "'");  // array of the relation
                    foreach (DataRow cusRow1 in customerRelationRow)
                    {
                        // Only the first two columns of each relation row are read, and empty ones
                        // are skipped, which shifts all later positions.
                        for (int i = 0; i < 2; i++)
                        {
                            if (!string.IsNullOrEmpty(cusRow1[i].ToString()))
                            {
                                relation.Add(cusRow1[i].ToString());
                            }
                        }
                    }
                }
            }
            return relation;
        }

        private ArrayList CreatesArrayOfTablesInvolved(DataRow[] customerRow, ArrayList tables)
        {
            foreach (DataRow cusRow in customerRow)
            {
                // Column 1 holds the table name. It is used both to pick criteria and as the data
                // set table name.
                tables.Add(cusRow[1].ToString());
            }
            return tables;
        }

        /// <summary>
        /// Entries are read in groups of four: the binder and the field each get a leading space,
        /// the operator is translated, and the value is quoted. For ("", "X", "gt", "3") and
        /// ("AND", "Y", "equals", "a") the result is "  X&gt;'3'  AND Y='a' ". An unknown operator
        /// adds nothing.
        /// </summary>
        private StringBuilder CreateConditionString(ArrayList conditions)
        {
            StringBuilder hold = new StringBuilder();
            for (int i = 0; i < conditions.Count; i++)
            {
                if (i % 4 == 2)
                {
                    switch (conditions[i].ToString())
                    {
                        case "gt":
                            hold.Append(">");
                            break;
                        case "lt":
                            hold.Append("<");
                            break;
                        case "equals":
                            hold.Append("=");
                            break;
                        case "!equals":
                            hold.Append("<>");
                            break;
                    }
                }
                else if (i % 4 == 3)
                {
                    // Values are always quoted; quotes inside them are doubled.
                    hold.Append("'" + conditions[i].ToString().Replace("'", "''") + "' ");
                }
                else
                {
                    hold.Append(" " + conditions[i].ToString());
                }
            }
            return hold;
        }
    }
}
