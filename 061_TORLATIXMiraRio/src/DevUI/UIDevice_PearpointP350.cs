/*
 * Windows Forms dialog that turns mouse clicks, button presses and keyboard chords into commands
 * for one device, and shows three of its live readings. The owner must set DeviceInterface before
 * the form loads, because Load and every handler dereference the two device fields. Load wires the
 * custom controls in InitControls, mirrors the light mode into the radio buttons, restores the
 * saved window position, starts a 300 ms polling timer and hooks the key handlers onto every
 * control. Key-down sends a start command once per press, guarded by per-chord latch flags. Key-up
 * clears those latches and sends stop commands for continuous motions. Closing sends MoveStop and
 * HeartbeatOff, saves a changed position and drops the device references.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.MiraRio.UI;
using TORLATIX.MiraRio.Properties;
using ValvaRia.VideoInterfaces;

using TORLATIX.ValvaRia.ResourcesPool;

namespace TORLATIX.MiraRio.DevUI
{
	public partial class UIDevice_PearpointP350 : Form
	{
		/// <summary>
		/// Identify this form in every clsLogging call made here: the key-event logging and the
		/// help-form message.
		/// </summary>
		private const string CLASS_NAME = "UIDevice_PearpointP350";
		private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.DeviceUI;
		private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.MsgInfo;

		/// <summary>
		/// Device as handed to DeviceInterface; its InternalName keys the per-device settings and
		/// its GetValue feeds the timer labels.
		/// </summary>
		private DeviceBase m_BaseDevice;
		/// <summary>
		/// Same object cast with as, so it is null when the device does not implement
		/// IPearpointP350UI; every command path dereferences it, so callers must pass an
		/// implementing device.
		/// </summary>
		private IPearpointP350UI m_PearpointInterface;
		/// <summary>
		/// Window position read from settings in Load; FormClosing compares it with Left and Top
		/// and writes the settings only when the form was moved.
		/// </summary>
		private int m_x, m_y;

		/// <summary>
		/// When true, preview and key-down events are logged with the focused control's name or the
		/// modifier and key.
		/// </summary>
		private bool m_LogKeyEvents = false;
		/// <summary>
		/// One latch per modifier-and-key chord. KeyDown sets it and sends the start command only
		/// while it is clear, so auto-repeated KeyDown events from a held key send nothing more.
		/// KeyUp clears it so the next press sends again.
		/// </summary>
		private bool m_keyActiveControlUp;
		private bool m_keyActiveControlDown;
		private bool m_keyActiveControlLeft;
		private bool m_keyActiveControlRight;
		private bool m_keyActiveControlSpace;
		private bool m_keyActiveControlJ;
		private bool m_keyActiveShiftUp;
		private bool m_keyActiveShiftDown;
		private bool m_keyActiveShiftLeft;
		private bool m_keyActiveShiftRight;
		private bool m_keyActiveShiftSpace;
		private bool m_keyActiveAltUp;
		private bool m_keyActiveAltDown;
		private bool m_keyActiveAltLeft;
		private bool m_keyActiveAltRight;
		private bool m_keyActiveAltSpace;
		private bool m_keyActiveAltK;
		private bool m_keyActiveAltL;
		private bool m_keyActiveAltM;
		/// <summary>
		/// Heartbeat toggle state; it starts false, so the first click (or auto-heartbeat in Load)
		/// turns the heartbeat on.
		/// </summary>
		private bool m_bHeartbeat;

		/// <summary>
		/// Write-only; both fields come from the same value, and Load reads them, so this must be
		/// assigned before Show.
		/// </summary>
		internal DeviceBase DeviceInterface
		{
			set
			{
				m_BaseDevice = value;
				m_PearpointInterface = value as IPearpointP350UI;

				// handle further initialization in Load event
			}
		}

		public UIDevice_PearpointP350()
		{
			InitializeComponent();
		}


		private void UIDevice_PearpointP350_Load(object sender, EventArgs e)
		{
			string strins = m_BaseDevice.m_DeviceInfo.InternalName;

			btnOK.Image = ImageResources.ButtonIcon32x32("Ok");
			btnOK.Text = "";

			// controls
			InitControls();

			// Checking a radio button raises radLightMode_CheckedChanged, which writes the same
			// value straight back to LightMode. A mode outside 0 to 3 leaves all four buttons
			// unchecked and writes nothing.
			switch (m_PearpointInterface.LightMode)
			{
				case 0:
					radLightModeReset.Checked = true;
					break;

				case 1:
					radLightModeCamera.Checked = true;
					break;

				case 2:
					radLightModeAux.Checked = true;
					break;

				case 3:
					radLightModeAll.Checked = true;
					break;

				default:
					break;
			}

			m_x = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosX, m_BaseDevice.m_DeviceInfo.InternalName, 0);
			m_y = Settings.GetDeviceSettingInt(Settings.DevSettings.UIPosY, m_BaseDevice.m_DeviceInfo.InternalName, 0);

			// The move is skipped when either stored coordinate is -1, and the form keeps its
			// default placement; m_x and m_y keep the read values either way for the comparison on
			// closing.
			if (m_x != -1 && m_y != -1)
			{
				clsMaWin.MoveFormToPosition(this, clsMaW.enmPositions.TopLeft, clsMaW.enmPositions.TopLeft, new Rectangle(m_x, m_y, 0, 0), 0, 0);
			}

			// Polls speed, cable counter and pitch about three times a second; timer1_Tick does
			// the reading.
			timer1.Interval = 300;
			timer1.Enabled = true;

			// Without KeyPreview, keys go to the focused child control rather than the form, so
			// AssignControls below attaches the same three handlers to every control as well.
			this.KeyDown += UIDevice_PearpointP350_KeyDown;
			this.KeyUp += UIDevice_PearpointP350_KeyUp;
			this.PreviewKeyDown += UIDevice_PearpointP350_PreviewKeyDown;

			// assign initial key down handler to all controls
			AssignControls(this.Controls);

			// auto heartbeat if configured
			if (Settings.GetDeviceSettingBool(Settings.DevSettings.AutoHeartbeat, m_BaseDevice.m_DeviceInfo.InternalName, 0))
			{
				// Simulated click: since m_bHeartbeat starts false, this sends HeartbeatOn and
				// turns the button green.
				btnHeartbeat_Click(null, null);
			}

		}

		// all controls must have the needed preview and key down events
		void AssignControls(Control.ControlCollection ccol)
		{
			// Depth-first walk of the control tree, for example the light-mode panel first and
			// then its four radio buttons and its label. Controls added after Load are not
			// covered.
			foreach (var oCont in ccol)
			{
				Control oControl = oCont as Control;

				oControl.PreviewKeyDown += UIDevice_PearpointP350_PreviewKeyDown;
				oControl.KeyDown += UIDevice_PearpointP350_KeyDown;
				oControl.KeyUp += UIDevice_PearpointP350_KeyUp;

				if (oControl.Controls != null)
				{
					// repeat the action recursively
					AssignControls(oControl.Controls);
				}
			}
		}


		private void UIDevice_PearpointP350_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Stop the drive and the heartbeat while the device reference still exists, since both
			// fields are set to null below.
			m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveStop);
			m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.HeartbeatOff);

			// Saves the position only when the form moved, for example loaded at (100, 50) and
			// closed at (100, 50) writes nothing.
			if (m_x != Left || m_y != Top)
			{
				Settings.SetDeviceSetting(Settings.DevSettings.UIPosX, Left, m_BaseDevice.m_DeviceInfo.InternalName, 0);
				Settings.SetDeviceSetting(Settings.DevSettings.UIPosY, Top, m_BaseDevice.m_DeviceInfo.InternalName, 0);
			}

			// Drops the device references so the closed form keeps none.
			m_BaseDevice = null;
			m_PearpointInterface = null;

		}

		// key handler to camera control
		private void UIDevice_PearpointP350_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Every key is marked as an input key below, so arrows, Space and Tab reach KeyDown
			// instead of moving focus between the buttons. The log line names the control that had
			// focus.
			if (m_LogKeyEvents)
			{
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(UIDevice_PearpointP350_PreviewKeyDown), $"{((Control)sender).Name}, Key: {e.KeyCode}");
			}

			// override default behavior
			e.IsInputKey = true;
		}


		// key handler to camera control
		private void UIDevice_PearpointP350_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = true;               // no more form preview and key events
			e.SuppressKeyPress = true;      // dont send WM_CHAR message -> better use MessagePreFilter to suppress WM_KEYDOWN, WM_SYSKEYDOWN (and  WM_CHAR for joystick buttons 'x' 'y')

			// The three modifier blocks are separate ifs, so a chord such as Ctrl+Shift+Up runs
			// both the Ctrl and the Shift branches and sends CamRollCCW and MoveForward.
			if (e.Control)
			{
				if (m_LogKeyEvents)
				{
					clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(UIDevice_PearpointP350_KeyDown), $"Ctrl-{e.KeyCode}");
				}

				switch (e.KeyCode)
				{
					// Paging keys with Ctrl send nothing; Handled and SuppressKeyPress were
					// already set above, so they are swallowed.
					case Keys.Prior:
					case Keys.Next:
					case Keys.End:
					case Keys.Home:
						//ignore
						break;

					// Arrow chords with Ctrl start camera roll and pan. Holding Ctrl+Up sends one
					// CamRollCCW despite key auto-repeat, and the matching release in KeyUp sends
					// CamRollStop.
					case Keys.Up:
						// CTRL up
						if (m_keyActiveControlUp == false)
						{
							m_keyActiveControlUp = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollCCW);
						}
						break;
						
					case Keys.Down:
						// CTRL down
						if (m_keyActiveControlDown == false)
						{
							m_keyActiveControlDown = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollCW);
						}
						break;

					case Keys.Left:
						// CTRL left
						if (m_keyActiveControlLeft == false)
						{
							m_keyActiveControlLeft = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanLeft);
						}
						break;

					case Keys.Right:
						// CTRL right
						if (m_keyActiveControlRight == false)
						{
							m_keyActiveControlRight = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanRight);
						}
						break;

					// Ctrl+Space and Ctrl+J send single commands; their latches only stop repeats,
					// and their release sends no command.
					case Keys.Space:
						// CTRL space
						if (m_keyActiveControlSpace == false)
						{
							m_keyActiveControlSpace = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanCentre);
						}
						break;

					case Keys.J:
						// CTRL J
						if (m_keyActiveControlJ == false)
						{
							m_keyActiveControlJ = true;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanScan);
						}
						break;

					default:
						break;
				}
			}

			// Shift chords send drive commands. Releasing them only clears the latches; MoveStop
			// comes from Shift+Space, the Stop button, the camera control's center button or form
			// closing.
			if (e.Shift)
			{
				if (m_LogKeyEvents)
				{
					clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(UIDevice_PearpointP350_KeyDown), $"Shift-{e.KeyCode}");
				}

				switch (e.KeyCode)
				{
					case Keys.Up:
						// shift up
						if (m_keyActiveShiftUp == false)
						{
							m_keyActiveShiftUp = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveForward);
						}
						break;

					case Keys.Down:
						// shift down
						if (m_keyActiveShiftDown == false)
						{
							m_keyActiveShiftDown = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveBackward);
						}
						break;

					case Keys.Left:
						// shift left
						if (m_keyActiveShiftLeft == false)
						{
							m_keyActiveShiftLeft = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveLeft);
						}
						break;

					case Keys.Right:
						// shift right
						if (m_keyActiveShiftRight == false)
						{
							m_keyActiveShiftRight = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveRight);
						}
						break;

					case Keys.Space:
						// shift space
						if (m_keyActiveShiftSpace == false)
						{
							m_keyActiveShiftSpace = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveStop);
						}
						break;
				}
			}

			// Alt chords drive the iris, focus and zoom. Focus and zoom get stop commands on
			// release; iris open, iris close and the resets do not.
			if (e.Alt)
			{
				if (m_LogKeyEvents)
				{
					clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, nameof(UIDevice_PearpointP350_KeyDown), $"ALT-{e.KeyCode}");
				}

				switch (e.KeyCode)
				{
					case Keys.Prior:
					case Keys.Next:
					case Keys.End:
					case Keys.Home:
						//ignore
						break;

					case Keys.Up:
						// ALT  up
						if (m_keyActiveAltUp == false)
						{
							m_keyActiveAltUp = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisOpen);
						}
						break;

					case Keys.Down:
						// ALT down
						if (m_keyActiveAltDown == false)
						{
							m_keyActiveAltDown = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisClose);
						}
						break;

					case Keys.Left:
						// ALT left
						if (m_keyActiveAltLeft == false)
						{
							m_keyActiveAltLeft = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusOut);
						}
						break;

					case Keys.Right:
						// ALT right
						if (m_keyActiveAltRight == false)
						{
							m_keyActiveAltRight = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusIn);
						}
						break;

					case Keys.Space:
						// ALT space
						if (m_keyActiveAltSpace == false)
						{
							m_keyActiveAltSpace = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisReset);
						}
						break;

					case Keys.K:
						// ALT K
						if (m_keyActiveAltK == false)
						{
							m_keyActiveAltK = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomIn);
						}
						break;

					case Keys.L:
						// ALT L
						if (m_keyActiveAltL == false)
						{
							m_keyActiveAltL = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomOut);
						}
						break;

					case Keys.M:
						// ALT M
						if (m_keyActiveAltM == false)
						{
							m_keyActiveAltM = true;

							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomReset);
						}
						break;

					default:
						break;
				}

			}

		}


		private void UIDevice_PearpointP350_KeyUp(object sender, KeyEventArgs e)
		{
			e.Handled = true;
			e.SuppressKeyPress = true;

			// HasFlag is a bit test, true when the key code holds all bits of ControlKey, which
			// covers the release of Ctrl itself. Every active Ctrl latch then ends at once, for
			// example Ctrl+Left held and Ctrl released first sends PanStop.
			if (e.KeyCode.HasFlag(Keys.ControlKey))
			{
				if (m_keyActiveControlUp)
				{
					m_keyActiveControlUp = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
				}

				if (m_keyActiveControlDown)
				{
					m_keyActiveControlDown = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
				}

				if (m_keyActiveControlLeft)
				{
					m_keyActiveControlLeft = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
				}

				if (m_keyActiveControlRight)
				{
					m_keyActiveControlRight = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
				}

				if (m_keyActiveControlSpace)
				{
					m_keyActiveControlSpace = false;
				}

				if (m_keyActiveControlJ)
				{
					m_keyActiveControlJ = false;
				}

			}

			// Releasing Shift only clears the drive latches and sends no command.
			if (e.KeyCode == Keys.ShiftKey)
			{
				if (m_keyActiveShiftUp)
				{
					m_keyActiveShiftUp = false; 
				}

				if (m_keyActiveShiftDown)
				{
					m_keyActiveShiftDown = false;
				}

				if (m_keyActiveShiftLeft)
				{
					m_keyActiveShiftLeft = false;
				}

				if (m_keyActiveShiftRight)
				{
					m_keyActiveShiftRight = false;
				}

				if (m_keyActiveShiftSpace)
				{
					m_keyActiveShiftSpace = false;
				}
			}

			// Keys.Menu is the Alt key's own code. If both Alt+Left and Alt+Right latches are set,
			// FocusStop is sent once for each.
			if (e.KeyCode == Keys.Menu)
			{
				if (m_keyActiveAltUp)
				{
					m_keyActiveAltUp = false;
				}

				if (m_keyActiveAltDown)
				{
					m_keyActiveAltDown = false;
				}

				if (m_keyActiveAltLeft)
				{
					m_keyActiveAltLeft = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
				}

				if (m_keyActiveAltRight)
				{
					m_keyActiveAltRight = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
				}

				if (m_keyActiveAltSpace)
				{
					m_keyActiveAltSpace = false;
				}

				if (m_keyActiveAltK)
				{
					m_keyActiveAltK = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);
				}

				if (m_keyActiveAltL)
				{
					m_keyActiveAltL = false;
					m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);
				}

				if (m_keyActiveAltM)
				{
					m_keyActiveAltM = false;
				}
			}

			//Handle keyups that are not accompanied by
			//their respective key flag

			//ctrl
			if(e.Control)
                {
				// This second pass covers releasing the arrow or letter while the modifier is
				// still held. For example: Ctrl down, Left down, Left up. Here e.Control is true
				// and KeyCode is Left, so PanStop is sent and the latch cleared, and the later
				// Ctrl release finds nothing active.
				switch (e.KeyCode)
				{
					case Keys.Prior:
					case Keys.Next:
					case Keys.End:
					case Keys.Home:
						//ignore
						break;

					case Keys.Up:
						// CTRL up
						if (m_keyActiveControlUp)
						{
							m_keyActiveControlUp = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
						}
						break;

					case Keys.Down:
						// CTRL down
						if (m_keyActiveControlDown)
						{
							m_keyActiveControlDown = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
						}
						break;

					case Keys.Left:
						// CTRL left
						if (m_keyActiveControlLeft)
						{
							m_keyActiveControlLeft = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
						}
						break;

					case Keys.Right:
						// CTRL right
						if (m_keyActiveControlRight)
						{
							m_keyActiveControlRight = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
						}
						break;

					case Keys.Space:
						// CTRL space
						if (m_keyActiveControlSpace)
						{
							m_keyActiveControlSpace = false;
						}
						break;

					case Keys.J:
						// CTRL J
						if (m_keyActiveControlJ)
						{
							m_keyActiveControlJ = false;
						}
						break;

					default:
						break;
				}
			}
				

			//shift
			if (e.Shift)
			{
				// Shift releases only clear latches here, matching the Shift-key release above.
				switch (e.KeyCode)
				{
					case Keys.Up:
						// shift up
						if (m_keyActiveShiftUp)
						{
							m_keyActiveShiftUp = false;
						}
						break;

					case Keys.Down:
						// shift down
						if (m_keyActiveShiftDown)
						{
							m_keyActiveShiftDown = false;
						}
						break;

					case Keys.Left:
						// shift left
						if (m_keyActiveShiftLeft)
						{
							m_keyActiveShiftLeft = false;
						}
						break;

					case Keys.Right:
						// shift right
						if (m_keyActiveShiftRight)
						{
							m_keyActiveShiftRight = false;
						}
						break;

					case Keys.Space:
						// shift space
						if (m_keyActiveShiftSpace)
						{
							m_keyActiveShiftSpace = false;
						}
						break;
				}
			}

			//alt
			if (e.Alt)
			{
				// Mirrors the Alt-key release block for a single key, sending FocusStop or
				// ZoomStop only for an active focus or zoom latch.
				switch (e.KeyCode)
				{
					case Keys.Prior:
					case Keys.Next:
					case Keys.End:
					case Keys.Home:
						//ignore
						break;

					case Keys.Up:
						// ALT  up
						if (m_keyActiveAltUp)
						{
							m_keyActiveAltUp = false;
						}
						break;

					case Keys.Down:
						// ALT down
						if (m_keyActiveAltDown)
						{
							m_keyActiveAltDown = false;
						}
						break;

					case Keys.Left:
						// ALT left
						if (m_keyActiveAltLeft)
						{
							m_keyActiveAltLeft = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
						}
						break;

					case Keys.Right:
						// ALT right
						if (m_keyActiveAltRight)
						{
							m_keyActiveAltRight = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
						}
						break;

					case Keys.Space:
						// ALT space
						if (m_keyActiveAltSpace)
						{
							m_keyActiveAltSpace = false;
						}
						break;

					case Keys.K:
						// ALT K
						if (m_keyActiveAltK)
						{
							m_keyActiveAltK = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);

						}
						break;

					case Keys.L:
						// ALT L
						if (m_keyActiveAltL)
						{
							m_keyActiveAltL = false;
							m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);
						}
						break;

					case Keys.M:
						// ALT M
						if (m_keyActiveAltM)
						{
							m_keyActiveAltM = false;
						}
						break;

					default:
						break;
				}
			}

		}


		private void btnDriveModeManual_Click(object sender, EventArgs e)
		{
			m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.DriveModeManual);
		}

		private void btnDriveModeAuto_Click(object sender, EventArgs e)
		{
			m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.DriveModeAuto);
		}

		private void radLightMode_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires for the button being cleared as well as the one being set;
			// returning on the cleared one writes LightMode once per change.
			if (!((RadioButton)sender).Checked)
			{
				return;
			}

			// Mapping matches the switch in Load: reset 0, camera 1, aux 2, all 3.
			int iLightMode = 0;

			if (sender == radLightModeReset)
			{
				iLightMode = 0;
			}
			else if (sender == radLightModeCamera)
			{
				iLightMode = 1;
			}
			else if (sender == radLightModeAux)
			{
				iLightMode = 2;
			}
			else if (sender == radLightModeAll)
			{
				iLightMode = 3;
			}

			m_PearpointInterface.LightMode = iLightMode;
		}


		private void buttonHelp_Click(object sender, EventArgs e)
		{
			// Allows only one help window: an open one is brought to the front instead of creating
			// another, and focus returns here so key chords keep reaching this form.
			foreach (Form oForm in Application.OpenForms)
			{
				if (oForm.GetType() == typeof(UIDevice_PearpointP350Help))
				{
					clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartCrawlerControl", "The help form is already open");
					oForm.BringToFront();
					this.Focus();
					return;
				}
			}

			UIDevice_PearpointP350Help oHelpForm = new UIDevice_PearpointP350Help();
			// Show with this form as owner keeps the help window above this one, and it closes
			// with this form.
			oHelpForm.Show(this);
			this.Focus();
		}


		private void btnStopAll_Click(object sender, EventArgs e)
		{
			// Only the drive is stopped; pan, roll, zoom and focus keep whatever command they last
			// received.
			m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveStop);
		}


		private void btnHeartbeat_Click(object sender, EventArgs e)
		{
			// The button colour tracks the state: red when off (set first in InitControls), green
			// when on.
			if (m_bHeartbeat)
			{
				// stop heartbeat
				m_bHeartbeat = false;
				this.btnHeartbeat.BackColor = Color.Red;
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.HeartbeatOff);
			}
			else
			{
				// start heartbeat
				m_bHeartbeat = true;
				this.btnHeartbeat.BackColor = Color.Green;
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.HeartbeatOn);
			}
		}


		private void timer1_Tick(object sender, EventArgs e)
		{
			bool IsValid;
			double iValue;

			// GetValue reports validity through IsValid, and an invalid reading shows "---". The
			// formats keep a trailing space, for example a speed of 1.237 shows "1.24 " and a
			// counter of 12.34 shows "12.3 ".
			iValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.Speed, out IsValid);
			lblCableSpeed.LabelValueText = IsValid ? iValue.ToString("0.00 ") : "---";

			iValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.CableCounter, out IsValid);
			lblCableCount.LabelValueText = IsValid ? iValue.ToString("0.0 ") : "---";

			iValue = m_BaseDevice.GetValue(global::ValvaRia.VideoInterfaces.Values.Pitch, out IsValid);
			lblPitch.LabelValueText = IsValid ? iValue.ToString("0.0 ") : "---";

		}



		private void InitControls()
		{
			// camera control
			dirctlCamera.SetIconActive(Resources.icon_92_fahrtrichtung);
			dirctlCamera.SetIconInactive(Resources.icon_92_fahrtrichtung_grau);
			// The camera direction control uses single trigger events: each click sends one drive
			// command, and the center button sends MoveStop.
			dirctlCamera.CenterButtonVisible = true;
			dirctlCamera.OnClickActionUpTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveForward);
			};
			dirctlCamera.OnClickActionDownTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveBackward);
			};
			dirctlCamera.OnClickActionLeftTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveLeft);
			};
			dirctlCamera.OnClickActionRightTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveRight);
			};
			dirctlCamera.OnClickActionCenterTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.MoveStop);
			};

			// Rotation (RPZ)
			dirctlRotation.SetIconActive(Resources.icon_102_schwenken);
			dirctlRotation.SetIconInactive(Resources.icon_102_schwenken_grau);
			dirctlRotation.CenterButtonVisible = true;
			// Rotation buttons work as hold-to-move: mouse down starts the roll or pan and mouse
			// up sends the matching stop. The center button sends PanCentre.
			dirctlRotation.OnClickActionUpMouseDown += delegate(object sender, EventArgs e)
		   {
			   m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollCW);
		   };

			dirctlRotation.OnClickActionUpMouseUp += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
			};

			dirctlRotation.OnClickActionDownMouseDown += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollCCW);
			};

			dirctlRotation.OnClickActionDownMouseUp += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.CamRollStop);
			};

			dirctlRotation.OnClickActionLeftMouseDown += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanLeft);
			};

			dirctlRotation.OnClickActionLeftMouseUp += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
			};

			dirctlRotation.OnClickActionRightMouseDown += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanRight);
			};

			dirctlRotation.OnClickActionRightMouseUp += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanStop);
			};

			dirctlRotation.OnClickActionCenterTrigger += delegate(object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanCentre);
			};

			// Zoom
			ctlUpDownZoom.SetIconActive(Resources.icon_100_zoom);
			ctlUpDownZoom.SetIconInactive(Resources.icon_100_zoom_grau);
			ctlUpDownZoom.Text = "Zoom";
			// Overrides the designer's "+"/"-" order so the left button, which sends ZoomOut,
			// shows "-".
			ctlUpDownZoom.TextButtonLeft = "-";
			ctlUpDownZoom.TextButtonRight = "+";

			ctlUpDownZoom.OnClickActionBtnLeftMouseDown += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomOut);
			};
			ctlUpDownZoom.OnClickActionBtnLeftMouseUp += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);
			};

			ctlUpDownZoom.OnClickActionBtnRightMouseDown += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomIn);
			};
			ctlUpDownZoom.OnClickActionBtnRightMouseUp += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomStop);
			};

			// Focus
			ctlUpDownFocus.SetIconActive(Resources.pnlicotransparent);
			ctlUpDownFocus.SetIconInactive(Resources.pnlicotransparent);
			ctlUpDownFocus.Text = "Focus";
			ctlUpDownFocus.TextButtonLeft = "-";
			ctlUpDownFocus.TextButtonRight = "+";

			// Focus also works as hold-to-move: left sends FocusOut, right sends FocusIn, and
			// either release sends FocusStop.
			ctlUpDownFocus.OnClickActionBtnLeftMouseDown += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusOut);
			};
			ctlUpDownFocus.OnClickActionBtnLeftMouseUp += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
			};

			ctlUpDownFocus.OnClickActionBtnRightMouseDown += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusIn);
			};
			ctlUpDownFocus.OnClickActionBtnRightMouseUp += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.FocusStop);
			};

			// Token control
			this.btnGetReleaseControlToken.ToggleButton = true;
			// With ToggleButton set, the control carries two texts and two click actions, wired to
			// RequestToken and ReleaseToken. The designer keeps this button hidden.
			this.btnGetReleaseControlToken.ButtonText1 = "Start Remote Control";
			this.btnGetReleaseControlToken.ButtonText2 = "Stop Remote Control";
			this.btnGetReleaseControlToken.OnClickAction1 += delegate (object sender, EventArgs e)
		   {
			   m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.RequestToken);
		   };
			this.btnGetReleaseControlToken.OnClickAction2 += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ReleaseToken);
			};

			// Iris
			ctlUpDownIris.SetIconActive(Resources.pnlicotransparent);
			ctlUpDownIris.SetIconInactive(Resources.pnlicotransparent);
			ctlUpDownIris.Text = "Iris";
			ctlUpDownIris.TextButtonLeft = "Close";
			ctlUpDownIris.TextButtonRight = "Open";
			// Iris and lights use click events, so each click sends one step command and there is
			// no stop command.
			ctlUpDownIris.OnClickActionBtnLeftClicked += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisClose);
			};
			ctlUpDownIris.OnClickActionBtnRightClicked += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisOpen);
			};

			// Light
			ctlUpDownLight.SetIconActive(Resources.icon_87_helligkeit);
			ctlUpDownLight.SetIconInactive(Resources.icon_87_helligkeit_grau);
			ctlUpDownLight.Text = "Lights";
			ctlUpDownLight.TextButtonLeft = "Down";
			ctlUpDownLight.TextButtonRight = "Up";
			ctlUpDownLight.OnClickActionBtnLeftClicked += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.LightsDown);
			};
			ctlUpDownLight.OnClickActionBtnRightClicked += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.LightsUp);
			};

			// values
			lblCableSpeed.LabelIdentifierText = "Cable Speed:";
			// Uses the same "---" placeholder the timer shows for invalid values, visible until
			// the first tick about 300 ms after Load.
			lblCableSpeed.LabelValueText = "---";
			lblCableSpeed.SetIconActive(Resources.icon_91_geschwindigkeit);
			lblCableSpeed.SetIconInactive(Resources.icon_91_geschwindigkeit_grau);

			lblCableCount.LabelIdentifierText = "Cable Counter:";
			lblCableCount.LabelValueText = "---";
			lblCableCount.SetIconActive(Resources.icon_98_gesamtstrecke);
			lblCableCount.SetIconInactive(Resources.icon_98_gesamtstrecke_grau);

			lblPitch.LabelIdentifierText = "Pitch:";
			lblPitch.LabelValueText = "---";
			lblPitch.SetIconActive(Resources.icon_94_neigung_fahrwagen);
			lblPitch.SetIconInactive(Resources.icon_94_neigung_fahrwagen_grau);


			// Reset Button Iris
			btnIrisReset.OnClickAction1 += delegate (object sender, EventArgs e)
			{
				// The reset buttons and Scan Joint each send one command per click through their
				// first click action.
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.IrisReset);
			};

			// Reset Lights
			btnLightsReset.OnClickAction1 += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.LightsReset);
			};

			// Zoom Reset 
			btnResetZoom.OnClickAction1 += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.ZoomReset);
			};

			// Scan joint
			btnScanJoint.OnClickAction1 += delegate (object sender, EventArgs e)
			{
				m_PearpointInterface.ExecutePearpointUIFunction(PearpointUICommands.PanScan);
			};

			// Red matches m_bHeartbeat being false at start; btnHeartbeat_Click switches colour
			// and state together.
			btnHeartbeat.BackColor = Color.Red;

			this.btnStopAll.BackColor = Color.Red;
		}


		/// <summary>
		/// Contract the device object must meet for this form. LightMode carries the 0 to 3 values
		/// used by the radio buttons, and ExecutePearpointUIFunction receives every command the
		/// form sends.
		/// </summary>
		internal interface IPearpointP350UI
		{
			int LightMode { get; set; }

			void ExecutePearpointUIFunction(PearpointUICommands cmd);
		}


		/// <summary>
		/// Each command has an explicit number, so the numeric values stay fixed even if members
		/// are reordered.
		/// </summary>
		internal enum PearpointUICommands
		{
			RequestToken = 0,
			ReleaseToken = 1,
			ZoomIn = 2,
			ZoomOut = 3,
			ZoomStop = 4,
			ZoomReset = 5,
			FocusIn = 6,
			FocusOut = 7,
			FocusStop = 8,
			IrisOpen = 9,
			IrisClose = 10,
			IrisReset = 11,
			LightsUp = 12,
			LightsDown = 13,
			LightsReset = 14,
			PanLeft = 15,
			PanRight = 16,
			PanStop = 17,
			PanScan = 18,
			PanCentre = 19,
			MoveForward = 20,
			MoveBackward = 21,
			MoveLeft = 22,
			MoveRight = 23,
			MoveStop = 24,
			CamRollCW = 25,
			CamRollCCW = 26,
			CamRollStop = 27,
			WBalNext = 28,
			WBalPrev = 29,
			WBalReset = 30,
			HeartbeatOn = 31,
			HeartbeatOff = 32,
			DriveModeAuto = 33,
			DriveModeManual = 34,
		}

	}

}
