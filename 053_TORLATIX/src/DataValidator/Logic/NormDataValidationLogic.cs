/*
 * Runs the norm-data checks whose rule ids lie between VR300000 and VR400000 against tables of a
 * DataSet, and appends one row per finding to a structure error table. NormDataRulesToDo selects
 * the active rules from the rules DataSet and resolves each one's numeric key, description and
 * target table. It builds a DataTable filter expression from the rule's conditions and hands
 * everything to RulesToDo, which dispatches by rule id to a duplicate-key check or a filter-based
 * check. The error table is changed in place and also returned.
 */
using TORLATIX.ValvaRia.DataValidator.Logic;
using TORLATIX.ValvaRia.DataValidator.Model;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Text;

namespace DataValidator.Logic
{

    public class NormDataValidationLogic
    {        

        /// <summary>
        /// The error table is expected to have the Structure layout from
        /// ErrorList.CreateStructureErrorList, since rows are added positionally; with no rules
        /// DataSet it is returned unchanged.
        /// </summary>
        public DataTable NormDataRulesToDo(DataSet data, DataTable structureErrorsDt, DataSet rules)
        {
            if (rules != null)
            {
                // Counter is the Nr written into error rows; it advances once per processed rule,
                // so the n-th rule in selection order starts its numbering at n.
                int counter = 1;
                
                ArrayList rulesToDo = new ArrayList();
                // The bounds compare strings, not numbers: VR301003 passes because it sorts
                // between the two limits. Only rows whose task column is the string true are
                // taken.
                foreach (DataRow ruleRow in rules.Tables["rule"].Select("ruleId>='VR300000' and ruleId < 'VR400000' and task='true'"))
                {
                    rulesToDo.Add(ruleRow["ruleId"].ToString());
                }

                foreach (string rule_id in rulesToDo)
                {
                                        
                    string ruleDescription = string.Empty;
                    string tableName = string.Empty;
                    
                    DataTable dtRule = new DataTable();
                    RuleTable ruleTable = new RuleTable();
                    
                    // If several rows match, the last one's rule_Id and description win; with
                    // none, id stays 0 and the description stays empty. int.Parse throws when
                    // rule_Id is not numeric.
                    DataRow[] customerRow = rules.Tables["rule"].Select("ruleId='" + rule_id + "'");
                    int id = 0;
                    foreach (DataRow row in customerRow)
                    {
                        
                        id = int.Parse(row["rule_Id"].ToString());
                        ruleDescription = row["description"].ToString();
                    }

                    // Tables are linked to a rule by its numeric rule_id; the second column of the
                    // last matching row becomes the table that is checked.
                    DataRow[] customerRow1 = rules.Tables["table"].Select("rule_id='" + id.ToString() + "'");
                    
                    foreach (DataRow row in customerRow1)
                    {                        
                        tableName = row[1].ToString();
                    }

                    Task TaskToSet = new Task();
                    TaskToSet.Bool = true;
                    
                    // Its rows supply the conditions for the filter string built below.
                    dtRule = ruleTable.CreateTableWithRuleValues(ruleDescription, TaskToSet, rules);
                    
                    StringBuilder creatingConditions = new StringBuilder();
                    
                    creatingConditions = CreateExecutableString(dtRule, customerRow1, rules);
                    RulesToDo(data, structureErrorsDt, rule_id, tableName, counter, creatingConditions);
                    counter++;
                }
            }

            return structureErrorsDt;
        }

