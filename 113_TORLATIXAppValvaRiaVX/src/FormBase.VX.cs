/*
 * Generates an XML validation rule file from the current inspection's catalog and template, and
 * handles form activation, window titles, auto-scoring and automatic lateral creation for project
 * view forms. CreateRulesFromCatalog drives the export. It picks a free file name and groups
 * catalog parameters into mandatory and ranged groups. It then appends rules in order, through
 * CreateRulesFromCatalog_Template for inspection columns and through the
 * _ObservationMandatoryFields and _Ranges helpers for observation codes, each reopening the same
 * file in append mode. Once all rules are written, the file is wrapped in a wcvalidation root and
 * re-serialized. ActivateThisForm makes a form the shared FormBase.ActiveForm, swaps dock panels
 * and refreshes grids while the main form's FormSwitchInProgress flag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Tech;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Forms.Reporting;
using TORLATIX.ValvaRia.Forms.Reporting.Templates;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.SDK;
using TORLATIX.ValvaRia.SDK.Grid.ValvaRia;
using TORLATIX.ValvaRia.Standards;
using Catalog = TORLATIX.ValvaRia.Standards.Catalog;
using Param = TORLATIX.ValvaRia.Standards.Param;
using TORLATIX.ValvaRia.Standards.Commands;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.UI.Basic;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.UI.Report;
using Infragistics.Win.UltraWinDock;
using TORLATIX.ValvaRia.VX.UI.ProjectView.GIS_Snapshot;
using TORLATIX.ValvaRia.UI.Grid;
using TORLATIX.ValvaRia.GuardReport.LOGIC;


namespace TORLATIX.App.ValvaRia.VX
{
    using TORLATIX.App.ValvaRia.VX.LOGIC;
    using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
    using TORLATIX.Core.Configuration;
    using TORLATIX.ValvaRia.CommonBase.Extensions;
    using TORLATIX.ValvaRia.LOGIC.GIS_Snapshot;
    using TORLATIX.ValvaRia.Reporting.UI;
    using TORLATIX.ValvaRia.UISharedResources.Toolbox;
    using TORLATIX.ValvaRia.VX.UI.ProjectView.Observations;
    using System.IO;
    using System.Xml;

    public abstract partial class FormBase : IFormBase
    {
        /// <summary>
        /// Builds the validation file for the current inspection and returns its full path. The
        /// inspection must be a NODINSP on a NodeForm and a SECINSP on any other form, and its
        /// catalog reference must have a value that is already in CatalogHelper.LoadedCatalogs;
        /// otherwise the cast, the .Value access or the dictionary lookup throws. Template column
        /// rules get ids from 1001 and observation rules get ids from 5001.
        /// </summary>
        internal string CreateRulesFromCatalog()
        {
            #region define local variables
            string outputFile = "";
            bool isNode = false;
            Guid catalogID = Guid.Empty;

            CatalogHelper catalog;
            Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>> mandatoryCols;
            Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>> rangedCols;
            #endregion

            // The form type decides both the inspection cast here and which template view (NODE or
            // LINE) supplies columns further down.
            if (this is NodeForm)
            {
                isNode = true;
                catalogID = ((NODINSP)CurrentInspection).INS_Catalog_REF.Value;
            }
            else
            {
                isNode = false;
                catalogID = ((SECINSP)CurrentInspection).INS_Catalog_REF.Value;
            }

            catalog = CatalogHelper.LoadedCatalogs[catalogID];

            // The base name joins the catalog's base type, custom type, country, language and
            // object type with underscores, e.g. Validation_A_B_C_D_E for values A to E.
            outputFile = String.Format("Validation_{0}_{1}_{2}_{3}_{4}", catalog.Catalog.BaseType,
                                                                            catalog.Catalog.CustomType,
                                                                            catalog.Catalog.Country,
                                                                            catalog.Catalog.Language,
                                                                            catalog.Catalog.ObjectType);

            // The path has no extension yet, so a numeric suffix can still be inserted before
            // .xml.
            outputFile = Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, @"Common\DataValidator",
                                      outputFile);

            //make fileName unique
            if (!File.Exists(outputFile + ".xml"))
            {
                outputFile += ".xml";
            }
            else
            {
                // Suffixes _1 to _99 are tried in order and the first free name wins. For example,
                // with Validation_X.xml and Validation_X_1.xml already present, the result is
                // Validation_X_2.xml.
                for (int i = 1; i < 100; i++)
                {
                    string newFileName = String.Format("{0}_{1}.xml", outputFile, i);
                    if (!File.Exists(newFileName))
                    {
                        outputFile = newFileName;
                        break;
                    }
                }
            }

            // Both maps group opcodes under the key GetOrCreate returns for a parameter. Opcodes
            // sharing a key end up in one list and later produce a single rule that lists all
            // their codes.
            mandatoryCols = new Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>>();
            rangedCols = new Dictionary<OpCodeParamRange, List<CatalogHelper.OpCode>>();

            foreach (CatalogHelper.OpCode opc in catalog.OpCodes)
            {
                foreach (Param param in opc.Parameters)
                {
                    // Only parameters with both bounds above zero get a range rule, so one with
                    // RangeFrom 0 and RangeTo 12 is skipped here. A parameter can be both ranged
                    // and mandatory, and it then lands in both maps.
                    if (param.RangeFrom > 0 && param.RangeTo > 0)
                    {
                        OpCodeParamRange key = OpCodeParamRange.GetOrCreate(param);
                        if (!rangedCols.ContainsKey(key))
                        {
                            rangedCols.Add(key, new List<CatalogHelper.OpCode>());
                        }

                        rangedCols[key].Add(opc);
                    }

                    if (param.Mandatory)
                    {
                        OpCodeParamRange key = OpCodeParamRange.GetOrCreate(param);
                        if (!mandatoryCols.ContainsKey(key))
                        {
                            mandatoryCols.Add(key, new List<CatalogHelper.OpCode>());
                        }

                        mandatoryCols[key].Add(opc);
                    }
                }
            }

            // The template helper increments before writing each rule, so the first template rule
            // gets id 1001, and the value it returns carries the count on to the next column.
            int ruleId = 1000;

            using (var outputWriter = new StreamWriter(outputFile, append: true))
            {
                // Opens the outer rules element, which stays open until the end of the method.
                // Both branches yield the same placeholder text, because in the interpolated
                // verbatim string {{ and }} become literal braces and a doubled quote becomes one
                // quote. The quoted slashes in MM'/'dd'/'yyyy keep a literal slash instead of the
                // culture's date separator.
                if (isNode)
                    outputWriter.WriteLine("<rules infoexpr=\"Node #{OBJ_SortOrder}, date {INS_StartDate:MM'/'dd'/'yyyy}\">");
                else
                    outputWriter.WriteLine($@"<rules infoexpr=""Section #{{OBJ_SortOrder}}, date {{INS_StartDate:MM'/'dd'/'yyyy}}"">");
            }


            // Columns come only from the template view named NODE for node forms or LINE
            // otherwise, each converted to a USRCOL against the current template.
            foreach (USRCOL tplCol in CurrentTemplate.Views.Where(v => (isNode && v.Name == "NODE") || (!isNode && v.Name == "LINE")).SelectMany(v => v.Columns).Select(tplCol => tplCol.ToUserColumn(CurrentTemplate)))
            {
                // Bound columns whose names contain INS_Operator_REF, POINT_ or INS_InspectionDir
                // get no rule at all.
                if (!tplCol.COL_Bound_Column.Contains("INS_Operator_REF") && 
                    !tplCol.COL_Bound_Column.Contains("POINT_") &&
                    !tplCol.COL_Bound_Column.Contains("INS_InspectionDir"))
                {               
                    ruleId = CreateRulesFromCatalog_Template(tplCol, ruleId, outputFile);
                }
            }

            // Observation rules restart from 5000 whatever number the template rules reached, so
            // their ids begin at 5001.
            ruleId = 5000;

            using (var outputWriter = new StreamWriter(outputFile, append: true))
            {
                // Opens a nested rules element for observation rules; it is closed just before the
                // outer one.
                outputWriter.WriteLine("  <rules infoexpr=\"Condition #{OBS_SortOrder} at {OBS_Distance:#,##0.00}, Code '{OBS_OpCode}'\">");
            }

            // Mandatory rules are written before range rules and share one counter. With two
            // mandatory groups and one ranged group, the ids are 5001, 5002 and 5003. An id is
            // consumed even when the helper writes nothing for an unmapped column.
            foreach (KeyValuePair<OpCodeParamRange, List<CatalogHelper.OpCode>> opCode in mandatoryCols)
            {
                ruleId++;
                CreateRulesFromCatalog_ObservationMandatoryFields(ruleId, opCode.Key.TheParam.Column_ID, opCode.Value, String.Join(",", opCode.Value.Select(c => c.Code)), outputFile);
            }

            foreach (KeyValuePair<OpCodeParamRange, List<CatalogHelper.OpCode>> opCode in rangedCols)
            {
                ruleId++;
                CreateRulesFromCatalog_Ranges(ruleId, opCode.Key.TheParam.Column_ID, opCode.Key.TheParam, opCode.Value, outputFile);
            }

            // closing rules tag
            using (var outputWriter = new StreamWriter(outputFile, append: true))
            {
                outputWriter.WriteLine("  </rules>");
                outputWriter.WriteLine("</rules>");
            }

            //add intro line (with settings) as first line & remove xml header
            File.Move(outputFile, outputFile + ".$$$");

            // The finished rule file is renamed to a .$$$ temporary name and copied back under the
            // final name behind the header block. File.Move throws if a file with the .$$$ name
            // already exists, so the temporary name must be free at both renames.
            using (StreamReader input = new StreamReader(outputFile + ".$$$"))
            using (StreamWriter final = new StreamWriter(outputFile))
            {
                final.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8"" standalone=""yes""?>");
                final.WriteLine("<wcvalidation>");
                final.WriteLine("  <settings>");
                final.WriteLine("    <version>1.0</version>");
                final.WriteLine("  </settings>");

                while (!input.EndOfStream)
                {
                    string line = input.ReadLine();
                    // Each per-rule save can start with a declaration line. Skipping every line
                    // that starts with <?xml leaves only the declaration written at the top.
                    if (!line.StartsWith("<?xml"))
                    {
                        final.WriteLine(line);
                    }
                }

                // The root is closed after all copied lines, so both rules elements end up as its
                // children after settings.
                final.WriteLine("</wcvalidation>");
            }

            // The intermediate copy is removed, and the assembled file is renamed again so it can
            // be loaded and saved back under the final name.
            File.Delete(outputFile + ".$$$");
            File.Move(outputFile, outputFile + ".$$$");

            // Loading parses the whole file, so malformed rule text makes Load throw, leaving only
            // the .$$$ file on disk. Saving it back rewrites the markup in XmlDocument's own
            // formatting.
            System.Xml.XmlDocument tempDoc = new System.Xml.XmlDocument();
            tempDoc.Load(outputFile + ".$$$");
            tempDoc.Save(outputFile);

            File.Delete(outputFile + ".$$$");

            return outputFile;
        }

        /// <summary>
        /// Appends at most one rule for a template column and returns the last id used; a column
        /// that needs no rule returns ruleId unchanged. The rule kind is chosen in this order:
        /// mandatory first, then a list of standard values, then a numeric range.
        /// </summary>
        private int CreateRulesFromCatalog_Template(USRCOL tplCol, int ruleId, string outputFile)
        {
            //standard values contained in LCExtended
            List<string> standardValues = new List<string>();
            // Standard values are collected only for columns whose data source contains LC_ and
            // whose template value list exists. Each item contributes its data value, or its
            // display text when the data value is null, and empty strings are skipped. Two items
            // with data values A and B give the list A,B.
            if (tplCol.COL_DataSource != null && tplCol.COL_DataSource.Contains("LC_"))
            {
                var valueList = CurrentTemplate.GetValueListForUSRCOL(tplCol);
                if (valueList != null)
                {
                    foreach (var item in valueList.ValueListItems)
                    {
                        string stdValue = item.DataValue == null ? item.DisplayText : item.DataValue.ToString();
                        if (!String.IsNullOrEmpty(stdValue))
                        {
                            standardValues.Add(stdValue);
                        }
                    }
                }
            }
            // The writer appends to the file the caller has already started. Each XmlDocument
            // below holds a single rule element as its root.
            using (StreamWriter outputWriter = new StreamWriter(outputFile, append: true))
            {
                //required col & range
                if (tplCol.COL_Mandatory == true)
                {
                    //required rule
                    ruleId++;
                    // A mandatory column always gets a negated Empty check, so an empty value
                    // fails it. When a value list exists, an In check is added and takes
                    // precedence over any range.
                    XmlDocument docRequired = new XmlDocument();
                    XmlElement rule = docRequired.CreateElement("rule");
                    rule.SetAttribute("id", ruleId.ToString());
                    rule.SetAttribute("description", "Check required field '" + tplCol.COL_Caption + "' (VX." + tplCol.COL_Bound_Column + ") Auto-Generated");

                    XmlElement requiredCheck = docRequired.CreateElement("check");
                    requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                    requiredCheck.SetAttribute("negate", "True");
                    requiredCheck.SetAttribute("compare", "Empty");
                    rule.AppendChild(requiredCheck);

                    if (standardValues.Count > 0)
                    {
                        requiredCheck = docRequired.CreateElement("check");
                        requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                        requiredCheck.SetAttribute("compare", "In");
                        requiredCheck.SetAttribute("value", String.Join(",", standardValues));
                        rule.AppendChild(requiredCheck);
                    }
                    else if (tplCol.COL_RangeFrom != null && tplCol.COL_RangeTo != null && !tplCol.COL_Bound_Column.ToUpperInvariant().Contains("DATE"))
                    {
                        // The range check needs both bounds and is left out for any bound column
                        // whose name contains DATE in any letter case, such as INS_StartDate. The
                        // steps attribute is added only for a positive step count.
                        requiredCheck = docRequired.CreateElement("check");
                        requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                        requiredCheck.SetAttribute("compare", "Range");
                        requiredCheck.SetAttribute("from", tplCol.COL_RangeFrom.ToString());
                        requiredCheck.SetAttribute("to", tplCol.COL_RangeTo.ToString());
                        if (tplCol.COL_Steps != null && tplCol.COL_Steps > 0)
                        {
                            requiredCheck.SetAttribute("steps", tplCol.COL_Steps.ToString());
                        }
                        rule.AppendChild(requiredCheck);
                    }

                    XmlElement fail = docRequired.CreateElement("fail");
                    fail.SetAttribute("level", "error");
                    fail.InnerText = "Field " + tplCol.COL_Caption + " is required or value isn't valid";
                    rule.AppendChild(fail);

                    docRequired.AppendChild(rule);

                    // Save writes the rule to the shared writer, and WriteLine puts the next rule
                    // on a new line.
                    docRequired.Save(outputWriter);
                    outputWriter.WriteLine();
                }
                else if (standardValues.Count > 0)
                {
                    //only standard val rule
                    ruleId++;
                    // Optional column with a value list. Here the not-empty test is written as a
                    // condition element, whereas the mandatory branch writes it as a check, and
                    // the following In check holds the allowed values.
                    XmlDocument docRequired = new XmlDocument();
                    XmlElement rule = docRequired.CreateElement("rule");
                    rule.SetAttribute("id", ruleId.ToString());
                    rule.SetAttribute("description", "Check value of field '" + tplCol.COL_Caption + "' (VX." + tplCol.COL_Bound_Column + ") Auto-Generated");

                    XmlElement requiredCheck = docRequired.CreateElement("condition");
                    requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                    requiredCheck.SetAttribute("negate", "True");
                    requiredCheck.SetAttribute("compare", "Empty");
                    rule.AppendChild(requiredCheck);

                    if (standardValues.Count > 0)
                    {
                        requiredCheck = docRequired.CreateElement("check");
                        requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                        requiredCheck.SetAttribute("compare", "In");
                        requiredCheck.SetAttribute("value", String.Join(",", standardValues));
                        rule.AppendChild(requiredCheck);
                    }

                    XmlElement fail = docRequired.CreateElement("fail");
                    fail.SetAttribute("level", "error");
                    fail.InnerText = "Value of field " + tplCol.COL_Caption + " isn't valid";
                    rule.AppendChild(fail);

                    docRequired.AppendChild(rule);

                    docRequired.Save(outputWriter);
                    outputWriter.WriteLine();
                }
                else if (tplCol.COL_RangeFrom != null && tplCol.COL_RangeTo != null && !tplCol.COL_Bound_Column.ToUpperInvariant().Contains("DATE"))
                {
                    //only range rule
                    ruleId++;
                    // Optional column with both range bounds, no value list and no DATE in its
                    // bound name. It gets the same not-empty condition followed by a Range check.
                    XmlDocument docRange = new XmlDocument();
                    XmlElement rule = docRange.CreateElement("rule");
                    rule.SetAttribute("id", ruleId.ToString());
                    rule.SetAttribute("description", "Check value of field '" + tplCol.COL_Caption + "' (VX." + tplCol.COL_Bound_Column + ") Auto-Generated");

                    XmlElement requiredCheck = docRange.CreateElement("condition");
                    requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                    requiredCheck.SetAttribute("negate", "True");
                    requiredCheck.SetAttribute("compare", "Empty");
                    rule.AppendChild(requiredCheck);

                    requiredCheck = docRange.CreateElement("check");
                    requiredCheck.SetAttribute("field", tplCol.COL_Bound_Column);
                    requiredCheck.SetAttribute("compare", "Range");
                    requiredCheck.SetAttribute("from", tplCol.COL_RangeFrom.ToString());
                    requiredCheck.SetAttribute("to", tplCol.COL_RangeTo.ToString());
                    if (tplCol.COL_Steps != null && tplCol.COL_Steps > 0)
                    {
                        requiredCheck.SetAttribute("steps", tplCol.COL_Steps.ToString());
                    }
                    rule.AppendChild(requiredCheck);

                    XmlElement fail = docRange.CreateElement("fail");
                    fail.SetAttribute("level", "error");
                    fail.InnerText = "Value of field " + tplCol.COL_Caption + " isn't within allowed range";
                    rule.AppendChild(fail);

                    docRange.AppendChild(rule);

                    docRange.Save(outputWriter);
                    outputWriter.WriteLine();
                }
            }
            return ruleId;
        }


        /// <summary>
        /// Hands this form, the layout profile and the form's grid container to the shared
        /// column-settings routine; derived forms can override it.
        /// </summary>
        internal virtual void SetColumnSettings(LayoutProfile profile)
        {
            Super.SetColumnSettings(this, profile, this.GetGridContainer());
        }

        /// <summary>
        /// Appends one range rule for an observation column shared by a group of opcodes. The first
        /// condition restricts the rule to observations whose OBS_OpCode is among the group's
        /// codes, and the second requires a non-empty field value. The check then compares that
        /// value with the parameter's RangeFrom and RangeTo.
        /// </summary>
        private void CreateRulesFromCatalog_Ranges(int ruleId, string columnId, Param columnIdParam, List<CatalogHelper.OpCode> opCodes, string outputFile)
        {
            string testCodes = string.Join(",", opCodes.Select(t => t.Code));
            // The unit is appended to the caption when one is set; caption Diameter with unit mm
            // gives Diameter in mm, which is used in both the description and the fail text.
            string testCases = columnIdParam.Caption;
            if (columnIdParam.Unit != null && columnIdParam.Unit != "")
            {
                testCases = testCases + " in " + columnIdParam.Unit;
            }

            XmlDocument doc = new XmlDocument();
            XmlElement rule = doc.CreateElement("rule");
            rule.SetAttribute("id", ruleId.ToString());
            rule.SetAttribute("description", "Check value range of field '" + testCases + "' (VX." + columnId + ") Auto-Generated");

            XmlElement condition = doc.CreateElement("condition");
            condition.SetAttribute("field", "OBS_OpCode");
            condition.SetAttribute("compare", "In");
            condition.SetAttribute("value", testCodes);

            XmlElement condition2 = doc.CreateElement("condition");
            XmlElement check = doc.CreateElement("check");
            XmlElement fail = doc.CreateElement("fail");


            // Maps the catalog column id to the observation field, using the same field name for
            // the non-empty condition and the range check. The ten column ids listed here match
            // the ten in the mandatory-field helper.
            switch (columnId)
            {
                case "COL_ID_CLK1":
                    condition2.SetAttribute("field", "OBS_ClockPos1");
                    check.SetAttribute("field", "OBS_ClockPos1");
                    break;
                case "COL_ID_CLK2":
                    condition2.SetAttribute("field", "OBS_ClockPos2");
                    check.SetAttribute("field", "OBS_ClockPos2");
                    break;
                case "COL_ID_QUANT1":
                    condition2.SetAttribute("field", "OBS_Q1_Value");
                    check.SetAttribute("field", "OBS_Q1_Value");
                    break;
                case "COL_ID_QUANT2":
                    condition2.SetAttribute("field", "OBS_Q2_Value");
                    check.SetAttribute("field", "OBS_Q2_Value");
                    break;
                case "COL_ID_QUANT3":
                    condition2.SetAttribute("field", "OBS_Q3_Value");
                    check.SetAttribute("field", "OBS_Q3_Value");
                    break;
                case "COL_ID_OTHER1":
                    condition2.SetAttribute("field", "OBS_O1_Value");
                    check.SetAttribute("field", "OBS_O1_Value");
                    break;
                case "COL_ID_OTHER2":
                    condition2.SetAttribute("field", "OBS_O2_Value");
                    check.SetAttribute("field", "OBS_O2_Value");
                    break;
                case "COL_ID_OTHER3":
                    condition2.SetAttribute("field", "OBS_O3_Value");
                    check.SetAttribute("field", "OBS_O3_Value");
                    break;
                case "COL_ID_REMARKS":
                    condition2.SetAttribute("field", "OBS_Memo");
                    check.SetAttribute("field", "OBS_Memo");
                    break;
                case "COL_ID_ENTRY":
                    condition2.SetAttribute("field", "OBS_Entry_REF");
                    check.SetAttribute("field", "OBS_Entry_REF");
                    break;
            }

            condition2.SetAttribute("negate", "True");
            condition2.SetAttribute("compare", "Empty");

            check.SetAttribute("compare", "Range");
            check.SetAttribute("from", columnIdParam.RangeFrom.ToString());
            check.SetAttribute("to", columnIdParam.RangeTo.ToString());
            if (columnIdParam.Steps > 0)
            {
                check.SetAttribute("steps", columnIdParam.Steps.ToString());
            }


            fail.SetAttribute("level", "error");
            fail.InnerText = "Value of " + testCases + " isn't within allowed range";

            rule.AppendChild(condition);
            rule.AppendChild(condition2);
            rule.AppendChild(check);
            rule.AppendChild(fail);

            doc.AppendChild(rule);

            // The file is reopened in append mode for this one rule and closed right after, so the
            // next writer starts at its end.
            StreamWriter outputWriter = new StreamWriter(outputFile, append: true);
            doc.Save(outputWriter);
            outputWriter.WriteLine();
            outputWriter.Close();
            outputWriter.Dispose();
            outputWriter = null;
        }

        /// <summary>
        /// Appends a rule requiring a non-empty observation field for the given opcodes. The
        /// parameter is looked up by column id among the first opcode's parameters. The list always
        /// has at least one element, because the caller creates a list only when it is about to add
        /// an opcode to it. opCodeList is the comma-joined code list the caller builds from the
        /// same opcodes.
        /// </summary>
        private void CreateRulesFromCatalog_ObservationMandatoryFields(int ruleId, string columnId, List<CatalogHelper.OpCode> opCodes, string opCodeList, string outputFile)
        {
            Param columnIdParam = null;
            foreach (Param param in opCodes[0].Parameters)
            {
                if (columnId == param.Column_ID)
                {
                    columnIdParam = param;
                    break;
                }
            }

            // Caption plus unit, e.g. Length in m, names the field in the description and yields
            // the fail text Length in m is required.
            string testCases = columnIdParam.Caption;
            if (columnIdParam.Unit != null && columnIdParam.Unit != "")
            {
                testCases = testCases + " in " + columnIdParam.Unit;
            }

            XmlDocument doc = new XmlDocument();
            XmlElement rule = doc.CreateElement("rule");
            rule.SetAttribute("id", ruleId.ToString());
            rule.SetAttribute("description", "Check required field '" + testCases + "' (VX." + columnId + ") Auto-Generated");

            XmlElement condition = doc.CreateElement("condition");
            condition.SetAttribute("field", "OBS_OpCode");
            condition.SetAttribute("compare", "In");
            condition.SetAttribute("value", opCodeList);

            XmlElement check = doc.CreateElement("check");

            XmlElement fail = doc.CreateElement("fail");

            // Column ids outside the ten mapped ones clear this flag. For those, the rule is built
            // but not written, and the id the caller spent on it leaves a gap in the numbering.
            bool isKnownCol = true;

            switch (columnId)
            {
                case "COL_ID_CLK1":
                    check.SetAttribute("field", "OBS_ClockPos1");
                    break;
                case "COL_ID_CLK2":
                    check.SetAttribute("field", "OBS_ClockPos2");
                    break;
                case "COL_ID_QUANT1":
                    check.SetAttribute("field", "OBS_Q1_Value");
                    break;
                case "COL_ID_QUANT2":
                    check.SetAttribute("field", "OBS_Q2_Value");
                    break;
                case "COL_ID_QUANT3":
                    check.SetAttribute("field", "OBS_Q3_Value");
                    break;
                case "COL_ID_OTHER1":
                    check.SetAttribute("field", "OBS_O1_Value");
                    break;
                case "COL_ID_OTHER2":
                    check.SetAttribute("field", "OBS_O2_Value");
                    break;
                case "COL_ID_OTHER3":
                    check.SetAttribute("field", "OBS_O3_Value");
                    break;
                case "COL_ID_REMARKS":
                    check.SetAttribute("field", "OBS_Memo");
                    break;
                case "COL_ID_ENTRY":
                    check.SetAttribute("field", "OBS_Entry_REF");
                    break;
                default:
                    isKnownCol = false;
                    break;
            }

            // A negated Empty check fails when the field is empty on an observation whose opcode
            // matches the condition.
            check.SetAttribute("negate", "True");
            check.SetAttribute("compare", "Empty");

            fail.SetAttribute("level", "error");
            fail.InnerText = testCases + " is required";

            rule.AppendChild(condition);
            rule.AppendChild(check);
            rule.AppendChild(fail);

            doc.AppendChild(rule);

            if (isKnownCol)
            {
                StreamWriter outputWriter = new StreamWriter(outputFile, append: true);
                doc.Save(outputWriter);
                outputWriter.WriteLine();
                outputWriter.Close();
                outputWriter.Dispose();
                outputWriter = null;
            }
        }

        /// <summary>
        /// Sets the main form's MDI child title from the current catalog, which may be absent, and
        /// the template name.
        /// </summary>
        public void UpdateWindowText()
        {
            string text = GetTemplateText(this.CurrentCatalog?.Catalog, this.CurrentTemplateName);
            Super.TheMainForm.MdiChildTitleChanged(text);
        }

        /// <summary>
        /// Formats the text as catalog/template. With no catalog, the catalog part is a dash, so
        /// template T gives -/T. Otherwise base type, custom type, language, country and object
        /// type are joined with underscores before the slash.
        /// </summary>
        protected string GetTemplateText(Catalog catalog, string templateName)
        {
            if (catalog == null)
            {
                return string.Format("{0}/{1}", "-", templateName);
            }

            return string.Format("{0}/{1}", string.Format("{0}_{1}_{2}_{3}_{4}", new object[]
            {
                catalog.BaseType,
                catalog.CustomType,
                catalog.Language,
                catalog.Country,
                catalog.ObjectType
            }), templateName);
        }


        /// <summary>
        /// Makes this form the active project form. FormSwitchInProgress is set for the whole
        /// switch and cleared both on the early return and at the end. A form without a project
        /// returns before ActiveForm changes.
        /// </summary>
        public void ActivateThisForm()
        {
            Super.TheMainForm.FormSwitchInProgress = true;

            FormBase lastActiveForm = FormBase.ActiveForm;

            if (this.m_WCProject == null)
            {
                Super.TheMainForm.FormSwitchInProgress = false;
                return;
            }

            // The uppercased subfolder name becomes the project's active object kind and is passed
            // further down to the OSD and the message broadcast.
            this.m_WCProject.ActiveSecLatNod = this.m_SubFolderNameForPictureAndVideo.ToUpperInvariant();

            if (lastActiveForm != null &&
                lastActiveForm != this)
            {
                // FormBase.ActiveForm has not been reassigned yet, so it still refers to the
                // previous form, whose dock panels are hidden here.
                if (lastActiveForm.DockManager != null && FormBase.ActiveForm.DockManager != null)
                {
                    FormBase.ActiveForm.DockManager.Visible = false;
                }

                //on switch from an WOF the opened documents have be closed. So to be more precise the "selected" check has to be removed
                //to guarantee an update in data 
                if (lastActiveForm is WorkOrdersForm)
                {
                    // Each of the section, LS and node forms that exists reloads its profile.
                    if (this.m_WCProject.SectionForm != null)
                    {
                        ((FormBase)this.m_WCProject.SectionForm).SetProfile();
                    }

                    if (this.m_WCProject.LSForm != null)
                    {
                        ((FormBase)this.m_WCProject.LSForm).SetProfile();
                    }

                    if (this.m_WCProject.NodeForm != null)
                    {
                        ((FormBase)this.m_WCProject.NodeForm).SetProfile();
                    }
                }
            }

            FormBase.ActiveForm = this;

            if (this.DockManager != null)
            {
                this.DockManager.Visible = true;
            }

            // The project bar OSD is refreshed only when both a main object and an inspection are
            // loaded.
            if (this.CurrentMainObject != null && this.CurrentInspection != null)
            {
                this.UpdateProjectBarOsd(null, null, null);
            }

            Super.SetOSDInspectionObject(this.m_WCProject.ActiveSecLatNod);
            Messaging.SpreadMessage(this, Messages.OldStyleMessage, this.m_WCProject.ActiveSecLatNod);

            if (this.WindowState != FormWindowState.Maximized) //refresh the graphics if not maximized
            {
                // Setting Normal before Maximized guarantees a real state change, including from
                // Minimized, which triggers the redraw.
                this.WindowState = FormWindowState.Normal;
                this.WindowState = FormWindowState.Maximized;
            }

            this.ActivatePhotoVideoPanel();
            this.Activate3DMeasurementPanel();
            // The OSD distance unit follows this form's template.
            Super.SetOSDDistanceUnit(m_CurrentTemplate.Unit());

            //reset cached values (e.g., OBS_Pos)
            foreach (var gc in this.m_GridContainers.Values)
            {
                gc.ResetCachedValues();
            }

            // Focus goes to the main object's grid container, or to the first registered container
            // when there is none. Its dock pane is activated only when the dock manager exists and
            // knows the control.
            var gridcontainer = GetMainObjectGridContainer();

            if (gridcontainer == null && this.m_GridContainers.Count > 0)
            {
                gridcontainer = this.m_GridContainers.First().Value;
            }

            if (gridcontainer != null)
            {
                this.m_DockManager?.PaneFromControl(gridcontainer)?.Activate();
                gridcontainer.Focus();
            }

            // The title is refreshed last, just before the switch flag is cleared.
            this.UpdateWindowText();

            Super.TheMainForm.FormSwitchInProgress = false;
        }

        private void FormBase_Activated(object sender, EventArgs e) 
        {
        }

        private void FormBase_Deactivate(object sender, EventArgs e)
        {
        }

        private void FormBase_Load(object sender, EventArgs e)
        {
            SetFonts();
        }

        /// <summary>
        /// Forms without a scoring grid keep this null, and DoAutoScoring then skips the grid
        /// refresh.
        /// </summary>
        public virtual VX.UI.ProjectView.ScoringControl ScoringGrid => null;

        /// <summary>
        /// Scores the inspection, then resets the observations control and reloads the scoring
        /// grid. Each of these runs only when present, so the call also works on forms that lack
        /// them.
        /// </summary>
        public void DoAutoScoring(IObjectInspection inspection)
        {
            TORLATIX.ValvaRia.LOGIC.AutoScoringCommon.DoAutoScoring(inspection, true);
            this.observationsControl?.ResetControl();
            this.ScoringGrid?.RefreshData(true);
        }

        /// <summary>
        /// Creates laterals for the current section inspection when observations still need them;
        /// node forms return at once. With confirmAutoAdd false, the laterals are created without
        /// asking. With ignoreNoneMessage false, a notice is shown when nothing is missing.
        /// </summary>
        public void AutoLaterals(bool confirmAutoAdd = true, bool ignoreNoneMessage = true)
        {
            if (this is NodeForm) return;

            var currentInspection = ((ISectionObjectModel)this.Model).CurrentSecInsp;

            string question = Translation.Msg(CLASS_NAME, "Messaging_NewMessage_AutoCreateLaterals", "Do you want to create the laterals automatically?");

            if (InspectionHasMissingLaterals(currentInspection))
            {
                if (!confirmAutoAdd || VXMessageBox.Show(question, TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The active form's section key is captured before creation so that section
                    // can be reselected afterwards. It stays null when the current main object is
                    // not a SECTION.
                    Guid? newSectionPk = (TORLATIX.ValvaRia.WCProject.CurrentProject.GetActiveForm()?.CurrentMainObject as SECTION)?.OBJ_PK;

                    TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.ExecuteAction(
                        context =>
                        {
                            // Creation and key-length validation run inside the same ExecuteAction
                            // callback and share its context.
                            var sections = AutoCreateLateralsService.AutoCreateLateralsOnInspection(
                               context,
                               TORLATIX.ValvaRia.WCProject.CurrentProject.ThisProject,
                               TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase,
                               currentInspection);
                            ValidateLengthsOfKeysOfGeneratedItems(context, sections);
                        });

                    if (newSectionPk.HasValue)
                    {
                        // Reselects the section in the grid and raises SectionSelected with a null
                        // sender, but only when a section key was captured.
                        GridSelectionHelper.SelectSection(newSectionPk.Value);
                        SectionSelected?.Invoke(null, newSectionPk.Value);
                    }
                }
            }
            else if (!ignoreNoneMessage)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "AutoLaterals_NoLaterals", "No observations found where new laterals have to be assigned"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
