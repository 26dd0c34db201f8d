/*
 * Converts between window pixels and pipe positions, given as distance in millimetres plus a clock
 * position or unfolded circumference, for each of the four scan directions. It also drives the
 * life of drawn graphics: finishing, deleting, editing and stepping between them, with messages to
 * ValvaRia. All of this works on the shared inspection object m_oInsp, which holds the current
 * position, the selected graphic and the graphic list, and SE.SyncForms then refreshes the other
 * views. Any method that reads SelectedGraphic needs it to be set first. Each method that sends a
 * message takes ValvaRiaString before it clears the selection. The close handler runs in two
 * passes: the first sends CLOSED and closes again.
 */
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.CS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ScanExplorer
{
    internal partial class frmMain : frmBase
	{
		/// <summary>
		/// Each branch first removes the side panes from x, then scales the pixel offset by
		/// m_dMMScrPX (millimetres per screen pixel). For example, in left-right mode a pixel 100
		/// px right of m_iCenterXPX at 2 mm/px and DistMM 10000 gives X = 10200. An unmatched
		/// direction returns (0,0).
		/// </summary>
		private Point WndPosToMMPos(int x, int y)
		{
			Point mmPos = default(Point);
			enmSSDir ssDir = m_oInsp.SSDir;
			int clockOffsetMM = m_shiftClockMM + m_oInsp.OffsetClockMM;
			if (ssDir == enmSSDir.ssdLeftRight)
			{
				x -= m_leftPanesWidth + m_shiftLeft;
				mmPos.X = (int)Math.Round(m_oInsp.Pos.DistMM + (x - m_iCenterXPX) * m_dMMScrPX);
				mmPos.Y = (int)Math.Round((y - m_oRc.Y - m_iRulerH) * m_dMMScrPX) - clockOffsetMM;
			}
			else if (ssDir == enmSSDir.ssdTopDown)
			{
				x -= m_leftPanesWidth - 4;
				// In top-down mode the distance axis runs along the window's y and the
				// circumference along x, so the two roles swap.
				mmPos.X = (int)Math.Round(m_oInsp.Pos.DistMM + (y - m_iCenterXPX - m_oRc.X) * m_dMMScrPX);
				mmPos.Y = (int)Math.Round((m_oRc.Height - m_iRulerH - (x - VSBarMM.Width)) * m_dMMScrPX) - clockOffsetMM;
			}
			else if (ssDir == enmSSDir.ssdBottomUp)
			{
				x -= m_leftPanesWidth + m_iRulerH + 2;
				// Bottom-up measures distance upward from the bottom edge of the client area.
				mmPos.X = (int)Math.Round(m_oInsp.Pos.DistMM + (ClientRectangle.Height - y - m_iCenterXPX - m_oRc.X) * m_dMMScrPX);
				mmPos.Y = (int)Math.Round((x - m_iRulerH) * m_dMMScrPX) - clockOffsetMM;
			}
			else if (ssDir == enmSSDir.ssdRightLeft)
			{
				x += m_rightPanesWidth + m_shiftRight;
				// Right-left mirrors both axes, measuring from the right and bottom edges.
				mmPos.X = (int)Math.Round(m_oInsp.Pos.DistMM + (ClientRectangle.Width - x - m_iCenterXPX) * m_dMMScrPX);
				mmPos.Y = (int)Math.Round((ClientRectangle.Height - y - m_oRc.Y - m_iRulerH) * m_dMMScrPX) - clockOffsetMM;
			}
			return mmPos;
		}

		/// <summary>
		/// X is the distance past m_iMinXMM divided by millimetres per pixel. Y comes from the
		/// clock fraction: hours past startH over 12. For example, 3 hours gives 0.25, or 0.75 when
		/// UnfoldDir is -1, so with m_iDstH 400 and no shift the point lands 100 or 300 px below
		/// the ruler.
		/// </summary>
		private Point WndPosFromSSPos(ref sSSPos Pos)
		{
			Point wndPos = default(Point);
			wndPos.X = m_oRc.X + (int)Math.Round((Pos.DistMM - m_iMinXMM) / m_dMMScrPX);
			double clockRatio = (Pos.ClockH - sSSPos.startH) / 12f;
			if (m_oInsp.UnfoldDir == -1)
			{
				clockRatio = 1d - clockRatio;
			}
			// m_shiftClockMM is added as a fraction of the full unfold length, so the clock shift
			// scrolls the image by the same share of m_iDstH.
			wndPos.Y = m_oRc.Top + m_iRulerH + (int)Math.Round((clockRatio + (double)m_shiftClockMM / (double)sSSPos.maxUnfoldMM) * m_iDstH);
			return wndPos;
		}

		/// <summary>
		/// Applies the single-point mapping to each point, but leaves indices 4 and 5 at (0,0).
		/// secondDrawShiftY is only written when a point falls above the drawing top (+m_iDstH) or
		/// below m_iDstH (-m_iDstH). If several points trigger, the last one wins. Otherwise the
		/// caller's value is left untouched.
		/// </summary>
		private Point[] WndPosFromSSPos(ref sSSPos[] Pos, ref int secondDrawShiftY)
		{
			Point[] wndPositions = new Point[Pos.Length];
			for (int i = 0; i < wndPositions.Length; i++)
			{
				if (i != 4 && i != 5)
				{
					wndPositions[i].X = m_oRc.X + (int)Math.Round((Pos[i].DistMM - m_iMinXMM) / m_dMMScrPX);
					double clockRatio = (Pos[i].ClockH - sSSPos.startH) / 12f;
					if (m_oInsp.UnfoldDir == -1)
					{
						clockRatio = 1d - clockRatio;
					}
					wndPositions[i].Y = (int)Math.Round(m_oRc.Y + m_iRulerH + (clockRatio + (double)m_shiftClockMM / (double)sSSPos.maxUnfoldMM) * m_iDstH);
					if (wndPositions[i].Y < m_oRc.Y + m_iRulerH)
					{
						secondDrawShiftY = m_iDstH;
					}
					if (wndPositions[i].Y > m_iDstH)
					{
						secondDrawShiftY = -m_iDstH;
					}
				}
			}
			return wndPositions;
		}

		/// <summary>
		/// Copies the toolbar check into the context menu and m_bGraphicsAreHidden, and disables
		/// every drawing tool while graphics are hidden. It clears the selection and the active
		/// tool so that no half-edited graphic stays in use, then passes the flag to the front and
		/// overview forms before syncing and repainting.
		/// </summary>
		private void HideAllGraphics()
		{
			m_oMnuContextHideAll.Checked = m_hideAllGraphics.Checked;
			m_bGraphicsAreHidden = m_oMnuContextHideAll.Checked;
			m_polylineBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_polygonBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_rectangleBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_measure2DBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_measure3DBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_pointBtn.SharedProps.Enabled = !m_oMnuContextHideAll.Checked;
			m_oInsp.SelectedGraphic = null;
			m_oInsp.SelectedPoint = -1;
			Tool = enmGraphicTool.gtNone;
			m_oFrmFront.HideAllGraphics = m_hideAllGraphics.Checked;
			m_oFrmOverview.HideAllGraphics = m_hideAllGraphics.Checked;
			SE.SyncForms(this, true, true);
			Invalidate();
		}

		/// <summary>
		/// The property dialog appears only when another starter launched the app and this is the
		/// first main window. In every other case the just-drawn graphic is discarded at once.
		/// </summary>
		internal void FinishGraphic(Form frmParent)
		{
			if (SE.AppStarter != enmAppStarter.asStandalone && MyMain == SE.FrmM1)
			{
				m_oInsp.SelectedGraphic.SetCorners();
				clsInspection inspection = m_oInsp;
				clsGraphic graphic = inspection.SelectedGraphic;
				frmBase parent = this;
				// dlgProp takes the graphic by ref, so the local copy is written back into the
				// inspection after construction.
				dlgProp propDialog = new dlgProp(ref m_oInsp, ref graphic, ref parent, true, SE.Prefs.bShowObservationPropertyDialog);
				inspection.SelectedGraphic = graphic;
				SE.Translator.Translate(propDialog);
				string action = "";
				if (propDialog.ShowDialog() == DialogResult.OK)
				{
					m_oInsp.SelectedGraphic = propDialog.graphic;
					SaveEnabled = true;
					if (m_oInsp.SelectedGraphic.IsInValvaRia)
					{
						action = "CREATED";
						m_oInsp.ObservationGraphic = m_oInsp.SelectedGraphic;
					}
				}
				else
				{
					// Clearing IsInValvaRia before deleting stops DeleteSelectedGraphic from asking
					// the user and from sending a delete message for a graphic that was never
					// reported.
					m_oInsp.SelectedGraphic.IsInValvaRia = false;
					DeleteSelectedGraphic();
					Tool = enmGraphicTool.gtNone;
					Cursor = Cursors.Arrow;
					return;
				}
				// The jump methods walk this list by index and stop at the first graphic past the
				// current distance, so the order set here decides which graphic they reach.
				m_oInsp.GraphicList.Sort(new cGraphicComparer());
				if (action == "CREATED")
				{
					// The message text is read from the selected graphic, so it must be captured
					// before the selection is cleared.
					string valvaRiaString = m_oInsp.SelectedGraphic.ValvaRiaString();
					m_oInsp.SelectedGraphic = null;
					SendMsgToValvaRia("CREATED", valvaRiaString);
				}
			}
			else
			{
				// The flag is cleared so that DeleteSelectedGraphic neither prompts nor sends a
				// message.
				m_oInsp.SelectedGraphic.IsInValvaRia = false;
				DeleteSelectedGraphic();
			}
			Tool = enmGraphicTool.gtNone;
			Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// A graphic already in ValvaRia needs a choice. Yes sends DELETEOBSERVATION and No sends
		/// DELETED; No is the default button. Cancel returns before anything is removed. Other
		/// graphics are removed silently.
		/// </summary>
		internal void DeleteSelectedGraphic()
		{
			string action = "";
			if (m_oInsp.SelectedGraphic.IsInValvaRia)
			{
				switch (MessageBox.Show(strMsgDelete.Text, SE.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
				{
					case DialogResult.Cancel:
						return;
					case DialogResult.Yes:
						action = "DELETEOBSERVATION";
						break;
					case DialogResult.No:
						action = "DELETED";
						break;
				}
			}
			// Taken before removal, because the selection is cleared below.
			string valvaRiaString = m_oInsp.SelectedGraphic.ValvaRiaString();
			m_oInsp.GraphicList.Remove(m_oInsp.SelectedGraphic);
			m_oInsp.UpdateGraphicsLayerList();
			Tool = enmGraphicTool.gtNone;
			m_oInsp.SelectedGraphic = null;
			// The multiple-delete button stays enabled only while graphics remain.
			UltraToolbarsManager1.Tools[DEL_MULTIPLE_GRAPHICS_KEY_BTN].SharedProps.Enabled = m_oInsp.GraphicList.Count > 0;
			if (action != "")
			{
				SendMsgToValvaRia(action, valvaRiaString);
			}
			SaveEnabled = true;
		}

		/// <summary>
		/// Selects the first graphic in list order whose distance is strictly greater than the
		/// current one. Graphics at exactly the current distance are skipped, and nothing happens
		/// at the end of the list.
		/// </summary>
		internal void JumpToNextGraphic()
		{
			if (m_oInsp.GraphicList.Count > 0)
			{
				for (int i = 0; i < m_oInsp.GraphicList.Count; i++)
				{
					clsGraphic graphic = (clsGraphic)m_oInsp.GraphicList[i];
					if (graphic.Position.DistMM > m_oInsp.Pos.DistMM)
					{
						m_oInsp.Pos = graphic.Position;
						m_oInsp.SelectedGraphic = graphic;
						if (m_oInsp.ScanApp == enmScanApp.saPanoramo)
						{
							// The Panoramo viewer is turned to the graphic's angle, rounded to
							// whole degrees.
							m_oFrmPanoramo.SetPanoViewerPhi((int)Math.Round((double)m_oInsp.SelectedGraphic.Position.GetDegrees()));
						}
						SE.SyncForms(this, true, true);
						return;
					}
				}
			}
		}

		/// <summary>
		/// The mirror of JumpToNextGraphic: it scans from the end for the first graphic strictly
		/// before the current distance.
		/// </summary>
		internal void JumpToPrevGraphic()
		{
			if (m_oInsp.GraphicList.Count > 0)
			{
				for (int i = m_oInsp.GraphicList.Count - 1; i >= 0; i--)
				{
					clsGraphic graphic = (clsGraphic)m_oInsp.GraphicList[i];
					if (graphic.Position.DistMM < m_oInsp.Pos.DistMM)
					{
						m_oInsp.Pos = graphic.Position;
						m_oInsp.SelectedGraphic = graphic;
						if (m_oInsp.ScanApp == enmScanApp.saPanoramo)
						{
							m_oFrmPanoramo.SetPanoViewerPhi((int)Math.Round((double)m_oInsp.SelectedGraphic.Position.GetDegrees()));
						}
						SE.SyncForms(this, true, true);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Rotates the text into the scan direction and swaps width and height for the 90° cases so
		/// the layout box fits the rotated area. The 1–2 px nudges offset the text from the edge.
		/// The container restores the original transform afterward, and left-right draws unchanged.
		/// </summary>
		internal void DrawStringHorizontal(Graphics g, string s, RectangleF rc, Font f, Brush b, StringFormat strFormat)
		{
			GraphicsContainer container = g.BeginContainer();
			enmSSDir ssDir = m_oInsp.SSDir;
			if (ssDir == enmSSDir.ssdTopDown)
			{
				Matrix transform = g.Transform;
				PointF origin = new PointF(rc.X, rc.Y);
				// Append applies the rotation after the transform the caller already set.
				transform.RotateAt(-90f, origin, MatrixOrder.Append);
				transform.Translate(-rc.Height, 0f);
				g.Transform = transform;
				float height = rc.Height;
				rc.Height = rc.Width;
				rc.Width = height;
				rc.X = rc.X + 2f;
			}
			else if (ssDir == enmSSDir.ssdBottomUp)
			{
				Matrix transform = g.Transform;
				PointF origin = new PointF(rc.X, rc.Y);
				transform.RotateAt(90f, origin, MatrixOrder.Append);
				transform.Translate(0f, -rc.Width);
				g.Transform = transform;
				float height = rc.Height;
				rc.Height = rc.Width;
				rc.Width = height;
				rc.Y = rc.Y + 2f;
			}
			else if (ssDir == enmSSDir.ssdRightLeft)
			{
				Matrix transform = g.Transform;
				PointF origin = new PointF(rc.X, rc.Y);
				transform.RotateAt(180f, origin, MatrixOrder.Append);
				transform.Translate(-rc.Width, -rc.Height);
				g.Transform = transform;
				rc.X = rc.X + 1f;
				rc.Y = rc.Y + 1f;
			}
			g.DrawString(s, f, b, rc, strFormat);
			g.EndContainer(container);
		}

		internal void ActionPrint()
		{
			if (m_oInsp.IsLoaded & SE.PrintSettings != null)
			{
				// With no installed printer a message is shown instead. Auto speed is zeroed and
				// forms synced before the dialog opens.
				if (PrinterSettings.InstalledPrinters.Count > 0)
				{
					m_iAutoSpeedMM = 0;
					SE.SyncForms(this, true, true);
					clsPrintSettings printSettings = SE.PrintSettings;
					dlgPrint printDialog = new dlgPrint(this, ref printSettings);
					SE.Translator.Translate(printDialog);
					printDialog.ShowDialog(this);
					printDialog.Dispose();
					return;
				}
				SE.Msg(this, strNoPrinter.Text);
			}
		}

		internal void ActionGoToDialog(ref Form parent)
		{
			// The ampersand mnemonic marker is stripped from the button caption to form the dialog
			// title.
			string caption = Strings.Replace(UltraToolbarsManager1.Tools[GO_TO_DISTANCE_KEY_BTN].SharedProps.Caption, "&", "", 1, -1, CompareMethod.Binary);
			dlgEnterText enterDialog = new dlgEnterText(caption, strEnterDistance.Text, 50);
			SE.Translator.Translate(enterDialog);
			if (enterDialog.ShowDialog(parent) == DialogResult.OK)
			{
				if (Versioned.IsNumeric(enterDialog.enteredText))
				{
					double enteredValue = clsNum.ToDbl(enterDialog.enteredText);
					double distanceMM = 0d;
					// Imperial input is read as feet; metric input is read as metres and rounded
					// to whole millimetres, so 12.5 becomes 12500.
					if (clsGraphic.eUnit == clsUC.enmMeasureUnit.muImperial)
					{
						distanceMM = clsUC.ftTomm(enteredValue);
					}
					else
					{
						distanceMM = (int)Math.Round(enteredValue * 1000d);
					}
					if (m_oInsp.ShowDistInverted)
					{
						// Inverted display counts from the far end. For example, with MaxDistMM
						// 50000, no offset and 12500 entered, the target is 37500.
						distanceMM = (m_oInsp.MaxDistMM - m_oInsp.OffsetDistMM) - distanceMM;
					}
					// The view jumps to the entered distance at mid-circumference (half of
					// maxUnfoldMM).
					m_oInsp.Pos = new sSSPos((int)Math.Round(distanceMM), sSSPos.maxUnfoldMM / 2, -1);
					if (m_oInsp.ScanApp == enmScanApp.saPanoramo)
					{
						m_oFrmPanoramo.SetPanoViewerPhiBI0();
					}
					SE.SyncForms(this, true, true);
					return;
				}
				SE.Msg(parent, "The entered value is not numeric.");
			}
		}

		/// <summary>
		/// Edits an existing graphic. wasInValvaRia records its state before the dialog so the
		/// outcome can be classified. Still reported: CHANGED, or CREATED if it was new. No longer
		/// reported: Yes/No/Cancel as in DeleteSelectedGraphic. A cancelled dialog sends nothing.
		/// In every path the graphic stays in the list, and the selection is cleared.
		/// </summary>
		internal void ActionShowPropDlg(frmBase parentForm)
		{
			clsInspection inspection = m_oInsp;
			clsGraphic graphic = inspection.SelectedGraphic;
			dlgProp propDialog = new dlgProp(ref m_oInsp, ref graphic, ref parentForm, false, true);
			inspection.SelectedGraphic = graphic;
			SE.Translator.Translate(propDialog);
			bool wasInValvaRia = m_oInsp.SelectedGraphic.IsInValvaRia;
			string action = "";
			if (propDialog.ShowDialog() == DialogResult.OK)
			{
				m_oInsp.SelectedGraphic = propDialog.graphic;
				SaveEnabled = true;
				if (m_oInsp.SelectedGraphic.IsInValvaRia)
				{
					if (wasInValvaRia)
					{
						action = "CHANGED";
					}
					else
					{
						action = "CREATED";
					}
					m_oInsp.ObservationGraphic = m_oInsp.SelectedGraphic;
				}
				else if (wasInValvaRia)
				{
					switch (MessageBox.Show(strMsgDelete.Text, SE.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
					{
						case DialogResult.Yes:
							action = "DELETEOBSERVATION";
							break;
						case DialogResult.No:
							action = "DELETED";
							break;
						case DialogResult.Cancel:
							action = "";
							break;
					}
				}
			}
			parentForm.Cursor = Cursors.Arrow;
			string valvaRiaString = m_oInsp.SelectedGraphic.ValvaRiaString();
			m_oInsp.SelectedGraphic = null;
			if (action != "")
			{
				SendMsgToValvaRia(action, valvaRiaString);
			}
			SE.SyncForms(this, true, true);
		}

		internal void ActionExportIPFImages()
		{
			if (m_oInsp.IsLoaded)
			{
				m_oInsp.ExportIPFImages(ProgBar);
			}
		}

		internal void SetUnit(clsUC.enmMeasureUnit unit)
		{
			// clsGraphic.eUnit is static, so the change affects every graphic; the sync redraws
			// them in the new unit.
			if (clsGraphic.eUnit != unit)
			{
				clsGraphic.eUnit = unit;
				SE.SyncForms(this, true, true);
				m_metricBtn.InitializeChecked(unit == clsUC.enmMeasureUnit.muMetric);
				m_imperialBtn.InitializeChecked(unit == clsUC.enmMeasureUnit.muImperial);
			}
		}

		internal Image GetImgFromCache(int minI, int maxI, int curI, float gammaExp, float contrast)
		{
			Image image = m_oImgCache.GetImg(minI, maxI, curI, gammaExp, contrast);
			if (m_oInsp.ScanApp == enmScanApp.saColorMap)
			{
				// Colour-map scans replace the cached image's palette with the one from the
				// colour-map dialog.
				image.Palette = m_oColorMapDlg.Palette;
			}
			return image;
		}

        private async void frmMain_Closing(System.Object sender, CancelEventArgs e)
		{
			// Runs on every Closing call, including both passes and cancelled attempts.
			TORLATIX.Core.clsScreenSettingsHelper.SaveScreenSettings(this, TORLATIX.Core.VXRootPathsProvider.DocumentsRootPath + "\\\\ScanExplorer\\\\screenSetting.xml");

			// First pass: cancel, send CLOSED, yield briefly, then call Close again, which
			// re-enters with the flag set. The flag stays true afterward, so a later close attempt
			// after a refusal goes straight to the checks.
			if (m_allowCloseForm == false) {
				// Cancel the close event so the app doesn't close yet.
                e.Cancel = true;
                m_allowCloseForm = true;
                SendMsgToValvaRia("CLOSED", "");
				// Give the Communicator a moment to receive the CLOSED message.
				await Task.Delay(1);
                this.Close();
			} else {
				// Closing is refused while the post-process thread runs or when CloseProject
				// declines.
				if ((m_oThreadPostProcess != null) && m_oThreadPostProcess.ThreadState == System.Threading.ThreadState.Running)
				{
					Interaction.MsgBox("You can not close the ScanExplorer until the Post Process is finished.", MsgBoxStyle.OkOnly, null);
					e.Cancel = true;
				}
				else if (m_oInsp.IsLoaded && !CloseProject())
				{
					e.Cancel = true;
				}
				else
				{
					if (m_oFrmOverview != null)
					{
						m_oFrmOverview.Close();
						m_oFrmOverview.Dispose();
						m_oFrmOverview = null;
					}
					if (m_oFrmFront != null)
					{
						m_oFrmFront.Close();
						m_oFrmFront.Dispose();
						m_oFrmFront = null;
					}

					if (m_oFrmSection != null)
					{
						m_oFrmSection.Close();
						m_oFrmSection.Dispose();
						m_oFrmSection = null;
					}

					if (m_oFrmPanoramo != null)
					{
						// A failure while closing the Panoramo form is logged, and the reference
						// is still cleared.
						try
						{
							m_oFrmPanoramo.Close();
							m_oFrmPanoramo.Dispose();
						}
						catch (Exception eFrmPanoramo)
						{
							clsLogging.WriteMsg(clsLogging.enmMsgTypes.etError, clsCore.enmClassTypes.ctFmSscanEx, "frmMain", "frmMain_Closing", eFrmPanoramo.ToString());
						}
						m_oFrmPanoramo = null;
					}

					if (m_oColorMapDlg != null)
					{
						m_oColorMapDlg.Dispose();
						m_oColorMapDlg = null;
					}
					if (m_oImgCache != null)
					{
						m_oImgCache.Clear();
						m_oImgCache = null;
					}
					if (m_oGamma != null)
					{
						m_oGamma = null;
					}
					if (m_oPanoFX != null)
					{
						m_oPanoFX = null;
					}

					SE.SaveIniFile();


					// Only closing the first window counts as app termination, and only then is
					// the log file closed, after the final log line.
					bool bAppTerminating = false;

					// Closing the first main window shuts down the whole application, including
					// the second window. Closing the second window only disposes that instance.
					// Unless the app was started by ValvaRia, it also closes the first window.
					if (this == SE.FrmM1)
					{
						if (SE.FrmM2 != null)
						{
							SE.FrmM2.Close();
						}
						SE.Dispose();
						bAppTerminating = true;
					}
					else
					{
						// second main window is closed by the user: just close the 2nd instance
						SE.DisposeSecondMain();
						if (SE.AppStarter != enmAppStarter.asValvaRia && SE.FrmM1 != null)
						{
							SE.FrmM1.Close();
						}
					}

					SE.StopWaitForm();
					SE.Log("frmMain_Closing: " + DateAndTime.Now.ToString());
					if (bAppTerminating)
					{
						SE.CloseLogFile();
					}
				}
            }
		}
    }
}
