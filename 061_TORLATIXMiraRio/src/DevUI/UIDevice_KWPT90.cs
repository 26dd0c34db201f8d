/*
 * Form that drives a camera head and its camera settings through a DeviceBase. On Load,
 * InitControls wires the designer controls to device commands and fills them from the device's
 * value ranges and current settings, with m_Initialising raised so those assignments are not sent
 * back; the saved window position is then restored. A 250 ms timer polls pan and tilt, stores them
 * in m_LastPanPos and m_LastTiltPos and invalidates the picture box, whose Paint handler turns the
 * stored angles into the direction graphic. User changes go straight to SetCrawlerValue or
 * ExecuteCrawlerCommand, and closing saves the window position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using ValvaRia.VideoOverlay;
using ValvaRia.VideoInterfaces;
using static TORLATIX.MiraRio.ValvaRiaCOMM;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.ResourcesPool;
using TORLATIX.MiraRio.UI;

namespace TORLATIX.MiraRio.DevUI
{
	partial class UIDevice_KWPT90 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Also assigned as the form's Name in InitializeComponent.
		/// </summary>
		private const string CLASS_NAME = "UIDevice_KWPT90";

		#region Private Members

		/// <summary>
		/// Device that the handlers read from and send commands to; set by the constructor and
		/// cleared in FormClosing.
		/// </summary>
		private DeviceBase				m_BaseDevice;
		/// <summary>
		/// Direction graphic created in InitControls and redrawn in picViewGraphics_Paint, so Paint
		/// relies on InitControls having run first.
		/// </summary>
		private GDIViewDirection		m_ViewGraphics;
		/// <summary>
		/// Selects which branch of picViewGraphics_Paint maps pan and tilt onto the drawing, and is
		/// passed to the graphic as vdHorizontalTilt.
		/// </summary>
		private bool					m_HorizontalTilt;
		/// <summary>
		/// Last angles read in timer1_Tick; the far-off start values make the first successful read
		/// differ and trigger a repaint.
		/// </summary>
		private double					m_LastPanPos = -9999999.0;
		private double					m_LastTiltPos = -999999.0;
		/// <summary>
		/// True while InitControls fills the controls from the device, so the change handlers skip
		/// sending those values back.
		/// </summary>
		private bool					m_Initialising;
        
        /// <summary>
        /// Window position loaded in Load; FormClosing writes the new position only when it differs
        /// from these.
        /// </summary>
        private int                     m_x;
        private int                     m_y;

		#endregion

		public UIDevice_KWPT90( DeviceBase dev )
		{
			InitializeComponent();

            // The device is only stored here; it is first used in Load, after the designer layout
            // exists.
            m_BaseDevice = dev;
		}

		#region Form Event Handler

		private void UIDevice_KWPT90_Load(object sender, EventArgs e)
		{
            // Init the toolbar graphics
            this.btnOK.Image = ImageResources.ButtonIcon32x32("Ok");
            this.btnOK.Text = "";

			// Init Controls
			InitControls();

            // Load the last m_x and y
            // Laod form position
            m_x = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosX, m_BaseDevice.m_DeviceInfo.InternalName);
            m_y = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosY, m_BaseDevice.m_DeviceInfo.InternalName);

            // set the form position. If formpos = -1, continue with default pos
            if (m_x != -1 && m_y != -1)
            {
                clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.TopLeft, clsMaW.enmPositions.TopLeft, new Rectangle(m_x, m_y, 0, 0), 0, 0);
            }

            // 250 ms gives four pan and tilt polls per second; the timer starts only after
            // InitControls has created m_ViewGraphics, which the repaint it triggers needs.
            timer1.Interval = 250;
            timer1.Enabled = true;
		}

        private void UIDevice_KWPT90_FormClosing(object sender, FormClosingEventArgs e)
		{
            // If new applicable compare and save the form position
            if (m_x != Left || m_y != Top)
            {
                // Left and Top are saved under this device's internal name, so each device keeps
                // its own window position.
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosX, Left, m_BaseDevice.m_DeviceInfo.InternalName);
                Settings.SetDeviceSetting(Settings.DevSettings.UIPosY, Top, m_BaseDevice.m_DeviceInfo.InternalName);
            }

            //clean up everything - otherwise the GC will cause an AccessViolationException in Dispose ~ destructor
            m_BaseDevice = null;
		}

		#endregion

		#region Control Events

		private void timer1_Tick(object sender, EventArgs e)
		{
			bool bRefresh = false;
			bool bOk;
            
			// The pan offset is negated before storing, e.g. a reading of 12.5 is kept as -12.5; a
			// failed read leaves the last angle unchanged.
			double panpos = - m_BaseDevice.GetValue( Values.GroupPanOffset, out bOk);
			if (m_LastPanPos != panpos && bOk) { bRefresh = true; m_LastPanPos = panpos; } 

			double tiltpos = m_BaseDevice.GetValue( Values.GroupTilt, out bOk);
			if (m_LastTiltPos != tiltpos && bOk) { bRefresh = true; m_LastTiltPos = tiltpos; }

			// Repaint only when at least one angle changed, so an idle head causes no redraw every
			// 250 ms.
			if (bRefresh)
				picViewGraphics.Invalidate();
		}

		private void picViewGraphics_Paint(object sender, PaintEventArgs e)
		{
			double viewDirection, tilt, pan;
            
			// Vertical case: the tilt sign chooses between the pan angle and its opposite side,
			// e.g. pan 30 and tilt -10 give a view direction of 210, and pan and tilt are passed
			// to the graphic swapped.
			if ( !m_HorizontalTilt )
			{
				if (m_LastTiltPos >= 0)
					viewDirection = m_LastPanPos;
				else
					viewDirection = 180.0 + m_LastPanPos;
				tilt = m_LastPanPos;
				pan = m_LastTiltPos;
			}
			else
			{
				// Horizontal case: the roles of the two angles are exchanged and a quarter turn is
				// added, e.g. pan 5 and tilt 45 give 45 + 90 = 135.
				if (m_LastPanPos >= 0)
					viewDirection = m_LastTiltPos;
				else
					viewDirection = 180.0 + m_LastTiltPos;
				viewDirection += 90.0;

				tilt = m_LastTiltPos;
				pan = m_LastPanPos;
			}

			Graphics gphx = e.Graphics;
			// Called in this order on each paint: Remove, then the three SetValue calls, then
			// Draw, all on the graphics of this paint pass, with the angles narrowed to float.
			m_ViewGraphics.Remove(gphx);
			m_ViewGraphics.SetValue(gphx, GDIViewDirection.ValueDefinition.vdViewDirection, (float)viewDirection);
			m_ViewGraphics.SetValue(gphx, GDIViewDirection.ValueDefinition.vdTilt, (float)tilt);
			m_ViewGraphics.SetValue(gphx, GDIViewDirection.ValueDefinition.vdPan, (float)pan);
			m_ViewGraphics.Draw(gphx);
		}

		private void trkMainLight_Scroll(object sender, EventArgs e)
		{
			// The guard keeps initialisation from sending the light value back to the device.
			if(!m_Initialising)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.MainLight, trkMainLight.Value);
		}

		/// <summary>
		/// Each laser radio sends its percentage only when it becomes checked, since CheckedChanged
		/// also fires when a radio is unchecked.
		/// </summary>
		private void radLaserOff_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			if(radLaserOff.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.LaserPower, 0);
		}

		private void radLaser50_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			if(radLaser50.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.LaserPower, 50);
		}

		private void radLaser75_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			if(radLaser75.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.LaserPower, 75);
		}

		private void radLaser100_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;
			
			if(radLaser100.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.LaserPower, 100);
		}

		/// <summary>
		/// The enabled state of the shutter and iris controls is updated before the init guard, so
		/// the mode loaded in InitControls also sets which of them can be used; codes sent are 0
		/// manual, 1 auto, 2 shutter priority, 3 iris priority, 4 bright.
		/// </summary>
		private void radAEManual_CheckedChanged(object sender, EventArgs e)
		{
			if (radAEManual.Checked)
			{
				ctlUpDownShutter.Enabled = true; 
				ctlUpDownIris.Enabled = true; 
			}

			if(m_Initialising)
				return;

			if (radAEManual.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.ExposureMode, 0);
		}

		/// <summary>
		/// Auto disables both the shutter and the iris control.
		/// </summary>
		private void radAEAuto_CheckedChanged(object sender, EventArgs e)
		{
			if (radAEAuto.Checked)
			{ 
				ctlUpDownShutter.Enabled = false; 
				ctlUpDownIris.Enabled = false; 
			}

			if(m_Initialising)
				return;

			if (radAEAuto.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.ExposureMode, 1);
		}

		/// <summary>
		/// Shutter priority leaves only the shutter adjustable; iris priority below does the
		/// reverse.
		/// </summary>
		private void radAEShutterPriority_CheckedChanged(object sender, EventArgs e)
		{
			if (radAEShutterPriority.Checked)
			{ 
				ctlUpDownShutter.Enabled = true; 
				ctlUpDownIris.Enabled = false; 
			}

			if(m_Initialising)
				return;

			if (radAEShutterPriority.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.ExposureMode, 2);
		}

		private void radAEIrisPriority_CheckedChanged(object sender, EventArgs e)
		{
			if (radAEIrisPriority.Checked) 
			{ 
				ctlUpDownShutter.Enabled = false; 
				ctlUpDownIris.Enabled = true; 
			}

			if(m_Initialising)
				return;

			if (radAEIrisPriority.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.ExposureMode, 3);
		}

		/// <summary>
		/// Like manual, bright enables both the shutter and the iris control.
		/// </summary>
		private void radAEBright_CheckedChanged(object sender, EventArgs e)
		{
			if (radAEBright.Checked)
			{ 
				ctlUpDownShutter.Enabled = true; 
				ctlUpDownIris.Enabled = true; 
			}

			if(m_Initialising)
				return;

			if (radAEBright.Checked)
				m_BaseDevice.SetCrawlerValue(CrawlerUIValues.ExposureMode, 4);
		}
                
		/// <summary>
		/// Not guarded by m_Initialising, since initialisation never clicks a button.
		/// </summary>
		private void btnAutoFocus_Click(object sender, EventArgs e)
		{
			m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.FocusAutoOneShot, 0, 0);
		}

		private void chkDigitalZoom_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			// Checkboxes map to 1 when checked and 0 otherwise; the two handlers below do the
			// same.
			m_BaseDevice.SetCrawlerValue(CrawlerUIValues.DigitalZoom, chkDigitalZoom.Checked? 1:0);		
		}

		private void chkPictureEnhancement_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			m_BaseDevice.SetCrawlerValue(CrawlerUIValues.PictureEnhancement, chkPictureEnhancement.Checked? 1:0);
		}

		private void chkPictureFlip_CheckedChanged(object sender, EventArgs e)
		{
			if(m_Initialising)
				return;

			m_BaseDevice.SetCrawlerValue(CrawlerUIValues.PictureFlip, chkPictureFlip.Checked? 1:0);
		}

		#endregion

		#region Misc Init and Action Methodes

		private void InitControls()
		{
            // Raised for the whole method and cleared only at its last line.
            m_Initialising = true;

			dirctlRotation.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.icon_102_schwenken );
			dirctlRotation.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.icon_102_schwenken_grau );
			dirctlRotation.CenterButtonVisible = true;   
			dirctlRotation.Text = "Manual motion";
			dirctlRotation.HoldMouseButton = true;
			// Mouse down starts tilt or rotation at the head-speed trackbar value read at the
			// moment of the press, and mouse up sends the matching stop command.
			dirctlRotation.OnClickActionUpMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamTiltUp, trkCamHeadSpeed.Value, 0); };
			dirctlRotation.OnClickActionUpMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamTiltStop, 0, 0); };
			dirctlRotation.OnClickActionDownMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamTiltDown, trkCamHeadSpeed.Value, 0); };
			dirctlRotation.OnClickActionDownMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamTiltStop, 0, 0); };
			dirctlRotation.OnClickActionLeftMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamRotateACW, trkCamHeadSpeed.Value, 0); };
			dirctlRotation.OnClickActionLeftMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamRotateStop, 0, 0); };
			dirctlRotation.OnClickActionRightMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamRotateCW, trkCamHeadSpeed.Value, 0); };
			dirctlRotation.OnClickActionRightMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamRotateStop, 0, 0); };
			// The center button sends the head home, also at the trackbar speed.
			dirctlRotation.OnClickActionCenterTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveHome, trkCamHeadSpeed.Value, 0); };
			
			ctlMoveToFixPositions.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.icon_102_schwenken );
			ctlMoveToFixPositions.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.icon_102_schwenken_grau );
			ctlMoveToFixPositions.CenterButtonVisible = true;  
			ctlMoveToFixPositions.Text = "Fix positions";
			// The first argument follows a clock face: up 0, right 3, down 6, left 9; each arrow
			// fires once per click.
			ctlMoveToFixPositions.OnClickActionLeftTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveRectangularClock, 9, 0); };
			ctlMoveToFixPositions.OnClickActionRightTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveRectangularClock, 3, 0); };
			ctlMoveToFixPositions.OnClickActionUpTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveRectangularClock, 0, 0); };
			ctlMoveToFixPositions.OnClickActionDownTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveRectangularClock, 6, 0); };
			ctlMoveToFixPositions.OnClickActionCenterTrigger += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.CamMoveHome, trkCamHeadSpeed.Value, 0); };

			ctlUpDownZoom.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.icon_100_zoom );
			ctlUpDownZoom.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.icon_100_zoom_grau );
			ctlUpDownZoom.Text = "Zoom";
			ctlUpDownZoom.TextButtonLeft = "Out";
			ctlUpDownZoom.TextButtonRight = "In";
			ctlUpDownZoom.HoldMouseButton = true;
			// Zoom and focus run while the button is held and stop on release; iris and shutter
			// below step once per click with -1 or +1.
			ctlUpDownZoom.OnClickActionBtnLeftMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.ZoomOut, 0, 0); };
			ctlUpDownZoom.OnClickActionBtnLeftMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.ZoomStop, 0, 0); };
			ctlUpDownZoom.OnClickActionBtnRightMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.ZoomIn, 0, 0); };
			ctlUpDownZoom.OnClickActionBtnRightMouseUp += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.ZoomStop, 0, 0); };
			
			ctlUpDownIris.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );
			ctlUpDownIris.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );
			ctlUpDownIris.Text = "Iris";
			ctlUpDownIris.TextButtonLeft = "Close";
			ctlUpDownIris.TextButtonRight = "Open";
			ctlUpDownIris.OnClickActionBtnLeftClicked += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Iris, -1, 0); };
			ctlUpDownIris.OnClickActionBtnRightClicked += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Iris, 1, 0); };

			ctlUpDownShutter.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );
			ctlUpDownShutter.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );			
			ctlUpDownShutter.Text = "Shutter";
			ctlUpDownShutter.TextButtonLeft = "-";
			ctlUpDownShutter.TextButtonRight = "+";
			ctlUpDownShutter.OnClickActionBtnLeftClicked += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Shutter, 1, 0); };            
			ctlUpDownShutter.OnClickActionBtnRightClicked += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Shutter, -1, 0); };

			ctlFocus.SetIconActive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );
			ctlFocus.SetIconInactive( global::TORLATIX.MiraRio.Properties.Resources.pnlicotransparent );
			ctlFocus.Text = "Focus";
			ctlFocus.TextButtonLeft = "in";
			ctlFocus.TextButtonRight = "out";
			ctlFocus.HoldMouseButton = true;
			// Focus uses one command with a direction argument, 1 or -1, and 0 on release to stop.
			ctlFocus.OnClickActionBtnLeftMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Focus, 1, 0); };
			ctlFocus.OnClickActionBtnLeftMouseUp += (s, e) => {  m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Focus, 0, 0); };
			ctlFocus.OnClickActionBtnRightMouseDown += (s, e) => { m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Focus, -1, 0); };
			ctlFocus.OnClickActionBtnRightMouseUp += (s, e) => {  m_BaseDevice.ExecuteCrawlerCommand( CrawlerUICommands.Focus, 0, 0); };

			// Set control parameters

			double low, high, current;

			// Minimum and Maximum are set before Value so the current value is checked against the
			// new range; the casts truncate, e.g. 99.9 becomes 99.
			m_BaseDevice.GetCrawlerValueRange(CrawlerUIValues.PanTiltSpeed, out low, out high, out current);
			trkCamHeadSpeed.Minimum = (int)low;
			trkCamHeadSpeed.Maximum = (int)high;
			trkCamHeadSpeed.Value = (int)current;

			// Main light
			m_BaseDevice.GetCrawlerValueRange(CrawlerUIValues.MainLight, out low, out high, out current);
			trkMainLight.Minimum = (int)low;
			trkMainLight.Maximum = (int)high;
			trkMainLight.Value = (int)current;

			// Create orientation graphics
			m_ViewGraphics = new GDIViewDirection((float)(picViewGraphics.Width / 2), (float)(picViewGraphics.Width / 2), Color.Black, picViewGraphics.BackColor, picViewGraphics.BackColor);

			// A temporary Graphics is needed only for the setup call and is disposed right after;
			// painting later uses the Graphics from PaintEventArgs.
			Graphics gphx = picViewGraphics.CreateGraphics();
			m_ViewGraphics.SetValue(gphx, GDIViewDirection.ValueDefinition.vdHorizontalTilt, m_HorizontalTilt?1:0);
			m_ViewGraphics.SymbolType = 1; // no controln linked. The project needs the control in y direction to make it visible.
			// The symbol size is 60 percent of the client width, e.g. 110 gives 66.
			m_ViewGraphics.Size = (int)((double)picViewGraphics.ClientSize.Width * 0.6); 
			m_ViewGraphics.FontSize = 8;
			gphx.Dispose();

			double val;
			bool bOk;

			// On success this read overrides the current value from the range call, and it must
			// lie inside the range set above.
			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.MainLight, out bOk);
			if (bOk) this.trkMainLight.Value = (int)val;
			
			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.ExposureMode, out bOk);
			if (bOk)
			{
				// Checking a radio raises its handler, which here only updates the shutter and
				// iris enablement because m_Initialising is set; values outside 0 to 4 leave the
				// radios as they are.
				switch ((int)val)
				{
					case 0: radAEManual.Checked = true; break;
					case 1: radAEAuto.Checked = true; break;
					case 2: radAEShutterPriority.Checked = true; break;
					case 3: radAEIrisPriority.Checked = true; break;
					case 4: radAEBright.Checked = true; break;
				}
			}

			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.DigitalZoom, out bOk);
			if (bOk) this.chkDigitalZoom.Checked = (val == 0) ? false : true;
			
			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.PictureEnhancement, out bOk);
			if (bOk) this.chkPictureEnhancement.Checked = (val == 0) ? false : true;
			
			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.PictureFlip, out bOk);
			if (bOk) this.chkPictureFlip.Checked = (val == 0) ? false : true;

			val = m_BaseDevice.GetCrawlerValue(CrawlerUIValues.LaserPower, out bOk);
			if (bOk)
			{
				// The stored laser value is matched as 0 to 3 onto off, 50, 75 and 100 percent;
				// other values leave the radios unchanged.
				switch ((int)val)
				{
					case 0: radLaserOff.Checked = true; break;
					case 1: radLaser50.Checked = true; break;
					case 2: radLaser75.Checked = true; break;
					case 3: radLaser100.Checked = true; break;
				}
			}

            // From here on, control changes are sent to the device.
            m_Initialising = false;
		}

		#endregion

	} // Class
} // Namespace
