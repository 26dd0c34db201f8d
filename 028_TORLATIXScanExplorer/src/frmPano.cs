/*
 * Hosts a panorama viewer object inside a panel of this tool window and keeps its distance in step
 * with the current inspection position in both directions. CreatePanoViewer adjusts the viewer's
 * registry values, maps the UI language and initializes the viewer. If that fails, it opens the
 * front form instead. UpdatePanoViewer pushes the inspection distance into the viewer, while the
 * timer polls the viewer's distance and writes changes back, then syncs the other forms. Closing
 * only hides the form, and ClosePanoViewer is what disposes the viewer; the wrapper methods do
 * nothing when no viewer exists.
 */
#pragma warning disable IDE1006 // Naming Styles

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Application = System.Windows.Forms.Application;
using Cursors = System.Windows.Forms.Cursors;
using DockStyle = System.Windows.Forms.DockStyle;
using Point = System.Drawing.Point;


namespace TORLATIX.ScanExplorer
{
	internal class frmPano : frmBase
	{
		#region Windows Form-Designer; generierter Code

		/// <summary>
		/// Disposing the components container also disposes the timer, because InitializeComponent
		/// creates the timer with that container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.Panel _pnlPanoViewer;
		private System.Windows.Forms.Timer _TimerPanoViewer;
		private System.Windows.Forms.Label _strPanoInstall;
		private clsPanoViewer m_oPanoViewer;

