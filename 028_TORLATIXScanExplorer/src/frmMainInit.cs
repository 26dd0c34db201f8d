/*
 * Builds the main form's docking layout and ribbon UI. CreatePanels wraps five child forms in
 * dockable panes and groups them as tabs in one right-docked area. It writes default layout files
 * if they are missing, then hides every pane. CreateRibbonMenu configures the ribbon and calls one
 * builder per tab. Each builder makes buttons through CreateRibbonButton or
 * CreateRibbonStateButton, which both route through InitRibbonButton to register the tool with
 * UltraToolbarsManager1 before a group adds it by key. Several groups add only the keys of tools
 * held in fields (m_saveBtn, m_inclinationBtn, m_drawModeSSBtn and others), so those tools must be
 * in the toolbars manager's collection before CreateRibbonMenu runs.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System.Windows.Forms;
using System.IO;

namespace TORLATIX.ScanExplorer
{
	partial class frmMain
	{
		/// <summary>
		/// Create panels on right side: Overview, Frontview and Section
		/// </summary>
		private void CreatePanels()
		{
			// Batches pane creation so the dock manager updates once at EndUpdate below. SaveAsXML
			// sits outside the try block, so an exception from it leaves the method before HideAll
			// and EndUpdate run.
			UltraDockManager1.BeginUpdate();
			
			string overviewKey = OVERVIEW_PANEL_KEY;
			// The pane key is also stored in the form's PanelKey, tying each child form to its
			// pane by the same string.
			DockableControlPane panelOverview = new DockableControlPane(overviewKey, m_oFrmOverview.Text, m_oFrmOverview);
			panelOverview.MinimumSize = new System.Drawing.Size(50, 50);
			m_oFrmOverview.PanelKey = overviewKey;

			
			string frontViewKey = FRONTVIEW_PANEL_KEY;
			DockableControlPane panelFrontview = new DockableControlPane(frontViewKey, m_oFrmFront.Text, m_oFrmFront);
			panelFrontview.MinimumSize = new System.Drawing.Size(50, 50);
			m_oFrmFront.PanelKey = frontViewKey;


			// Unlike the other panes, the section and 3D keys are literals rather than constants,
			// so any lookup by key must use exactly these strings.
			string sectionKey = "SECTIONVIEW_PANEL";
			DockableControlPane panelSection = new DockableControlPane(sectionKey, m_oFrmSection.Text , m_oFrmSection);
			panelSection.MinimumSize = new System.Drawing.Size(50, 50);            
			m_oFrmSection.PanelKey = sectionKey;            
                  

			
			string panoramoKey = PANORAMO_PANEL_KEY;
			DockableControlPane panelPanoramo = new DockableControlPane(panoramoKey, m_oFrmPanoramo.Text, m_oFrmPanoramo);
			panelPanoramo.MinimumSize = new System.Drawing.Size(50, 50);
			// The Panoramo and 3D panes are closed at once so they start hidden. They are still
			// added to the dock area below, so the layout contains them.
			panelPanoramo.Close();

			m_oFrmPanoramo.PanelKey = panoramoKey;

			string window3DKey = "WINDOW3D_PANEL";
			DockableControlPane panel3DView = new DockableControlPane(window3DKey, m_oFrm3DView.Text, m_oFrm3DView);
			panel3DView.MinimumSize = new System.Drawing.Size(50, 50);
			panel3DView.Close();
			m_oFrm3DView.PanelKey = window3DKey;

			// All five panes share one area docked on the right and shown as tabs. It is 500 px
			// wide and takes the form's current client height. The order of the Add calls sets the
			// tab order: Frontview, Section, Overview, Panoramo, 3D.
			DockAreaPane paneAreas = new DockAreaPane(DockedLocation.DockedRight);
			paneAreas.ChildPaneStyle = ChildPaneStyle.TabGroup;
			paneAreas.Size = new System.Drawing.Size(500, this.ClientRectangle.Height);

			paneAreas.Panes.Add(panelFrontview);
			paneAreas.Panes.Add(panelSection);			
			paneAreas.Panes.Add(panelOverview);			
			paneAreas.Panes.Add(panelPanoramo);
			paneAreas.Panes.Add(panel3DView);			

			UltraDockManager1.DockAreas.Add(paneAreas);

			// The path is built by plain concatenation, so LayoutDir needs a trailing separator
			// for the file to land inside that folder.
			string defaultFile = SE.LayoutDir + "default.xml";

			// The file is saved only if it is missing. The first run snapshots this freshly built
			// layout as the default, and later runs keep the existing file even if the panes built
			// here change.
			if (File.Exists(defaultFile) == false)
			{
				UltraDockManager1.SaveAsXML(defaultFile);
			}

			// The binary copy follows the same only-if-missing rule, but any failure writing it is
			// swallowed, so startup continues without it.
			try
			{
				if (File.Exists(defaultFile + ".binary") == false)
				{
					UltraDockManager1.SaveAsBinary(defaultFile + ".binary");
				}
			}
			catch (Exception)
			{ }
			
			// Both default files are written before HideAll, so they record Frontview, Section and
			// Overview open, while the form itself starts with every pane hidden.
			UltraDockManager1.HideAll();
			UltraDockManager1.EndUpdate();
			this.VSBarMM.Visible = false;
			this.HSBarMM.Visible = false;
		}





		/// <summary>
		/// grp is passed by ref only because InitRibbonButton takes it that way. Neither method
		/// assigns it, so the caller's group comes back unchanged. Passing null registers the tool
		/// with the manager without placing it in any ribbon group.
		/// </summary>
		private ButtonTool CreateRibbonButton(string key,
			string caption,
			System.Drawing.Image image,
			[Optional()][DefaultParameterValue(null)] ref RibbonGroup grp,
			ToolDisplayStyle displayStyle = ToolDisplayStyle.ImageAndText)

		{
			ButtonTool btn;
			btn = new ButtonTool(key);
			InitRibbonButton(btn, key, caption, image, ref grp, displayStyle);
			return btn;
		}


		/// <summary>
		/// This works the same as CreateRibbonButton but creates a StateButtonTool. That type
		/// derives from ButtonTool, so the shared InitRibbonButton accepts it.
		/// </summary>
		private StateButtonTool CreateRibbonStateButton(string key,
			string caption,
			System.Drawing.Image image,
			[Optional()][DefaultParameterValue(null)] ref RibbonGroup grp,
			ToolDisplayStyle displayStyle = ToolDisplayStyle.ImageAndText)

		{
			StateButtonTool btn = new StateButtonTool(key);
			InitRibbonButton(btn, key, caption, image, ref grp, displayStyle);
			return btn;
		}


		/// <summary>
		/// Sets the caption and display style, and sets only the small image. A null image leaves
		/// the appearance untouched. The method returns the same instance it was given.
		/// </summary>
		private ButtonTool InitRibbonButton(ButtonTool btn,
			string key,
			string caption,
			System.Drawing.Image image,
			ref RibbonGroup grp,
			ToolDisplayStyle displayStyle)
		{
			btn.SharedProps.Caption = caption;
			btn.CustomizedDisplayStyle = displayStyle;

			if (image != null)
			{
				btn.SharedProps.AppearancesSmall.Appearance.Image = image;
			}

			// The tool must be in the manager's collection before the group adds it, because the
			// group refers to the tool only by key.
			UltraToolbarsManager1.Tools.Add(btn);

			if (grp != null)
			{
				grp.Tools.AddTool(btn.Key);
			}

			return btn;
		}


		private void CreateRibbonMenu()
		{
			var menu = UltraToolbarsManager1.Ribbon;
			menu.GroupSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.False;
			menu.SubObjectPropChanged += SubRibbonMenuObjectPropChangeEventHandler;
			menu.Visible = true;
			// The ribbon starts visible but minimized, with only the tab headers shown.
			menu.IsMinimized = true;

			// Builders run in this order, which is the order tabs are added: Analysis, Edit, View,
			// Navigation, Window, Help, Panoramo. The application menu comes first so the buttons
			// disabled at the end of this method already exist.
			CreateApplicationMenu(ref menu);
			CreateAnalysisTab(ref menu);
			CreateEditTab(ref menu);
			CreateViewTab(ref menu);
			CreateNavigationTab(ref menu);
			CreateWindowTab(ref menu);
			CreateHelpTab(ref menu);
			CreatePanoramoTab(ref menu);

			// Six tabs are switched off at startup; the help tab is not among those hidden here.
			UltraToolbarsManager1.Ribbon.Tabs[EDIT_TAB_KEY].Visible = false;
			UltraToolbarsManager1.Ribbon.Tabs[VIEW_TAB_KEY].Visible = false;
			UltraToolbarsManager1.Ribbon.Tabs[NAVIGATION_TAB_KEY].Visible = false;
			UltraToolbarsManager1.Ribbon.Tabs[WINDOW_TAB_KEY].Visible = false;
			UltraToolbarsManager1.Ribbon.Tabs[PANORAMO_TAB_KEY].Visible = false;
			UltraToolbarsManager1.Ribbon.Tabs[ANALYSE_TAB_KEY].Visible = false;

			// File commands start disabled. Print, open second and close were registered by
			// CreateApplicationMenu above, and the save tool's key must also already be in the
			// manager, or the indexer lookup fails.
			UltraToolbarsManager1.Tools[PRINT_KEY_BTN].SharedProps.Enabled = false;
			UltraToolbarsManager1.Tools[SAVE_KEY_BTN].SharedProps.Enabled = false;
			UltraToolbarsManager1.Tools[OPEN_SECOND_KEY_BTN].SharedProps.Enabled = false;
			UltraToolbarsManager1.Tools[CLOSE_KEY_BTN].SharedProps.Enabled = false;
		}


		private void CreateApplicationMenu(ref Ribbon menu)
		{
			menu.ApplicationMenu.ToolAreaLeft.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.False;
			// The caption is translated with "File" as the fallback. Ampersands are stripped
			// because in WinForms they mark mnemonic characters rather than visible text.
			menu.FileMenuButtonCaption = SE.Translator.Translate("frmMain", "Menu1.mnuFile", "File").Replace("&", "");

			// A null group means the button is registered with the manager but placed in no ribbon
			// group; ToolAreaLeft then adds it by key instead.
			RibbonGroup noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(OPEN_KEY_BTN,
				"Open", My.Resources.Resources.open, ref noGroup).Key);
			noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(OPEN_SECOND_KEY_BTN,
				"Open second", My.Resources.Resources.open, ref noGroup).Key);
			noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(CLOSE_KEY_BTN,
				"Close", null, ref noGroup).Key);
			// The save button is created elsewhere and only added by key here. The left area order
			// is Open, Open second, Close, Save, Print, Preferences, Exit.
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(m_saveBtn.Key);
			noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(PRINT_KEY_BTN,
				"Print", My.Resources.Resources.print, ref noGroup).Key);
			noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(PREFERENCE_KEY_BTN,
				"Preferences", My.Resources.Resources.preference, ref noGroup).Key);
			noGroup = null;
			menu.ApplicationMenu.ToolAreaLeft.Tools.AddTool(CreateRibbonButton(EXIT_KEY_BTN,
				"Exit", null, ref noGroup).Key);

		}


		/// <summary>
		/// The Panoramo tab has a single group with an empty caption. The show and edit 3D state
		/// buttons and the point-cloud button are kept in fields; the settings and help buttons are
		/// reachable only by their keys.
		/// </summary>
		private void CreatePanoramoTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
		{
			RibbonTab tabPanoramo = menu.Tabs.Add(PANORAMO_TAB_KEY);
			tabPanoramo.Caption = "Panoramo";

			RibbonGroup grpPanoramo = new RibbonGroup("PANORAMO_GRP");
			grpPanoramo.Caption = "";
			tabPanoramo.Groups.Add(grpPanoramo);

			CreateRibbonButton(PANORAMO_VIEWER_SETTINGS_KEY_BTN,
					"Panoramo viewer settings", null, ref grpPanoramo);
			m_panoramoShow3DBtn = CreateRibbonStateButton(SHOW_3D_MEASUREMENTS_KEY_BTN,
					"Show 3D measurements", null, ref grpPanoramo);
			m_panoramoEdit3DBtn = CreateRibbonStateButton(EDIT_3D_MEASUREMENTS_KEY_BTN,
				"Edit 3D measurements", null, ref grpPanoramo);
			m_panoramoOpenPointCloudBtn = CreateRibbonButton(OPEN_POINT_CLOUD_KEY_BTN,
				"Open point cloud", null, ref grpPanoramo);
			CreateRibbonButton(PANORAMO_VIEWER_HELP_KEY_BTN,
					"Panoramo viewer help", null, ref grpPanoramo);
		}


		/// <summary>
		/// The Window tab has three groups: window openers, layout commands and options. Only the
		/// show/hide toolbar state button is kept in a field (m_toolbar).
		/// </summary>
		private void CreateWindowTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
		{
			RibbonTab tabWindow = menu.Tabs.Add(WINDOW_TAB_KEY);
			tabWindow.Caption = "Window";

			RibbonGroup grpWindow = new RibbonGroup("ribbon.windowGrpWindow");
			grpWindow.Caption = "Windows";
			tabWindow.Groups.Add(grpWindow);

			CreateRibbonButton(WINDOW_3D_KEY_BTN,
				"3D Window", My.Resources.Resources.open_3d_window, ref grpWindow);
			CreateRibbonButton(SECTION_KEY_BTN,
				"Section Window", null, ref grpWindow);
			CreateRibbonButton(FRONTVIEW_KEY_BTN,
				"Front View Window", null, ref grpWindow);
			CreateRibbonButton(OVERVIEW_KEY_BTN,
				"Overview Window", null, ref grpWindow);
			CreateRibbonButton(IBAK_PANORAMO_VIEWER_INTERN_KEY_BTN,
				"IBAK Panoramo viewer (intern)", null, ref grpWindow);
			CreateRibbonButton(IBAK_PANORAMO_VIEWER_EXTERN_KEY_BTN,
				"IBAK Panoramo viewer (extern)", null, ref grpWindow);


			var grpLayout = new RibbonGroup("ribbon.windowGrpLayout");
			grpLayout.Caption = "Layout";
			tabWindow.Groups.Add(grpLayout);

			CreateRibbonButton(APPLY_WND_LAYOUT_KEY_BTN,
				"Apply other window layout", My.Resources.Resources.window_layout, ref grpLayout);
			CreateRibbonButton(CHANGE_WND_LAYOUT_KEY_BTN,
				"Change current window layout", My.Resources.Resources.change_current_window_layout, ref grpLayout);
			CreateRibbonButton(SAVE_WND_LAYOUT_KEY_BTN,
				"Save As new window layout", My.Resources.Resources.new_window_layout, ref grpLayout);
			CreateRibbonButton(DELETE_WND_LAYOUT_KEY_BTN,
				"Delete window layout", My.Resources.Resources.delete_window_layout, ref grpLayout);
			m_toolbar = CreateRibbonStateButton(SHOW_HIDE_TOOLBAR_KEY_BTN,
				"Show/Hide toolbar", null, ref grpLayout);

			var grpOption = new RibbonGroup("ribbon.windowGrpOptions");
			grpOption.Caption = "Options";
			tabWindow.Groups.Add(grpOption);

			CreateRibbonButton(SET_LANGUAGE_KEY_BTN,
				"Set language", My.Resources.Resources.language, ref grpOption);
		}


		/// <summary>
		/// The Analysis tab turns tooltips off at tab level and splits its buttons into an analysis
		/// group and a post-process group. None of these buttons is kept in a field.
		/// </summary>
		private void CreateAnalysisTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
		{
			RibbonTab tabAnalyze = menu.Tabs.Add(ANALYSE_TAB_KEY);
			tabAnalyze.GroupSettings.ShowToolTips = Infragistics.Win.DefaultableBoolean.False;
			tabAnalyze.Caption = "Analysis";

			RibbonGroup grpAnalyse = new RibbonGroup("ribbon.analysesGrpAnalyses");
			grpAnalyse.Caption = "Analysis";
			tabAnalyze.Groups.Add(grpAnalyse);

			CreateRibbonButton(START_SCAN_ANALYSER_KEY_BTN, "Start scan analyser", null, ref grpAnalyse);
			CreateRibbonButton(LOAD_ANALYSER_OBJECT_KEY_BTN, "Load analyser object", null, ref grpAnalyse);
			CreateRibbonButton(INSPECTION_INFO_KEY_BTN, "Inspection information", My.Resources.Resources.information_analyze, ref grpAnalyse);


			RibbonGroup grpProcessing = new RibbonGroup("ribbon.analysesGrpProcessing");
			grpProcessing.Caption = "Post process";
			tabAnalyze.Groups.Add(grpProcessing);

			CreateRibbonButton(START_POSTPROCESS_KEY_BTN, "Start post process", null, ref grpProcessing);
			CreateRibbonButton(DELETE_OLD_SIDE_SCAN_KEY_BTN, "Delete old side scan", null, ref grpProcessing);
			CreateRibbonButton(RECOVER_ORIGINAL_SIDESCAN_KEY_BTN, "Recover original side scan images", null, ref grpProcessing);
			CreateRibbonButton(EXPORT_PANORAMO_IMAGES_KEY_BTN, "Export Panoramo Image Files", null, ref grpProcessing);
			CreateRibbonButton(SAVE_AS_STREAM_KEY_BTN, "Save as stream files", null, ref grpProcessing);
		}


		/// <summary>
		/// The View tab creates the hide-all-graphics button without a group and then adds it by
		/// key, so it comes before the three existing field tools. The unit pair, the four
		/// direction buttons and invert distance are state buttons kept in fields.
		/// </summary>
		private void CreateViewTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
		{
			RibbonTab tabView = menu.Tabs.Add(VIEW_TAB_KEY);
			tabView.Caption = "View";

			RibbonGroup grpView = new RibbonGroup("VIEW_GRP");
			grpView.Caption = "";
			tabView.Groups.Add(grpView);

			RibbonGroup noGroup = null;
			m_hideAllGraphics = CreateRibbonStateButton(HIDE_ALL_GRAPHICS_KEY_BTN, "Hide all graphics", null, ref noGroup);
			grpView.Tools.AddTool(m_hideAllGraphics.Key);
			grpView.Tools.AddTool(m_inclinationBtn.Key);
			grpView.Tools.AddTool(m_depthBtn.Key);
			grpView.Tools.AddTool(m_zoomBtn.Key);

			RibbonGroup grpUnity = new RibbonGroup("ribbon.viewGrpUnity");
			grpUnity.Caption = "Unit";
			tabView.Groups.Add(grpUnity);
			m_metricBtn = CreateRibbonStateButton(METRIC_KEY_BTN, "Metric", null, ref grpUnity);
			m_imperialBtn = CreateRibbonStateButton(IMPERIAL_KEY_BTN, "Imperial", null, ref grpUnity);

			RibbonGroup grpDirection = new RibbonGroup("ribbon.viewGrpDirection");
			grpDirection.Caption = "Direction";
			tabView.Groups.Add(grpDirection);
			m_l2rBtn = CreateRibbonStateButton(LEFT_TO_RIGHT_KEY_BTN, "Left to right", null, ref grpDirection);
			m_t2bBtn = CreateRibbonStateButton(TOP_TO_BOTTOM_KEY_BTN, "Top to bottom", null, ref grpDirection);
			m_r2lBtn = CreateRibbonStateButton(RIGHT_TO_LEFT_KEY_BTN, "Right to left", null, ref grpDirection);
			m_b2tBtn = CreateRibbonStateButton(BOTTOM_TO_TOP_KEY_BTN, "Bottom to top", null, ref grpDirection);

			RibbonGroup grpRulers = new RibbonGroup("ribbon.viewGrpRulers");
			grpRulers.Caption = "Rulers";
			tabView.Groups.Add(grpRulers);
			CreateRibbonButton(RESET_DISTANCE_SCALE_SHIFT_KEY_BTN, "Reset distance scale shift", null, ref grpRulers);
			CreateRibbonButton(RESET_CLOCK_SCALE_SHIFT_KEY_BTN, "Reset clock scale shift", null, ref grpRulers);
			CreateRibbonButton(RESET_CLOCK_SHIFT_SCROLL_KEY_BTN, "Reset clock shift (scrollbar)", null, ref grpRulers);
			m_invertDistance = CreateRibbonStateButton(INVERT_DISTANCE_KEY_BTN, "Invert distance", null, ref grpRulers);

			RibbonGroup grpOption = new RibbonGroup("ribbon.viewGrpOption");
			grpOption.Caption = "Options";
			tabView.Groups.Add(grpOption);
			CreateRibbonButton(SHOW_COLOR_MAP_SETTING_KEY_BTN, "Show color map settings", My.Resources.Resources.color_adjust, ref grpOption);
		}
		
		
		/// <summary>
		/// The Edit tab's mode and drawing tools come from fields created beforehand and are only
		/// added by key. Only the two delete buttons and the pen and font buttons are created here.
		/// </summary>
		private void CreateEditTab(ref Infragistics.Win.UltraWinToolbars.Ribbon menu)
		{
			RibbonTab tabEdit = menu.Tabs.Add(EDIT_TAB_KEY);
			tabEdit.Caption = "Edit";

			RibbonGroup grpMode = new RibbonGroup("ribbon.editGrpMode");
			grpMode.Caption = "Mode";
			tabEdit.Groups.Add(grpMode);
			grpMode.Tools.AddTool(m_drawModeSSBtn.Key);
			grpMode.Tools.AddTool(m_drawModeCSBtn.Key);

			RibbonGroup grpTool = new RibbonGroup("ribbon.editGrpTool");
			grpTool.Caption = "Tool";
			tabEdit.Groups.Add(grpTool);
			grpTool.Tools.AddTool(m_pointerBtn.Key);
			grpTool.Tools.AddTool(m_pointBtn.Key);
			grpTool.Tools.AddTool(m_measure2DBtn.Key);
			grpTool.Tools.AddTool(m_measure3DBtn.Key);
			grpTool.Tools.AddTool(m_polylineBtn.Key);
			grpTool.Tools.AddTool(m_polygonBtn.Key);
			grpTool.Tools.AddTool(m_rectangleBtn.Key);
			grpTool.Tools.AddTool(m_ellipseBtn.Key);
			grpTool.Tools.AddTool(m_waterLevelBtn.Key);
			CreateRibbonButton(DEL_SELECTED_GRAPHIC_KEY_BTN, "Delete selected graphic (DEL)", My.Resources.Resources.delete_graphic, ref grpTool);
			CreateRibbonButton(DEL_MULTIPLE_GRAPHICS_KEY_BTN, "Delete multiple graphics", My.Resources.Resources.delete_multiple_graphic, ref grpTool);

			RibbonGroup grpOption = new RibbonGroup("ribbon.editGrpOption");
			grpOption.Caption = "Change";
			tabEdit.Groups.Add(grpOption);
			CreateRibbonButton(CHANGE_PEN_KEY_BTN, "Change pen", My.Resources.Resources.change_pen, ref grpOption);
			CreateRibbonButton(CHANGE_FONT_KEY_BTN, "Change font", My.Resources.Resources.change_font2, ref grpOption);
		}

	}

}
