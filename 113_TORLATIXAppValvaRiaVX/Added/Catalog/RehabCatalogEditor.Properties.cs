// The rehabilitation catalog editor's settings, state and small helpers (its fields are declared in
// RehabCatalogEditor.cs and RehabCatalogEditor.New.cs, the members that read and set them in no file); written
// like the observation catalog editor's own (ObservationCatalogEditor.LogAndTrash.cs, .Import.cs) from the callers in
// NewRehabEditor and the editor's parts.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.XML;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class RehabCatalogEditor
    {
        private string m_resourcesPath;

        public SystemDatabase SystemDatabase
        {
            get { return m_systemDatabase; }
            set { m_systemDatabase = value; }
        }

        public ProgramConfig ProgramConfig
        {
            get { return m_programConfig; }
            set { m_programConfig = value; }
        }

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

        /// <summary>The sub-folder of CatalogPath the method catalogs are kept in.</summary>
        public string RehabFolder
        {
            get { return m_rehabFolder; }
            set { m_rehabFolder = value; }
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

        /// <summary>The folder of the method symbols (its "Symbol" sub-folder).</summary>
        public string ResourcesPath
        {
            get { return m_resourcesPath; }
            set { m_resourcesPath = value; }
        }

        public string DefaultSchema
        {
            get { return m_defaultSchema; }
            set { m_defaultSchema = value; }
        }

        public string ProtocolFilePath
        {
            get { return m_protocolFilePath; }
            set { m_protocolFilePath = value; }
        }

        /// <summary>The editor's name in its message boxes and title.</summary>
        public string EditorText
        {
            get { return m_editorText; }
            set { m_editorText = value; }
        }

        /// <summary>The rehabilitation catalog being edited (the meta database's tables).</summary>
        public MetaBase CatalogBase
        {
            get { return m_catalogBase; }
            set { m_catalogBase = value; }
        }

        public ConnectionInfo DefaultCatalogInfo
        {
            get { return m_defaultCatatalogInfo; }
            set { m_defaultCatatalogInfo = value; }
        }

        public ConnectionInfo LoadedCatalogInfo
        {
            get { return m_loadedCatalogInfo; }
            set { m_loadedCatalogInfo = value; }
        }

        /// <summary>The alternative meta directory's connection (setting "AlternativeMetaDirectory").</summary>
        public ConnectionInfo AltMetaDirInfo
        {
            get { return m_altMetaDirInfo; }
            set { m_altMetaDirInfo = value; }
        }

        public bool CatalogLoaded
        {
            get { return m_catalogLoaded; }
            set
            {
                m_catalogLoaded = value;
                if (OnLoadedStatus != null) OnLoadedStatus(this, m_catalogLoaded);
            }
        }

        public RehabCatalogEditor_OnUpdateProgress OnUpdateProgress
        {
            get { return m_onUpdateProgress; }
            set { m_onUpdateProgress = value; }
        }

        public RehabCatalogEditor_OnLoadedStatus OnLoadedStatus
        {
            get { return m_onLoadedStatus; }
            set { m_onLoadedStatus = value; }
        }

        public BaseCatalogEditor_OnError OnError
        {
            get { return m_onError; }
            set { m_onError = value; }
        }

        /// <summary>The catalog's keys joined by "_" (base type, custom type, country, language), as the meta base loads it; null without a catalog.</summary>
        public string CatalogName
        {
            get
            {
                editorCatalog.Update();
                if (CatalogBase != null && CatalogBase.Tables.Contains("REHABILITATION"))
                {
                    DataRow catalog = CatalogBase.Tables["REHABILITATION"].Select().FirstOrDefault();
                    if (catalog != null)
                        return catalog["REHA_BaseType"] + "_" + catalog["REHA_CustomType"] + "_" + catalog["REHA_Country"] + "_" + catalog["REHA_Language"];
                }
                return null;
            }
        }

        private void ShowProgress(string text, int value)
        {
            if (OnUpdateProgress != null) OnUpdateProgress(this, text, value);
        }

        private void ShowError(Exception error, string module, string method)
        {
            if (OnError != null) OnError(this, error, module, method);
        }

        private DateTime TimeStamp()
        {
            return DateTime.Now;
        }

        /// <summary>The next sort order of the table's column: its largest value plus one.</summary>
        private int SortOrder(string table, string column)
        {
            int max = 0;
            foreach (DataRow row in CatalogBase.Tables[table].Rows)
                if (row.RowState != DataRowState.Deleted && row[column] != DBNull.Value) max = Math.Max(max, Convert.ToInt32(row[column]));
            return max + 1;
        }

        /// <summary>Writes an entry to the catalog's log (METALOG), tied to the current catalog.</summary>
        public void editor_CreateLog(object sender, string key, string type = "UKN", string status = "UKN", string memo = null)
        {
            DataTable logs = CatalogBase?.Tables["METALOG"];
            if (logs == null) return;
            try
            {
                DataRow log = logs.NewRow();
                log["L_PK"] = Guid.NewGuid();
                if (m_currentCatalog != null) log["L_Record_REF"] = m_currentCatalog["REHA_PK"];
                if (!string.IsNullOrEmpty(key)) log["L_Key"] = key;
                log["L_Type"] = type;
                if (!string.IsNullOrEmpty(status)) log["L_Status"] = status;
                log["L_DateTime"] = DateTime.Now;
                log["L_User"] = UserName;
                log["L_Workstation"] = WorkstationName;
                if (!string.IsNullOrEmpty(memo)) log["L_Memo"] = memo;
                log["L_SortOrder"] = logs.Rows.Count + 1;
                log["L_TimeStamp"] = TimeStamp();
                logs.Rows.Add(log);
                logs.AcceptChanges();
            }
            catch (Exception) { logs.RejectChanges(); }
        }

        /// <summary>Shows the current catalog in the hosting form's title.</summary>
        private void SetTitleAndStyle()
        {
            if (Parent is Form form)
            {
                string title = EditorText;
                if (m_currentCatalog != null)
                {
                    m_currentStyle = CoreLib.ToLong(m_currentCatalog["REHA_Style"], 0L);
                    title += " - " + m_currentCatalog["REHA_Description"];
                }
                form.Text = title;
            }
        }
    }
}
