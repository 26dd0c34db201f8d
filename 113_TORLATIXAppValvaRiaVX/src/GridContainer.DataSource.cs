/*
 * Manages a grid container that switches between a list grid and an edit grid, loads entity arrays
 * into the list and applies template views to both. SetDataSourceType fixes the record type and
 * prepares the grids. ChangeTemplate then builds the views and reapplies sorting and row
 * numbering. SetDataSource, RefreshData or SetDataSource2 fill the list, and a short timer decides
 * when to show the "no records" panel. The list grid's record-change handlers prompt about unsaved
 * edits, broadcast parent changes and, depending on the mode, call ShowEdit. ShowEdit raises the
 * switch events, builds the edit view and loads the record.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.Wigos;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.WebIntegration;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValvaRia.API.Shared.UpdateManager;
using TORLATIX.ValvaRia;
using TORLATIX.UniDataProvider.Schema;
using TORLATIX.ValvaRia.Branch;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Media.Manager;
using Infragistics.Shared;
using ValvaRia.UI;
using TORLATIX.ValvaRia.Network;
using TORLATIX.ValvaRia.Media;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX {
    public partial class GridContainer : UserControl, IGridContainer {

        #region Public Methods

        /// <summary>
        /// In SwitchListEdit mode the edit panel is hidden unless EditOnly is set, and the list
        /// grid gets focus. Afterwards SwitchToList is raised, the list is refreshed and the
        /// toolbar state is updated.
        /// </summary>
        public void ShowList() {

            if (ContainerGridMode == GridMode.SwitchListEdit) {
                if (!EditOnly) {
                    pnlEdit.Visible = false;
                    pnlList.Visible = true;
                }
                grdList.Focus();
            }

            bool cancel = false;
            if (SwitchToList != null) {
                object record = grdList.CurrentObject;
                // When no row is current, the Type stored by SetDataSourceType is passed instead,
                // so handlers always receive a non-null object.
                if (record == null) record = m_DataType;
                SwitchToList.Invoke(record, out cancel);
            }

            GridList.Refresh();

            this.UpdateFunctionState();

            // Inside a dockable window the pane can be closed again here; ShowEdit turns closing
            // off, so the pane is closable only while the list is shown.
            if (this.Parent != null) {
                if (this.Parent.GetType().Equals(typeof(Infragistics.Win.UltraWinDock.DockableWindow))) {
                    (((Infragistics.Win.UltraWinDock.DockableWindow)this.Parent).Pane as Infragistics.Win.UltraWinDock.DockablePaneBase).Settings.AllowClose = Super.BoolToInfragistics(true);
                }
            }
        }

        public void ShowEdit() {
            // With no active row there is nothing to edit, so the container falls back to the
            // list.
            if (grdList == null || !(grdList.HasActiveRow)) {
                ShowList();
                return;
            }

            ShowEdit(grdList.CurrentObject);
            InspectionStatusChange();
        }

        /// <summary>
        /// An EntityObject is used as it is. A BaseObjects is unwrapped through its "Data" property
        /// by reflection, and the cast expects that property to hold an EntityObject. Any other
        /// record type ends here without effect.
        /// </summary>
        public void ShowEdit(object record) {
            if (record == null) { ShowList(); return; }
            Type recordType = record.GetType();

            EntityObject eo = null;
            if (record is EntityObject) {
                eo = (EntityObject)record;
            } else if (record is BaseObjects) {
                eo = (EntityObject)recordType.GetProperty("Data").GetValue(record, null);
            }
            if (eo != null) {
                this.ShowEdit(eo);
                return;
            }
        }

        /// <summary>
        /// The panels are switched first and both switch events are raised; either event can veto
        /// the switch. Only after that is the edit view rebuilt, the layout applied and the record
        /// loaded, the first editable cell activated and pane closing disabled.
        /// </summary>
        public void ShowEdit(EntityObject @record) {
            bool cancel = false;
            // Without a template no edit view can be built, so only the toolbar state is
            // refreshed.
            if (m_Template == null) { this.UpdateFunctionState(); return; }
            // These values are kept so that a cancel from either switch event restores exactly the
            // panel layout seen before the call.
            bool origListVisible = pnlList.Visible;
            bool origEditVisible = pnlEdit.Visible;
            // SECTION records leave both panels as they are, but they still raise the switch
            // events below.
            if (!(@record is SECTION)) {
                if (ContainerGridMode == GridMode.SwitchListEdit) {
                    if (!ListOnly) {
                        pnlList.Visible = false;
                        pnlEdit.Visible = true;
                    }
                } else {
                    pnlList.Visible = true;
                    pnlEdit.Visible = true;
                }
            }
            if (SwitchToEdit != null)
                SwitchToEdit.Invoke(record, out cancel);
            bool cancelWithSender = false;
            if (SwitchToEditWithSender != null) {
                SwitchToEditWithSender.Invoke(this, record, out cancelWithSender);
                // The two cancel flags are combined with OR, so a veto from either handler stops
                // the switch.
                cancel |= cancelWithSender;
            }
            if (cancel) {
                pnlList.Visible = origListVisible;
                pnlEdit.Visible = origEditVisible;
                this.UpdateFunctionState();
                return;
            }

            // A SECTION that was not cancelled stops here and is never loaded into the edit grid.
            if (@record is SECTION) { return; }

            grdEdit.InitializeDataSource(m_WCProject, m_DataType);
            TemplateView view = m_Template.Views.FirstOrDefault(tv => tv.Name == m_ProgViewEditName);
            // If the template has no view named m_ProgViewEditName, columns stays null and SetView
            // receives null.
            USRCOL[] columns = view?.Columns.Select(col => col.ToUserColumn(m_Template)).ToArray();
            grdEdit.SetView(m_Template, columns, m_ProgViewEditName, Color.LightGray);
            RunPluginsAfterTemplateViewBuilt(false);
            List<UltraGrid> formGridsContext = new List<UltraGrid>();
            List<UltraGrid> gridsContext = new List<UltraGrid>();

            GridList.Tag = this.Name;
            GridEdit.Tag = this.Name;
            gridsContext.Add(GridEdit);
            // Both grids are tagged with the control name before the layout is applied. Only the
            // edit grid goes into the grid list, and the form-grid list stays empty.
            LayoutProfile.ApplyLayoutToGrids(this.FindForm(), formGridsContext, gridsContext, m_Template.Id());

            // The record is inserted as new only when it is the same reference as m_TheNewRecord;
            // any other record is opened for editing.
            if (m_TheNewRecord == record)
                grdEdit.NewRecord(record);
            else { grdEdit.EditRecord(record);
                // The active cell's column is auto-sized only for existing records.
                grdEdit.UltraGrid.ActiveCell?.Column.PerformAutoResize(); }
            grdEdit.Focus();
            grdEdit.ActivateFirstEditableCell();

            grdEdit.SetFirstLastCell();

            this.UpdateFunctionState();

            if (this.Parent != null) {
                if (this.Parent.GetType().Equals(typeof(Infragistics.Win.UltraWinDock.DockableWindow))) {
                    (((Infragistics.Win.UltraWinDock.DockableWindow)this.Parent).Pane as Infragistics.Win.UltraWinDock.DockablePaneBase).Settings.AllowClose = Super.BoolToInfragistics(false);
                }
            }
            // When the license is invalid, every edit column is disabled after the record has
            // loaded, which leaves the record visible but not editable.
            if (!WCProject.CurrentProject.IsLicenseValid) {
                this.SetViewOnlyOnGridEdit();
            }
        }

        private void SetViewOnlyOnGridEdit() {
            // Each edit column's cell activation is set to Disabled.
            foreach (var c in grdEdit.AllColumns) {
                c.GridCol.CellActivation = Activation.Disabled;
            }
        }

        public void ChangeTemplate(WCTemplate template, bool forceReload = false) {
            // The views are rebuilt only when forced, when no template is set yet, or when the
            // template Id differs. Sorting and row numbering are reapplied on every call.
            if (forceReload || m_Template == null || !m_Template.Id().Equals(template.Id())) {
                m_Template = template;
                // The template must contain a view named m_ProgViewListName, because its Columns
                // are read without a null check.
                USRCOL[] columns = m_Template.Views
                             .FirstOrDefault(view => view.Name == m_ProgViewListName)
                             .Columns
                             .Select(col => col.ToUserColumn(m_Template))
                             .ToArray();
                grdList.SetView(m_Template, columns, m_ProgViewListName, m_Color, null, null, forceReload);
                RunPluginsAfterTemplateViewBuilt(true);

                // The edit view is built here only in EditOnly mode; in the other modes ShowEdit
                // builds it when an edit starts.
                if (this.EditOnly) {
                    columns = m_Template.Views
                             .FirstOrDefault(view => view.Name == m_ProgViewEditName)
                             .Columns
                             .Select(col => col.ToUserColumn(m_Template))
                             .ToArray();
                    grdEdit.SetView(m_Template, columns, m_ProgViewEditName, Color.LightGray, forceReload: forceReload);
                    RunPluginsAfterTemplateViewBuilt(false);
                }
            }
            ApplyNaturalSorting();
            ShowOrHideRowNumbers();
        }
        /// <summary>
        /// Do not apply sorting to obs tables: sect/nodobs
        /// </summary>
        private void ApplyNaturalSorting() {
            if (m_DataType == typeof(SECOBS) || m_DataType == typeof(NODOBS))
                return; //observations keep the order in which they were entered
            // A single comparer instance is shared by every visible string and Guid column of the
            // top band.
            var a_Comp = new UltraGridCellAlphanumComparatorFast(); //high performance
            // Row selectors are turned off here; ShowOrHideRowNumbers runs afterwards and switches
            // them on when row numbers are shown.
            GridList.DisplayLayout.Override.RowSelectors = Super.BoolToInfragistics(false);
            GridList.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
            foreach (UltraGridColumn c in GridList.DisplayLayout.Bands[0].Columns) {
                if (c.DataType == typeof(string) ||
                    c.DataType == typeof(Guid)) { //enable natural sorting (98-9-OC406)
                    // Hidden columns keep the comparer they already had.
                    if (!c.Hidden)
                        c.SortComparer = a_Comp;
                }
            }
        }

        /// <summary>
        /// With row numbers on, each top-band column whose key ends in "_SORTORDER" (ignoring case)
        /// and has no dot is hidden. For example, "Pos_SortOrder" matches, but "JOB.Pos_SortOrder"
        /// does not. Row selectors then show row indexes instead. With row numbers off, the
        /// selectors are removed and those columns are shown again.
        /// </summary>
        private void ShowOrHideRowNumbers() {
            bool columnFound = false;
            if (UISettings.Current.GeneralSettings_GridShowRowNumbers) {
                foreach (UltraGridColumn c in GridList.DisplayLayout.Bands[0].Columns) {
                    if (c.Key.ToUpperInvariant().EndsWith("_SORTORDER") &&
                        !c.Key.Contains(".")) {
                        columnFound = true;
                        c.Hidden = true;
                    }
                }
                // If no matching column exists, the row selectors keep their earlier setting.
                if (columnFound == true) {
                    GridList.DisplayLayout.Override.RowSelectors = Super.BoolToInfragistics(true);
                    GridList.DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
                    GridList.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.ColumnChooserButton;
                }
            } else {
                GridList.DisplayLayout.Override.RowSelectors = Super.BoolToInfragistics(false);
                GridList.DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
                foreach (UltraGridColumn c in GridList.DisplayLayout.Bands[0].Columns) {
                    if (c.Key.ToUpperInvariant().EndsWith("_SORTORDER") &&
                        !c.Key.Contains(".") &&
                        c.Hidden) { c.Hidden = false; }
                }
            }
        }

        /// <summary>
        /// The instance is registered only while m_InstanceSet is false. The list grid is always
        /// initialised, and in EditOnly mode the edit grid is initialised as well.
        /// </summary>
        public void SetDataSourceType(Type dataType, string keyField, Type relatedRecordType = null, bool lateral = false) {
            if (!m_InstanceSet) {
                RegisterInstance(this, dataType, m_WCProject, lateral);
            }
            m_Lateral = lateral;
            m_DataType = dataType;
            m_KeyField = keyField;
            this.RelatedRecordType = relatedRecordType;
            if (EditOnly) {
                grdList.InitializeDataSource(m_WCProject, m_DataType);
                this.grdEdit.InitializeDataSource(m_WCProject, m_DataType);
            } else {
                grdList.InitializeDataSource(m_WCProject, m_DataType);
            }
            GridList.DisplayLayout.Bands[0].Override.SelectedRowAppearance.BackColor = UISettings.Current.GeneralColors_SelectedRecord;
            // The inspection combo is shown for SECTION and NODE, but this method never hides it
            // again.
            if (dataType == typeof(SECTION) || dataType == typeof(NODE)) {
                cboInspection.Visible = true;
            }
            // The menu items are hidden first, so calling this again with another type clears what
            // an earlier call showed. Multiple-action is shown for SECTION, SECOBS, NODE and
            // NODOBS; Validate is shown only for JOBPOS.
            contextMenuList_MultipleAction.Visible = false;
            cmdListMultipleAction.Visible = false;
            if (m_DataType.Equals(typeof(SECTION)) ||
                m_DataType.Equals(typeof(SECOBS)) ||
                m_DataType.Equals(typeof(NODE)) ||
                m_DataType.Equals(typeof(NODOBS))) {
                contextMenuList_MultipleAction.Visible = true;
                cmdListMultipleAction.Visible = true;
            }
            contextMenuList_Validate.Visible = false;
            cmdListValidate.Visible = false;
            if (m_DataType.Equals(typeof(JOBPOS))) {
                contextMenuList_Validate.Visible = true;
                cmdListValidate.Visible = true;
            }
        }

        /// <summary>
        /// Access to Inspection combobox
        /// </summary>
        public UltraCombo InspectionComboGrid {
            get { return this.cboInspection; }
        }

        /// <summary>
        /// Without a RequestRefreshData handler, the copy holds the same references in the same
        /// order. SetDataSource then finds it identical and does not reload the grid.
        /// </summary>
        public void RefreshData() {
            if (m_DataSource == null) return;

            EntityObject entityObjectOldValue = grdList.CurrentObject;
            // This flag makes the record-change handlers skip their forwarded events while the
            // data is swapped and the old selection is restored.
            m_DontFireRecordChange = true;
            EntityObject[] entityObjectNewList = (RequestRefreshData == null
                                                 ? m_DataSource.ToArray()
                                                 : RequestRefreshData(this, m_DataType));
            // The grid's own suppression flag is saved here and restored after the reselect.
            bool dontFireRecordChange = grdList.DontFireRecordChange; //default is false

            SetDataSource(entityObjectNewList);
            grdList.ResetCachedValues(); //after snyc to nas temp file rows can be deleted.

            if (entityObjectOldValue != null) {
                // The previous record is reselected only if the same reference is present in the
                // new data.
                if (m_DataSource.Contains(entityObjectOldValue)) {
                    if (m_DataSource.Length != 1)
                        grdList.DontFireRecordChange = true; //works if grid has only 1 row.
                    grdList.CurrentObject = entityObjectOldValue;
                }
            }
            grdList.DontFireRecordChange = dontFireRecordChange;
            m_DontFireRecordChange = false;
        }

        public void SetDataSourceForEdit(EntityObject entityObject) {
            this.SetDataSource(new EntityObject[] { entityObject });
            grdList.CurrentObject = entityObject;
        }

        public void SetDataSource(EntityObject[] data, bool force = false) {
            // A null array is treated as an empty one. Any visible "no records" panel is hidden
            // and its timer is torn down before reloading.
            data = (data ?? new EntityObject[] { });
            panelNoRecords.Visible = false;
            TimerNoRecords_Stop_Dispose();

            // The grid is reloaded only when forced or when the arrays differ in length or in any
            // element reference. For example, two distinct arrays both holding [a, b] count as
            // identical, so m_DataSource keeps the old array.
            if (force || !IsDataArrayIdentical(data, m_DataSource)) {
                if (data != m_DataSource) {
                    // Array.Clear sets every entry of the previous array to null in place, so any
                    // other holder of that array sees null entries afterwards.
                    if (m_DataSource != null && m_DataSource.Length > 0)
                        Array.Clear(m_DataSource, 0, m_DataSource.Length);
                    m_DataSource = data;
                }
                // IsLoadingData becomes true when the first element is non-null;
                // GridList_AfterRecordChange sets it back to false.
                IsLoadingData = (m_DataSource.Count() > 0) && (m_DataSource[0] != null);
                grdList.ShowRecords(data);
            }

            // An empty grid starts the timer, which shows the "no records" panel after 500 ms.
            if (grdList.UltraGrid.Rows != null && grdList.UltraGrid.Rows.Count < 1) {
                this.TimerNoRecords_Create_Start();
            }
            this.UpdateFunctionState();
        }

        /// <summary>
        /// Elements are compared by reference through object !=. If both arrays are null the result
        /// is true, and if only one is null it is false. For example, null against an empty array
        /// compares null with 0 and returns false.
        /// </summary>
        private bool IsDataArrayIdentical(Array ary1, Array ary2) {
            if (ary1?.Length != ary2?.Length)
                return false;
            if (ary1 == null)
                return true;
            for (int i = 0; i < ary1.Length; i++) {
                if (ary1.GetValue(i) != ary2.GetValue(i))
                    return false;
            }
            return true;
        }

        private void TimerNoRecords_Create_Start() {
            // The timer is created only once, with a 500 ms interval; every call restarts it. The
            // tick handler stops it again, so each start gives a single check.
            if (m_TimerNoRecords == null) {
                m_TimerNoRecords = new Timer();
                m_TimerNoRecords.Interval = 500;
                m_TimerNoRecords.Tick += new EventHandler(m_TimerNoRecords_Tick);
                m_TimerNoRecords.Enabled = true;
            }
            m_TimerNoRecords.Start();
        }

        /// <summary>
        /// The timer is stopped, unhooked and disposed, and the field is cleared so the next start
        /// creates a fresh timer.
        /// </summary>
        private void TimerNoRecords_Stop_Dispose() {
            if (m_TimerNoRecords != null) {
                m_TimerNoRecords.Stop();
                m_TimerNoRecords.Enabled = false;
                m_TimerNoRecords.Tick -= new EventHandler(m_TimerNoRecords_Tick);
                m_TimerNoRecords.Dispose();
                m_TimerNoRecords = null;
            }
        }

        public bool UseNewGridDatasource {
            get {
                return this.grdList.UseNewGridDatasource;
            }
            set {
                this.grdList.UseNewGridDatasource = value;
            }

        }

        /// <summary>
        /// Here the list grid loads its own rows from the filter, ordering and join strings. The
        /// timer and the toolbar update run only when the grid has no rows right after the call.
        /// </summary>
        public void SetDataSource2(string filter = "", string orderby = "", string joins = "", bool isLateral = false) {
            panelNoRecords.Visible = false;
            TimerNoRecords_Stop_Dispose();

            grdList.ShowRecords2(filter, orderby, joins, isLateral);

            if (grdList.UltraGrid.Rows.Count < 1) {
                this.TimerNoRecords_Create_Start();
                this.UpdateFunctionState();
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// With the new data source, the tick restarts the timer every 500 ms until
        /// FinishedDataLoading is true, then shows the panel only if the grid is still empty. On
        /// the old path the timer runs only for an empty grid, so the panel is shown directly.
        /// </summary>
        private void m_TimerNoRecords_Tick(object sender, EventArgs e) {
            if (m_TimerNoRecords != null) {
                m_TimerNoRecords.Stop();
            }
            if (this.grdList.UseNewGridDatasource) {
                if (this.grdList.FinishedDataLoading) {
                    panelNoRecords.Visible = grdList.UltraGrid.Rows.Count < 1;
                } else {
                    m_TimerNoRecords.Start();
                }
            } else {
                panelNoRecords.Visible = true;
            }
        }

        private void GridList_BeforeRecordChange(Type type, out bool cancelBeforeRecordChange) {
            this.lblNoRecords.Visible = false;
            cancelBeforeRecordChange = false;
            // Outside SwitchListEdit mode, unsaved edits raise a Yes/No/Cancel prompt with Cancel
            // as the default. Cancel blocks the change, Yes saves and No discards the edits. The
            // prompt appears even while m_DontFireRecordChange is set; only the forwarded event is
            // skipped in that case.
            if (m_GridMode != GridMode.SwitchListEdit && grdEdit.DataModified) {
                switch (VXMessageBox.Show(TORLATIX.Core.Translation.Msg(CLASS_NAME, "GridList_BeforeRecordChange_DataModified", "Current record has been changed.\r\nDo you wish to save these changes?"),
                                        TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Title,
                                        MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button3)) {
                    case DialogResult.Cancel:
                        cancelBeforeRecordChange = true;
                        return;
                    case DialogResult.Yes:
                        ExecuteSave(false, true, true);
                        break;
                    case DialogResult.No:
                        ExecuteCancel(true, false);
                        break;
                }
            }

            if (m_DontFireRecordChange) return;

            if (BeforeRecordChange != null)
                BeforeRecordChange(type, out cancelBeforeRecordChange);
        }

        private void GridList_AfterRecordChange(object record, out bool cancelRecordChange) {
            this.lblNoRecords.Visible = false;
            cancelRecordChange = false;

            // During RefreshData only the toolbar state is updated, with no broadcasts, edit
            // switching or events.
            if (m_DontFireRecordChange) {
                UpdateFunctionState();
                return;
            }

            // A record change the user makes ends the loading state that SetDataSource set.
            IsLoadingData = false;

            // Changing a JOB, NODPART or JOBVAR row is broadcast as a parent filter change,
            // carrying the record and its type.
            if (record.GetType().Equals(typeof(JOB)) ||
                record.GetType().Equals(typeof(NODPART)) ||
                record.GetType().Equals(typeof(JOBVAR))) {
                Messaging.SpreadMessage(this, Messages.MessageParentFilterChange, record, record.GetType());
            }

            // For a JOBPOS, the active cell moves to the first cell of the grouped row and then
            // one cell up.
            if (record is JOBPOS) {
                GridList.PerformAction(UltraGridAction.FirstCellInGroupedRow);
                GridList.PerformAction(UltraGridAction.AboveCell);
            }

            RequestCacheDataLoad?.Invoke(EFObjectType, m_DataSource);
            // In EditOnly mode, or in any mode other than SwitchListEdit, the edit grid follows
            // the list selection straight away.
            if (m_EditOnly == true || m_GridMode != GridMode.SwitchListEdit) {
                ShowEdit();
            }

            if (AfterRecordChange != null)
                AfterRecordChange(record, out cancelRecordChange);

            UpdateFunctionState();
        }

        /// <summary>
        /// Each row's back colour is reset first, then set by record type. The colour is copied to
        /// every cell, and the text turns white when saturation is below 0.79. For example, a gray
        /// with saturation 0 gets white text, while pure red with saturation 1 gets black.
        /// </summary>
        private void GridList_GridRowPopulate(EntityObject record, UltraGridRow ultraGridRow, Infragistics.Win.UltraWinDataSource.UltraDataRow ultraDataRow) {

        	if (record == null) return;
        	Type recordType = record.GetType();

        	ultraGridRow.Appearance.BackColor = Color.Empty;

        	if (recordType == typeof(SECOBS)) {
        		if (((SECOBS)record).V_OBS_OpenContDefect) {
        			ultraGridRow.Appearance.BackColor = UISettings.Current.GeneralColors_OpenContDefect;
        		}
        		// A missing section inspection or a null V_INS_Old counts as false. This check
        		// runs after the V_OBS_OpenContDefect check, so the gray overrides that colour.
        		if ((WCProject.CurrentProject.ProjectModel.GetSectionInspection()?.V_INS_Old).GetValueOrDefault(false))
        			ultraGridRow.Appearance.BackColor = SystemColors.ControlDark;
        	} else if (recordType == typeof(NODOBS)) {
        		if (((NODOBS)record).V_OBS_OpenContDefect) {
        			ultraGridRow.Appearance.BackColor = UISettings.Current.GeneralColors_OpenContDefect;
        		}
        	} else if (recordType == typeof(PARTICIPANT)) {
        		PARTICIPANT participant = (PARTICIPANT)record;
        		// A null P_IsDefault leaves the row uncoloured, the same as false.
        		if (participant.P_IsDefault.HasValue) {
        			if (participant.P_IsDefault.Value) {
        				ultraGridRow.Appearance.BackColor = UISettings.Current.GeneralColors_DefaultRecord;
        			}
        		}
        	}

        	if (!ultraGridRow.Appearance.BackColor.IsEmpty) {
        		foreach (var cell in ultraGridRow.Cells) {
        			cell.Appearance.BackColor = ultraGridRow.Appearance.BackColor;
        		}
        		float saturation = ultraGridRow.Appearance.BackColor.GetSaturation();
        		ultraGridRow.Appearance.ForeColor = saturation < 0.79 ? Color.White : Color.Black;
        	}
        }

        /// <summary>
        /// The request is forwarded with false as the fourth argument of RequestMediaFile.
        /// </summary>
        private void GridList_RequestMediaFile(EntityObject record, UniSchemaProperty property, object value) {
            RequestMediaFile(record, property, value, false);
        }

        #endregion Private Methods
    }
}
