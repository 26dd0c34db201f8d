/*
 * Shows the inspection in a Direct3D view. CreateDevice builds a clsDev3D from the inspection's
 * sidescan panels and geometry, and Render draws it at the current position and refreshes the
 * status bar. Paint, Resize, key input and the render timer all end in Render, so every path
 * checks for a null device first. Moving along the pipe goes through SpeedMM: a nonzero speed
 * advances the inspection position on each timer tick until mouse up sets it back to zero. When a
 * second main form exists, input on the active 3D view is also passed to the other form's 3D view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using TORLATIX.ScanEx;
using TORLATIX.Tech.CS;

namespace TORLATIX.ScanExplorer
{
	internal partial class frmD3D : frmBase
	{
		internal frmD3D(frmMain main)
		{
			// Handlers are attached before InitializeComponent, and both menu items are created
			// before it through their property setters, which also subscribe their Click handlers.
			Paint += new PaintEventHandler(frmD3D_Paint);
			Resize += new EventHandler(frmD3D_Resize);
			KeyDown += new KeyEventHandler(frmD3D_KeyDown);
			MouseDown += new MouseEventHandler(frmD3D_MouseDown);
			MouseMove += new MouseEventHandler(frmD3D_MouseMove);
			MouseUp += new MouseEventHandler(frmD3D_MouseUp);
			MouseWheel += new MouseEventHandler(frmD3D_MouseWheel);
			Closing += new System.ComponentModel.CancelEventHandler(frmD3D_Closing);
			m_oDev = null;
			m_bAppIdleIsAttached = false;
			m_bHasRotated = false;
			m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
			m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			m_oMain = main;
			m_oInsp = main.Insp;
			// Reads the stored acceptance date of the restriction notice in dd-MM-yyyy form, or
			// the built-in default when none is stored.
			string sExpiryDate = SE.Config.GetString("GENERAL", "RESTRICTION_3DVIEW", "31-12-2000");
			m_oExpiryDate = DateTime.ParseExact(sExpiryDate, "dd-MM-yyyy", null);
			// The notice counts as expired 30 days after the stored date; HandleMouseUp compares
			// against this.
			m_oExpiryDate = m_oExpiryDate.AddDays((double)30f);
		}

		internal bool CreateDevice()
		{
			// Returns false if a device already exists or if Direct3D device creation fails, so a
			// second call never replaces a live device.
			if ((m_oDev == null))
			{
				m_fSSMin = new float[m_oInsp.SS.Length];
				for (int iPanel = 0; iPanel <= m_oInsp.SS.Length - 1; iPanel++)
				{
					// Each panel's start distance is made relative to the inspection offset and
					// divided by 1000; for example iMinMM 2500 with OffsetDistMM 500 gives 2.0.
					m_fSSMin[iPanel] = (float)(m_oInsp.SS[iPanel].iMinMM - m_oInsp.OffsetDistMM) / 1000f;
				}
				
				m_oDev = new clsDev3D(this,
				                      ref m_fSSMin,
				                      (float)m_oInsp.MaxDistMM / 1000f,
				                      m_oInsp.SS[0].iSSW,
				                      m_oInsp.SSH,
				                      (float)((m_oInsp.DiameterMM / 2000d)),
				                      (float)modGlobal.ClockH2Deg(sSSPos.startH),
				                      (float)m_oInsp.UnfoldDir);
				
				if ((m_oDev != null) && (m_oDev.CreateD3DDevice()))
				{
					// The field of view comes from preferences and must be applied to the
					// projection matrix before the first Render uses it.
					m_oDev.Cam.FieldOfViewDEG = SE.Prefs.iFOV3D;
					m_oDev.ApplyProjectionMatrix();
					Render();
					return true;
				}
			}
			return false;
		}

		internal void Render()
		{
			if ((m_oDev != null))
			{
				// Same scaling as CreateDevice plus the user's 3D offset: position 12000, offset
				// 500 and iDistOffset3D 200 render at 11.7.
				m_oDev.Render((m_oInsp.Pos.DistMM - m_oInsp.OffsetDistMM + SE.Prefs.iDistOffset3D) / 1000f);
				Text = str3DView.Text;
				StatusBar.Panels[0].Text = m_oMain[clsGraphic.eUnit] + " (" + clsUC.LenStr((float)SE.Prefs.iDistOffset3D, clsGraphic.eUnit) + ")";
				StatusBar.Panels[1].Text = m_oDev.Cam.FieldOfViewDEG.ToString("0") + "°";
				StatusBar.Panels[2].Text = m_oDev.Cam.AngleFromAxis.ToString("0") + "°";
			}
		}

		private void ContextMenu1_Popup(object sender, EventArgs e)
		{
			// The menu is rebuilt on each popup so translated texts and the TopMost check mark are
			// current; it gets items only when no graphic is selected.
			ContextMenu1.MenuItems.Clear();
			m_oMnuContextCorrectGamma.Text = strGamma.Text;
			m_oMnuContextKeepWindowTopMost.Text = m_oMain.strMnuKeepTopMost.Text;
			m_oMnuContextKeepWindowTopMost.Checked = TopMost;

			if (m_oInsp.SelectedGraphic == null)
			{
				ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
				ContextMenu1.MenuItems.Add("-");
				ContextMenu1.MenuItems.Add(m_oMnuContextKeepWindowTopMost);
			}
			else if (Cursor == Cursors.Cross)
			{
			}
		}

		private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
		{
			frmBase frmParent = this;
			dlgGamma frm = new dlgGamma(ref frmParent);
			SE.Translator.Translate(frm);
			frm.ShowDialog(this);
			frm.Dispose();
			
			
			// Brightness is a saved setting, so the first main form's save action is enabled
			// afterwards.
			SE.FrmM1.SaveEnabled = true;
		}

		private void m_oMnuContextKeepWindowTopMost_Click(object sender, EventArgs e)
		{
			TopMost = !TopMost;
			m_oMnuContextKeepWindowTopMost.Checked = TopMost;
		}

		private void frmD3D_Paint(Object sender, PaintEventArgs e)
		{
			Render();
		}

		private void frmD3D_Resize(Object sender, EventArgs e)
		{
			Render();
		}

		private void frmD3D_KeyDown(Object sender, KeyEventArgs e)
		{
			HandleKeyDownEvent(sender, e);
			frmMain frm2In1 = SE.FrmM2;
			if (frm2In1 != null)
			{
				frmMain frm1 = SE.FrmM1;
				// Input is forwarded only when this form is the active 3D view of one main form
				// and the other main form has one too; the forwarded call goes to the Handle
				// method directly, so it is not passed back again.
				if ((this == frm1.Frm3) & IsActive() & frm2In1.Frm3 != null)
				{
					frm2In1.Frm3.HandleKeyDownEvent(sender, e);
				}
				if ((this == frm2In1.Frm3) & IsActive() & frm1.Frm3 != null)
				{
					frm1.Frm3.HandleKeyDownEvent(sender, e);
				}
			}
		}

		private void frmD3D_MouseDown(Object sender, MouseEventArgs e)
		{
			HandleMouseDown(sender, e);
			frmMain frm2In1 = SE.FrmM2;
			if (frm2In1 != null)
			{
				frmMain frm1 = SE.FrmM1;
				if ((this == frm1.Frm3) & IsActive() & frm2In1.Frm3 != null)
				{
					frm2In1.Frm3.HandleMouseDown(sender, e);
				}
				if ((this == frm2In1.Frm3) & IsActive() & frm1.Frm3 != null)
				{
					frm1.Frm3.HandleMouseDown(sender, e);
				}
			}
		}

		private void frmD3D_MouseMove(Object sender, MouseEventArgs e)
		{
			HandleMouseMove(sender, e);
			
			
			frmMain frm2In1 = SE.FrmM2;
			if (frm2In1 != null)
			{
				frmMain frm1 = SE.FrmM1;
				if ((this == frm1.Frm3) & IsActive() & frm2In1.Frm3 != null)
				{
					frm2In1.Frm3.HandleMouseMove(sender, e);
				}
				if ((this == frm2In1.Frm3) & IsActive() & frm1.Frm3 != null)
				{
					frm1.Frm3.HandleMouseMove(sender, e);
				}
			}
		}

		private void frmD3D_MouseUp(Object sender, MouseEventArgs e)
		{
			HandleMouseUp();
			
			
			frmMain frm2In1 = SE.FrmM2;
			if (frm2In1 != null)
			{
				frmMain frm1 = SE.FrmM1;
				if ((this == frm1.Frm3) & IsActive() & frm2In1.Frm3 != null)
				{
					frm2In1.Frm3.HandleMouseUp();
				}
				if ((this == frm2In1.Frm3) & IsActive() & frm1.Frm3 != null)
				{
					frm1.Frm3.HandleMouseUp();
				}
			}
		}

		private void frmD3D_MouseWheel(Object sender, MouseEventArgs e)
		{
			HandleMouseWheel(sender, e);
		}

		private void frmD3D_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is cancelled and the form is hidden instead; setting SpeedMM to 0 stops the
			// timer before the device is disposed.
			e.Cancel = true;
			if ((m_oDev != null))
			{
				SpeedMM = 0;
				m_oDev.Dispose();
				m_oDev = null;
			}
			m_bIsOpen = false;
			Hide();
		}

		private void StatusBar_PanelClick(Object sender, StatusBarPanelClickEventArgs e)
		{
			// Only the first panel, which shows the position, reacts and opens the main form's
			// go-to dialog.
			if (e.StatusBarPanel == StatusBar.Panels[0]) // position
			{
				{
					Form frmCaller = this;
					m_oMain.ActionGoToDialog(ref frmCaller);
				}
			}
		}
		private void HandleKeyDownEvent(object sender, KeyEventArgs e)
		{
			if ((m_oDev != null))
			{
				switch (e.KeyCode)
				{
					case Keys.Up:
						{
							m_oDev.Cam.Walk(0.1f);
							break;
						}
					case Keys.Down:
						{
							m_oDev.Cam.Walk(-0.1f);
							break;
						}
					case Keys.F1:
						{
							m_oDev.ShowCaps();
							break;
						}
					default:
						{
							// Keys the 3D view does not use go to the main form, and the view is
							// rendered again in every case.
							m_oMain.HandleKeyDown(sender, e);
							break;
						}
				}
				Render();
			}
		}

		private void HandleMouseWheel(Object sender, MouseEventArgs e)
		{
			if (ModifierKeys == Keys.Shift)
			{
				// Only the sign of the wheel delta counts, so each wheel event moves the offset by
				// exactly 10 in either direction, and only with Shift alone held down.
				SE.Prefs.iDistOffset3D += (10 * Math.Sign(e.Delta));
				Render();
				m_oMain.SaveEnabled = true;
			}
			else
			{
				// Without Shift the wheel scrolls the main form, inverted and scaled by the wheel
				// direction preference.
				m_oMain.ScrollDelta = (0 - e.Delta) * SE.Prefs.iMouseWheelDir;
				m_oMain.HandleScroll();
			}
		}

		private void HandleMouseUp()
		{
			SpeedMM = 0;
			if (m_bHasRotated)
			{
				m_bHasRotated = false;
				// After a rotation the notice appears once the expiry has passed; accepting it
				// stores today's date and moves the expiry 30 days ahead.
				if (DateTime.Compare(DateTime.Now, m_oExpiryDate) > 0)
				{
					dlgRestriction frmRest = new dlgRestriction();
					SE.Translator.Translate(frmRest);
					frmRest.RestrictionText = strRestr1.Text + Constants.vbCrLf + strRestr2.Text + Constants.vbCrLf + strRestr3.Text + Constants.vbCrLf + strRestr4.Text + Constants.vbCrLf + strRestr5.Text;
					if (frmRest.ShowDialog() == DialogResult.OK)
					{
						SE.Config.Set("GENERAL", "RESTRICTION_3DVIEW", DateAndTime.Now.ToString("dd-MM-yyyy"));
						m_oExpiryDate = DateAndTime.Now.AddDays(30);
					}
				}
			}
		}

		internal void ReloadTextures()
		{
			if ((m_oDev != null))
			{
				m_oDev.ReloadTextures();
			}
		}

		internal void SaveFrameAsBmp(string sFilename)
		{
			if ((m_oDev != null))
			{
				m_oDev.SaveFrameAsBmp(sFilename);
			}
		}

		internal void ResetView()
		{
			if ((m_oDev != null))
			{
				m_oDev.Cam.ResetRotation();
				Render();
			}
		}

		private System.Drawing.Bitmap m_oDev_GetBitmap(int curImgIndex)
		{
			// Asks the image cache for the requested image with two neighbours on each side and
			// the current gamma; index 10 asks for 8 to 12.
			return (Bitmap)m_oMain.ImgCache.GetImg(curImgIndex - 2, curImgIndex + 2, curImgIndex, (float)m_oMain.GammaExp);
		}

		internal void OnApplicationIdle(object sender, EventArgs e)
		{
			
			
			Console.Write(".");
			TORLATIX.Core.clsWinAPI.Message msg = new TORLATIX.Core.clsWinAPI.Message();
			// Loops while PeekMessage reports that no message is waiting, advancing and rendering
			// only while the speed is nonzero.
			while (!TORLATIX.Core.clsWinAPI.PeekMessage(ref msg, System.IntPtr.Zero, 0, 0, 0))
			{
				if (m_iSpeedMM != 0)
				{
					m_oInsp.PosDistMM += m_iSpeedMM;
					
					Render();
					SE.SyncForms(m_oMain, false, false);
				} // If
			} // While
		}

		/// <summary>
		/// With the designer's 50 ms interval the timer ticks about 20 times a second, so a speed
		/// of 20 moves about 400 mm per second; at speed zero the timer turns itself off.
		/// </summary>
		private void RenderTimer_Tick(object sender, EventArgs e)
		{
			if (m_iSpeedMM != 0)
			{
				m_oInsp.PosDistMM += m_iSpeedMM;
				Render();
				SE.SyncForms(null, false, false);
			} // If
			else
			{
				RenderTimer.Enabled = false;
			}
		}

		internal void ApplyToolTipTranslation()
		{
			// The translated texts use "<br>" for line breaks, which become CRLF so the tooltips
			// show several lines.
			StatusBar.Panels[0].ToolTipText = strTTPanel0.Text.Replace("<br>", "\r\n");
			StatusBar.Panels[1].ToolTipText = strTTPanel1.Text.Replace("<br>", "\r\n");
			StatusBar.Panels[2].ToolTipText = strTTPanel2.Text.Replace("<br>", "\r\n");
		}
	}
}
