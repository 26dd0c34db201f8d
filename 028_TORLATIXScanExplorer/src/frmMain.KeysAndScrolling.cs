/*
 * Routes keyboard, mouse-wheel and scrollbar input on the main scan viewer form into changes of
 * the inspection position, drawing tool, zoom, frame scaling and docked panel visibility. Key
 * events from the horizontal scrollbar and a hidden focus text box both reach HandleKeyDown. That
 * method throttles repeats and maps keys to actions. A wheel event only stores a signed delta in
 * m_iScrollDelta, which HandleScroll reads and then resets. The Scroll handlers of the two
 * scrollbars either call HandleScroll or set the unfold shift, depending on the scan direction.
 * Panel helpers show, hide and remove dock panes and resync the forms, and a timer polls
 * background threads to re-enable toolbar buttons when they finish.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TORLATIX.Core.VB;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.CS;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.ScanEx.Base;

namespace TORLATIX.ScanExplorer;

internal partial class frmMain : frmBase
{
	/// <summary>
	/// Input is ignored until an inspection is loaded, and until more than 150 ms have passed since
	/// the last accepted key. Every accepted key is marked handled at the end, even one that
	/// matches no case.
	/// </summary>
	internal void HandleKeyDown(object sender, KeyEventArgs e)
	{
		sSSPos insp_mm_pos2 = default(sSSPos);
		sSSPos insp_mm_pos = default(sSSPos);
		// LastKeyDown is refreshed only for accepted keys, so keys rejected inside the 150 ms
		// window do not extend the wait.
		TimeSpan elapsed = new TimeSpan(checked(DateAndTime.Now.Ticks - LastKeyDown.Ticks));
		if (m_oInsp.IsLoaded && elapsed.TotalMilliseconds > 150)
		{
			LastKeyDown = DateAndTime.Now;
			switch (e.KeyCode)
			{
			// Escape also stops auto scrolling. If a graphic is selected while a tool other than
			// tConfigSelect is active, its IsInValvaRia flag is cleared and the graphic is
			// deleted, and then tConfigSelect becomes the tool.
			case Keys.Escape:
				m_iAutoSpeedMM = 0;
				if (m_oInsp.SelectedGraphic != null && m_eTool != enmGraphicTool.tConfigSelect)
				{
					m_oInsp.SelectedGraphic.IsInValvaRia = false;
					DeleteSelectedGraphic();
				}
				Tool = enmGraphicTool.tConfigSelect;
				break;
			case Keys.Space:
				m_iAutoSpeedMM = 0;
				if (m_oInsp.ScanApp == enmScanApp.scanRangeViewer)
				{
					m_oFrmPanoramo.SetPanoViewerPhiBI0();
					m_oFrmFront.ResetView(enmFrontViewType.viewFront);
				}
				m_oFrm3DView?.ResetView();
				break;
			case Keys.Delete:
				// Delete acts only when MyMain is SE.FrmM1 and the application was not started as
				// scanqa.
				if (m_oInsp.SelectedGraphic != null && SE.AppStarter != enmAppStarter.scanqa && MyMain == SE.FrmM1)
				{
					DeleteSelectedGraphic();
				}
				break;
			case Keys.Return:
				if (m_oInsp.SelectedGraphic != null)
				{
					m_oMnuContextEdit_Click(null, null);
				}
				break;
			case Keys.Home:
				// Home and End jump to the minimum or maximum distance of the inspection and reset
				// the clock to sSSPos.startH.
				insp_mm_pos2.DistMM = m_oInsp.MinDistMM;
				insp_mm_pos2.ClockH = sSSPos.startH;
				m_oInsp.Pos = insp_mm_pos2;
				break;
			case Keys.End:
				insp_mm_pos.DistMM = m_oInsp.MaxDistMM;
				insp_mm_pos.ClockH = sSSPos.startH;
				m_oInsp.Pos = insp_mm_pos;
				break;
			case Keys.PageUp:
			{
				sSSPos sSSPosTemp7 = m_oInsp.Pos;
				// The new distance is d + (d - m_iMinXMM) * 2. For example, with d = 1000 and
				// m_iMinXMM = 800 it becomes 1400.
				sSSPosTemp7.DistMM = checked(sSSPosTemp7.DistMM + (sSSPosTemp7.DistMM - m_iMinXMM) * 2);
				m_oInsp.Pos = sSSPosTemp7;
				break;
			}
			case Keys.PageDown:
			{
				sSSPos sSSPosTemp8 = m_oInsp.Pos;
				// The same step goes backwards: with d = 1000 and m_iMinXMM = 800 the result is
				// 600, and it is then clamped to MinDistMM..MaxDistMM before assignment.
				sSSPosTemp8.DistMM = checked(sSSPosTemp8.DistMM - (sSSPosTemp8.DistMM - m_iMinXMM) * 2);
				sSSPosTemp8.ClampDist(m_oInsp.MinDistMM, m_oInsp.MaxDistMM);
				m_oInsp.Pos = sSSPosTemp8;
				break;
			}
			case Keys.Right:
			{
				m_iAutoSpeedMM = 0;
				// The step is LargeChange by default, SmallChange with Shift alone and twice
				// LargeChange with Control alone. Other modifier combinations fail both equality
				// tests and keep LargeChange. For example, a LargeChange of 500 moves 1000 with
				// Control.
				int iChange = HSBarMM.LargeChange;
				if (Control.ModifierKeys == Keys.Shift)
				{
					iChange = HSBarMM.SmallChange;
				}
				else if (Control.ModifierKeys == Keys.Control)
				{
					iChange = checked(HSBarMM.LargeChange * 2);
				}
				clsInspection sSSPosTemp3 = m_oInsp;
				// m_oInsp is an object reference, so assigning PosDistMM through the local moves
				// the inspection itself.
				sSSPosTemp3.PosDistMM = checked(sSSPosTemp3.PosDistMM + iChange);
				break;
			}
			case Keys.Left:
			{
				m_iAutoSpeedMM = 0;
				int iChange = HSBarMM.LargeChange;
				if (Control.ModifierKeys == Keys.Shift)
				{
					iChange = HSBarMM.SmallChange;
				}
				else if (Control.ModifierKeys == Keys.Control)
				{
					iChange = checked(HSBarMM.LargeChange * 2);
				}
				clsInspection sSSPosTemp4 = m_oInsp;
				sSSPosTemp4.PosDistMM = checked(sSSPosTemp4.PosDistMM - iChange);
				break;
			}
			case Keys.Up:
			{
				m_iAutoSpeedMM = 0;
				clsInspection sSSPosTemp5 = m_oInsp;
				// Up and Down move the clock position by one hour per accepted key press.
				sSSPosTemp5.PosClockH += 1f;
				break;
			}
			case Keys.Down:
			{
				m_iAutoSpeedMM = 0;
				clsInspection sSSPosTemp6 = m_oInsp;
				sSSPosTemp6.PosClockH -= 1f;
				break;
			}
			case Keys.D2:
				// The tool shortcuts need no modifier and act only on SE.FrmM1.
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tRectangle;
				}
				break;
			case Keys.D3:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					// The point tool starts in single drawing mode with no selection.
					m_oInsp.SelectedGraphic = null;
					enmDrawingMode = enmDrawingMode.modeSingle;
					Tool = enmGraphicTool.tPoint;
				}
				else if (Control.ModifierKeys == Keys.Control && this == SE.FrmM1)
				{
					if (IsPanelVisible(m_oFrm3DView.PanelKey))
					{
						HidePanel(m_oFrm3DView.PanelKey);
					}
					else
					{
						Load3DWindow();
					}
				}
				break;
			case Keys.C:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					m_oInsp.SelectedGraphic = null;
					// C and U both clear the selection and select tConfigSelect. C switches to
					// continuous drawing mode and U to single mode.
					enmDrawingMode = enmDrawingMode.modeContinuous;
					Tool = enmGraphicTool.tConfigSelect;
				}
				break;
			case Keys.D:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					DepthBtn.Checked = !DepthBtn.Checked;
				}
				break;
			case Keys.I:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					InclinationBtn.Checked = !InclinationBtn.Checked;
				}
				break;
			case Keys.L:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tLine;
				}
				break;
			case Keys.P:
				if (m_oInsp.IsLoaded && Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tPolyLine;
				}
				break;
			case Keys.R:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tRuler;
				}
				break;
			case Keys.E:
				if (m_oInsp.IsLoaded && Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tEllipse;
				}
				break;
			case Keys.N:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Pen penGraphics = SE.PenGraphics;
					clsSE sE = SE;
					clsGraphic.eFrameSize eFrameSize = sE.FrameSize;
					// SetGraphicPen receives the frame size by reference, and the value is written
					// back to SE.FrameSize afterwards.
					SetGraphicPen(penGraphics, ref eFrameSize);
					sE.FrameSize = eFrameSize;
				}
				break;
			case Keys.U:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					m_oInsp.SelectedGraphic = null;
					enmDrawingMode = enmDrawingMode.modeSingle;
					Tool = enmGraphicTool.tConfigSelect;
				}
				break;
			case Keys.T:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tFreeDrawOnProduct;
				}
				break;
			case Keys.Z:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					Tool = enmGraphicTool.tArrow;
				}
				break;
			case Keys.W:
				if (Control.ModifierKeys == Keys.None && this == SE.FrmM1)
				{
					m_oInsp.SelectedGraphic = null;
					enmDrawingMode = enmDrawingMode.modeContinuous;
					Tool = enmGraphicTool.tFreeDraw;
				}
				break;
			case Keys.A:
				if (Control.ModifierKeys == Keys.Control && this == SE.FrmM1)
				{
					if (IsPanelVisible(m_oFrmOverview.PanelKey))
					{
						HidePanel(m_oFrmOverview.PanelKey);
					}
					else
					{
						ShowPanel(m_oFrmOverview.PanelKey);
					}
				}
				break;
			case Keys.F:
				// The front pane is not toggled for longitudinal scans. When it is shown, its view
				// is forced to viewFront, and hiding it leaves the case early.
				if (Control.ModifierKeys == Keys.Control && this == SE.FrmM1 && m_oInsp.ScanApp != enmScanApp.scanLongitudinal)
				{
					if (IsPanelVisible(m_oFrmFront.PanelKey))
					{
						HidePanel(m_oFrmFront.PanelKey);
						break;
					}
					ShowPanel(m_oFrmFront.PanelKey);
					m_oFrmFront.CurrentView = enmFrontViewType.viewFront;
				}
				break;
			case Keys.S:
				if (Control.ModifierKeys == Keys.Control && this == SE.FrmM1)
				{
					if (IsPanelVisible(m_oFrmSection.PanelKey))
					{
						HidePanel(m_oFrmSection.PanelKey);
					}
					else
					{
						ShowPanel(m_oFrmSection.PanelKey);
					}
				}
				break;
			case Keys.V:
				// The panorama pane responds only for the range viewer and does not require
				// SE.FrmM1. It is shown through CreateAndShowPanoViewer.
				if (Control.ModifierKeys == Keys.Control && m_oInsp.ScanApp == enmScanApp.scanRangeViewer)
				{
					if (IsPanelVisible(m_oFrmPanoramo.PanelKey))
					{
						HidePanel(m_oFrmPanoramo.PanelKey);
					}
					else
					{
						CreateAndShowPanoViewer();
					}
				}
				break;
			case Keys.F1:
				if (this == SE.FrmM1)
				{
					ShowHelpDialog();
				}
				break;
			case Keys.F9:
				if (SE.HasMQInterface && this == SE.FrmM1)
				{
					SE.ShowMsgWindow();
				}
				break;
			}
			e.Handled = true;
		}
	}

	private void ShowHelpDialog()
	{
		// The help dialog is translated before it is shown, and it opens modeless.
		dlgHelp dlgHelp = new dlgHelp();
		SE.Translator.Translate(dlgHelp);
		dlgHelp.Show();
	}

	internal void ShowPanel(string key)
	{
		// Keys that are not registered panes are ignored. A shown pane is activated and the forms
		// are resynchronised.
		if (UltraDockManager1.ControlPanes.Exists(key))
		{
			UltraDockManager1.ControlPanes[key].Show();
			UltraDockManager1.ControlPanes[key].Activate();
			Sync();
		}
	}

	internal void Sync()
	{
		SE.SyncForms(this, true, true);
		// Forms are synchronised first, then the dock layout.
		SynchLayout();
	}

	internal void HidePanel(string key)
	{
		if (UltraDockManager1.ControlPanes.Exists(key))
		{
			// Closing keeps the pane in the collection, so ShowPanel can reopen it later under the
			// same key.
			UltraDockManager1.ControlPanes[key].Close();
			SE.SyncForms(this, true, true);
			SynchLayout();
		}
	}

	internal void DeletePanel(string key)
	{
		if (UltraDockManager1.ControlPanes.Exists(key))
		{
			// The pane is hidden first so the forms resync, then removed. After this, ShowPanel
			// with that key does nothing.
			HidePanel(key);
			UltraDockManager1.ControlPanes.Remove(key);
		}
	}

	internal void HandleScroll()
	{
		// Only the sign of the delta matters. Modifiers are checked in order: Alt, Control with a
		// selection, Control+Shift with a selection, then plain scrolling. Plain scrolling happens
		// only while auto speed is zero.
		int num = Math.Sign(m_iScrollDelta);
		if (Control.ModifierKeys == Keys.Alt)
		{
			// For example, three Alt-wheel steps with positive delta from 0 give an auto speed of
			// 30.
			m_iAutoSpeedMM = checked(m_iAutoSpeedMM + num * 10);
		}
		else if (Control.ModifierKeys == Keys.Control && m_oInsp.SelectedGraphic != null)
		{
			// Graphics whose FrameSize is zero are not scaled.
			if (m_oInsp.SelectedGraphic.FrameSize != 0)
			{
				// Each step changes the scale by 0.05, for example from 1.00 to 1.05. The result
				// also goes to clsGraphic.fLastFrameScaleFactor.
				m_oInsp.SelectedGraphic.FrameScaleFactor += (float)((double)num * 0.05);
				m_oInsp.SelectedGraphic.SetCorners();
				clsGraphic.fLastFrameScaleFactor = m_oInsp.SelectedGraphic.FrameScaleFactor;
				SaveEnabled = true;
			}
		}
		else if (Control.ModifierKeys == (Keys.Shift | Keys.Control) && m_oInsp.SelectedGraphic != null)
		{
			clsGraphic selectedGraphic = m_oInsp.SelectedGraphic;
			selectedGraphic.FVOffsetMM = checked(selectedGraphic.FVOffsetMM + num * 1);
			SaveEnabled = true;
		}
		else if (m_iAutoSpeedMM == 0)
		{
			if (m_zoomBtn.Checked && Control.ModifierKeys == Keys.Control)
			{
				// A positive delta raises the zoom by about 0.1 while it is below 1.5. In every
				// other case the zoom is lowered by about 0.1 while it is above 0.5.
				if (m_iScrollDelta > 0 && m_dZoomFactor < 1.5)
				{
					m_dZoomFactor += 0.10000000149011612;
				}
				else if (m_dZoomFactor > 0.5)
				{
					m_dZoomFactor -= 0.10000000149011612;
				}
			}
			else
			{
				int iChange;

				// For right-facing directions the distance axis is the horizontal bar; for
				// left-facing directions it is the vertical bar. A positive delta lowers the bar
				// value. The step of 1 with Control+Shift is reached only when no graphic is
				// selected, because that combination is handled earlier when a graphic is
				// selected.
				if ((m_oInsp.SSDir == enmSSDir.ssdUpRight) | (m_oInsp.SSDir == enmSSDir.ssdDownRight))
				{
					if (Control.ModifierKeys == Keys.Shift)
					{
						iChange = HSBarMM.SmallChange;
					}
					else if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
					{
						iChange = 1;
					}
					else
					{
						iChange = HSBarMM.LargeChange;
					}

					if (m_iScrollDelta > 0)
					{
						HSBarMM_Value = checked(HSBarMM.Value - iChange);
					}
					else if (m_iScrollDelta < 0)
					{
						HSBarMM_Value = checked(HSBarMM.Value + iChange);
					}

					// The inspection position is read back from the bar's Value after assignment
					// through HSBarMM_Value.
					m_oInsp.PosDistMM = HSBarMM.Value;

					if (m_zoomBtn.Checked)
					{
						// The zoom point is recalculated in mm from the last stored mouse
						// position.
						m_oZoomPointMM = WndPosToMMPos(m_oMousePoint.X, m_oMousePoint.Y);
					}
				}
				else if ((m_oInsp.SSDir == enmSSDir.ssdUpLeft) | (m_oInsp.SSDir == enmSSDir.ssdDownLeft))
				{
					if (Control.ModifierKeys == Keys.Shift)
					{
						iChange = VSBarMM.SmallChange;
					}
					else if (Control.ModifierKeys == (Keys.Control | Keys.Shift))
					{
						iChange = 1;
					}
					else
					{
						iChange = VSBarMM.LargeChange;
					}

					if (m_iScrollDelta > 0)
					{
						VSBarMM_Value = checked(VSBarMM.Value - iChange);
					}
					else if (m_iScrollDelta < 0)
					{
						VSBarMM_Value = checked(VSBarMM.Value + iChange);
					}

					m_oInsp.PosDistMM = VSBarMM.Value;

					if (m_zoomBtn.Checked)
					{
						m_oZoomPointMM = WndPosToMMPos(m_oMousePoint.X, m_oMousePoint.Y);
					}
				}
			}
		}
		// The delta is cleared so a later call without a new wheel event does not step again, and
		// the forms resync in every branch.
		m_iScrollDelta = 0;
		SE.SyncForms(this, true, true);
	}

	private void HSBarMM_MouseWheel(object sender, MouseEventArgs e)
	{
		// The wheel delta is negated and multiplied by the user preference. A delta of 120 with a
		// preference of 1 gives -120, which HandleScroll turns into a higher bar value. A
		// preference of -1 reverses this.
		m_iScrollDelta = checked((0 - e.Delta) * SE.Prefs.iMouseWheelDir);
	}

	private void HSBarMM_KeyDown(object sender, KeyEventArgs e)
	{
		// Scrollbar key presses use the same handler as the form.
		HandleKeyDown(RuntimeHelpers.GetObjectValue(sender), e);
	}

	private void HSBarMM_Scroll(object sender, ScrollEventArgs e)
	{
		enmSSDir sSDir = m_oInsp.SSDir;
		HSBarMM.Value = e.NewValue;
		// For right-facing directions this bar is the distance. HandleScroll runs only when the
		// value has changed. With no modifier, no auto speed and a zero delta, it just copies the
		// bar value to PosDistMM.
		if (sSDir == enmSSDir.ssdUpRight || sSDir == enmSSDir.ssdDownRight)
		{
			if (m_iLastHSBarValue != HSBarMM.Value)
			{
				HandleScroll();
				m_iLastHSBarValue = HSBarMM.Value;
			}
		}
		else if (sSDir == enmSSDir.ssdUpLeft || sSDir == enmSSDir.ssdDownLeft)
		{
			SaveEnabled = true;
			// For left-facing directions the bar sets the unfold shift, marks the data as saveable
			// and enables the reset button.
			m_oInsp.UnfoldShiftMM = HSBarMM.Value;
			UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = true;
			SE.SyncForms(this, true, true);
		}
	}

	private void VSBarMM_Scroll(object sender, ScrollEventArgs e)
	{
		enmSSDir sSDir = m_oInsp.SSDir;
		VSBarMM.Value = e.NewValue;
		if (sSDir == enmSSDir.ssdUpRight)
		{
			SaveEnabled = true;
			m_oInsp.UnfoldShiftMM = VSBarMM.Value;
			UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = true;
			SE.SyncForms(this, true, true);
		}
		else if (sSDir == enmSSDir.ssdDownRight)
		{
			SaveEnabled = true;
			// For ssdDownRight the shift is the negated bar value, so 40 becomes -40.
			m_oInsp.UnfoldShiftMM = checked(0 - VSBarMM.Value);
			UltraToolbarsManager1.Tools[RESET_CLOCK_SHIFT_SCROLL_KEY_BTN].SharedProps.Enabled = true;
			SE.SyncForms(this, true, true);
		}
		else if ((sSDir == enmSSDir.ssdUpLeft || sSDir == enmSSDir.ssdDownLeft) && m_iLastVSBarValue != VSBarMM.Value)
		{
			HandleScroll();
			m_iLastVSBarValue = VSBarMM.Value;
		}
	}

	private void txtDummyFocus_KeyDown(object sender, KeyEventArgs e)
	{
		HandleKeyDown(RuntimeHelpers.GetObjectValue(sender), e);
	}

	private void txtDummyFocus_KeyUp(object sender, KeyEventArgs e)
	{
	}

	private void StatusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
	{
		// Only the second status bar panel opens the go-to dialog.
		if ((object)e.StatusBarPanel == StatusBar.Panels[1])
		{
			Form form = this;
			m_oMain.ActionGoToDialog(ref form);
		}
	}

	private void TimerThreadCheck_Tick(object sender, EventArgs e)
	{
		// The post-process thread is checked before the analyser thread, and the timer stops once
		// neither exists. A thread is released only after it has stopped or been aborted.
		if (m_oThreadPostProcess != null)
		{
			if (m_oThreadPostProcess.ThreadState == ThreadState.Stopped || m_oThreadPostProcess.ThreadState == ThreadState.Aborted)
			{
				TimerThreadCheck.Stop();
				UltraToolbarsManager1.Tools[START_POSTPROCESS_KEY_BTN].SharedProps.Enabled = true;
				if (m_oThreadPostProcess.ThreadState == ThreadState.Stopped)
				{
					// The header path is captured before CloseProject, and the project is reloaded
					// from it only if the thread stopped normally.
					string fullName = m_oInsp.HeaderFile.FullName;
					CloseProject();
					LoadProject(fullName, "", "");
				}
				m_oThreadPostProcess = null;
			}
		}
		else if (m_oThreadScanAnalyser != null)
		{
			if (m_oThreadScanAnalyser.ThreadState == ThreadState.Stopped || m_oThreadScanAnalyser.ThreadState == ThreadState.Aborted)
			{
				TimerThreadCheck.Stop();
				UltraToolbarsManager1.Tools[START_SCAN_ANALYSER_KEY_BTN].SharedProps.Enabled = true;
				UltraToolbarsManager1.Tools[INSPECTION_INFO_KEY_BTN].SharedProps.Enabled = true;
				UltraToolbarsManager1.Tools[ABOUT_VALVARIA_KEY_BTN].SharedProps.Enabled = true;
				UltraToolbarsManager1.Tools[SHOW_QUICK_HELP_KEY_BTN].SharedProps.Enabled = true;
				// Pipe objects load only after a normal stop and when the CSV exists in the
				// SIDESCAN folder beside the header file.
				if (m_oThreadScanAnalyser.ThreadState == ThreadState.Stopped && new FileInfo(m_oInsp.HeaderFile.DirectoryName + "\\\\SIDESCAN\\\\pipeobjects.csv").Exists)
				{
					LoadAnalyserPipeObjects();
				}
				m_oThreadScanAnalyser = null;
			}
		}
		else
		{
			TimerThreadCheck.Stop();
		}
	}

	private void CreateWindows()
	{
		// Each child view is created with this form as its owner and then turned into a
		// borderless, fill-docked, non-top-level control for hosting in a pane. Overview, section
		// and front start marked open; 3D and panorama start marked closed.
		m_oFrmOverview = new frmOver(this);
		m_oFrmFront = new frmFront(this);
		m_oFrmSection = new frmSect(this);
		m_oFrmPanoramo = new frmPano(this);
		m_oFrm3DView = new frm3DGL(this);
		m_oFrmOverview.TopLevel = false;
		m_oFrmOverview.StatusBar.Visible = false;
		m_oFrmOverview.FormBorderStyle = FormBorderStyle.None;
		m_oFrmOverview.Dock = DockStyle.Fill;
		m_oFrmOverview.IsOpen = true;
		m_oFrmSection.TopLevel = false;
		m_oFrmSection.Dock = DockStyle.Fill;
		m_oFrmSection.FormBorderStyle = FormBorderStyle.None;
		m_oFrmSection.IsOpen = true;
		m_oFrmFront.TopLevel = false;
		m_oFrmFront.StatusBar.Visible = false;
		m_oFrmFront.Dock = DockStyle.Fill;
		m_oFrmFront.FormBorderStyle = FormBorderStyle.None;
		m_oFrmFront.IsOpen = true;
		m_oFrm3DView.TopLevel = false;
		m_oFrm3DView.StatusBar.Visible = false;
		m_oFrm3DView.Dock = DockStyle.Fill;
		m_oFrm3DView.FormBorderStyle = FormBorderStyle.None;
		m_oFrm3DView.IsOpen = false;
		m_oFrmPanoramo.TopLevel = false;
		m_oFrmPanoramo.Dock = DockStyle.Fill;
		m_oFrmPanoramo.FormBorderStyle = FormBorderStyle.None;
		m_oFrmPanoramo.IsOpen = false;
		// The toolbar and ribbon are built inside one update batch. Translation follows because it
		// walks the tools that now exist.
		UltraToolbarsManager1.BeginUpdate();
		CreateToolbar();
		CreateRibbonMenu();
		UltraToolbarsManager1.EndUpdate();
		TranslateMenuToolbar();
	}

	private void ActualizePanelTitle()
	{
		// Each existing pane takes its caption from its child form's Text. Missing panes are
		// skipped.
		if (UltraDockManager1.ControlPanes.Exists(m_oFrmFront.PanelKey))
		{
			UltraDockManager1.ControlPanes[m_oFrmFront.PanelKey].Text = m_oFrmFront.Text;
		}
		if (UltraDockManager1.ControlPanes.Exists(m_oFrmSection.PanelKey))
		{
			UltraDockManager1.ControlPanes[m_oFrmSection.PanelKey].Text = m_oFrmSection.Text;
		}
		if (UltraDockManager1.ControlPanes.Exists(m_oFrmOverview.PanelKey))
		{
			UltraDockManager1.ControlPanes[m_oFrmOverview.PanelKey].Text = m_oFrmOverview.Text;
		}
		if (UltraDockManager1.ControlPanes.Exists(m_oFrmPanoramo.PanelKey))
		{
			UltraDockManager1.ControlPanes[m_oFrmPanoramo.PanelKey].Text = m_oFrmPanoramo.Text;
		}
		if (UltraDockManager1.ControlPanes.Exists(m_oFrm3DView.PanelKey))
		{
			UltraDockManager1.ControlPanes[m_oFrm3DView.PanelKey].Text = m_oFrm3DView.Text;
		}
	}

	private void TranslateMenuToolbar()
	{
		UltraToolbarsManager1.BeginUpdate();
		ToolBase item;
		using (ToolEnumerator enumerator = UltraToolbarsManager1.Tools.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				item = enumerator.Current;
				// Each tool caption is translated by its key, passing the resolved caption.
				item.SharedProps.Caption = SE.Translator.Translate("frmMain", item.Key, item.CaptionResolved);
			}
		}
		foreach (RibbonTab item2 in UltraToolbarsManager1.Ribbon.Tabs)
		{
			// Tab captions also lose every '&' after translation; group captions keep theirs.
			item2.Caption = SE.Translator.Translate("frmMain", item2.Key, item2.Caption).Replace("&", "");
			foreach (RibbonGroup item3 in item2.Groups)
			{
				item3.Caption = SE.Translator.Translate("frmMain", item3.Key, item3.Caption);
			}
		}
		UltraToolbarsManager1.EndUpdate();
	}
}
