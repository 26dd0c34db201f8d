/*
 * Checks an observation catalog held in the CatalogBase data set against an XML check file, and
 * also adds a profile to that data set and keeps the editor's statistics fields current.
 * AddProfile loads one profile's rows from the catalog database, links the profile to every
 * catalog through new CPX rows, and then calls Statistics and AppendCATPRO. AppendCATPRO and
 * AppendPARAM use AppendColumn to add extra columns to the CPX and PARAMX link tables, then copy
 * in fields from the referenced CATPRO or PARAM row. The public CheckCatalog method writes one
 * protocol file per profile in CATPRO and runs the private CheckCatalog on each. That check
 * compares the columns, lists and column properties the file describes with the profile's COL, LC
 * and List rows. CompareText, CompareNumeric and CompareBool decide each property comparison.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Security.Policy;
using Infragistics.Win.UltraWinDataSource;

using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.DATA;
using TORLATIX.Core.XML;
using TORLATIX.Core.LICENSE.V6;
using TORLATIX.Core.LICENSE.V9;
using TORLATIX.Core_WIN;
using TORLATIX.Core_WIN.LIB;
using TORLATIX.Core_WIN.RESOURCES;
using TORLATIX.Net;
using TORLATIX.Tech.CS;


using TORLATIX.Data;
using TORLATIX.Data.ADO;
using TORLATIX.Data.ADO.TYP;
using TORLATIX.Data.DOV;
using TORLATIX.Data.EDV;

using TORLATIX.ValvaRia.Archive;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.UI;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.UI;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MeasurementStart.UI;
using TORLATIX.ValvaRia.Monitoring;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.TallaDor;
using TORLATIX.ValvaRia.TallaDor.UI;
using TORLATIX.ValvaRia.FileTransfer;
using TORLATIX.ValvaRia.Financial;
using TORLATIX.ValvaRia.Financial.UI;
using TORLATIX.ValvaRia.Inclination;
using TORLATIX.ValvaRia.Inclination.UI;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.UI;
using TORLATIX.ValvaRia.Reporting.UI;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.EN13508;
using TORLATIX.ValvaRia.Unfolding;
using TORLATIX.ValvaRia.Unfolding.DATA;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI;

using TORLATIX.ValvaRia.VX;
using TORLATIX.ValvaRia.VX.DATABASE;

using DataValidator;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using unvell.ReoGrid;

#endregion // Using Directives

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// UserControl ObservationCatalogEditor.
    /// </summary>
    public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Loads the rows of the given profile into CatalogBase and links it to the catalogs. It
        /// returns false only when an exception is caught and shown. A null profile, or
        /// DefaultCatalogInfo that fails ConnectionInfo.IsValid, leaves everything unchanged and
        /// still returns true.
        /// </summary>
        public bool AddProfile(CATPRO profile)
        {
            bool returnValue = true;
            if (profile != null && ConnectionInfo.IsValid(DefaultCatalogInfo))
            {
                try
                {
                    Guid profilePk = profile.PRO_PK;
                    DataConnector catalogConnection = new DataConnector(DefaultCatalogInfo);
                    // Copies the connection string that the new connector holds back into
                    // DefaultCatalogInfo before the second connector is built from it.
                    DefaultCatalogInfo.ConnectionString = catalogConnection.Connection.ConnectionString;
                    // The name "WCCAT" matches the WCCATEntities container used in the list item
                    // query below.
                    CatalogDatabase catalogDatabase = new CatalogDatabase(new DataConnector(catalogConnection, "WCCAT", true), false);

                    // Each query selects rows by the profile key with a GUID literal and fills the
                    // CatalogBase table named next to it. The string array gives the prefix of
                    // that table's columns.
                    catalogDatabase.PROFILES(@"T0.PRO_PK = GUID'" + profilePk + @"'").FillDataTableFromEntityObject(CatalogBase, "CATPRO", new string[] { "PRO_" });
                    catalogDatabase.COLUMNS(@"T0.COL_Profile_FK = GUID'" + profilePk + @"'").FillDataTableFromEntityObject(CatalogBase, "COL", new string[] { "COL_" });
                    catalogDatabase.LISTCLASSES(@"T0.LC_Profile_FK = GUID'" + profilePk + @"'").FillDataTableFromEntityObject(CatalogBase, "LC", new string[] { "LC_" });
                    // List items carry no profile key, so they are selected through a subquery on
                    // the keys of the list classes that belong to the profile.
                    catalogDatabase.LISTITEMS(@"T0.LIST_Class_FK In (SELECT VALUE T1.LC_PK FROM WCCATEntities.LC AS T1 WHERE (T1.LC_Profile_FK = GUID'" + profilePk + @"'))").FillDataTableFromEntityObject(CatalogBase, "LIST", new string[] { "LIST_" });
                    // Adds one CPX row per CATALOG row, each with a new key pointing at the new
                    // profile. With two catalogs, two CPX rows are added.
                    foreach (DataRow dataRow in CatalogBase.Tables["CATALOG"].Select())
                    {
                        DataRow newRow = CatalogBase.Tables["CPX"].NewRow();
                        newRow["CPX_PK"] = Guid.NewGuid();
                        newRow["CPX_Catalog_FK"] = dataRow["CAT_PK"];
                        newRow["CPX_Profile_FK"] = profilePk;
                        newRow["CPX_SysData"] = 0m;
                        newRow["CPX_TimeStamp"] = DateTime.Now;
                        newRow["CPX_Control"] = 1;
                        CatalogBase.Tables["CPX"].Rows.Add(newRow);
                    }
                    // AcceptChanges marks the new link rows as unchanged, so the table's change
                    // tracking no longer reports them as added.
                    CatalogBase.Tables["CPX"].AcceptChanges();
                    int profiles = CatalogBase.ProfileCount;
                    Statistics();
                    // Has to run after the CPX rows exist, so the new links also get their PRO_
                    // columns filled from CATPRO.
                    AppendCATPRO();
                    if (m_loggingAddedProfiles)
                    {
                        editor_CreateLog(this, "Add [" + profile.PRO_Format + "]", "LOG", "OK!", "New profile successfully added!");
                    }

                }
                catch (Exception exc)
                {
                    returnValue = false;
                    ShowError(exc, CLASS_NAME, "AddProfile()");
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Shows the row counts of the catalog tables in the statistics fields. The catalog count
        /// is fixed at "1". Any exception, such as a table name missing from CatalogBase, ends the
        /// update and leaves the fields that follow it as they were.
        /// </summary>
        private void Statistics()
        {
            if (CatalogBase != null)
            {
                try
                {
                    textNoOfCatalogs.Text = "1";
                    textNoOfProfiles.Text = CatalogBase.Tables["CATPRO"].Rows.Count.ToString();
                    textNoOfCodeClasses.Text = CatalogBase.Tables["CLASS"].Rows.Count.ToString();
                    textNoOfBaseCodes.Text = CatalogBase.Tables["BASECODE"].Rows.Count.ToString();
                    textNoOfExtensions.Text = CatalogBase.Tables["CHAREXT"].Rows.Count.ToString();
                    textNoOfListClasses.Text = CatalogBase.Tables["LC"].Rows.Count.ToString();
                    textNoOfColumns.Text = CatalogBase.Tables["COL"].Rows.Count.ToString();
                    textNoOfParameters.Text = CatalogBase.Tables["PARAM"].Rows.Count.ToString();
                    textNoOfRatings.Text = CatalogBase.Tables["RATING"].Rows.Count.ToString();

                    string filter = "";
                    if (m_currentCatalog != null)
                    {
                        // With a current catalog, trash rows are limited to those that reference
                        // its CAT_PK.
                        filter = filter + "(T_Reference_REF = '" + m_currentCatalog["CAT_PK"] + "')";
                    }
                    // The trash count is narrowed to this workstation unless all trash items are
                    // shown. The AND is only added when a catalog condition precedes it.
                    if (!m_viewTrashShowAll && !string.IsNullOrEmpty(WorkstationName))
                    {
                        filter = filter + (filter.Length > 0 ? " AND " : "") + "(T_Workstation = '" + WorkstationName + "')";
                    }
                    // An empty filter selects every trash row. With a current catalog and
                    // WorkstationName "WS1" the filter becomes "(T_Reference_REF = '<CAT_PK>') AND
                    // (T_Workstation = 'WS1')".
                    textNoOfDeletedItems.Text = CatalogBase.Tables["CATTRASH"].Select(filter).Count().ToString();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Add item to PARAMX column set.
        /// </summary>
        /// <param name="all">
        /// Add all columns.
        /// </param>
        private void AppendPARAM(bool all)
        {
            // AppendColumn skips columns that already exist, so repeated calls only add what is
            // missing.
            AppendColumn("PARAMX", "PARAM_PK", typeof(Guid));
            AppendColumn("PARAMX", "PARAM_Catalog_FK", typeof(Guid));
            AppendColumn("PARAMX", "PARAM_ID", typeof(string));
            AppendColumn("PARAMX", "PARAM_DataType", typeof(string));
            AppendColumn("PARAMX", "PARAM_Placeholder", typeof(string));
            AppendColumn("PARAMX", "PARAM_Caption", typeof(string));
            AppendColumn("PARAMX", "PARAM_Prefix", typeof(string));
            AppendColumn("PARAMX", "PARAM_Suffix", typeof(string));
            AppendColumn("PARAMX", "PARAM_Unit", typeof(string));
            AppendColumn("PARAMX", "PARAM_Internal", typeof(string));
            AppendColumn("PARAMX", "PARAM_TypeFlags", typeof(long));
            AppendColumn("PARAMX", "PARAM_ToolTip", typeof(string));
            AppendColumn("PARAMX", "PARAM_SortOrder", typeof(int));
            AppendColumn("PARAMX", "PARAM_SysData", typeof(Decimal));
            AppendColumn("PARAMX", "PARAM_Deleted", typeof(DateTime));
            AppendColumn("PARAMX", "PARAM_TimeStamp", typeof(DateTime));
            AppendColumn("PARAMX", "PARAM_Control", typeof(int));

            // The filter tests PARAMX's own copied PARAM_Placeholder column. Rows not filled yet
            // hold null there and are always selected. With all false, rows already filled with a
            // non-null placeholder are skipped.
            string filter = all ? "" : "PARAM_Placeholder Is Null";
            foreach (DataRow row in CatalogBase.Tables["PARAMX"].Select(filter))
            {
                // Joins through PX_Param_FK. A PARAMX row with no matching PARAM row keeps null in
                // its copied columns. When several rows match, only the first is used.
                DataRow[] dataRows = CatalogBase.Tables["PARAM"].Select("PARAM_PK = '" + row["PX_Param_FK"] + "'");
                if (dataRows.Length > 0)
                {
                    row["PARAM_PK"] = dataRows[0]["PARAM_PK"];
                    row["PARAM_Catalog_FK"] = dataRows[0]["PARAM_Catalog_FK"];
                    row["PARAM_ID"] = dataRows[0]["PARAM_ID"];
                    row["PARAM_DataType"] = dataRows[0]["PARAM_DataType"];
                    row["PARAM_Placeholder"] = dataRows[0]["PARAM_Placeholder"];
                    row["PARAM_Caption"] = dataRows[0]["PARAM_Caption"];
                    row["PARAM_Prefix"] = dataRows[0]["PARAM_Prefix"];
                    row["PARAM_Suffix"] = dataRows[0]["PARAM_Suffix"];
                    row["PARAM_Unit"] = dataRows[0]["PARAM_Unit"];
                    row["PARAM_Internal"] = dataRows[0]["PARAM_Internal"];
                    row["PARAM_TypeFlags"] = dataRows[0]["PARAM_TypeFlags"];
                    row["PARAM_ToolTip"] = dataRows[0]["PARAM_ToolTip"];
                    row["PARAM_SortOrder"] = dataRows[0]["PARAM_SortOrder"];
                    row["PARAM_SysData"] = dataRows[0]["PARAM_SysData"];
                    row["PARAM_Deleted"] = dataRows[0]["PARAM_Deleted"];
                    row["PARAM_TimeStamp"] = dataRows[0]["PARAM_TimeStamp"];
                    row["PARAM_Control"] = dataRows[0]["PARAM_Control"];
                }
            }
            // Accepts the copied values so they are not reported as pending modifications.
            CatalogBase.Tables["PARAMX"].AcceptChanges();
        }

        /// <summary>
        /// Append CATPRO data to CPX.
        /// </summary>
        private void AppendCATPRO()
        {
            // Adds the profile columns to CPX, so each link row also shows its profile's data in
            // the same row.
            AppendColumn("CPX", "PRO_PK", typeof(Guid));
            AppendColumn("CPX", "PRO_CatPro_REF", typeof(Guid));
            AppendColumn("CPX", "PRO_CatDir_REF", typeof(Guid));
            AppendColumn("CPX", "PRO_Format", typeof(string));
            AppendColumn("CPX", "PRO_Description", typeof(string));
            AppendColumn("CPX", "PRO_ExportType", typeof(string));
            AppendColumn("CPX", "PRO_Created", typeof(DateTime));
            AppendColumn("CPX", "PRO_Updated", typeof(DateTime));
            AppendColumn("CPX", "PRO_Scored", typeof(bool));
            AppendColumn("CPX", "PRO_SortOrder", typeof(int));
            AppendColumn("CPX", "PRO_SysData", typeof(Decimal));
            AppendColumn("CPX", "PRO_Deleted", typeof(DateTime));
            AppendColumn("CPX", "PRO_TimeStamp", typeof(DateTime));
            AppendColumn("CPX", "PRO_Control", typeof(int));

            // Goes through every CPX row, not only new ones, so each call refreshes the copied
            // profile values from CATPRO.
            foreach (DataRow row in CatalogBase.Tables["CPX"].Select())
            {
                // A link whose CPX_Profile_FK has no CATPRO row keeps its PRO_ columns as they
                // are.
                DataRow[] dataRows = CatalogBase.Tables["CATPRO"].Select("PRO_PK = '" + row["CPX_Profile_FK"] + "'");
                if (dataRows.Length > 0)
                {
                    row["PRO_PK"] = dataRows[0]["PRO_PK"];
                    row["PRO_CatPro_REF"] = dataRows[0]["PRO_CatPro_REF"];
                    row["PRO_CatDir_REF"] = dataRows[0]["PRO_CatDir_REF"];
                    row["PRO_Format"] = dataRows[0]["PRO_Format"];
                    row["PRO_Description"] = dataRows[0]["PRO_Description"];
                    row["PRO_ExportType"] = dataRows[0]["PRO_ExportType"];
                    row["PRO_Created"] = dataRows[0]["PRO_Created"];
                    row["PRO_Updated"] = dataRows[0]["PRO_Updated"];
                    row["PRO_Scored"] = dataRows[0]["PRO_Scored"];
                    row["PRO_SortOrder"] = dataRows[0]["PRO_SortOrder"];
                    row["PRO_SysData"] = dataRows[0]["PRO_SysData"];
                    row["PRO_Deleted"] = dataRows[0]["PRO_Deleted"];
                    row["PRO_TimeStamp"] = dataRows[0]["PRO_TimeStamp"];
                    row["PRO_Control"] = dataRows[0]["PRO_Control"];
                }
            }
            // Accepts the copied values so they are not reported as pending modifications.
            CatalogBase.Tables["CPX"].AcceptChanges();
        }

        /// <summary>
        /// Append a column to the specified table.
        /// </summary>
        /// <param name="tableName">
        /// Tablename to use.
        /// </param>
        /// <param name="columnName">
        /// Columnname to add.
        /// </param>
        /// <param name="columnType">
        /// Column type.
        /// </param>
        private void AppendColumn(string tableName, string columnName, Type columnType)
        {
            try
            {
                // The DataTableCollection indexer gives null for an unknown table name. The
                // exception that follows is caught below, and no column is added.
                DataTable table = CatalogBase.Tables[tableName];
                // An existing column of the same name is left as it is, even when its type differs
                // from columnType.
                if (!table.Columns.Contains(columnName))
                {
                    table.Columns.Add(columnName, columnType);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the editor and then empties the file, schema and statistics fields.
        /// </summary>
        public void UnloadCatalog()
        {
            ClearEditor();
            this.textFileName.Text = null;
            this.textSchemaFileName.Text = null;
            this.textSchemaVersion.Text = null;
            this.textSchemaDate.Text = null;
            this.textSchemaMemo.Text = null;
            this.textNoOfCatalogs.Text = null;
            this.textNoOfProfiles.Text = null;
            this.textNoOfCodeClasses.Text = null;
            this.textNoOfBaseCodes.Text = null;
            this.textNoOfExtensions.Text = null;
            this.textNoOfListClasses.Text = null;
            this.textNoOfColumns.Text = null;
            this.textNoOfParameters.Text = null;
            this.textNoOfRatings.Text = null;
        }

        /// <summary>
        /// Checks the current catalog against the XML file at checkFile, once for each profile in
        /// CATPRO, and writes one protocol text file per profile. Returns true when at least one
        /// profile's check counted an error. Returns false when no catalog is loaded, CatalogBase
        /// or the current catalog is null, or the file does not exist.
        /// </summary>
        public bool CheckCatalog(string checkFile)
        {
            bool hasErrors = false;
            if (CatalogLoaded && CatalogBase != null && m_currentCatalog != null && File.Exists(checkFile))
            {
                foreach (DataRow catPro in CatalogBase.Tables["CATPRO"].Select())
                {
                    // Resets the shared writer before each profile, so a writer from the previous
                    // profile is never reused.
                    m_textWriter = null;
                    try
                    {
                        // The protocol file goes in the folder of ProtocolFilePath and is named
                        // from the catalog name and the profile format, both passed through
                        // GetValidFolderAndFilename, e.g. "Check_<catalog>_<format>.txt".
                        string path = Path.Combine(Path.GetDirectoryName(ProtocolFilePath), "Check_" + V9FileStructure.GetValidFolderAndFilename(CatalogName) + "_" + V9FileStructure.GetValidFolderAndFilename(catPro["PRO_Format"].ToString()) + ".txt");
                        m_textWriter = File.CreateText(path);
                        WriteProtocoll("CHECK CATALOG '" + CatalogName + "', VERSION " + m_currentCatalog["CAT_Version"]);
                        WriteProtocoll("CHECK FILE '" + checkFile + "'");
                        WriteProtocoll("START TIME " + DateTime.Now);
                        WriteProtocoll("");

                        DataSet checkDataSet = new DataSet();
                        // The check file is read again for each profile, so the added List_ID
                        // column and anything the check does to the data set stay within one
                        // profile.
                        checkDataSet.ReadXml(checkFile);
                        // The list check reads List_ID from every check column. When the file has
                        // no such column, an empty one is added, and its DBNull values give "",
                        // which resolves to no list.
                        if (!checkDataSet.Tables["Column"].Columns.Contains("List_ID"))
                        {
                            checkDataSet.Tables["Column"].Columns.Add("List_ID", typeof(string));
                            checkDataSet.Tables["Column"].AcceptChanges();
                        }
                        // An exception anywhere in the body is caught below. That profile then
                        // does not set hasErrors, and its protocol stops at the point of failure.
                        if (CheckCatalog(checkDataSet, new Guid(catPro["PRO_PK"].ToString())) > 0)
                        {
                            hasErrors = true;
                        }
                        checkDataSet.Dispose();
                        checkDataSet = null;

                        WriteProtocoll("");
                        WriteProtocoll("CHECK CATALOG '" + CatalogName + "', VERSION " + m_currentCatalog["CAT_Version"]);
                        WriteProtocoll("END TIME " + DateTime.Now);
                        ShowProgress("", -1);
                    }
                    catch
                    {
                    }
                    // The writer is closed after each profile whether or not the check threw.
                    if (m_textWriter != null)
                    {
                        m_textWriter.Close();
                    }
                    m_textWriter = null;
                }
            }
            return hasErrors;
        }

        /// <summary>
        /// Compares one profile of the catalog with the check data set in four passes: missing or
        /// duplicate columns, spare columns, list assignment and list items, and column properties.
        /// Each finding adds one to the returned count and writes one protocol line.
        /// </summary>
        private int CheckCatalog(DataSet checkDataSet, Guid profile)
        {
            int errors = 0;

            ShowProgress("Check preparation...", 0);

            // Maps each DAT_Type to "Description(Type)" for the protocol messages. A duplicate
            // DAT_Type makes Add throw, which ends this profile's check in the caller's catch.
            Dictionary<int, string> CheckDataArrayTypes = new Dictionary<int, string>();
            foreach (DataRow dataRow in CatalogBase.Tables["DAT"].Select())
            {
                CheckDataArrayTypes.Add(CoreLib.ToInt(dataRow["DAT_Type"]), dataRow["DAT_Description"] + "(" + dataRow["DAT_Type"] + ")");
            }

            // Properties
            string condition;
            // Collects one comparison rule for each COL_ column of the check file. The rule comes
            // from the first Comparison row whose Property equals the column name. Without such a
            // row, both Compare and CompareAs are empty, which means exact text equality.
            Dictionary<string, CatalogComparison> properties = new Dictionary<string, CatalogComparison>();
            foreach (DataColumn column in checkDataSet.Tables["Column"].Columns)
            {
                if (column.ColumnName.StartsWith("COL_") && !properties.ContainsKey(column.ColumnName))
                {
                    DataRow[] comprehension = checkDataSet.Tables["Comparison"].Select("Property = '" + column.ColumnName + "'");
                    if (comprehension != null && comprehension.Length > 0)
                    {
                        properties.Add(column.ColumnName, new CatalogComparison { Compare = comprehension[0]["Compare"].ToString(), CompareAs = comprehension[0]["CompareAs"].ToString() });
                    }
                    else
                    {
                        properties.Add(column.ColumnName, new CatalogComparison { Compare = "", CompareAs = "" });
                    }
                }
            }

            WriteProtocoll("BEGIN CHECK MISSING COLUMNS...");
            // Columns check
            foreach (DataRow x in checkDataSet.Tables["Column"].Select("", "DataArrayType, Column_ID"))
            {
                ShowProgress("Check column " + x["Column_ID"], 0);

                // A catalog column is identified by profile, data array type and column ID.
                // DataArrayType is placed in the filter unquoted, so it is compared as a number.
                condition = "(COL_Profile_FK = '" + profile + "') AND (COL_DataArrayType = " + x["DataArrayType"] + ") AND (COL_Column_ID = '" + x["Column_ID"] + "')";
                DataRow[] rows = CatalogBase.Tables["COL"].Select(condition);
                // A check column with no catalog row counts as missing. More than one row counts
                // as one duplicate error, whatever the number of copies.
                if (rows == null || rows.Length == 0)
                {
                    errors++;
                    WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + "] is missing!");
                }
                else
                {
                    if (rows.Length > 1)
                    {
                        errors++;
                        WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + "] is defined more than once [" + rows.Length + "]!");
                    }
                }
            }
            WriteProtocoll("END CHECK MISSING COLUMNS...");
            WriteProtocoll("");
            WriteProtocoll("BEGIN CHECK SPARE COLUMNS...");
            // Reverse pass: each of the profile's catalog columns must also appear in the check
            // file, or it is reported as unnecessary.
            foreach (DataRow x in CatalogBase.Tables["COL"].Select("COL_Profile_FK = '" + profile + "'", "COL_DataArrayType, COL_Column_ID"))
            {
                ShowProgress("Check column " + x["COL_Column_ID"], 0);

                condition = "(DataArrayType = " + x["COL_DataArrayType"] + ") AND (Column_ID = '" + x["COL_Column_ID"] + "')";
                DataRow[] rows = checkDataSet.Tables["Column"].Select(condition);
                if (rows == null || rows.Length == 0)
                {
                    errors++;
                    WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["COL_DataArrayType"])] + ":" + x["COL_Column_ID"] + "] is unnecessary!");
                }
            }
            WriteProtocoll("END CHECK SPARE COLUMNS...");
            WriteProtocoll("");
            WriteProtocoll("BEGIN CHECK LISTS...");

            // Maps the profile's list class IDs to their LC_PK. For a repeated LC_Class_ID the
            // first row is kept.
            Dictionary<string, Guid> catalogLists = new Dictionary<string, Guid>();
            foreach (DataRow lisX in CatalogBase.Tables["LC"].Select("LC_Profile_FK = '" + profile + "'"))
            {
                if (!catalogLists.ContainsKey(lisX["LC_Class_ID"].ToString()))
                {
                    catalogLists.Add(lisX["LC_Class_ID"].ToString(), new Guid(lisX["LC_PK"].ToString()));
                }
            }

            // Lists check
            foreach (DataRow x in checkDataSet.Tables["Column"].Select("", "DataArrayType, Column_ID"))
            {
                ShowProgress("Check list for column " + x["Column_ID"], 0);

                condition = "(COL_Profile_FK = '" + profile + "') AND (COL_DataArrayType = " + x["DataArrayType"] + ") AND (COL_Column_ID = '" + x["Column_ID"] + "')";
                DataRow[] rows = CatalogBase.Tables["COL"].Select(condition);
                if (rows != null && rows.Length > 0)
                {

                    // A List_ID that is empty or not among the profile's list classes resolves to
                    // Guid.Empty, the same value as a column with no list.
                    Guid checkGuid = catalogLists.ContainsKey(x["List_ID"].ToString()) ? catalogLists[x["List_ID"].ToString()] : Guid.Empty;
                    Guid columnList = rows[0]["COL_ListClass_REF"] != DBNull.Value ? new Guid(rows[0]["COL_ListClass_REF"].ToString()) : Guid.Empty;

                    // An error is reported when the file's list and the column's list differ. When
                    // both are empty, the column expects no list and nothing more is checked.
                    if (checkGuid != columnList)
                    {
                        errors++;
                        WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + ":" + x["List_ID"] + "] has wrong or no list!");
                    }
                    else if (columnList != Guid.Empty)
                    {
                        // Both item lists are sorted, by List_Value and by LIST_Item, and then
                        // compared position by position.
                        DataRow[] checkItems = checkDataSet.Tables["List"].Select("List_ID = '" + x["List_ID"] + "'", "List_Value");
                        DataRow[] catalogItems = CatalogBase.Tables["List"].Select("LIST_Class_FK = '" + columnList + "'", "LIST_Item");
                        // A length mismatch counts once, and every position past the end of the
                        // shorter list counts again. Check items [A, B, C] against catalog items
                        // [A, C] give the count error, B against C at index 1, and C against "" at
                        // index 2: three errors.
                        if (checkItems.Length != catalogItems.Length)
                        {
                            errors++;
                            WriteProtocoll("---Column/List [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + ":" + x["List_ID"] + "] has different number of items!");
                        }
                        int max = (checkItems.Length > catalogItems.Length) ? checkItems.Length : catalogItems.Length;
                        for (int i = 0; i < max; i++)
                        {
                            string check = (checkItems.Length <= i) ? "" : (checkItems[i]["List_Value"].ToString() ?? "");
                            string catalog = (catalogItems.Length <= i) ? "" : (catalogItems[i]["LIST_Item"].ToString() ?? "");

                            if (check != catalog)
                            {
                                errors++;
                                WriteProtocoll("---List/Item [" + x["List_ID"] + "] has no or different item [" + check + "] at index " + i + "!");
                            }
                        }
                    }
                }
            }
            WriteProtocoll("END CHECK LISTS...");
            WriteProtocoll("");
            WriteProtocoll("BEGIN CHECK COLUMN PROPERTIES...");
            foreach (DataRow x in checkDataSet.Tables["Column"].Select("", "DataArrayType, Column_ID"))
            {
                ShowProgress("Check column " + x["Column_ID"], 0);

                condition = "(COL_Profile_FK = '" + profile + "') AND (COL_DataArrayType = " + x["DataArrayType"] + ") AND (COL_Column_ID = '" + x["Column_ID"] + "')";
                DataRow[] rows = CatalogBase.Tables["COL"].Select(condition);
                // Only the first matching catalog row is compared. Duplicates were already
                // reported in the first pass.
                if (rows != null && rows.Length > 0)
                {
                    foreach (KeyValuePair<string, CatalogComparison> property in properties)
                    {
                        // CompareAs picks the comparer: "NUM" numeric, "BOL" boolean, and any
                        // other value, including empty, text.
                        switch (property.Value.CompareAs)
                        {
                            case "NUM":
                                object value = x[property.Key];

                                // A DBNull value in the check file becomes "" through ToString.
                                string value2 = value == null ? null : value.ToString();
                                if (value2 == null)
                                {
                                    value2 = "";
                                }

                                if (!CompareNumeric(value2, rows[0][property.Key].ToString(), property.Value.Compare))
                                {
                                    errors++;
                                    WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + "] has wrong value [" + rows[0][property.Key] + "] for [" + property.Key + "]!");
                                }
                                break;
                            case "BOL":
                                object value3 = x[property.Key];

                                string value4 = value3 == null ? null : value3.ToString();
                                if (value4 == null)
                                {
                                    value4 = "";
                                }

                                if (!CompareBool(value4, rows[0][property.Key].ToString(), property.Value.Compare))
                                {
                                    errors++;
                                    WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + "] has wrong value [" + rows[0][property.Key] + "] for [" + property.Key + "]!");
                                }
                                break;

                            default:
                                object value5 = x[property.Key];

                                string value6 = value5 == null ? null : value5.ToString();
                                if (value6 == null)
                                {
                                    value6 = "";
                                }

                                if (!CompareText(value6, rows[0][property.Key].ToString(), property.Value.Compare))
                                {
                                    errors++;
                                    WriteProtocoll("---Column [" + CheckDataArrayTypes[CoreLib.ToInt(x["DataArrayType"])] + ":" + x["Column_ID"] + "] has wrong value [" + rows[0][property.Key] + "] for [" + property.Key + "]!");
                                }
                                break;
                        }
                    }
                }
            }
            WriteProtocoll("END CHECK COLUMN PROPERTIES...");
            WriteProtocoll("");
            return errors;
        }

        /// <summary>
        /// Returns true when the catalog value meets the rule in compare. "not null" passes any
        /// non-empty catalog value and "null" passes an empty one. Otherwise, including when those
        /// two tests fail, the strings must be equal. So with "not null", an empty catalog value
        /// still passes when the check value is also empty.
        /// </summary>
        private bool CompareText(string checkValue, string fieldValue, string compare)
        {
            if (compare == "not null" && !string.IsNullOrEmpty(fieldValue))
            {
                // not empty
                return true;
            }
            else if (compare == "null" && string.IsNullOrEmpty(fieldValue))
            {
                //empty
                return true;
            }

            // Ordinal, case-sensitive string equality.
            if (checkValue == fieldValue)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts both strings with CoreLib.ToDecimal and then applies the rule in compare. After
        /// a failed "null", "not null", "min" or "max" test, it still passes when the two numbers
        /// are equal.
        /// </summary>
        private bool CompareNumeric(string checkValue, string fieldValue, string compare)
        {
            decimal checkNumeric = CoreLib.ToDecimal(checkValue);
            decimal fieldNumeric = CoreLib.ToDecimal(fieldValue);

            if (compare == "not null" && !string.IsNullOrEmpty(fieldValue))
            {
                // not empty
                return true;
            }
            else if (compare == "null" && string.IsNullOrEmpty(fieldValue))
            {
                // empty
                return true;
            }
            else if (compare == "min" && (fieldNumeric >= checkNumeric))
            {
                return true;
            }
            else if (compare == "max" && (fieldNumeric <= checkNumeric))
            {
                return true;
            }

            if (checkNumeric == fieldNumeric)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts both strings with CoreLib.ToBool. The "null" and "not null" rules test the raw
        /// catalog string, not the converted value. Otherwise the two booleans must be equal.
        /// </summary>
        private bool CompareBool(string checkValue, string fieldValue, string compare)
        {
            bool checkBool = CoreLib.ToBool(checkValue);
            bool fieldBool = CoreLib.ToBool(fieldValue);

            if (compare == "not null" && !string.IsNullOrEmpty(fieldValue))
            {
                // not empty
                return true;
            }
            else if (compare == "null" && string.IsNullOrEmpty(fieldValue))
            {
                // empty
                return true;
            }

            if (checkBool == fieldBool)
            {
                return true;
            }
            return false;
        }
    }
}
