/*
 * Lets a user edit participants held in a global meta project and assign them to the local
 * project's current job, beside the local project's operators, equipment, work groups and work
 * processes. Participant grids are built at run time, one per type code read from the template,
 * and get their rows from the global project. The other four grids are fixed and read the local
 * project. The constructor first synchronises the local and global meta databases, then builds the
 * UI; once shown, a timer loads the data in stages. Closing runs the same synchronisation again
 * and detaches every handler.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.Models.View;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.Core;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using static TORLATIX.App.ValvaRia.VX.Functions;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.Core.DatabaseCommon;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Database.Permissions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using static TORLATIX.Core.Translation;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX
{
	public class GlobalMetaForm : TORLATIX.App.ValvaRia.VX.FormBase
	{
		/// <summary>
		/// Scope name passed to Txt and Msg, so every translated caption and message on this form
		/// is looked up under it.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GlobalMetaForm";
		static ILogger _logger = Logger.Get("GlobalMetaForm", VXComponent.VX_GUI);
		/// <summary>
		/// Drives the staged loading started in Form_Shown; the step field below holds 0, 1 or 2
		/// and selects what the next tick does.
		/// </summary>
		Timer m_TimerInitialLoadingData;
		int m_TimerInitialLoadingData_Step;
		/// <summary>
		/// Meta-database columns that hold operator keys. RemoveDuplicatesOnLocal points them from
		/// duplicate operators to the kept operator before it deletes the duplicates.
		/// </summary>
		static List<KeyValuePair<string, string>> _tableFieldsMetaOPERATOR = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("EQUIPMENT", "EQ_Responsible_REF"),
			new KeyValuePair<string, string>("WORKGROUP", "WG_Operator_REF"),
			new KeyValuePair<string, string>("SINGLEMETHOD", "SM_Operator_REF"),
			new KeyValuePair<string, string>("WGOPX", "WGOPX_Operator_FK")
		};
		/// <summary>
		/// User-database columns that hold operator keys, updated after the duplicates are deleted.
		/// A table can appear more than once, one entry per column (for example SECINSP for both
		/// operator and present person).
		/// </summary>
		static List<KeyValuePair<string, string>> _tableFieldsUserOPERATOR = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("SECINSP", "INS_Operator_REF"),
			new KeyValuePair<string, string>("SECINSP", "INS_Present_REF"),
			new KeyValuePair<string, string>("NODINSP", "INS_Operator_REF"),
			new KeyValuePair<string, string>("NODINSP", "INS_Present_REF"),
			new KeyValuePair<string, string>("JOB", "JOB_Operator_REF"),
			new KeyValuePair<string, string>("JOBPOS", "POS_Operator_REF"),
			new KeyValuePair<string, string>("JOBPOS", "POS_Present_REF"),
			new KeyValuePair<string, string>("JOBINVPOS", "POS_Operator_REF"),
			new KeyValuePair<string, string>("JOBINVPOS", "POS_Present_REF"),
			new KeyValuePair<string, string>("JOBREPPOS", "POS_Operator_REF"),
			new KeyValuePair<string, string>("JOBREPPOS", "POS_Present_REF"),
			new KeyValuePair<string, string>("JOBPOSCOST", "COST_Operator_REF"),
			new KeyValuePair<string, string>("JOBINVCOST", "COST_Operator_REF"),
			new KeyValuePair<string, string>("JOBREPCOST", "COST_Operator_REF"),
			new KeyValuePair<string, string>("SECREP", "REP_Operator_REF"),
			new KeyValuePair<string, string>("NODREP", "REP_Operator_REF")
		};
		/// <summary>
		/// Meta-database columns that hold equipment keys, used the same way as the operator list
		/// when duplicate equipment is merged.
		/// </summary>
		static List<KeyValuePair<string, string>> _tableFieldsMetaEQUIPMENT = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("EQUIPMENT", "EQ_Equipment_REF"),
			new KeyValuePair<string, string>("WORKGROUP", "WG_Equipment_REF"),
			new KeyValuePair<string, string>("SINGLEMETHOD", "SM_Equipment_REF"),
			new KeyValuePair<string, string>("WGEQX", "WGEQX_Equipment_FK")
		};
		/// <summary>
		/// User-database columns that hold equipment or camera keys and are repointed to the kept
		/// equipment record.
		/// </summary>
		static List<KeyValuePair<string, string>> _tableFieldsUserEQUIPMENT = new List<KeyValuePair<string, string>>
		{
			new KeyValuePair<string, string>("SECINSP", "INS_Camera_REF"),
			new KeyValuePair<string, string>("SECINSP", "INS_Equipment_REF"),
			new KeyValuePair<string, string>("NODINSP", "INS_Camera_REF"),
			new KeyValuePair<string, string>("NODINSP", "INS_Equipment_REF"),
			new KeyValuePair<string, string>("SECMES", "MES_Equipment_REF"),
			new KeyValuePair<string, string>("NODMES", "MES_Equipment_REF"),
			new KeyValuePair<string, string>("JOB", "JOB_Camera_REF"),
			new KeyValuePair<string, string>("JOBPOS", "POS_Camera_REF"),
			new KeyValuePair<string, string>("JOBPOS", "POS_Equipment_REF"),
			new KeyValuePair<string, string>("JOBINVPOS", "POS_Camera_REF"),
			new KeyValuePair<string, string>("JOBINVPOS", "POS_Equipment_REF"),
			new KeyValuePair<string, string>("JOBREPPOS", "POS_Camera_REF"),
			new KeyValuePair<string, string>("JOBREPPOS", "POS_Equipment_REF"),
			new KeyValuePair<string, string>("JOBPOSCOST", "COST_Equipment_REF"),
			new KeyValuePair<string, string>("JOBINVCOST", "COST_Equipment_REF"),
			new KeyValuePair<string, string>("JOBREPCOST", "COST_Equipment_REF"),
			new KeyValuePair<string, string>("SECREP", "REP_Equipment_REF"),
			new KeyValuePair<string, string>("NODREP", "REP_Equipment_REF")
		};
		/// <summary>
		/// Fallback English titles for the participant grids, indexed by grid Tag in
		/// InitializeLanguage. Its keys match the codes GetGridKey accepts (APP, ARC, AUT, CAR,
		/// REQ, VEN, CLI, CON, CRV, ENG, LRV, MAN, MUF, OCC, OWN, SUP).
		/// </summary>
		private readonly Dictionary<string, string> m_gridDefaultTexts = new Dictionary<string, string>
		{
			{ "APP", "Applicants" },
			{ "ARC", "Architects" },
			{ "AUT", "Entreprise T.P." },
			{ "CAR", "Caretakers" },
			{ "REQ", "Requestors" },
			{ "VEN", "Vendors" },
			{ "CLI", "Clients" },
			{ "CON", "Contractors" },
			{ "CRV", "Confirmation Receivers" },
			{ "ENG", "Engineers" },
			{ "LRV", "Inspection Log Receivers" },
			{ "MAN", "Site/Manager" },
			{ "MUF", "Manufacturers" },
			{ "OCC", "Occupants" },
			{ "OWN", "Owners" },
			{ "SUP", "Suppliers" }
		};
		/// <summary>
		/// Read by both BeforeRecordDelete handlers; while true, a delete is checked against job
		/// and inspection usage first.
		/// </summary>
		bool m_validateBeforeDelete = true;

		/// <summary>
		/// Every grid the form drives: the dynamic participant grids first, then operator,
		/// equipment, work group and work process. Colouring, activation, loading steps, layout
		/// saving and closing all iterate it.
		/// </summary>
		readonly List<GridContainer> m_GridContainers = new List<GridContainer>();
		readonly WCProject m_globalWCProject;
		readonly MetaDatabase m_globalMeta;
		readonly WCProject m_localWCProject;
		readonly MetaDatabase m_localMeta;
		readonly UserDatabase m_localUser;
		/// <summary>
		/// Job-participant link passed in by the caller; once loading finishes, the participant it
		/// refers to is opened in edit mode.
		/// </summary>
		readonly EF.JOBPX m_EditedParticipant;
		readonly MetaCommonObjectsSynchronizer m_synchronizer;
		/// <summary>
		/// Key of the unbound check column that step 0 of the loading timer appends to participant
		/// grids. ChangeRowColorInGrid fills it and the assignment code reads it.
		/// </summary>
		const string ASSIGNED_COLUMN_KEY = "ASSIGNED";
		/// <summary>
		/// Supplies the objects shown in each grid, selected by data type and participant code.
		/// </summary>
		private GlobalMetaModel _model;

		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinDock.UltraDockManager dockManager;
		private Infragistics.Win.UltraWinDock.AutoHideControl _GlobalMetaFormAutoHideControl;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _GlobalMetaFormUnpinnedTabAreaLeft;
		private System.Windows.Forms.ContextMenuStrip contextMenuGraph;
		private System.Windows.Forms.ToolStripMenuItem cntxMenuGraphNewObs;
		private System.Windows.Forms.ToolStripMenuItem showInformationToolStripMenuItem;
		private GridContainer GridEQUIPMENT;
		private GridContainer GridOPERATOR;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private TORLATIX.Core.UI.ButtonOK cmdClose;
		private TORLATIX.Core.UI.ButtonSaveLayout buttonSaveLayout;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea11;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
		private TORLATIX.Core.UI.ButtonSaveLayout buttonShowHiddenWindows;
		private GridContainer GridWORKORDERGROUP;
		private GridContainer GridWORKORDERPROC;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow9;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow10;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea12;
		private Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4;
		private Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2;

		/// <summary>
		/// Builds the meta synchroniser before anything runs. The databases are synchronised before
		/// Initialize, so the grids are built against data that has already been merged.
		/// </summary>
		public GlobalMetaForm(WCProject globalMetaProject, WCProject localProject, EF.JOBPX participantToEdit = null)
			: base(globalMetaProject)
		{
			m_globalWCProject = globalMetaProject;
			m_localWCProject = localProject;
			m_globalMeta = m_globalWCProject.UserDatabase.MetaDatabase;
			m_localMeta = m_localWCProject.UserDatabase.MetaDatabase;
			m_localUser = m_localWCProject.UserDatabase;
			this.m_EditedParticipant = participantToEdit;
			_model = new GlobalMetaModel(globalMetaProject, localProject);
			m_synchronizer = new MetaCommonObjectsSynchronizer(m_localWCProject, this.m_globalMeta);

			DoInitialSync();
			Initialize(GetParticipantCodes());
		}

		/// <summary>
		/// Finds the grid_participant view's P_Type column in the global template, takes its value
		/// list and returns every key except UKN. Example: items UKN, CLI, OWN give {"CLI","OWN"}.
		/// If the view, the column or its list name is missing, it logs a warning and returns an
		/// empty array, so no participant grid is built.
		/// </summary>
		private string[] GetParticipantCodes()
		{
			var pTypeListColumn = m_globalWCProject.CurrentTemplateSection?.Views.FirstOrDefault(t => t.Name == "grid_participant")?.Columns.FirstOrDefault(t => t.BoundProperty.PropertyName == "P_Type");
			if (pTypeListColumn != null && !String.IsNullOrEmpty(pTypeListColumn.ValueListName))
			{
				TemplateValueList pTypeList = m_globalWCProject.CurrentTemplateSection.ValueLists.FirstOrDefault(t => t.Name == pTypeListColumn.ValueListName);
				return pTypeList?.Items.Where(i => i.Key != "UKN").Select(i => i.Key).ToArray();
			}
			_logger.Warning("Can not get participant codes from template.");
			return new string[] { };
		}

		/// <summary>
		/// Builds one participant grid. Tag stores the participant code that filters its data and
		/// stamps new records, and Name ("Grid" plus the key, e.g. GridOWNER) is used as the
		/// translation key and the layout tag.
		/// </summary>
		private GridContainer CreateGrid(string gridKey, string gridTag)
		{
			return new GridContainer
			{
				BlinkingHeadersEnabled = false,
				Color = Color.LightSteelBlue,
				ContainerGridMode = GridContainer.GridMode.SwitchListEdit,
				EditOnly = false,
				EFObjectType = null,
				ListOnly = false,
				Location = new Point(0, 19),
				ManualEntryEnabled = true,
				Margin = new Padding(2),
				Name = "Grid" + gridKey,
				NextGridContainer = null,
				ProgViewEditName = "detail_participant",
				ProgViewListName = "grid_participant",
				Size = new Size(997, 87),
				TabIndex = 36,
				Tag = gridTag,
				UseNewGridDatasource = false,
				WizardMode = false
			};
		}

		/// <summary>
		/// The CLI pane is created against the top dock area defined in InitializeComponent. Every
		/// other code uses the bottom fill area, and MAN gets a different floating parent than the
		/// remaining codes.
		/// </summary>
		private Infragistics.Win.UltraWinDock.DockableControlPane CreateDockableControlPane(GridContainer grid, string participantCode, string gridKey, string paneText)
		{
			var parentGuid = new Guid(participantCode == "MAN" ? "d31bc0e4-911e-42a4-8c94-00763bf1afa4" : "8997bda1-8155-40f9-94d1-a3a3cd821bae");
			Infragistics.Win.UltraWinDock.DockableControlPane pane = participantCode == "CLI" ? new Infragistics.Win.UltraWinDock.DockableControlPane(Guid.NewGuid(), new Guid("0743b324-5637-4ee6-b582-93eba99354a3"), 0, new Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a"), 1) : new Infragistics.Win.UltraWinDock.DockableControlPane(Guid.NewGuid(), parentGuid, -1, new Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"), 1);

			pane.Control = grid;
			pane.Key = gridKey;
			pane.OriginalControlBounds = new Rectangle(544, 0, 240, 184);
			pane.Size = new Size(125, 62);
			pane.Text = paneText;
			return pane;
		}

		/// <summary>
		/// Wraps a grid in a dock window owned by the form's dock manager so the pane built above
		/// can host it.
		/// </summary>
		private Infragistics.Win.UltraWinDock.DockableWindow CreateDockableWindow(GridContainer grid)
		{
			var dockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow();
			dockableWindow.Location = new Point(0, 0);
			dockableWindow.Owner = dockManager;
			dockableWindow.Size = new Size(997, 106);
			dockableWindow.TabIndex = 50;
			dockableWindow.Controls.Add(grid);
			return dockableWindow;
		}

		/// <summary>
		/// Creates, docks and binds one grid per participant code. Each grid is bound to the global
		/// project with PARTICIPANT as its type and gets the shared grid handlers.
		/// InitializeComponent leaves the dock manager in BeginInit and the form layout suspended,
		/// and this method closes both after all panes are added, so it must run after
		/// InitializeComponent and only once.
		/// </summary>
		private void PlaceAndInitDynamicGrids(string[] participantCodes)
		{
			var dockableWindow = new Infragistics.Win.UltraWinDock.DockableWindow[participantCodes.Length];
			var grids = new GridContainer[participantCodes.Length];
			for (byte i = 0; i < participantCodes.Length; i++)
			{
				var gridKey = GetGridKey(participantCodes[i]);
				var grid = CreateGrid(gridKey, participantCodes[i]);
				Infragistics.Win.UltraWinDock.DockableControlPane pane = CreateDockableControlPane(grid, participantCodes[i], gridKey, gridKey);
				var dockableWindowGrid = CreateDockableWindow(grid);

				dockableWindowGrid.SuspendLayout();
				// Client grids go to the top docking area; every other participant type is tabbed
				// into the bottom fill area.
				if (participantCodes[i] == "CLI")
				{
					windowDockingArea9.Controls.Add(dockableWindowGrid);
					dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { pane });
				}
				else
				{
					windowDockingArea2.Controls.Add(dockableWindowGrid);
					dockAreaPane4.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { pane });
				}

				grid.SetWCProject(m_globalWCProject);
				grid.SetDataSourceType(typeof(PARTICIPANT), "P_PK");
				m_GridContainers.Add(grid);
				GridAddEventHandlers(grid);

				dockableWindow[i] = dockableWindowGrid;
				grids[i] = grid;
			}

			// Each dock window was suspended above; resuming them before EndInit lets the dock
			// manager lay out all new panes at once.
			for (byte i = 0; i < dockableWindow.Length; i++)
			{
				dockableWindow[i].ResumeLayout(false);
			}
			((System.ComponentModel.ISupportInitialize)(dockManager)).EndInit();
			ResumeLayout(false);

			// The list view is shown only after the layout has been resumed.
			for (byte i = 0; i < grids.Length; i++)
			{
				grids[i].ShowList();
			}
		}

		/// <summary>
		/// Maps a participant code to the upper-case pane key, e.g. "CRV" gives
		/// "CONFIRMATIONRECEIVER". A template code outside these 16 throws NotImplementedException
		/// and stops the form from being built.
		/// </summary>
		private string GetGridKey(string tag)
		{
			switch (tag)
			{
				case "APP": return "Applicant".ToUpperInvariant();
				case "ARC": return "Architect".ToUpperInvariant();
				case "AUT": return "Authority".ToUpperInvariant();
				case "CAR": return "Caretaker".ToUpperInvariant();
				case "REQ": return "Requestor".ToUpperInvariant();
				case "VEN": return "Vendor".ToUpperInvariant();
				case "CLI": return "Client".ToUpperInvariant();
				case "CON": return "Contractor".ToUpperInvariant();
				case "CRV": return "ConfirmationReceiver".ToUpperInvariant();
				case "ENG": return "Engineer".ToUpperInvariant();
				case "LRV": return "InspectionLogReceiver".ToUpperInvariant();
				case "MAN": return "Manager".ToUpperInvariant();
				case "MUF": return "Manufacturer".ToUpperInvariant();
				case "OCC": return "Occupant".ToUpperInvariant();
				case "OWN": return "Owner".ToUpperInvariant();
				case "SUP": return "Supplier".ToUpperInvariant();
				default: throw new NotImplementedException("Grid tag " + tag + " is not implemented");
			}
		}

		/// <summary>
		/// Deletes duplicates on each side before records are copied from global to local and then
		/// from local to global. The finally block closes the loading box even when a step throws.
		/// </summary>
		private void DoInitialSync()
		{
			try
			{
				LoadingBoxGateway.Show(WCProject.MainForm, Txt(CLASS_NAME, "SynchronizingLabel", "Synchronizing", new object[0]));
				this.RemoveDuplicatesOnLocal();
				this.RemoveDuplicatesOnGlobal();
				this.AutoSyncGlobalToLocalMeta();
				this.AutoSyncLocalMetaToGlobal();
			}
			finally
			{
				LoadingBoxGateway.Close(false);
			}
		}

		public void HandleParticipantAssignment(GridContainer container)
		{
			CopyParticipantToLocalMetaDb(container);
			// The copy moves the list's participant object into the project's meta database, so
			// the list reads its participants from the global meta database again.
			container.RefreshData();
			// Assignment state is shown only through row colour and the ASSIGNED cell, so every
			// grid is recoloured after the change.
			ChangeRowsColor();
		}

		/// <summary>
		/// Picks the highlight colour by participant code: contractors tomato; client, manager,
		/// engineer, authority and applicant light blue; any other code white. Grids with no Tag
		/// (operators, equipment, work groups, work processes) are skipped.
		/// </summary>
		private void ChangeRowsColor()
		{
			foreach (GridContainer c in this.m_GridContainers)
			{
				if (c.Tag != null)
				{
					switch (c.Tag.ToString())
					{
						case "CON":
							ChangeRowColorInGrid(c, Color.Tomato);
							break;
						case "CLI":
						case "MAN":
						case "ENG":
						case "AUT":
						case "APP":
							ChangeRowColorInGrid(c, Color.LightBlue);
							break;
						default:
							ChangeRowColorInGrid(c, Color.White);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Participant grids are titled by translation key Name, with the dictionary text as the
		/// fallback; the four fixed grids use fixed keys.
		/// </summary>
		void InitializeLanguage()
		{
			foreach (var container in m_GridContainers)
			{
				if (container.Tag != null && container.Tag is string)
				{
					this.SetDockWindowTitle(container, Txt(CLASS_NAME, container.Name, m_gridDefaultTexts[(string)container.Tag]));
				}
			}

			SetDockWindowTitle(GridOPERATOR, Txt(CLASS_NAME, "GridOPERATOR", "Operators"));
			SetDockWindowTitle(GridEQUIPMENT, Txt(CLASS_NAME, "GridEQUIPMENT", "Equipments"));
			SetDockWindowTitle(GridWORKORDERGROUP, Txt(CLASS_NAME, "GridWORKORDERGROUP", "Work Order Groups"));
			SetDockWindowTitle(GridWORKORDERPROC, Txt(CLASS_NAME, "GridWORKORDERPROC", "Work Order Processes"));
		}

		/// <summary>
		/// Order matters: handlers are attached before the grids are created, grids exist before
		/// titles and permissions are applied, and the work-order panes can only be closed once
		/// created. In design mode, only the component tree, icon and title are set up.
		/// </summary>
		void Initialize(string[] participantCodes)
		{
			InitializeComponent();
			if (this.DesignMode == false)
			{
				InstancingForm = this;
				cmdClose.Text = "";
				SetWCProject(m_globalWCProject, "Sec");
				DockManager = dockManager;
				buttonShowHiddenWindows.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("ViewShowHidden");
				InitializeEventHandlers();
				InitializeGrids(participantCodes);
				InitializeLanguage();
				ApplyUserPermissions();
				// The work group and work process panes are closed whenever the main form's
				// work-order command is disabled, whatever the user's permissions.
				if (!Super.TheMainForm.WorkOrderCurrentJob.Enabled)
				{
					dockManager.PaneFromControl(GridWORKORDERGROUP).Close();
					dockManager.PaneFromControl(GridWORKORDERPROC).Close();
				}
				var toolTip = new ToolTip(components);
				toolTip.SetToolTip(buttonSaveLayout, Txt(CLASS_NAME, "SaveLayout", "Save Layout"));
				toolTip.SetToolTip(buttonShowHiddenWindows, Txt(CLASS_NAME, "ShowHiddenWindows", "Show Hidden Windows"));
			}
			Icon = VxIconProvider.GetIcon();
			Text = Txt(CLASS_NAME, "EditParticipantsLabel", "Edit global participants");
			PrepareCatalogHelper();
		}

		/// <summary>
		/// Registers the list and edit grid of each container with its font topic.
		/// </summary>
		private void InitializeControls()
		{
			foreach (var container in m_GridContainers)
			{
				AssignControlToFontTopic(container.GridList, FontTopic.GridList);
				AssignControlToFontTopic(container.GridEdit, FontTopic.GridEdit);
			}
		}

		/// <summary>
		/// Does nothing unless a link with a participant reference was passed in and that
		/// participant exists in the global user database. It opens only the first grid whose Tag
		/// equals the participant's P_Type.
		/// </summary>
		private void SwitchGridContainerToEditModeIfNecessary()
		{
			if (m_EditedParticipant == null || !m_EditedParticipant.JPX_Participant_REF.HasValue)
			{
				return;
			}

			// The key is written into the query text as a GUID literal, e.g. T0.P_PK = GUID '…',
			// and not passed as a parameter.
			var participants = m_globalWCProject.UserDatabase.PARTICIPANTS($"T0.P_PK = GUID '{m_EditedParticipant.JPX_Participant_REF.Value}'");
			var participant = participants.FirstOrDefault();
			if (participant == null)
			{
				return;
			}

			foreach (var participantContainer in m_GridContainers.Where(container => container.Tag != null && container.Tag.ToString().Equals(participant.P_Type)))
			{
				participantContainer.SetCurrentRecord(participant.P_PK, false);
				participantContainer.ShowEdit(participant);
				break;
			}
		}

		/// <summary>
		/// Participant grids use the global project. The four fixed grids use the local project and
		/// are added to the list after them, so RefreshMetaList and the loading timer cover all of
		/// them.
		/// </summary>
		void InitializeGrids(string[] participantCodes)
		{
			m_GridContainers.Clear();
			PlaceAndInitDynamicGrids(participantCodes);

			GridOPERATOR.SetWCProject(m_localWCProject);
			GridOPERATOR.SetDataSourceType(typeof(EF.OPERATOR), "OP_PK");
			// Only operator and equipment deletions get a usage check; work groups and work
			// processes are deleted without one.
			GridOPERATOR.BeforeRecordDelete += GridOperatorOnBeforeRecordDelete;
			GridOPERATOR.ShowList();
			m_GridContainers.Add(GridOPERATOR);

			GridEQUIPMENT.SetWCProject(m_localWCProject);
			GridEQUIPMENT.SetDataSourceType(typeof(EQUIPMENT), "EQ_PK");
			GridEQUIPMENT.BeforeRecordDelete += GridEquipmentOnBeforeRecordDelete;
			GridEQUIPMENT.ShowList();
			m_GridContainers.Add(GridEQUIPMENT);

			GridAddEventHandlers(GridOPERATOR);
			GridAddEventHandlers(GridEQUIPMENT);

			GridWORKORDERGROUP.SetWCProject(m_localWCProject);
			GridWORKORDERGROUP.SetDataSourceType(typeof(WORKGROUP), "WG_PK");
			GridWORKORDERGROUP.ShowList();
			m_GridContainers.Add(GridWORKORDERGROUP);
			GridAddEventHandlers(GridWORKORDERGROUP);

			GridWORKORDERPROC.SetWCProject(m_localWCProject);
			GridWORKORDERPROC.SetDataSourceType(typeof(EF.WORKPROC), "WP_PK");
			GridWORKORDERPROC.ShowList();
			m_GridContainers.Add(GridWORKORDERPROC);
			GridAddEventHandlers(GridWORKORDERPROC);

			InitializeControls();
			DisableGlobalMetaButtons();
		}

		/// <summary>
		/// Passes true only to the CON grid; the grid decides which buttons that flag controls.
		/// </summary>
		private void DisableGlobalMetaButtons()
		{
			foreach (var grid in m_GridContainers)
			{
				var isContractor = grid.Tag != null && grid.Tag.Equals("CON");
				grid.DisableGlobalMetaButtons(isContractor);
			}
		}

		/// <summary>
		/// Cancels the delete when a local job, section inspection or node inspection whose Deleted
		/// field is null refers to the equipment's key. Records marked deleted don't block it.
		/// </summary>
		private void GridEquipmentOnBeforeRecordDelete(object record, out bool cancelDelete)
		{
			cancelDelete = false;
			if (!m_validateBeforeDelete)
			{
				return;
			}
			var equipmentToDelete = (EQUIPMENT)record;

			var equipmentUsedInJob = m_localUser.Entity.JOB.Any(j => j.JOB_Equipment_REF == equipmentToDelete.EQ_PK && j.JOB_Deleted == null);
			var equipmentUsedInSecInsp = m_localUser.Entity.SECINSP.Any(i => i.INS_Equipment_REF == equipmentToDelete.EQ_PK && i.INS_Deleted == null);
			var equipmentUsedInNodInsp = m_localUser.Entity.NODINSP.Any(i => i.INS_Equipment_REF == equipmentToDelete.EQ_PK && i.INS_Deleted == null);

			if (!(equipmentUsedInJob || equipmentUsedInSecInsp || equipmentUsedInNodInsp))
			{
				return;
			}

			cancelDelete = true;
			VXMessageBox.Show(Msg(CLASS_NAME, "CannotDeleteEquipment", "Cannot delete the equipment because it's being used in some of following objects: Jobs, Section Inspections, Lateral Inspections, Node Inspections."),
				TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Same check as for equipment, against the operator reference columns of jobs and both
		/// inspection tables.
		/// </summary>
		private void GridOperatorOnBeforeRecordDelete(object record, out bool cancelDelete)
		{
			cancelDelete = false;
			if (!m_validateBeforeDelete)
			{
				return;
			}
			var operatorToDelete = (EF.OPERATOR)record;

			var operatorUsedInJob = m_localUser.Entity.JOB.Any(j => j.JOB_Operator_REF == operatorToDelete.OP_PK && j.JOB_Deleted == null);
			var operatorUsedInSecInsp = m_localUser.Entity.SECINSP.Any(i => i.INS_Operator_REF == operatorToDelete.OP_PK && i.INS_Deleted == null);
			var operatorUsedInNodInsp = m_localUser.Entity.NODINSP.Any(i => i.INS_Operator_REF == operatorToDelete.OP_PK && i.INS_Deleted == null);

			if (!(operatorUsedInJob || operatorUsedInSecInsp || operatorUsedInNodInsp))
			{
				return;
			}

			cancelDelete = true;
			VXMessageBox.Show(Msg(CLASS_NAME, "CannotDeleteOperator", "Cannot delete the operator because it's being used in some of following objects: Jobs, Section Inspections, Lateral Inspections, Node Inspections."),
				TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Messaging is shared by the whole application, so these subscriptions are removed in
		/// GlobalMetaForm_FormClosing; if they stayed, the closed form would keep getting messages.
		/// </summary>
		private void InitializeEventHandlers()
		{
			Messaging.ExecutionRequested += Messaging_ExecutionRequested;
			Messaging.NewMessage += Messaging_NewMessage;
			this.Shown += Form_Shown;
			this.Activated += GlobalMetaForm_Activated;
			this.FormClosing += GlobalMetaForm_FormClosing;
		}

		/// <summary>
		/// args[0] is the object concerned; its runtime type selects which grids refresh, so a new
		/// PARTICIPANT refreshes all participant grids and no others.
		/// </summary>
		void Messaging_NewMessage(object sender, Messages message, params object[] args)
		{
			switch (message)
			{
				case Messages.VX_NEW_OBJECT_CREATED:
					ApplyDefaultValues(args);
					RefreshMetaList(args[0].GetType());
					break;
				case Messages.VX_REFRESH_ALL:
				case Messages.VX_OBJECT_COPIED:
					RefreshMetaList(args[0].GetType());
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Any other object type is ignored; a new participant starts with empty name and
		/// responsible fields.
		/// </summary>
		private static void ApplyDefaultValues(object[] args)
		{
			var participant = args[0] as PARTICIPANT;
			if (participant == null) return;
			participant.P_Name1 = "";
			participant.P_Responsible = "";
		}

		/// <summary>
		/// Approves every execution request while this form is open.
		/// </summary>
		bool Messaging_ExecutionRequested(object sender, ExecutionTopic topic)
		{
			return true;
		}

		/// <summary>
		/// Each activation clears every grid's cached values and moves focus to the client grid, if
		/// one exists.
		/// </summary>
		void GlobalMetaForm_Activated(object sender, EventArgs e)
		{
			foreach (GridContainer c in this.m_GridContainers)
			{
				c.ResetCachedValues();
				if (!String.IsNullOrEmpty((c.Tag ?? "").ToString()) && (c.Tag ?? "").ToString() == "CLI")
				{
					c.Focus();
				}
			}
		}

		private void GridAddEventHandlers(GridContainer grid)
		{
			grid.RequestRefreshData += Grid_RequestRefreshData;
			grid.FunctionCall += Grid_FunctionCall;
			grid.SwitchToEditWithSender += Grid_SwitchToEdit;
			grid.ClickCell += Grid_ClickCell;
		}

		private void GridRemoveEventHandlers(GridContainer grid)
		{
			grid.RequestRefreshData -= Grid_RequestRefreshData;
			grid.FunctionCall -= Grid_FunctionCall;
			grid.SwitchToEditWithSender -= Grid_SwitchToEdit;
			grid.ClickCell -= Grid_ClickCell;
		}

		/// <summary>
		/// Only clicks on the ASSIGNED column change assignment; the loading box stays up while the
		/// databases are updated.
		/// </summary>
		private void Grid_ClickCell(GridContainer container, ClickCellEventArgs e)
		{
			if (e.Cell.Column.Key == ASSIGNED_COLUMN_KEY)
			{
				LoadingBoxGateway.Show(this, Msg(CLASS_NAME, "LoadingBoxChangingAssignment", "Changing assignment..."));
				HandleParticipantAssignment(container);
				LoadingBoxGateway.Close(false);
			}
		}

		/// <summary>
		/// Stamps the grid's participant code on the record, so a participant created or edited in
		/// the OWN grid is stored as OWN. The switch is never cancelled.
		/// </summary>
		private void Grid_SwitchToEdit(GridContainer container, object record, out bool cancelBeforeRecordChange)
		{
			if (record is PARTICIPANT)
			{
				var participant = (PARTICIPANT)record;
				var participantType = container.Tag.ToString();
				participant.P_Type = participantType;
			}

			cancelBeforeRecordChange = false;
		}

		/// <summary>
		/// Sends grid toolbar functions to their handlers; a copy only refreshes the participant
		/// grids, and the paste target type is the sender's Tag.
		/// </summary>
		private void Grid_FunctionCall(object sender, FunctionCallEventArgs e)
		{
			var container = sender as GridContainer;
			if (e.Function == null || container == null) return;

			switch ((NamedGeneralFunctions)e.Function.GeneralId)
			{
				case NamedGeneralFunctions.DataObjectSave:
					FunctionCallObjectSave(e, container);
					break;
				case NamedGeneralFunctions.DataObjectCopy:
					RefreshMetaList(typeof(EF.PARTICIPANT));
					break;
				case NamedGeneralFunctions.DataObjectPaste:
					FunctionCallObjectPaste((ClipboardLikeObject)e.Record, (String)container.Tag);
					break;
				case NamedGeneralFunctions.DataObjectDelete:
					FunctionCallObjectDelete(e, container);
					break;
				case NamedGeneralFunctions.DataObjectCancel:
					FunctionCallObjectCancel(e, container);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Only a new participant that is cancelled is removed from the global meta database; the
		/// rollback runs only when the commit state is not executed.
		/// </summary>
		private void FunctionCallObjectCancel(FunctionCallEventArgs e, GridContainer container)
		{
			if (e.Record is PARTICIPANT && e.IsNewRecord)
			{
				m_globalMeta.Delete(m_globalMeta.NewParticipant((EF.PARTICIPANT)e.Record), 2, ((EF.PARTICIPANT)e.Record).P_PK);
				m_globalMeta.Commit();
				if (!m_globalMeta.CurrentState.Executed)
				{
					m_globalMeta.Rollback(null);
				}
			}
		}

		/// <summary>
		/// Copies every P_ property from the clipboard participant, read through its source
		/// project's database, onto a new global participant. P_PK is skipped so the copy keeps its
		/// new key, and P_Type is set to the target grid's code. Example: pasting an ARC
		/// participant into the OWN grid creates an OWN participant with the same name fields.
		/// </summary>
		private void FunctionCallObjectPaste(ClipboardLikeObject item, string participantType)
		{
			if (item == null || item.ContentType == null) return;

			if (item.ContentType == typeof(EF.PARTICIPANT))
			{
				var original = ((WCProject)item.References[typeof(WCProject)]).UserDatabase.Cast((EF.PARTICIPANT)item.Content);
				var cloned = m_globalWCProject.UserDatabase.Cast((EF.PARTICIPANT)m_globalWCProject.NewObject(typeof(EF.PARTICIPANT)));
				foreach (var prop in typeof(EF.PARTICIPANT).GetProperties().Where(prop => prop.Name.StartsWith("P_")))
				{
					if (prop.Name == "P_PK")
						continue;
					if (prop.Name == "P_Type")
					{
						prop.SetValue(cloned.Data, participantType, null);
					}
					else
					{
						prop.SetValue(cloned.Data, prop.GetValue(original.Data, null), null);
					}
				}
				m_globalWCProject.UserDatabase.Commit();

				// The broadcast comes back through Messaging_NewMessage as VX_OBJECT_COPIED and
				// refreshes the participant grids.
				Messaging.SpreadMessage(this, Messages.VX_OBJECT_COPIED, cloned.Data, typeof(EF.PARTICIPANT));
			}
		}

		/// <summary>
		/// A participant is copied to the local meta database only when its active row is ticked as
		/// assigned; unassigned edits stay in the global database. The other types pass the two
		/// meta databases in the opposite order to the participant case.
		/// </summary>
		private void FunctionCallObjectSave(FunctionCallEventArgs e, GridContainer container)
		{
			if (container.CurrentDataType == typeof(EF.PARTICIPANT) && IsAssignedCellChecked(container.GridList.ActiveRow))
			{
				SynchronizeObject(container.CurrentObject as EF.PARTICIPANT);
			}
			else if (e.Record is EF.EQUIPMENT)
			{
				MetaSynchronizer.SynchronizeSingleRecord<Equipment>((EF.EQUIPMENT)e.Record, Equipment.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
			else if (e.Record is EF.OPERATOR)
			{
				MetaSynchronizer.SynchronizeSingleRecord<_Operator>((EF.OPERATOR)e.Record, _Operator.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
			else if (e.Record is EF.WORKGROUP)
			{
				MetaSynchronizer.SynchronizeSingleRecord<WorkGroup>((EF.WORKGROUP)e.Record, WorkGroup.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
			else if (e.Record is EF.WORKPROC)
			{
				MetaSynchronizer.SynchronizeSingleRecord<WorkProcess>((EF.WORKPROC)e.Record, WorkProcess.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
			else if (e.Record is EF.WGOPX)
			{
				MetaSynchronizer.SynchronizeSingleRecord<GOpX>((EF.WGOPX)e.Record, GOpX.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
			else if (e.Record is EF.WGEQX)
			{
				MetaSynchronizer.SynchronizeSingleRecord<GEqX>((EF.WGEQX)e.Record, GEqX.TABLE_PREFIX, m_localMeta, m_globalMeta);
			}
		}

		/// <summary>
		/// Mirrors a delete of equipment, operators, work groups and work processes into the global
		/// meta database, rolls back when the commit was not executed, then commits the local meta
		/// database.
		/// </summary>
		private void FunctionCallObjectDelete(FunctionCallEventArgs e, GridContainer container)
		{
			if (e.Record is EF.EQUIPMENT)
			{
				m_globalMeta.Delete(m_globalMeta.NewEquipment((EF.EQUIPMENT)e.Record), 1);
				m_globalMeta.Commit();
				if (!m_globalMeta.CurrentState.Executed)
				{
					m_globalMeta.Rollback(null);
				}
				m_localMeta.Commit();
			}
			else if (e.Record is EF.OPERATOR)
			{
				m_globalMeta.Delete(m_globalMeta.NewOperator((EF.OPERATOR)e.Record), 1);
				m_globalMeta.Commit();
				if (!m_globalMeta.CurrentState.Executed)
				{
					m_globalMeta.Rollback(null);
				}
				m_localMeta.Commit();
			}
			else if (e.Record is EF.WORKGROUP)
			{
				m_globalMeta.Delete(m_globalMeta.NewWorkGroup((EF.WORKGROUP)e.Record), 1);
				m_globalMeta.Commit();
				if (!m_globalMeta.CurrentState.Executed)
				{
					m_globalMeta.Rollback(null);
				}
				m_localMeta.Commit();
			}
			else if (e.Record is EF.WORKPROC)
			{
				m_globalMeta.Delete(m_globalMeta.NewWorkProc((EF.WORKPROC)e.Record), 1);
				m_globalMeta.Commit();
				if (!m_globalMeta.CurrentState.Executed)
				{
					m_globalMeta.Rollback(null);
				}
				m_localMeta.Commit();
			}
		}

		/// <summary>
		/// Returns false when there is no active row; otherwise casts the ASSIGNED cell to bool, so
		/// it relies on ChangeRowColorInGrid having filled that cell.
		/// </summary>
		private static bool IsAssignedCellChecked(UltraGridRow activeRow)
		{
			return activeRow != null && (bool)activeRow.Cells[ASSIGNED_COLUMN_KEY].Value;
		}

		/// <summary>
		/// Refresh paints the form before the slow loading; the 5 ms timer then runs the load steps
		/// one tick at a time.
		/// </summary>
		private void Form_Shown(object sender, EventArgs e)
		{
			Refresh();

			m_TimerInitialLoadingData = new Timer();
			m_TimerInitialLoadingData.Enabled = false;
			m_TimerInitialLoadingData.Interval = 5;
			m_TimerInitialLoadingData.Tick += TimerInitialLoadingData_Tick;

			m_TimerInitialLoadingData_Step = 0;
			m_TimerInitialLoadingData.Enabled = true;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Data is chosen from the container's own data type and Tag; grids without a Tag pass an
		/// empty code.
		/// </summary>
		private EntityObject[] Grid_RequestRefreshData(GridContainer gridContainer, Type type)
		{
			return _model.GetObjects(gridContainer.CurrentDataType, gridContainer.Tag?.ToString() ?? string.Empty);
		}

		/// <summary>
		/// The timer is disabled on entry so a long step cannot be re-entered, and each step
		/// re-enables it to schedule the next.
		/// </summary>
		void TimerInitialLoadingData_Tick(object sender, EventArgs e)
		{
			m_TimerInitialLoadingData.Enabled = false;

			if (m_TimerInitialLoadingData_Step == 0) // Change Template
			{
				m_TimerInitialLoadingData_Step = 1;

				CurrentTemplate = m_globalWCProject.CurrentTemplateSection;

				foreach (var container in m_GridContainers)
				{
					container.ChangeTemplate(CurrentTemplate, true);

					if (container.CurrentDataType == typeof(PARTICIPANT))
					{
						// Appended after the template columns, read-only, so it only changes
						// through a ChangeRowColorInGrid pass.
						var col = container.GridList.DisplayLayout.Bands[0].Columns.Insert(container.GridList.DisplayLayout.Bands[0].Columns.Count, ASSIGNED_COLUMN_KEY);
						col.Header.Caption = Txt(CLASS_NAME, "AssignedColumnCaption", "Assigned");
						col.DataType = typeof(bool);
						col.CellActivation = Activation.NoEdit;
					}
				}

				UpdateWindowText();

				m_TimerInitialLoadingData.Enabled = true;
			}
			else if (m_TimerInitialLoadingData_Step == 1)
			{
				m_TimerInitialLoadingData_Step = 2;

				RefreshMetaList(null);

				m_TimerInitialLoadingData.Enabled = true;
			}
			else if (m_TimerInitialLoadingData_Step == 2)
			{
				// Step 2 repeats until no grid is still loading; only then is the edit participant
				// opened and the timer disposed.
				SetProfile();
				LayoutProfile.ApplyLayoutToGrids(this, m_GridContainers.Select(f =>
				{
					// The grid name is set as Tag so the layout profile can match each saved
					// layout to its grid.
					f.GridList.Tag = f.Name;
					return f.GridList;
				}).ToList(), m_GridContainers.Select(f =>
				{
					f.GridEdit.Tag = f.Name;
					return f.GridEdit;
				}).ToList(), CommonTemplateExtensions.Id(CurrentTemplate));

				if (m_GridContainers.All(cont => !cont.IsLoadingData))
				{
					SwitchGridContainerToEditModeIfNecessary();

					m_TimerInitialLoadingData.Tick -= TimerInitialLoadingData_Tick;
					m_TimerInitialLoadingData.Dispose();
					m_TimerInitialLoadingData = null;
				}
				else
				m_TimerInitialLoadingData.Enabled = true;
			}
		}

		/// <summary>
		/// A null type refreshes every grid, otherwise only grids bound to that type; colours are
		/// then reapplied to all participant grids.
		/// </summary>
		void RefreshMetaList(Type type)
		{
			var gridContainers = type != null ? m_GridContainers.Where(g => g.CurrentDataType == type) : m_GridContainers;

			foreach (var g in gridContainers)
			{
				var dataSource = _model.GetObjects(g.CurrentDataType, g.Tag?.ToString() ?? string.Empty);
				g.SetDataSource(dataSource);
				g.ShowList();
			}
			ChangeRowsColor();
		}

		/// <summary>
		/// If any grid is editing and the user answers No, closing is cancelled; otherwise the
		/// edits are discarded. The second synchronisation then carries over this session's changes
		/// before the handlers and grids are released.
		/// </summary>
		void GlobalMetaForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_GridContainers.Any(i => i.IsInEditMode))
			{
				if (VXMessageBox.Show(
					Msg(CLASS_NAME, "CancelChangesPopup", 
						"Are you sure you want to leave?\n\r\n\rYou are in the process of editing / creating a record and all unsaved changes will be lost."),
					Msg(CLASS_NAME, "CancelChangesPopupCaption", "Are you sure?"), 
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				m_GridContainers.ForEach(i => i.ExecuteCancel(true, false));
			}

			DoInitialSync();

			if (m_TimerInitialLoadingData != null)
			{
				m_TimerInitialLoadingData.Tick -= TimerInitialLoadingData_Tick;
				m_TimerInitialLoadingData.Enabled = false;
			}

			Messaging.ExecutionRequested -= Messaging_ExecutionRequested;
			Messaging.NewMessage -= Messaging_NewMessage;

			GridOPERATOR.BeforeRecordDelete -= GridOperatorOnBeforeRecordDelete;
			GridEQUIPMENT.BeforeRecordDelete -= GridEquipmentOnBeforeRecordDelete;

			if (m_GridContainers != null)
			{
				foreach (GridContainer c in m_GridContainers)
				{
					GridRemoveEventHandlers(c);
					c.Dispose();
				}
				m_GridContainers.Clear();
			}

			Messaging.ExecutionRequested -= Messaging_ExecutionRequested;
			Messaging.NewMessage -= Messaging_NewMessage;

			this.Shown -= Form_Shown;
			this.Activated -= GlobalMetaForm_Activated;
			this.FormClosing -= GlobalMetaForm_FormClosing;

			// Makes the local project current again and resets its default project participants
			// with no job given.
			if (m_localWCProject != null)
			{
				m_localWCProject.SetCurrent();
				var projectModel = m_localWCProject.ProjectModel as ProjectModel;
				projectModel?.SetDefaultProjectParticipants((JOB)null);
			}
		}


		/// <summary>
		/// Keeps at most one job-participant link per type for the local project's selected or
		/// default job. With no link and a non-empty participant key, it creates one. With a link
		/// and an empty key, it marks the link deleted. Otherwise it rewrites the link's type and
		/// participant.
		/// </summary>
		private void SaveSelectedParticipant(PARTICIPANT selectedParticipant, string participantType)
		{
			EF.JOB currentJob = m_localWCProject.GetSelectedOrDefaultJob();
			m_localWCProject.UserDatabase.ExecuteAction(context =>
			{
				var participant = context.JOBPX.FirstOrDefault(jobPx => jobPx.JPX_Type == participantType && jobPx.JPX_Job_FK == currentJob.JOB_PK);
				if (participant == null && selectedParticipant.P_PK != Guid.Empty)
				{
					participant = m_localWCProject.ObjectCreator.NewJobPx(currentJob, selectedParticipant, participantType);
					context.JOBPX.AddObject(participant);
				}
				else if (participant != null && selectedParticipant.P_PK == Guid.Empty)
				{
					m_localWCProject.SafeMarkDeleted(participant);
				}
				else
				{
					participant.JPX_Type = participantType;
					participant.JPX_Participant_REF = selectedParticipant.P_PK;
				}
				context.SaveChanges(false);
			});

		}

		void RemoveDuplicatesOnGlobal()
		{
			m_synchronizer.RemoveDuplicatesOnGlobal();
		}

		/// <summary>
		/// Merges local operators, then local equipment, that share a non-empty key and are not
		/// marked deleted. Example: key K on keys A, B, C keeps A, builds "'B','C'", points every
		/// listed reference column from B or C to A, deletes B and C from the meta table, then
		/// repoints the user-database columns.
		/// </summary>
		void RemoveDuplicatesOnLocal()
		{
			var duplicatesOnLocalOperators = m_localMeta.Entity.OPERATOR.Where(t => t.OP_Deleted == null && t.OP_Key != null && t.OP_Key != "").Select(t => new { OP_Key = t.OP_Key, OP_PK = t.OP_PK });
			// ToArray brings the rows into memory, so grouping runs there. Which key is kept
			// depends on the order the query returns, since no ordering is given.
			var grpDuplicatesOnLocalOperators = duplicatesOnLocalOperators.ToArray().GroupBy(t => t.OP_Key);

			foreach (var dups in grpDuplicatesOnLocalOperators)
			{
				var validOP_PKs = dups.Select(t => t.OP_PK.ToString()).ToArray();
				if (validOP_PKs.Length > 1)
				{
					var validOP_PK = validOP_PKs[0];
					// Join starts at index 1, so only the keys after the kept one go into the IN
					// list.
					var qtoReplace = "'" + String.Join("','", validOP_PKs, 1, validOP_PKs.Length - 1) + "'";
					// REPLACE
					String sql;
					//	Meta database:			EQUIPMENT,WORKGROUP,SINGLEMETHOD,WGOPX
					foreach (var tableField in _tableFieldsMetaOPERATOR)
					{
						sql = String.Format("UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})", tableField.Key, tableField.Value, validOP_PK, qtoReplace);
						m_localMeta.Entity.ExecuteStoreCommand(sql);
					}
					// DELETE
					sql = String.Format("DELETE FROM OPERATOR WHERE OP_PK IN ({0})", qtoReplace);
					m_localMeta.Entity.ExecuteStoreCommand(sql);
					// REPLACE
					foreach (var tableField in _tableFieldsUserOPERATOR)
					{
						sql = String.Format("UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})", tableField.Key, tableField.Value, validOP_PK, qtoReplace);
						m_localUser.Entity.ExecuteStoreCommand(sql);
					}
				}
			}
			// Same merge as for operators, using the equipment column lists and the EQUIPMENT
			// table.
			var duplicatesOnLocalEquipments = m_localMeta.Entity.EQUIPMENT.Where(t => t.EQ_Deleted == null && t.EQ_Key != null && t.EQ_Key != "").Select(t => new { EQ_Key = t.EQ_Key, EQ_PK = t.EQ_PK });
			var grpDuplicatesOnLocalEquipments = duplicatesOnLocalEquipments.ToArray().GroupBy(t => t.EQ_Key);

			foreach (var dups in grpDuplicatesOnLocalEquipments)
			{
				var validEQ_PKs = dups.Select(t => t.EQ_PK.ToString()).ToArray();
				if (validEQ_PKs.Length > 1)
				{
					var validEQ_PK = validEQ_PKs[0];
					var qtoReplace = "'" + String.Join("','", validEQ_PKs, 1, validEQ_PKs.Length - 1) + "'";
					// REPLACE
					String sql;
					//	Meta database:			EQUIPMENT,WORKGROUP,SINGLEMETHOD,WGEQX
					foreach (var tableField in _tableFieldsMetaEQUIPMENT)
					{
						sql = String.Format("UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})", tableField.Key, tableField.Value, validEQ_PK, qtoReplace);
						m_localMeta.Entity.ExecuteStoreCommand(sql);
					}
					// DELETE
					sql = String.Format("DELETE FROM EQUIPMENT WHERE EQ_PK IN ({0})", qtoReplace);
					m_localMeta.Entity.ExecuteStoreCommand(sql);
					// REPLACE
					foreach (var tableField in _tableFieldsUserEQUIPMENT)
					{
						sql = String.Format("UPDATE {0} SET {1} = '{2}' WHERE NOT {1} IS NULL AND {1} IN ({3})", tableField.Key, tableField.Value, validEQ_PK, qtoReplace);
						m_localUser.Entity.ExecuteStoreCommand(sql);
					}
				}
			}
		}

		private void AutoSyncGlobalToLocalMeta()
		{
			m_synchronizer.AutoSyncGlobalToLocalMeta();
		}

		private void AutoSyncLocalMetaToGlobal()
		{
			m_synchronizer.AutoSyncLocalMetaToGlobal();
		}

		private void buttonShowHiddenWindows_Click(object sender, EventArgs e)
		{
			Super.DockmanagerShowHiddenWindows(this);
		}

		private void buttonSaveLayout_Click(object sender, EventArgs e)
		{
			// Saves the dock layout and all grid layouts under the current profile.
			Super.SaveDockManagerSettings(this, Super.CurrentProfile, dockManager, m_GridContainers);
		}

		/// <summary>
		/// The ASSIGNED value is read before the change, so a click toggles it. When unticked, the
		/// participant is undeleted, copied to the local meta database with its logo, and linked to
		/// the job under its type. When ticked, it is unassigned. The local user database is then
		/// committed and the project form's participant links reloaded.
		/// </summary>
		private void CopyParticipantToLocalMetaDb(GridContainer container)
		{
			var currentObj = container.CurrentObject as PARTICIPANT;
			if (currentObj == null) return;

			var job = m_localWCProject.GetSelectedOrDefaultJob();

			bool isAssigned = (bool)container.GridList.ActiveRow.Cells[ASSIGNED_COLUMN_KEY].Value;

			if (isAssigned == false)
			{
				currentObj.P_Deleted = null;
				SynchronizeObject(currentObj);
				SaveSelectedParticipant(currentObj, currentObj.P_Type);
			}
			else
			{
				UnAssignParticipant(currentObj, job);
			}

			m_localWCProject.UserDatabase.Commit();
			((ProjectForm)m_localWCProject.ProjectForm)?.RefreshJOBPX();
		}

		/// <summary>
		/// Copies the participant between the meta databases, then copies its logo file from the
		/// local project's logo folder.
		/// </summary>
		private void SynchronizeObject(EF.PARTICIPANT currentObj)
		{
			MetaSynchronizer.SynchronizeSingleRecord<Participant>(currentObj, "P_", m_globalMeta, m_localMeta);

			// Copy local logo to global
			new ParticipantLogo(m_globalMeta).CopyLocalSingleParticipantLogoToMiscLogoFolder(currentObj, m_localWCProject.Directory.MiscLogoPath);
		}

		/// <summary>
		/// Removes the current job's link to the participant. The local meta participant is deleted
		/// only when the link query then counts exactly one link.
		/// </summary>
		void UnAssignParticipant(EF.PARTICIPANT currentObj, EF.JOB currentJob)
		{
			var relatedJobPxs = m_localUser.Entity.JOBPX.Where(j => j.JPX_Participant_REF == currentObj.P_PK);
			var currentJobPx = relatedJobPxs.FirstOrDefault(j => j.JPX_Job_FK == currentJob.JOB_PK);
			
			if (currentJobPx != null)
				m_localUser.Delete(currentJobPx, 1);

			var currentPx = m_localMeta.Entity.PARTICIPANT.FirstOrDefault(p => p.P_PK == currentObj.P_PK);
			if (currentPx != null && relatedJobPxs.Count() == 1)
				m_localMeta.Delete(currentPx, 1);
		}

		/// <summary>
		/// Gets the link of this grid's type for the selected job. Rows whose participant key
		/// matches it get the colour and a ticked ASSIGNED cell. All others turn white and
		/// unticked, and in viewer mode they are hidden, so only the assigned participant shows.
		/// </summary>
		private void ChangeRowColorInGrid(GridContainer container, Color color)
		{
			string type = container.Tag.ToString();
			EF.JOB job = m_localWCProject.GetSelectedOrDefaultJob();
			EF.JOBPX participant = m_localUser.ExecuteFunc(context => context.JOBPX.FirstOrDefault(j => j.JPX_Type == type && j.JPX_Job_FK == job.JOB_PK));

			foreach (UltraGridRow row in container.GridList.Rows)
			{
				Guid? participantId = null;
				var participantFromGrid = row.Tag as PARTICIPANT;
				if (participantFromGrid != null)
				{
					participantId = participantFromGrid.P_PK;
				}
				if (participant == null || !participantId.HasValue || participant.JPX_Participant_REF.ToString() != participantId.ToString())
				{
					row.CellAppearance.BackColor = Color.White;
					row.Cells[ASSIGNED_COLUMN_KEY].Value = false;
					if (Super.ViewerMode)
					{
						row.Hidden = true;
					}
				}
				else
				{
					row.CellAppearance.BackColor = color;
					row.Cells[ASSIGNED_COLUMN_KEY].Value = true;
				}
			}
		}

		/// <summary>
		/// Hides the work process and work group panes when the current user lacks the matching
		/// permission.
		/// </summary>
		private void ApplyUserPermissions()
		{
			this.SetDockWindowVisibility(this.GridWORKORDERPROC, TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanSeeWorkOrderProcess));
			this.SetDockWindowVisibility(this.GridWORKORDERGROUP, TORLATIXCommon.Application.CurrentUser.HasRequiredPermission(PermissionType.CanSeeWorkOrderGroup));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The model is dropped here, so grid refreshes must not run after disposal.
			_model = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the fixed layout: operators and equipment docked right (equipment tabbed with
		/// work groups and processes), the button panel docked bottom, and empty top and bottom
		/// areas that PlaceAndInitDynamicGrids fills. dockAreaPane2 and dockAreaPane4 are kept as
		/// fields so panes can be added there later.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalMetaForm));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c889d4e8-df35-4bb5-b6fd-83f3b8bfb28f"), new System.Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd"), 0, new System.Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"), 2);
			Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("556485a9-f638-473e-bc16-94bae345dd7b"), new System.Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"), -1, new System.Guid("b7555b9e-5cd7-4bf9-9baf-c5739e708a5d"), -1);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c8ffbc2d-ace8-4ded-a589-459520b90189"), new System.Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713"), -1, new System.Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 1);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("82d7a2a2-5eae-4c28-9b0a-326fc8df07de"), new System.Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09"), -1, new System.Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 0);
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("246ee995-6c09-4a9d-a909-75c656395cb6"), new System.Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"), -1, new System.Guid("556485a9-f638-473e-bc16-94bae345dd7b"), 0);
			this.dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedTop, new System.Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("018620b4-9330-4bc1-94a7-b3a6e89714fa"), new System.Guid("bfa98298-a030-4171-989b-41d8af88354f"), 0, new System.Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8"), 0);
			this.dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedBottom, new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("bfa98298-a030-4171-989b-41d8af88354f"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("0743b324-5637-4ee6-b582-93eba99354a3"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("8997bda1-8155-40f9-94d1-a3a3cd821bae"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09"));
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane11 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec"));
			this.GridOPERATOR = new GridContainer();
			this.GridEQUIPMENT = new GridContainer();
			this.GridWORKORDERGROUP = new GridContainer();
			this.GridWORKORDERPROC = new GridContainer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonShowHiddenWindows = new TORLATIX.Core.UI.ButtonSaveLayout();
			this.buttonSaveLayout = new TORLATIX.Core.UI.ButtonSaveLayout();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cmdClose = new TORLATIX.Core.UI.ButtonOK();
			this.dockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._GlobalMetaFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._GlobalMetaFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._GlobalMetaFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._GlobalMetaFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._GlobalMetaFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.contextMenuGraph = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cntxMenuGraphNewObs = new System.Windows.Forms.ToolStripMenuItem();
			this.showInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.windowDockingArea11 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow9 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.dockableWindow10 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.windowDockingArea12 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
			this.contextMenuGraph.SuspendLayout();
			this.windowDockingArea11.SuspendLayout();
			this.dockableWindow1.SuspendLayout();
			this.dockableWindow2.SuspendLayout();
			this.dockableWindow9.SuspendLayout();
			this.dockableWindow10.SuspendLayout();
			this.windowDockingArea9.SuspendLayout();
			this.windowDockingArea8.SuspendLayout();
			this.dockableWindow4.SuspendLayout();
			this.windowDockingArea2.SuspendLayout();
			this.SuspendLayout();
			// 
			// GridOPERATOR
			// 
			this.GridOPERATOR.BlinkingHeadersEnabled = false;
			this.GridOPERATOR.Color = System.Drawing.Color.FromArgb(255, 208, 208);
			this.GridOPERATOR.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
			this.GridOPERATOR.EditOnly = false;
			this.GridOPERATOR.EFObjectType = null;
			this.GridOPERATOR.ListOnly = false;
			this.GridOPERATOR.Location = new System.Drawing.Point(0, 19);
			this.GridOPERATOR.ManualEntryEnabled = true;
			this.GridOPERATOR.Margin = new System.Windows.Forms.Padding(2);
			this.GridOPERATOR.Name = "GridOPERATOR";
			this.GridOPERATOR.NextGridContainer = null;
			this.GridOPERATOR.ProgViewEditName = "detail_operator";
			this.GridOPERATOR.ProgViewListName = "grid_operator";
			this.GridOPERATOR.Size = new System.Drawing.Size(388, 328);
			this.GridOPERATOR.TabIndex = 36;
			this.GridOPERATOR.UseNewGridDatasource = false;
			this.GridOPERATOR.WizardMode = false;
			// 
			// GridEQUIPMENT
			// 
			this.GridEQUIPMENT.BlinkingHeadersEnabled = false;
			this.GridEQUIPMENT.Color = System.Drawing.Color.LightGray;
			this.GridEQUIPMENT.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
			this.GridEQUIPMENT.EditOnly = false;
			this.GridEQUIPMENT.EFObjectType = null;
			this.GridEQUIPMENT.ListOnly = false;
			this.GridEQUIPMENT.Location = new System.Drawing.Point(0, 19);
			this.GridEQUIPMENT.ManualEntryEnabled = true;
			this.GridEQUIPMENT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GridEQUIPMENT.Name = "GridEQUIPMENT";
			this.GridEQUIPMENT.NextGridContainer = null;
			this.GridEQUIPMENT.ProgViewEditName = "detail_equipment";
			this.GridEQUIPMENT.ProgViewListName = "grid_equipment";
			this.GridEQUIPMENT.Size = new System.Drawing.Size(388, 335);
			this.GridEQUIPMENT.TabIndex = 38;
			this.GridEQUIPMENT.UseNewGridDatasource = false;
			this.GridEQUIPMENT.WizardMode = false;
			// 
			// GridWORKORDERGROUP
			// 
			this.GridWORKORDERGROUP.BlinkingHeadersEnabled = false;
			this.GridWORKORDERGROUP.Color = System.Drawing.Color.LightGray;
			this.GridWORKORDERGROUP.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
			this.GridWORKORDERGROUP.EditOnly = false;
			this.GridWORKORDERGROUP.EFObjectType = null;
			this.GridWORKORDERGROUP.ListOnly = false;
			this.GridWORKORDERGROUP.Location = new System.Drawing.Point(0, 19);
			this.GridWORKORDERGROUP.ManualEntryEnabled = true;
			this.GridWORKORDERGROUP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GridWORKORDERGROUP.Name = "GridWORKORDERGROUP";
			this.GridWORKORDERGROUP.NextGridContainer = null;
			this.GridWORKORDERGROUP.ProgViewEditName = "detail_workgroup";
			this.GridWORKORDERGROUP.ProgViewListName = "grid_workgroup";
			this.GridWORKORDERGROUP.Size = new System.Drawing.Size(388, 335);
			this.GridWORKORDERGROUP.TabIndex = 42;
			this.GridWORKORDERGROUP.UseNewGridDatasource = false;
			this.GridWORKORDERGROUP.WizardMode = false;
			// 
			// GridWORKORDERPROC
			// 
			this.GridWORKORDERPROC.BlinkingHeadersEnabled = false;
			this.GridWORKORDERPROC.Color = System.Drawing.Color.LightGray;
			this.GridWORKORDERPROC.ContainerGridMode = GridContainer.GridMode.SwitchListEdit;
			this.GridWORKORDERPROC.EditOnly = false;
			this.GridWORKORDERPROC.EFObjectType = null;
			this.GridWORKORDERPROC.ListOnly = false;
			this.GridWORKORDERPROC.Location = new System.Drawing.Point(0, 19);
			this.GridWORKORDERPROC.ManualEntryEnabled = true;
			this.GridWORKORDERPROC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.GridWORKORDERPROC.Name = "GridWORKORDERPROC";
			this.GridWORKORDERPROC.NextGridContainer = null;
			this.GridWORKORDERPROC.ProgViewEditName = "detail_workprocess";
			this.GridWORKORDERPROC.ProgViewListName = "grid_workprocess";
			this.GridWORKORDERPROC.Size = new System.Drawing.Size(388, 335);
			this.GridWORKORDERPROC.TabIndex = 42;
			this.GridWORKORDERPROC.UseNewGridDatasource = false;
			this.GridWORKORDERPROC.WizardMode = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonShowHiddenWindows);
			this.panel1.Controls.Add(this.buttonSaveLayout);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(997, 41);
			this.panel1.TabIndex = 38;
			// 
			// buttonShowHiddenWindows
			// 
			this.buttonShowHiddenWindows.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowHiddenWindows.Image")));
			this.buttonShowHiddenWindows.Location = new System.Drawing.Point(81, 3);
			this.buttonShowHiddenWindows.Name = "buttonShowHiddenWindows";
			this.buttonShowHiddenWindows.Size = new System.Drawing.Size(66, 36);
			this.buttonShowHiddenWindows.TabIndex = 10;
			this.buttonShowHiddenWindows.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonShowHiddenWindows.UseVisualStyleBackColor = true;
			this.buttonShowHiddenWindows.Click += new System.EventHandler(this.buttonShowHiddenWindows_Click);
			// 
			// buttonSaveLayout
			// 
			this.buttonSaveLayout.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveLayout.Image")));
			this.buttonSaveLayout.Location = new System.Drawing.Point(8, 3);
			this.buttonSaveLayout.Name = "buttonSaveLayout";
			this.buttonSaveLayout.Size = new System.Drawing.Size(66, 36);
			this.buttonSaveLayout.TabIndex = 6;
			this.buttonSaveLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonSaveLayout.UseVisualStyleBackColor = true;
			this.buttonSaveLayout.Click += new System.EventHandler(this.buttonSaveLayout_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cmdClose);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(846, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(151, 41);
			this.panel2.TabIndex = 0;
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdClose.Image = ((System.Drawing.Image)(resources.GetObject("cmdClose.Image")));
			this.cmdClose.Location = new System.Drawing.Point(105, 3);
			this.cmdClose.Margin = new System.Windows.Forms.Padding(2);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(41, 36);
			this.cmdClose.TabIndex = 3;
			this.cmdClose.Text = "Ok";
			this.cmdClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.cmdClose.UseVisualStyleBackColor = true;
			// 
			// dockManager
			// 
			this.dockManager.CompressUnpinnedTabs = false;
			appearance1.BackColor = System.Drawing.Color.LightSteelBlue;
			appearance1.BackColor2 = System.Drawing.SystemColors.Control;
			this.dockManager.DefaultGroupSettings.TabAreaAppearance = appearance1;
			appearance2.BackColor = System.Drawing.Color.LightSteelBlue;
			appearance2.BackColor2 = System.Drawing.SystemColors.Control;
			appearance2.FontData.SizeInPoints = 10F;
			appearance2.ForeColor = System.Drawing.Color.Black;
			this.dockManager.DefaultPaneSettings.ActiveCaptionAppearance = appearance2;
			this.dockManager.DefaultPaneSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.True;
			appearance3.BackColor = System.Drawing.SystemColors.Control;
			appearance3.BackColor2 = System.Drawing.SystemColors.Control;
			appearance3.FontData.SizeInPoints = 9F;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			appearance3.ForeColorDisabled = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dockManager.DefaultPaneSettings.Appearance = appearance3;
			appearance4.FontData.SizeInPoints = 10F;
			appearance4.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.dockManager.DefaultPaneSettings.CaptionAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.LightSteelBlue;
			this.dockManager.DefaultPaneSettings.PaneAppearance = appearance5;
			dockAreaPane1.DockedBefore = new System.Guid("0a581a7d-5a72-4493-b8eb-3c17f6bef74a");
			dockAreaPane1.FloatingLocation = new System.Drawing.Point(3013, 524);
			dockableControlPane1.Control = this.GridOPERATOR;
			dockableControlPane1.Key = "OPERATOR";
			dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(656, 0, 144, 128);
			dockableControlPane1.Size = new System.Drawing.Size(92, 55);
			dockableControlPane1.Text = "Operators";
			dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
			dockableControlPane2.Control = this.GridEQUIPMENT;
			dockableControlPane2.Key = "EQUIPMENT";
			dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(440, 0, 244, 236);
			dockableControlPane2.Size = new System.Drawing.Size(107, 60);
			dockableControlPane2.Text = "Equipments";
			dockableControlPane3.Control = this.GridWORKORDERGROUP;
			dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(544, 0, 416, 296);
			dockableControlPane3.Size = new System.Drawing.Size(100, 100);
			dockableControlPane3.Text = "GridWORKORDERGROUP";
			dockableControlPane4.Control = this.GridWORKORDERPROC;
			dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(464, 0, 368, 288);
			dockableControlPane4.Size = new System.Drawing.Size(100, 100);
			dockableControlPane4.Text = "GridWORKORDERPROC";
			dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { dockableControlPane2, dockableControlPane3, dockableControlPane4 });
			dockableGroupPane1.Size = new System.Drawing.Size(107, 60);
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { dockableControlPane1, dockableGroupPane1 });
			dockAreaPane1.SelectedTabIndex = 1;
			dockAreaPane1.Size = new System.Drawing.Size(388, 730);
			this.dockAreaPane2.DockedBefore = new System.Guid("51a339eb-7cdb-410a-8385-c6f9babfa1b8");
			this.dockAreaPane2.FloatingLocation = new System.Drawing.Point(1960, 190);
			this.dockAreaPane2.Size = new System.Drawing.Size(997, 237);
			dockAreaPane3.DockedBefore = new System.Guid("d31bc0e4-911e-42a4-8c94-00763bf1afa4");
			dockAreaPane3.FloatingLocation = new System.Drawing.Point(2171, 643);
			dockableControlPane5.Control = this.panel1;
			dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(444, 0, 172, 104);
			dockableControlPane5.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowDockAsTab = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowDragging = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowMaximize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowMinimize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowPin = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.AllowResize = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.False;
			dockableControlPane5.Size = new System.Drawing.Size(100, 100);
			dockableControlPane5.Text = "panel1";
			dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] { dockableControlPane5 });
			dockAreaPane3.Size = new System.Drawing.Size(997, 41);
			this.dockAreaPane4.DockedBefore = new System.Guid("bfa98298-a030-4171-989b-41d8af88354f");
			this.dockAreaPane4.SelectedTabIndex = 1;
			this.dockAreaPane4.Size = new System.Drawing.Size(997, 442);
			this.dockAreaPane4.UnfilledSize = new System.Drawing.Size(997, 181);
			dockAreaPane5.DockedBefore = new System.Guid("0743b324-5637-4ee6-b582-93eba99354a3");
			dockAreaPane5.FloatingLocation = new System.Drawing.Point(2171, 643);
			dockAreaPane5.Size = new System.Drawing.Size(1221, 287);
			dockAreaPane5.UnfilledSize = new System.Drawing.Size(100, 100);
			dockAreaPane6.DockedBefore = new System.Guid("cafe7941-8b40-4ddf-975e-ea574c40d2fd");
			dockAreaPane6.FloatingLocation = new System.Drawing.Point(1960, 190);
			dockAreaPane6.Size = new System.Drawing.Size(1221, 241);
			dockAreaPane6.UnfilledSize = new System.Drawing.Size(1221, 181);
			dockAreaPane7.DockedBefore = new System.Guid("39dc5602-b01c-4abf-9cb3-f8b86273e713");
			dockAreaPane7.FloatingLocation = new System.Drawing.Point(3013, 524);
			dockAreaPane7.Size = new System.Drawing.Size(1042, 48);
			dockAreaPane7.UnfilledSize = new System.Drawing.Size(1221, 181);
			dockAreaPane8.DockedBefore = new System.Guid("8997bda1-8155-40f9-94d1-a3a3cd821bae");
			dockAreaPane8.FloatingLocation = new System.Drawing.Point(2559, 527);
			dockAreaPane8.Size = new System.Drawing.Size(1221, 223);
			dockAreaPane9.DockedBefore = new System.Guid("be996cba-5450-4bbc-901c-63ce9f9c2d09");
			dockAreaPane9.FloatingLocation = new System.Drawing.Point(1718, 661);
			dockAreaPane9.Size = new System.Drawing.Size(742, 461);
			dockAreaPane9.UnfilledSize = new System.Drawing.Size(1221, 181);
			dockAreaPane10.DockedBefore = new System.Guid("6f2a7706-72df-419f-8a04-c2d9c23324ec");
			dockAreaPane10.FloatingLocation = new System.Drawing.Point(2997, 405);
			dockAreaPane10.Size = new System.Drawing.Size(997, 261);
			dockAreaPane10.UnfilledSize = new System.Drawing.Size(100, 100);
			dockAreaPane11.FloatingLocation = new System.Drawing.Point(2964, 442);
			dockAreaPane11.Size = new System.Drawing.Size(997, 261);
			dockAreaPane11.UnfilledSize = new System.Drawing.Size(100, 100);
			this.dockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
				dockAreaPane1,
				this.dockAreaPane2,
				dockAreaPane3,
				this.dockAreaPane4,
				dockAreaPane5,
				dockAreaPane6,
				dockAreaPane7,
				dockAreaPane8,
				dockAreaPane9,
				dockAreaPane10,
				dockAreaPane11});
			this.dockManager.DragIndicatorStyle = (Infragistics.Win.UltraWinDock.DragIndicatorStyle)3;
			this.dockManager.DragWindowStyle = (Infragistics.Win.UltraWinDock.DragWindowStyle)3;
			this.dockManager.HostControl = this;
			this.dockManager.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
			this.dockManager.WindowStyle = (Infragistics.Win.UltraWinDock.WindowStyle)6;
			// 
			// _GlobalMetaFormUnpinnedTabAreaLeft
			// 
			this._GlobalMetaFormUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._GlobalMetaFormUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._GlobalMetaFormUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
			this._GlobalMetaFormUnpinnedTabAreaLeft.Margin = new System.Windows.Forms.Padding(2);
			this._GlobalMetaFormUnpinnedTabAreaLeft.Name = "_GlobalMetaFormUnpinnedTabAreaLeft";
			this._GlobalMetaFormUnpinnedTabAreaLeft.Owner = this.dockManager;
			this._GlobalMetaFormUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 730);
			this._GlobalMetaFormUnpinnedTabAreaLeft.TabIndex = 26;
			// 
			// _GlobalMetaFormUnpinnedTabAreaRight
			// 
			this._GlobalMetaFormUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._GlobalMetaFormUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._GlobalMetaFormUnpinnedTabAreaRight.Location = new System.Drawing.Point(1390, 0);
			this._GlobalMetaFormUnpinnedTabAreaRight.Margin = new System.Windows.Forms.Padding(2);
			this._GlobalMetaFormUnpinnedTabAreaRight.Name = "_GlobalMetaFormUnpinnedTabAreaRight";
			this._GlobalMetaFormUnpinnedTabAreaRight.Owner = this.dockManager;
			this._GlobalMetaFormUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 730);
			this._GlobalMetaFormUnpinnedTabAreaRight.TabIndex = 27;
			// 
			// _GlobalMetaFormUnpinnedTabAreaTop
			// 
			this._GlobalMetaFormUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._GlobalMetaFormUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._GlobalMetaFormUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
			this._GlobalMetaFormUnpinnedTabAreaTop.Margin = new System.Windows.Forms.Padding(2);
			this._GlobalMetaFormUnpinnedTabAreaTop.Name = "_GlobalMetaFormUnpinnedTabAreaTop";
			this._GlobalMetaFormUnpinnedTabAreaTop.Owner = this.dockManager;
			this._GlobalMetaFormUnpinnedTabAreaTop.Size = new System.Drawing.Size(1390, 0);
			this._GlobalMetaFormUnpinnedTabAreaTop.TabIndex = 28;
			// 
			// _GlobalMetaFormUnpinnedTabAreaBottom
			// 
			this._GlobalMetaFormUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._GlobalMetaFormUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._GlobalMetaFormUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 730);
			this._GlobalMetaFormUnpinnedTabAreaBottom.Margin = new System.Windows.Forms.Padding(2);
			this._GlobalMetaFormUnpinnedTabAreaBottom.Name = "_GlobalMetaFormUnpinnedTabAreaBottom";
			this._GlobalMetaFormUnpinnedTabAreaBottom.Owner = this.dockManager;
			this._GlobalMetaFormUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1390, 0);
			this._GlobalMetaFormUnpinnedTabAreaBottom.TabIndex = 29;
			// 
			// _GlobalMetaFormAutoHideControl
			// 
			this._GlobalMetaFormAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._GlobalMetaFormAutoHideControl.Location = new System.Drawing.Point(0, 21);
			this._GlobalMetaFormAutoHideControl.Margin = new System.Windows.Forms.Padding(2);
			this._GlobalMetaFormAutoHideControl.Name = "_GlobalMetaFormAutoHideControl";
			this._GlobalMetaFormAutoHideControl.Owner = this.dockManager;
			this._GlobalMetaFormAutoHideControl.Size = new System.Drawing.Size(1046, 11);
			this._GlobalMetaFormAutoHideControl.TabIndex = 30;
			// 
			// contextMenuGraph
			// 
			this.contextMenuGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cntxMenuGraphNewObs,
				this.showInformationToolStripMenuItem});
			this.contextMenuGraph.Name = "contextMenuGraph";
			this.contextMenuGraph.Size = new System.Drawing.Size(170, 48);
			// 
			// cntxMenuGraphNewObs
			// 
			this.cntxMenuGraphNewObs.Name = "cntxMenuGraphNewObs";
			this.cntxMenuGraphNewObs.Size = new System.Drawing.Size(169, 22);
			this.cntxMenuGraphNewObs.Text = "New observation";
			// 
			// showInformationToolStripMenuItem
			// 
			this.showInformationToolStripMenuItem.Name = "showInformationToolStripMenuItem";
			this.showInformationToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
			this.showInformationToolStripMenuItem.Text = "Show information";
			// 
			// windowDockingArea11
			// 
			this.windowDockingArea11.Controls.Add(this.dockableWindow1);
			this.windowDockingArea11.Controls.Add(this.dockableWindow2);
			this.windowDockingArea11.Controls.Add(this.dockableWindow9);
			this.windowDockingArea11.Controls.Add(this.dockableWindow10);
			this.windowDockingArea11.Dock = System.Windows.Forms.DockStyle.Right;
			this.windowDockingArea11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea11.Location = new System.Drawing.Point(997, 0);
			this.windowDockingArea11.Name = "windowDockingArea11";
			this.windowDockingArea11.Owner = this.dockManager;
			this.windowDockingArea11.Size = new System.Drawing.Size(393, 730);
			this.windowDockingArea11.TabIndex = 0;
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this.GridOPERATOR);
			this.dockableWindow1.Location = new System.Drawing.Point(5, 0);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this.dockManager;
			this.dockableWindow1.Size = new System.Drawing.Size(388, 347);
			this.dockableWindow1.TabIndex = 42;
			// 
			// dockableWindow2
			// 
			this.dockableWindow2.Controls.Add(this.GridEQUIPMENT);
			this.dockableWindow2.Location = new System.Drawing.Point(5, 352);
			this.dockableWindow2.Name = "dockableWindow2";
			this.dockableWindow2.Owner = this.dockManager;
			this.dockableWindow2.Size = new System.Drawing.Size(388, 356);
			this.dockableWindow2.TabIndex = 43;
			// 
			// dockableWindow9
			// 
			this.dockableWindow9.Controls.Add(this.GridWORKORDERGROUP);
			this.dockableWindow9.Location = new System.Drawing.Point(-10000, 352);
			this.dockableWindow9.Name = "dockableWindow9";
			this.dockableWindow9.Owner = this.dockManager;
			this.dockableWindow9.Size = new System.Drawing.Size(388, 356);
			this.dockableWindow9.TabIndex = 44;
			// 
			// dockableWindow10
			// 
			this.dockableWindow10.Controls.Add(this.GridWORKORDERPROC);
			this.dockableWindow10.Location = new System.Drawing.Point(-10000, 352);
			this.dockableWindow10.Name = "dockableWindow10";
			this.dockableWindow10.Owner = this.dockManager;
			this.dockableWindow10.Size = new System.Drawing.Size(388, 356);
			this.dockableWindow10.TabIndex = 45;
			// 
			// windowDockingArea9
			// 
			this.windowDockingArea9.Dock = System.Windows.Forms.DockStyle.Top;
			this.windowDockingArea9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea9.Location = new System.Drawing.Point(0, 0);
			this.windowDockingArea9.Name = "windowDockingArea9";
			this.windowDockingArea9.Owner = this.dockManager;
			this.windowDockingArea9.Size = new System.Drawing.Size(997, 242);
			this.windowDockingArea9.TabIndex = 41;
			// 
			// windowDockingArea8
			// 
			this.windowDockingArea8.Controls.Add(this.dockableWindow4);
			this.windowDockingArea8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.windowDockingArea8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea8.Location = new System.Drawing.Point(0, 684);
			this.windowDockingArea8.Name = "windowDockingArea8";
			this.windowDockingArea8.Owner = this.dockManager;
			this.windowDockingArea8.Size = new System.Drawing.Size(997, 46);
			this.windowDockingArea8.TabIndex = 0;
			// 
			// dockableWindow4
			// 
			this.dockableWindow4.Controls.Add(this.panel1);
			this.dockableWindow4.Location = new System.Drawing.Point(0, 5);
			this.dockableWindow4.Name = "dockableWindow4";
			this.dockableWindow4.Owner = this.dockManager;
			this.dockableWindow4.Size = new System.Drawing.Size(997, 41);
			this.dockableWindow4.TabIndex = 47;
			// 
			// windowDockingArea2
			// 
			this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea2.Location = new System.Drawing.Point(0, 242);
			this.windowDockingArea2.Name = "windowDockingArea2";
			this.windowDockingArea2.Owner = this.dockManager;
			this.windowDockingArea2.Size = new System.Drawing.Size(997, 442);
			this.windowDockingArea2.TabIndex = 0;
			// 
			// windowDockingArea5
			// 
			this.windowDockingArea5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea5.Location = new System.Drawing.Point(0, 703);
			this.windowDockingArea5.Name = "windowDockingArea5";
			this.windowDockingArea5.Owner = this.dockManager;
			this.windowDockingArea5.Size = new System.Drawing.Size(1221, 287);
			this.windowDockingArea5.TabIndex = 38;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(0, 242);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.dockManager;
			this.windowDockingArea1.Size = new System.Drawing.Size(1221, 241);
			this.windowDockingArea1.TabIndex = 0;
			// 
			// windowDockingArea4
			// 
			this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea4.Location = new System.Drawing.Point(0, 0);
			this.windowDockingArea4.Name = "windowDockingArea4";
			this.windowDockingArea4.Owner = this.dockManager;
			this.windowDockingArea4.Size = new System.Drawing.Size(1042, 48);
			this.windowDockingArea4.TabIndex = 0;
			// 
			// windowDockingArea3
			// 
			this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea3.Location = new System.Drawing.Point(742, 0);
			this.windowDockingArea3.Margin = new System.Windows.Forms.Padding(2);
			this.windowDockingArea3.Name = "windowDockingArea3";
			this.windowDockingArea3.Owner = this.dockManager;
			this.windowDockingArea3.Size = new System.Drawing.Size(1221, 223);
			this.windowDockingArea3.TabIndex = 37;
			// 
			// windowDockingArea10
			// 
			this.windowDockingArea10.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea10.Location = new System.Drawing.Point(4, 4);
			this.windowDockingArea10.Name = "windowDockingArea10";
			this.windowDockingArea10.Owner = this.dockManager;
			this.windowDockingArea10.Size = new System.Drawing.Size(742, 461);
			this.windowDockingArea10.TabIndex = 0;
			// 
			// windowDockingArea7
			// 
			this.windowDockingArea7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea7.Location = new System.Drawing.Point(8, 8);
			this.windowDockingArea7.Name = "windowDockingArea7";
			this.windowDockingArea7.Owner = this.dockManager;
			this.windowDockingArea7.Size = new System.Drawing.Size(997, 261);
			this.windowDockingArea7.TabIndex = 0;
			// 
			// windowDockingArea12
			// 
			this.windowDockingArea12.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowDockingArea12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea12.Location = new System.Drawing.Point(8, 8);
			this.windowDockingArea12.Name = "windowDockingArea12";
			this.windowDockingArea12.Owner = this.dockManager;
			this.windowDockingArea12.Size = new System.Drawing.Size(997, 261);
			this.windowDockingArea12.TabIndex = 0;
			// 
			// GlobalMetaForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1390, 730);
			this.Controls.Add(this._GlobalMetaFormAutoHideControl);
			this.Controls.Add(this.windowDockingArea2);
			this.Controls.Add(this.windowDockingArea8);
			this.Controls.Add(this.windowDockingArea9);
			this.Controls.Add(this.windowDockingArea11);
			this.Controls.Add(this._GlobalMetaFormUnpinnedTabAreaBottom);
			this.Controls.Add(this._GlobalMetaFormUnpinnedTabAreaTop);
			this.Controls.Add(this._GlobalMetaFormUnpinnedTabAreaRight);
			this.Controls.Add(this._GlobalMetaFormUnpinnedTabAreaLeft);
			this.KeyPreview = true;
			this.Name = "GlobalMetaForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MetaForm";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.contextMenuGraph.ResumeLayout(false);
			this.windowDockingArea11.ResumeLayout(false);
			this.dockableWindow1.ResumeLayout(false);
			this.dockableWindow2.ResumeLayout(false);
			this.dockableWindow9.ResumeLayout(false);
			this.dockableWindow10.ResumeLayout(false);
			this.windowDockingArea9.ResumeLayout(false);
			this.windowDockingArea8.ResumeLayout(false);
			this.dockableWindow4.ResumeLayout(false);
			this.windowDockingArea2.ResumeLayout(false);
		}
	}
}