		internal virtual Panel pnlPanoViewer
		{
			get { return _pnlPanoViewer; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			set { _pnlPanoViewer = value; }
		}

		internal virtual System.Windows.Forms.Timer TimerPanoViewer
		{
			get { return _TimerPanoViewer; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			set
			{
				// Moving the Tick handler from the old timer to the new one means that the
				// assignment in InitializeComponent wires up polling, and a replaced timer no
				// longer calls the handler.
				EventHandler obj = TimerPanoViewer_Tick1;
				System.Windows.Forms.Timer timerPanoViewer = _TimerPanoViewer;
				if (timerPanoViewer != null)
				{
					timerPanoViewer.Tick -= obj;
				}
				_TimerPanoViewer = value;
				timerPanoViewer = _TimerPanoViewer;
				if (timerPanoViewer != null)
				{
					timerPanoViewer.Tick += obj;
				}
			}
		}

		internal virtual Label strPanoInstall
		{
			get { return _strPanoInstall; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			set { _strPanoInstall = value; }
		}

		private System.ComponentModel.IContainer components;

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pnlPanoViewer = new System.Windows.Forms.Panel();
			TimerPanoViewer = new System.Windows.Forms.Timer(components);
			strPanoInstall = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pnlPanoViewer
			// 
			pnlPanoViewer.Location = new Point(0, 0);
			pnlPanoViewer.Name = "pnlPanoViewer";
			pnlPanoViewer.Size = new Size(120, 96);
			pnlPanoViewer.TabIndex = 11;
			// 
			// strPanoInstall
			// 
			strPanoInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
			strPanoInstall.Location = new Point(32, 16);
			strPanoInstall.Name = "strPanoInstall";
			strPanoInstall.Size = new Size(240, 192);
			strPanoInstall.TabIndex = 12;
			strPanoInstall.Text = "The internal IBAK Panoramo Viewer© could not be initialized successfully. Please open the external Panoramo Viewer from the Window menu.";
			strPanoInstall.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			strPanoInstall.Visible = false;
			// 
			// frmPano
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(296, 232);
			this.Controls.Add(strPanoInstall);
			this.Controls.Add(pnlPanoViewer);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmPano";
			this.Text = "IBAK Panoramo Viewer ©";
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The form events are subscribed before InitializeComponent, and the main form and its
		/// inspection are captured here for use by every later method. The three styles
		/// double-buffer painting and redraw on resize.
		/// </summary>
		internal frmPano( frmMain oMyMain )
		{
			this.Resize += frmPano_Resize;
			this.Activated += frmPano_Activated;
			this.Deactivate += frmPano_Deactivate;
			this.Closing += frmPano_Closing;
			this.KeyDown += frmPano_KeyDown;
			this.KeyPress += frmPano_KeyPress;
			m_oMain = oMyMain;
			m_oInsp = oMyMain.Insp;
			InitializeComponent();
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon( Application.ExecutablePath );
			this.SetStyle( System.Windows.Forms.ControlStyles.DoubleBuffer, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );
		}
		//-------------------> Constructor

		protected void CorrectRegKeyValue( ref Microsoft.Win32.RegistryKey regKey, string subKey )
		{
			// A numeric value is parsed with clsNum.ToDbl and written back as a string, which
			// rewrites the stored number in the current format. Non-numeric or absent values fail
			// IsNumeric and stay unchanged.
			string sValueIn = Conversions.ToString( regKey.GetValue( subKey ) );
			if (Microsoft.VisualBasic.Information.IsNumeric( sValueIn ))
			{
				double dValue = clsNum.ToDbl( sValueIn );
				regKey.SetValue( subKey, Conversions.ToString( dValue ) );
			}
		}
		//-------------------> CorrectRegKeyValue

		internal void CreatePanoViewer()
		{
			// The viewer is built only once, so calling this again while a viewer exists has no
			// effect.
			if (this.m_oPanoViewer == null)
			{
				//Buggy DLL 'Sleuth' fix *************************
				Microsoft.Win32.RegistryKey oRegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( "Software\\IBAK\\PanoViewForm\\PanoViewForm\\Main", true );
				// OpenSubKey returns null when the key does not exist, and the registry step is
				// then skipped.
				if (oRegKey != null)
				{
					this.CorrectRegKeyValue( ref oRegKey, "GammaKorr" );
					this.CorrectRegKeyValue( ref oRegKey, "AGammaKorr" );
					oRegKey.SetValue( "readme", "1" );
					oRegKey.Close();
				}

				//Language-'Sleuth' fix *************************
				string sLanguage;
				// Any language other than the four listed falls back to ENG; for example, "es"
				// gives "ENG".
				switch (frmBase.SE.Translator.GetISOBaseLanguage( frmBase.SE.Language ))
				{
					case "en":
						sLanguage = "ENG";
						break;
					case "fr":
						sLanguage = "FRA";
						break;
					case "de":
						sLanguage = "DEU";
						break;
					case "ja":
						sLanguage = "JPN";
						break;
					default:
						sLanguage = "ENG";
						break;
				}

				this.pnlPanoViewer.Visible = true;
				this.pnlPanoViewer.Dock = DockStyle.Fill;
				this.m_oPanoViewer = new clsPanoViewer();
				// The viewer starts at the offset-relative distance; for example, DistMM 5000 with
				// OffsetDistMM 1200 gives 3800. The checked context throws on overflow instead of
				// wrapping.
				if (!this.m_oPanoViewer.Init( this.Handle, this.pnlPanoViewer.Handle, m_oMain.Handle, m_oInsp.IPFFileInfo.FullName, checked( this.m_oInsp.Pos.DistMM - this.m_oInsp.OffsetDistMM ), sLanguage ))
				{
					// When Init fails, the front form is shown instead if it is not already open.
					// The distance is saved first and reapplied after Show and Activate, so the
					// front view opens at the same position.
					this.IsOpen = false;
					if (!this.m_oMain.FrmFront.IsOpen)
					{
						this.Cursor = Cursors.WaitCursor;
						int iDist = this.m_oInsp.Pos.DistMM;
						m_oMain.FrmFront.IsOpen = true;
						m_oMain.FrmFront.Show();
						m_oMain.FrmFront.Activate();
						m_oMain.Insp.PosDistMM = iDist;
						this.Cursor = Cursors.Arrow;
					}
				}
				// m_oPanoViewer remains set even after a failed Init, so this block still runs,
				// and IsCreated then chooses between polling and showing the install hint. Gamma
				// is the reciprocal of the front form's exponent; for example, 2.0 gives 0.5.
				if (this.m_oPanoViewer != null)
				{
					m_oPanoViewer.SetGammaCorr( 1f / this.m_oMain.FrmFront.GammaExp );
					this.m_oMain.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuPanoramo"].Visible = true;
					this.m_oMain.m_panoramoShow3DBtn.SharedProps.Enabled = m_oPanoViewer.HasPointCloud();
					if (m_oPanoViewer.IsCreated)
					{
						this.TimerPanoViewer.Start();
					}
					else
					{
						this.pnlPanoViewer.Visible = false;
						this.strPanoInstall.Visible = true;
					}
				}
			}
		}
		//-------------------> CreatePanoViewer

		internal void UpdatePanoViewer()
		{
			// No positions are pushed while the 3D edit button is checked. With inverted distance,
			// for example MaxDistMM 10000 and a relative 3800, the viewer receives 6200.
			if (this.m_oPanoViewer != null && !this.m_oMain.m_panoramoEdit3DBtn.Checked)
			{
				int iDistValue = checked( this.m_oInsp.Pos.DistMM - this.m_oInsp.OffsetDistMM );
				if (this.m_oInsp.IPF.IsDistInverted)
				{
					iDistValue = checked( this.m_oInsp.MaxDistMM - iDistValue );
				}
				this.m_oPanoViewer.Show( true, iDistValue );
			}
		}
		//-------------------> UpdatePanoViewer

		internal void ClosePanoViewer()
		{
			// Clearing the field lets a later CreatePanoViewer build a fresh viewer. The timer
			// stops so that ticks no longer poll, and the Panoramo ribbon tab is hidden.
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.Dispose();
				this.m_oPanoViewer = null;
				this.TimerPanoViewer.Stop();
				this.TimerPanoViewer.Enabled = false;
				this.m_oMain.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuPanoramo"].Visible = false;
			}
		}
		//-------------------> ClosePanoViewer

		internal void SetGammaCorr( float fGamma )
		{
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.SetGammaCorr( fGamma );
			}
		}
		//-------------------> SetGammaCorr

		internal void SetPanoViewerPhi( int iPhi )
		{
			if (this.m_oPanoViewer != null)
			{
				// A phi of 0 is passed on as 360, and the view angle starts at the IPF scan start
				// angle.
				this.m_oPanoViewer.ViewPhiDeg = Conversions.ToInteger( Interaction.IIf( iPhi == 0, 360, iPhi ) );
				// Scan!
				this.m_oPanoViewer.ViewBIDeg = this.m_oInsp.IPF.StartScanAngle;
			}
		}
		// SetPanoViewerPhi

		internal void SetPanoViewerPhiBI0()
		{
			if (this.m_oPanoViewer != null)
			{
				// All!
				this.m_oPanoViewer.ViewPhiDeg = 0;
				this.m_oPanoViewer.ViewBIDeg = 0;
			}
		}
		// SetPanoViewerPhiBI0

		internal void ShowSettingsDialog()
		{
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.Settings();
			}
		}
		//---> ShowSettingsDialog

