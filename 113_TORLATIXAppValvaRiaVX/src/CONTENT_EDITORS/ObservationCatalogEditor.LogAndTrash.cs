/*
 * Part of the observation catalog editor control that reacts to its sub-editors' events, writes
 * log and trash rows, manages a catalog lock and lets the user act on trash entries. Each update
 * handler follows one pattern: it resets a cached list or mask field and the input column that
 * shows it, calls CreateInputSource with a key, and then re-applies the combo list or bit mask
 * only on editors that are already initialized. Log and trash rows go into in-memory tables of
 * CatalogBase and are accepted at once. The lock is a LOCK row in the CATLOG table of the catalog
 * database, reached through LoadedCatalogInfo or the DefaultCatalog entry of ProgramConfig. The
 * current-changed handlers for method groups, methods and single methods set Checked flags on
 * MetaBase rows by looking up the matching link tables.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Business;
using TORLATIX.Data.UI.MessageDialogs;
using TORLATIX.ValvaRia.ELEMENTS;
using TORLATIX.ValvaRia.XML;
using TORLATIX.ValvaRia.DataExchange.Catalog;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data;
using unvell.ReoGrid;
using unvell.ReoGrid.Events;
using unvell.ReoGrid.Actions;


namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        #region Event handler
        /// <summary>
        /// Pushes a changed parameter row into its denormalized copies, then rebuilds the parameter
        /// ID list. The copy step is skipped when row is null, but the list is still rebuilt.
        /// </summary>
        void editorParameter_OnUpdate(object sender, DataRow row, int options)
        {
            if (row != null)
            {
                // Matches every PARAMX row whose PX_Param_FK equals the changed row's PARAM_PK,
                // compared as text inside the filter expression.
                var items = ((DataSet)CatalogBase).Tables["PARAMX"].Select("(PX_Param_FK = '" + row["PARAM_PK"].ToString() + "')");
                foreach (var item in items)
                {
                    // Only PARAMX columns whose names start with PARAM_ are copied. The changed
                    // row must have a column of the same name, because the DataRow name indexer
                    // throws otherwise.
                    foreach (var c in m_paramXCols.Where(r => r.Name.StartsWith("PARAM_")))
                    {
                        item[c.Name] = row[c.Name];
                    }
                    // Accepting marks the copied values as unchanged, so the refreshed copies
                    // don't appear as pending edits of the PARAMX rows.
                    item.AcceptChanges();
                }
            }

            // The cache and the column are cleared before CreateInputSource runs, and SetComboList
            // is called after it. The combo therefore takes the values produced by this call, not
            // the previous ones.
            m_listParamID = null; m_listItemCols[LIST_PARAM_ID].Clear();
            CreateInputSource("PARAM");
            if (editorListItem.IsInitialized) m_listItemCols[LIST_PARAM_ID].SetComboList();
        }


        /// <summary>
        /// Nothing happens unless the parameter editor or the observation parameter editor is
        /// initialized, since those are the two editors that show parameter type flags. Both flag
        /// columns are reset together and rebuilt from the single "PT" source.
        /// </summary>
        void editorParamType_OnUpdate(object sender, DataRow row, int options)
        {
            if (editorParameter.IsInitialized || editorObsParam.IsInitialized)
            {
                m_maskParamTypeFlag = null; m_paramCols[10].Clear(); m_paramXCols[PX_TYPEFLAGS].Clear();
                CreateInputSource("PT");
                if (editorParameter.IsInitialized)
                {
                    m_paramCols[10].SetBitMask(); m_paramCols[10].Input.ExpandBitMask(false); m_paramCols[10].Input.HideBitMaskButton();
                }
                if (editorObsParam.IsInitialized)
                {
                    // Unlike the parameter editor's column, the observation parameter column is
                    // also set to one bit mask column. Both stay collapsed with the mask button
                    // hidden.
                    m_paramXCols[PX_TYPEFLAGS].SetBitMask(); m_paramXCols[PX_TYPEFLAGS].Input.BitMaskColumns = 1; m_paramXCols[PX_TYPEFLAGS].Input.ExpandBitMask(false); m_paramXCols[PX_TYPEFLAGS].Input.HideBitMaskButton();
                }
            }
        }

        /// <summary>
        /// This handler is gated on a current catalog being loaded rather than on an editor being
        /// initialized. The three code type flag columns, for base codes and both characteristic
        /// extensions, share the "CT" source, so all three are cleared before the single rebuild.
        /// </summary>
        void editorCodeType_OnUpdate(object sender, DataRow row, int options)
        {
            if (m_currentCatalog != null)
            {
                m_maskCodeTypeFlag = null;
                m_baseCodeCols[9].Clear();
                m_charExt1Cols[10].Clear();
                m_charExt2Cols[10].Clear();
                CreateInputSource("CT");
                if (editorObsBC.IsInitialized)
                {
                    m_baseCodeCols[9].SetBitMask(); m_baseCodeCols[9].Input.BitMaskColumns = 1; m_baseCodeCols[9].Input.ExpandBitMask(false); m_baseCodeCols[9].Input.HideBitMaskButton();
                }
                if (editorObsExt1.IsInitialized)
                {
                    m_charExt1Cols[10].SetBitMask(); m_charExt1Cols[10].Input.BitMaskColumns = 1; m_charExt1Cols[10].Input.ExpandBitMask(false); m_charExt1Cols[10].Input.HideBitMaskButton();
                }
                // After the last editor check, Application.DoEvents processes the queued window
                // messages. This runs once per call with a catalog, whether or not any editor was
                // initialized.
                if (editorObsExt2.IsInitialized)
                {
                    m_charExt2Cols[10].SetBitMask(); m_charExt2Cols[10].Input.BitMaskColumns = 1; m_charExt2Cols[10].Input.ExpandBitMask(false); m_charExt2Cols[10].Input.HideBitMaskButton();
                } Application.DoEvents();
            }
        }

        /// <summary>
        /// Both column-editor fields, at index 3 and COL_REF_DAT, list the same DAT entries, so
        /// both are cleared and refilled from one rebuild.
        /// </summary>
        void editorDAT_OnUpdate(object sender, DataRow row, int options)
        {
            m_listDAT = null; m_columnCols[3].Clear(); m_columnCols[COL_REF_DAT].Clear();
            CreateInputSource("DAT");

            if (editorColumn.IsInitialized)
            {
                m_columnCols[3].SetComboList();
                m_columnCols[COL_REF_DAT].SetComboList();
            }
        }

        /// <summary>
        /// Column IDs feed only the observation parameter editor's PX_COLUMN_ID field, which is
        /// refilled only if that editor is initialized.
        /// </summary>
        void editorColumn_OnUpdate(object sender, DataRow row, int options)
        {
            m_listColumnID = null;
            m_paramXCols[PX_COLUMN_ID].Clear();
            CreateInputSource("COL_ID");
            if (editorObsParam.IsInitialized) m_paramXCols[PX_COLUMN_ID].SetComboList();
        }

        /// <summary>
        /// One list class change rebuilds two separate sources. "LC" feeds the column editor's
        /// reference field and "LC_ID" feeds the observation parameter editor's ID field, and each
        /// reset, build and reapply sequence runs regardless of the other.
        /// </summary>
        void editorListClass_OnUpdate(object sender, DataRow row, int options)
        {
            m_listListClass = null; m_columnCols[COL_LISTCLASS_REF].Clear();
            CreateInputSource("LC");
            if (editorColumn.IsInitialized) m_columnCols[COL_LISTCLASS_REF].SetComboList();

            m_listListClassID = null;
            m_paramXCols[PX_LISTCLASS_ID].Clear();
            CreateInputSource("LC_ID");
            if (editorObsParam.IsInitialized) m_paramXCols[PX_LISTCLASS_ID].SetComboList();
        }

        /// <summary>
        /// Strips a parameter's placeholder text from the code text the user is editing. Example:
        /// with text "Crack {L} wide" and PARAM_Placeholder "{L}", the text becomes "Crack  wide",
        /// because Replace removes every occurrence.
        /// </summary>
        void editorObsParam_OnUpdate(object sender, DataRow row, int options)
        {
            if (row != null)
            {
                BaseInput input = null;
                // Picks the input of the most specific current level: the second extension first,
                // then the first extension, then the base code. When none is current, input stays
                // null and nothing is changed.
                if (m_currentCharExt2 != null) input = m_charExt2Cols[8].Input; else if (m_currentCharExt1 != null) input = m_charExt1Cols[8].Input; else if (m_currentBaseCode != null) input = m_baseCodeCols[7].Input;

                // All conditions must hold: auto-delete is enabled, options equals 2, the input
                // has text, and the row's placeholder is non-empty.
                if (m_autoDeletePH && options == 2 && input != null && !String.IsNullOrEmpty(((Control)input).Text) && !String.IsNullOrEmpty(row["PARAM_Placeholder"]?.ToString())) ((Control)input).Text = ((Control)input).Text.Replace(row["PARAM_Placeholder"]?.ToString() ?? "", "");
            }
        }

        /// <summary>
        /// Dirty notifications from meta editors are dropped. Of the rest, only state 1 is
        /// forwarded, with the original sender, and only when a handler is attached.
        /// </summary>
        void editor_OnDirty(object sender, int state)
        {
            if (sender is BaseCatalogEditor && (sender as BaseCatalogEditor).IsMetaEditor) return;

            if (state == 1 && OnDirty != null) OnDirty(sender, 1);
        }


        /// <summary>
        /// Stores the selected group and, for each METHODGROUP row not of type GRP, sets MG_Checked
        /// to true when MGMGX holds a link with the selected group as parent and that row as child.
        /// A null row only clears the stored group and leaves the flags as they were.
        /// </summary>
        void editorMethodGroup_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentMethodGroup = row;
            if (row != null)
            {
                var csm = ((DataSet)MetaBase).Tables["METHODGROUP"].Select("MG_Type <> 'GRP'");
                foreach (var rec in csm)
                {
                    var items = ((DataSet)MetaBase).Tables["MGMGX"].Select("(MMX_Parent_FK = '" + row["MG_PK"].ToString() + "') AND (MMX_Child_FK = '" + rec["MG_PK"].ToString() + "')");
                    if (items != null && items.Length > 0) rec["MG_Checked"] = true; else rec["MG_Checked"] = false;
                    // Accepting keeps the display flag from counting as a pending change in
                    // MetaBase.
                    rec.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Appends one entry to the in-memory CATLOG table, except when the sender is a meta
        /// editor. Key, status and memo are written only when non-empty, so null leaves those
        /// columns at their defaults, while type is written as given. The row is accepted
        /// immediately, so it is not a pending insert of the DataSet.
        /// </summary>
        public void editor_CreateLog(object sender, string key, string type = "UKN", string status = "UKN", string memo = null)
        {
            if (sender is BaseCatalogEditor && (sender as BaseCatalogEditor).IsMetaEditor) return;

            try
            {
                // NewRow does not attach the row, so if any assignment below throws, the row is
                // never added to the table.
                DataRow log = ((DataSet)CatalogBase).Tables["CATLOG"].NewRow();
                log["L_PK"] = System.Guid.NewGuid();
                // The database reference comes from the first CATVER row, and only when that table
                // has a VER_GUID column and at least one row.
                if (((DataSet)CatalogBase).Tables["CATVER"].Columns.Contains("VER_GUID") &&
                ((DataSet)CatalogBase).Tables["CATVER"].Rows.Count > 0)
                    log["L_Database_REF"] = ((DataSet)CatalogBase).Tables["CATVER"].Rows[0]["VER_GUID"];

                // With a current catalog, L_Record_REF and L_Reference_REF both get its CAT_PK.
                // Without one, both are left unset.
                if (m_currentCatalog != null) log["L_Record_REF"] = m_currentCatalog["CAT_PK"];
                if (!String.IsNullOrEmpty(key)) log["L_Key"] = key;
                log["L_Type"] = type;
                if (!String.IsNullOrEmpty(status)) log["L_Status"] = status;
                log["L_DateTime"] = System.DateTime.Now;
                log["L_User"] = UserName;
                log["L_Workstation"] = WorkstationName;
                if (!String.IsNullOrEmpty(memo)) log["L_Memo"] = memo;
                if (m_currentCatalog != null) log["L_Reference_REF"] = m_currentCatalog["CAT_PK"];
                // The sort order continues the count of rows already in the table: with 4 log
                // rows, the new one gets 5.
                log["L_SortOrder"] = ((DataSet)CatalogBase).Tables["CATLOG"].Rows.Count + 1;
                log["L_SysData"] = 0m;
                log["L_TimeStamp"] = TimeStamp();

                ((DataSet)CatalogBase).Tables["CATLOG"].Rows.Add(log);
                ((DataSet)CatalogBase).Tables["CATLOG"].AcceptChanges();
            }
            catch (Exception) { ((DataSet)CatalogBase).Tables["CATLOG"].RejectChanges(); }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. A null value stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Writes or removes the lock marker for the current catalog directly in the database. With
        /// _lock true it inserts one CATLOG row of type LOCK, and with false it deletes every LOCK
        /// row referencing the catalog's CAT_PK. Nothing happens without a current catalog or a
        /// valid connection.
        /// </summary>
        public void LockCatalog(bool _lock)
        {
            if (m_currentCatalog != null)
            {
                // A loaded catalog connection takes precedence, and the DefaultCatalog entry of
                // the program configuration is used only when none is set.
                ConnectionInfo info = LoadedCatalogInfo;
                if (info == null) info = TORLATIX.Data.UI.LoginProperties.LoadFromConfig(ProgramConfig, "DefaultCatalog");
                if (ConnectionInfo.IsValid(info))
                {
                    using (DataConnector connector = new DataConnector(info))
                    {

                    System.String sqlCMD;
                    if (_lock)
                    {
                        // The memo written here is the text IsCatalogLocked returns. For
                        // workstation WS1 and user u1 it reads "Catalog is used by WS1/u1".
                        sqlCMD = "INSERT INTO [CATLOG] ([L_PK], [L_Record_REF], [L_Key], [L_Type], [L_Status], [L_DateTime], [L_User], [L_Workstation], [L_Memo], [L_Version], [L_Reference_REF]) VALUES ('" +
                            System.Guid.NewGuid().ToString() + "', '" +
                            m_currentCatalog["CAT_PK"].ToString() + "', 'LOCK Catalog', 'LOCK', 'LOCKED', '" +
                            CoreLib.ToSqlDate(System.DateTime.Now, 1) + "', '" +
                            EscapeSql(UserName) + "', '" + EscapeSql(WorkstationName) + "', 'Catalog is used by " + EscapeSql(WorkstationName) + "/" + EscapeSql(UserName) + "', '1.0.0.0', '" +
                            m_currentCatalog["CAT_PK"].ToString() + "')";
                    }
                    else
                        sqlCMD = "DELETE FROM [CATLOG] WHERE ([L_Type] = 'LOCK') AND ([L_Reference_REF] = '" + m_currentCatalog["CAT_PK"].ToString() + "')";
                    Exception ex;
                    // Failure is read from the out exception. A non-null value leads to a message
                    // box naming the lock or unlock operation and the error text.
                    connector.ExecuteCommand(sqlCMD, out ex);
                    if (ex != null) TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show((_lock ? "Catalog could not be locked!" : "Catalog could not be unlocked!") + "\n\n" + ex.Message, "Catalog Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the LOCK rows that LockCatalog writes, matched by L_Reference_REF equal to the
        /// current CAT_PK, using the same connection fallback as LockCatalog.
        /// </summary>
        public string IsCatalogLocked()
        {
            if (m_currentCatalog != null)
            {
                ConnectionInfo info = LoadedCatalogInfo;
                if (info == null) info = TORLATIX.Data.UI.LoginProperties.LoadFromConfig(ProgramConfig, "DefaultCatalog");
                if (ConnectionInfo.IsValid(info))
                {
                    using (DataConnector connector = new DataConnector(info))
                    {
                    System.String sqlCMD = "SELECT [L_Memo] FROM [CATLOG] WHERE ([L_Type] = 'LOCK') AND ([L_Reference_REF] = '" + m_currentCatalog["CAT_PK"].ToString() + "')";
                    Exception ex;
                    // Returns the memo of a lock row, or an empty string when none is found, so a
                    // caller can tell "not locked" ("") from "no catalog, no valid connection
                    // or a failed query" (null).
                    object result = connector.ExecuteScalar(sqlCMD, out ex);
                    if (ex != null) return null;
                    return result?.ToString() ?? "";
                    }
                }
            }
            // Reached when there is no current catalog or no valid connection.
            return null;
        }

        /// <summary>
        /// Records a deleted item in the in-memory CATTRASH table and adds deletedItems to the
        /// counter shown in textNoOfDeletedItems. Meta editor senders are ignored entirely.
        /// Otherwise the counter is updated even if building the trash row failed.
        /// </summary>
        public void editor_CreateTrash(object sender, string type = "UKN", string status = "UKN", object undoPoint = null, string memo = null, string table = null, object record_REF = null, int deletedItems = 0)
        {
            if (sender is BaseCatalogEditor && (sender as BaseCatalogEditor).IsMetaEditor) return;

            object tableDir = null;
            try
            {
                if (!String.IsNullOrEmpty(table))
                {
                    // Resolves the table name to its table directory key in the WCCAT schema.
                    // Errors here are swallowed, so the trash row is still written, only without
                    // T_TableDir_REF.
                    tableDir = SystemDatabase.TABLEDIRS("(T0.TDIR_KEY = '" + EscapeSql(table) + "') AND (T0.TDIR_Schema = 'WCCAT')", "", 0, 0).Select(r => r.TDIR_PK).FirstOrDefault();
                }
            }
            catch (Exception) { }

            try
            {
                DataRow trash = ((DataSet)CatalogBase).Tables["CATTRASH"].NewRow();
                trash["T_PK"] = System.Guid.NewGuid();
                trash["T_Type"] = type;
                trash["T_UndoPoint"] = undoPoint;
                trash["T_User"] = UserName;
                trash["T_Workstation"] = WorkstationName;
                if (!String.IsNullOrEmpty(status)) trash["T_State"] = status;

                // An explicit memo wins. Otherwise the memo is built from table and record, for
                // example table CHAREXT and record g gives "CHAREXT(g)".
                if (!String.IsNullOrEmpty(memo)) trash["T_Memo"] = memo;
                else if (!String.IsNullOrEmpty(table)) trash["T_Memo"] = table + "(" + record_REF?.ToString() + ")";

                // The directory reference, record reference and catalog reference are each set
                // only when available. Type, user, workstation, sys data and timestamp are always
                // written.
                if (tableDir != null) trash["T_TableDir_REF"] = tableDir;
                if (record_REF != null) trash["T_Record_REF"] = record_REF;
                if (m_currentCatalog != null) trash["T_Reference_REF"] = m_currentCatalog["CAT_PK"];
                trash["T_SysData"] = 0m;
                trash["T_TimeStamp"] = TimeStamp();

                ((DataSet)CatalogBase).Tables["CATTRASH"].Rows.Add(trash);
                ((DataSet)CatalogBase).Tables["CATTRASH"].AcceptChanges();
            }
            catch (Exception) { ((DataSet)CatalogBase).Tables["CATTRASH"].RejectChanges(); }

            // The new count is the displayed value plus deletedItems. For example, showing 3 and
            // deleting 2 displays 5.
            int deleted = CoreLib.ToInt(textNoOfDeletedItems.Text, 0);
            textNoOfDeletedItems.Text = (deleted + deletedItems).ToString();
        }
        #endregion


        #region Fields and Properties
        /// <summary>
        /// Table directory lookups for the trash use this database.
        /// </summary>
        public SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set { m_systemDatabase = value; }
        }

        /// <summary>
        /// Supplies the DefaultCatalog connection fallback and is passed to the undo dialog.
        /// </summary>
        public ProgramConfig ProgramConfig
        {
            get { return m_programConfig; }
            set { m_programConfig = value; }
        }

        /// <summary>
        /// Written into log, trash and lock rows, together with WorkstationName.
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public string WorkstationName
        {
            get { return m_workstationName; }
            set { m_workstationName = value; }
        }

        public string CatalogPath
        {
            get { return m_catalogPath; }
            set { m_catalogPath = value; }
        }

        public string MetaPath
        {
            get { return m_metaPath; }
            set { m_metaPath = value; }
        }

        public string SchemaPath
        {
            get { return m_schemaPath; }
            set { m_schemaPath = value; }
        }

        public string MemoPath
        {
            get { return m_memoPath; }
            set { m_memoPath = value; }
        }

        public string DefaultSchema
        {
            get { return m_defaultSchema; }
            set { m_defaultSchema = value; }
        }

        /// <summary>
        /// Every handler in this file casts this to DataSet to reach its tables, so it must be set
        /// before any of them run.
        /// </summary>
        public CatalogBase CatalogBase
        {
            get { return m_catalogBase; }
            set { m_catalogBase = value; }
        }


        public ConnectionInfo DefaultCatalogInfo
        {
            get { return m_defaultCatatalogInfo; }
            set { m_defaultCatatalogInfo = value; }
        }

        /// <summary>
        /// Used for locking, lock queries and trash removal. Trash removal, unlike locking, has no
        /// fallback when this is not valid.
        /// </summary>
        public ConnectionInfo LoadedCatalogInfo
        {
            get { return m_loadedCatalogInfo; }
            set { m_loadedCatalogInfo = value; }
        }

        /// <summary>
        /// Every assignment raises OnLoadedStatus with the new value, even when the value is
        /// unchanged.
        /// </summary>
        public bool CatalogLoaded
        {
            get { return m_catalogLoaded; }
            set
            {
                m_catalogLoaded = value;
                if (OnLoadedStatus != null) OnLoadedStatus(this, m_catalogLoaded);
            }
        }

        public ObservationCatalogEditor_OnUpdateProgress OnUpdateProgress
        {
            get { return m_onUpdateProgress; }
            set { m_onUpdateProgress = value; }
        }

        public ObservationCatalogEditor_OnLoadedStatus OnLoadedStatus
        {
            get { return m_onLoadedStatus; }
            set { m_onLoadedStatus = value; }
        }

        public BaseCatalogEditor_OnError OnError
        {
            get { return m_onError; }
            set { m_onError = value; }
        }

        /// <summary>
        /// Calls editorCatalog.Update before reading, then joins base type, custom type, country,
        /// language and object type of the first CATALOG row with underscores. For values A, B, C,
        /// D and E the result is "A_B_C_D_E". Returns null when the table is missing or empty.
        /// </summary>
        public string CatalogName
        {
            get
            {
                editorCatalog.Update();
                if (((DataSet)CatalogBase).Tables.Contains("CATALOG"))
                {
                    var catalog = ((DataSet)CatalogBase).Tables["CATALOG"].Select();
                    if (catalog.Length > 0) return catalog[0]["CAT_BaseType"].ToString() + "_" + catalog[0]["CAT_CustomType"].ToString() + "_" + catalog[0]["CAT_Country"].ToString() + "_" + catalog[0]["CAT_Language"].ToString() + "_" + catalog[0]["CAT_ObjectType"].ToString();
                }
                return null;
            }
        }

        public string ProtocolFilePath
        {
            get { return m_protocolFilePath; }
            set { m_protocolFilePath = value; }
        }

        public ToolStripMenuItem RemoveScoreClassMenuItem
        {
            get { return m_removeScoreClassMenuItem; }
            set { m_removeScoreClassMenuItem = value; }
        }

        /// <summary>
        /// Holds the method group, single method, cost position and defect link tables used by the
        /// current-changed handlers.
        /// </summary>
        public MetaBase MetaBase
        {
            get { return m_metaBase; }
            set { m_metaBase = value; }
        }

        public TORLATIX.Data.ConnectionInfo GlobalMetaInfo
        {
            get { return m_globalMetaInfo; }
            set { m_globalMetaInfo = value; }
        }

        public TORLATIX.Data.ConnectionInfo LoadedMetaInfo
        {
            get { return m_loadedMetaInfo; }
            set { m_loadedMetaInfo = value; }
        }

        public bool MetaLoaded
        {
            get { return m_metaLoaded; }
            set { m_metaLoaded = value; }
        }


        #endregion

        #region Trash
        /// <summary>
        /// Acts on the trash grid's current row according to T_State, compared case-insensitively.
        /// MRK restores a soft-deleted record, DEL offers to remove the trash entry, UDO and ARC
        /// only inform, and any other state does nothing.
        /// </summary>
        void contextMenuUndo_Click(object sender, EventArgs e)
        {
            DataRowView current = (DataRowView)ultraGridTrash.BindingSource.Current;
            if (current != null)
            {
                object t_pk = current.Row["T_PK"];
                string t_type = (System.String)current.Row["T_Type"];
                string t_state = (System.String)current.Row["T_State"];
                object t_tabledir = current.Row["T_TableDir_REF"];
                object t_record = current.Row["T_Record_REF"];
                object t_reference = current.Row["T_Reference_REF"];

                // Example: a state of "mrk" is matched by the MRK case because of the
                // upper-casing.
                switch (t_state.ToUpperInvariant())
                {
                    case "MRK":
                        {
                            if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Do You really want to restore this deleted object?", "Catalo Editor - Trash", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // look for deleted item and restore it
                                try
                                {
                                    // Without a table directory reference, confirming does nothing
                                    // further.
                                    if (t_tabledir != null)
                                    {
                                        // T_TableDir_REF and T_Record_REF must parse as GUIDs; a
                                        // bad value throws and is reported by the catch below, so
                                        // the restore does nothing.
                                        var tableInfo = this.SystemDatabase.TABLEDIRS("(T0.TDIR_PK = GUID'" + new System.Guid(t_tabledir?.ToString() ?? "").ToString() + "') AND (T0.TDIR_Schema = 'WCCAT')", "", 0, 0).FirstOrDefault();
                                        // The target prefix is used when present and the original
                                        // prefix otherwise. With prefix CE_ the filter becomes
                                        // "(CE_PK = '<guid>')", and the restore touches CE_Deleted
                                        // and CE_TimeStamp.
                                        System.String prefix = String.IsNullOrEmpty(tableInfo.TDIR_TargetPrefix) ? tableInfo.TDIR_OriginalPrefix : tableInfo.TDIR_TargetPrefix;
                                        System.String filter = "(" + prefix + "PK = '" + new System.Guid(t_record?.ToString() ?? "").ToString() + "')";
                                        // If the record's table is not loaded in CatalogBase,
                                        // nothing happens and no message is shown.
                                        if (((DataSet)this.CatalogBase).Tables.Contains(tableInfo.TDIR_Key))
                                        {
                                            DataRow[] records = ((DataSet)this.CatalogBase).Tables[tableInfo.TDIR_Key].Select(filter);
                                            if (records != null && records.Length > 0)
                                            {
                                                // The dialog gets the table, prefix and filter of
                                                // the deleted record. The record is changed only if
                                                // the user confirms with OK.
                                                using (CatalogEditorUndoDelete dlg = new CatalogEditorUndoDelete("Catalog Editor - Undo"))
                                                {
                                                    dlg.CatalogBase = this.CatalogBase;
                                                    dlg.Table = tableInfo.TDIR_Key;
                                                    dlg.Prefix = prefix;
                                                    dlg.Filter = filter;
                                                    if (dlg.ShowDialog(default(ShowMode), default(PresetMode), this.ProgramConfig) == DialogResult.OK)
                                                    {
                                                        // Clearing the Deleted column undoes the soft delete
                                                        // and the timestamp marks the change, and both are
                                                        // accepted locally. A LOG entry with status "OK!"
                                                        // then records the restore.
                                                        records[0][prefix + "Deleted"] = System.DBNull.Value; records[0][prefix + "TimeStamp"] = System.DateTime.Now; ((DataSet)this.CatalogBase).Tables[tableInfo.TDIR_Key].AcceptChanges();
                                                        editor_CreateLog(this, "Restore [" + tableInfo.TDIR_Key + "]", "LOG", "OK!", "Record sucessfully restored!");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Deleted object not found! This object may have been already physically removed from the catalog.", "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex) { TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Deleted object could not be restored!\n\n" + ex.Message, "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); }
                            }
                            return;
                        }
                    case "DEL":
                        {
                            if (TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object is already physically deleted and cannot be restored!\n\nDo You want to remove the Trash entry instead?", "Catalo Editor - Trash", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // This needs a valid LoadedCatalogInfo. There is no config
                                // fallback in this branch, so without one, confirming does
                                // nothing.
                                if (ConnectionInfo.IsValid(LoadedCatalogInfo))
                                {
                                    using (DataConnector conn = new DataConnector(LoadedCatalogInfo))
                                    {
                                        // The trash entry is looked up by its T_PK in the WCCAT
                                        // schema of the catalog database, then deleted and
                                        // committed only if it is found.
                                        CatalogDatabase catalog = new CatalogDatabase(new DataConnector(conn, "WCCAT", true), false);
                                        var trash = catalog.FindCatalogTrashByPK(new System.Guid(t_pk?.ToString() ?? ""));
                                        if (BaseObjects.IsFound(trash))
                                        {
                                            catalog.Delete(trash, 1, null);
                                            catalog.Commit(true, false);
                                        }
                                        conn.Close();
                                        // The local row is removed whether or not the database
                                        // held the entry. Rows.Find needs a primary key on
                                        // CATTRASH.
                                        DataRow row = ((DataSet)CatalogBase).Tables["CATTRASH"].Rows.Find(t_pk);
                                        if (row != null) ((DataSet)CatalogBase).Tables["CATTRASH"].Rows.Remove(row);
                                        ((DataSet)CatalogBase).Tables["CATTRASH"].AcceptChanges();
                                    }
                                }
                            }
                            return;
                        }
                    case "UDO":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object has already been restored!", "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    case "ARC":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object has been archived and can only be restored with a backup set!", "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
        }

        /// <summary>
        /// Shows a message for the current trash row according to its state. MRK and DEL ask a
        /// yes/no question, UDO and ARC inform the user, and other states return at once.
        /// </summary>
        void contextMenuDelete_Click(object sender, EventArgs e)
        {
            DataRowView current = (DataRowView)ultraGridTrash.BindingSource.Current;
            if (current != null)
            {
                string t_type = (System.String)current.Row["T_Type"];
                string t_state = (System.String)current.Row["T_State"];
                object t_tabledir = current.Row["T_TableDir_REF"];
                object t_record = current.Row["T_Record_REF"];
                object t_reference = current.Row["T_Reference_REF"];

                switch (t_state.ToUpperInvariant())
                {
                    case "MRK":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("Do You really want to delete this marked object finally?", "Catalo Editor - Trash", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            return;
                        }
                    case "DEL":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object is already physically deleted and cannot be deleted again!\n\nDo You want to remove the Trash entry instead?", "Catalo Editor - Trash", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            return;
                        }
                    case "UDO":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object has already been restored and cannot be deleted again!", "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    case "ARC":
                        {
                            TORLATIX.Core.UI.MessageDialogs.VXMessageBox.Show("This object is already physically deleted and backuped!", "Catalo Editor - Trash", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    default:
                        {
                            return;
                        }
                }
            }
        }
        #endregion

		#region Catalogs
        /// <summary>
        /// All three code level editors receive the same selected observation parameter row,
        /// including null.
        /// </summary>
        void editorObsParam_OnCurrentChanged(object sender, DataRow row)
        {
            editorObsBC.ObsParameter = row; editorObsExt1.ObsParameter = row; editorObsExt2.ObsParameter = row;
        }

		#endregion
		
	    #region Methods
        /// <summary>
        /// Stores the selected method and, for each SINGLEMETHOD row, sets SM_Checked when MGSMX
        /// links that row's SM_PK to the selected row's MG_PK. The flags are accepted so they stay
        /// out of pending changes. A null row leaves them unchanged.
        /// </summary>
        void editorMethod_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentMethod = row;
            if (row != null)
            {
                foreach (var rec in ((DataSet)MetaBase).Tables["SINGLEMETHOD"].Select())
                {
                    var items = ((DataSet)MetaBase).Tables["MGSMX"].Select("(MSX_MethodGroup_FK = '" + row["MG_PK"].ToString() + "') AND (MSX_SingleMethod_FK = '" + rec["SM_PK"].ToString() + "')");
                    if (items != null && items.Length > 0) rec["SM_Checked"] = true; else rec["SM_Checked"] = false;
                    rec.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Sets CP_Checked for each COSTPOS row linked through SMCPX to the selected single method.
        /// It then refreshes the defect rows and requeries the defect editor with the single method
        /// and catalog. The refresh and requery also run when row is null.
        /// </summary>
        void editorSingleMethod_OnCurrentChanged(object sender, DataRow row)
        {
            m_currentSingleMethod = row;
            if (row != null)
            {
                foreach (var rec in ((DataSet)MetaBase).Tables["COSTPOS"].Select())
                {
                    var items = ((DataSet)MetaBase).Tables["SMCPX"].Select("(SCX_SingleMethod_FK = '" + row["SM_PK"].ToString() + "') AND (SCX_CostPosition_FK = '" + rec["CP_PK"].ToString() + "')");
                    if (items != null && items.Length > 0) rec["CP_Checked"] = true; else rec["CP_Checked"] = false;
                    rec.AcceptChanges();
                }
            }

            RequeryDefects();
            editorDefect.Requery(new DataRow[] { m_currentSingleMethod, m_currentCatalog });
        }

        /// <summary>
        /// For each SMDGX link between the current single method and the current catalog, copies
        /// CE_Code and CE_ObsText from the matching CHAREXT row into SDX_Code and SDX_Observation.
        /// Links without a matching row keep their values. Nothing runs unless both current rows
        /// are set.
        /// </summary>
        private void RequeryDefects()
        {
            if (m_currentCatalog != null && m_currentSingleMethod != null)
            {
                foreach (var rec in ((DataSet)MetaBase).Tables["SMDGX"].Select("(SDX_SingleMethod_FK = '" + m_currentSingleMethod["SM_PK"].ToString() + "') AND (SDX_Catalog_REF = '" + m_currentCatalog["CAT_PK"].ToString() + "')"))
                {
                    var items = ((DataSet)CatalogBase).Tables["CHAREXT"].Select("CE_PK = '" + rec["SDX_CharExt_REF"].ToString() + "'");
                    if (items != null && items.Length > 0)
                    {
                        rec["SDX_Code"] = items[0]["CE_Code"];
                        rec["SDX_Observation"] = items[0]["CE_ObsText"];
                    }
                    // Each link row is accepted, whether or not it changed, so the copied display
                    // values stay out of pending changes.
                    rec.AcceptChanges();
                }
            }
        }

        void editorCostPos_OnCurrentChanged(object sender, DataRow row)
        {

        }

        private void editorDefect_OnCurrentChanged(object sender, DataRow row)
        {

        }
        #endregion
    }
}