        private DataTable RulesToDo(DataSet data, DataTable structureErrorsDt, string rule_id, string tableName, int counter, StringBuilder executabelString)
        {
                        
            // VR301000 to VR301002 share the duplicate check and VR301003 to VR301005 the filter
            // check. VR301006, VR301007 and unknown ids only write a trace line and add no rows.
            switch (rule_id)
            {
                case "VR301000":
                    {
                        CheckUniqueValue(data, structureErrorsDt, rule_id, counter, tableName);
                    }

                    break;

                case "VR301001":
                    {
                        CheckUniqueValue(data, structureErrorsDt, rule_id, counter, tableName);
                    }
                    break;

                case "VR301002":
                    {
                        CheckUniqueValue(data, structureErrorsDt, rule_id, counter, tableName);
                    }
                    break;

                case "VR301003":
                    {
                        CheckIfFiledHasCorrectType(data, structureErrorsDt, rule_id, counter, tableName, executabelString);
                    }
                    break;

                case "VR301004":
                    {
                        CheckIfFiledHasCorrectType(data, structureErrorsDt, rule_id, counter, tableName, executabelString);
                    }
                    break;

                case "VR301005":
                    {
                        CheckIfFiledHasCorrectType(data, structureErrorsDt, rule_id, counter, tableName, executabelString);
                    }
                    break;

                case "VR301006":
                    {
                        Trace.WriteLine("Not Implemented jet!");
                    }
                    break;

                case "VR301007":
                    {
                        Trace.WriteLine("Not Implemented jet!");
                    }
                    break;

                default:
                    {
                        Trace.WriteLine("No corresponding Rule found!");
                    }
                    break;
            }

            return structureErrorsDt;
        }

        private StringBuilder CreateExecutableString(DataTable rule, DataRow[] customerRow, DataSet rules)
        {
                                    
            ArrayList tables = new ArrayList();
            ArrayList relation = new ArrayList();

            // Table names come from the second column of the matched rows, in row order.
            tables = CreatesArrayOfTablesInvolved(customerRow, tables);
            relation = CreatesArrayOfRelationsInQuerry(rules, customerRow, relation);
           
            ArrayList conditions = new ArrayList();
            
            // Only conditions for the first involved table are used; with no table, the string
            // is empty.
            if (tables.Count == 0)
                return new StringBuilder();
            // Each condition row adds four entries, taken from columns 2, 1, 3 and 4 in that
            // order, so the builder below reads them as groups of four.
            foreach (DataRow row in rule.Select("tableName='"+tables[0].ToString()+"'"))
            {
                conditions.Add(row[2].ToString());
                conditions.Add(row[1].ToString());
                conditions.Add(row[3].ToString());
                conditions.Add(row[4].ToString());
            }

            return CreateConditionString(conditions);
        }

        private ArrayList CreatesArrayOfTablesInvolved(DataRow[] customerRow, ArrayList tables)
        {
            foreach (DataRow row in customerRow)
                tables.Add(row[1].ToString());
            
            return tables;
        }

        private ArrayList CreatesArrayOfRelationsInQuerry(DataSet dataSetRulesFile, DataRow[] customerRow, ArrayList relation)
        {
            foreach (DataRow row in customerRow)
            {
                // The third column must hold a boxed int, otherwise the cast throws
                // InvalidCastException; a rules set without a relation table adds nothing.
                int table_Id = (int)row[2];                

                if (dataSetRulesFile.Tables["relation"] != null)
                {
                    foreach (DataRow relationRow in dataSetRulesFile.Tables["relation"].Select("table_id='" + table_Id.ToString() + "'"))
                    {                        
                        // Only the first two columns of each relation row are read, and empty ones
                        // are skipped.
                        for (int i = 0; i < 2; i++)
                        {                            
                            if (!string.IsNullOrEmpty(relationRow[i].ToString()))
                                relation.Add(relationRow[i].ToString());
                        }
                    }
                }
            }
            return relation;
        }

