/*
 * Sets up the observation catalog editor and fills its shared CatalogBase dataset. It configures
 * the toolbars of every child editor and reads the delete, logging, view, parameter and load
 * options from ProgramConfig, then hands the same settings to each child editor. It prepares
 * connection info for the default catalog and the global meta catalog, and builds or loads a
 * catalog into CatalogBase. NewCatalog and the first LoadCatalog overload call ClearEditor before
 * filling anything, so cached columns, current-row fields and editor contents from a previous
 * catalog never mix with the new one. CatalogBase must exist before any clear, new or load call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;
using ValvaRia.SharedResources;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS {
    public partial class ObservationCatalogEditor : UserControl {

        /// <summary>
        /// Runs the tab-change handler once so the visible tab is set up, then trims each child
        /// editor's toolbar. The argument passed to HideToolButtons differs per editor and is read
        /// by that editor. editorObsBC, editorObsExt1 and editorObsExt2 are the only editors here
        /// whose appendix is left visible.
        /// </summary>
        public void InitializeEditors() {
            // Calls the handler directly with an empty EventArgs, so the same code runs as when
            // the user switches tabs.
            tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());
               
            editorParameter.HideToolButtons(CAT_UPDATED);
            editorParameter.HideAppendix();
            editorParamType.HideToolButtons(CAT_UPDATED);
            editorParamType.HideAppendix();
            editorCodeType.HideToolButtons(CAT_UPDATED);
            editorCodeType.HideAppendix();

            editorProfile.HideToolButtons(5);
            editorProfile.HideAppendix();
            editorListClass.HideToolButtons(5);
            editorListClass.HideAppendix();
            editorListItem.HideToolButtons(CAT_UPDATED);
            editorListItem.HideAppendix();
            editorDAT.HideToolButtons(RAT_OPERATOR);
            editorDAT.HideAppendix();
            editorColumn.HideToolButtons(RAT_OPERATOR);
            editorColumn.HideAppendix();
            editorColumnList.HideToolButtons(RAT_OPERATOR);
            editorColumnList.HideAppendix();

            editorObsClass.HideToolButtons(4);
            editorObsClass.HideAppendix();
            editorObsBC.HideToolButtons(0);
            editorObsExt1.HideToolButtons(0);
            editorObsExt2.HideToolButtons(0);
            // Gives editorObsExt2 the parameter extension columns and the AppendPARAM method, so
            // that editor can work with parameter data held by this control.
            editorObsExt2.ParamXCols = m_paramXCols;
            editorObsExt2.AppendPARAM = AppendPARAM;
            editorObsParam.HideToolButtons(41);
            editorObsParam.HideAppendix();
            // The Add button of editorObsParam is relabelled Paste with its own icon and starts
            // disabled. Other code has to enable it before it can be used.
            editorObsParam.ChangeToolIcon("ADD", Resources.ToolStripIcon16x16("PasteVX"), "Paste");
            editorObsParam.toolButtonAdd.Enabled = false;

            editorScoringClass.HideToolButtons(63);
            editorScoringClass.HideAppendix();
            editorRating.HideToolButtons(RAT_OPERATOR);
            editorRating.HideAppendix();
            editorRatObj.HideToolButtons(RAT_OPERATOR);
            editorRatObj.HideAppendix();
            editorRatOvr.HideToolButtons(RAT_OPERATOR);
            editorRatOvr.HideAppendix();
            editorRatParam.HideToolButtons(RAT_OPERATOR);
            editorRatParam.HideAppendix();

            editorMethodGroup.HideToolButtons(CAT_UPDATED);
            editorMethodGroup.HideAppendix();
            editorMethod.HideToolButtons(CAT_UPDATED);
            editorMethod.HideAppendix();
            editorDefect.HideToolButtons(RAT_OPERATOR);
            editorDefect.HideAppendix();
            editorSingleMethod.HideToolButtons(RAT_OPERATOR);
            editorSingleMethod.HideAppendix();
            editorCostPos.HideToolButtons(RAT_OPERATOR);
            editorCostPos.HideAppendix();
        }
        /// <summary>
        /// Does nothing when ProgramConfig is null, and every flag keeps its current value. Each
        /// section is read as a positional object array, and any missing position falls back to a
        /// fixed default. For example, a Delete entry of {false, true} gives deleteDisabled false,
        /// newItems true, allItems false and immediately false.
        /// </summary>
        public void InitializeSettings() {
            if (ProgramConfig != null) {
                // delete setting
                object[] values = ProgramConfig.Get("[CatalogEditor]", "Delete", null, true, true);
                // All three flags are reset first because the following checks can only switch
                // them on.
                m_deleteDisabled = m_deleteNewItems = m_deleteAllItems = false;
                if (values.Length > 0 && CoreLib.ToBool(values[0]))
                    m_deleteDisabled = true;
                if (values.Length > 1 && CoreLib.ToBool(values[1]))
                    m_deleteNewItems = true;
                if (values.Length > 2 && CoreLib.ToBool(values[2]))
                    m_deleteAllItems = true;
                // With fewer than four Delete values, immediate deletion is off.
                if (values.Length > 3)
                    m_deleteImmediately = CoreLib.ToBool(values[3]);
                else
                    m_deleteImmediately = false;
                // Delete-disabled overrides the other delete options, so a Delete entry of {true,
                // true, true, true} ends with every delete flag false except m_deleteDisabled.
                if (m_deleteDisabled)
                    m_deleteNewItems = m_deleteAllItems = m_deleteImmediately = false;

                // logging setting
                values = ProgramConfig.Get("[CatalogEditor]", "Logging", null, true, true);
                // Logging defaults are uneven: when their positions are missing, deleted items,
                // save and exports are logged and the rest are not.
                if (values.Length > 0)
                    m_loggingDisabled = CoreLib.ToBool(values[0]);
                else
                    m_loggingDisabled = false;
                if (values.Length > 1)
                    m_loggingNewItems = CoreLib.ToBool(values[1]);
                else
                    m_loggingNewItems = false;
                if (values.Length > 2)
                    m_loggingDeletedItems = CoreLib.ToBool(values[2]);
                else
                    m_loggingDeletedItems = true;
                if (values.Length > 3)
                    m_loggingAddedProfiles = CoreLib.ToBool(values[3]);
                else
                    m_loggingAddedProfiles = false;
                if (values.Length > 4)
                    m_loggingSave = CoreLib.ToBool(values[4]);
                else
                    m_loggingSave = true;
                if (values.Length > 5)
                    m_loggingExports = CoreLib.ToBool(values[5]);
                else
                    m_loggingExports = true;
                // Disabling logging switches off every logging category, whatever the later
                // positions said.
                if (m_loggingDisabled)
                    m_loggingNewItems = m_loggingDeletedItems = m_loggingAddedProfiles = m_loggingSave = m_loggingExports = false;

                // view setting
                values = ProgramConfig.Get("[CatalogEditor]", "View", null, true, true);
                // The View entry fills m_viewLogShowAll and m_viewTrashShowAll from positions 0
                // and 1. BindLogAndTrash reads these two flags to decide whether to filter by
                // workstation.
                if (values.Length > 0)
                    m_viewLogShowAll = CoreLib.ToBool(values[0]);
                else
                    m_viewLogShowAll = false;
                if (values.Length > 1)
                    m_viewTrashShowAll = CoreLib.ToBool(values[1]);
                else
                    m_viewTrashShowAll = false;
                // m_viewDeletedShow comes from the fourth View value. Position 2 is not read by
                // this method.
                if (values.Length > 3)
                    m_viewDeletedShow = CoreLib.ToBool(values[3]);
                else
                    m_viewDeletedShow = false;
                // parameter setting
                values = ProgramConfig.Get("[CatalogEditor]", "Parameter", null, true, true);
                // Both parameter options default to on when the Parameter entry is missing or
                // short.
                if (values.Length > 0)
                    m_autoAppendPH = CoreLib.ToBool(values[0]);
                else
                    m_autoAppendPH = true;
                if (values.Length > 1)
                    m_autoDeletePH = CoreLib.ToBool(values[1]);
                else
                    m_autoDeletePH = true;
                // load setting
                values = ProgramConfig.Get("[CatalogEditor]", "Load", null, true, true);
                // Constraint enforcement defaults to off. It is applied only if CatalogBase
                // already exists at this point. LoadCatalog applies it again after a successful
                // load.
                if (values.Length > 0)
                    m_loadEnforceConstraints = CoreLib.ToBool(values[0]);
                else
                    m_loadEnforceConstraints = false;
                if (CatalogBase != null)
                    CatalogBase.EnforceConstraints = m_loadEnforceConstraints;

                // Every child editor gets the same fourteen values. The last argument is true only
                // for editorObsClass, editorObsBC, editorObsExt1 and editorObsExt2. editorCatalog
                // is not configured here.
                editorParameter.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorParamType.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorCodeType.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorProfile.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorListClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorListItem.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorDAT.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorColumn.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorColumnList.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorObsClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, true);
                editorObsBC.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, true);
                editorObsExt1.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, true);
                editorObsExt2.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, true);
                editorObsParam.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorScoringClass.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorRating.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorRatObj.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorRatOvr.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorRatParam.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);

                editorMethodGroup.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorMethod.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorDefect.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorSingleMethod.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
                editorCostPos.InitializeSettings(m_deleteDisabled, m_deleteNewItems, m_deleteAllItems, m_deleteImmediately, m_loggingDisabled, m_loggingNewItems, m_loggingDeletedItems, m_loggingAddedProfiles, m_loggingSave, m_loggingExports, m_autoAppendPH, m_autoDeletePH, m_viewDeletedShow, false);
            }
        }
        /// <summary>
        /// Creates a blank SQL Server ConnectionInfo only when none exists. When a config is
        /// present, the DefaultCatalog entry then replaces it. Without a config, any existing
        /// DefaultCatalogInfo is kept as is.
        /// </summary>
        public void InitializeDefaultCatalogConnection() {
            if (DefaultCatalogInfo == null) {
                DefaultCatalogInfo = new ConnectionInfo(DatabaseType.SqlServer);
            }

            if (ProgramConfig != null)
                DefaultCatalogInfo = Data.UI.LoginProperties.LoadFromConfig(ProgramConfig, "DefaultCatalog");
        }

        /// <summary>
        /// With null, builds a fresh CatalogBase, stores it in the CatalogBase property and
        /// configures it. With an instance, sets the same paths and options on that object but does
        /// not store it in the CatalogBase property. In both branches LoadSchema runs last, after
        /// the paths and schema name are assigned.
        /// </summary>
        public void InitializeCatalogBase(CatalogBase catalogBase) {
            if (catalogBase == null) {
                CatalogBase = new CatalogBase();
                CatalogBase.CatalogPath = CatalogPath;
                CatalogBase.SchemaPath = SchemaPath;
                CatalogBase.MemoPath = MemoPath;
                CatalogBase.DefaultSchema = DefaultSchema;
                CatalogBase.DisableEmptyRows = true;
                CatalogBase.LoadSchema();
            } else {
                catalogBase.CatalogPath = CatalogPath;
                catalogBase.SchemaPath = SchemaPath;
                catalogBase.MemoPath = MemoPath;
                catalogBase.DefaultSchema = DefaultSchema;
                catalogBase.DisableEmptyRows = true;
                catalogBase.LoadSchema();
            }
        }

        /// <summary>
        /// Same pattern as the default catalog connection, but reads the GlobalMetaCatalog entry.
        /// MetaLoaded is reset so that the next LoadMetaCatalog connects again with the new info
        /// instead of keeping meta data from the old connection.
        /// </summary>
        public void InitializeGlobalMetaCatalog() {
            if (GlobalMetaInfo == null) {
                GlobalMetaInfo = new ConnectionInfo(DatabaseType.SqlServer);
            }

            if (ProgramConfig != null)
                GlobalMetaInfo = Data.UI.LoginProperties.LoadFromConfig(ProgramConfig, "GlobalMetaCatalog");

            MetaLoaded = false;
        }
        /// <summary>
        /// Creates a MetaBase only when null is passed. A non-null argument is ignored and leaves
        /// MetaBase unchanged.
        /// </summary>
        public void InitializeMetaBase(TORLATIX.ValvaRia.XML.MetaBase metaBase) {
            if (metaBase == null) {
                MetaBase = new TORLATIX.ValvaRia.XML.MetaBase();
            }
        }
        /// <summary>
        /// Loads meta data at most once until MetaLoaded is cleared. If the connection attempt does
        /// not return Succeeded, MetaLoaded stays false and the next call tries again. Each
        /// successful load replaces MetaBase with a new instance before filling it from the
        /// database.
        /// </summary>
        private void LoadMetaCatalog() {
            if (MetaLoaded == false) {
                DataConnector globalMetaCatalogConn = new DataConnector(GlobalMetaInfo);
                if (globalMetaCatalogConn.TryConnect(false, 5, false) == CheckStateType.Succeeded) {
                    // The meta database works on a second connector derived from the tested one,
                    // with the "WCMETA" argument.
                    MetaDatabase metaBase = new MetaDatabase(new DataConnector(globalMetaCatalogConn,
                        "WCMETA", true), false);
                    InitializeMetaBase(null);
                    MetaBase.CatalogDatabase = metaBase;
                    MetaBase.LoadFromDatabase();
                    MetaLoaded = true;
                }
            }
        }

        /// <summary>
        /// Routes errors from every child editor, including editorCatalog, to this control's single
        /// OnError handler, so errors from all tabs arrive in one place.
        /// </summary>
        public void InitializeErrorHandlers() {
            editorCatalog.OnError = OnError;
            editorParameter.OnError = OnError;
            editorParamType.OnError = OnError;
            editorCodeType.OnError = OnError;
            editorProfile.OnError = OnError;
            editorListClass.OnError = OnError;
            editorListItem.OnError = OnError;
            editorDAT.OnError = OnError;
            editorColumn.OnError = OnError;
            editorColumnList.OnError = OnError;
            editorObsClass.OnError = OnError;
            editorObsBC.OnError = OnError;
            editorObsExt1.OnError = OnError;
            editorObsExt2.OnError = OnError;
            editorObsParam.OnError = OnError;
            editorScoringClass.OnError = OnError;
            editorRating.OnError = OnError;
            editorRatObj.OnError = OnError;
            editorRatOvr.OnError = OnError;
            editorRatParam.OnError = OnError;
            editorMethodGroup.OnError = OnError;
            editorMethod.OnError = OnError;
            editorDefect.OnError = OnError;
            editorSingleMethod.OnError = OnError;
            editorCostPos.OnError = OnError;
        }

        /// <summary>
        /// Resets the control to a state with no catalog. The editors are flagged OnLeaving before
        /// any data is cleared, then caches, current-row references and editor contents are
        /// emptied. CatalogBase must not be null, because CatalogBase.Clear is called without a
        /// check.
        /// </summary>
        public void ClearEditor() {
            m_loadFromXML = false;

            editorCatalog.OnLeaving = true;
            editorParameter.OnLeaving = true;
            editorParamType.OnLeaving = true;
            editorCodeType.OnLeaving = true;
            editorProfile.OnLeaving = true;
            editorListClass.OnLeaving = true;
            editorListItem.OnLeaving = true;
            editorColumn.OnLeaving = true;
            editorColumnList.OnLeaving = true;
            editorObsClass.OnLeaving = true;
            editorObsBC.OnLeaving = true;
            editorObsExt1.OnLeaving = true;
            editorObsExt2.OnLeaving = true;
            editorObsParam.OnLeaving = true;
            editorScoringClass.OnLeaving = true;
            editorRating.OnLeaving = true;
            editorRatObj.OnLeaving = true;
            editorRatOvr.OnLeaving = true;
            editorRatParam.OnLeaving = true;

            // clear the catalog editor tab
            CatalogBase.Clear();

            // clear the parameter editor tab
            m_maskParamTypeFlag = null;
            m_paramCols[10].Clear();				// clear the cached from the editor (discard any new items)
            m_paramXCols[PX_TYPEFLAGS].Clear();		// clear the extcols (for locked bit or pattern checking)

            // clear the code editor tab
            m_maskCodeTypeFlag = null;
            m_baseCodeCols[9].Clear();				// clear the cache, (clean any new items)
            m_charExt1Cols[10].Clear();				// clear the cache, (clean any new items)
            m_charExt2Cols[10].Clear();				// clear the cache, (clean any new items)

            // clear the column editor tab
            m_listColumnID = null;
            m_paramXCols[PX_COLUMN_ID].Clear();
            m_listListClassID = null;
            m_paramXCols[PX_LISTCLASS_ID].Clear();
            m_listDAT = null;
            m_columnCols[3].Clear();
            m_columnCols[COL_REF_DAT].Clear();
            m_listListClass = null;
            m_columnCols[COL_LISTCLASS_REF].Clear();
            m_listParamID = null;
            m_columnListCols[LIST_PARAM_ID].Clear();

            // clear the profile editor tab
            m_currentCatalog = null;
            m_currentCodeClass = null;
            m_currentBaseCode = null;
            m_currentCharExt1 = null;
            m_currentCharExt2 = null;
            m_currentProfile = null;
            m_currentListClass = null;
            m_currentDAT = null;
            m_currentColumn = null;
            m_currentColumnLC = null;
            m_currentScoreClass = null;

            // clear the tabpages
            editorCatalog.Clear();
            editorParameter.Clear();
            editorParamType.Clear();
            editorCodeType.Clear();
            editorProfile.Clear();
            editorListClass.Clear();
            editorListItem.Clear();
            editorColumn.Clear();
            editorColumnList.Clear();
            editorObsClass.Clear();
            editorObsBC.Clear();
            editorObsExt1.Clear();
            editorObsExt2.Clear();
            editorObsParam.Clear();
            editorScoringClass.Clear();
            editorRating.Clear();
            editorRatObj.Clear();
            editorRatOvr.Clear();
            editorRatParam.Clear();

            // LoadedCatalogInfo is cleared before SetTitleAndStyle, so the title shows that no
            // catalog is loaded.
            LoadedCatalogInfo = null;
            SetTitleAndStyle();

            // Reports a dirty state of 0 to any listener, then marks the catalog as not loaded.
            if (OnDirty != null)
                OnDirty(this, 0);

            CatalogLoaded = false;
        }

        /// <summary>
        /// Builds row filters for the log and trash grids over CatalogBase. Single quotes in the
        /// catalog key and workstation name are doubled so they stay inside the filter's string
        /// literal. For example, a key of A'1 becomes 'A''1'.
        /// </summary>
        public void BindLogAndTrash() {
            // The log filter always hides rows with L_Deleted set, so any later condition is
            // joined with AND.
            string filter = "(L_Deleted Is Null)";
            if (m_currentCatalog != null) {
                filter = filter + " AND (L_Reference_REF = '" + Convert.ToString(m_currentCatalog["CAT_PK"]).Replace("'", "''") + "')";
            }
            // The workstation filter applies only when show-all is off and a workstation name is
            // known.
            if (!m_viewLogShowAll && !string.IsNullOrEmpty(WorkstationName)) {
                filter = filter + " AND (L_Workstation = '" + WorkstationName.Replace("'", "''") + "')";
            }
            this.ultraGridLog.DataSource = CatalogBase.Tables["CATLOG"];
            this.ultraGridLog.Filter = filter;
            // Newest entries first in both grids: the log by date and time, the trash by undo
            // point.
            this.ultraGridLog.Sort = "L_DateTime DESC";

            // The trash filter starts empty, so the AND joiner is added only when the catalog
            // condition is already present.
            filter = "";
            if (m_currentCatalog != null) {
                filter = filter + "(T_Reference_REF = '" + Convert.ToString(m_currentCatalog["CAT_PK"]).Replace("'", "''") + "')";
            }
            if (!m_viewTrashShowAll && !string.IsNullOrEmpty(WorkstationName)) {
                filter = filter + (filter.Length > 0 ? " AND " : "") + "(T_Workstation = '" + WorkstationName.Replace("'", "''") + "')";
            }
            this.ultraGridTrash.DataSource = CatalogBase.Tables["CATTRASH"];
            this.ultraGridTrash.Filter = filter;
            this.ultraGridTrash.Sort = "T_UndoPoint DESC";
        }
        /// <summary>
        /// Returns false without touching the editor when CatalogBase or newCatalog is null.
        /// Otherwise it clears the editor and builds one CATALOG row from the given columns. If a
        /// profile is given, it also builds a CATPRO row and a CPX row linking the two. It then
        /// loads reference tables from the default catalog database and refreshes every view.
        /// </summary>
        public bool NewCatalog(List<CatalogColumn> newCatalog, List<CatalogColumn> newProfile) {
            if (CatalogBase != null && newCatalog != null) {
                ClearEditor();

                DataRow drCATALOG = CatalogBase.Tables["CATALOG"].NewRow();
                // Only columns named with the CAT_ prefix and a non-null value are copied. All
                // other columns keep the defaults NewRow gave them.
                foreach (CatalogColumn cc in newCatalog) {
                    if (cc.Name.StartsWith("CAT_") && cc.Value != null)
                        drCATALOG[cc.Name] = cc.Value;
                }
                CatalogBase.Tables["CATALOG"].Rows.Add(drCATALOG);
                // AcceptChanges marks the new row Unchanged in the DataTable rather than Added.
                CatalogBase.Tables["CATALOG"].AcceptChanges();

                // With no profile list, no CATPRO or CPX row is created.
                if (newProfile != null) {
                    DataRow drCATPRO = CatalogBase.Tables["CATPRO"].NewRow();
                    foreach (CatalogColumn cc in newProfile) {
                        if (cc.Name.StartsWith("PRO_") && cc.Value != null)
                            drCATPRO[cc.Name] = cc.Value;
                    }
                    CatalogBase.Tables["CATPRO"].Rows.Add(drCATPRO);
                    CatalogBase.Tables["CATPRO"].AcceptChanges();

                    // CPX_Catalog_FK and CPX_Profile_FK take whatever CAT_PK and PRO_PK hold at
                    // this point: either a value from the supplied lists or the column default.
                    // The CPX key itself is always a new Guid.
                    DataRow drCPX = CatalogBase.Tables["CPX"].NewRow();
                    drCPX["CPX_PK"] = Guid.NewGuid();
                    drCPX["CPX_Catalog_FK"] = drCATALOG["CAT_PK"];
                    drCPX["CPX_Profile_FK"] = drCATPRO["PRO_PK"];
                    drCPX["CPX_IsStart"] = true;
                    drCPX["CPX_IsValvaRia"] = false;
                    drCPX["CPX_SysData"] = 0.0M;
                    drCPX["CPX_TimeStamp"] = DateTime.Now;
                    drCPX["CPX_Control"] = 1;
                    CatalogBase.Tables["CPX"].Rows.Add(drCPX);
                    CatalogBase.Tables["CPX"].AcceptChanges();
                }

                // Reference tables and version details are read only when DefaultCatalogInfo is
                // valid. Otherwise the new catalog has none of CATVER, PT or DAT filled from the
                // database.
                if (ConnectionInfo.IsValid(DefaultCatalogInfo)) {
                    // The outer connector is disposed at the end of the using block, after the
                    // three tables have been filled.
                    using (DataConnector defaultCatalogConn = new DataConnector(DefaultCatalogInfo)) {
                        CatalogDatabase catalogBase = new CatalogDatabase(new DataConnector(defaultCatalogConn,
                            "WCCAT", true), false);

                        // Each fill copies only columns with the given prefix into the named table
                        // of CatalogBase.
                        catalogBase.CATVERS().FillDataTableFromEntityObject(CatalogBase, "CATVER", new string[] { "VER_" });
                        catalogBase.PARAMTYPES().FillDataTableFromEntityObject(CatalogBase, "PT", new string[] { "PT_" });
                        catalogBase.DATAARRAYTYPES().FillDataTableFromEntityObject(CatalogBase, "DAT", new string[] { "DAT_" });
                    }

                    int countCATALOG = CatalogBase.CatalogCount;
                    int countCATPRO = CatalogBase.ProfileCount;

                    // Version()[0] needs at least one version entry. The CATVER fill above is the
                    // only source of one on this path.
                    CatalogVersion cv = CatalogBase.Version()[0];
                    textFileName.Text = DefaultCatalogInfo.ToString();
                    textSchemaFileName.Text = Path.Combine(CatalogBase.SchemaPath, CatalogBase.DefaultSchema);
                    textSchemaVersion.Text = cv.Version;
                    textSchemaDate.Text = cv.Date.ToShortDateString();
                    // The memo's line feeds are turned into CR LF so a Windows text box shows them
                    // as separate lines.
                    if (!string.IsNullOrEmpty(cv.Memo)) textSchemaMemo.Text = cv.Memo.Replace("\n", "\r\n");
                }

                // Runs after the rows and reference tables exist, so parameter and profile appends
                // work on the filled dataset before the tab handler and editorCatalog.Requery
                // refresh the views.
                AppendPARAM(true);
                AppendCATPRO();
                tabCatalog_SelectedIndexChanged(tabCatalog, new EventArgs());

                editorCatalog.Requery(null);
                m_catalogCols[8].Input.ExpandBitMask(false);

                // Formula columns, statistics and the log and trash grids are refreshed last, once
                // the dataset is complete.
                SwitchFormulaColumns();
                Statistics();
                BindLogAndTrash();

                // Writes a log entry only when logging of new items is on.
                if (m_loggingNewItems)
                    editor_CreateLog(this, "New " + "[" + CatalogName + "]", "LOG", "OK!", "New catalog successfully created!");

                // The assignment sets CatalogLoaded and returns true in one step.
                return CatalogLoaded = true;
            }
            return false;
        }
        /// <summary>
        /// Clears the editor, then loads from DefaultCatalogInfo, which becomes LoadedCatalogInfo.
        /// The connector lives only for the inner load and is disposed afterwards. Returns false
        /// without clearing anything when CatalogBase is null.
        /// </summary>
        public bool LoadCatalog(CATDIR catalogDirectory, Boolean silent = false) {
            Boolean result = false;
            if (CatalogBase != null) {
                ClearEditor();
                LoadedCatalogInfo = DefaultCatalogInfo;
                using (DataConnector catalogConn = new DataConnector(LoadedCatalogInfo)) {
                    result = LoadCatalog(catalogDirectory, catalogConn, silent);
                }
            }
            return result;
        }

        /// <summary>
        /// Does not clear the editor and does not check CatalogBase for null, so callers that use
        /// this overload directly must do both themselves. The catalog is chosen by CDIR_Key.
        /// CatalogServer records the connection string of the given connector.
        /// </summary>
        public bool LoadCatalog(CATDIR catalogDirectory, DataConnector catalogConn, Boolean silent = false) {
            CatalogDatabase catalogBase = new CatalogDatabase(new DataConnector(catalogConn,
                "WCCAT", true), false);
            string catalogKey = catalogDirectory.CDIR_Key;

            this.CatalogBase.CatalogServer = catalogConn.Connection.ConnectionString;
            this.CatalogBase.CatalogDatabase = catalogBase;
            // On failure it returns false and leaves CatalogLoaded as it was. After the other
            // overload's ClearEditor, that value is false.
            if (CatalogBase.LoadFromDatabase(catalogKey)) {
                // Enforcement is only switched on here after a successful load. It is never
                // switched off on this path.
                if (m_loadEnforceConstraints)
                    this.CatalogBase.EnforceConstraints = true;

                CatalogVersion cv = CatalogBase.Version()[0];
                // LoadedCatalogInfo may be null when this overload is called directly. The
                // null-conditional then gives the text box a null text instead of throwing.
                textFileName.Text = LoadedCatalogInfo?.ToString();
                textSchemaFileName.Text = Path.Combine(this.CatalogBase.SchemaPath, this.CatalogBase.DefaultSchema);
                textSchemaVersion.Text = cv.Version;
                textSchemaDate.Text = cv.Date.ToShortDateString();
                if (!string.IsNullOrEmpty(cv.Memo)) textSchemaMemo.Text = cv.Memo.Replace("\n", "\r\n");

                // Parameters and profiles are appended and the current catalog is refreshed even
                // in silent mode. Only the tab refresh, formula columns, statistics and log
                // binding are skipped when silent is true.
                AppendPARAM(true);
                AppendCATPRO();

                RefreshCurrentCatalog();

                if (!silent) {
                    tabMain_SelectedIndexChanged(tabMain, new EventArgs());

                    SwitchFormulaColumns();
                    Statistics();
                    BindLogAndTrash();
                }

                return CatalogLoaded = true;
            } else {
                return false;
            }
        }
    }
}