		internal bool HasPointCloud()
		{
			return this.m_oPanoViewer != null && this.m_oPanoViewer.HasPointCloud();
		}

		internal void Show3D( bool bDoShow )
		{
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.Show3D( bDoShow );
			}
		}

		internal void Edit3D( bool bDoEdit )
		{
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.Edit3D( bDoEdit );
			}
		}

		internal bool DigPicture( string sBMPPathFilename )
		{
			return this.m_oPanoViewer != null && this.m_oPanoViewer.DigPicture( sBMPPathFilename );
		}

		internal int GetServerMinMenuID()
		{
			// Returns 0 when no viewer exists.
			int functionReturnValue = default;
			if (this.m_oPanoViewer != null)
			{
				functionReturnValue = this.m_oPanoViewer.GetServerMinMenuID();
			}
			return functionReturnValue;
		}

		#region Ereignisroutinen für Formular

		private void frmPano_Resize( object sender, System.EventArgs e )
		{
			if (this.m_oPanoViewer != null)
			{
				this.m_oPanoViewer.Resize();
			}
		}
		//-------------------> frmPano_Resize

		private void frmPano_Activated( object eventSender, System.EventArgs eventArgs )
		{
			// Polling runs only while this form is active, and it is switched off again on
			// Deactivate.
			this.TimerPanoViewer.Enabled = true;
		}
		//-----------> frmPano_Activated

		private void frmPano_Deactivate( object eventSender, System.EventArgs eventArgs )
		{
			this.TimerPanoViewer.Enabled = false;
		}
		//-----------> frmPano_Deactivate

		private void frmPano_Closing( object eventSender, System.ComponentModel.CancelEventArgs eventArgs )
		{
			// Closing is cancelled and the form is only hidden, so this instance and its viewer
			// survive for reuse. The timer and ribbon tab are turned off as they are in
			// ClosePanoViewer.
			eventArgs.Cancel = true;
			this.TimerPanoViewer.Stop();
			this.TimerPanoViewer.Enabled = false;
			this.m_oMain.UltraToolbarsManager1.Ribbon.Tabs["Menu1.mnuPanoramo"].Visible = false;
			this.Hide();
		}
		//-------------------> frmPano_Closing

		private void frmPano_KeyDown( object eventSender, KeyEventArgs eventArgs )
		{
			// Keys are forwarded to the main form's handler, and KeyPress marks every character as
			// handled so this form processes none of them.
			this.m_oMain.HandleKeyDown( RuntimeHelpers.GetObjectValue( eventSender ), eventArgs );
		}
		//-------------------> frmPano_KeyDown

		private void frmPano_KeyPress( object eventSender, KeyPressEventArgs eventArgs )
		{
			eventArgs.Handled = true;
		}
		//-------------------> frmPano_KeyPress

		#endregion

		#region Ereignisroutinen für Steuerelemente

		private void TimerPanoViewer_Tick1( object eventSender, System.EventArgs eventArgs )
		{
			if (this.m_oPanoViewer != null)
			{
				if (this.m_oPanoViewer.IsCreated)
				{
					// This reverses the mapping in UpdatePanoViewer: for example, a viewer value
					// of 6200, inverted against 10000, gives 3800, and adding the 1200 offset
					// gives 5000.
					int i = this.m_oPanoViewer.GetDistanceMM();
					if (this.m_oInsp.ShowDistInverted)
					{
						i = checked( this.m_oInsp.MaxDistMM - i );
					}
					i = checked( i + this.m_oInsp.OffsetDistMM );
					// The position is written and the other forms are synced only when the
					// distance changed, so an idle viewer triggers no sync on every tick.
					if (i != this.m_oInsp.Pos.DistMM)
					{
						this.m_oInsp.PosDistMM = i;
						frmBase.SE.SyncForms( this, true, false );
					}
				}
			}
		}
		//-------------------> TimerPanoViewer_Tick1

		#endregion
	}
}
