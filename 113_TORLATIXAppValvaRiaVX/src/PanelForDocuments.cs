/*
 * Shows the documents attached to the current project, main object, inspection, observation, job
 * or job position in a tabbed Windows Forms control. Model change events, tab switches and
 * visibility changes all lead into UpdateTab, either directly or through
 * UpdateTabIfActiveAndVisible, which only acts when the control is visible and the affected tab is
 * selected. UpdateTab records each item's selection flag, clears _currentDocItems, calls the
 * loader for that tab and hands the flags to PresentDocuments. PresentDocuments then builds either
 * a grouped list view or an icon view. Two toggle buttons in the tab header switch between these
 * views and set the show-all-documents flag, then refresh the selected tab.
 */
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.App.ValvaRia.VX.UI.Documents;
using TORLATIX.App.ValvaRia.VX.UI.Documents.Files;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.Core.UI;
using TORLATIX.Data.Structure;
using TORLATIX.Net;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Import.ExchangeFormats;
using TORLATIX.ValvaRia.DataExchange.UI;
using TORLATIX.ValvaRia.Plugin;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Transfer.UI;
using TORLATIX.ValvaRia.UI.Video.VideoRoI;
using TORLATIX.ValvaRia.UI.Video.VideoTagging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.ExcelExport.DocumentExport;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Speech.Recognition;
using System.Threading;
using System.Windows.Forms;
using ValvaRia.API.Shared;
using ValvaRia.Core.Models;
using ValvaRia.SharedResources;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class PanelForDocuments : UserControl, IVisibleControl
	{
		private ILogger _logger = Logger.Get<PanelForDocuments>(VXComponent.ObjektPhotos);
		/// <summary>
		/// Order matters here: GetFunctionButtonListView reads index 0 and
		/// GetFunctionButtonAllDocuments reads index 1.
		/// </summary>
		public List<ButtonUIElement> TabFunctionButtons { get; set; } = new List<ButtonUIElement>();
		public const string NameOfControl = "panelForDocuments";
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.PanelForDocuments";
		private const string IsSelectedCheckName = "IsSelectedCheck";
		private const string DocumentListPanelName = "DocumentListPanel";
		private readonly List<string> _allowedImageExtensions = new List<string> { ".bmp", ".gif", ".jpg", ".jpeg", ".png" };
		/// <summary>
		/// Starts at 48; the constructor raises it to 96 in viewer mode or when the current
		/// project's license is not valid.
		/// </summary>
		private int m_thumbnailWidth = 48;
		public bool SortingState => cmdCheckSortPhoto.Checked;
		private List<DocItem> _currentDocItems = new List<DocItem>();
		private List<DocItem> _currentSelectedDocItems = new List<DocItem>();
		private int _getControlIntoViewDelay = 750;
		/// <summary>
		/// Static, so one value is shared by every instance of this control.
		/// </summary>
		private static string _mostRecentExternalPhotoPath;
		private UltraToolTipManager _tooltipManager;

		private string m_lngTitleGroupSection;
		private string m_lngTitleGroupNode;
		private string m_lngTitleGroupInsp;
		private string m_lngTitleGroupObs;
		private string m_lngTitleGroupPrj;
		private string m_lngTypePicture;
		private string m_lngTypeVideo;
		private DocItem _activeDocItem;
		private DocumentTabs _tabs;
		/// <summary>
		/// Filled in the constructor with one flow panel for each of the six DocumentTab values.
		/// </summary>
		private Dictionary<DocumentTab, Panel> _documentTabToPanel;
		private IBaseObjectModel _model;

		private UltraToolbarsManager tlbrManager;
		private UltraToolbarsDockArea _PanelForDocuments_Toolbars_Dock_Area_Left;
		private UltraToolbarsDockArea _PanelForDocuments_Toolbars_Dock_Area_Right;
		private UltraToolbarsDockArea _PanelForDocuments_Toolbars_Dock_Area_Bottom;
		private UltraToolbarsDockArea _PanelForDocuments_Toolbars_Dock_Area_Top;
		private UltraTabControl tabMain;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl tabPageMain;
		private UltraTabPageControl tabPageInsp;
		private UltraTabPageControl tabPageObs;
		private FlowLayoutPanel pnlDocObs;
		private FlowLayoutPanel pnlDocMain;
		private FlowLayoutPanel pnlDocInsp;
		private UltraTabPageControl tabPagePrj;
		private FlowLayoutPanel pnlDocPrj;
		private SplitContainer splitContainer;
		private TORLATIX.Core.UI.ButtonBase cmdAddPhoto;
		private CheckBox cmdCheckSortPhoto;
		private CheckBox cmdMultiSelectionPhoto;
		private UltraTabPageControl tabPageJob;
		private FlowLayoutPanel pnlDocJob;
		private UltraTabPageControl tabJobPos;
		private FlowLayoutPanel pnlJobPos;
		private StateButtonTool selectAllstateButtonTool;
		private StateButtonTool sortModeStateButtonTool;
		private StateButtonTool multiSelectStateButtonTool;

		/// <summary>
		/// Subscribes four handlers. The casts throw InvalidCastException unless the model also
		/// implements IObservationObjectModel and IRehabProvider.
		/// </summary>
		internal IBaseObjectModel Model
		{
			set
			{
				_model = value;
				_model.BaseObjectChanged += OnCurrentMainObjectChanged;
				_model.InspectionChanged += OnCurrentInspectionChanged;
				( (IObservationObjectModel)_model ).ObservationChanged += OnCurrentObservationChanged;
				( (IRehabProvider)_model ).Rehab.JobPositionChanged += OnCurrentJobPositionChanged;
			}
		}

		/// <summary>
		/// The parameterless form builds the non-project layout.
		/// </summary>
		public PanelForDocuments() : this( false )
		{

		}

		public PanelForDocuments( bool projectMode )
		{
			// The designer-created controls used below, such as tabMain, the checkboxes and the
			// panels, exist only after this call.
			InitializeComponent();
			AddToggleButtonsToTabControl();
			cmdCheckSortPhoto.Image = Resources.ButtonIcon32x32( "DocumentsSorting" );
			cmdMultiSelectionPhoto.Image = Resources.ButtonIcon32x32( "MultiSelect" );
			// Built before the DesignMode return, so the map is there in the designer as well.
			_documentTabToPanel = new Dictionary<DocumentTab, Panel>
			{
				{ DocumentTab.Project, pnlDocPrj },
				{ DocumentTab.Job, pnlDocJob },
				{ DocumentTab.Main, pnlDocMain },
				{ DocumentTab.Inspection, pnlDocInsp },
				{ DocumentTab.Observation, pnlDocObs },
				{ DocumentTab.JobPosition, pnlJobPos }
			};

			// Leaves out the tab wrapper, tooltips, language and event wiring, all of which are
			// set up only at run time.
			if( this.DesignMode )
			{
				return;
			}

			_tabs = new DocumentTabs( tabMain, tlbrManager );

			if( Super.ViewerMode || !WCProject.CurrentProject.IsLicenseValid )
			{
				m_thumbnailWidth = 96;
			}

			_tooltipManager = new UltraToolTipManager( this.Container );
			_tooltipManager.DisplayStyle = ToolTipDisplayStyle.Office2007;

			InitializeLanguage();
			SubscribeToEvents();

			// Project mode shows only the Project tab. Otherwise five tabs are shown, and
			// JobPosition is the only one without a context menu.
			if( projectMode )
			{
				_tabs.SetVisibleTabs( DocumentTab.Project );
				_tabs.SetContextMenu( DocumentTab.Project, "DROPDOWN_PRJ" );
			}
			else
			{
				_tabs.SetVisibleTabs( DocumentTab.Observation, DocumentTab.Inspection, DocumentTab.Main, DocumentTab.Job, DocumentTab.JobPosition );
				_tabs.SetContextMenu( DocumentTab.Observation, "DROPDOWN_OBS" );
				_tabs.SetContextMenu( DocumentTab.Inspection, "DROPDOWN_INSP" );
				_tabs.SetContextMenu( DocumentTab.Main, "DROPDOWN_MAIN" );
				_tabs.SetContextMenu( DocumentTab.Job, "DROPDOWN_JOB" );
			}
		}

		private void PresentDocuments( bool[] isSelectedArray )
		{
			// The current tabs are cleared before the chosen view rebuilds them from
			// _currentDocItems.
			ClearAllTabs();
			if( _modeListView )
			{
				SwitchListView( isSelectedArray );
			}
			else
			{
				SwitchIconView( isSelectedArray );
			}
		}

		/// <summary>
		/// Removes and disposes every child control of each item's topic panel. It walks backwards
		/// so that removing a control does not shift the indices still to be visited. A panel
		/// shared by several items is emptied on the first visit.
		/// </summary>
		private void ResetDocItemsPanelTopic()
		{
			_currentDocItems.ForEach( docItem =>
			{
				for( int i = docItem.PanelTopic.Controls.Count - 1; i >= 0; i-- )
				{
					var control = docItem.PanelTopic.Controls[i];
					docItem.PanelTopic.Controls.Remove( control );
					control.Dispose();
				}
			} );
		}

		private void SwitchListView( bool[] isSelectedArray )
		{
			ResetDocItemsPanelTopic();

			// Flags are applied by position, not by identity. With 3 stored flags and 5 items,
			// items 3 and 4 keep their own IsSelected.
			for( int i = 0; i < _currentDocItems.Count; i++ )
			{
				if( i < isSelectedArray.Length )
				{
					_currentDocItems[i].IsSelected = isSelectedArray[i];
				}
			}

			// Builds one list panel for each distinct topic panel. Each list panel still receives
			// the full _currentDocItems as its data source, not only its own group.
			foreach( var panel in _currentDocItems.GroupBy( t => { return t.PanelTopic; } ) )
			{

				PanelForDocumentsList panelForDocs = new PanelForDocumentsList();

				panelForDocs.Name = DocumentListPanelName;
				// Padding is subtracted twice. For example, a client width of 400 with 5 left and
				// 5 right padding gives 400 - 20 = 380.
				panelForDocs.Width = panel.Key.ClientSize.Width - ( panel.Key.Padding.Left + panel.Key.Padding.Right ) * 2;
				panelForDocs.Height = panel.Key.ClientSize.Height - ( panel.Key.Padding.Top + panel.Key.Padding.Bottom ) * 2;
				panelForDocs.SetToolbarManager( tlbrManager, tlbrManager.GetContextMenuUltra( panel.Key.Parent ) );
				// The callback stores whichever DocItem the list reports in _activeDocItem.
				panelForDocs.SetDataSource( _currentDocItems, ( DocItem docItem ) => { _activeDocItem = docItem; }, cmdCheckSortPhoto, cmdMultiSelectionPhoto );

				panel.Key.Controls.Add( panelForDocs );

				panelForDocs.Visible = true;
				panelForDocs.Refresh();
			}
		}

		private void SwitchIconView( bool[] isSelectedArray )
		{
			ResetDocItemsPanelTopic();

			for( int i = 0; i < _currentDocItems.Count; i++ )
			{
				if( i < isSelectedArray.Length )
				{
					_currentDocItems[i].IsSelected = isSelectedArray[i];
				}

				// In icon view, each item is added to its panel at the current thumbnail width.
				AddItemToPanel( _currentDocItems[i], m_thumbnailWidth );
			}
		}

		private void AddToggleButtonsToTabControl()
		{
			// Installs a creation filter, which lets the tab control's generated UI elements be
			// changed as they are created.
			tabMain.CreationFilter = new CreatingTextUIElement( 150 );
		}

		//on button clicked
		private void OnTabMainClick( object sender, EventArgs e )
		{
			// Click fires for any click on the control; it only does something when the element
			// holding mouse capture is a ButtonUIElement.
			if( tabMain.UIElement.ElementWithMouseCapture == null )
			{
				return;
			}

			if( tabMain.UIElement.ElementWithMouseCapture is ButtonUIElement uiElement )
			{
				// The checked state is flipped here by hand and then compared against the buttons
				// at index 0 and 1 of TabFunctionButtons.
				uiElement.IsChecked = !uiElement.IsChecked;

				if( uiElement == GetFunctionButtonListView() )
				{
					// Changing a mode refreshes the selected tab at once, with no check for
					// visibility.
					_modeListView = uiElement.IsChecked;
					UpdateTab( _tabs.SelectedTab );
				}
				else if( uiElement == GetFunctionButtonAllDocuments() )
				{
					_modeShowAllDocuments = uiElement.IsChecked;
					UpdateTab( _tabs.SelectedTab );
				}
			}
		}

		private bool _modeListView = false;
		private bool _modeShowAllDocuments = false;

		public ButtonUIElement GetFunctionButtonListView()
		{
			if (TabFunctionButtons == null)
			{
				return null;
			}

			// The null check only covers a null list; ElementAt throws when the list has no
			// element at that index.
			return TabFunctionButtons.ElementAt(0);
		}

		public ButtonUIElement GetFunctionButtonAllDocuments()
		{
			if (TabFunctionButtons == null)
			{
				return null;
			}

			return TabFunctionButtons.ElementAt(1);
		}

		private CancellationTokenSource _scrollCancelationToken;

		private void OnCurrentMainObjectChanged( object sender, Guid id )
		{
			UpdateTabIfActiveAndVisible( DocumentTab.Main );
		}

		private void OnCurrentInspectionChanged( object sender, Guid id )
		{
			// An inspection change refreshes both the Inspection and Job tabs. Only whichever of
			// them is selected actually reloads.
			UpdateTabIfActiveAndVisible( DocumentTab.Inspection );
			UpdateTabIfActiveAndVisible( DocumentTab.Job );
		}

		private void OnCurrentObservationChanged( object sender, Guid id )
		{
			UpdateTabIfActiveAndVisible( DocumentTab.Observation );
		}

		private void OnCurrentJobPositionChanged( object sender, Guid e )
		{
			UpdateTabIfActiveAndVisible( DocumentTab.JobPosition );
		}

		public void UpdateProject( PROJECT project )
		{
			// The project argument is not read; the Project tab reloads only if it is selected and
			// visible.
			UpdateTabIfActiveAndVisible( DocumentTab.Project );
		}

		public void AddAssetDocument( DOCU docu )
		{
			// The item is added straight to the inspection panel, and then that tab is made
			// active.
			CreateDocItem( pnlDocInsp, docu );
			_tabs.SetActiveTab( DocumentTab.Inspection );
		}

		public void AddJobPosDocument( DOCU docu )
		{
			CreateDocItem( pnlJobPos, docu );
			_tabs.SetActiveTab( DocumentTab.JobPosition );
		}

		public void UpdateJob( Guid jobId )
		{
			// Unlike UpdateTab, this does not store selection flags, clear _currentDocItems or
			// call PresentDocuments here.
			GetJobDocuments( jobId );
		}

		/// <summary>
		/// Updates for hidden or unselected tabs are skipped. PanelForDocuments_VisibleChanged and
		/// tabMain_SelectedTabChanged reload the tab later.
		/// </summary>
		private void UpdateTabIfActiveAndVisible( DocumentTab tab )
		{
			if( !this.Visible )
			{
				return;
			}

			if( _tabs.SelectedTab != tab )
			{
				return;
			}

			UpdateTab( tab );
		}

		private void UpdateTab( DocumentTab tab )
		{
			// The flags are read before Clear discards the items. For example, [true, false, true]
			// selects the first and third reloaded items again.
			var isSelectedArray = _currentDocItems.Select( c => c.IsSelected ).ToArray();
			_currentDocItems.Clear();

			switch( tab )
			{
				case DocumentTab.Main:
					GetObjectDocuments();
					break;

				case DocumentTab.Inspection:
					GetInspectionDocuments();
					break;

				case DocumentTab.Observation:
					GetObservationDocuments();
					break;

				case DocumentTab.Job:
					// Null is passed, so no explicit job id is given, unlike UpdateJob.
					GetJobDocuments( null );
					break;

				case DocumentTab.Project:
					GetProjectDocuments();
					break;
				case DocumentTab.JobPosition:
					GetJobPosDocuments();
					break;

			}

			PresentDocuments( isSelectedArray );
		}

		private void PanelForDocuments_VisibleChanged( object sender, EventArgs e )
		{
			// Because hidden updates are skipped, becoming visible reloads the selected tab.
			if( this.Visible )
			{
				UpdateTab( _tabs.SelectedTab );
			}
		}

		private void tabMain_SelectedTabChanged( object sender, SelectedTabChangedEventArgs e )
		{
			var tab = e.Tab;
			if( tab == null )
			{
				return;
			}

			// The wrapper is synced from the UI key first, so the selected-tab check that follows
			// passes for the newly chosen tab.
			_tabs.SetActiveTabFromUi( tab.Key );
			tab.TabPage?.Focus();
			UpdateTabIfActiveAndVisible( _tabs.SelectedTab );
		}

		private void tabMain_MouseDown( object sender, MouseEventArgs e )
		{
			if( e.Button != MouseButtons.Right )
			{
				return;
			}

			// Hit-tests the point under the cursor and walks up to the UltraTab that contains that
			// element, if there is one.
			UltraTab tab = tabMain.UIElement.ElementFromPoint( new System.Drawing.Point( e.X, e.Y ) ).GetContext( typeof( UltraTab ), true ) as UltraTab;
			if( tab == null )
			{
				return;
			}
			// Unboxing throws if the tab's Tag is null or is not a DocumentTab.
			var tabType = (DocumentTab)tab.Tag;

			// Only the Observation tab opens a popup here. It is selected first, so the menu acts
			// on the tab that was clicked.
			if( tabType == DocumentTab.Observation )
			{
				if( !tab.Selected )
				{
					tabMain.SelectedTab = tab;
				}

				tlbrManager.ShowPopup( "DROPDOWN_OBS" );
			}
		}
	}
}
