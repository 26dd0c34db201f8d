/*
 * Applies built-in structural rules to a DataSet of sections, inspections and observations and
 * appends Error or Warning rows to a findings table. StructureDataRulesToDo takes the enabled
 * rules with ids from VR100000 up to VR200000, and RulesToDo dispatches each one. VR101000 checks
 * start and end control codes through ControlCodeVerification and CheckControlCode. VR101001
 * checks inspection counts and directions through CheckInspection. Both first call
 * FillLevelVariable, which stores the rule's three table names in m_level0 to m_level2. These
 * names and the start, end and message fields live on the instance and carry over between calls,
 * so one instance serves one validation at a time.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataValidator.ValidationRules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace TORLATIX.ValvaRia.DataValidator.Logic
{
    public class StructuralDataValidationLogic
    {
        /// <summary>
        /// Table names for levels 1, 2 and 3 of the current rule. A level the rule does not list
        /// keeps the name from the previous rule.
        /// </summary>
        private string m_level0 = string.Empty;
        private string m_level1 = string.Empty;
        private string m_level2 = string.Empty;
        /// <summary>
        /// Set by CheckControlCode while one inspection's observations are scanned, and reset for
        /// each inspection.
        /// </summary>
        private bool m_startElement;
        private bool m_endElement;
        /// <summary>
        /// Characterization or abort-reason message from CheckControlCode for the current
        /// inspection. When set, it replaces the last matched code in the end-element warning.
        /// </summary>
        private string m_errorMessages = string.Empty;
        private List<string> m_ruleToDoList;
        /// <summary>
        /// When true, CheckInspection treats the level1 rows pointing at a section as its
        /// inspections. When false, which is also the default constructor's value, it compares the
        /// level0 rows sharing the section's OBJ_Key.
        /// </summary>
        private readonly bool m_databaseValidation;
        public StructuralDataValidationLogic()
        {
        }
        public StructuralDataValidationLogic(bool databaseValidation)
        {
            m_databaseValidation = databaseValidation;
        }

        /// <summary>
        /// Row numbers start at 2, because counter starts at 1 and each rule increments it before
        /// adding a row. If the first rule adds two rows (2 and 3), counter becomes 3 and the next
        /// rule starts at 4. A null rulesSet runs no rule and returns the table unchanged.
        /// </summary>
        public DataTable StructureDataRulesToDo(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet)
        {
            int counter = 1;

            m_ruleToDoList = new List<string>();
            if (rulesSet != null)
            {
                m_ruleToDoList = GetRuleToDoList(rulesSet);
            }

            foreach (string ruleId in m_ruleToDoList)
            {
                // counter is passed by value, so it is advanced here by the rows each rule added.
                int rowsBefore = structureErrorsDt.Rows.Count;
                structureErrorsDt = RulesToDo(dataToValidate, structureErrorsDt, rulesSet, opCodeSet, ruleId, counter);
                counter += structureErrorsDt.Rows.Count - rowsBefore;
            }

            return structureErrorsDt;
        }

        /// <summary>
        /// An unknown id only writes a trace line and leaves the table unchanged.
        /// </summary>
        private DataTable RulesToDo(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet, string ruleId, int counter)
        {
            switch (ruleId)
            {
                case "VR101000":
                    structureErrorsDt = ControlCodeVerification(dataToValidate, structureErrorsDt, rulesSet, opCodeSet, ruleId, counter);
                    break;
                case "VR101001":
                    structureErrorsDt = CheckInspection(dataToValidate, structureErrorsDt, rulesSet, ruleId, counter);
                    break;
                default:
                    Trace.WriteLine("No corresponding Rule found!");
                    break;
            }
            return structureErrorsDt;
        }

        /// <summary>
        /// For each level0 row, gathers the rows to compare. When there are two or more, it counts
        /// directions "1" or "2" and adds at most one Error for that level0 row. More than two rows
        /// still counted gives "Too many inspections". Otherwise, two rows whose first two
        /// directions are equal give "Same inspection direction". Otherwise, two rows with only one
        /// direction give "Second ending is Missing".
        /// </summary>
        private DataTable CheckInspection(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, string ruleId, int counter)
        {
            int emptyAndNull = 0;
            int initCount = 0;
            bool IsSame = true;

            FillLevelVariable(rulesSet, ruleId);

            for (int i = 0; i < dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows.Count; i++)
            {
                string name = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_Key"].ToString();
                string secPK = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_PK"].ToString(); //PK of the node
                DataRow[] row = null;
                if (m_databaseValidation == true)
                {
                    row = dataToValidate.Tables[m_level1.ToUpperInvariant()].Select("INS_Section_FK='" + secPK + "'");
                }
                else if (m_databaseValidation == false)
                {
                    // In this mode, a key shared by two rows is examined from each of them, so one
                    // duplication can add a row for each.
                    row = dataToValidate.Tables[m_level0.ToUpperInvariant()].Select("OBJ_Key='" + name + "'");
                }

                // Comparing OPratorCode and CharacterisationCodes. In case there are any comparing faults, the button gets disabled
                if (row != null)
                {
                    int countInsp = row.Length;
                    if (row.Length > 1)
                    {
                        initCount = 0;
                        string val1 = string.Empty;
                        string val2 = string.Empty;
                        emptyAndNull = 0;
                        foreach (DataRow insRow in row)
                        {
                            string obsPK = string.Empty;
                            if (m_databaseValidation == false)
                            {
                                obsPK = insRow["OBJ_PK"].ToString();
                            }


                            if (countInsp > 1)
                            {
                                // initCount keeps countInsp as it was at the last examined row.
                                // With exactly two rows it ends as 2, whether or not one of them
                                // was dropped.
                                initCount = countInsp;
                                DataRow[] rowInit = null;
                                if (m_databaseValidation == true)
                                {
                                    rowInit = insRow.IsNull("INS_InspectionDir") ? new DataRow[0] : new DataRow[] { insRow };
                                }
                                else if (m_databaseValidation == false)
                                {
                                    rowInit = dataToValidate.Tables[m_level1.ToUpperInvariant()].Select("INS_Section_FK='" + obsPK + "' And INS_InspectionDir is not null");
                                }
                                // With the database flag set, each inspection row supplies only
                                // its own direction.
                                if (rowInit.Length > 0)
                                {
                                    foreach (DataRow insRow1 in rowInit)
                                    {
                                        // Only directions "1" and "2" count. The first is kept in
                                        // val1 and the second in val2.
                                        if (insRow1["INS_InspectionDir"].ToString() == "1" ||
                                            insRow1["INS_InspectionDir"].ToString() == "2")
                                        {
                                            emptyAndNull++;

                                            if (emptyAndNull == 1)
                                            {
                                                val1 = insRow1["INS_InspectionDir"].ToString();
                                            }
                                            else if (emptyAndNull == 2)
                                            {
                                                val2 = insRow1["INS_InspectionDir"].ToString();
                                            }

                                            // IsSame becomes false when the first two directions
                                            // are equal. Trace for "1" then "1": after the first,
                                            // val1 is "1" and val2 is empty, so they differ; after
                                            // the second, both are "1", so IsSame turns false. A
                                            // third direction changes neither value.
                                            if (val1 == val2)
                                            {
                                                IsSame = false;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // countInsp drops by one for each row without a direction, and
                                    // once it reaches 1 the remaining rows are skipped. With three
                                    // rows where the first two lack a direction, countInsp goes 3,
                                    // 2, 1 and the third row is never examined.
                                    countInsp--;
                                }
                            }
                        }

                        // Only the first matching condition adds a row.
                        if (countInsp > 2)
                        {
                            structureErrorsDt.Rows.Add(counter = counter + 1,
                                                    "Error",
                                                     string.Format("Too many inspections in Section"),
                                                     ruleId,
                                                     name,
                                                     m_level0,
                                                     secPK
                                                     );
                        }
                        else if (initCount == 2 && !IsSame)
                        {
                            structureErrorsDt.Rows.Add(counter = counter + 1,
                                                    "Error",
                                                     string.Format("Same inspection direction"),
                                                     ruleId,
                                                     name,
                                                     m_level0,
                                                     secPK
                                                     );
                        }
                        else if (initCount == 2 && (emptyAndNull == 1))
                        {
                            structureErrorsDt.Rows.Add(counter = counter + 1,
                                                    "Error",
                                                     string.Format("Second ending is Missing"),
                                                     ruleId,
                                                     name,
                                                     m_level0,
                                                     secPK
                                                     );
                        }
                        // Reset for the next level0 row. emptyAndNull and the two values are reset
                        // when the next group starts.
                        IsSame = true;
                        initCount = 0;
                    }
                }
            }


            return structureErrorsDt;
        }
        /// <summary>
        /// Finds the rule row by ruleId and reads its numeric key from the fourth column. With
        /// several matches the last wins; with none the key stays 0. int.Parse throws on a
        /// non-number. Each "table" row for that key has its level ("1", "2" or "3") in column 0
        /// and its table name in column 1.
        /// </summary>
        private void FillLevelVariable(DataSet rulesSet, string ruleIdentification)
        {
            DataRow[] selectedRuleID = rulesSet.Tables["rule"].Select("ruleId='" + ruleIdentification + "'");
            int ruleIdValue = 0;
            foreach (DataRow dr in selectedRuleID)
            {
                ruleIdValue = int.Parse(dr.ItemArray[3].ToString());
            }

            // Selection of the 3 level of the Rule which is chosen
            DataRow[] selectedLevel = rulesSet.Tables["table"].Select("rule_id='" + ruleIdValue.ToString() + "'");

            foreach (DataRow dr in selectedLevel)
            {
                switch (dr[0].ToString())
                {
                    case "1":
                        m_level0 = dr[1].ToString();
                        break;
                    case "2":
                        m_level1 = dr[1].ToString();
                        break;
                    case "3":
                        m_level2 = dr[1].ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// For each section and each of its inspections, scans the inspection's observations in
        /// table order and lets CheckControlCode set the start and end flags. A missing start and a
        /// missing end each add one Warning. An inspection without observations gets both warnings,
        /// with empty codes. Numbering continues from erCounter, which is incremented before each
        /// row.
        /// </summary>
        public DataTable ControlCodeVerification(DataSet dataToValidate, DataTable structureErrorsDt, DataSet rulesSet, DataSet opCodeSet, string ruleId, int erCounter)
        {
            FillLevelVariable(rulesSet, ruleId);

            for (int i = 0; i < dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows.Count; i++)
            {
                //level 0 -> Section
                string secPK = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_PK"].ToString(); //PK of the node
                string secName = dataToValidate.Tables[m_level0.ToUpperInvariant()].Rows[i]["OBJ_Key"].ToString();

                //level 1 -> Inspection
                DataRow[] rowInspection = dataToValidate.Tables[m_level1].Select("INS_Section_FK='" + secPK + "'");

                foreach (DataRow Inspection in rowInspection)
                {
                    //level 2 -> Observation
                    string insPK = Inspection["INS_PK"].ToString();
                    string abortReason = Inspection["INS_AbortReason"].ToString();
                    //if there is no start/end element for the whole inspection, there is an error.
                    m_startElement = false;
                    m_endElement = false;
                    m_errorMessages = string.Empty;
                    string codeString = string.Empty;
                    string characterizationString = string.Empty;

                    string startElementText = string.Empty;
                    string startElementCharacterization = string.Empty;
                    int obsCount = 0;
                    DataRow[] rowObservation = dataToValidate.Tables[m_level2.ToUpperInvariant()].Select("OBS_Inspection_FK='" + insPK + "'");

                    foreach (DataRow OBS in rowObservation)
                    {
                        Trace.WriteLine(rowObservation.Count());
                        obsCount++;
                        // The first observation's code and Char1 are kept for the start warning,
                        // whether or not that observation matched.
                        if (obsCount == 1)
                        {
                            startElementText = OBS["OBS_OpCode"].ToString();
                            startElementCharacterization = OBS["OBS_Char1"].ToString();
                        }
                        //if OBS_OpCode is short, the maxCharLength is the length of OBS_OpCode.
                        int maxCharLength = (OBS["OBS_OpCode"].ToString().Length < 3) ? OBS["OBS_OpCode"].ToString().Length : 3;
                        // The main code is at most the first three characters of the op code:
                        // "ABCD" gives "ABC" and "AB" gives "AB". When OBS_Char1 is empty, the
                        // rest of the op code becomes the characterization, so "ABCD" gives "D"
                        // and "AB" gives an empty string.
                        string mainCode = OBS["OBS_OpCode"].ToString().Substring(0, maxCharLength);
                        string characterization = OBS["OBS_Char1"].ToString();

                        //if OBS_Char1 is null or empty, then extract charcterization from opCode
                        if (string.IsNullOrEmpty(characterization))
                        {
                            characterization = OBS["OBS_OpCode"].ToString().Substring(maxCharLength);
                        }

                        // codeString keeps the last observation that matched a control-code row.
                        // It appears in the end warning when no message was recorded.
                        if (CheckControlCode(OBS["OBS_CodeTypeFlags"].ToString(), mainCode, characterization, abortReason, opCodeSet))
                        {
                            codeString = mainCode;
                            characterizationString = characterization;
                        }
                    }
                    //if there are no start help element
                    if (!m_startElement)
                    {
                        structureErrorsDt.Rows.Add(erCounter = erCounter + 1,
                                                    "Warning",
                                                     string.Format("Start element is incorrect, the first element is {0}{1}", startElementText, startElementCharacterization),
                                                     ruleId,
                                                     secName,
                                                     m_level0,
                                                     secPK
                                                     );
                    }

                    //if there are no end help element
                    if (!m_endElement)
                    {
                        string endElement = string.Empty;
                        // A recorded characterization or abort-reason message replaces the quoted
                        // last matched code.
                        if (m_errorMessages == string.Empty)
                        {
                            endElement = String.Format("'{0}{1}'", codeString, characterizationString);
                        }

                        structureErrorsDt.Rows.Add(erCounter = erCounter + 1,
                                                    "Warning",
                                                     string.Format("End element is incorrect. {0}{1}", m_errorMessages, endElement),
                                                     ruleId,
                                                     secName,
                                                     m_level0,
                                                     secPK
                                                     );

                    }

                }
            }

            return structureErrorsDt;
        }

        /// <summary>
        /// ruleId is compared as text, so the range covers ids that sort from "VR100000" up to but
        /// not including "VR200000". Only rows whose task is 'true' are taken.
        /// </summary>
        private static List<string> GetRuleToDoList(DataSet ruleSet)
        {
            return ruleSet.Tables["rule"].Select("ruleId>='VR100000' and ruleId < 'VR200000' and task='true'").Select(dr => dr["ruleId"].ToString()).ToList();
        }

        /// <summary>
        /// Two DBNull values count as equal, and one DBNull against a value counts as unequal.
        /// Otherwise Equals decides.
        /// </summary>
        private bool ColumnEqual(object A, object B)
        {
            if (A == DBNull.Value && B == DBNull.Value)
            {
                return true;  // both are DBNull.Value
            }

            if (A == DBNull.Value || B == DBNull.Value)
            {
                return false; // only one is DBNull.Value
            }

            return A.Equals(B);  // value type standard comparison
        }

        /// <summary>
        /// Looks the code up in the "ControlCode" table of the opcode set in three steps and
        /// returns true on a match. First it tries a row with an empty abortReason: flag "2" sets
        /// the start only if none is set yet, "4" or "1" sets the end, and other flags only return
        /// true. Next it tries a row with the inspection's abortReason: when that row's flag equals
        /// the observation's OBS_CodeTypeFlags, the first such match sets the start and later ones
        /// set the end. Otherwise it records a message and returns false.
        /// </summary>
        private bool CheckControlCode(string codeType, string mainCode, string characterization, string abortReason, DataSet dataSetRules)
        {
            //if abort reason is missing in the xml file
            DataRow[] foundRow = dataSetRules.Tables["ControlCode"].Select("mainCode='" + mainCode + "' AND characterization='" + characterization + "' AND abortReason=''");
            string temporaryFlags = string.Empty;
            // With several matching rows, the last row's flag is used.
            foreach (DataRow dr in foundRow)
            {
                temporaryFlags = dr["codeTypeFlag"].ToString();
            }
            if (foundRow.Length != 0)
            {
                if (temporaryFlags.Equals("2") && !m_startElement)
                {
                    m_startElement = true;
                }
                else if (temporaryFlags.Equals("4"))
                {
                    m_endElement = true;
                }
                else if (temporaryFlags.Equals("1"))
                {
                    m_endElement = true;
                }
                return true;
            }
            else
            {
                foundRow = dataSetRules.Tables["ControlCode"].Select("mainCode='" + mainCode + "' AND characterization='" + characterization + "' AND abortReason='" + abortReason + "'");
                foreach (DataRow dr in foundRow)
                {
                    temporaryFlags = dr["codeTypeFlag"].ToString();
                }
                if (foundRow.Length != 0)
                {
                    if (temporaryFlags == codeType && !m_startElement)
                    {
                        m_startElement = true;
                    }
                    else if (temporaryFlags == codeType)
                    {
                        m_endElement = true;
                    }
                    else if (temporaryFlags == codeType)
                    {
                        m_endElement = true;
                    }
                    return true;
                }
                else
                {
                    // The main code exists with another characterization. This message is recorded
                    // and overwrites an earlier one for the same inspection.
                    DataRow[] defFoundRow = dataSetRules.Tables["ControlCode"].Select("mainCode='" + mainCode + "' AND characterization <>'" + characterization + "'");
                    if (defFoundRow.Length != 0)
                    {
                        m_errorMessages = string.Format("Characterization code is wrong {0} '{1}'", mainCode, characterization);
                    }

                    defFoundRow = dataSetRules.Tables["ControlCode"].Select("mainCode='" + mainCode + "' AND characterization ='" + characterization + "' AND abortReason <>'" + abortReason + "'");
                    // The abort-reason message is recorded only while no other message is held for
                    // this inspection.
                    if (m_errorMessages == String.Empty && defFoundRow.Length != 0)
                    {
                        m_errorMessages = string.Format("Abort reason code is wrong {0}{1} '{2}'", mainCode, characterization, abortReason);
                    }
                }
                return false;
            }
        }
    }
}
