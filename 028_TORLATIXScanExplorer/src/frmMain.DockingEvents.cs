/*
 * Handles the main form's ribbon, toolbar, dock-pane, paint and status-bar events, and holds the
 * Panoramo license check and launch helpers. Most dock and ribbon handlers end the same way.
 * SE.SyncForms realigns the forms. SynchLayout copies this form's dock layout into SE.FrmM2 when
 * HasSlaveWindow is set. Focus then moves to txtDummyFocus. Hiding a pane stops the timers of the
 * pano and front views, and showing the pano pane restarts its timer. AdjustPanelSize rebuilds the
 * m_* size and shift fields from the visible top-level dock areas and a left-docked TOOLS toolbar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TORLATIX.Net;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.ScanExplorer.My;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using SearchOption = System.IO.SearchOption;

namespace TORLATIX.ScanExplorer
{
	internal partial class frmMain : frmBase
	{
		/// <summary>
		/// Returns true only when a Panoramo form exists, it has a point cloud, and the license for
		/// the button is held. The first two failures return false silently, while a missing
		/// license also shows a message. A key not in the switch leaves bHasLicense false, so it
		/// always ends in that message.
		/// </summary>
		protected Boolean CheckPanoramoLicenseAndPointCloud(String buttonKey)
		{
			if (m_oFrmPanoramo == null) return false;

			if (!m_oFrmPanoramo.HasPointCloud()) return false;

			bool bHasLicense = false;
			switch (buttonKey)
			{
				// Showing measurements needs only the basic license; editing them or opening the
				// point cloud needs the 3D license.
				case SHOW_3D_MEASUREMENTS_KEY_BTN:
					bHasLicense = HasLicensePanoramoBasic;
					break;
				case EDIT_3D_MEASUREMENTS_KEY_BTN:
				case OPEN_POINT_CLOUD_KEY_BTN:
					bHasLicense = HasLicensePanoramo3D;
					break;
			}

			if (!bHasLicense)
			{
				Interaction.MsgBox("You do not have a License for this", MsgBoxStyle.OkOnly);
				return false;
			}
		
			return true;
		}

		/// <summary>
		/// Builds an ordered list of candidate paths and starts the first one that exists, passing
		/// the quoted IPF file path of the current inspection as its only argument. If no candidate
		/// exists, a message names the executable.
		/// </summary>
		protected void LaunchPanoramoExe(String exeName, bool checkProgramFiles)
		{
			List<string> checkFiles = new List<string>();
			
			// PanoramoShow.exe can a priori also be in HKEY_CURRENT_USER which then takes precedence.
			RegistryKey localized = Registry.CurrentUser.CreateSubKey(@"Software\Borland\Locales");
			if (localized != null)
			{
				// The registry value names themselves are used as paths, added when they contain
				// exeName; being added first, they are tried before the fixed locations.
				foreach (String valueName in localized.GetValueNames())
				{
					if (valueName.Contains(exeName))
					{
						checkFiles.Add(valueName);
					}
				}
			}

			// The order is therefore matching registry names, then the player folder under Program
			// Files when requested, then the application folder.
			if (checkProgramFiles)
			{
				String pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
				checkFiles.Add(pf + @"\IBAK\PanoPlayer\" + exeName);
			}

			checkFiles.Add(SE.AppPathSE + @"\" + exeName);
			
			// Take the first filename that exists	
			foreach (String filename in checkFiles)
			{
				if (System.IO.File.Exists(filename))
				{
					// Quoting the path keeps spaces in it from splitting the argument.
					ProcessStartInfo startInfo = new ProcessStartInfo(filename, "\"" + m_oInsp.IPFFileInfo.FullName + "\"");
					startInfo.WindowStyle = ProcessWindowStyle.Normal;
					Process.Start(startInfo);
					// Only one process is started, even if several candidates exist.
					return;
				}
			}
			
			Interaction.MsgBox("Executable not found: " + exeName, MsgBoxStyle.OkOnly);
		}

		internal void ApplyLanguage()
		{
			TranslateWindows();
			TranslateMenuToolbar();
			ActualizePanelTitle();
			CopyPanoViewerFiles();
			
			// The ampersand is removed because it marks a mnemonic in the menu text and would
			// otherwise show in the ribbon caption.
			UltraToolbarsManager1.Ribbon.FileMenuButtonCaption = SE.Translator.Translate("frmMain", "Menu1.mnuFile", "File").Replace("&", "");

			// The slave window is translated after this form so both show the same language.
			if (HasSlaveWindow)
			{
				SE.FrmM2.ApplyLanguage();
			}
		}

		private void UltraToolbarsManager1_AfterRibbonGroupDropDown(System.Object sender, Infragistics.Win.UltraWinToolbars.RibbonGroupEventArgs e)
		{
			SE.SyncForms(this, true, true);
		}

		private void UltraToolbarsManager1_AfterRibbonTabDropDown(System.Object sender, Infragistics.Win.UltraWinToolbars.RibbonTabEventArgs e)
		{
			SE.SyncForms(this, true, true);
		}

		/// <summary>
		/// Stops the viewer timers of a hidden pano or front pane, then resyncs the forms and
		/// copies the layout to the slave window.
		/// </summary>
		private void UltraDockManager1_PaneHidden(System.Object sender, Infragistics.Win.UltraWinDock.PaneHiddenEventArgs e)
		{
			if (e.Pane.Control is frmPano)
			{
				m_oFrmPanoramo.TimerPanoViewer.Stop();
			}

			if (e.Pane.Control is frmFront)
			{
				m_oFrmFront.videoTimer.Stop();
			}

			SE.SyncForms(this, true, true);
				SynchLayout();
			
			txtDummyFocus.Focus();
		}

		private void UltraDockManager1_PaneDisplayed(System.Object sender, Infragistics.Win.UltraWinDock.PaneDisplayedEventArgs e)
		{
			if (e.Pane.Control is frmPano)
			{
				m_oFrmPanoramo.TimerPanoViewer.Start();
			}
			
			SynchLayout();
			txtDummyFocus.Focus();
		}

		private void UltraToolbarsManager1_AfterRibbonTabSelected(System.Object sender, Infragistics.Win.UltraWinToolbars.RibbonTabEventArgs e)
		{
			txtDummyFocus.Focus();
		}
		
		/// <summary>
		/// Acts only when the ribbon's minimized state differs from the stored one, so property
		/// changes that do not toggle it cause no resync; the stored value is updated after
		/// syncing.
		/// </summary>
		private void SubRibbonMenuObjectPropChangeEventHandler(PropChangeInfo propChange)
		{
			if (m_ribbonMenuMaximixedState != UltraToolbarsManager1.Ribbon.IsMinimized)
			{
				SE.SyncForms(this, true, true);
				m_ribbonMenuMaximixedState = UltraToolbarsManager1.Ribbon.IsMinimized;
			}
		}

		/// <summary>
		/// Every click goes to both the ribbon and the toolbar dispatchers; focus then moves to the
		/// dummy text box so the clicked tool does not keep it.
		/// </summary>
		private void UltraToolbarsManager1_ToolClick(System.Object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			CheckRibbonMenuEvent(RuntimeHelpers.GetObjectValue(sender), e);
			CheckToolbarEvent(RuntimeHelpers.GetObjectValue(sender), e);
			
			txtDummyFocus.Focus();
		}

		private void UltraToolbarsManager1_ToolbarModified(System.Object sender, Infragistics.Win.UltraWinToolbars.ToolbarModifiedEventArgs e)
		{
			SE.SyncForms(this, true, true);
		}

		private void UltraDockManager1_AfterDockChange(System.Object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
		{
			ActivateDeactivateStatusBar();
			SE.SyncForms(this, true, true);
			SynchLayout();
			ActualizePanelTitle();
			
			txtDummyFocus.Focus();
		}

		/// <summary>
		/// Redraws the form through a new Graphics before syncing, and unlike AfterDockChange
		/// passes false as the last SyncForms argument.
		/// </summary>
		private void UltraDockManager1_AfterToggleDockState(System.Object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
		{
			ActivateDeactivateStatusBar();
			Graphics g = this.CreateGraphics();
			DrawMain(ref g);
			SE.SyncForms(this, true, false);
			SynchLayout();
			ActualizePanelTitle();
			
			txtDummyFocus.Focus();
			
		}

		private void UltraDockManager1_AfterSplitterDrag(System.Object sender, Infragistics.Win.UltraWinDock.PanesEventArgs e)
		{
			Graphics g = this.CreateGraphics();
			DrawMain(ref g);
			SE.SyncForms(this, true, false);
			SynchLayout();
			ActualizePanelTitle();
			
			txtDummyFocus.Focus();
		}

		/// <summary>
		/// Serializes this form's dock layout into memory and loads it into the slave form so both
		/// keep the same pane arrangement.
		/// </summary>
		private void SynchLayout()
		{
			if (this.HasSlaveWindow)
			{
				var dockStream = new MemoryStream();
				UltraDockManager1.SaveAsBinary(dockStream);
				// Rewinding to 0 is required, otherwise LoadFromBinary would start reading at the
				// end of what was just written.
				dockStream.Position = 0;
				SE.FrmM2.UltraDockManager1.LoadFromBinary(dockStream);
				SE.FrmM2.UpdatePanelKey();
				txtDummyFocus.Focus();
			}
		}

		private void frmMain_ResizeEnd(System.Object sender, System.EventArgs e)
		{
			UltraDockManager1.ResumeLayout();
		}

		private void frmMain_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			DrawMain(ref g);

			// The flag is cleared before UpdatePanelKey, so the panel key is applied once, on the
			// first paint after the inspection has loaded.
			if (m_oInsp.IsLoaded && m_applyLayoutOnStart)
			{
				m_applyLayoutOnStart = false;
				UpdatePanelKey();
			}
		}
		
		private void StatusBar_PanelClick(System.Object sender, Infragistics.Win.UltraWinStatusBar.PanelClickEventArgs e)
		{
			// Only the second status-bar panel (index 1) opens the go-to dialog, with this form as
			// owner.
			if (e.Panel == StatusBar.Panels[1])
			{
				Form owner = this;
				m_oMain.ActionGoToDialog(ref owner);
			}
		}

		/// <summary>
		/// Visible docked panes show their status bar, and visible panes that are not docked hide
		/// it. The front view keeps its bar when ScanApp is SystemScan1. Hidden panes are left
		/// unchanged.
		/// </summary>
		private void ActivateDeactivateStatusBar()
		{
			DockableControlPaneEnumerator enumerator = UltraDockManager1.ControlPanes.GetEnumerator();
			
			while (enumerator.MoveNext())
			{
				DockableControlPane pane = enumerator.Current;
				if (pane.IsVisible)
				{
					if (pane.DockedState == DockedState.Docked)
					{
						if (pane.Control is frm3DGL)
						{
							m_oFrm3DView.StatusBar.Visible = true;
						}
						else if (pane.Control is frmFront)
						{
							m_oFrmFront.StatusBar.Visible = true;
						}
						else if (pane.Control is frmOver)
						{
							m_oFrmOverview.StatusBar.Visible = true;
						}
					}
					else if (pane.Control is frm3DGL)
					{
						m_oFrm3DView.StatusBar.Visible = false;
					}
					// Detach of Front view but in main window (In systemscan1 it is attached to System Panel)
					else if (pane.Control is frmFront && m_oInsp.ScanApp != enmScanApp.enmScanApp_SystemScan1)
					{
						m_oFrmFront.StatusBar.Visible = false;
					}
					else if (pane.Control is frmOver)
					{
						m_oFrmOverview.StatusBar.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// Recomputes from zero the space taken by docked areas on each side. Each visible
		/// top-level area adds its size to that side and 5 to its shift. For example, two left
		/// areas 200 and 150 wide give m_leftPanesWidth 350 and m_shiftLeft 10.
		/// </summary>
		private void AdjustPanelSize()
		{
			m_leftPanesWidth = 0;
			m_shiftLeft = 0;
			m_bottomPanesHeight = 0;
			m_shiftBottom = 0;
			m_topPanesHeight = 0;
			m_shiftTop = 0;
			m_rightPanesWidth = 0;
			m_shiftRight = 0;

			UltraDockManager1.ResumeLayout();

			DockAreaPaneEnumerator enumerator = UltraDockManager1.DockAreas.GetEnumerator();

			while (enumerator.MoveNext())
			{
				DockAreaPane area = enumerator.Current;
				// Only top-level areas count; areas with a parent are skipped.
				if (area.Parent == null && area.IsVisible)
				{
					if (area.DockedLocation == DockedLocation.DockedLeft)
					{
						m_leftPanesWidth += area.Size.Width;
						m_shiftLeft += 5;
					}
					else if (area.DockedLocation == DockedLocation.DockedTop)
					{
						m_topPanesHeight += area.Size.Height;
						m_shiftTop += 5;
					}
					else if (area.DockedLocation == DockedLocation.DockedBottom)
					{
						m_bottomPanesHeight += area.Size.Height;
						m_shiftBottom += 5;
					}
					else if (area.DockedLocation == DockedLocation.DockedRight)
					{
						m_rightPanesWidth += area.Size.Width;
						m_shiftRight += 5;
					}
				}
			}

			// A visible TOOLS toolbar docked left adds the resolved width of its save tool to the
			// left width and 3 to the left shift.
			if (UltraToolbarsManager1.Toolbars["TOOLS"].Visible &&
				UltraToolbarsManager1.Toolbars["TOOLS"].DockedPosition == DockedPosition.Left)
			{
				m_leftPanesWidth += UltraToolbarsManager1.Toolbars["TOOLS"].Tools[SAVE_KEY_BTN].WidthResolved;
				m_shiftLeft += 3;
			}

			// The totals add both sides, e.g. 350 left plus 120 right gives m_totPanelWidth 470.
			m_totPanelWidth = (m_rightPanesWidth + m_leftPanesWidth);
			m_totPanelheight = (m_bottomPanesHeight + m_topPanesHeight);
		}
	}
}