        /// <summary>
        /// Entries are read in groups of four: positions 0 and 1 are appended after a space,
        /// position 2 is mapped to a comparison operator, and position 3 is quoted. For example, a,
        /// b, gt, 5 gives " a b&gt;'5' ".
        /// </summary>
        private StringBuilder CreateConditionString(ArrayList conditions)
        {
            StringBuilder rulesString = new StringBuilder();

            for (int i = 0; i < conditions.Count; i++)
            {
                if (i % 4 == 2)
                {
                    switch (conditions[i].ToString())
                    {
                        case "gt":
                            {
                                rulesString.Append(">");
                                break;
                            }
                        case "lt":
                            {
                                rulesString.Append("<");
                                break;
                            }
                        case "equals":
                            {
                                rulesString.Append("=");
                                break;
                            }
                        case "!equals":
                            {
                                rulesString.Append("<>");
                                break;
                            }
                        // Any operator name not listed, including an empty one, becomes an
                        // equality test.
                        default:
                            {
                                rulesString.Append("=");
                                break;
                            }
                    }
                }
                else if (i % 4 == 3)
                {
                    // Values are quoted; quotes inside them are doubled.
                    rulesString.Append("'" + conditions[i].ToString().Replace("'", "''") + "' ");
                }
                else
                {
                    rulesString.Append(" " + conditions[i].ToString());
                }
            }

            return rulesString;
        }
        


        #region rules
      
        #region Dublicated Ueber();Start/End;Schacht/Kanal;Hoehe

        /// <summary>
        /// Each OBJ_Key value is looked up once. When more than one row carries it, every such row
        /// gets an error row whose GUID column is that row's first column, and the key is
        /// remembered so later rows with the same key are skipped. A missing table yields no rows.
        /// </summary>
        private DataTable CheckUniqueValue(DataSet data, DataTable structureErrorsDt, string rule_id, int counter, string tableName)
        {
            
            string OBJId = string.Empty;
            ArrayList dublicatedNames = new ArrayList();
          
            if(data.Tables.Contains(tableName))
            {
                for (int rowCount = 0; rowCount < data.Tables[tableName].Rows.Count; rowCount++)
                {
                    OBJId = data.Tables[tableName].Rows[rowCount]["OBJ_Key"].ToString();

                    if (!dublicatedNames.Contains(OBJId))
                    {
                        // Single quotes in the key are doubled so the value stays inside the
                        // filter literal.
                        DataRow[] result = data.Tables[tableName].Select("OBJ_Key='" + OBJId.Replace("'", "''") + "'");
                        if (result.Length > 1)
                        {
                            foreach (DataRow row in result)
                            {
                                // The arguments follow the Structure column order: Nr, Type,
                                // Description, Rule Nr, Identification, Table, GUID.
                                structureErrorsDt.Rows.Add(counter, "Error", string.Format("Dublicate {0} name", tableName), rule_id, OBJId, string.Format("{0}", tableName), string.Format("{0}", row[0].ToString()));
                                dublicatedNames.Add(OBJId);
                            }
                        }
                    }
                }
            }

            return structureErrorsDt;
        }

        #endregion

        #region DN falsch 
        /// <summary>
        /// Every row matching the built filter expression is reported with its OBJ_Key and OBJ_PK,
        /// so the table must have both columns; a malformed filter makes Select throw.
        /// </summary>
        private DataTable CheckIfFiledHasCorrectType(DataSet data, DataTable structureErrorsDt, string rule_id, int counter, string tableName, StringBuilder executableString)
        {
           
            if (data.Tables.Contains(tableName))
            {
                foreach (DataRow rows in data.Tables[tableName].Select(executableString.ToString()))
                {                    
                    string OBJKey = rows["OBJ_Key"].ToString();
                    string OBJPK = rows["OBJ_PK"].ToString();
                    structureErrorsDt.Rows.Add(counter, "Error", string.Format("Wrong type in table {0}", tableName), rule_id, OBJKey, string.Format("{0}", tableName), string.Format("{0}", OBJPK));
                    // Rows of one rule get consecutive Nr values starting at counter; the
                    // increment stays local and does not reach the caller.
                    counter++;
                }                
            }           

            return structureErrorsDt;
        }
        
        #endregion       
        #endregion
    }
}
