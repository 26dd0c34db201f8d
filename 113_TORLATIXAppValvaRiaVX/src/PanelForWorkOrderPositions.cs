/*
 * Shows and edits the work order positions (JOBPOS rows) of the currently selected inspection,
 * filtered by a job and job variant, and lets the user toggle to the job's general positions,
 * which have no inspection. Data arrives through the model's InspectionChanged event:
 * OnInspectionChanged syncs the job combos, and ShowDataForCurrentInspection then calls
 * RefreshData and ReloadCurrentData, which bind WorkOrderPositionsModel results into GridMain.
 * Grid edits flow through the CellChange, AfterCellUpdate and AfterExitEditMode handlers into
 * DoAfterCellUpdate and SaveWorkOrderPosition, which recompute totals, save the entity context,
 * raise WorkOrderPositionsChanged and reload the grid. The suppression flags and
 * m_isRefreshingData coordinate these re-entrant UI events, and m_currentJobPositions holds the
 * list last bound for the current object. Buttons set GAEB status in bulk on the visible rows, and
 * which of them appear depends on the license and the user level.
 */
using static TORLATIX.App.ValvaRia.VX.Functions;
using static TORLATIX.App.ValvaRia.VX.GridContainer;
using TORLATIX.App.ValvaRia.VX.Helpers;
using TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog;
using TORLATIX.App.ValvaRia.VX.Main;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.Models.View;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Net.Enums;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// User control that combines the position grid (GridMain), a side grid of job variants
	/// (GridWorkOrders) and GAEB bulk-status buttons; it also answers application-wide Messaging
	/// messages about positions and inspections.
	/// </summary>
	public class PanelForWorkOrderPositions : UserControl, IVisibleControl
	{
		/// <summary>
		/// Raised by RefreshJobGeneralMethodsInfo with the cached job-general list and whether that
		/// list is currently the one shown.
		/// </summary>
		public delegate void JobGeneralMethodsChangedHandler(object sender, JOBPOS[] positions, bool showingJobGeneralMethods);

		/// <summary>
		/// Raised with m_currentJobPositions after a save and after each reload; the panel
		/// subscribes itself so that status cell colours are redrawn.
		/// </summary>
		public delegate void WorkOrderPositionsChangedHandler(object sender, JOBPOS[] positions);

		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions";

		/// <summary>
		/// User level of an operator: only this level gets automatic work-status changes and the
		/// automatic GAEB status "1" promotion after an edit.
		/// </summary>
		private const int OperatorUserLevel = 4;

		/// <summary>
		/// Together with LeaderUserLevel, the only levels that see the engineer approval button
		/// when the GAEB feature is licensed.
		/// </summary>
		private const int EngineerUserLevel = 7;

		/// <summary>
		/// Any level above OperatorUserLevel sees the supervisor button; this level also sees the
		/// engineer button.
		/// </summary>
		private const int LeaderUserLevel = 9;

		/// <summary>
		/// Set when the object (section or node) that owns the current inspection changes;
		/// ShowDataForCurrentInspection passes it to RefreshData so the variant grid is rebuilt,
		/// then clears it.
		/// </summary>
		private bool _mainObjectChanged;

		public PendingUpdateItem<SECINSP> SetCurrentSectionInspectionOnVisibleChanged;

		public PendingUpdateItem<NODINSP> SetCurrentNodeInspectionOnVisibleChanged;

		/// <summary>
		/// Set when the inspection changes or a matching new inspection is announced; cleared again
		/// by ShowDataForCurrentInspection.
		/// </summary>
		private bool _refreshRequired;

		private WorkOrderPositionsModel _workOrderPositionsModel;

		/// <summary>
		/// True while UpdateGridJobVariants rebinds GridWorkOrders, so that row activation raised
		/// by the rebinding does not push a variant into the combos.
		/// </summary>
		private bool m_suppressGridWorkOrdersAfterRowActivate;

		/// <summary>
		/// When true, DoAfterCellUpdate skips saving (except for the operator column exceptions).
		/// GridList_CellChange sets it around UpdateData, and DoAfterCellUpdate sets it while
		/// ChangeJobPosition writes cells of the same row.
		/// </summary>
		private bool m_suppressGridWorkOrdersAfterCellUpdate;

		/// <summary>
		/// Positions that arrive through MSGJOBPOSADDNEW, or that RefreshData finds hidden by an
		/// active filter. ReloadCurrentData appends those belonging to the current inspection so
		/// they stay visible.
		/// </summary>
		private List<JOBPOS> _newJobPositionsAddedManually = new List<JOBPOS>();

		private bool m_isDisposed;

		/// <summary>
		/// OBJ_PK of the section or node that owns _inspectionId; Guid.Empty when there is no
		/// section or no matching node inspection.
		/// </summary>
		private Guid m_currentObjectPk = Guid.Empty;

		private Guid _inspectionId;

		private IBaseObjectModel _model;

		/// <summary>
		/// Re-entrancy guard: RefreshData returns at once while it is set, so combo
		/// SelectedIndexChanged handlers fired during rebinding do not start nested refreshes.
		/// </summary>
		private bool m_isRefreshingData;

		private Function m_funcNew;

		private Function m_funcEdit;

		private Function m_funcDelete;

		/// <summary>
		/// Background colour for cells that fail finish validation. ResetMarkInvalidDataEntry finds
		/// cells by this exact colour, so no other cell colouring may use it.
		/// </summary>
		private static Color _invalidColor = Color.FromArgb(255, 128, 128);

		private System.Windows.Forms.ToolTip m_ttGridWorkOrders;

		/// <summary>
		/// Catalog method row captured in DragEnter and read in DragDrop, because the drop handler
		/// does not read the drag data again.
		/// </summary>
		private DataRow m_singleMethodToBeDropped;

		/// <summary>
		/// Positions last bound for the current object; empty, never null, until the first reload.
		/// </summary>
		private JOBPOS[] m_currentJobPositions = new JOBPOS[0];

		/// <summary>
		/// Job-general positions (no inspection) for the selected variant or job, refreshed by
		/// GetJobGeneralMethods.
		/// </summary>
		private JOBPOS[] m_jobGeneralMethods = new JOBPOS[0];

		/// <summary>
		/// Translated caption shown while object positions are listed; it offers the switch to the
		/// general list.
		/// </summary>
		private string m_txtButtonShowGeneralPositions = "";

		private string m_txtButtonShowObjectPositions = "";

		/// <summary>
		/// Snapshots taken when a row becomes active; SaveWorkOrderPosition compares them with the
		/// current values to decide whether a length edit should recompute POS_Quantity1.
		/// </summary>
		private decimal? _posTotal1BeforeEdit;

		private decimal? _posLengthBeforeEdit;

		private IContainer components;

		private SplitContainer splitContainer1;

		private ComboBox cboJob;

		private ComboBox cboJobVariant;

		private SplitContainer splitContainer2;

		private Button cmdHideWorkOrderVariant;

		private SplitContainer splitContainer3;

		private UltraGrid GridWorkOrders;

		private Button cmdGAEBStatusAll;

		private Button cmdSwitchGeneralPositions;

		private Panel pnlBottom;

		private GridContainer GridMain;

		private Button cmdGAEBStatusAllFinish;

		private Button cmdGAEBCheckBySupervisor;

		private Button cmdGAEBCheckByEngineer;

		/// <summary>
		/// Read on every access from the static current project, so it follows a project switch
		/// without being reassigned.
		/// </summary>
		private WCProject m_WCProject => WCProject.CurrentProject;

		public WorkOrderPositionsModel WorkOrderPositionsModel => _workOrderPositionsModel;

		public GridContainer GridContainer => GridMain;

		public JOBPOS[] CurrentObjectPositions => m_currentJobPositions;

		public PanelForWorkOrderPlanning WorkOrderPlanningPanel
		{
			get;
			set;
		}

		/// <summary>
		/// Assigning a model subscribes OnInspectionChanged; inspection changes reach this panel
		/// only through that subscription, and Dispose removes it from the model held last.
		/// </summary>
		internal IBaseObjectModel Model
		{
			set
			{
				_model = value;
				_model.InspectionChanged += OnInspectionChanged;
			}
		}

		/// <summary>
		/// Toggled only by cmdSwitchGeneralPositions_Click; the other code reaches it through
		/// PerformClick on that button.
		/// </summary>
		public bool IsShowingJobGeneralPositions
		{
			get;
			private set;
		}

		bool IVisibleControl.Visible => Visible;

		public event WorkOrderPositionsChangedHandler WorkOrderPositionsChanged;

		public event JobGeneralMethodsChangedHandler JobGeneralMethodsChanged;

		/// <summary>
		/// The model exists before InitializeComponent, and the designer-built controls must exist
		/// before any handler is attached or caption set, which is why they come first here.
		/// </summary>
		public PanelForWorkOrderPositions()
		{
			_workOrderPositionsModel = new WorkOrderPositionsModel();
			InitializeComponent();
			if (DesignMode)
			{
				return;
			}
			InitializeEventHandlers();
			m_txtButtonShowGeneralPositions = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdSwitchGeneralPositions_General", "Show job general method list");
			m_txtButtonShowObjectPositions = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdSwitchGeneralPositions_Object", "Show method list of this object only");
			cmdGAEBStatusAll.Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAll", "GAEB Status all");
			cmdGAEBCheckBySupervisor.Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBCheckBySupervisor", "Checked by Supervisor");
			cmdGAEBCheckByEngineer.Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBCheckByEngineer", "Approved from Engineer");
			cmdGAEBStatusAllFinish.Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAllFinish", "Finish rehabilitation");
			cmdSwitchGeneralPositions.Text = m_txtButtonShowGeneralPositions;
			IsShowingJobGeneralPositions = false;
			cmdGAEBCheckBySupervisor.Visible = false;
			cmdGAEBCheckByEngineer.Visible = false;
			// With the GAEB feature licensed, a level-7 user sees both check buttons and a level-4
			// operator sees neither. Without the license, all four GAEB buttons are hidden
			// regardless of level.
			if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckFeature((int)Modules.GAEBRehabFeature).Value == LicResult.Valid)
			{
				cmdGAEBCheckBySupervisor.Visible = TORLATIXCommon.Application.CurrentUser.UserLevel > OperatorUserLevel;
				cmdGAEBCheckByEngineer.Visible = TORLATIXCommon.Application.CurrentUser.UserLevel == LeaderUserLevel || TORLATIXCommon.Application.CurrentUser.UserLevel == EngineerUserLevel;
			}
			else
			{
				cmdGAEBStatusAll.Visible = false;
				cmdGAEBCheckByEngineer.Visible = false;
				cmdGAEBCheckBySupervisor.Visible = false;
				cmdGAEBStatusAllFinish.Visible = false;
			}
			// The functions are registered before the grid gets its data type (JOBPOS, keyed by
			// POS_PK) and switches to list view.
			InitializeGrid();
			GridMain.SetWCProject(m_WCProject);
			GridMain.SetDataSourceType(typeof(JOBPOS), "POS_PK");
			GridMain.ShowList();
			// CellChange therefore has two handlers: GridList_CellChange commits the edit, and
			// OnCellValueChanged stamps GAEB start or end dates.
			GridMain.GridList.CellChange += OnCellValueChanged;
		}

		/// <summary>
		/// Works out the owning object of the new inspection, so that a later refresh can tell
		/// whether the variant grid must be rebuilt. It then mirrors the main form's current job
		/// variant into the combos. Example: switching from inspection A to inspection B on the
		/// same section sets _refreshRequired but leaves _mainObjectChanged as it was.
		/// </summary>
		private void OnInspectionChanged(object sender, Guid inspId)
		{
			if (_inspectionId != inspId)
			{
				_inspectionId = inspId;
				_refreshRequired = true;
			}
			SectionModel sectionModel = _model as SectionModel;
			if (sectionModel != null)
			{
				if (sectionModel.CurrentSection == null)
				{
					_mainObjectChanged = true;
					m_currentObjectPk = Guid.Empty;
				}
				else if (m_currentObjectPk != sectionModel.CurrentSection.OBJ_PK)
				{
					_mainObjectChanged = true;
					m_currentObjectPk = sectionModel.CurrentSection.OBJ_PK;
				}
			}
			else
			{
				// Node inspections carry no object in the model, so the node's OBJ_PK is read
				// through the NODINSP row; a missing row yields Guid.Empty.
				WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate(WCUSEREntities context)
				{
					Guid objPk = context.NODINSP.FirstOrDefault((NODINSP nodinsp) => nodinsp.INS_PK == inspId)?.NODE.OBJ_PK ?? Guid.Empty;
					if (m_currentObjectPk != objPk)
					{
						_mainObjectChanged = true;
						m_currentObjectPk = objPk;
					}
				});
			}
			// The main form's current-job control stores a JOBVAR in Tag; with no variant
			// selected, the combos are cleared and no data is loaded.
			JOBVAR tag = (JOBVAR)Super.TheMainForm.WorkOrderCurrentJob.Tag;
			if (tag == null)
			{
				cboJob.SelectedItem = null;
				cboJobVariant.SelectedItem = null;
				return;
			}
			// The JOB navigation property of the variant is loaded explicitly before it is read,
			// so that the combo receives the actual entity.
			if (!tag.JOBReference.IsLoaded)
			{
				tag.JOBReference.Load();
			}
			JOB jOB = tag.JOB;
			// Setting cboJob fires cboJob_SelectedIndexChanged, which rebinds the variant list;
			// setting cboJobVariant refreshes the data. ShowDataForCurrentInspection then
			// refreshes once more with the object-change flag.
			cboJob.SelectedItem = jOB;
			cboJobVariant.SelectedItem = tag;
			ShowDataForCurrentInspection();
		}

		/// <summary>
		/// Dispose detaches these same handlers, so any handler added here needs a matching removal
		/// there.
		/// </summary>
		private void InitializeEventHandlers()
		{
			WorkOrderPositionsChanged += workOrderPositionChanged;
			cboJob.SelectedIndexChanged += cboJob_SelectedIndexChanged;
			cboJobVariant.SelectedIndexChanged += cboJobVariant_SelectedIndexChanged;
			GridWorkOrders.AfterRowActivate += GridWorkOrders_AfterRowActivate;
			GridMain.FunctionCall += GridMain_FunctionCall;
			GridMain.GridList.AfterRowActivate += GridList_AfterRowActivate;
			GridMain.GridList.AfterCellUpdate += GridList_AfterCellUpdate;
			GridMain.GridList.AfterExitEditMode += GridList_AfterExitEditMode;
			GridMain.GridList.CellChange += GridList_CellChange;
			GridMain.GridEdit.AfterCellUpdate += GridEdit_AfterCellUpdate;
			Messaging.NewMessage += Messaging_NewMessage;
		}

		/// <summary>
		/// Fires for each edit keystroke. Drop-down editors are skipped here and commit through
		/// AfterCellUpdate instead.
		/// </summary>
		private void GridList_CellChange(object sender, CellEventArgs e)
		{
			if (e.Cell.EditorResolved.SupportsDropDown)
			{
				return;
			}
			// Changing the work procedure deletes the protocols recorded for the current object
			// through GridMain.
			if (e.Cell.Column.Key == "POS_WorkProc_REF")
			{
				GridMain.DeleteJobPosProtocolsCurrentObject();
			}
			// Drop-down cells have already returned, so this is always true at this point. It
			// blocks the save during the UpdateData below, except for quantity, price and length
			// columns, which save on every keystroke.
			m_suppressGridWorkOrdersAfterCellUpdate = !e.Cell.EditorResolved.SupportsDropDown;
			if (m_suppressGridWorkOrdersAfterCellUpdate && ((e.Cell.Column.Key?.StartsWith("POS_Quantity") ?? false) || (e.Cell.Column.Key?.StartsWith("POS_Price") ?? false) || (e.Cell.Column.Key?.StartsWith("POS_Length") ?? false)))
			{
				m_suppressGridWorkOrdersAfterCellUpdate = false;
			}
			// Commits the typed value into the bound JOBPOS before the rehab-change notification
			// reads the position.
			GridMain.GridList.UpdateData();
			// Every column except POS_Text2 notifies the active form that the rehab data of the
			// position's object changed; positions without an object are skipped.
			if (e.Cell.Column.Key != "POS_Text2" && GridMain.CurrentObject is JOBPOS jOBPOS && jOBPOS.POS_Object_REF.HasValue)
			{
				FormBase.ActiveForm.OnRehabChanged(jOBPOS.POS_Object_REF.Value);
			}
			m_suppressGridWorkOrdersAfterCellUpdate = false;
		}

		private void workOrderPositionChanged(object sender, JOBPOS[] positions)
		{
			UpdateStatusCellColors();
		}

		/// <summary>
		/// POS_Quantity3 and MultipleAction are ignored here. Quantity 1 and 2 only recompute their
		/// totals and save, without work status changes or a reload; every other column goes
		/// through DoAfterCellUpdate.
		/// </summary>
		private void GridList_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (!(e.Cell.Column.Key == "POS_Quantity3") && !(e.Cell.Column.Key == "MultipleAction"))
			{
				if (e.Cell.Column.Key == "POS_Quantity1")
				{
					JOBPOS jobPos = GridMain.CurrentObject as JOBPOS;
					if (jobPos.POS_Price1.HasValue)
					{
						decimal? pOS_Quantity = jobPos.POS_Quantity1;
						if (pOS_Quantity.HasValue && (pOS_Quantity = jobPos.POS_Quantity1) != null)
						{
							decimal quantity1 = pOS_Quantity.GetValueOrDefault();
							pOS_Quantity = jobPos.POS_Price1;
							decimal total1 = quantity1 * pOS_Quantity.Value;
							decimal? value = total1;
							pOS_Quantity = jobPos.POS_Total1;
							// Saves only when the total actually changes. Example: quantity 2.5 at
							// price 40 gives 100; if POS_Total1 is already 100, nothing is
							// written.
							if (!(value == pOS_Quantity.GetValueOrDefault() && value.HasValue == pOS_Quantity.HasValue))
							{
								jobPos.POS_Total1 = total1;
								m_WCProject.UserDatabase.Entity.SaveChanges();
							}
						}
					}
				}
				else if (e.Cell.Column.Key == "POS_Quantity2")
				{
					// POS_Total2 is computed as POS_Quantity2 times POS_Price1 and saved the same
					// way as total 1.
					JOBPOS jobPos2 = GridMain.CurrentObject as JOBPOS;
					if (jobPos2.POS_Price1.HasValue)
					{
						decimal? pOS_Quantity2 = jobPos2.POS_Quantity2;
						if (pOS_Quantity2.HasValue && (pOS_Quantity2 = jobPos2.POS_Quantity2) != null)
						{
							decimal quantity2 = pOS_Quantity2.GetValueOrDefault();
							pOS_Quantity2 = jobPos2.POS_Price1;
							decimal total2 = quantity2 * pOS_Quantity2.Value;
							decimal? value2 = total2;
							pOS_Quantity2 = jobPos2.POS_Total2;
							if (!(value2 == pOS_Quantity2.GetValueOrDefault() && value2.HasValue == pOS_Quantity2.HasValue))
							{
								jobPos2.POS_Total2 = total2;
								m_WCProject.UserDatabase.Entity.SaveChanges();
							}
						}
					}
				}
				else
				{
					// Relies on GridList having an active row, as the edited cell belongs to it.
					DoAfterCellUpdate(GridMain.GridList.ActiveRow.Cells, e.Cell);
				}
			}
		}

		/// <summary>
		/// Edits in the detail grid are not filtered by column and always take the common path.
		/// </summary>
		private void GridEdit_AfterCellUpdate(object sender, CellEventArgs e)
		{
			DoAfterCellUpdate(GridMain.GridEdit.ActiveRow.Cells, e.Cell);
		}

		/// <summary>
		/// Only operators get a recomputed work status, derived by WorkOrderWorkStatusHelper from
		/// the edited column and the position. refreshUI clears the grid's cached values so the new
		/// status shows.
		/// </summary>
		private void OnValueChangeSetWorkStatus(string column, JOBPOS jobPos, bool refreshUI)
		{
			if (TORLATIXCommon.Application.CurrentUser.UserLevel == OperatorUserLevel)
			{
				jobPos.POS_WorkStatus = WorkOrderWorkStatusHelper.GetChangedWorkStatusValue(column, jobPos);
				if (refreshUI)
				{
					GridMain.ResetCachedValues();
				}
			}
		}

		/// <summary>
		/// For operators, edits to distance, position and quantity 2 are processed even while
		/// saving is suppressed; otherwise the suppression flag decides. Each processed edit ends
		/// in SaveWorkOrderPosition and clears the flag.
		/// </summary>
		private void DoAfterCellUpdate(CellsCollection cells, UltraGridCell cell)
		{
			bool flag = false;
			if (TORLATIXCommon.Application.CurrentUser.UserLevel == OperatorUserLevel)
			{
				flag = cell.Column.Key == "POS_Distance" || cell.Column.Key == "POS_Position" || cell.Column.Key == "POS_Quantity2";
			}
			if (flag || !m_suppressGridWorkOrdersAfterCellUpdate)
			{
				JOBPOS jobPos = GridMain.CurrentObject as JOBPOS;
				// The cache reset is requested only when the row shows a POS_WorkStatus column,
				// because nothing visible would change otherwise.
				OnValueChangeSetWorkStatus(cell.Column.Key, jobPos, ((IEnumerable<UltraGridCell>)cells.All?.Cast<UltraGridCell>()).Any((UltraGridCell t) => t.Column.Key == "POS_WorkStatus"));
				if (cell.Column.Key == "POS_Position")
				{
					// Set before ChangeJobPosition, because that method writes several cells of
					// the same row and each write raises AfterCellUpdate; those nested calls must
					// not save halfway.
					m_suppressGridWorkOrdersAfterCellUpdate = true;
					ChangeJobPosition(cell, cells);
				}
				else if (cell.Column.Key == "POS_GAEBStatus" && cell.Value != null)
				{
					// OriginalValue is the status before the edit, which
					// OnGAEBStatusChangeSelectRehabGroup needs to detect a revert.
					OnGAEBStatusChangeSelectRehabGroup(Convert.ToString(cell.OriginalValue), Convert.ToString(cell.Value), jobPos, refresh: true);
				}
				SaveWorkOrderPosition(jobPos);
				m_suppressGridWorkOrdersAfterCellUpdate = false;
			}
		}

		/// <summary>
		/// Requires the GAEB module license. Status "1" or "2" assigns a workgroup: the one whose
		/// key equals the user name, otherwise the configured default after the selection dialog.
		/// Changing from "1"/"2" to empty or "0" clears it. Other transitions change nothing. The
		/// caller saves.
		/// </summary>
		public void OnGAEBStatusChangeSelectRehabGroup(string oldGAEBStatus, string newGAEBStatus, JOBPOS jobPos, bool refresh)
		{
			if (TORLATIX.ValvaRia.ValvaRiaCommon.Application.Environment.CurrentLicense.CheckModule(Modules.GAEBRehabFeature).Value != LicResult.Valid)
			{
				return;
			}
			if (newGAEBStatus == "1" || newGAEBStatus == "2")
			{
				WORKGROUP wORKGROUP = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.FirstOrDefault((WORKGROUP t) => t.WG_Key == Core.Core.Application.UserName);
				if (wORKGROUP == null)
				{
					using (WorkOrderWorkgroupSelectionDialog workgroupSelectionDialog = new WorkOrderWorkgroupSelectionDialog())
					{
						workgroupSelectionDialog.ShowDialog();
					}
					// The default setting is read after the dialog closes, so the value in force
					// once the dialog is closed becomes the position's workgroup.
					jobPos.POS_WorkGroup_REF = WorkOrderSettingsHelper.LoadDefaultWorkgroupSetting("");
				}
				else
				{
					jobPos.POS_WorkGroup_REF = wORKGROUP.WG_PK;
				}
				if (refresh)
				{
					RefreshData();
				}
			}
			else if ((newGAEBStatus.Equals(string.Empty) || newGAEBStatus == "0") && (oldGAEBStatus == "1" || oldGAEBStatus == "2"))
			{
				jobPos.POS_WorkGroup_REF = null;
				if (refresh)
				{
					RefreshData();
				}
			}
		}

		/// <summary>
		/// Runs when a list cell leaves edit mode. For operators, a non-empty Text2 or Quantity2
		/// entry promotes an unset or "0" GAEB status to "1". A distance edit reloads everything,
		/// and the active tab filter is reapplied when it uses the edited column.
		/// </summary>
		private void GridList_AfterExitEditMode(object sender, EventArgs e)
		{
			UltraGrid ultraGrid = sender as UltraGrid;
			UltraGridCell activeCell = ultraGrid.ActiveCell;
			if (activeCell == null)
			{
				return;
			}
			if (TORLATIXCommon.Application.CurrentUser.UserLevel == OperatorUserLevel && (activeCell.Column.Key == "POS_Text2" || activeCell.Column.Key == "POS_Quantity2") && activeCell.Value != null && !activeCell.Value.ToString().Equals(string.Empty) && GridMain.GridList.DisplayLayout.Bands[0].Columns.Exists("POS_GAEBStatus") && GridMain.CurrentObject is JOBPOS jOBPOS && (jOBPOS.POS_GAEBStatus == null || jOBPOS.POS_GAEBStatus == "0"))
			{
				// The workgroup is assigned before the status is written, and refresh is off
				// because the status is saved directly below.
				OnGAEBStatusChangeSelectRehabGroup(jOBPOS.POS_GAEBStatus, "1", jOBPOS, refresh: false);
				jOBPOS.POS_GAEBStatus = "1";
				WCProject.CurrentProject.UserDatabase.Entity.SaveChanges();
			}
			if (activeCell.Column.Key == "POS_Distance")
			{
				Cursor.Current = Cursors.WaitCursor;
				RefreshData();
				Cursor.Current = Cursors.Default;
			}
			VXFilterQueryDefinition activeTabQuery = VxFilterProvider.VxFilter.ActiveTabQuery;
			// A missing tab query gives null, which is not true, so the filter is only reapplied
			// when a condition names this column.
			if (((activeTabQuery != null) ? new bool?(activeTabQuery.Conditions.Any((VXFilterQueryCondition condition) => condition.Column == activeCell.Column.Key)) : ((bool?)null)) == true)
			{
				FormBase.ActiveForm?.CurrentWorkOrderPositionsPanel.GridContainer.ApplyFilter();
			}
			GridMain.ResetCachedValues();
			// The handler detaches itself while DoAfterCellUpdate runs, so that edit-mode exits
			// caused by the save and reload do not re-enter it.
			GridMain.GridList.AfterExitEditMode -= GridList_AfterExitEditMode;
			DoAfterCellUpdate(GridMain.GridList.ActiveRow.Cells, activeCell);
			GridMain.GridList.AfterExitEditMode += GridList_AfterExitEditMode;
		}

		/// <summary>
		/// Lets a typed catalog position replace the method of the current position. It needs a
		/// loaded rehab catalog and a Yes answer. With no catalog, a No answer or an unknown
		/// position, the cell returns to its original value.
		/// </summary>
		private void ChangeJobPosition(UltraGridCell positionCell, CellsCollection cells)
		{
			if (!WorkOrderPlanningPanel.IsRehabCatalogLoaded())
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtNoRehabCatalogLoaded", "No rehabilitation catalog loaded.\nPlease first load a rehabilitation catalog."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				positionCell.SetValue(positionCell.OriginalValue, refreshFormatting: false);
				return;
			}
			if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtConfirmPositionChange", "Do you want to update the current job position?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The typed text is looked up as a catalog position; the returned method row
				// supplies key, unit, price and optional references.
				DataRow dataRow = WorkOrderPlanningPanel.FindMethodFromPosition(positionCell.Value.ToString());
				if (dataRow != null)
				{
					((JOBPOS)GridMain.CurrentObject).POS_SingleMethod_REF = dataRow.Field<Guid>("SM_PK");
					// Operators also get work status "2" whenever the method is replaced.
					if (TORLATIXCommon.Application.CurrentUser.UserLevel == OperatorUserLevel)
					{
						((JOBPOS)GridMain.CurrentObject).POS_WorkStatus = "2";
					}
					cells["POS_ItemNo"].Value = Convert.ToString(dataRow["SM_ItemNo"]);
					cells["POS_Text1"].Value = dataRow.Field<string>("SM_Key");
					cells["POS_Unit"].Value = dataRow.Field<string>("SM_Unit");
					// A DBNull price becomes null rather than failing the typed Field read.
					cells["POS_Price1"].Value = ((dataRow["SM_Price1"] != DBNull.Value) ? dataRow.Field<decimal?>("SM_Price1") : null);
					if (!string.IsNullOrEmpty(Convert.ToString(dataRow["SM_WorkProc"])))
					{
						// The work procedure and workgroup are stored as Guid text in the catalog
						// row and are only parsed when non-empty.
						cells["POS_WorkProc_REF"].Value = Guid.Parse(dataRow.Field<string>("SM_WorkProc"));
					}
					if (!string.IsNullOrEmpty(Convert.ToString(dataRow["SM_WorkGroup"])))
					{
						cells["POS_WorkGroup_REF"].Value = Guid.Parse(dataRow.Field<string>("SM_WorkGroup"));
					}
				}
				else
				{
					VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtNullRowMethod", "No job position found with the provided value."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					positionCell.SetValue(positionCell.OriginalValue, refreshFormatting: false);
					positionCell.CancelUpdate();
				}
			}
			else
			{
				positionCell.SetValue(positionCell.OriginalValue, refreshFormatting: false);
			}
		}

		/// <summary>
		/// Re-prices every non-deleted top-level position (POS_Level null) of the selected variant
		/// from the loaded catalog. Nothing happens without a selected variant. Each position is
		/// saved on its own, and each save reloads the grid, before a final refresh.
		/// </summary>
		public void UpdateJobPositionsToCatalog()
		{
			if (!WorkOrderPlanningPanel.IsRehabCatalogLoaded())
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtNoRehabCatalogLoaded", "No rehabilitation catalog loaded.\nPlease first load a rehabilitation catalog."), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			JOBPOS[] array = null;
			if (cboJobVariant.SelectedItem != null)
			{
				array = (from t in m_WCProject.UserDatabase.Entity.JOBPOS
					where t.POS_JobVariant_FK == ((JOBVAR)cboJobVariant.SelectedItem).JV_PK && t.POS_Deleted == null && t.POS_Level == null
					select t).ToArray();
			}
			if (array == null)
			{
				return;
			}
			JOBPOS[] array2 = array;
			foreach (JOBPOS jOBPOS in array2)
			{
				DataRow dataRow = null;
				// An empty or "*" position is resolved through its single-method reference
				// (Guid.Empty if none); any other position is resolved by its text. Example: "*"
				// with method X uses FindMethodFromSingleMethodPK(X).
				dataRow = ((jOBPOS.POS_Position == null || jOBPOS.POS_Position.Equals("") || jOBPOS.POS_Position.Equals("*")) ? WorkOrderPlanningPanel.FindMethodFromSingleMethodPK(jOBPOS.POS_SingleMethod_REF.GetValueOrDefault()) : WorkOrderPlanningPanel.FindMethodFromPosition(jOBPOS.POS_Position));
				if (dataRow != null)
				{
					// Only the price changes here; SaveWorkOrderPosition then recomputes the
					// totals from it.
					jOBPOS.POS_Price1 = ((dataRow["SM_Price1"] != DBNull.Value) ? dataRow.Field<decimal?>("SM_Price1") : null);
					SaveWorkOrderPosition(jOBPOS);
				}
			}
			RefreshData();
		}

		/// <summary>
		/// Both snapshots are cleared first, so a row change with no current object leaves no stale
		/// values from the previous row.
		/// </summary>
		private void GridList_AfterRowActivate(object sender, EventArgs e)
		{
			_posTotal1BeforeEdit = null;
			_posLengthBeforeEdit = null;
			if (GridMain.CurrentObject != null)
			{
				_posLengthBeforeEdit = ((JOBPOS)GridMain.CurrentObject).POS_Length;
				_posTotal1BeforeEdit = ((JOBPOS)GridMain.CurrentObject).POS_Total1;
				// the window's rehab model (its installation protocol pane) follows the current position
				Messaging.SpreadMessage(this, Messages.BUS_CURRENT_CHANGED, GridMain.CurrentObject, typeof(JOBPOS));
			}
		}

		/// <summary>
		/// Messages handled before the empty-list guard (new inspection, manually added position,
		/// deleted position) act even when no positions are shown; saved, position-changed and
		/// tab-changed messages need a non-empty list.
		/// </summary>
		private void Messaging_NewMessage(object sender, Messages message, params object[] args)
		{
			if (message == Messages.MSGOBJECTNEW && args.Any())
			{
				// A new inspection only flags a refresh when it is the current one and belongs to
				// the current object.
				if (args[0] is SECINSP sECINSP && _inspectionId == sECINSP.INS_PK && m_currentObjectPk == sECINSP.INS_Section_FK)
				{
					_refreshRequired = true;
				}
				else if (args[0] is NODINSP nODINSP && _inspectionId == nODINSP.INS_PK && m_currentObjectPk == nODINSP.INS_Node_FK)
				{
					_refreshRequired = true;
				}
			}
			if (message == Messages.MSGJOBPOSADDNEW && args[0] is JOBPOS item)
			{
				_newJobPositionsAddedManually.Add(item);
			}
			// Deleting any JOBPOS reloads the panel and reapplies the grid filter.
			if (message == Messages.MSGOBJECTDELETED && args != null && args.Length > 1 && args[1] as Type == typeof(JOBPOS))
			{
				RefreshData();
				GridMain.ApplyFilter();
			}
			if (m_currentJobPositions == null || m_currentJobPositions.Length < 1)
			{
				return;
			}
			if (message == Messages.MSQOBJECTSAVED)
			{
				if (args != null && args.Length > 1 && (Type)args[1] == typeof(JOBPOS))
				{
					JOBPOS savedJobPos = (JOBPOS)args[0];
					// Reloads only when the saved position is in the current list. The filter is
					// reapplied and the rehab change is reported for every saved JOBPOS.
					if (m_currentJobPositions.Count((JOBPOS t) => t.POS_PK == savedJobPos.POS_PK) > 0)
					{
						RefreshData();
					}
					GridMain.ApplyFilter();
					// Reports the change for the project's current section, not for the saved
					// position's object.
					FormBase.ActiveForm.OnRehabChanged(WCProject.CurrentProject.ProjectModel.GetSection().OBJ_PK);
				}
			}
			else if (message == Messages.MSGPOSITIONCHANGED && args != null && args.Length != 0 && args[0].GetType() == typeof(JOBPOS))
			{
				JOBPOS jOBPOS = (JOBPOS)args[0];
				// Selects the announced position only when it is not already current, so that the
				// selection does not bounce between panels.
				if (GridMain.CurrentObject == null || !jOBPOS.Equals(GridMain.CurrentObject))
				{
					GridMain.SetCurrentRecord(jOBPOS.POS_PK);
				}
			}
			else if (message == Messages.MSGCURRENTTABCHANGED)
			{
				RefreshData();
			}
		}

		/// <summary>
		/// Activating a variant row in the side grid selects its job and then the variant in the
		/// combos. DoEvents lets the job handler rebuild the variant list first, so the variant can
		/// be found in it.
		/// </summary>
		private void GridWorkOrders_AfterRowActivate(object sender, EventArgs e)
		{
			if (!m_suppressGridWorkOrdersAfterRowActivate)
			{
				Guid jobVarPk = (Guid)GridWorkOrders.ActiveRow.GetCellValue("JV_PK");
				JOBVAR jOBVAR = (from t in m_WCProject.UserDatabase.Entity.JOBVAR
					where t.JV_PK == jobVarPk
					select t).FirstOrDefault();
				if (cboJob.Items.Count > 0)
				{
					cboJob.SelectedItem = jOBVAR.JOB;
					Application.DoEvents();
					cboJobVariant.SelectedItem = jOBVAR;
				}
			}
		}

		/// <summary>
		/// The new function is registered but hidden, so positions are not created from this grid's
		/// function bar; edit and delete stay available.
		/// </summary>
		private void InitializeGrid()
		{
			m_funcNew = new Function(-1, "", "", NamedGeneralFunctions.DataObjectNew);
			GridMain.RegisterFunction(m_funcNew);
			Function.Hide(m_funcNew);
			m_funcEdit = new Function(-2, "", "", NamedGeneralFunctions.DataObjectEdit);
			GridMain.RegisterFunction(m_funcEdit);
			m_funcEdit.Activate();
			m_funcDelete = new Function(-3, "", "", NamedGeneralFunctions.DataObjectDelete);
			GridMain.RegisterFunction(m_funcDelete);
			m_funcDelete.Activate();
		}

		/// <summary>
		/// Function 104 saves the record passed with the call, 113 runs the rehab logic query, and
		/// a delete reloads the data. Edit needs no handling here.
		/// </summary>
		private void GridMain_FunctionCall(object sender, Functions.FunctionCallEventArgs e)
		{
			if (e.Function.GeneralId == 104)
			{
				SaveWorkOrderPosition((JOBPOS)e.Record);
				return;
			}
			if (e.Function.GeneralId == 113)
			{
				ExecuteQuery();
				return;
			}
			if (e.Function != m_funcEdit && e.Function == m_funcDelete)
			{
				RefreshData();
			}
		}

		/// <summary>
		/// After confirmation, and only on a tab whose sewer type is not 0, evaluates the rehab
		/// logic conditions for the visible rows against the loaded catalog header. It creates
		/// positions for the add results and soft-deletes the matching positions for the remove
		/// results, saving after each stage.
		/// </summary>
		public void ExecuteQuery()
		{
			if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "ExecuteQuerypProceedQuestion", "This will apply new changes to your data. Do you wish to proceed?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && m_WCProject.ActiveTabSewerType != 0)
			{
				RehabLogicQueriesProvider rehabLogicQueriesProvider = new RehabLogicQueriesProvider();
				QueryConditionExecutionResult queryConditionExecutionResult = rehabLogicQueriesProvider.ReadAndExecuteCondition(m_WCProject.UserDatabase, (FormBase.ActiveForm as FormBase)?.CurrentWorkOrderPlanningPanel?.CatalogHeader?.Pk, FormBase.ActiveForm.GetVisibleRowKeys(true)?.Keys.ToArray(), m_WCProject.ActiveTabSewerType);
				if (queryConditionExecutionResult == null)
				{
					return;
				}
				foreach (QueryResultActionItem item in queryConditionExecutionResult.InspectionsToAddAJob)
				{
					// The new position is flagged as a lateral when the active tab shows laterals,
					// and GridMain fills it from the query result item.
					JOBPOS result = (JOBPOS)m_WCProject.NewObject(typeof(JOBPOS), null, m_WCProject.ActiveTabSewerType == SewerItemType.Lateral);
					GridMain.CallWorkOrderJobPosEditAfterNew(result, item);
				}
				m_WCProject.UserDatabase.Entity.SaveChanges();
				List<JOBPOS> list = new List<JOBPOS>();
				foreach (QueryResultActionItem item2 in queryConditionExecutionResult.InspectionsToRemoveAJob)
				{
					// A position matches a remove item by inspection, object and method text
					// (POS_Text1) and must not already be deleted.
					List<JOBPOS> collection = (from j in m_WCProject.UserDatabase.Entity.JOBPOS
						where j.POS_Inspection_REF == item2.InspectionPk && j.POS_Object_REF == item2.OBJ_PK && j.POS_Text1 == item2.POS_Text1 && j.POS_Deleted == null
						select j).ToList();
					list.AddRange(collection);
				}
				m_WCProject.MarkDeletedAndSave(list);
				m_WCProject.UserDatabase.Entity.SaveChanges();
				RefreshData();
			}
		}

		/// <summary>
		/// Recomputes derived values before saving. If the length changed since the row was
		/// activated while total 1 did not, quantity 1 is derived from length and unit. Then each
		/// total n becomes quantity n times price 1. Afterwards it saves, notifies and reloads with
		/// this position active.
		/// </summary>
		private void SaveWorkOrderPosition(JOBPOS jobPos)
		{
			decimal? pOS_Length = jobPos.POS_Length;
			decimal? posLengthBeforeEdit = _posLengthBeforeEdit;
			// Example: length 12 changed to 15 with total 1 untouched, so quantity 1 becomes
			// GetQuantity(15, unit). If the user also edited total 1, the typed quantity is kept.
			if (!(pOS_Length.GetValueOrDefault() == posLengthBeforeEdit.GetValueOrDefault() && pOS_Length.HasValue == posLengthBeforeEdit.HasValue) && (posLengthBeforeEdit = jobPos.POS_Total1) == (pOS_Length = _posTotal1BeforeEdit))
			{
				jobPos.POS_Quantity1 = WOMMethods.GetQuantity(jobPos.POS_Length, jobPos.POS_Unit);
			}
			// A total is recomputed only when both the price and its quantity are set; with price
			// 20 and quantity 3 it becomes 60.
			pOS_Length = jobPos.POS_Price1;
			if (pOS_Length.HasValue)
			{
				pOS_Length = jobPos.POS_Quantity1;
				if (pOS_Length.HasValue && (pOS_Length = jobPos.POS_Quantity1) != null)
				{
					decimal quantity1 = pOS_Length.GetValueOrDefault();
					pOS_Length = jobPos.POS_Price1;
					decimal total1 = quantity1 * pOS_Length.Value;
					decimal? value = total1;
					pOS_Length = jobPos.POS_Total1;
					if (!(value == pOS_Length.GetValueOrDefault() && value.HasValue == pOS_Length.HasValue))
					{
						jobPos.POS_Total1 = total1;
					}
				}
			}
			pOS_Length = jobPos.POS_Price1;
			if (pOS_Length.HasValue)
			{
				pOS_Length = jobPos.POS_Quantity2;
				if (pOS_Length.HasValue && (pOS_Length = jobPos.POS_Quantity2) != null)
				{
					decimal quantity2 = pOS_Length.GetValueOrDefault();
					pOS_Length = jobPos.POS_Price1;
					decimal total2 = quantity2 * pOS_Length.Value;
					decimal? value2 = total2;
					pOS_Length = jobPos.POS_Total2;
					if (!(value2 == pOS_Length.GetValueOrDefault() && value2.HasValue == pOS_Length.HasValue))
					{
						jobPos.POS_Total2 = total2;
					}
				}
			}
			pOS_Length = jobPos.POS_Price1;
			if (pOS_Length.HasValue)
			{
				pOS_Length = jobPos.POS_Quantity3;
				if (pOS_Length.HasValue && (pOS_Length = jobPos.POS_Quantity3) != null)
				{
					decimal quantity3 = pOS_Length.GetValueOrDefault();
					pOS_Length = jobPos.POS_Price1;
					decimal total3 = quantity3 * pOS_Length.Value;
					decimal? value3 = total3;
					pOS_Length = jobPos.POS_Total3;
					if (!(value3 == pOS_Length.GetValueOrDefault() && value3.HasValue == pOS_Length.HasValue))
					{
						jobPos.POS_Total3 = total3;
					}
				}
			}
			// The snapshots are taken again after the recompute, so a second save of the same row
			// reacts only to new length edits.
			_posLengthBeforeEdit = jobPos.POS_Length;
			_posTotal1BeforeEdit = jobPos.POS_Total1;
			m_WCProject.UserDatabase.Entity.SaveChanges();
			// Listeners get the list as it was before the reload; ReloadCurrentData raises the
			// event again with the fresh list.
			this.WorkOrderPositionsChanged?.Invoke(this, m_currentJobPositions);
			m_jobGeneralMethods = GetJobGeneralMethods();
			Guid value4 = jobPos.POS_PK;
			ReloadCurrentData(value4);
		}

		/// <summary>
		/// Any variant selection, user or programmatic, reloads the data unless m_isRefreshingData
		/// is set.
		/// </summary>
		private void cboJobVariant_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshData();
		}

		/// <summary>
		/// Rebinds the variant list to the non-deleted variants of the selected job, sorted by
		/// JV_SortOrder, and keeps the previous variant if it belongs to that job. Otherwise the
		/// first variant is selected, whose own handler refreshes; a null job leaves the list empty
		/// with no refresh.
		/// </summary>
		private void cboJob_SelectedIndexChanged(object sender, EventArgs e)
		{
			object selectedItem = cboJobVariant.SelectedItem;
			cboJobVariant.DataSource = null;
			cboJobVariant.Text = "";
			if (cboJob.SelectedItem == null)
			{
				return;
			}
			JOB job = (JOB)cboJob.SelectedItem;
			cboJobVariant.DataSource = (from t in m_WCProject.UserDatabase.Entity.JOBVAR
				where t.JV_Deleted == null && t.JV_Job_FK == job.JOB_PK
				orderby t.JV_SortOrder
				select t).ToList();
			cboJobVariant.ValueMember = "JV_PK";
			cboJobVariant.DisplayMember = "JV_Key";
			if (selectedItem != null && cboJobVariant.Items.Contains(selectedItem))
			{
				cboJobVariant.SelectedItem = selectedItem;
			}
			// Only the no-selection branch relies on cboJobVariant_SelectedIndexChanged for the
			// refresh; every other case refreshes here directly.
			if (cboJobVariant.SelectedItem == null && cboJobVariant.Items.Count > 0)
			{
				cboJobVariant.SelectedItem = cboJobVariant.Items[0];
			}
			else
			{
				RefreshData();
			}
		}

		/// <summary>
		/// Sets the combos and the variant grid from a JOBVAR or a JOB with m_isRefreshingData
		/// raised, so the RefreshData calls inside and those from combo events return at once. Any
		/// other object type only toggles the flag.
		/// </summary>
		public void SetCurrentJobOrJobVariant(object jobOrVar)
		{
			m_isRefreshingData = true;
			if (jobOrVar.GetType() == typeof(JOBVAR))
			{
				// The job list is bound here only if it is still empty, using the same filter as
				// RefreshJobComboBox (not deleted, type not "TVI").
				if (cboJob.Items.Count == 0)
				{
					cboJob.DataSource = (from t in m_WCProject.UserDatabase.Entity.JOB
						where t.JOB_Deleted == null && t.JOB_Type != "TVI"
						orderby t.JOB_SortOrder
						select t).ToList();
					cboJob.ValueMember = "JOB_PK";
					cboJob.DisplayMember = "JOB_Key";
					cboJob.Refresh();
				}
				cboJob.SelectedIndex = -1;
				JOBVAR jOBVAR = (JOBVAR)jobOrVar;
				UpdateGridJobVariants(jOBVAR.JV_PK);
				JOB jOB = ((JOBVAR)jobOrVar).JOB;
				cboJob.SelectedItem = jOB;
				// Clearing the variant first forces a real selection change even when the same
				// variant was already selected.
				cboJobVariant.SelectedItem = null;
				cboJobVariant.SelectedItem = (JOBVAR)jobOrVar;
				RefreshData();
			}
			else if (jobOrVar.GetType() == typeof(JOB))
			{
				RefreshData();
				cboJob.SelectedItem = (JOB)jobOrVar;
			}
			m_isRefreshingData = false;
		}

		/// <summary>
		/// Reloads the grid for the current inspection, then passes the inspection entity, looked
		/// up as section or node according to the model type, and the job and variant to the
		/// planning panel. Both change flags are cleared at the end.
		/// </summary>
		private void ShowDataForCurrentInspection()
		{
			RefreshData(null, _mainObjectChanged);
			if (WorkOrderPlanningPanel != null && _inspectionId != Guid.Empty)
			{
				WCProject.CurrentProject.UserDatabase.ExecuteAction(delegate(WCUSEREntities context)
				{
					if (_model is SectionModel)
					{
						SECINSP sectionInspection = context.SECINSP.FirstOrDefault((SECINSP secinsp) => secinsp.INS_PK == _inspectionId);
						WorkOrderPlanningPanel.SetCurrentInspection(sectionInspection);
					}
					else
					{
						NODINSP nodeInspection = context.NODINSP.FirstOrDefault((NODINSP secinsp) => secinsp.INS_PK == _inspectionId);
						WorkOrderPlanningPanel.SetCurrentInspection(nodeInspection);
					}
					WorkOrderPlanningPanel.SetJobAndJobVariant((JOB)cboJob.SelectedItem, (JOBVAR)cboJobVariant.SelectedItem);
				});
			}
			_refreshRequired = false;
			_mainObjectChanged = false;
		}

		/// <summary>
		/// Rebuilds the side grid from every non-deleted variant whose job is not deleted, as
		/// distinct rows of variant key, job key and variant key text, and selects the row of
		/// jobVarPk.
		/// </summary>
		private void UpdateGridJobVariants(Guid? jobVarPk)
		{
			m_suppressGridWorkOrdersAfterRowActivate = true;
			var jobVariants = (from t in (from item in m_WCProject.UserDatabase.Entity.JOBVAR
					where item.JV_Deleted == null && item.JOB.JOB_Deleted == null
					select new
					{
						JV_PK = item.JV_PK,
						JOB_Key = item.JOB.JOB_Key,
						JV_Key = item.JV_Key
					}).Distinct().ToArray()
				where t.JV_PK != Guid.Empty
				select t).ToArray();
			GridWorkOrders.DataSource = jobVariants;
			GridWorkOrders.DisplayLayout.Override.ActiveRowAppearance.BackColor = Color.LightSteelBlue;
			GridWorkOrders.DisplayLayout.Override.SelectTypeRow = SelectType.None;
			GridWorkOrders.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
			GridWorkOrders.SyncWithCurrencyManager = false;
			GridWorkOrders.DisplayLayout.Override.HeaderAppearance.TextHAlign = HAlign.Left;
			GridWorkOrders.DisplayLayout.Bands[0].Columns["JV_PK"].Hidden = true;
			GridWorkOrders.DisplayLayout.Bands[0].Columns["JOB_Key"].Header.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "GridWorkOrdersJobCaption", "Work Order");
			GridWorkOrders.DisplayLayout.Bands[0].Columns["JV_Key"].Header.Caption = Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "GridWorkOrdersJobVariantCaption", "Variant");
			GridWorkOrders.ActiveCell = null;
			GridWorkOrders.ActiveRow = null;
			// With no jobVarPk, the predicate is false for every row, so no row is selected.
			var selectedJobVariant = jobVariants.FirstOrDefault(t => jobVarPk.HasValue && t.JV_PK == jobVarPk.GetValueOrDefault());
			if (selectedJobVariant != null)
			{
				foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in GridWorkOrders.Rows)
				{
					// Compares by reference, which works because the grid binds the very array the
					// row was taken from.
					if (row.ListObject == (object)selectedJobVariant)
					{
						row.Selected = true;
						break;
					}
				}
			}
			m_suppressGridWorkOrdersAfterRowActivate = false;
		}

		/// <summary>
		/// Makes the position current before opening the editor, because ExecuteEdit works on the
		/// current record.
		/// </summary>
		public void Edit(Guid posPk)
		{
			GridMain.SetCurrentRecord(posPk);
			GridMain.ExecuteEdit();
		}

		/// <summary>
		/// Rebinds the job combo only when the number of eligible jobs differs from the bound list,
		/// or when nothing is bound yet. Example: 5 jobs in the database and 5 bound keep the
		/// existing binding and selection untouched.
		/// </summary>
		private void RefreshJobComboBox()
		{
			object selectedItem = cboJob.SelectedItem;
			object selectedItem2 = cboJobVariant.SelectedItem;
			List<JOB> list = (from t in m_WCProject.UserDatabase.Entity.JOB
				where t.JOB_Deleted == null && t.JOB_Type != "TVI"
				orderby t.JOB_SortOrder
				select t).ToList();
			List<JOB> source = cboJob.DataSource as List<JOB>;
			int jobCount = list.Count;
			int? boundJobCount;
			if (source == null)
			{
				boundJobCount = null;
			}
			else
			{
				boundJobCount = source.Count;
			}
			if (jobCount != boundJobCount.GetValueOrDefault() || !boundJobCount.HasValue)
			{
				cboJob.DataSource = list;
				cboJob.ValueMember = "JOB_PK";
				cboJob.DisplayMember = "JOB_Key";
				if (selectedItem != null && cboJob.Items.Contains(selectedItem))
				{
					cboJob.SelectedItem = selectedItem;
				}
				if (cboJob.SelectedItem == null && cboJob.Items.Count > 0)
				{
					cboJob.SelectedItem = cboJob.Items[0];
				}
				// The variant is restored only when rebinding the job list changed it and the old
				// variant is still listed.
				if (selectedItem2 != null && cboJobVariant.Items.Contains(selectedItem2) && selectedItem2 != cboJobVariant.SelectedItem)
				{
					cboJobVariant.SelectedItem = selectedItem2;
				}
			}
		}

		/// <summary>
		/// With a position key, that position is fetched first: while a filter is active it joins
		/// the manual list if not shown, and a position without an object switches to the general
		/// list and returns early. Otherwise the job combo and the variant grid are refreshed under
		/// the guard, and then the active list is reloaded.
		/// </summary>
		public void RefreshData(Guid? activeJobPosPk = null, bool mainObjectChanged = false)
		{
			if (m_isRefreshingData)
			{
				return;
			}
			if (activeJobPosPk.HasValue)
			{
				JOBPOS jOBPOS = (from t in m_WCProject.UserDatabase.Entity.JOBPOS
					where t.POS_PK == activeJobPosPk
					select t).FirstOrDefault();
				jOBPOS = m_WCProject.UserDatabase.ExecuteFunc((WCUSEREntities t) => t.JOBPOS.FirstOrDefault((JOBPOS x) => x.POS_PK == activeJobPosPk.Value));
				// A position that the active filter would hide is kept in
				// _newJobPositionsAddedManually, so ReloadCurrentData adds it back.
				if (jOBPOS != null && jOBPOS.POS_Object_REF.HasValue && VxFilterProvider.VxFilter.IsFilterActive && !m_currentJobPositions.Any((JOBPOS t) => t.POS_PK == jOBPOS.POS_PK) && !_newJobPositionsAddedManually.Any((JOBPOS t) => t.POS_PK == jOBPOS.POS_PK))
				{
					_newJobPositionsAddedManually.Add(jOBPOS);
				}
				if (jOBPOS != null && !jOBPOS.POS_Object_REF.HasValue)
				{
					if (IsShowingJobGeneralPositions)
					{
						ShowJobGeneralPositions();
					}
					else
					{
						// PerformClick toggles into general mode and loads that list, so the
						// position can then be selected in it.
						cmdSwitchGeneralPositions.PerformClick();
					}
					GridMain.SetCurrentRecord(activeJobPosPk.Value);
					return;
				}
			}
			m_isRefreshingData = true;
			RefreshJobComboBox();
			JOB jOB = cboJob.SelectedItem as JOB;
			JOBVAR jOBVAR = cboJobVariant.SelectedItem as JOBVAR;
			if (mainObjectChanged && jOBVAR != null)
			{
				UpdateGridJobVariants(jOBVAR.JV_PK);
			}
			// The guard is lowered before reloading, so reload paths that reach RefreshData again
			// are not blocked.
			m_isRefreshingData = false;
			if (IsShowingJobGeneralPositions)
			{
				m_jobGeneralMethods = GetJobGeneralMethods();
				ShowJobGeneralPositions();
				GridMain.ResetCachedValues();
			}
			else
			{
				ReloadCurrentData(activeJobPosPk);
			}
			WorkOrderPlanningPanel?.SetJobAndJobVariant(jOB, jOBVAR);
			GridMain.Invalidate();
			GridMain.Refresh();
		}

		/// <summary>
		/// Empties the grid, loads the object positions for the inspection, variant and job, and
		/// appends the manually added positions of this inspection that are not deleted and not
		/// already present. It then binds the list, adds totals, notifies listeners, reselects the
		/// position and recolours the status cells.
		/// </summary>
		private void ReloadCurrentData(Guid? activeJobPosPk)
		{
			GridMain.SetDataSource(new JOBPOS[0]);
			List<JOBPOS> list = _workOrderPositionsModel.GetJobPositions(_inspectionId, (cboJobVariant.SelectedItem as JOBVAR)?.JV_PK, (cboJob.SelectedItem as JOB)?.JOB_PK).ToList();
			List<Guid> pkList = list.Select((JOBPOS t) => t.POS_PK).ToList();
			list.AddRange(_newJobPositionsAddedManually.Where((JOBPOS t) => t.POS_Inspection_REF == _inspectionId && !t.POS_Deleted.HasValue && !pkList.Contains(t.POS_PK)));
			m_currentJobPositions = list.ToArray();
			// The grid receives a copy, so it never holds the array stored in
			// m_currentJobPositions.
			GridMain.SetDataSource(m_currentJobPositions.ToArray());
			GridMain.ResetCachedValues();
			GridAddSummaryRow(GridMain.GridList, GridMain.GridList.DisplayLayout.Bands[0].Columns);
			// Listeners are notified only while the main form's current-job control is enabled.
			if (this.WorkOrderPositionsChanged != null && Super.TheMainForm.WorkOrderCurrentJob.Enabled)
			{
				this.WorkOrderPositionsChanged(this, m_currentJobPositions);
			}
			if (activeJobPosPk.HasValue && list.Where((JOBPOS t) => t.POS_PK == activeJobPosPk).Count() > 0)
			{
				GridMain.SetCurrentRecord(activeJobPosPk.Value);
			}
			// In general mode, the click toggles back to the object list, which has just been
			// loaded.
			if (IsShowingJobGeneralPositions)
			{
				cmdSwitchGeneralPositions.PerformClick();
			}
			UpdateStatusCellColors();
		}

		/// <summary>
		/// Colours the GAEB status, work status and work report cells of each row that has those
		/// columns, then repaints once.
		/// </summary>
		private void UpdateStatusCellColors()
		{
			foreach (UltraGridRow row in GridContainer.GridList.Rows)
			{
				if (row.Cells.Exists("POS_GAEBStatus"))
				{
					SetStatusCellColor(row.Cells["POS_GAEBStatus"]);
				}
				if (row.Cells.Exists("POS_WorkStatus"))
				{
					SetStatusCellColor(row.Cells["POS_WorkStatus"]);
				}
				if (row.Cells.Exists("V_POS_WorkReport"))
				{
					SetStatusCellColor(row.Cells["V_POS_WorkReport"]);
				}
			}
			GridMain.Invalidate();
			GridMain.Refresh();
		}

		/// <summary>
		/// Looks up the template value list for the column in the grid_job_position view and uses
		/// the colour of the item whose key equals the cell text. Without a matching item, the cell
		/// keeps its current colour.
		/// </summary>
		private void SetStatusCellColor(UltraGridCell cell)
		{
			string key = cell.Column.Key;
			string value = cell.Value as string;
			if (key == "V_POS_WorkReport")
			{
				SetStatusColorWorkReport(cell);
				return;
			}
			TemplateColor color = WCProject.CurrentProject.CurrentTemplateSection.GetValueList("JOBPOS", key, "grid_job_position")?.Items?.FirstOrDefault((TemplateValueListItem i) => i.Key == value)?.Color;
			if (color != null)
			{
				cell.Appearance.BackColor = color.Color;
			}
		}

		/// <summary>
		/// Wheat marks a requested installation protocol; free-of-defects green, or else defective
		/// red, replaces it because those checks come later.
		/// </summary>
		private void SetStatusColorWorkReport(UltraGridCell cell)
		{
			cell.Appearance.BackColor = Color.Empty;
			// Takes the position bound to the row itself, so it matches whichever list the grid
			// currently shows.
			JOBPOS jOBPOS = cell.Row.ListObject as JOBPOS;
			if (jOBPOS == null)
			{
				return;
			}
			if (jOBPOS.V_POS_IsInstallProtocolRequested)
			{
				cell.Appearance.BackColor = Color.Wheat;
			}
			if (jOBPOS.V_POS_IsInstallProtocolFreeOfDefects)
			{
				cell.Appearance.BackColor = Color.Green;
			}
			else if (jOBPOS.V_POS_IsInstallProtocolDefective)
			{
				cell.Appearance.BackColor = Color.Red;
			}
		}

		/// <summary>
		/// Needs at least one current position and a POS_TOTAL column. It replaces the existing
		/// summaries with one bold sum per total column, matched case-insensitively, so a sum of
		/// 1234.5 shows as 1,234.50.
		/// </summary>
		private void GridAddSummaryRow(UltraGrid grid, ColumnsCollection columns)
		{
			if (m_currentJobPositions.Length == 0 || !Enumerable.Any(Enumerable.Cast<UltraGridColumn>(GridMain.GridList.DisplayLayout.Bands[0].Columns), (UltraGridColumn t) => t.Key.ToUpperInvariant().Contains("POS_TOTAL")))
			{
				return;
			}
			if (grid.DisplayLayout.Bands[0].Summaries.Count > 0)
			{
				grid.DisplayLayout.Bands[0].Summaries.Clear();
			}
			foreach (UltraGridColumn column in columns)
			{
				if (column.Key.ToUpper().Contains("POS_TOTAL"))
				{
					SummarySettings summarySettings = grid.DisplayLayout.Bands[0].Summaries.Add(SummaryType.Sum, column);
					summarySettings.DisplayFormat = "{0:#,##0.00}";
					summarySettings.Appearance.FontData.Bold = DefaultableBoolean.True;
					summarySettings.Appearance.ForeColor = Color.SteelBlue;
				}
			}
			grid.DisplayLayout.Override.SummaryFooterCaptionVisible = DefaultableBoolean.False;
			grid.DisplayLayout.Override.SummaryFooterAppearance.BackColor = Color.LightGray;
		}

		/// <summary>
		/// The flag makes a second Dispose call a no-op. Handlers are detached before the grids are
		/// disposed, so no event reaches a half-disposed control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (m_isDisposed)
			{
				return;
			}
			m_isDisposed = true;
			if (disposing)
			{
				WorkOrderPositionsChanged -= workOrderPositionChanged;
				cboJob.SelectedIndexChanged -= cboJob_SelectedIndexChanged;
				cboJobVariant.SelectedIndexChanged -= cboJobVariant_SelectedIndexChanged;
				GridWorkOrders.AfterRowActivate -= GridWorkOrders_AfterRowActivate;
				GridMain.GridList.AfterCellUpdate -= GridList_AfterCellUpdate;
				GridMain.GridList.CellChange -= GridList_CellChange;
				GridMain.GridList.AfterExitEditMode -= GridList_AfterExitEditMode;
				GridMain.GridEdit.AfterCellUpdate -= GridEdit_AfterCellUpdate;
				GridMain.FunctionCall -= GridMain_FunctionCall;
				GridMain.GridList.AfterRowActivate -= GridList_AfterRowActivate;
				GridWorkOrders.DragDrop -= GridWorkOrders_DragDrop;
				GridWorkOrders.DragEnter -= GridWorkOrders_DragEnter;
				GridWorkOrders.DragOver -= GridWorkOrders_DragOver;
				cmdSwitchGeneralPositions.Click -= cmdSwitchGeneralPositions_Click;
				cmdGAEBStatusAll.Click -= cmdGAEBStatusAll_Click;
				cmdHideWorkOrderVariant.Click -= cmdHideWorkOrderVariant_Click;
				Messaging.NewMessage -= Messaging_NewMessage;
				if (_model != null)
				{
					_model.InspectionChanged -= OnInspectionChanged;
				}
				_model = null;
				GridWorkOrders.Dispose();
				GridMain.Dispose();
				_workOrderPositionsModel = null;
				components?.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Accepts only DataRows from the SINGLEMETHOD table, with a Link effect. It remembers the
		/// row and builds a tooltip naming the method and the selected job and variant; without a
		/// variant, the job text stays empty.
		/// </summary>
		private void GridWorkOrders_DragEnter(object sender, DragEventArgs e)
		{
			DataRow dataRow = e.Data.GetData(typeof(DataRow)) as DataRow;
			if (dataRow != null && dataRow.Table.TableName == "SINGLEMETHOD")
			{
				e.Effect = DragDropEffects.Link;
				m_singleMethodToBeDropped = dataRow;
				if (m_ttGridWorkOrders == null)
				{
					m_ttGridWorkOrders = new System.Windows.Forms.ToolTip();
				}
				JOBVAR jOBVAR = cboJobVariant.SelectedItem as JOBVAR;
				string text = "";
				if (jOBVAR != null)
				{
					text = string.Format("{0}, {1}", jOBVAR.JOB.JOB_Key, jOBVAR.JV_Key);
				}
				m_ttGridWorkOrders.SetToolTip(GridWorkOrders, Super.ToolTipLineBreak(Translation.Tip("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "GridWorkOrders_CreateJobGeneralMethods", "Drag & drop method \"{0}\" here, will apply it on the whole work order job \"{1}\" instead of the current object only", dataRow.Field<string>("SM_Key"), text), GridWorkOrders.Font, (int)((float)GridWorkOrders.Width * 0.95f)));
			}
		}

		/// <summary>
		/// A drop creates a job-general position from the remembered method through the planning
		/// panel, then switches to the general list if it is not already showing.
		/// </summary>
		private void GridWorkOrders_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Effect == DragDropEffects.None)
			{
				return;
			}
			if (WorkOrderPlanningPanel != null)
			{
				WorkOrderPlanningPanel.New(m_singleMethodToBeDropped.Field<Guid>("SM_PK"), -1m, -1m, WOMMethods.WOMMethodType.JobGeneral);
				if (!IsShowingJobGeneralPositions)
				{
					cmdSwitchGeneralPositions.PerformClick();
				}
			}
		}

		/// <summary>
		/// Shows the tooltip prepared in DragEnter at the cursor position, converted to the grid's
		/// coordinates.
		/// </summary>
		private void GridWorkOrders_DragOver(object sender, DragEventArgs e)
		{
			if (e.Effect != DragDropEffects.None)
			{
				m_ttGridWorkOrders.Show(m_ttGridWorkOrders.GetToolTip(GridWorkOrders), GridWorkOrders, GridWorkOrders.PointToClient(Cursor.Position));
			}
		}

		/// <summary>
		/// In general mode the button turns light coral and offers the way back; returning rebinds
		/// a copy of m_currentJobPositions without querying again.
		/// </summary>
		private void cmdSwitchGeneralPositions_Click(object sender, EventArgs e)
		{
			IsShowingJobGeneralPositions = !IsShowingJobGeneralPositions;
			cmdSwitchGeneralPositions.Text = (IsShowingJobGeneralPositions ? m_txtButtonShowObjectPositions : m_txtButtonShowGeneralPositions);
			if (IsShowingJobGeneralPositions)
			{
				cmdSwitchGeneralPositions.BackColor = Color.LightCoral;
				ShowJobGeneralPositions();
			}
			else
			{
				cmdSwitchGeneralPositions.BackColor = splitContainer3.Panel2.BackColor;
				GridMain.SetDataSource(m_currentJobPositions.ToArray());
				GridAddSummaryRow(GridMain.GridList, GridMain.GridList.DisplayLayout.Bands[0].Columns);
			}
			GridMain.Focus();
		}

		/// <summary>
		/// Toggles through the button so the caption and colour stay in step, and returns the mode
		/// now in force.
		/// </summary>
		public bool SwitchJobGeneralPositions()
		{
			cmdSwitchGeneralPositions.PerformClick();
			return IsShowingJobGeneralPositions;
		}

		/// <summary>
		/// Refreshes the cached general list as a side effect of counting.
		/// </summary>
		public int GetNumberOfJobGeneralMethods()
		{
			m_jobGeneralMethods = GetJobGeneralMethods();
			return m_jobGeneralMethods.Length;
		}

		/// <summary>
		/// General positions have no inspection, no level and are not deleted. They are narrowed by
		/// the selected variant, else by the selected job; with neither selected, those of every
		/// job are returned.
		/// </summary>
		private JOBPOS[] GetJobGeneralMethods()
		{
			IQueryable<JOBPOS> queryable = from item in m_WCProject.UserDatabase.Entity.JOBPOS
				where item.POS_Inspection_REF == null && item.POS_Level == null && item.POS_Deleted == null
				select item;
			if (cboJobVariant.SelectedItem != null)
			{
				queryable = queryable.Where((JOBPOS t) => t.POS_JobVariant_FK == ((JOBVAR)cboJobVariant.SelectedItem).JV_PK);
			}
			else if (cboJob.SelectedItem != null)
			{
				queryable = queryable.Where((JOBPOS t) => t.POS_Job_FK == ((JOB)cboJob.SelectedItem).JOB_PK);
			}
			return queryable.ToArray();
		}

		private void ShowJobGeneralPositions()
		{
			GetNumberOfJobGeneralMethods();
			GridMain.SetDataSource(m_jobGeneralMethods.ToArray());
			GridAddSummaryRow(GridMain.GridList, GridMain.GridList.DisplayLayout.Bands[0].Columns);
		}

		private void RefreshJobGeneralMethodsInfo()
		{
			if (this.JobGeneralMethodsChanged != null)
			{
				this.JobGeneralMethodsChanged(this, m_jobGeneralMethods, IsShowingJobGeneralPositions);
			}
		}

		/// <summary>
		/// After confirmation, copies the active row's GAEB status to every visible position; the
		/// confirmation shows the status display text rather than the code.
		/// </summary>
		private void cmdGAEBStatusAll_Click(object sender, EventArgs e)
		{
			if (GridMain.CurrentObject is JOBPOS jOBPOS && IsGAEBStatusVisible())
			{
				string pOS_GAEBStatus = jOBPOS.POS_GAEBStatus;
				string text = GridMain.GridList.ActiveRow.Cells["POS_GAEBStatus"].Text;
				if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAll_Click", "Do you really want to set GAEB status for all position to '{0}'?", text), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					SetGAEBStatusOnVisibleItems(pOS_GAEBStatus);
				}
				GridMain.Focus();
			}
		}

		private bool IsGAEBStatusVisible()
		{
			if (!GridMain.GridList.DisplayLayout.Bands[0].Columns.Exists("POS_GAEBStatus"))
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtGEABColumnMissing", "In-correct template, column 'POS_GAEBStatus' is missing!"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Sets the status on each visible position that passes the predicate and differs from it.
		/// A position reaching "2" without an end date gets the shared timestamp when setEndDate is
		/// true. It then reloads, refilters and reports the rehab change for the current section.
		/// </summary>
		private void SetGAEBStatusOnVisibleItems(string gaebStatusToSet, Func<JOBPOS, bool> predicate = null, bool setEndDate = true)
		{
			DateTime now = DateTime.Now;
			foreach (JOBPOS item in GridMain.CurrentListObjects())
			{
				if ((predicate == null || predicate(item)) && item.POS_GAEBStatus != gaebStatusToSet)
				{
					item.POS_GAEBStatus = gaebStatusToSet;
					if (setEndDate && item.POS_GAEBStatus == "2" && !item.POS_EndDate.HasValue)
					{
						item.POS_EndDate = now;
					}
				}
			}
			RefreshData();
			GridMain.ApplyFilter();
			FormBase.ActiveForm.OnRehabChanged(WCProject.CurrentProject.ProjectModel.GetSection().OBJ_PK);
		}

		/// <summary>
		/// The arrow shows the direction of the next click: "◄" while the variant side panel is
		/// collapsed, "►" while it is open.
		/// </summary>
		private void cmdHideWorkOrderVariant_Click(object sender, EventArgs e)
		{
			if (splitContainer2.Panel2Collapsed)
			{
				cmdHideWorkOrderVariant.Text = "►";
			}
			else
			{
				cmdHideWorkOrderVariant.Text = "◄";
			}
			splitContainer2.Panel2Collapsed = !splitContainer2.Panel2Collapsed;
			GridMain.Focus();
		}

		private bool HasUnfinishedPositions()
		{
			return GetUnfinishedPositions().Count > 0;
		}

		/// <summary>
		/// A position counts as unfinished when its GAEB status is null, "0" or "1".
		/// </summary>
		private List<JOBPOS> GetUnfinishedPositions()
		{
			string[] states = new string[2] { "0", "1" };
			return (from t in GridMain.CurrentListObjects().Cast<JOBPOS>()
				where t.POS_GAEBStatus == null || states.Contains(t.POS_GAEBStatus)
				select t).ToList();
		}

		/// <summary>
		/// Finds the grid row through the position's index in the grid's list of object ids, then
		/// colours the named cells, matched by column key without regard to case.
		/// </summary>
		private void MarkInvalidDataEntry(JOBPOS jobPos, params string[] fields)
		{
			int index = GridMain.CurrentListObjectIds().ToList().IndexOf(jobPos.POS_PK);
			UltraGridRow ultraGridRow = GridMain.GridList.Rows.FirstOrDefault((UltraGridRow t) => t.ListIndex == index);
			string[] array = fields;
			foreach (string field in array)
			{
				UltraGridCell ultraGridCell = ultraGridRow.Cells.All?.Cast<UltraGridCell>().FirstOrDefault((UltraGridCell t) => t.Column.Key.EqualsCaseLess(field));
				if (ultraGridCell != null)
				{
					ultraGridCell.Appearance.BackColor = _invalidColor;
				}
			}
		}

		/// <summary>
		/// Only cells carrying _invalidColor are reset, so the other status colours stay.
		/// </summary>
		private void ResetMarkInvalidDataEntry()
		{
			foreach (UltraGridRow row in GridMain.GridList.Rows)
			{
				(from t in row.Cells.All?.Cast<UltraGridCell>()
					where t.Appearance.BackColor == _invalidColor
					select t).ForEach(delegate(UltraGridCell t)
				{
					t.Appearance.BackColor = Color.Empty;
				});
			}
		}

		/// <summary>
		/// Checks by work status: "1" needs quantity 2 equal to quantity 1 to three decimals, "3"
		/// needs quantity 2 of zero and a non-blank text, "2" and "4" need a positive quantity 2
		/// and a text. Every status also needs its installation protocol. Failing cells are marked.
		/// </summary>
		private bool IsPositionValidToFinish(JOBPOS item, bool markItem = false)
		{
			bool result = true;
			if (item.POS_WorkStatus == "1")
			{
				decimal? pOS_Quantity = item.POS_Quantity2;
				// Null quantities count as zero; example: 10.0004 and 10.0 both round to 10.000
				// and pass.
				decimal valueOrDefault = Math.Round(pOS_Quantity.GetValueOrDefault(), 3);
				pOS_Quantity = item.POS_Quantity1;
				if (valueOrDefault != Math.Round(pOS_Quantity.GetValueOrDefault(), 3))
				{
					result = false;
					MarkInvalidDataEntry(item, "POS_Quantity2");
				}
			}
			else if (item.POS_WorkStatus == "3")
			{
				// A null quantity 2 also fails here, because a lifted comparison of null with 0
				// counts as not equal.
				if (item.POS_Quantity2 != 0m)
				{
					result = false;
					MarkInvalidDataEntry(item, "POS_Quantity2");
				}
				if (string.IsNullOrEmpty(item.POS_Text2?.Trim()))
				{
					result = false;
					MarkInvalidDataEntry(item, "POS_Text2");
				}
			}
			else if (item.POS_WorkStatus == "2" || item.POS_WorkStatus == "4")
			{
				decimal? pOS_Quantity2;
				decimal valueOrDefault3;
				if ((pOS_Quantity2 = item.POS_Quantity2) == null)
				{
					valueOrDefault3 = default(decimal);
				}
				else
				{
					valueOrDefault3 = pOS_Quantity2.GetValueOrDefault();
				}
				if (valueOrDefault3 <= 0m)
				{
					result = false;
					MarkInvalidDataEntry(item, "POS_Quantity2");
				}
				if (string.IsNullOrEmpty(item.POS_Text2?.Trim()))
				{
					result = false;
					MarkInvalidDataEntry(item, "POS_Text2");
				}
			}
			if (IsMissingInstallationProtocol(item))
			{
				result = false;
				MarkInvalidDataEntry(item, "V_POS_WorkReport");
			}
			return result;
		}

		/// <summary>
		/// A protocol counts as missing when one is requested, the position's protocol flag is not
		/// set, and no non-deleted DOC_WRP document refers to the position.
		/// </summary>
		private static bool IsMissingInstallationProtocol(JOBPOS item)
		{
			if (item.V_POS_IsInstallProtocolRequested && !item.V_POS_InstallProtocol)
			{
				if (!TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase.Entity.DOCU.Any((DOCU t) => t.DOC_Record_REF == item.POS_PK && t.DOC_Type == "DOC_WRP" && t.DOC_Deleted == null))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Picks the workgroup whose key matches the user name, else the default setting, and
		/// requires it to exist. After confirmation, it sets each valid unfinished position to "2"
		/// with that workgroup and an end date if missing; invalid ones stay unfinished with their
		/// cells marked.
		/// </summary>
		private void cmdGAEBStatusAllFinish_Click(object sender, EventArgs e)
		{
			Guid? wgPk = WorkOrderSettingsHelper.LoadDefaultWorkgroupSetting("");
			WORKGROUP wORKGROUP = WCProject.CurrentProject.UserDatabase.MetaDatabase.Entity.WORKGROUP.FirstOrDefault((WORKGROUP t) => t.WG_Key == Core.Core.Application.UserName);
			if (wORKGROUP != null)
			{
				wgPk = wORKGROUP.WG_PK;
			}
			WORKGROUP wORKGROUP2 = (from t in m_WCProject.UserDatabase.MetaDatabase.Entity.WORKGROUP
				where t.WG_PK == wgPk
				select t).FirstOrDefault();
			if (wORKGROUP2 == null)
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAllFinish_Click_NoWG", "Default workgroup not available"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (!HasUnfinishedPositions())
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAllFinish_Click_NoUnfinishedPositions", "All positions are already finished"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (!GridMain.GridList.DisplayLayout.Bands[0].Columns.Exists("POS_GAEBStatus") || GridMain.GridList.DisplayLayout.Bands[0].Columns["POS_GAEBStatus"].ValueList == null)
			{
				return;
			}
			int index = -1;
			// index stays -1 when "2" is not in the column's value list, and then nothing is
			// changed.
			string text = GridMain.GridList.DisplayLayout.Bands[0].Columns["POS_GAEBStatus"].ValueList.GetText("2", ref index);
			if (index >= 0 && VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBStatusAllFinish_Click", "Do you really want to set all position to '{0}' using work group '{1}'?", text, wORKGROUP2.WG_Key), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				ResetMarkInvalidDataEntry();
				foreach (JOBPOS unfinishedPosition in GetUnfinishedPositions())
				{
					if (IsPositionValidToFinish(unfinishedPosition, markItem: true))
					{
						unfinishedPosition.POS_GAEBStatus = "2";
						unfinishedPosition.POS_WorkGroup_REF = wORKGROUP2.WG_PK;
						if (unfinishedPosition.POS_GAEBStatus == "2" && !unfinishedPosition.POS_EndDate.HasValue)
						{
							unfinishedPosition.POS_EndDate = DateTime.Now;
						}
					}
				}
				m_WCProject.UserDatabase.Entity.SaveChanges();
				RefreshData();
				GridMain.ApplyFilter();
				FormBase.ActiveForm.OnRehabChanged(WCProject.CurrentProject.ProjectModel.GetSection().OBJ_PK);
			}
			GridMain.Focus();
		}

		/// <summary>
		/// After confirmation, moves non-deleted positions whose GAEB status is unset or "0" and
		/// whose work status is "1" to status "1", then refreshes the grid's cached values and
		/// filter.
		/// </summary>
		public void SetRehabPlanningDone()
		{
			if (!GridMain.GridList.DisplayLayout.Bands[0].Columns.Exists("POS_GAEBStatus") || GridMain.GridList.DisplayLayout.Bands[0].Columns["POS_GAEBStatus"].ValueList == null)
			{
				VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "txtGEABColumnMissing", "In-correct template, column 'POS_GAEBStatus' is missing!"), TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "msgSetRehabPlanningDone", "Do you really want to set rehab planning done?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				(from t in GridMain.CurrentListObjects().Cast<JOBPOS>()
					where !t.POS_Deleted.HasValue && (t.POS_GAEBStatus == null || t.POS_GAEBStatus == "0") && t.POS_WorkStatus == "1"
					select t)?.ForEach(delegate(JOBPOS t)
				{
					t.POS_GAEBStatus = "1";
				});
				GridMain.ResetCachedValues();
				GridMain.ApplyFilter();
			}
			GridMain.Focus();
		}

		/// <summary>
		/// Needs a current position and the GAEB column, then sets status "3" on every visible
		/// position.
		/// </summary>
		private void cmdGAEBCheckBySupervisor_Click(object sender, EventArgs e)
		{
			if (!(GridMain.CurrentObject is JOBPOS) || !IsGAEBStatusVisible())
			{
				return;
			}
			if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBCheckBySupervisor_Click", "Do you really want to mark all positions as checked by supervisor?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				SetGAEBStatusOnVisibleItems("3");
			}
			GridMain.Focus();
		}

		/// <summary>
		/// Stamps the start date and time when the status becomes "1", and the end date and time
		/// when it becomes "2". Re-entering the same status keeps the existing stamps; null values
		/// count as empty.
		/// </summary>
		private void OnCellValueChanged(object sender, CellEventArgs e)
		{
			if (e.Cell.Column.Key == "POS_GAEBStatus")
			{
				string newStatus = e.Cell.Value as string ?? string.Empty;
				string previousStatus = e.Cell.OriginalValue as string ?? string.Empty;
				if (GridMain.CurrentObject is JOBPOS jOBPOS)
				{
					DateTime now = DateTime.Now;
					if (newStatus == "1" && previousStatus != "1")
					{
						jOBPOS.POS_StartDate = now;
						jOBPOS.POS_StartTime = now;
					}
					if (newStatus == "2" && previousStatus != "2")
					{
						jOBPOS.POS_EndDate = now;
						jOBPOS.POS_EndTime = now;
					}
				}
			}
		}

		/// <summary>
		/// Marks approval without end dates: "6" where quantity 3 is unset or equals quantity 2,
		/// "5" where it differs. Example: quantity 2 = 8 with quantity 3 = 8 or unset gives "6",
		/// quantity 3 = 7 gives "5".
		/// </summary>
		private void cmdGAEBCheckByEngineer_Click(object sender, EventArgs e)
		{
			if (!(GridMain.CurrentObject is JOBPOS) || !IsGAEBStatusVisible())
			{
				return;
			}
			if (VXMessageBox.Show(Translation.Txt("TORLATIX.App.ValvaRia.VX.PanelForWorkOrderPositions", "cmdGAEBCheckByEngineer_Click", "Do you really want to mark all positions as approved from engineer?"), TORLATIXCommon.Application.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				SetGAEBStatusOnVisibleItems("6", (JOBPOS t) => !t.POS_Quantity3.HasValue || t.POS_Quantity3 == t.POS_Quantity2, setEndDate: false);
				SetGAEBStatusOnVisibleItems("5", (JOBPOS t) => t.POS_Quantity3.HasValue && t.POS_Quantity3 != t.POS_Quantity2, setEndDate: false);
			}
			GridMain.Focus();
		}

		/// <summary>
		/// Builds the layout: the position grid on the left with a collapse button, and the variant
		/// grid with GAEB buttons on the right. The job and variant combos sit in a bottom panel
		/// created hidden, so their selection is driven from code.
		/// </summary>
		private void InitializeComponent()
		{
			pnlBottom = new Panel();
			splitContainer1 = new SplitContainer();
			cboJob = new ComboBox();
			cboJobVariant = new ComboBox();
			splitContainer2 = new SplitContainer();
			GridMain = new GridContainer();
			cmdHideWorkOrderVariant = new Button();
			splitContainer3 = new SplitContainer();
			GridWorkOrders = new UltraGrid();
			cmdGAEBStatusAllFinish = new Button();
			cmdGAEBCheckBySupervisor = new Button();
			cmdGAEBStatusAll = new Button();
			cmdSwitchGeneralPositions = new Button();
			cmdGAEBCheckByEngineer = new Button();
			pnlBottom.SuspendLayout();
			((ISupportInitialize)splitContainer1).BeginInit();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			((ISupportInitialize)splitContainer2).BeginInit();
			splitContainer2.Panel1.SuspendLayout();
			splitContainer2.Panel2.SuspendLayout();
			splitContainer2.SuspendLayout();
			((ISupportInitialize)splitContainer3).BeginInit();
			splitContainer3.Panel1.SuspendLayout();
			splitContainer3.Panel2.SuspendLayout();
			splitContainer3.SuspendLayout();
			((ISupportInitialize)GridWorkOrders).BeginInit();
			SuspendLayout();
			pnlBottom.Controls.Add(splitContainer1);
			pnlBottom.Dock = DockStyle.Bottom;
			pnlBottom.Location = new Point(0, 266);
			pnlBottom.Name = "pnlBottom";
			pnlBottom.Size = new Size(726, 29);
			pnlBottom.TabIndex = 0;
			pnlBottom.Visible = false;
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.IsSplitterFixed = true;
			splitContainer1.Location = new Point(0, 0);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Panel1.Controls.Add(cboJob);
			splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(2);
			splitContainer1.Panel2.Controls.Add(cboJobVariant);
			splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(2);
			splitContainer1.Size = new Size(726, 29);
			splitContainer1.SplitterDistance = 367;
			splitContainer1.TabIndex = 0;
			splitContainer1.Visible = false;
			cboJob.Dock = DockStyle.Top;
			cboJob.DropDownStyle = ComboBoxStyle.DropDownList;
			cboJob.FormattingEnabled = true;
			cboJob.Location = new Point(2, 2);
			cboJob.Name = "cboJob";
			cboJob.Size = new Size(363, 21);
			cboJob.TabIndex = 1;
			cboJobVariant.Dock = DockStyle.Top;
			cboJobVariant.DropDownStyle = ComboBoxStyle.DropDownList;
			cboJobVariant.FormattingEnabled = true;
			cboJobVariant.Location = new Point(2, 2);
			cboJobVariant.Name = "cboJobVariant";
			cboJobVariant.Size = new Size(351, 21);
			cboJobVariant.TabIndex = 2;
			splitContainer2.Dock = DockStyle.Fill;
			splitContainer2.FixedPanel = FixedPanel.Panel2;
			splitContainer2.Location = new Point(0, 0);
			splitContainer2.Name = "splitContainer2";
			splitContainer2.Panel1.Controls.Add(GridMain);
			splitContainer2.Panel1.Controls.Add(cmdHideWorkOrderVariant);
			splitContainer2.Panel2.Controls.Add(splitContainer3);
			splitContainer2.Size = new Size(726, 266);
			splitContainer2.SplitterDistance = 357;
			splitContainer2.TabIndex = 1;
			GridMain.BlinkingHeadersEnabled = false;
			GridMain.Color = Color.LightGray;
			GridMain.CompiledQuery = null;
			GridMain.ContainerGridMode = TORLATIX.App.ValvaRia.VX.GridContainer.GridMode.SwitchListEdit;
			GridMain.Dock = DockStyle.Fill;
			GridMain.EditOnly = false;
			GridMain.EFObjectType = null;
			GridMain.ListOnly = false;
			GridMain.Location = new Point(0, 0);
			GridMain.ManualEntryEnabled = true;
			GridMain.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			GridMain.Name = "GridMain";
			GridMain.NextGridContainer = null;
			GridMain.ProgViewEditName = "detail_job_position";
			GridMain.ProgViewListName = "grid_job_position";
			GridMain.ReloadDataOnVisibleChanged = false;
			GridMain.SettingNodePartType = false;
			GridMain.Size = new Size(335, 266);
			GridMain.StoredQuery = null;
			GridMain.TabIndex = 5;
			GridMain.UseNewGridDatasource = false;
			GridMain.WizardMode = false;
			cmdHideWorkOrderVariant.Dock = DockStyle.Right;
			cmdHideWorkOrderVariant.Font = new Font("Times New Roman", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
			cmdHideWorkOrderVariant.ForeColor = Color.SteelBlue;
			cmdHideWorkOrderVariant.Location = new Point(335, 0);
			cmdHideWorkOrderVariant.Name = "cmdHideWorkOrderVariant";
			cmdHideWorkOrderVariant.Size = new Size(22, 266);
			cmdHideWorkOrderVariant.TabIndex = 4;
			cmdHideWorkOrderVariant.Text = "►";
			cmdHideWorkOrderVariant.UseVisualStyleBackColor = true;
			cmdHideWorkOrderVariant.Click += cmdHideWorkOrderVariant_Click;
			splitContainer3.Dock = DockStyle.Fill;
			splitContainer3.FixedPanel = FixedPanel.Panel2;
			splitContainer3.IsSplitterFixed = true;
			splitContainer3.Location = new Point(0, 0);
			splitContainer3.Name = "splitContainer3";
			splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			splitContainer3.Panel1.Controls.Add(GridWorkOrders);
			splitContainer3.Panel1.Controls.Add(cmdGAEBCheckByEngineer);
			splitContainer3.Panel1.Controls.Add(cmdGAEBStatusAllFinish);
			splitContainer3.Panel1.Controls.Add(cmdGAEBCheckBySupervisor);
			splitContainer3.Panel2.Controls.Add(cmdGAEBStatusAll);
			splitContainer3.Panel2.Controls.Add(cmdSwitchGeneralPositions);
			splitContainer3.Size = new Size(365, 266);
			splitContainer3.SplitterDistance = 214;
			splitContainer3.SplitterWidth = 2;
			splitContainer3.TabIndex = 2;
			GridWorkOrders.AllowDrop = true;
			GridWorkOrders.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			GridWorkOrders.DisplayLayout.CaptionVisible = DefaultableBoolean.False;
			GridWorkOrders.DisplayLayout.ColumnChooserEnabled = DefaultableBoolean.False;
			GridWorkOrders.DisplayLayout.MaxBandDepth = 1;
			GridWorkOrders.DisplayLayout.Override.AllowAddNew = AllowAddNew.No;
			GridWorkOrders.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			GridWorkOrders.DisplayLayout.Override.AllowColSwapping = AllowColSwapping.NotAllowed;
			GridWorkOrders.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
			GridWorkOrders.DisplayLayout.Override.AllowGroupBy = DefaultableBoolean.False;
			GridWorkOrders.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
			GridWorkOrders.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
			GridWorkOrders.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
			GridWorkOrders.Dock = DockStyle.Fill;
			GridWorkOrders.Location = new Point(0, 0);
			GridWorkOrders.Name = "GridWorkOrders";
			GridWorkOrders.Size = new Size(365, 130);
			GridWorkOrders.TabIndex = 2;
			GridWorkOrders.Text = "ultraGrid1";
			GridWorkOrders.DragDrop += GridWorkOrders_DragDrop;
			GridWorkOrders.DragEnter += GridWorkOrders_DragEnter;
			GridWorkOrders.DragOver += GridWorkOrders_DragOver;
			cmdGAEBStatusAllFinish.Dock = DockStyle.Bottom;
			cmdGAEBStatusAllFinish.Location = new Point(0, 158);
			cmdGAEBStatusAllFinish.Name = "cmdGAEBStatusAllFinish";
			cmdGAEBStatusAllFinish.Size = new Size(365, 28);
			cmdGAEBStatusAllFinish.TabIndex = 3;
			cmdGAEBStatusAllFinish.Text = "GAEB Status all finish";
			cmdGAEBStatusAllFinish.UseVisualStyleBackColor = true;
			cmdGAEBStatusAllFinish.Click += cmdGAEBStatusAllFinish_Click;
			cmdGAEBCheckBySupervisor.Dock = DockStyle.Bottom;
			cmdGAEBCheckBySupervisor.Location = new Point(0, 186);
			cmdGAEBCheckBySupervisor.Name = "cmdGAEBCheckBySupervisor";
			cmdGAEBCheckBySupervisor.Size = new Size(365, 28);
			cmdGAEBCheckBySupervisor.TabIndex = 4;
			cmdGAEBCheckBySupervisor.Text = "Check by Supervisor";
			cmdGAEBCheckBySupervisor.UseVisualStyleBackColor = true;
			cmdGAEBCheckBySupervisor.Click += cmdGAEBCheckBySupervisor_Click;
			cmdGAEBStatusAll.Dock = DockStyle.Bottom;
			cmdGAEBStatusAll.Location = new Point(0, -4);
			cmdGAEBStatusAll.Name = "cmdGAEBStatusAll";
			cmdGAEBStatusAll.Size = new Size(365, 28);
			cmdGAEBStatusAll.TabIndex = 1;
			cmdGAEBStatusAll.Text = "GAEB Status all";
			cmdGAEBStatusAll.UseVisualStyleBackColor = true;
			cmdGAEBStatusAll.Click += cmdGAEBStatusAll_Click;
			cmdSwitchGeneralPositions.Dock = DockStyle.Bottom;
			cmdSwitchGeneralPositions.Location = new Point(0, 24);
			cmdSwitchGeneralPositions.Name = "cmdSwitchGeneralPositions";
			cmdSwitchGeneralPositions.Size = new Size(365, 26);
			cmdSwitchGeneralPositions.TabIndex = 0;
			cmdSwitchGeneralPositions.Text = "Show job general positions";
			cmdSwitchGeneralPositions.UseVisualStyleBackColor = true;
			cmdSwitchGeneralPositions.Click += cmdSwitchGeneralPositions_Click;
			cmdGAEBCheckByEngineer.Dock = DockStyle.Bottom;
			cmdGAEBCheckByEngineer.Location = new Point(0, 130);
			cmdGAEBCheckByEngineer.Name = "cmdGAEBCheckByEngineer";
			cmdGAEBCheckByEngineer.Size = new Size(365, 28);
			cmdGAEBCheckByEngineer.TabIndex = 5;
			cmdGAEBCheckByEngineer.Text = "Approved from Engineer";
			cmdGAEBCheckByEngineer.UseVisualStyleBackColor = true;
			cmdGAEBCheckByEngineer.Click += cmdGAEBCheckByEngineer_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(splitContainer2);
			Controls.Add(pnlBottom);
			Name = "PanelForWorkOrderPositions";
			Size = new Size(726, 295);
			pnlBottom.ResumeLayout(false);
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer1).EndInit();
			splitContainer1.ResumeLayout(false);
			splitContainer2.Panel1.ResumeLayout(false);
			splitContainer2.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer2).EndInit();
			splitContainer2.ResumeLayout(false);
			splitContainer3.Panel1.ResumeLayout(false);
			splitContainer3.Panel2.ResumeLayout(false);
			((ISupportInitialize)splitContainer3).EndInit();
			splitContainer3.ResumeLayout(false);
			((ISupportInitialize)GridWorkOrders).EndInit();
			ResumeLayout(false);
		}
	}
}
