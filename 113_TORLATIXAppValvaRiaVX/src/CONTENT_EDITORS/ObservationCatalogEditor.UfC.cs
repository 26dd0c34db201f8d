/*
 * Copies the rows of a catalog stored in a database into the editor's open CatalogBase tables,
 * either the whole catalog or one component (rating tables or parameters). It also writes the
 * catalog's system directory entry and lists catalogs or profiles whose identity differs in a
 * target database. Both copy methods load a separate CatalogBase by directory key, reset the
 * shared m_keyReplacement and m_catalogReplacement fields, then call CopyTable once per table. In
 * clone mode CopyTable records old-to-new keys in that map so later tables can redirect their
 * references, so parent tables must be copied first.
 */
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using Catalog = TORLATIX.ValvaRia.Business.Catalog;





namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// Control for editing a observation catalog (*.wcc)
    /// </summary>
    public partial class ObservationCatalogEditor : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Replaces the editor content with a copy of the catalog at catalogDirectory.CDIR_Key,
        /// read through DefaultCatalogInfo. With clone true most tables get fresh primary keys and
        /// remapped references, while CATVER, PT, COLT and DAT always keep their source keys.
        /// Returns true only if no table reported a failure; failed stays 0 when CatalogBase is
        /// null or the source does not load, so those paths return true as well.
        /// </summary>
        public bool CopyCatalog(CATDIR catalogDirectory, bool clone = true)
        {
            // Bit mask of failed tables where each CopyTable call sets its own bit, e.g. failures
            // in CT (0x10) and LIST (0x4000) give 0x4010; only whether it is zero leaves the
            // method.
            int failed = 0;
            if (CatalogBase != null)
            {
                ConnectionInfo catalogInfo = this.DefaultCatalogInfo;
                DataConnector connector = new DataConnector(catalogInfo);
                // The connector's form of the connection string is written back so that
                // sourceBase.CatalogServer below receives it.
                catalogInfo.ConnectionString = connector.Connection.ConnectionString;

                CatalogDatabase targetDatabase = new CatalogDatabase(new DataConnector(connector, "WCCAT", true), false);
                CatalogBase sourceBase;
                // The source is a separate CatalogBase set up the same way as the editor's own;
                // rows flow from its tables into this.CatalogBase.
                this.InitializeCatalogBase(sourceBase = new CatalogBase());
                string catalogKey = catalogDirectory.CDIR_Key;

                sourceBase.CatalogServer = catalogInfo.ConnectionString;
                sourceBase.CatalogDatabase = targetDatabase;

                // Nothing is cleared or copied unless the source catalog loads.
                if (sourceBase.LoadFromDatabase(catalogKey))
                {
                    // Clearing first means copied rows land in empty tables, and a null
                    // m_catalogReplacement keeps each Catalog_FK value as in the source (or
                    // remapped, when cloned) instead of forcing it to the open catalog.
                    ClearEditor();
                    this.m_catalogReplacement = null;
                    // A fresh key map for this copy: keys cloned in one table are looked up by the
                    // tables copied after it, so the order below matters, e.g. CATALOG before CT
                    // and CATPRO, LC before LIST.
                    this.m_keyReplacement = new Dictionary<System.Guid, System.Guid>();

                    if (!CopyTable(sourceBase, "CATVER", "VER_", false)) failed |= 0x1; //1
                    if (!CopyTable(sourceBase, "CATALOG", "CAT_", clone)) failed |= 0x4; //4
                    if (!CopyTable(sourceBase, "PT", "PT_", false)) failed |= 0x8; //8
                    if (!CopyTable(sourceBase, "CT", "CT_", clone)) failed |= 0x10; //16
                    if (!CopyTable(sourceBase, "CATPRO", "PRO_", clone)) failed |= 0x20; //32
                    if (!CopyTable(sourceBase, "CPX", "CPX_", clone)) failed |= 0x40; //64
                    if (!CopyTable(sourceBase, "COLT", "COLT_", false)) failed |= 0x80; //128
                    if (!CopyTable(sourceBase, "DAT", "DAT_", false)) failed |= 0x100; //256
                    if (!CopyTable(sourceBase, "CLASS", "CLASS_", clone)) failed |= 0x200; //512
                    if (!CopyTable(sourceBase, "BASECODE", "BC_", clone)) failed |= 0x400; //1024
                    // CHAREXT rows are read in CE_CharExt_REF order; since a reference is remapped
                    // only when its target row was cloned earlier, row order decides which
                    // references within this table receive new keys.
                    if (!CopyTable(sourceBase, "CHAREXT", "CE_", clone, "CE_CharExt_REF")) failed |= 0x800; //2048
                    if (!CopyTable(sourceBase, "PARAM", "PARAM_", clone)) failed |= 0x1000; //4096
                    if (!CopyTable(sourceBase, "LC", "LC_", clone)) failed |= 0x2000; //8192
                    if (!CopyTable(sourceBase, "LIST", "LIST_", clone)) failed |= 0x4000; //16384
                    if (!CopyTable(sourceBase, "PARAMX", "PX_", clone)) failed |= 0x8000; //32768
                    if (!CopyTable(sourceBase, "COL", "COL_", clone)) failed |= 0x10000; //65536
                    if (!CopyTable(sourceBase, "CLX", "CLX_", clone)) failed |= 0x20000; //131072
                    if (!CopyTable(sourceBase, "RATING", "RAT_", clone)) failed |= 0x40000; //262144
                    if (!CopyTable(sourceBase, "RATOBJ", "RAO_", clone)) failed |= 0x80000; //524288
                    if (!CopyTable(sourceBase, "RATOVR", "RAV_", clone)) failed |= 0x100000; //1048576
                    if (!CopyTable(sourceBase, "RATPARAM", "RAP_", clone)) failed |= 0x200000; //2097152

                    this.ShowProgress("", -1);

                    int catalogCount = CatalogBase.CatalogCount;
                    int profileCount = CatalogBase.ProfileCount;


                    // The first version entry fills the schema boxes; bare line feeds in the memo
                    // become CR LF so a Windows Forms text box breaks the lines.
                    CatalogVersion catalogVersion = (CatalogVersion)CatalogBase.Version()[0];
                    textFileName.Text = DefaultCatalogInfo.ToString();
                    textSchemaFileName.Text = System.IO.Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                    textSchemaVersion.Text = catalogVersion.Version;
                    textSchemaDate.Text = catalogVersion.Date.ToShortDateString();
                    if (!String.IsNullOrEmpty(catalogVersion.Memo)) textSchemaMemo.Text = catalogVersion.Memo.Replace("\n", "\r\n");

                    // The views are rebuilt only after every table is copied, so parameters,
                    // profiles, the current tab, the catalog grid and the statistics all see the
                    // complete data.
                    this.AppendPARAM(true);
                    this.AppendCATPRO();
                    this.tabCatalog_SelectedIndexChanged(this.tabCatalog, new EventArgs());
                    this.editorCatalog.Requery(null);
                    this.m_catalogCols[8].Input.ExpandBitMask(false);
                    this.SwitchFormulaColumns();
                    Statistics();
                    BindLogAndTrash();

                    // A log entry is written only when logging of new items is on; its status is
                    // OK! or ERR depending on the failure mask.
                    if (m_loggingNewItems)
                    {
                        if (failed == 0)
                            editor_CreateLog(this, "Copy [" + this.CatalogName + "]", "LOG", "OK!", "Catalog successfully copied/cloned!");
                        else
                            editor_CreateLog(this, "Copy [" + this.CatalogName + "]", "LOG", "ERR", "Catalog copy failed or Catalog only partially copied/cloned!");
                    }
                    // Set whenever the source loaded, even if some tables failed to copy.
                    this.CatalogLoaded = true;
                }
            }
            return failed == 0;
        }

        /// <summary>
        /// Adds one component of the catalog at catalogDirectory.CDIR_Key, read through the given
        /// catalogInfo, to the catalog already open: component 1 copies the four rating tables,
        /// component 2 the PARAM table, always cloned. Any other value copies nothing and, with
        /// logging on, still logs success. Returns false when the user declines the profile prompt;
        /// like CopyCatalog it returns true if CatalogBase is null or the load fails.
        /// </summary>
        public bool CopyComponent(CATDIR catalogDirectory, ConnectionInfo catalogInfo, int component)
        {
            int failed = 0;
            if (CatalogBase != null)
            {
                DataConnector connector = new DataConnector(catalogInfo);
                catalogInfo.ConnectionString = connector.Connection.ConnectionString;
                CatalogDatabase targetDatabase = new CatalogDatabase(new DataConnector(connector, "WCCAT", true), false);
                CatalogBase sourceBase;
                this.InitializeCatalogBase(sourceBase = new CatalogBase());

                string catalogKey = catalogDirectory.CDIR_Key;
                sourceBase.CatalogServer = catalogInfo.ConnectionString;
                sourceBase.CatalogDatabase = targetDatabase;

                if (sourceBase.LoadFromDatabase(catalogKey))
                {
                    // Component copy: rows are attached to the open catalog through
                    // m_catalogReplacement. The key map is filled as keys are cloned, so foreign
                    // keys between the copied rows point at the new keys.
                    this.m_catalogReplacement = (Guid)this.m_currentCatalog["CAT_PK"];
                    this.m_keyReplacement = new Dictionary<System.Guid, System.Guid>();

                    if (component == 1)
                    {
                        string proFormat = "<None>";
                        // Shows the current profile's PRO_Format, or <None> without a profile, so
                        // the user can confirm the target; list classes named by ratings are
                        // attached to this same profile by CopyLists.
                        if (this.m_currentProfile != null) proFormat = this.m_currentProfile["PRO_Format"]?.ToString() ?? "";
                        if (VXMessageBox.Show("Is the correct target profile [" + proFormat + "] selected?", "Catalog Editor", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        {
                            // Declining returns before any table is touched, though the key map
                            // and catalog replacement are already set.
                            return false;
                        }

                        // Order matters for remapping: a later table's _FK or _REF value is
                        // replaced only if it matches a key cloned by an earlier call in this same
                        // copy.
                        if (!CopyTable(sourceBase, "RATING", "RAT_", true)) failed |= 0x40000; //262144
                        if (!CopyTable(sourceBase, "RATOBJ", "RAO_", true)) failed |= 0x80000; //524288
                        if (!CopyTable(sourceBase, "RATOVR", "RAV_", true)) failed |= 0x100000; //1048576
                        if (!CopyTable(sourceBase, "RATPARAM", "RAP_", true)) failed |= 0x200000; //2097152
                    }
                    else
                    if (component == 2)
                    {
                        // Parameters are cloned on their own, so their references to rows outside
                        // PARAM keep their source values.
                        if (!CopyTable(sourceBase, "PARAM", "PARAM_", true)) failed |= 0x1000; //4096
                    }
                    this.ShowProgress("", -1);

                    // Only the current tab and the statistics are refreshed here, unlike the full
                    // rebuild after CopyCatalog.
                    this.tabCatalog_SelectedIndexChanged(this.tabCatalog, new EventArgs());

                    Statistics();

                    if (m_loggingNewItems)
                    {
                        if (failed == 0)
                            editor_CreateLog(this, "Copy [" + this.CatalogName + "]", "LOG", "OK!", "Component successfully copied/cloned!");
                        else
                            editor_CreateLog(this, "Copy [" + this.CatalogName + "]", "LOG", "ERR", "Component copy failed or Component only partially copied/cloned!");
                    }
                }
            }
            return failed == 0;
        }


        /// <summary>
        /// Appends the non-deleted rows of one source table to the same-named table in
        /// this.CatalogBase, copying by the target's column list, and returns false if any column
        /// or the whole table failed; errors are shown and never rethrown. With clone true, _PK
        /// columns get new GUIDs recorded in m_keyReplacement, matching _FK and _REF values are
        /// replaced, and _Control columns are set to 1. sourceSort is the sort expression passed to
        /// DataTable.Select.
        /// </summary>
        private bool CopyTable(CatalogBase sourceBase, string table, string prefix, bool clone, string sourceSort = null)
        {
            bool success = true;
            // Each table's progress starts at 0 here and ends at 100 below, whatever happens in
            // between.
            this.ShowProgress(table, 0);
            try
            {
                DataTable sourceTable = sourceBase.Tables[table];
                DataTable targetTable = this.CatalogBase.Tables[table];

                Guid sourceRowPK;
                object sourceValue;

                DataColumn[] targetColumns = targetTable.Columns.Cast<DataColumn>().ToArray();
                string sourceFilter = null;
                // CATVER and CATTRASH are copied in full; other tables skip rows whose Deleted
                // column is set, e.g. prefix CT_ gives the filter (CT_Deleted Is Null).
                if ((table != "CATVER") && (table != "CATTRASH"))
                    sourceFilter = "(" + prefix + "Deleted Is Null)";

                DataRow[] sourceRows = sourceTable.Select(sourceFilter, sourceSort);
                // One progress step per 1% of rows: 500 rows give increment 5, so the value climbs
                // to 100; under 100 rows, e.g. 40, each row counts as one and the value reaches 40
                // before the closing 100.
                int increment = sourceRows.Length >= 100 ? sourceRows.Length / 100 : 1;
                int offset = 0;

                foreach (DataRow sourceRow in sourceRows)
                {
                    // The second target column is taken as the row key; a row whose value there
                    // does not parse as a GUID (DBNull gives an empty string) is skipped entirely
                    // and not counted.
                    if (Guid.TryParse(sourceRow[targetColumns[1].ColumnName]?.ToString()??"", out sourceRowPK))
                    {
                        DataRow targetRow = targetTable.NewRow();

                        foreach (DataColumn targetColumn in targetColumns)
                        {
                            try
                            {
                                // For CPX and PARAMX only columns with their own prefix are
                                // copied; the others keep the new row's defaults.
                                if ((table == "CPX") && !targetColumn.ColumnName.StartsWith("CPX_")) continue;
                                if ((table == "PARAMX") && !targetColumn.ColumnName.StartsWith("PX_")) continue;
                                // These two columns are never copied and keep the new row's
                                // default values.
                                if (targetColumn.ColumnName == "LIST_Param_REF") continue;
                                if (targetColumn.ColumnName == "CAT_Check") continue;
                                // Checked before clone handling, so while a catalog replacement is
                                // set every Catalog_FK column points at the open catalog and is
                                // never looked up in the key map.
                                if (targetColumn.ColumnName.EndsWith("Catalog_FK") && this.m_catalogReplacement.HasValue)
                                {
                                    targetRow[targetColumn.ColumnName] = this.m_catalogReplacement;
                                    continue;
                                }
                                sourceValue = sourceRow[targetColumn.ColumnName];
                                if (clone)
                                {
                                    // Each _PK column gets a new GUID keyed by the row's source
                                    // key; if that source key is already in the map,
                                    // Dictionary.Add throws and the column catch marks the table
                                    // failed.
                                    if (targetColumn.ColumnName.EndsWith("_PK"))
                                    {
                                        sourceValue = Guid.NewGuid();
                                        if (this.m_keyReplacement != null) this.m_keyReplacement.Add(sourceRowPK, (Guid)sourceValue);
                                    }
                                    else
                                    {
                                        if (this.m_keyReplacement != null && sourceValue != DBNull.Value)
                                        {
                                            // Example: a row cloned earlier with key A received
                                            // new key B, so a later _FK or _REF holding A becomes
                                            // B; a value not in the map keeps the source key. The
                                            // Guid cast assumes these columns hold GUIDs; anything
                                            // else throws into the column catch.
                                            if (targetColumn.ColumnName.EndsWith("_FK") || targetColumn.ColumnName.EndsWith("_REF"))
                                            {
                                                if (this.m_keyReplacement.ContainsKey((Guid)sourceValue))
                                                    sourceValue = this.m_keyReplacement[(Guid)sourceValue];
                                            }
                                        }
                                        // Every cloned row's _Control column is set to 1, whatever
                                        // the source held.
                                        if (targetColumn.ColumnName.EndsWith("_Control"))
                                        {
                                            sourceValue = 1;
                                        }
                                    }
                                }
                                targetRow[targetColumn.ColumnName] = sourceValue;

                                if (sourceValue != null)
                                {
                                    // Grade and score text may name a list class; the word
                                    // starting at LC_ID_ is taken by CoreLib.WordAt, and that
                                    // class and its items are copied for the current profile.
                                    if ((targetColumn.ColumnName == "RAT_Grade") || (targetColumn.ColumnName == "RAT_Score"))
                                    {
                                        int start = (sourceValue?.ToString() ?? "").IndexOf("LC_ID_");
                                        if (start >= 0)
                                        {
                                            string listClassId = CoreLib.WordAt(start, sourceValue?.ToString() ?? "");
                                            this.CopyLists(sourceBase, listClassId);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing column does not stop the row: it is still added with
                                // the columns that succeeded.
                                success = false;
                                this.ShowError(ex, CLASS_NAME, "CopyTable()");
                            }
                        } // for each column

                        targetTable.Rows.Add(targetRow);
                        offset += 1;
                        this.ShowProgress(table, offset / increment);
                    }
                } // for each row
            }
            catch (Exception ex)
            {
                // Reached for failures outside a single column, e.g. a table name missing from
                // either CatalogBase, where the indexer yields null, or an error while adding a
                // row; rows already added stay in the target.
                success = false;
                this.ShowError(ex, CLASS_NAME, "CopyTable()");
            }
            this.ShowProgress(table, 100);
            return success;
        }

        /// <summary>
        /// Gives the current profile its own copy of list class listClassId and its items, taken
        /// from the source; nothing happens without a current profile or when the target already
        /// has that class for this profile. New LC and LIST rows get fresh GUIDs and the items
        /// point at the new class directly, so the key map is not used here.
        /// </summary>
        private void CopyLists(CatalogBase sourceBase, string listClassId)
        {
            if (this.m_currentProfile != null)
            {
                Guid newGuid;
                // Example: profile key P and class ID LC_ID_X give (LC_Profile_FK = 'P') AND
                // (LC_Class_ID = 'LC_ID_X').
                string filter = "(" + "LC_Profile_FK" + " = " + "'" + this.m_currentProfile["PRO_PK"]?.ToString() + "'" + ")" + " AND " + "(" + "LC_Class_ID" + " = " + "'" + listClassId + "'" + ")";
                DataRow[] cls = this.CatalogBase.Tables["LC"].Select(filter);
                // add only if not already there ...
                if (cls == null || cls.Length == 0)
                {
                    // The source is searched by class ID alone, without regard to profile; if
                    // several rows match, only the first is used.
                    DataRow[] sourceClass = sourceBase.Tables["LC"].Select("(LC_Class_ID = '" + listClassId + "') AND (LC_Deleted Is Null)");
                    if (sourceClass != null && sourceClass.Length > 0)
                    {
                        DataRow targetClass = this.CatalogBase.Tables["LC"].NewRow();
                        // newGuid is kept so the items below can be linked to this new class.
                        targetClass["LC_PK"] = newGuid = Guid.NewGuid();
                        targetClass["LC_Profile_FK"] = this.m_currentProfile["PRO_PK"];
                        targetClass["LC_Class_ID"] = listClassId;
                        targetClass["LC_TypeFlags"] = sourceClass[0]["LC_TypeFlags"];
                        targetClass["LC_Range"] = sourceClass[0]["LC_Range"];
                        targetClass["LC_FileName"] = sourceClass[0]["LC_FileName"];
                        targetClass["LC_Caption"] = sourceClass[0]["LC_Caption"];
                        targetClass["LC_Icon_ID"] = sourceClass[0]["LC_Icon_ID"];
                        targetClass["LC_SortOrder"] = sourceClass[0]["LC_SortOrder"];

                        this.CatalogBase.Tables["LC"].Rows.Add(targetClass);
                        // The new LC and LIST rows stay in the added state.

                        DataRow[] items = sourceBase.Tables["LIST"].Select("(LIST_Class_FK = '" + sourceClass[0]["LC_PK"]?.ToString() + "') AND (LIST_Deleted Is Null)");
                        // Only non-deleted items of the chosen source class are copied; a class
                        // without items is still added, empty.
                        if (items != null && items.Length > 0)
                        {
                            foreach (DataRow drItem in items)
                            {
                                DataRow newItem = this.CatalogBase.Tables["LIST"].NewRow();
                                // Only the listed columns are carried over; any other LIST column
                                // keeps the new row's default.
                                newItem["LIST_PK"] = Guid.NewGuid();
                                newItem["LIST_Class_FK"] = newGuid;
                                newItem["LIST_Item_ID"] = drItem["LIST_Item_ID"];
                                newItem["LIST_Operator"] = drItem["LIST_Operator"];
                                newItem["LIST_Item"] = drItem["LIST_Item"];
                                newItem["LIST_Caption"] = drItem["LIST_Caption"];
                                newItem["LIST_Internal"] = drItem["LIST_Internal"];
                                newItem["LIST_Construction"] = drItem["LIST_Construction"];
                                newItem["LIST_Comment"] = drItem["LIST_Comment"];
                                newItem["LIST_Description"] = drItem["LIST_Description"];
                                newItem["LIST_ItemColor"] = drItem["LIST_ItemColor"];
                                newItem["LIST_Icon_ID"] = drItem["LIST_Icon_ID"];
                                newItem["LIST_ScoreH"] = drItem["LIST_ScoreH"];
                                newItem["LIST_ScoreS"] = drItem["LIST_ScoreS"];
                                newItem["LIST_ScoreO"] = drItem["LIST_ScoreO"];
                                newItem["LIST_GradeH"] = drItem["LIST_GradeH"];
                                newItem["LIST_GradeS"] = drItem["LIST_GradeS"];
                                newItem["LIST_GradeO"] = drItem["LIST_GradeO"];
                                newItem["LIST_Translation_ID"] = drItem["LIST_Translation_ID"];
                                newItem["LIST_Param_ID"] = drItem["LIST_Param_ID"];
                                newItem["LIST_SortOrder"] = drItem["LIST_SortOrder"];
                                this.CatalogBase.Tables["LIST"].Rows.Add(newItem);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Creates or refreshes the system database's directory entry for the open catalog from its
        /// first CATALOG row and the connection details of targetDatabase. Any exception, including
        /// a DBNull in a column cast to string, is shown and not rethrown, so the caller gets no
        /// signal of failure.
        /// </summary>
        private void UpdateDirectory( CatalogDatabase targetDatabase)
        {
            DataRow[] dirRows = CatalogBase.Tables["CATALOG"].Select();
            // Without a CATALOG row there is nothing to register.
            if (dirRows.Length > 0)
            {
                try
                {
                    CatalogDir sysDir = this.SystemDatabase.FindCatalogDirByPK((Guid)dirRows[0]["CAT_PK"]);
                    if (!BaseObjects.IsFound(sysDir))
                    {
                        // A found result from NewCatalogDir is treated as a duplicate and aborts
                        // through the catch below, before anything is written.
                        sysDir = this.SystemDatabase.NewCatalogDir((string)dirRows[0]["CAT_BaseType"], (string)dirRows[0]["CAT_CustomType"], (string)dirRows[0]["CAT_Country"], (string)dirRows[0]["CAT_Language"], (string)dirRows[0]["CAT_ObjectType"], this.CatalogName, false);
                        if (BaseObjects.IsFound(sysDir))
                        {
                            // just to make sure!
                            throw new Exception("Duplicate catalog directory entry found!");
                        }

                        // The new entry takes the catalog's own key, so the lookup by CAT_PK above
                        // finds it on the next save.
                        sysDir.PrimaryKey = (Guid)dirRows[0]["CAT_PK"];
                        if (dirRows[0]["CAT_Created"] != DBNull.Value) sysDir.Data.CDIR_CreationDate = (DateTime)dirRows[0]["CAT_Created"];
                        sysDir.Data.CDIR_Workstation_ID = TORLATIX.Core.Core.Application.WorkstationID;
                        sysDir.Data.CDIR_DatabaseType = targetDatabase.Connector.Information.DatabaseTypeText;
                        sysDir.Data.CDIR_Authentication = (int)targetDatabase.Connector.Information.Authentication;
                        // Server or path, user and password are stored empty; the rest of the
                        // connection description comes from the target database's connector.
                        sysDir.Data.CDIR_ServerOrPath = null;
                        sysDir.Data.CDIR_Service = targetDatabase.Connector.Information.Service;
                        sysDir.Data.CDIR_Database = targetDatabase.Connector.Information.DatabaseName;
                        sysDir.Data.CDIR_User = null;
                        sysDir.Data.CDIR_Password = null;
                        sysDir.Data.CDIR_Encrypted = targetDatabase.Connector.Information.Encrypted;
                        sysDir.Data.CDIR_DatabaseOption = targetDatabase.Connector.Information.Options;
                        sysDir.Data.CDIR_GUID_REF = targetDatabase.OriginGUID();
                        this.SystemDatabase.Insert(sysDir);

                        // A new entry is committed on its own before the common update below.
                        this.SystemDatabase.Commit(true, false);
                    }

                    // These fields are refreshed on every save, for new and existing entries
                    // alike.
                    sysDir.Data.CDIR_Version = (string)dirRows[0]["CAT_Version"];
                    sysDir.Data.CDIR_Description = (string)dirRows[0]["CAT_Description"];
                    if (dirRows[0]["CAT_Updated"] != DBNull.Value) sysDir.Data.CDIR_LastUsed = (DateTime)dirRows[0]["CAT_Updated"];
                    sysDir.Data.CDIR_LastUsedBy = TORLATIX.Core.Core.Application.UserName;
                    sysDir.Data.CDIR_LastProcess = "Catalog Editor - Save";
                    sysDir.Data.CDIR_Installed = CoreLib.ToBool(dirRows[0]["CAT_IsInstalled"]);
                    sysDir.Data.CDIR_Visible = true;
                    sysDir.Data.CDIR_WebVisible = true;
                    sysDir.Data.CDIR_Usage = 15;
                    sysDir.Data.CDIR_Status = 0;
                    // Update when the entry was found, insert otherwise, then commit.
                    if (sysDir.Found) this.SystemDatabase.Update(sysDir); else this.SystemDatabase.Insert(sysDir);
                    this.SystemDatabase.Commit(true, false);
                }
                catch (Exception ex)
                {
                    this.ShowError(ex, CLASS_NAME, "UpdateDirectory()");
                }
            }
        }

        /// <summary>
        /// Builds text listing catalogs and profiles whose key exists in targetDatabase but whose
        /// identity differs there, one line per mismatch as Catalog: local -&gt; target or Profile:
        /// local -&gt; target; an empty string means no differences. Keys not found in the target
        /// are ignored.
        /// </summary>
        private string CheckCatalogAndProfiles(CatalogDatabase targetDatabase)
        {
            string localName;
            string mergeName;
            string message = "";

            foreach (DataRow cat in CatalogBase.Tables["CATALOG"].Select())
            {
                Catalog targetCat = targetDatabase.FindCatalogByPK((Guid)cat["CAT_PK"]);
                if (BaseObjects.IsFound(targetCat))
                {
                    // The identity is the five type fields run together and compared
                    // case-insensitively, e.g. AB, C, DE, de, O gives ABCDEdeO, which matches
                    // ABCDEDEO in the target after ToUpperInvariant.
                    localName = cat["CAT_BaseType"]?.ToString() + cat["CAT_CustomType"]?.ToString() + cat["CAT_Country"]?.ToString() + cat["CAT_Language"]?.ToString() + cat["CAT_ObjectType"]?.ToString();
                    mergeName = targetCat.Data.CAT_BaseType + targetCat.Data.CAT_CustomType + targetCat.Data.CAT_Country + targetCat.Data.CAT_Language + targetCat.Data.CAT_ObjectType;
                    if (localName.ToUpperInvariant() != mergeName.ToUpperInvariant())
                    {
                        message += "Catalog: " + localName + " -> " + mergeName + "\n";
                    }
                }
            }

            foreach (DataRow pro in CatalogBase.Tables["CATPRO"].Select())
            {
                CatPro targetPro = targetDatabase.FindCatProByPK((Guid)pro["PRO_PK"]);
                if (BaseObjects.IsFound(targetPro))
                {
                    // Profiles are compared by PRO_Format alone, with a null local format read as
                    // empty.
                    localName = pro["PRO_Format"]?.ToString() ?? "";
                    mergeName = targetPro.Data.PRO_Format;
                    if (localName.ToUpperInvariant() != mergeName.ToUpperInvariant())
                    {
                        message += "Profile: " + localName + " -> " + mergeName + "\n";
                    }
                }
            }

            return message;
        }
    }
}
