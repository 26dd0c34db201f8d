/*
 * Validates imported data in one of two ways and collects every finding as a row in one shared
 * error DataTable, which is handed back on the ValidateMessage. For an .xsd schema, each listed
 * import file goes through the API's schema validator, and each of its errors and warnings becomes
 * a row. For an .xml schema, the rule file and the data are loaded into DataSets, and the tables
 * are walked from the top level down. The walk recurses into child tables filtered by the parent
 * row's id, checks each element definition of every row, then applies table-level rules such as
 * start/end codes and continuous defects. The fields m_dtValidationErrors, m_errors and m_unit
 * change along the way, and a separate log file can be written from the sorted error rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.ValvaRia.CommonBase;
using System.Windows.Forms;
using TORLATIX.ValvaRia.DataExchange.BLL;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Model;
using ValvaRia.API.Validations.Schema;
using ConfigInfo = TORLATIX.ValvaRia.Database.Model.ConfigInfo;
using FileName = TORLATIX.ValvaRia.Database.Model.FileName;
using APIAccess = TORLATIX.ValvaRia.DataExchange.Base.APIAccess;


namespace TORLATIX.ValvaRia.DataExchange.BLL
{
    /// <summary>
    /// Functionality to validate imported data
    /// </summary>
    public class Validation
    {
        /// <summary>
        /// Scope key passed to every Core.Translation.Txt call in this class, so all message
        /// lookups share one namespace of text ids.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.BLL.Validation";
        #region Private fields

        /// <summary>
        /// Reset to empty at the start of each XSD run and copied to validMessage.ValidationError
        /// at its end.
        /// </summary>
        private string m_validationErrors = string.Empty;
        /// <summary>
        /// Shared result table: CompareAgainstXsdSchema and CompareAgainstXml each replace it with
        /// a fresh CreateErrorList table. Every checker appends to it through WriteErrorToDataTable
        /// or directly. WriteErrorLog swaps it for a sorted copy before Compare returns it.
        /// </summary>
        private DataTable m_dtValidationErrors;
        /// <summary>
        /// Per-run count of reported schema issues, reset by both compare paths. The event handler
        /// uses it as the Nr value; the XSD loop only increments it.
        /// </summary>
        private int m_errorCounter;
        /// <summary>
        /// Running number for rows written on the XML path. It is pre-incremented for each row and
        /// never reset here, so numbering continues across calls on the same instance.
        /// </summary>
        private int m_errors;
        /// <summary>
        /// Scratch holder for the message of the error being written in ValidateDataTable; its
        /// value is not read after the row is added.
        /// </summary>
        private string m_message;
        /// <summary>
        /// Unit flag kept as text: "true" selects the feet label and the 3-unit minimum length
        /// check for continuous defects, and any other value selects meters. ValidateDataTable
        /// overwrites it for each row from the table's unit field, so rule checks run later see
        /// whatever the last validated row left.
        /// </summary>
        private string m_unit = "true";

        /// <summary>
        /// Translated labels are resolved once per instance. They are used as the Type column text
        /// and to build readable location strings such as "&lt;inspection label&gt; 12,
        /// &lt;condition label&gt; 3".
        /// </summary>
        private readonly string m_error = Core.Translation.Txt(CLASS_NAME, "ValidTxtError", "Error");
        private readonly string m_warning = Core.Translation.Txt(CLASS_NAME, "ValidTxtWarning", "Warning");
        private readonly string m_inspection = Core.Translation.Txt(CLASS_NAME, "ValidTxtInspection", "Inspection");
        private readonly string m_condition = Core.Translation.Txt(CLASS_NAME, "ValidTxtCondition", "Condition");
        private readonly string m_pacpInspection = Core.Translation.Txt(CLASS_NAME, "ValidTxtPacpInspection", "PACP_Inspection");
        private readonly string m_pacpCondition = Core.Translation.Txt(CLASS_NAME, "ValidTxtPacpCondition", "PACP_Condition");
        private readonly string m_lacpInspection = Core.Translation.Txt(CLASS_NAME, "ValidTxtLacpInspection", "LACP_Inspection");
        private readonly string m_lacpCondition = Core.Translation.Txt(CLASS_NAME, "ValidTxtLacpCondition", "LACP_Condition");
        private readonly string m_macpInspection = Core.Translation.Txt(CLASS_NAME, "ValidTxtMacpInspection", "MACP_Inspection");
        private readonly string m_macpCondition = Core.Translation.Txt(CLASS_NAME, "ValidTxtMacpCondition", "MACP_Condition");
        private readonly string m_macpConnections = Core.Translation.Txt(CLASS_NAME, "ValidTxtMacpConnections", "MACP_Connections");
        /// <summary>
        /// Unit suffixes appended to distances in messages and location text, chosen by m_unit.
        /// </summary>
        private readonly string m_unitMeter = Core.Translation.Txt(CLASS_NAME, "ValidTxtMeter", "m");
        private readonly string m_unitFeet = Core.Translation.Txt(CLASS_NAME, "ValidTxtFeet", "ft");

        #endregion

        #region Methods

        /// <summary>
        /// Prefix of FileName.SchemaType values for which SkipValidation returns true, so no
        /// validation runs for them.
        /// </summary>
        private const string MIRACULIX_SCHEMA = "Miraculix";
        /// <summary>
        /// Only the file extension decides; any path ending in .xsd, compared through
        /// EqualsCaseLess, selects the API schema validator path in Compare.
        /// </summary>
        public static bool IsXsdSchemaValidation(string schemaFilename)
        {
            return (Path.GetExtension(schemaFilename).EqualsCaseLess(".xsd"));
        }

        /// <summary>
        /// Holds one entry per file for which TryValidate returned true in the latest XSD run. It
        /// is replaced by a new list on each such run, and it stays null until the first one.
        /// </summary>
        public List<SchemaValidationResult> SchemaValidationResults { get; private set; }

        /// <summary>
        /// compare data
        /// </summary>
        /// <param name="file">schema file plus import file list</param>
        /// <param name="validMessage">Validation message</param>
        /// <param name="separteLog">separteLog</param>
        public void Compare(FileName file, ValidateMessage validMessage, bool separteLog)
        {
            // Skipped files get an empty error table, so callers always receive a table with the
            // expected columns, and no log is written.
            if (SkipValidation(file))
            {
                validMessage.DtValidationErrors = CreateErrorList();
                return;
            }

            // The schema file extension picks the engine: .xsd goes to the API validator, .xml
            // goes to the DataSet-based rule walk, and any other extension runs neither.
            if (IsXsdSchemaValidation(file.SchemaFilename))
            {
                CompareAgainstXsdSchema(file, validMessage);
            }
            else if (Path.GetExtension(file.SchemaFilename).EqualsCaseLess(".xml"))
            {
                CompareAgainstXml(file);
            }

            // A separate log is written only when rows exist and the caller asked for it.
            // WriteErrorLog also replaces m_dtValidationErrors with its sorted copy before the
            // assignment below.
            if (m_dtValidationErrors.Rows.Count > 0 && separteLog.Equals(true))
            {
                WriteErrorLog(file);
            }

            // Overwrites the table that CompareAgainstXsdSchema already assigned, so that the
            // sorted table from WriteErrorLog is the one returned.
            validMessage.DtValidationErrors = m_dtValidationErrors;
        }

        /// <summary>
        /// compare data
        /// </summary>
        /// <param name="file">schema file plus import file list</param>
        /// <param name="fileToValidate">import file name</param>
        /// <param name="validMessage">Validation message</param>
        public void Compare(FileName file, string fileToValidate, ValidateMessage validMessage)
        {
            // This overload always takes the XSD path with the given file as fallback. It checks
            // neither SkipValidation nor the extension, and writes no log.
            CompareAgainstXsdSchema(file, fileToValidate, validMessage);
            validMessage.DtValidationErrors = m_dtValidationErrors;
        }

        private bool SkipValidation(FileName file)
        {
            // the validation against the Miraculix schema will not work because this is a file of files
            // the files in this header will have to be extracted and validated
            // Validation is further skipped now to avoid problems
            if (file.SchemaType.StartsWith(MIRACULIX_SCHEMA)) return true;

            return false;
        }

        private void CompareAgainstXsdSchema(FileName file, ValidateMessage validMessage)
        {
            // TmpDataFilename is used only when the FileName has no ImportFileList.
            CompareAgainstXsdSchema(file, file.TmpDataFilename, validMessage);
        }
        
        private void CompareAgainstXsdSchema(FileName file, string fileToValidate, ValidateMessage validMessage)
        {
            // Results, counters and the error table are reset first so rows from an earlier run
            // never leak into this one.
            SchemaValidationResults = new List<SchemaValidationResult>();

            m_errorCounter = 0;
            m_validationErrors = string.Empty;
            var dtValidationErrors = CreateErrorList();
            m_dtValidationErrors = dtValidationErrors;

            // When the API returns no validator, the loop is skipped and the caller gets an empty
            // error table with no rows.
            var schemaValidator = APIAccess.APIXmlValidation.GetSchemaValidator<SchemaValidator>(file.SchemaFilename);
            SchemaValidationResult result;

            if (schemaValidator != null)
            {
                // Stored on the FileName so the caller can reach the validator used for this run.
                file.SchemaValidator = schemaValidator;

                // Ignore errors for columns with boolean data type
                schemaValidator.IgnoreFailure(reader => !reader.HasValue && reader.SchemaInfo.SchemaElement != null && reader.SchemaInfo.SchemaElement.IsNillable);
                // These two filters mirror ValidationEventHandler. The first skips empty elements
                // whose schema element is nillable, and this one skips empty values whose type
                // name is Boolean, so blank optional flags are not reported.
                schemaValidator.IgnoreFailure(reader => !reader.HasValue && ((XmlReader)reader.SchemaInfo).ValueType.Name == "Boolean");


                // ImportFileList is a DataTable whose "fileName" column lists the files to check;
                // without it, the single fileToValidate is used.
                var filesToValidate = file?.ImportFileList?.AsEnumerable().Select(t => Convert.ToString(t["fileName"])).ToList() ??
                                      new List<string> {fileToValidate};

                foreach (var s in filesToValidate)
                {
                    // A file for which TryValidate returns false adds neither a result nor any
                    // rows; processing goes on with the next file.
                    if (APIAccess.APIXmlValidation.TryValidate(schemaValidator, s, out result) == false) continue;

                    SchemaValidationResults.Add(result);

                    foreach (var se in result.GetErrorsAndWarnings())
                    {
                        // Counts every reported item, including ones that are neither error nor
                        // warning; the row number written below comes from se.Id instead.
                        m_errorCounter++;
                        // Items that are neither an error nor a warning get a null type and are
                        // counted but not written.
                        var errorType = se.IsError
                            ? m_error
                            : se.IsWarning
                                ? m_warning
                                : null;

                        if (errorType != null)
                        {
                            var r = dtValidationErrors.NewRow();
                            r.SetField("Nr", se.Id);
                            r.SetField("Type", errorType);
                            r.SetField("Line", (se.LineNumber - 1).ToString());
                            r.SetField("Position", se.LinePosition.ToString());
                            r.SetField("Message", se.Message);
                            r.SetField("SourceFile", se.Source);
                            r.SetField("IsError", se.IsError);
                            r.SetField("IsWarning", se.IsWarning);
                            dtValidationErrors.Rows.Add(r);
                        }
                    }
                }
            }

            // On this path m_validationErrors is still the empty string set at the start.
            validMessage.ValidationError = m_validationErrors;
            validMessage.DtValidationErrors = m_dtValidationErrors;
        }

        /// <summary>
        /// Rule-driven path: the schema file is itself XML describing tables, elements, rules and
        /// code lists, read into a DataSet whose tables "table", "element", "rules", "rule",
        /// "codes" and "code" drive every later check.
        /// </summary>
        private void CompareAgainstXml(FileName file)
        {
            m_errorCounter = 0;
            var dtValidationErrors = CreateErrorList();
            m_dtValidationErrors = dtValidationErrors;

            var xmlSchema = new DataSet();
            // DataSet.ReadXml infers tables from the rule file's nesting, which gives the
            // generated "_Id" key columns such as table_Id and rules_Id used in the filters below.
            xmlSchema.ReadXml(file.SchemaFilename);

            var xmlData = new DataSet();
            // The data schema is loaded before the data so column types come from the XSD rather
            // than being inferred as strings. The numeric casts in the percentage and clock rules
            // depend on this.
            xmlData.ReadXmlSchema(file.DataFilenameToValidateSchema);
            xmlData.ReadXml(file.DataFilenameToValidate);
            
            //Add columns to the table in the DataSet XmlData which comes from the TopLevel in XmlSchema
            AddRequiredColumnsFromTopLevel(xmlData, xmlSchema);

            // new DataTable wich contains
            // TableName            =   The Name of the Table 
            // Increment            =   The counter how often a row of a table was processed
            // TableId              =   The Id of the Table
            // ForeignKey           =   The ForeignKey for the childTables
            // CurrentID            =   The ID of the Table row with the foreignkey
            //                          To spesify which childtable row should be filled
            var tableIncrement = new DataTable();
            // The work list ("tableIncrement") is the unit of recursion: each row names one table
            // to validate, and child lists built by CreateChildTable have the same columns.
            AddColumnsToTableIncrement(tableIncrement);

            // Tables without a topLevel are roots. They start with CurrentId 0 and their own
            // defaultUnit; children are discovered later through CreateChildTable.
            foreach (DataRow xmlSchemaNewRow in xmlSchema.Tables["table"].Select("topLevel is null"))
            {
                var row = tableIncrement.NewRow();
                row["TableName"] = xmlSchemaNewRow["name"].ToString();
                row["Increment"] = 0;
                row["TableId"] = xmlSchemaNewRow["table_Id"];
                row["ForeignKey"] = xmlSchemaNewRow["foreignKey"];
                row["CurrentId"] = 0;
                row["UnitFiledName"] = xmlSchemaNewRow["unitFiledName"];
                row["Unit"] = xmlSchemaNewRow["defaultUnit"];
                row["SortOrder"] = xmlSchemaNewRow["sortOrder"];
                row["SortOrderCon"] = xmlSchemaNewRow["sortOrderCon"];
                row["SortOrderDataType"] = xmlSchemaNewRow["sortOrderDataType"];
                tableIncrement.Rows.Add(row);
            }

            // Runs the recursive walk; all findings land in m_dtValidationErrors.
            StartValidation(xmlData, xmlSchema, tableIncrement);
        }

        /// <summary>
        /// XmlReader-style validation callback. It drops empty nillable or Boolean values like the
        /// XSD filters do, and otherwise adds a five-value row of Nr, Type, Line, Position and
        /// Message; the remaining columns stay unset.
        /// </summary>
        private void ValidationEventHandler(object sender, ValidationEventArgs e)
        {

            var reader = sender as XmlReader;
            // sender is only an XmlReader when the event comes from a reader; otherwise both skip
            // checks are bypassed and the item is recorded.
            if (reader != null && !reader.HasValue && reader.SchemaInfo.SchemaElement != null && reader.SchemaInfo.SchemaElement.IsNillable)
                return;

            if (reader != null && !reader.HasValue && ((XmlReader)reader.SchemaInfo).ValueType.Name == "Boolean")
                return;

            m_errorCounter++;
            // Only Error and Warning produce rows, although the counter above has already been
            // incremented.
            switch (e.Severity)
            {
                case XmlSeverityType.Error:
                    m_dtValidationErrors.Rows.Add(new object[]
                        {
                            m_errorCounter, m_error,
                            (e.Exception.LineNumber - 1).ToString(CultureInfo.InvariantCulture),
                            e.Exception.LinePosition.ToString(CultureInfo.InvariantCulture), e.Message
                        });
                    break;
                case XmlSeverityType.Warning:
                    m_dtValidationErrors.Rows.Add(new object[]
                        {
                            m_errorCounter, m_warning,
                            (e.Exception.LineNumber - 1).ToString(CultureInfo.InvariantCulture),
                            e.Exception.LinePosition.ToString(CultureInfo.InvariantCulture), e.Message
                        });
                    break;
            }
        }

        /// <summary>
        /// Common row shape for both engines. XSD rows use Line and Position as real coordinates.
        /// Rows from WriteErrorToDataTable put a location label in Line and a field name in
        /// Position. The last three columns are never written to the log file.
        /// </summary>
        private DataTable CreateErrorList()
        {
            return new DataTable("Error") 
            { 
                Columns = { 
                    { "Nr", typeof (int) }, 
                    { "Type", typeof (string) },
                    { "Line", typeof (string) }, 
                    { "Position", typeof (string) }, 
                    { "Message", typeof (string)},
                    { "InspectionID", typeof (int) },
                    { "ConditionID", typeof (int) },
                    { "SourceFile", typeof (string) },
                    { "IsError", typeof (bool) },
                    { "IsWarning", typeof (bool) }
                } 
            };
        }

        /// <summary>
        /// Copies the columns listed in a table's columnsFromTopLevel from the matching parent row
        /// into each child row. This lets element checks on the child read parent values. For
        /// example, "A, B" adds columns A and B to the child table and fills them from the parent
        /// row whose ForeignKey value matches.
        /// </summary>
        private void AddRequiredColumnsFromTopLevel(DataSet xmlData, DataSet xmlSchema)
        {
            // Add columns to the table in the DataSet XmlData which comes from the TopLevel in XmlSchema
            if (xmlSchema.Tables["table"].Columns.Contains("columnsFromTopLevel"))
            {
                foreach (DataRow xmlSchemaTableRow in xmlSchema.Tables["table"].Select("columnsFromTopLevel IS NOT NULL"))
                {
                    var columnsFromTopLevel = xmlSchemaTableRow["columnsFromTopLevel"].ToString();

                    var tableName = xmlSchemaTableRow["name"].ToString();
                    // The list is comma separated and each name is trimmed, so "A, B" and "A,B"
                    // give the same columns.
                    var tablefilters = columnsFromTopLevel.Split(',').Select(x => x.Trim()).ToList();

                    var topLevel = xmlSchemaTableRow["topLevel"].ToString();
                    // Column lookup by name falls back to a case-insensitive match in DataTable,
                    // so "ForeignKey" finds a column created as "foreignKey".
                    var topLevelRelation = xmlSchemaTableRow["ForeignKey"].ToString();

                    var currentTopLevelRow = xmlData.Tables[tableName];

                    if (currentTopLevelRow != null
                        && string.IsNullOrWhiteSpace(columnsFromTopLevel) == false
                        && string.IsNullOrWhiteSpace(topLevel) == false)
                    {
                        foreach (var addColumn in tablefilters)
                        {
                            // Columns.Add(name) creates string columns. A name that already exists
                            // in the child table makes Add throw DuplicateNameException.
                            currentTopLevelRow.Columns.Add(addColumn);
                        }

                        var currentTopLevelRelation = "";

                        DataRow topLevelRow = null;
                        foreach (DataRow row in currentTopLevelRow.Rows)
                        {
                            // The parent is looked up again only when the key changes from the
                            // previous row, so runs of rows with the same key reuse one Select.
                            if (currentTopLevelRelation != row[topLevelRelation].ToString())
                            {
                                currentTopLevelRelation = row[topLevelRelation].ToString();
                                var topLevelRows = xmlData.Tables[topLevel].Select(topLevelRelation + "= '" +
                                                                              currentTopLevelRelation + "'");
                                topLevelRow = null;
                                // A missing or ambiguous parent, with zero or more than one match,
                                // leaves topLevelRow null, and the copied columns of that row stay
                                // DBNull.
                                if (topLevelRows.Length == 1)
                                {
                                    topLevelRow = topLevelRows[0];
                                }
                            }

                            foreach (var addColumn in tablefilters)
                            {
                                if (topLevelRow != null)
                                {
                                    row[addColumn] = topLevelRow[addColumn];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All columns are created as strings, so values like Increment 0 or CurrentId are stored
        /// and compared as text.
        /// </summary>
        private void AddColumnsToTableIncrement(DataTable tableIncrement)
        {
            tableIncrement.Columns.Add("TableName");
            tableIncrement.Columns.Add("Increment");
            tableIncrement.Columns.Add("TableId");
            tableIncrement.Columns.Add("ForeignKey");
            tableIncrement.Columns.Add("CurrentId");
            tableIncrement.Columns.Add("UnitFiledName");
            tableIncrement.Columns.Add("Unit");
            tableIncrement.Columns.Add("SortOrder");
            tableIncrement.Columns.Add("SortOrderCon");
            tableIncrement.Columns.Add("SortOrderDataType");
        }

        /// <summary>
        /// Each work-list row yields the rows to check, either a whole table or rows filtered by
        /// the parent id. CheckTheData may call back here with a child list, so the recursion depth
        /// follows the topLevel nesting in the schema.
        /// </summary>
        private void StartValidation(DataSet xmlData, DataSet xmlSchema, DataTable tableIncrement)
        {
            for (var i = 0; i < tableIncrement.Rows.Count; i++)
            {
                var tableName = tableIncrement.Rows[i]["TableName"].ToString();
                // Null when the table is absent from the data or no child rows match the parent
                // id; CheckTheData then does nothing for it.
                var workingData = CreateToValidateDataTable(xmlData, tableIncrement, tableName);

                CheckTheData(xmlSchema, xmlData, tableIncrement, workingData, tableName);
            }
        }

        /// <summary>
        /// Returns the index of the last row whose TableName matches, or 0 when none match, so an
        /// unknown name silently resolves to the first entry.
        /// </summary>
        private int GetTableRowNr(DataTable tableIncrement, string tableName)
        {
            var row = 0;
            for (var n = 0; n < tableIncrement.Rows.Count; n++)
            {
                if (tableIncrement.Rows[n]["TableName"].Equals(tableName)) row = n;
            }
            return row;
        }

        /// <summary>
        /// For each row: check all element definitions, then build and validate that row's child
        /// tables, using the row's first column as the parent id. After all rows, the table-level
        /// rules run once over the whole set.
        /// </summary>
        private void CheckTheData(DataSet xmlSchema, DataSet xmlData, DataTable tableIncrement, DataTable workingData, string tableName)
        {
            if (workingData != null)
            {
                for (var i = 0; i < workingData.Rows.Count; i++)
                {
                    //TableId
                    var row = GetTableRowNr(tableIncrement, workingData.TableName);
                    // workingData.TableName equals tableName either way, because filtered copies
                    // are renamed in CreateToValidateDataTable.
                    ValidateDataTable(workingData, xmlSchema, i, tableIncrement.Rows[row]["TableId"].ToString(), tableName, tableIncrement.Rows[row]["unitFiledName"].ToString(), xmlData);

                    // Column 0 of the current row is taken as the id that children's foreign keys
                    // must equal.
                    var newTableIncrement = CreateChildTable(xmlSchema, tableName, workingData.Rows[i][0].ToString());

                    if (newTableIncrement.Rows.Count > 0)
                    {
                        // A table listed as its own child is not walked again. Only the first
                        // child entry is compared, and otherwise all children are processed
                        // through StartValidation.
                        if (tableName.Equals(newTableIncrement.Rows[0]["TableName"].ToString()) == false)
                        {
                            StartValidation(xmlData, xmlSchema, newTableIncrement);
                        }
                    }
                }

                // Rules get the whole row set for this parent, not one row, because they compare
                // rows with each other (first/last distance, start/finish pairs).
                CheckRules(workingData, xmlSchema.Tables["rules"], xmlSchema.Tables["rule"]);
            }
        }        

        /// <summary>
        /// Picks the rows to validate for one work-list entry: root tables are used as they are,
        /// while child tables become a filtered and optionally sorted copy.
        /// </summary>
        private DataTable CreateToValidateDataTable(DataSet xmlData, DataTable tableIncrement, string tableName)
        {
            var row = GetTableRowNr(tableIncrement, tableName);

            // Get the data from the xml file for the validation
            // xmldata will be a new data table where all rows from a table will be included when the foreign key isn't in the tableIncrement
            // but when the foreign key is in tableIncrement it will be a new data table with filtered rows from the original table
            // filtered by the current row in the tableIncrement
            DataTable toValidateData;
            // Without a foreign key, the DataSet's own table instance is returned. CheckRules
            // works on a Copy, so reordering there does not touch it.
            if (string.IsNullOrEmpty(tableIncrement.Rows[row]["ForeignKey"].ToString()))
            {
                toValidateData = xmlData.Tables[tableName];
            }
            else
            {
                DataTable toValidateOriginData = null;
                if (xmlData.Tables[tableName] != null)
                {
                    // "num" converts the sort column to decimal so rows sort numerically. As text,
                    // "10", "100" and "9" sort in that order; as decimals they sort 9, 10, 100.
                    // ImportRow converts each value into the cloned column type.
                    if (tableIncrement.Rows[row]["SortOrderDataType"].ToString().Equals("num"))
                    {
                        var dataTableReadSortOrderDecimal = xmlData.Tables[tableName].Clone();
                        dataTableReadSortOrderDecimal.Columns[tableIncrement.Rows[row]["SortOrder"].ToString()].DataType = typeof(decimal);
                        foreach (DataRow dataRow in xmlData.Tables[tableName].Rows)
                        {
                            dataTableReadSortOrderDecimal.ImportRow(dataRow);
                        }
                        toValidateOriginData = dataTableReadSortOrderDecimal;
                    }
                    else
                    {
                        toValidateOriginData = xmlData.Tables[tableName];
                    }
                }

                if (toValidateOriginData != null)
                {
                    // SortOrder and SortOrderCon are joined with a space into a DataTable.Select
                    // sort expression. When both are empty, the trimmed text is empty and the
                    // unsorted Select overload is used.
                    string sortOrder = tableIncrement.Rows[row]["SortOrder"]?.ToString() + " " + tableIncrement.Rows[row]["SortOrderCon"]?.ToString();

                    if (string.IsNullOrEmpty(sortOrder.Trim()))
                    {
                        // Rows are matched with ForeignKey = 'CurrentId' as a text comparison. The
                        // Select runs twice, once to test for any match and once to copy, because
                        // CopyToDataTable throws on an empty sequence. No match gives null.
                        toValidateData = toValidateOriginData.Select(tableIncrement.Rows[row]["ForeignKey"]?.ToString() + "='" +
                                                          tableIncrement.Rows[row]["CurrentId"]?.ToString() + "'").Any()
                            ? toValidateOriginData.Select(tableIncrement.Rows[row]["ForeignKey"]?.ToString() + "='" +
                                               tableIncrement.Rows[row]["CurrentId"]?.ToString() + "'").CopyToDataTable()
                            : null;

                    }
                    else
                    {
                        toValidateData = toValidateOriginData.Select(tableIncrement.Rows[row]["ForeignKey"]?.ToString() + "='" +
                                                          tableIncrement.Rows[row]["CurrentId"]?.ToString() + "'", sortOrder).Any()
                            ? toValidateOriginData.Select(tableIncrement.Rows[row]["ForeignKey"]?.ToString() + "='" +
                                               tableIncrement.Rows[row]["CurrentId"]?.ToString() + "'", sortOrder)
                                .CopyToDataTable()
                            : null;
                    }
                }
                else
                {
                    toValidateData = null;
                }

                // CopyToDataTable produces an unnamed table. The name is restored because
                // GetTableRowNr, CheckRules and error labels look tables up by TableName.
                if (toValidateData != null) toValidateData.TableName = tableName;
            }
            return toValidateData;
        }

        /// <summary>
        /// Applies the table-level rules. Each "rules" row names the table it applies to, and its
        /// "rule" child rows carry the check name and parameters.
        /// </summary>
        private void CheckRules(DataTable workingData, DataTable rules, DataTable rule)
        {
            for (uint i = 0; i < rules.Rows.Count; i++)
            {
                var rulesList = new List<string>();
                // A fresh copy for each rules entry: the checks call MoveToFirst, and reordering
                // the copy keeps workingData and the next rules entry unaffected.
                var parameter = workingData.Copy();

                var rulesId = rules.Rows[(int)i]["rules_Id"].ToString();
                var table = rules.Rows[(int)i]["table"].ToString();

                if (parameter.TableName.Equals(table))
                {
                    // Each rules entry for a matching table needs at least one rule row, since
                    // CopyToDataTable throws InvalidOperationException on an empty selection.
                    var ruleRow = rule.Select("rules_Id='" + rulesId + "'").CopyToDataTable();
                    for (uint j = 0; j < ruleRow.Rows.Count; j++)
                    {
                        // Every handler gets all rule rows of this entry. TestStartEndRule always
                        // reads row 0, the percentage and clock checks use the first row with a
                        // dependentValue, and the other checks loop over all rows.
                        switch (ruleRow.Rows[(int)j]["name"].ToString())
                        {
                            case "StartEnd":
                                rulesList.Add(TestStartEndRule(parameter, ruleRow, 0));
                                break;
                            case "AccessCheck":
                                rulesList.Add(CheckAccessDistance(parameter, ruleRow));
                                break;
                            case "MWLCheck":
                                // MWLCheck and AccessCheck share the same implementation; only the
                                // rule rows passed in differ.
                                rulesList.Add(CheckAccessDistance(parameter, ruleRow));
                                break;
                            case "ContinuousDefectClosed":
                                rulesList.AddRange(ContinuousDefectClosed(parameter));
                                break;
                            case "AccessStartDistance":
                                rulesList.Add(CheckIfStartDistance(parameter, ruleRow));
                                break;
                            case "CheckLastCode":
                                rulesList.Add(CheckLastCode(parameter, ruleRow));
                                break;
                            case "CheckFirstRow":
                                rulesList.Add(CheckFirstRow(parameter, ruleRow));
                                break;
                            case "ClockPositionCanChangeByPositions":
                                rulesList.Add(ClockPositionCanChangeByPositions(parameter, ruleRow));
                                break;
                            case "PercentageCanChangeBy":
                                rulesList.Add(PercentageCanChangeBy(parameter, ruleRow));
                                break;
                        }

                        // The label is built on the first pass. After that it no longer equals any
                        // table name, so later rule rows reuse it unchanged.
                        if (table.Equals("Inspections"))
                        {
                            // Rows[0] may be the row MoveToFirst just moved to the top, so the
                            // label names the offending row rather than the original first row.
                            table = $"{m_inspection} {parameter.Rows[0][0]}";
                        }
                        else if (table.Equals("Conditions"))
                        {
                            table = $"{m_inspection} {parameter.Rows[0]["InspectionID"]}, {m_condition}";
                        }
                        else if (table.Equals("LACP_Inspections"))
                        {
                            table = $"{m_lacpInspection} {parameter.Rows[0][0]}";
                        }
                        else if (table.Equals("LACP_Conditions"))
                        {
                            table = $"{m_lacpInspection} {parameter.Rows[0]["InspectionID"]}, {m_lacpCondition}";
                        }
                        else if (table.Equals("MH_Inspections"))
                        {
                            table = $"{m_macpInspection} {parameter.Rows[0][0]}";
                        }
                        else if (table.Equals("MH_Conditions"))
                        {
                            table = $"{m_macpInspection} {parameter.Rows[0]["InspectionID"]}, {m_macpCondition}";
                        }
                        else if (table.Equals("MH_Connections"))
                        {
                            table = $"{m_macpInspection} {parameter.Rows[0]["InspectionID"]}, {m_macpConnections}";
                        }
                        else if (table.Equals("PACP_Conditions"))
                        {
                            // For PACP conditions, column 1 is shown as the inspection and column
                            // 0 as the condition.
                            table = $"{m_pacpInspection} {parameter.Rows[0][1]}, {m_pacpCondition} {parameter.Rows[0][0]}";
                        }
                        if (rulesList.Count > 0)
                        {
                            // Handlers return an empty string for a passed check, so only
                            // non-empty messages become rows.
                            foreach (var validationError in rulesList.Where(x => !string.IsNullOrEmpty(x)))
                            {
                                // When the column exists, its value must parse as an int; an empty
                                // value makes int.Parse throw FormatException.
                                var inspectionId = !parameter.Rows[0].Table.Columns.Contains("InspectionID")
                                    ? (int?) null
                                    : int.Parse(parameter.Rows[0]["InspectionID"].ToString());
                                var conditionId = !parameter.Rows[0].Table.Columns.Contains("ConditionID")
                                    ? (int?) null
                                    : int.Parse(parameter.Rows[0]["ConditionID"].ToString());
                                // The location label and row id go into the Line column, and
                                // Position stays null for rule findings.
                                WriteErrorToDataTable(++m_errors, m_error, table + $" Id:{GetRowId(parameter.Rows[0])}", null, validationError, inspectionId, conditionId);
                            }
                            // Cleared so messages from this rule row are not written again when
                            // the next rule row is processed.
                            rulesList.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pairs each finishing row ("F..." in Continuous) with its start row, found by turning
        /// every 'F' into 'S'. It fails on the first pair whose Value_Percent differs by more than
        /// the limit. For example, start 20 and finish 35 with a limit of 10 differ by 15, so the
        /// error is returned.
        /// </summary>
        private string PercentageCanChangeBy(DataTable workingData, DataTable rule)
        {
            //Get rule value  
            if (!int.TryParse(rule.Rows.Cast<DataRow>().Where(f => f["dependentValue"] != DBNull.Value).Select(f => (string)f["dependentValue"]).FirstOrDefault(), out int percentageCanChangeBy)) return string.Empty;

            foreach (var continiousFinish in workingData.Rows.Cast<DataRow>()
                .Where(f => f["Continuous"].ToString().StartsWith("F") && f["Value_Percent"] != DBNull.Value).ToList())
            {
                var startDefectName = continiousFinish["Continuous"].ToString().Replace('F', 'S');

                var startDefect = workingData.Rows.Cast<DataRow>().FirstOrDefault(s =>
                    s["Continuous"].ToString() == startDefectName && s["Value_Percent"] != DBNull.Value);
                if (startDefect != null)
                {
                    // The unboxing casts require Value_Percent to be typed as float (Single) by
                    // the data schema; another stored type throws InvalidCastException.
                    float startClock = (float)startDefect["Value_Percent"];
                    float endClock = (float)continiousFinish["Value_Percent"];

                    if (Math.Abs(endClock - startClock) <=
                        percentageCanChangeBy) continue;

                    return string.Format(
                        Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectValuePercentDifferenceToBig",
                            "Value Percent for continuous defect {0} can only change by +/- {1}%"),
                        startDefectName, percentageCanChangeBy);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same pairing as PercentageCanChangeBy, using Clock_at_from. The end position may also be
        /// shifted by ±12 to wrap around the clock face. For a start of 11 and a limit of 2, the
        /// allowed range is 9..13: an end of 1 passes because 1+12=13, while an end of 8 fails
        /// because 8, 20 and -4 are all outside.
        /// </summary>
        private string ClockPositionCanChangeByPositions(DataTable workingData, DataTable rule)
        {
            //Get rule value  
            if (!int.TryParse(rule.Rows.Cast<DataRow>().Where(f => f["dependentValue"] != DBNull.Value).Select(f => (string)f["dependentValue"]).FirstOrDefault(), out int ClockPositionCanChangeByPositions)) return string.Empty;

            //Clock_at_from
            foreach (var continiousFinish in workingData.Rows.Cast<DataRow>()
                .Where(f => f["Continuous"].ToString().StartsWith("F") && f["Clock_at_from"] != DBNull.Value).ToList())
            {

                var startDefectName = continiousFinish["Continuous"].ToString().Replace('F', 'S');

                var startDefect = workingData.Rows.Cast<DataRow>().FirstOrDefault(s =>
                    s["Continuous"] != DBNull.Value && s["Clock_at_from"] != DBNull.Value &&
                    (string) s["Continuous"] == startDefectName);
                if (startDefect != null)
                {
                    // Clock_at_from must be typed as short (Int16) for these unboxing casts.
                    short startClock = (short)startDefect["Clock_at_from"];
                    short endClock = (short)continiousFinish["Clock_at_from"];

                    var from = startClock - ClockPositionCanChangeByPositions;
                    var to = startClock + ClockPositionCanChangeByPositions;
                    var fromNormalized = endClock + 12;
                    var toNormalized = endClock - 12;

                    if ((from <= endClock && endClock <= to) || (from <= fromNormalized && fromNormalized <= to) ||
                        (from <= toNormalized && toNormalized <= to)) continue;

                    return string.Format(
                        Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectClockPositionRangeToBig",
                            "Clock position for continuous defect {0} can only change by +/- {1} positions"),
                        startDefectName, ClockPositionCanChangeByPositions);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// For each rule row: if a row matches the test below, the last row at the greatest
        /// distance must not match the rule condition unless its code is MSA. Otherwise the error
        /// is returned and the first offending row is moved to the top.
        /// </summary>
        private string CheckLastCode(DataTable workingData, DataTable rule)
        {
            var message = string.Empty;
            for (var i = 0; i < rule.Rows.Count; i++)
            {
                var dependent = rule.Rows[i]["dependent"].ToString();
                var operatorType = rule.Rows[i]["operator"].ToString();
                var optionFormat = rule.Rows[i]["dependentValue"].ToString();

                var condition = $"{dependent} {operatorType} '{optionFormat}'";
                // Assumes at least one row; Rows[0] on an empty table throws.
                decimal firstRowDistance = Convert.ToDecimal(workingData.Rows[0]["Distance"]);
                decimal lastRowDistance = Convert.ToDecimal(workingData.Rows[workingData.Rows.Count - 1]["Distance"]);

                // AND binds before OR, so a row matches when it is not at the first distance and
                // its code starts with A, or when its code is MSA; with no such row the rule row
                // is skipped.
                if (workingData.Select("Distance <> '" + firstRowDistance + "' AND PACP_Code like 'A%' OR PACP_Code like 'MSA'").Length == 0)
                {
                    continue;
                }

                var lastRows = workingData.Select("Distance = '" + lastRowDistance + "'").CopyToDataTable();

                if (lastRows.Rows.Count <= 0) continue;

                // Of the rows sharing the last distance, the one furthest down in the current
                // order is the one checked.
                var lastRow = lastRows.Rows[lastRows.Rows.Count - 1];

                //Copy last row to new DataTable
                var newDataTable = new DataTable();
                // The last row is copied into a table of string columns so the rule filter below
                // compares it as text, independent of the source column types.
                var newDataRow = newDataTable.NewRow();
                for (var j = 0; j < lastRows.Columns.Count; j++)
                {
                    newDataTable.Columns.Add(lastRows.Columns[j].ColumnName);
                    newDataRow[lastRows.Columns[j].ColumnName] = lastRow[lastRows.Columns[j].ColumnName];
                }
                newDataTable.Rows.Add(newDataRow);

                //filter with rule
                var data = new DataView(newDataTable) { RowFilter = $"{condition} AND {dependent} not like 'MSA'" };
                //if last row contains optionFormat code filtered results are none, => other codes are not allowed
                if (data.Count <= 0) continue;
                //show error
                message = Core.Translation.Txt(CLASS_NAME, "ValidTxtAfterMsa", "Condition after 'MSA' or ending access point aren't allowed");
                //MoveToFirst error row
                var errorRow = workingData.Select($"Distance = '" + lastRowDistance + $"' AND {condition} AND {dependent} not like 'MSA'")[0];
                MoveToFirst(workingData, errorRow);
            }

            return message;
        }

        /// <summary>
        /// Among the rows at the first distance, a row matching the rule condition at a distance
        /// above 0 means the required starting code does not sit at zero. optionFormat "4" or "5"
        /// picks the wording.
        /// </summary>
        private string CheckIfStartDistance(DataTable workingData, DataTable rule)
        {
            //variables 

            var message = string.Empty;
            //cycle throw all rules for current table
            for (var i = 0; i < rule.Rows.Count; i++)
            {
                var dependent = rule.Rows[i]["dependent"].ToString();
                var operatorType = rule.Rows[i]["operator"].ToString();
                var optionFormat = rule.Rows[i]["dependentValue"].ToString();

                var condition = $"{dependent} {operatorType} '{optionFormat}'";
                decimal firstRowDistance = Convert.ToDecimal(workingData.Rows[0]["Distance"]);
                var firstRows = workingData.Select("Distance = '" + firstRowDistance + "'").CopyToDataTable();

                if (firstRows.Rows.Count <= 0) continue;

                //filter with rule
                var data = new DataView(firstRows) { RowFilter = $"{condition} AND Distance > 0" };

                if (data.Count <= 0) continue;

                //unit for unit message
                var unit = m_unitMeter;
                // "true" in m_unit selects feet; other values keep meters.
                if (m_unit.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                {
                    unit = m_unitFeet;
                }
                switch (rule.Rows[i]["optionFormat"].ToString())
                {
                    case "4":
                        // Any other optionFormat value leaves the message unchanged even though a
                        // matching row was found.
                        message = Core.Translation.Txt(CLASS_NAME, "ValidTxtFirstAccess", "1st access point needs to be at 0 {0}", unit);
                        break;
                    case "5":
                        // data[0][3] is the fourth column of the first matching row, shown as the
                        // code name in the message.
                        message = Core.Translation.Txt(CLASS_NAME, "ValidTxtFirstCode", "1st {0} needs to be at 0 {1}", data[0][3], unit);
                        break;
                }
            }

            return message;
        }

        /// <summary>
        /// Requires the first row's dependent column to equal dependentValue as text; DBNull fails.
        /// The message shows the format column's name and its value in that row. Both columns must
        /// exist, or the indexer throws.
        /// </summary>
        private string CheckFirstRow(DataTable workingData, DataTable rule)
        {
            //variables 
            var message = string.Empty;

            //cycle throw all rules for current table
            for (var i = 0; i < rule.Rows.Count; i++)
            {
                var dependent = rule.Rows[i]["dependent"].ToString();
                var optionFormat = rule.Rows[i]["dependentValue"].ToString();
                var format = rule.Rows[i]["format"].ToString();

                // An empty table is skipped, so no first-row error can be raised for it.
                if (workingData.Rows.Count <= 0) continue;
                //first row
                var firstRow = workingData.Rows[0];
                //check if dependent = dependentValue
                if (firstRow[dependent] == DBNull.Value || firstRow[dependent].ToString() != optionFormat)
                {
                    message = Core.Translation.Txt(CLASS_NAME, "ValidTxtFirstConnectionError", "{0} = {1} - For First Connection '{2}' should equal '{3}'", format, firstRow[format], dependent, optionFormat);
                }
            }

            return message;
        }

        /// <summary>
        /// Fails when no row at the first distance satisfies "dependent operator 'dependentValue'".
        /// For example, with the condition PACP_Code = 'X' and no such code at the first distance,
        /// optionFormat "2" reports a missing access code and "3" reports the missing code named
        /// 'X'.
        /// </summary>
        private string CheckAccessDistance(DataTable workingData, DataTable rule)
        {
            //variables 
            var message = string.Empty;
            //cycle throw all rules for current table
            for (var i = 0; i < rule.Rows.Count; i++)
            {
                var dependent = rule.Rows[i]["dependent"].ToString();
                var operatorType = rule.Rows[i]["operator"].ToString();
                var optionFormat = rule.Rows[i]["dependentValue"].ToString();

                var condition = $"{dependent} {operatorType} '{optionFormat}'";
                decimal firstRowDistance = Convert.ToDecimal(workingData.Rows[0]["Distance"]);
                var firstRows = workingData.Select("Distance = '" + firstRowDistance + "'").CopyToDataTable();

                if (firstRows.Rows.Count > 0)
                {
                    // string.Format is called without arguments, so the condition text becomes the
                    // filter as it is unless it contains braces.
                    var data = new DataView(firstRows) { RowFilter = string.Format(condition) };
                    
                    if (data.Count < 1)
                    {
                        // Other optionFormat values give no message even when the condition is not
                        // met.
                        switch (rule.Rows[i]["optionFormat"].ToString())
                        {
                            case "2":
                                message = Core.Translation.Txt(CLASS_NAME, "ValidTxtMissingAccess", "Missing Access Code");
                                break;
                            case "3":
                                message = Core.Translation.Txt(CLASS_NAME, "ValidTxtMissingCode", "Missing '{0}' code", optionFormat);
                                break;
                        }
                    }
                }
            }

            return message;
        }


        /// <summary>
        /// Groups rows by the Continuous text without its first character, so "S01" and "F01" share
        /// key "01". Each key needs both an S row and an F row. When both exist, their
        /// Clock_At_From values must match, and in feet mode the length between them must be at
        /// least 3.
        /// </summary>
        private List<string> ContinuousDefectClosed(DataTable workingData)
        {
            var message = new List<string>();

            if (workingData.Columns.Contains("Continuous") == false) return message;

            var data = new DataView(workingData) { RowFilter = $"Continuous <> '' or Continuous <> null" };

            if (data.Count > 0)
            {
                var continuousDefects = new List<string>();

                for (var j = 0; j < data.Count; j++)
                {
                    // Drops the leading S or F; for example "F12" becomes "12".
                    var continuousDefect = data[j]["Continuous"].ToString().Substring(1, data[j]["Continuous"].ToString().Length - 1);

                    // Deduplicated so each defect is checked once however many rows carry it.
                    if (!continuousDefects.Contains(continuousDefect))
                    {
                        continuousDefects.Add(continuousDefect);
                    }
                }

                foreach (var continuousDefect in continuousDefects)
                {
                    var valid = true;
                    // Closed
                    var closedDefect = new DataView(workingData) { RowFilter = $"Continuous = 'F{continuousDefect}'" };
                    if (closedDefect.Count < 1)
                    {
                        message.Add(Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectNotClosed", "Defect S{0} was not closed!", continuousDefect));
                        //MoveToFirst error row
                        var errorRow = workingData.AsEnumerable().FirstOrDefault(x => x["Continuous"].ToString().Contains(continuousDefect));
                        MoveToFirst(workingData, errorRow);
                        valid = false;
                    }

                    // Open
                    var openDefect = new DataView(workingData) { RowFilter = $"Continuous = 'S{continuousDefect}'" };
                    if (openDefect.Count < 1)
                    {
                        message.Add(Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectNotOpen", "Defect F{0} was not found!", continuousDefect));
                        //MoveToFirst error row
                        var errorRow = workingData.AsEnumerable().FirstOrDefault(x => x["Continuous"].ToString().Contains(continuousDefect));
                        MoveToFirst(workingData, errorRow);
                        valid = false;
                    }

                    if (valid)
                    {
                        decimal openDefectDistance = 0;
                        decimal closedefectDistance = 0;
                        var openDefectClock = "";
                        var closedDefectClock = "";

                        // When several rows share the same start code, the last one in table order
                        // supplies distance and clock; the same applies to finish rows below.
                        foreach (DataRow row in workingData.Select($"Continuous = 'S{continuousDefect}'"))
                        {
                            openDefectDistance = Convert.ToDecimal(row["Distance"]);
                            openDefectClock = Convert.ToString(row["Clock_At_From"]);
                        }

                        var closedDefectRows = workingData.Select($"Continuous = 'F{continuousDefect}'");

                        foreach (var row in closedDefectRows)
                        {
                            closedefectDistance = Convert.ToDecimal(row["Distance"]);
                            closedDefectClock = Convert.ToString(row["Clock_At_From"]);
                        }

                        // Length is finish distance minus start distance; for example a start at
                        // 10.0 and a finish at 12.5 give 2.5.
                        var currentDefectLength = closedefectDistance - openDefectDistance;

                        // Clock values are compared as text, so "3" and "03" count as different.
                        if (openDefectClock != closedDefectClock)
                        {
                            message.Add(Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectDiffrentClockAtFrom", "Finish CD {0} Clock_At_From differs form Start CD'!", continuousDefect));
                            //MoveToFirst error row
                            MoveToFirst(workingData, closedDefectRows[0]);
                        }
                        else if (m_unit.Equals("true", StringComparison.InvariantCultureIgnoreCase) && currentDefectLength < new decimal(3))
                        {
                            // The 3-unit minimum applies only when m_unit is "true" (feet). The
                            // 2.5 above fails it, and the finishing row is moved to the top.
                            message.Add(Core.Translation.Txt(CLASS_NAME, "ValidTxtDefectToShort", "The Continuous Defect {1} is too short '{0}'!", currentDefectLength, continuousDefect));
                            //MoveToFirst closed defect row
                            MoveToFirst(workingData, closedDefectRows[0]);
                        }
                    }
                }
            }

            return message;
        }

        /// <summary>
        /// Move data row to the first row in DataTable
        /// </summary>
        /// <param name="workingData">DataTable</param>
        /// <param name="element">DataRow element to move</param>
        private void MoveToFirst(DataTable workingData, DataRow element)
        {
            // Null input is ignored so callers can pass FirstOrDefault results directly.
            if (workingData == null || element == null) return;

            // A new row with copied values is inserted because a removed DataRow is detached and
            // cannot be inserted again; the moved row keeps its data but is a different object.
            var errorRow = workingData.NewRow();
            errorRow.ItemArray = element.ItemArray;
            workingData.Rows.Remove(element);
            workingData.Rows.InsertAt(errorRow, 0);
        }

        /// <summary>
        /// Uses rule row i with its columns as counts and patterns. "operator" is the expected
        /// number of rows whose dependent column is LIKE dependentValue. "format" is a LIKE pattern
        /// for ending codes. "optionFormat" serves both as a LIKE pattern and as a number. For
        /// example, with operator "2" and three matching rows, the result is "3 Access codes used".
        /// </summary>
        private string TestStartEndRule(DataTable workingData, DataTable rules, int i)
        {
            string sEndMessage = string.Empty;

            var data = new DataView(workingData) { RowFilter = string.Format($"{rules.Rows[i]["dependent"]} like '{rules.Rows[i]["dependentValue"]}'") };
            //Prüft ob mehr Start / Ende Codes verwendet wurden als Zugangspunkte vorhanden sind
            if (data.Count > int.Parse(rules.Rows[i]["operator"].ToString()))
            {
                sEndMessage = Core.Translation.Txt(CLASS_NAME, "ValidTxtToManyAccess", "{0} Access codes used", data.Count);

                var data2 = new DataView(workingData) { RowFilter = string.Format($"{rules.Rows[i]["dependent"]} like '{rules.Rows[i]["optionFormat"]}'") };
                //prüft ob mehr Ende Codes vorhanden sind als definiert
                if (data2.Count >= int.Parse(rules.Rows[i]["optionFormat"].ToString()))
                {
                    sEndMessage += Core.Translation.Txt(CLASS_NAME, "ValidTxtToManyAccessAndCodes", " and code {0} '{1}' found", data2.Count, rules.Rows[i]["format"]);
                }
            }
            // prüft ob mehr Zugänge  als Start / Ende Codes vorhanden sind
            else if (data.Count < int.Parse(rules.Rows[i]["operator"].ToString()))
            {
                var data2 = new DataView(workingData) { RowFilter = string.Format($"{rules.Rows[i]["dependent"]} like '{rules.Rows[i]["format"]}'") };

                if (data2.Count == 0)
                {
                    sEndMessage = Core.Translation.Txt(CLASS_NAME, "ValidTxtNoEndingAccess", "No '{0}' or ending access point found!", rules.Rows[i]["format"]);
                }
                else if (data2.Count > int.Parse(rules.Rows[i]["optionFormat"].ToString()))
                {
                    sEndMessage = Core.Translation.Txt(CLASS_NAME, "ValidTxtToManyAccessPoints", "{0} access point found!", data2.Count);
                }
            }
            else if (data.Count == int.Parse(rules.Rows[i]["operator"].ToString()))
            {
                var data2 = new DataView(workingData) { RowFilter = string.Format($"{rules.Rows[i]["dependent"]} like '{rules.Rows[i]["format"]}'") };

                if (data2.Count > 0)
                {
                    sEndMessage = Core.Translation.Txt(CLASS_NAME, "ValidTxtToManyAccessPointsAndCodes", "{0} access point and {1} '{2}' code found!", data.Count, data2.Count, rules.Rows[i]["format"]);
                }
            }
            else if (data.Count == int.Parse(rules.Rows[i]["optionFormat"].ToString()))
            {
                var data2 = new DataView(workingData) { RowFilter = string.Format($"{rules.Rows[i]["dependent"]} like '{rules.Rows[i]["optionFormat"]}'") };
                var count = int.Parse(rules.Rows[i]["optionFormat"].ToString());
                if (data2.Count < count || data2.Count > count)
                {
                    sEndMessage = Core.Translation.Txt(CLASS_NAME, "ValidTxtToManyStartAndEndCodes", "In addition to Start/End code '{0}' codes found!", rules.Rows[i]["format"]);
                }
            }

            return sEndMessage;
        }

        /// <summary>
        /// Lists the tables whose topLevel is tableName and binds each one to the parent row
        /// through CurrentId. Unlike root entries, Unit takes the current m_unit instead of the
        /// schema's defaultUnit.
        /// </summary>
        private DataTable CreateChildTable(DataSet xmlSchema, string tableName, string currentId)
        {
            // new DataTable wich contains
            // TableName            =   The Name of the Table 
            // Increment            =   The counter how often a row of a table was processed
            // TableId              =   The Id of the Table
            // ForeignKey           =   The ForeignKey for the childTables
            // CurrentId            =   The ID of the Table row with the foreignkey
            //                          To spesify which childtable row should be filled
            var newTableIncrement = new DataTable();
            AddColumnsToTableIncrement(newTableIncrement);


            foreach (DataRow xmlSchemaTableRow in xmlSchema.Tables["table"].Select("topLevel='" + tableName + "'"))
            {
                var r = newTableIncrement.NewRow();
                r["TableName"] = xmlSchemaTableRow["name"].ToString();
                r["Increment"] = 0;
                r["TableId"] = xmlSchemaTableRow["table_Id"];
                r["ForeignKey"] = xmlSchemaTableRow["foreignKey"];
                r["CurrentId"] = currentId;
                r["UnitFiledName"] = xmlSchemaTableRow["unitFiledName"];
                r["Unit"] = m_unit;
                r["SortOrder"] = xmlSchemaTableRow["sortOrder"];
                r["sortOrderCon"] = xmlSchemaTableRow["sortOrderCon"];
                r["SortOrderDataType"] = xmlSchemaTableRow["sortOrderDataType"];
                newTableIncrement.Rows.Add(r);
            }
            return newTableIncrement;
        }

        /// <summary>
        /// Checks row j against every element definition of the table. Each definition is turned
        /// into a string list: index 0 is the field name, 1 the data type, 3 the required flag, and
        /// from index 5 onward come groups of six values with one rule each, read in
        /// GetTheRightFormat.
        /// </summary>
        private void ValidateDataTable(DataTable toValidateTable, DataSet xmlSchema, int j, string tableId, string tableName, string unitFieldName, DataSet xmlData = null)
        {
            foreach (var element in xmlSchema.Tables["element"].Select("table_Id='" + tableId + "'"))
            {
                var conditionList = new List<string>();
                for (var i = 0; i < element.ItemArray.Length; i++)
                {
                    // Every column becomes text, with booleans lowercased by
                    // ToStringWithBoolLower, so flags are compared as "true" and "false".
                    conditionList.Add(element[i].ToStringWithBoolLower());
                }

                // Virtual_ fields have no data column; they are checked only through their rule
                // groups, with an empty value.
                bool isVirtualField = conditionList[0].StartsWith("Virtual_");

                // take the unit from the unit field if the table has it
                if (string.IsNullOrEmpty(unitFieldName) == false && toValidateTable.Columns.Contains(unitFieldName))
                {
                    // The unit is read from the current row for every element, so m_unit always
                    // reflects the row being validated when messages are formatted.
                    m_unit = toValidateTable.Rows[j][unitFieldName].ToStringWithBoolLower();
                }
                else
                {
                    m_unit = "true";
                }

                // A missing real column matters only when the field is required; the error names
                // the row by its first column.
                if (!isVirtualField && !toValidateTable.Columns.Contains(conditionList[0]))
                {
                    if (conditionList[3].Equals("true"))
                    {
                        m_message = Core.Translation.Txt(CLASS_NAME, "ValidTxtToFieldIsRequired", "{0} is required!", toValidateTable.Rows[j][0]);
                        var inspectionId = !toValidateTable.Rows[j].Table.Columns.Contains("InspectionID") ? (int?)null : int.Parse(toValidateTable.Rows[j]["InspectionID"].ToString());
                        var conditionId = !toValidateTable.Rows[j].Table.Columns.Contains("ConditionID") ? (int?)null : int.Parse(toValidateTable.Rows[j]["ConditionID"].ToString());
                        WriteErrorToDataTable(++m_errors, m_error, tableName, conditionList[0].Replace("_", " "), m_message, inspectionId, conditionId);
                    }
                }
                else
                {
                    // Check if value is required! 
                    if (conditionList[3].Equals("true") && string.IsNullOrEmpty(toValidateTable.Rows[j][conditionList[0]].ToString()))
                    {
                        // The same required check for columns that exist: an empty value,
                        // including DBNull, is an error.
                        m_message = Core.Translation.Txt(CLASS_NAME, "ValidTxtValueForTheField", "a value is required!");

                        var defaultTableName = string.Empty;

                        // MH tables get their translated labels; every other table is shown by its
                        // raw name.
                        switch (tableName)
                        {
                            case "MH_Inspections" : defaultTableName = m_macpInspection;
                                break;
                            case "MH_Conditions" : defaultTableName = m_macpCondition;
                                break;
                            case "MH_Connections" : defaultTableName = m_macpConnections;
                                break;
                            default : defaultTableName = tableName;
                                break;
                        }

                        // The row's first column appears twice; for example MH_Inspections row 7
                        // gives "<MACP inspection label> 7 Id:7".
                        defaultTableName =defaultTableName + " " + toValidateTable.Rows[j][0]?.ToString() + " Id:" + toValidateTable.Rows[j][0]?.ToString();

                        var inspectionId = !toValidateTable.Rows[j].Table.Columns.Contains("InspectionID") ? (int?)null : int.Parse(toValidateTable.Rows[j]["InspectionID"].ToString());
                        var conditionId = !toValidateTable.Rows[j].Table.Columns.Contains("ConditionID") ? (int?)null : int.Parse(toValidateTable.Rows[j]["ConditionID"].ToString());

                        WriteErrorToDataTable(++m_errors, m_error, defaultTableName, $"{conditionList[0].Replace("_", " ")}", m_message, inspectionId, conditionId);
                    }

                    // Check for the right data type
                    var typecheck = !isVirtualField && !string.IsNullOrEmpty(toValidateTable.Rows[j][conditionList[0]].ToString()) 
                        ? TryToPars(conditionList[1], toValidateTable.Rows[j][conditionList[0]].ToString()) 
                        : true;

                    // Empty values and virtual fields count as correctly typed; only non-empty
                    // real values are parsed by TryToPars.
                    if (typecheck == false)
                    {
                        m_message = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueNotRightDataType", "The value '{0}' from the Field '{1}' has not the right datatype!", toValidateTable.Rows[j][conditionList[0]], conditionList[0].Replace("_", " ")));
                        // Type errors carry no inspection or condition ids, so in a sorted log
                        // they come before rows that have ids.
                        WriteErrorToDataTable(++m_errors, m_error, tableName + $", Id:{GetRowId(toValidateTable.Rows[j])}", conditionList[0].Replace("_", " "), m_message);
                    }

                    // Validate the value
                    if (string.IsNullOrEmpty(conditionList[3]) == false)
                    {
                        // The rule groups run whenever the required flag is non-empty text, so
                        // both "true" and "false" definitions get their groups checked.
                        var newToTestRow = toValidateTable.Rows[j];

                        string pacpCode = (toValidateTable.Columns.Contains("PACP_Code") == false)
                            ? null
                            : newToTestRow["PACP_Code"].ToString();

                        // Virtual fields pass an empty value, so regex and calc groups for them
                        // see nothing to check.
                        GetTheRightFormat(isVirtualField ? "" : toValidateTable.Rows[j][conditionList[0]].ToString(), conditionList, newToTestRow, tableName, xmlSchema, conditionList[0], pacpCode, xmlData);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the first seven columns in order. The location label goes into Line and the field
        /// name into Position, which is why WriteErrorLog later splits Line at a comma.
        /// </summary>
        private void WriteErrorToDataTable(int errorCounter, string type, string tableName, string column, object message, int? inspectionId = null, int? conditionId = null)
        {
            m_dtValidationErrors.Rows.Add(new object[] { errorCounter, type, tableName, column, message, inspectionId, conditionId });
        }

        /// <summary>
        /// Runs each rule group of one element definition against one row, gathers ErrorInfo items,
        /// then writes them under a readable location label built from the table type and the row's
        /// key columns.
        /// </summary>
        private void GetTheRightFormat(string value, List<string> conditionList, DataRow toValidateRow, string tableName, DataSet xmlSchema, string fieldName, string pacpCode, DataSet xmlData)
        {
            var errors = new List<ErrorInfo>();
            
            bool dependAllRequired_checked = false;

            // Groups start at index 5 and are six wide (5, 11, 17, ...). Within a group, [i] is a
            // column, [i+1] the rule kind, and [i+2] to [i+5] the parameters the kind uses.
            for (var i = 5; i < conditionList.Count; i += 6)
            {
                // skip conditions that are not defined or are empty
                if (i + 1 >= conditionList.Count || string.IsNullOrEmpty(conditionList[i + 1])) continue;

                switch (conditionList[i + 1])
                {
                    case "regex":
                        // The column named in [i] supplies the value the regex branch is tested
                        // on. When that column is absent or the name is empty, the element's own
                        // value is used.
                        var testValue = !toValidateRow.Table.Columns.Contains(conditionList[i]) 
                            ? toValidateRow[conditionList[0]].ToString() 
                            : conditionList[i] != string.Empty
                                ? toValidateRow[conditionList[i]].ToString()
                                : toValidateRow[conditionList[0]].ToString();
                        
                        // Maps [i] to the switch column, [i+2] to the value that selects the main
                        // pattern, [i+4] to the main pattern and [i+5] to the alternative one.
                        CheckRegularExpression(value, fieldName, errors, conditionList[i], testValue, conditionList[i + 2], conditionList[i + 4], conditionList[i + 5], pacpCode);
                        break;

                    case "depend":
                        // The condition column is [i], the value compared against it is [i+2], the
                        // operator is [i+3] and the option is [i+5]; the element's own field,
                        // index 0, is the one required or forbidden.
                        CheckDependencies(conditionList[i], 
                                          conditionList[i + 2], 
                                          conditionList[i + 3],
                                          conditionList[i + 5],
                                          toValidateRow[conditionList[i]].ToString(), 
                                          toValidateRow, errors, pacpCode, conditionList[0]);
                        break;

                    case "dependAllRequired":
                        //loop so only execute it once
                        if (dependAllRequired_checked) {continue;}
                        CheckDependenciesAllRequired(conditionList, toValidateRow, pacpCode, errors);
                        dependAllRequired_checked = true;
                        break;

                    case "link":
                        CheckLinkedDependencies(value, conditionList, toValidateRow, xmlSchema, fieldName, i, errors, xmlData);
                        break;

                    case "calc":
                        // The calc rule parses the field value and both parameters as int; empty
                        // or decimal text throws FormatException.
                        CheckCalculation(int.Parse(value),
                                         int.Parse(conditionList[i + 4]), 
                                         int.Parse(conditionList[i + 5]),
                                         conditionList[i + 2], fieldName, errors);
                        break;

                    case "coord":
                        CheckCoordinates(toValidateRow, errors);
                        break;
                }
            }
            // This first test stands apart from the chain below; after it rewrites the name, the
            // new text matches none of the later cases.
            if (tableName.Equals("Inspections"))
            {
                tableName = $"{m_inspection} {toValidateRow[0]}";
            }
            if (tableName.Equals("PACP_Inspections"))
            {
                tableName = $"{m_pacpInspection} {toValidateRow[0]}";
            }
            else if (tableName.Equals("LACP_Inspections"))
            {
                tableName = $"{m_lacpInspection} {toValidateRow[0]}";
            }
            else if (tableName.Equals("MH_Inspections"))
            {
                tableName = $"{m_macpInspection} {toValidateRow[0]}";
            }
            else if (tableName.Equals("Conditions") && toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                tableName = $"{m_inspection} {toValidateRow[1]}, {m_condition} {toValidateRow[0]}";
            }
            else if (tableName.Equals("PACP_Conditions") && toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                tableName = $"{m_pacpInspection} {toValidateRow[1]}, {m_pacpCondition} {toValidateRow[0]}";
            }
            else if (tableName.Equals("LACP_Conditions") && toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                tableName = $"{m_lacpInspection} {toValidateRow[1]}, {m_lacpCondition} {toValidateRow[0]}";
            }
            else if (tableName.Equals("MH_Conditions") && toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                tableName = $"{m_macpInspection} {toValidateRow[1]}, {m_macpCondition} {toValidateRow[0]}";
            }
            else if (tableName.Equals("Conditions") && !toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                // means we are validation the Inspection TABLE conditions, so add the ConditionUID to the string
                var unit = m_unitMeter;
                if (m_unit.Equals("true")) unit = m_unitFeet;
                // Without a ConditionID the second column is shown as a distance with a unit, for
                // example "<inspection label> 5, <condition label> at 12.3ft".
                tableName = $"{m_inspection} {toValidateRow[0]}, {m_condition} at {toValidateRow[1]}{unit}";
            }
            else if (tableName.Equals("MH_Conditions") && !toValidateRow.Table.Columns.Contains("ConditionID"))
            {
                // means we are validation the Inspection TABLE conditions, so add the ConditionUID to the string
                var unit = m_unitMeter;
                if (m_unit.Equals("true")) unit = m_unitFeet;
                tableName = $"{m_macpInspection} {toValidateRow[0]}, {m_macpCondition} at {toValidateRow[1]}{unit}";
            }
            else if (tableName.Equals("MH_Connections") && toValidateRow.Table.Columns.Contains("ConnectionID"))
            {
                tableName = $"{m_macpInspection} {toValidateRow[1]}, {m_macpConnections} {toValidateRow[0]}";
            }

            // Each collected error becomes one row: the label plus the row id goes into Line, and
            // ErrorInfo.Name into Position.
            foreach (var error in errors)
            {
                var inspectionId = !toValidateRow.Table.Columns.Contains("InspectionID") ? (int?)null : int.Parse(toValidateRow["InspectionID"].ToString());
                var conditionId = !toValidateRow.Table.Columns.Contains("ConditionID") ? (int?)null : int.Parse(toValidateRow["ConditionID"].ToString());
                WriteErrorToDataTable(++m_errors, m_error, tableName + $", Id:{GetRowId(toValidateRow)}", error.Name, error.Details, inspectionId, conditionId);
            }
        }

        /// <summary>
        /// Encodes which of Northing, Easting and Coordinate_System are empty as a sum of squares
        /// of their 1-based positions (1, 4 and 9). Every combination gives a distinct sum, for
        /// example Easting and Coordinate_System give 4+9=13. A sum not listed in the switch, 0 or
        /// 14, adds no error. All three columns must exist.
        /// </summary>
        private void CheckCoordinates(DataRow toValidateRow, List<ErrorInfo> errorsList)
        {
            var notEmptyCoordinates = new List<string> { "Northing", "Easting", "Coordinate_System" };

            double EmptyCoordinatesError = 0;

            for (int i = 1; i < notEmptyCoordinates.Count + 1; i++)
            {
                if (string.IsNullOrEmpty(toValidateRow[notEmptyCoordinates[i - 1]].ToString()))
                {
                    EmptyCoordinatesError += Math.Pow(i, 2);
                }
            }

            // The sums are whole numbers, so the string is plain digits such as "13", which the
            // cases below match.
            var EmptyCoordinatesErrorStr = Convert.ToString(EmptyCoordinatesError);

            switch (EmptyCoordinatesErrorStr)
            {
                case ("1"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtNorthMissing",
                                    "'Northing' is missing")), "Northing"));
                    break;

                case ("4"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtEastMissing",
                                    "'Easting' is missing")), "Easting"));
                    break;

                case ("5"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtNorthAndEastMissing",
                                    "'Northing' and 'Easting' is missing")), "Northing,Easting"));
                    break;

                case ("9"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtCooSysMissing",
                                    "'Coordinate System' is missing")), "Coordinate System"));
                    break;

                case ("10"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtNorthAndCooSysMissing",
                                    "'Northing' and 'Coordinate System' is missing")), "Northing,Coordinate System"));
                    break;

                case ("13"):

                    errorsList.Add(new ErrorInfo(
                                string.Format("{0} ",
                                Core.Translation.Txt(CLASS_NAME, "ValidTxtEastAndCooSysMissing",
                                    "'Easting' and 'Coordinate System' is missing")), "Easting,Coordinate System"));
                    break;
            }
        }

        /// <summary>
        /// Only the "%" operator is checked: the value must leave the given remainder. For example,
        /// value 7 with base 5 and expected remainder 0 gives 2 and is reported. A base of 0 throws
        /// DivideByZeroException.
        /// </summary>
        private static void CheckCalculation(int toCalc, int baseCalc, int resultCalc, string operatorType, string fieldName, List<ErrorInfo> errorsList)
        {
            if (operatorType != "%" || toCalc % baseCalc == resultCalc) return;

            var calcError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtNotRightIncrement", "{1} The value '{0}' doesn't have the right increment!", toCalc, fieldName));
            errorsList.Add(new ErrorInfo(calcError, fieldName));
        }

        /// <summary>
        /// Link rules check a field's value against a named code list: conditionList[i-1] names the
        /// list. Each code entry's columns 1 to 6 give a linked field, a link kind, an operator, an
        /// option, a format and a pattern. These drive further checks on other fields of the same
        /// row.
        /// </summary>
        private void CheckLinkedDependencies(string value, List<string> conditionList, DataRow toValidateRow, DataSet xmlSchema, string fieldName, int i, List<ErrorInfo> errorsList, DataSet xmlData)
        {
            if (!string.IsNullOrEmpty(conditionList[i - 1]))
            {
                foreach (DataRow schemaRow in xmlSchema.Tables["codes"].Select("name='" + conditionList[i - 1] + "'"))
                {
                    var codesId = schemaRow["codes_Id"].ToString();

                    // The code list must have entries, or CopyToDataTable throws; within it, the
                    // entry whose name equals the field value is looked up.
                    var dependingRow = xmlSchema.Tables["code"].Select("codes_id='" + codesId + "'")
                        .CopyToDataTable().Select("name='" + value + "'");

                    if (dependingRow.Length != 0)
                    {
                        foreach (var row in dependingRow)
                        {
                            var linkedName = row[1].ToString();
                            var linkedType = row[2].ToString();
                            var linkOperatorType = row[3].ToString();
                            var linkOptionFormat = row[4].ToString();
                            var linkformat = row[5].ToString();
                            var linkRegEx = row[6].ToString();

                            switch (linkedType)
                            {
                                case "lDepend":
                                    if (toValidateRow.Table.Columns.Contains(linkedName))
                                        CheckDependencies(linkedName, linkformat, linkOptionFormat, linkRegEx, toValidateRow[linkedName].ToString(), toValidateRow, errorsList, toValidateRow[fieldName].ToString(), null);
                                    break;
                                case "lDependOn":
                                    if (toValidateRow.Table.Columns.Contains(linkedName))
                                        CheckDependeciesOn(toValidateRow[linkedName].ToString(), linkedName, toValidateRow[linkOperatorType].ToString(),
                                        linkformat, linkOptionFormat, toValidateRow[fieldName].ToString(), errorsList);
                                    break;
                                case "lcalc":
                                    if (toValidateRow.Table.Columns.Contains(linkedName))
                                        CheckCalculation(int.Parse(toValidateRow[linkedName].ToString()), int.Parse(linkformat), int.Parse(linkOptionFormat), linkOperatorType, fieldName, errorsList);
                                    break;
                                case "lregex":
                                    if (toValidateRow.Table.Columns.Contains(linkedName))
                                        CheckRegularExpression(toValidateRow[linkedName].ToString(), linkedName, errorsList,
                                    linkedName, m_unit, linkOperatorType, linkformat, linkOptionFormat, toValidateRow[fieldName].ToString());
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The value is not in the named list; this is reported once per list entry
                        // with that name.
                        errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtCodeNotExists", "{1} The code '{0}' doesn't exists!", value, fieldName)), fieldName));
                    }
                }
            }
        }

        /// <summary>
        /// dependent has the form "Table|Column". The first row of Table whose InspectionID equals
        /// dependentValue must have DP, LG or LP in Column; a missing row or column adds no error.
        /// </summary>
        private void CheckPipeUse(DataSet xmlData, string dependent, string dependentValue, string code, string fieldName, List<ErrorInfo> errorsList)
        {
            var parts = dependent.Split('|');

            string testValue = null;
            // Find returns null if not found
            var dependentRow = xmlData.Tables[parts[0]].AsEnumerable().FirstOrDefault(x => x["InspectionID"].ToString().Equals(dependentValue));
            if (dependentRow != null && dependentRow.Table.Columns.Contains(parts[1]))
            {
                testValue = dependentRow[parts[1]].ToString();
            }

            if (testValue != null && !testValue.Equals("DP") && !testValue.Equals("LG") && !testValue.Equals("LP"))
            {
                var pipeUseError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtWrongPipeUse", "'Pipe Use' for the code {0} must be Dam Pipe (DP), Levee Gravity Pipe (LG) or Levee Pressure Pipe (LP)", code));
                errorsList.Add(new ErrorInfo(pipeUseError, fieldName));
            }
        }

        /// <summary>
        /// Reports only when dependentValue equals format and is not blank, and the value is
        /// non-blank and differs from optionFormat; every other combination passes.
        /// </summary>
        private void CheckDependeciesOn(string value, string dependent, string dependentValue, string format, string optionFormat, string code, List<ErrorInfo> errorsList)
        {
            if (dependentValue != format) return;
            if (string.IsNullOrWhiteSpace(dependentValue)) return;
            if (value == optionFormat) return;
            if (string.IsNullOrWhiteSpace(value)) return;

            var name = dependent.Replace("_", " ");
            var dependError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueDependentOn", "'{0}' for the code '{1}' should have value '{2}'", name, code, optionFormat));
            errorsList.Add(new ErrorInfo(dependError, name));
        }

        /// <summary>
        /// columnName holds the condition column. When field is given, the field becomes the
        /// checked column instead, and the condition column is kept as dependColumnName for the
        /// message. With "equals" or "!equals", option "1" requires a value and "0" allows only
        /// empty or "false". Other operators apply the option directly.
        /// </summary>
        private void CheckDependencies(string columnName, string toTestValue, string operatorType, string option, string optional,
            DataRow toValidateRow, List<ErrorInfo> errorsList, string code, string field)
        {
            var dependColumnName = columnName;
            if (!string.IsNullOrWhiteSpace(field)) columnName = field;

            string dependetError = string.Empty;
            switch (operatorType)
            {
                case "equals":
                    if (optional.Equals(toTestValue))
                    {
                        switch (option)
                        {
                            case "0":
                            // A value of "false" counts as empty here, so unchecked boolean fields
                            // pass the "must be empty" rule.
                            if (!string.IsNullOrEmpty(toValidateRow[columnName].ToString())
                                    && toValidateRow[columnName].ToStringWithBoolLower() != "false")
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldEmptyRequired", "The field needs to be empty!"));
                                }
                                break;
                            case "1":
                                if (string.IsNullOrEmpty(toValidateRow[columnName].ToString()))
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldNotEmptyRequired", "The field is required!"));
                                }
                                break;
                        }
                    }
                    break;
                case "!equals":
                    if (!optional.Equals(toTestValue))
                    {
                        switch (option)
                        {
                            case "0":
                            if (!string.IsNullOrEmpty(toValidateRow[columnName].ToString())
                                    && toValidateRow[columnName].ToStringWithBoolLower() != "false")
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldNeedEmptyRequired", "The field needs to be empty!"));
                                }
                                break;
                            case "1":
                                if (string.IsNullOrEmpty(toValidateRow[columnName].ToString()))
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueRequired", "A value is required!"));
                                }
                                break;
                        }
                    }
                    break;
                default:
                    // "Circular" in the condition value exempts the required check; a present
                    // value is then checked against the option: "0" allows only "false", "1"
                    // forbids "false".
                    if (string.IsNullOrEmpty(toValidateRow[columnName].ToString())
                        && option.Equals("1")
                        && (!optional.Equals("Circular")))
                    {
                        dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldIsRequired", "The field is required!"));
                    }
                    else if (!string.IsNullOrEmpty(toValidateRow[columnName].ToString()))
                    {
                        switch (option)
                        {
                            case "0":
                                if (toValidateRow[columnName].ToString().Equals("false", StringComparison.InvariantCultureIgnoreCase) == false)
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueNotRequired", "A value for this field isn't allowed!"));
                                }
                                break;
                            case "1":
                                if (toValidateRow[columnName].ToString().Equals("false",StringComparison.InvariantCultureIgnoreCase))
                                {
                                    dependetError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueIsRequired", "A value for this field is required!"));
                                }
                                break;
                        }
                    }
                    break;
            }

            // With a code, the message names the condition column; without one, it names the field
            // together with the condition column's value in this row.
            if (!string.IsNullOrEmpty(dependetError))
            {
                if (!string.IsNullOrEmpty(code))
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueForCodeRequired", "'{0}' for the code '{1}' {2}", dependColumnName.Replace("_", " "), code, dependetError)), dependColumnName.Replace("_", " ")));
                }
                else
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueRequiredForField", "'{0}' for the value in {1} '{2}' {3}", field.Replace("_", " "), dependColumnName.Replace("_", " "), toValidateRow[dependColumnName], dependetError)), field.Replace("_", " ")));
                }
            }
        }

        private string GetRowId(DataRow row)
        {
            // "Id" stands in when the first column is null, so labels always have something after
            // "Id:".
            return row.IsNull(0) ? "Id" : row[0].ToString();
        }

        /// <summary>
        /// Reports only when every dependAllRequired group fails its own test: the first group that
        /// passes sets allTested to false and stops the loop. A virtual field has no value, so its
        /// groups are decided by comparisons on the group columns alone.
        /// </summary>
        private void CheckDependenciesAllRequired(List<string> conditionList, DataRow toValidateRow, string code, List<ErrorInfo> errorsList)
        {
            string dependentError = null;
            bool allTested = true;
            bool isVirtualField = false;
            string optionalFieldName = "";

            for (var i = 5; i < conditionList.Count; i += 6)
            {
                if (i + 1 >= conditionList.Count 
                    || string.IsNullOrEmpty(conditionList[i + 1]) 
                    || conditionList[i + 1] != "dependAllRequired")
                    continue;

                // check if the columnName from the field has a value
                var fieldName = conditionList[i];
                var operatorType = conditionList[i + 3];
                var optionalFieldValue = conditionList[i + 2];
                var mandatory = conditionList[i + 5];
                // The group's column value is lowercased for booleans, so an equals test against
                // "true" works with boolean columns.
                var currentRowFieldValue = toValidateRow[conditionList[i]].ToStringWithBoolLower();
                var optionalField = (!string.IsNullOrWhiteSpace(conditionList[0]))
                    ? conditionList[0]
                    : fieldName;

                // Once any group involves a virtual field, it stays set, and the final report uses
                // the "at least one ... is required" wording.
                isVirtualField = isVirtualField || optionalField.StartsWith("Virtual");
                var currentOptionalFieldValue = isVirtualField ? "" : toValidateRow[optionalField].ToString();
                // The last group examined supplies the field name used in messages.
                optionalFieldName = fieldName;

                switch (operatorType)
                {
                    case "equals":
                        if (currentRowFieldValue.Equals(optionalFieldValue)
                            && mandatory == "1"
                            && string.IsNullOrEmpty(currentOptionalFieldValue))
                        {
                            dependentError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldNotEmptyRequired", "The field is required!"));
                        }
                        else
                        {
                            allTested = false;
                        }
                        break;
                    case "!equals":
                        if (!currentRowFieldValue.Equals(optionalFieldValue)
                            && mandatory == "1"
                            && string.IsNullOrEmpty(currentOptionalFieldValue))
                        {
                            dependentError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueRequired", "A value is required!"));
                        }
                        else
                        {
                            allTested = false;
                        }
                        break;
                    default:
                        if (string.IsNullOrEmpty(currentOptionalFieldValue)
                            && mandatory.Equals("1")
                            && (!currentRowFieldValue.Equals("Circular")))
                        {
                            dependentError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldIsRequired", "The field is required!"));
                        }
                        else if (!string.IsNullOrEmpty(currentOptionalFieldValue))
                        {
                            if (mandatory == "1"
                                && currentOptionalFieldValue.Equals("false",StringComparison.InvariantCultureIgnoreCase))
                            {
                                dependentError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueIsRequired", "A value for this field is required!"));
                            }
                            else
                            {
                                allTested = false;
                            }
                        }
                        break;
                }

                if (!allTested) break;
            }

            // For virtual fields the error is added whenever all groups failed, even if no group
            // set a message text.
            if (allTested && isVirtualField)
            {
                if (!string.IsNullOrEmpty(code))
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueForCodeRequiredVirtualField", "'{0}' for the code '{1}' {2}", optionalFieldName.Replace("Virtual_", "").Replace("_", " "), code, dependentError)), optionalFieldName.Replace("Virtual_", "").Replace("_", " ")));
                }
                else
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueRequiredForVirtualField", " At least one '{0}' is required", conditionList[0].Replace("Virtual_", "").Replace("_", " "))), conditionList[0].Replace("Virtual_", "").Replace("_", " ")));
                }
            }
            else if (allTested && !string.IsNullOrEmpty(dependentError))
            {
                if (!string.IsNullOrEmpty(code))
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueForCodeRequiredVirtualField", "'{0}' for the code '{1}' {2}", optionalFieldName.Replace("Virtual_", "").Replace("_", " "), code, dependentError)), optionalFieldName.Replace("Virtual_", "").Replace("_", " ")));
                }
                else
                {
                    errorsList.Add(new ErrorInfo(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtValueRequiredForField", "'{0}' for the value in {1} '{2}' {3}", conditionList[0].Replace("_", " "), optionalFieldName.Replace("_", " "), toValidateRow[optionalFieldName], dependentError)), conditionList[0].Replace("Virtual_", "").Replace("_", " ")));
                }
            }
        }

        /// <summary>
        /// An empty value is never checked. With a switch column and a match between the switch
        /// value and trueOrFalse (ignoring case), the main pattern applies; with no match, the
        /// alternative applies. Without a switch column, the main pattern applies, or a date parse
        /// when it is "YYYYMMDD".
        /// </summary>
        private static void CheckRegularExpression(string value, string fieldName, List<ErrorInfo> errorsList, string toTest, string toTestTrueOrFalse, string trueOrFalse, string regEx, string optionalRegEx, string code)
        {
            var regExError = string.Empty;
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(toTest) && toTestTrueOrFalse.Equals(trueOrFalse, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!Regex.IsMatch(value, regEx))
                    {
                        regExError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtNotExpectedFormat1", "The value '{0}' doesn't match the expected format", value));
                    }
                }
                else if (!string.IsNullOrEmpty(toTest) && !toTestTrueOrFalse.Equals(trueOrFalse, StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!Regex.IsMatch(value, optionalRegEx))
                    {
                        regExError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtNotExpectedFormat2", "The value '{0}' doesn't match the expected format", value));
                        // The failing alternative pattern replaces regEx so the hint lookup below
                        // describes the pattern that actually failed.
                        regEx = optionalRegEx;
                    }
                }
                else
                {
                    if (regEx.Equals("YYYYMMDD"))
                    {
                        //Check date
                        DateTime dateTime;
                        // DateTime.TryParse uses the current culture; the "YYYYMMDD" token only
                        // selects this parse and is not used as a format string.
                        if (!DateTime.TryParse(value, out dateTime))
                        {
                            regExError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtNotExpectedFormat3", "The value '{0}' doesn't match the expected format", value));
                        }
                    }
                    else
                    {
                        if (!Regex.IsMatch(value, regEx))
                        {
                            regExError = string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtNotExpectedFormat4", "The value '{0}' doesn't match the expected format", value));
                        }
                    }
                }
                if (!string.IsNullOrEmpty(regExError))
                {
                    string message;
                    // Turns known patterns into readable hints such as "###.#". A failed
                    // "^[0-9]{1,3}$" ends the message with " ###!", and unknown patterns leave an
                    // empty hint, so the message ends with " !".
                    switch (regEx)
                    {
                        case "^[0-9]{1,3}([.or,][0-9]{0,1})?$":
                            message = "###.#";
                            break;
                        case "^[0-9]{1,3}([.or,][0-9]{0,2})?$":
                            message = "###.##";
                            break;
                        case "^[0-9]{1,3}$":
                            message = "###";
                            break;
                        case "^[0-9]{1,4}$":
                            message = "####";
                            break;
                        case "^[0-9]{1,5}$":
                            message = "#####";
                            break;
                        case "^[0-9]{0,3}$":
                            message = "###";
                            break;
                        case "^[0-9]{0,4}$":
                            message = "####";
                            break;
                        case "^(|[0-9]{1,2}([.or,][0-9]{0,1})?)$":
                            message = "##.#";
                            break;
                        case "^[0-9]{1,4}([.or,][0-9]{0,1})?$":
                            message = "####.#";
                            break;
                        case "^(|[0-9]{4})$":
                            message = "####";
                            break;
                        case "^(|[0-9]{1,6})?$":
                            message = "######";
                            break;
                        case "^[0-9]?$|^[1-9][0-9]?$|^100$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween0and100", "must be between 0 and 100");
                            // Range hints for percentage-style patterns get " in 5% increment"
                            // appended when the value is not a whole multiple of 5.
                            message = CheckFiverIncrement(value, message);
                            break;
                        case "^1[0-2]$|^[1-9]$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween1and12", "must be between 1 and 12");
                            break;
                        case "^[0-9]{1,2}([.or,][0-9]{0,3})?$":
                            message = "##.###";
                            break;
                        case "^[0-9]{1,4}([.or,][0-9]{0,3})?$":
                            message = "####.###";
                            break;
                        case "^[0-9]{1,4}([.or,][0-9]{0,2})?$":
                            message = "####.##";
                            break;
                        case "^[0-9]{1,3}([.or,][0-9]{0,3})?$":
                            message = "###.###";
                            break;
                        // Regular expression for 5% increment             
                        case "^(?:[05]|[0-9][05]|100)$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween0and100increment5", "must be between 0 and 100");
                            message = CheckFiverIncrement(value, message);
                            break;
                        // Regular expression for 5% increment             
                        case "^(?:[05]|[1-3][05]|40)$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween0and40", "must be between 0 and 40");
                            message = CheckFiverIncrement(value, message);
                            break;
                        // Regular expression for 5% increment             
                        case "^(?:[05]|[1-4][05]|50)$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween0and50", "must be between 0 and 50");
                            message = CheckFiverIncrement(value, message);
                            break;
                        // Regular expression for 5% increment
                        case "^(?:45|[5-9][05]|100)$":
                        case "^(?:[4-9][05]|100)$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween40and100", "must be between 40 and 100");
                            message = CheckFiverIncrement(value, message);
                            break;
                        // Regular expression for 5% increment
                        case "^(?:55|[6-9][05]|100)$":
                        case "^(?:[5-9][05]|100)$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtBetween50and100increment5", "must be between 50 and 100");
                            message = CheckFiverIncrement(value, message);
                            break;
                        case "^[3,6,9,12]$":
                            message = Core.Translation.Txt(CLASS_NAME, "ValidTxtCardinalPositions", "must be the cardinal positions (12,3,6,9)");
                            break;
                        default:
                            message = string.Empty;
                            break;
                    }
                    regExError += $" {message}!";
                }

                if (!string.IsNullOrEmpty(regExError))
                {
                    fieldName = fieldName.Replace("_", " ");
                    // Underscores in the field name become spaces; with a code, the translated
                    // "for the code" form is used.
                    var exError = !string.IsNullOrEmpty(code) ? string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtFieldForCode", "'{0}' for the code '{1}' {2}", fieldName, code, regExError)) : $"'{fieldName}' {regExError}";
                    errorsList.Add(new ErrorInfo(exError, fieldName));
                }
            }
        }

        /// <summary>
        /// Appends the increment note when the value is not an integer or not divisible by 5; for
        /// example "35" leaves the text unchanged, while "37" and "abc" get the note.
        /// </summary>
        private static string CheckFiverIncrement(string value, string format)
        {
            if (!int.TryParse(value, out var prozent) || prozent % 5 != 0)
            {
                format += Core.Translation.Txt(CLASS_NAME, "ValidTxt5increment", " in 5% increment");
            }

            return format;
        }

        /// <summary>
        /// Parses with the current culture. "string" always passes, while an unknown type name
        /// returns false and is therefore reported as a wrong data type. For example, "12.5" fails
        /// "int" but passes "decimal".
        /// </summary>
        private bool TryToPars(string type, string value)
        {
            switch (type)
            {
                case "long":
                    long l;
                    return (long.TryParse(value, out l));
                case "int":
                    int i;
                    return (int.TryParse(value, out i));
                case "decimal":
                    decimal d;
                    return (decimal.TryParse(value, out d));
                case "string":
                    return true;
                case "boolean":
                    bool b;
                    return (bool.TryParse(value, out b));
                case "date":
                    DateTime dt;
                    return (DateTime.TryParse(value, out dt));
                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// Writes the current error table to a timestamped log under the root folder's
        /// Common\Protocols. Line values are split at a comma, the table is sorted, and rows are
        /// numbered from 1 in the new order. The sorted table replaces m_dtValidationErrors.
        /// </summary>
        private void WriteErrorLog(FileName file)
        {
            if (m_dtValidationErrors.Rows.Count > 0)
            {
                var protocolFolder = Path.Combine(V9DataStructure.RootFolder, "Common\\Protocols");
                // The name follows "Validation_Log__yyyyMMdd_HHmmss.log"; the doubled underscore
                // comes from the literal's own trailing underscore.
                file.LogFileName = $@"{protocolFolder}\{"Validation_Log_"}_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}.log";

                System.Text.StringBuilder sbErrorProtocol = new System.Text.StringBuilder();
                sbErrorProtocol.Append("***************************************************************\r\n");

                // The header lists the file name and directory of every original import file.
                foreach (string importFileName in file.OriginalImportFileList)
                {
                    sbErrorProtocol.Append(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtProjectName", "Project name: {0}{1}", importFileName, Environment.NewLine)));
                    sbErrorProtocol.Append(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtProjectDirectory", "Project directory: {0}{1}", Path.GetDirectoryName(importFileName), Environment.NewLine)));
                }

                sbErrorProtocol.Append(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtDateTime", "Date / Time: {0}{1}", DateTime.Now, Environment.NewLine)));
                sbErrorProtocol.Append(string.Format(Core.Translation.Txt(CLASS_NAME, "ValidTxtStandard", "Standard: {0}{1}", file.SchemaType, Environment.NewLine)));
                sbErrorProtocol.Append("***************************************************************\r\n");

                //Split a combined "line,position" value into the Line and Position columns
                for (var i = 0; i < m_dtValidationErrors.Rows.Count; i++)
                {
                    var line = m_dtValidationErrors.Rows[i]["Line"].ToString();

                    if (!string.IsNullOrEmpty(line))
                    {
                        // Location labels like "<inspection> 5, <condition> 3, Id:3" contain
                        // commas. Text before the first comma stays in Line, and the rest replaces
                        // Position, including a field name written there. Index 0 is not split.
                        var indexOfColon = line.IndexOf(",", StringComparison.Ordinal);

                        if (indexOfColon > 0)
                        {
                            var firstline = line.Substring(0, indexOfColon);
                            var secondline = line.Substring((indexOfColon + 1));

                            m_dtValidationErrors.Rows[i]["Line"] = firstline;
                            m_dtValidationErrors.Rows[i]["Position"] = secondline;
                        }
                    }
                }

                // Line is a string column, so it sorts as text ("10" before "9"), and rows without
                // ids sort first.
                m_dtValidationErrors.DefaultView.Sort = "InspectionID ASC, ConditionID ASC, Line ASC";
                // ToTable returns a new table; this is the table Compare hands back when a log is
                // written.
                m_dtValidationErrors = m_dtValidationErrors.DefaultView.ToTable();

                var tempErrorCount = 0;

                for (var i = 0; i < m_dtValidationErrors.Rows.Count; i++)
                {
                    // Columns.Count - 3 leaves out SourceFile, IsError and IsWarning. With ten
                    // columns, j stops at 6, so neither end-of-row test is met, every written
                    // value is followed by ", ", and AppendLine ends the row.
                    for (var j = 0; j < m_dtValidationErrors.Columns.Count - 3; j++)
                    {
                        if (m_dtValidationErrors.Columns[j].ToString().Equals("Nr"))
                        {
                            // The written number is the position in the sorted order, not the
                            // stored Nr.
                            sbErrorProtocol.Append(tempErrorCount = (tempErrorCount + 1));
                            sbErrorProtocol.Append(j == m_dtValidationErrors.Columns.Count - 1 ? "\n" : ", ");
                        }
                        else if (!string.IsNullOrEmpty(m_dtValidationErrors.Rows[i][j].ToString()))
                        {
                            if (!m_dtValidationErrors.Columns[j].ToString().Equals("InspectionID") && !m_dtValidationErrors.Columns[j].ToString().Equals("ConditionID"))
                            {
                                sbErrorProtocol.Append(m_dtValidationErrors.Rows[i][j]);
                                sbErrorProtocol.Append(j == (m_dtValidationErrors.Columns.Count - 3) ? "\n" : ", ");
                            }
                        }
                    }
                    sbErrorProtocol.AppendLine();
                }
                // append: false overwrites a log with the same name; the timestamp in the name
                // normally keeps names distinct.
                var writeLogFile = new StreamWriter(file.LogFileName, false);
                writeLogFile.WriteLine(sbErrorProtocol.ToString());
                writeLogFile.Close();
            }
        }

        /// <summary>
        /// One finding from a rule check: Details is the message text and Name the field label,
        /// which GetTheRightFormat writes into the Position column.
        /// </summary>
        private class ErrorInfo
        {
            public ErrorInfo(string details, string name)
            {
                Name = name;
                Details = details;
            }

            public string Name { get; set; }
            public string Details { get; set; }
        }
        #endregion
    }
}
