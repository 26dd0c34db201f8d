/*
 * Runs an RPP recording session through a RicoRPP object built on a ValvaRiaCOMM instance. Load
 * keeps the connected panel disabled and fills in translated texts. The first Activated event
 * creates RicoRPP, checks the COMM instance and the distance counter, then initialises, connects,
 * lists profiles, loads settings and starts the polling timer. The record button toggles between
 * copying the form inputs into RicoRPP and starting a recording, and stopping, processing,
 * checking and optionally copying the scan data to the output folder. Closing releases RicoRPP,
 * saves settings if they were loaded, and returns OK only when scan data were copied.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.MiraRio.UI
{
	/// <summary>
	/// used to communiucate with RPP
	/// </summary>
	public class dlgRicoRPP : Form
	{
		#region class variables
		//Class Message group constants
		private const string CLASS_NAME_LNG = "TORLATIX.MiraRio.dlgRicoRPP";
		private const string CLASSNAME_LOG = "dlgRicoRPP";
		private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = TORLATIX.Core.clsCore.enmClassTypes.Hardware;
		private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_INFO = TORLATIX.Core.clsLogging.enmMsgTypes.Info;


		/// <summary>
		/// Caption shared by every yes/no question box in this dialog.
		/// </summary>
		private const string cMessageTitle = "RPP";

		/// <summary>
		/// Created in the first Activated event, not in the constructor; the button, timer and
		/// closing handlers all dereference it, so they rely on Activated having run.
		/// </summary>
		RicoRPP m_RPP;
		private ValvaRiaCOMM m_wc;
		/// <summary>
		/// Set as soon as RicoRPP exists, before any check, so a failed check is reported once and
		/// never retried on later activations.
		/// </summary>
		private bool m_Initialised = false;
		/// <summary>
		/// True only after a successful Connect and LoadSettings; it gates writing settings back
		/// when the form closes.
		/// </summary>
		private bool m_SettingsLoaded = false;
		/// <summary>
		/// True only after CopyScanData succeeds; it decides between OK and Abort as the dialog
		/// result.
		/// </summary>
		private bool m_ScanDataValid = false;
		/// <summary>
		/// Passes the list straight through from RicoRPP, so reading it before the first activation
		/// hits a null m_RPP.
		/// </summary>
		public List<Tuple<double, double>> InclinationList { get => m_RPP.InclinationList; }

		/// <summary>
		/// Subfolder of the output folder whose existence triggers the overwrite question before a
		/// new recording.
		/// </summary>
		private const string cSIDESCAN = @"SIDESCAN";
		/// <summary>
		/// The default path is always replaced by the constructor argument.
		/// </summary>
		private string m_outFolder = @"d:\bb_bb\rppdata";
		private int m_Diameter;
		private double m_SectionLength;
		/// <summary>
		/// Button captions set in InitLanguage; the record handler swaps between them.
		/// </summary>
		private string cMsgRecord;
		private string cMsgStop;

		/// <summary>
		/// Translated status texts, filled in InitLanguage during Load, which runs before Activated
		/// reads them.
		/// </summary>
		private string MsgValvaRiaCOMMInvalid;
		private string MsgOSDNotInitialised;
		private string MsgDistanceCounterNoTimestamps;
		private string MsgErrorInitRPP;
		private string MsgConnectingToRPP;
		private string MsgErrorConnectingToRPP;
		private string MsgConnectedToRPP;
		private string MsgAskStartRecording;
		private string MsgAskOverwriteScan;
		private string MsgPreparingScan;
		private string MsgErrorInputData;
		private string MsgErrorStartRecord;
		private string MsgRecording;
		private string MsgErrorStopRecord;
		private string MsgProcessingData;
		private string MsgErrorProcessingData;
		private string MsgDataProcessed;
		private string MsgNoScanData;
		private string MsgAskSaveData;
		private string MsgErrorCopyingData;
		private string MsgDataCopied;
		private string MsgCopyingDataA;
		private string MsgCopyingDataB;
		#endregion

		#region form components
		private System.ComponentModel.IContainer components;
		private Button btnPicLive;
		private Button btnPicOverview;
		private Button btnOpenRemoteFolder;
		private ComboBox cboProfiles;
		private Label lblStatus;
		private Label lblTxtProfile;
		private Button btnRecording;
		private Label lblTxtDiameter;
		private TextBox txtSimulatedDistance;
		private Label lblTxtSimulatedDistance;
		private TextBox txtResolution;
		private Label lblTxtResolution;
		private CheckBox chkCutBottom;
		private Label lblTxtCutBottom;
		private CheckBox chkInclination;
		private Label lblTxtInclination;
		private TextBox txtDistance;
		private Label lblTxtDistance;
		private Label lblDiameter;
		private Label lblTxtRecording;
		private Label lblTxtCurrentSpeed;
		private Label lblCurrentSpeedVal;
		private Label lblTxtCurrentDistance;
		private Label lblCurrentDistanceVal;
		/// <summary>
		/// Ticks every 500 ms once enabled at the end of the first activation and polls RicoRPP for
		/// distance and speed.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Holds the recording controls; enabled only after RicoRPP connects.
		/// </summary>
		private Panel pnlConnected;
		/// <summary>
		/// Holds the input fields; disabled while a recording runs so inputs cannot change
		/// mid-scan.
		/// </summary>
		private Panel pnlRecording;
		private Label lblStartDistanceVal;
		private Label label2;
		#endregion

		#region con-/destructor
		/// <summary>
		/// used to communiucate with RPP
		/// </summary>
		public dlgRicoRPP(ValvaRiaCOMM wc, string OutFolder, int Diameter, double SectionLength)
		{
			// Wires the Load, Activated and FormClosing handlers that drive the dialog.
			InitializeComponent();

			// Arguments are only stored here; a null COMM instance is reported later, in
			// Activated.
			m_wc = wc;
			m_outFolder = OutFolder;
			m_Diameter = Diameter;
			m_SectionLength = SectionLength;
		}
		#endregion

		#region form event handling
		private void frmRicoRPP_Load(object sender, EventArgs e)
		{
			// Keeps all recording controls locked until a connection succeeds.
			pnlConnected.Enabled = false;

			// The remote folder button stays visible only if both Ctrl and Shift are held while
			// the form loads.
			if ((Control.ModifierKeys & (Keys.Control | Keys.Shift)) != (Keys.Control | Keys.Shift))
			{
				btnOpenRemoteFolder.Visible = false;
			}

			InitLanguage();
		}

		/// <summary>
		/// Activated fires each time the form gains focus, so the m_Initialised guard makes this
		/// setup run once.
		/// </summary>
		private void frmRicoRPP_Activated(object sender, EventArgs e)
		{
			if (m_Initialised)
			{
				return;
			}

			m_RPP = new RicoRPP(m_wc);
			// Subscribing before Init and Connect lets any progress message reach the status
			// label.
			m_RPP.UIMessage += new RicoRPP.UIMessageEvent(m_RPP_UIMessage);

			m_Initialised = true;
			// The diameter is shown in a label and parsed back from it by CopyUserData.
			lblDiameter.Text = m_Diameter.ToString();
			txtDistance.Text = m_SectionLength.ToString();

			if (m_wc == null)
			{
				string msg = MsgValvaRiaCOMMInvalid;
				ShowMessage(msg, true);
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Hardware, clsCore.enmClassTypes.Hardware, CLASSNAME_LOG, "Form_Activated", "The ValvaRiaCOMM instance is null");
				return;
			}

			if (!m_wc.IsInitialized)
			{
				string msg = MsgOSDNotInitialised;
				ShowMessage(msg, true);
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Hardware, clsCore.enmClassTypes.Hardware, CLASSNAME_LOG, "Form_Activated", msg);
				return;
			}

			// Only the IsSupported flag is used; the timestamp itself is discarded.
			m_wc.GetValueTimestamp(Values.DistanceCounter, out int _, out bool IsSupported);

			if (!IsSupported)
			{
				string msg = MsgDistanceCounterNoTimestamps;
				ShowMessage(msg, true);
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Hardware, clsCore.enmClassTypes.Hardware, CLASSNAME_LOG, "Form_Activated", msg);
				return;
			}

			if (m_RPP.Init() != ReturnCodes.Ok)
			{
				string msg = MsgErrorInitRPP;
				ShowMessage(msg, true);
				clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Hardware, clsCore.enmClassTypes.Hardware, CLASSNAME_LOG, "Form_Activated", msg);
				return;
			}

			ShowMessage(MsgConnectingToRPP, false);
			// Repaints the status label before the blocking Connect call.
			Refresh();

			if (m_RPP.Connect() != ReturnCodes.Ok)
			{
				string msg = MsgErrorConnectingToRPP;
				ShowMessage(msg, true);
			}
			else
			{
				pnlConnected.Enabled = true;
				ShowMessage(MsgConnectedToRPP, false);
				var profiles = m_RPP.GetProfiles();
				cboProfiles.Items.Clear();
				// "default" is always the first entry, so index 0 exists when InitUserData falls
				// back to it.
				cboProfiles.Items.Add("default");
				foreach (var file in profiles)
				{
					cboProfiles.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
				}

				// LoadSettings fills the Remote* properties that InitUserData then copies into the
				// controls.
				m_RPP.LoadSettings();
				InitUserData();
				m_SettingsLoaded = true;
			}

			// Reached even when Connect failed, so polling starts whenever Init succeeded.
			timer1.Enabled = true;
		}

		private void frmRicoRPP_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Removal works with a new delegate instance because delegates compare equal by target
			// and method.
			m_RPP.UIMessage -= new RicoRPP.UIMessageEvent(m_RPP_UIMessage);
			pnlConnected.Enabled = false;
			m_RPP.Close();

			if (m_SettingsLoaded)
			{
				// The result of CopyUserData is ignored, so fields that fail to parse leave the
				// previously loaded values to be saved.
				CopyUserData();
				m_RPP.SaveSettings();
			}

			// OK signals that at least one scan was copied during this session.
			if (m_ScanDataValid)
			{
				DialogResult = DialogResult.OK;
			}
			else
			{
				DialogResult = DialogResult.Abort;
			}
		}
		#endregion

		#region button handling
		private void btnRecording_Click(object sender, EventArgs e)
		{
			// RicoRPP's IsRecording state, not the button caption, decides whether this click
			// starts or stops.
			if (!m_RPP.IsRecording)
			{
				try
				{
					if (MessageBox.Show(this, MsgAskStartRecording, cMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}

					// Only asks the question; no existing data is deleted here.
					if (Directory.Exists(Path.Combine(m_outFolder, cSIDESCAN)))
					{
						if (MessageBox.Show(this, MsgAskOverwriteScan, cMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							return;
						}
					}

					// The finally block re-enables the form and resets the cursor on every return
					// path.
					Enabled = false;
					Cursor = Cursors.WaitCursor;
					ShowMessage(MsgPreparingScan, false);
					Refresh();

					// Inputs are copied before StartRecord so the recording uses the current
					// values; any parse failure aborts without starting.
					if (!CopyUserData())
					{
						ShowMessage(MsgErrorInputData, true);
						return;
					}

					if (!m_RPP.StartRecord())
					{
						ShowMessage(MsgErrorStartRecord, true);
						return;
					}

					ShowMessage(MsgRecording, false);
					pnlRecording.Enabled = false;
					lblTxtRecording.Visible = true;
					btnRecording.Text = cMsgStop;
					// Formatted with two decimals, e.g. 12.345 becomes "12.35 m".
					lblStartDistanceVal.Text = m_RPP.StartDistance.ToString("0.00") + " m";
				}
				finally
				{
					Enabled = true;
					Cursor = Cursors.Default;
				}
			}
			else
			{

				try
				{

					// The input panel is unlocked and the recording label hidden before
					// StopRecord, so both happen even if stopping fails; finally restores the
					// Record caption in every case.
					Enabled = false;
					pnlRecording.Enabled = true;
					lblTxtRecording.Visible = false;

					if (!m_RPP.StopRecord())
					{
						ShowMessage(MsgErrorStopRecord, true);
						return;
					}

					Cursor = Cursors.WaitCursor;
					ShowMessage(MsgProcessingData, false);
					Refresh();

					// Processing, checking and copying run in sequence; each failure shows an
					// error and returns with m_ScanDataValid still false.
					if (!m_RPP.ProcessData())
					{
						ShowMessage(MsgErrorProcessingData, true);
						return;
					}

					ShowMessage(MsgDataProcessed, false);

					if (!m_RPP.CheckScanData())
					{
						ShowMessage(MsgNoScanData, true);
						return;
					}

					// Declining here leaves the processed data uncopied and the dialog result
					// Abort unless an earlier scan was copied.
					if (MessageBox.Show(this, MsgAskSaveData, cMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}

					// Clears the status so copy progress from m_RPP_UIMessage is shown on a blank
					// label.
					ShowMessage("", false);
					Refresh();

					if (!m_RPP.CopyScanData(m_outFolder))
					{
						ShowMessage(MsgErrorCopyingData, true);
						return;
					}

					m_ScanDataValid = true;
					ShowMessage(MsgDataCopied, false);
				}
				finally
				{
					btnRecording.Text = cMsgRecord;
					Enabled = true;
					Cursor = Cursors.Default;
				}
			}
		}

		private void btnPicOverview_Click(object sender, EventArgs e)
		{
			m_RPP.ShowOverview();
		}

		private void btnPicLive_Click(object sender, EventArgs e)
		{
			m_RPP.ShowLiveVideo();
		}
		#endregion

		#region private methods
		#region language
		/// <summary>
		/// Each Txt call takes the class name, a key and the English default text.
		/// </summary>
		private void InitLanguage()
		{
			this.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "Title", "RPP Recorder");

			// Unit suffixes are appended outside the translated text.
			lblTxtDiameter.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtDiameter", "Pipe diameter:") + " [mm]";
			lblTxtDistance.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtDistance", "Start distance:") + " [m]";
			lblTxtInclination.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtInclination", "Inclination protocol:");
			lblTxtProfile.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtProfile", "Profile:");
			lblTxtCutBottom.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtCutBottom", "Cut at bottom:");
			lblTxtResolution.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtResolution", "Resolution (64..1024):");
			lblTxtSimulatedDistance.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtSimulatedDistance", "Simulated distance:") + " [cm]";
			btnPicOverview.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnPicOverview", "Overview");
			btnPicLive.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "btnPicLive", "Live");
			lblTxtRecording.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtRecording", "recording");
			lblTxtCurrentDistance.Text= IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtCurrentDistance", "Distance:");
			lblTxtCurrentSpeed.Text = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "lblTxtCurrentSpeed", "Speed:");

			cMsgRecord= IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgRecord", "Record");
			cMsgStop = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgStop", "Stop");
			btnRecording.Text = cMsgRecord;

			MsgValvaRiaCOMMInvalid = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgValvaRiaCOMMInvalid",
			  "ValvaRiaCOMM is invalid");
			MsgOSDNotInitialised = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgOSDNotInitialised",
			  "OSD is not initialised");
			MsgDistanceCounterNoTimestamps = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgDistanceCounterNoTimestamps",
			  "Distance counter does not support timestamps");
			MsgErrorInitRPP = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorInitRPP",
			  "Can't init RPP");
			MsgConnectingToRPP = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgConnectingToRPP",
			  "Connecting to RPP computer");
			MsgErrorConnectingToRPP = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorConnectingToRPP",
			  "Connection to the RPP computer failed");
			MsgConnectedToRPP = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgConnectedToRPP",
			  "Connected");
			MsgPreparingScan = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgPreparingScan",
			  "Preparing the scan");
			MsgErrorInputData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorInputData",
			  "Invalid input data");
			MsgErrorStartRecord = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorStartRecord",
			  "Start record failed");
			MsgRecording = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgRecording",
			  "Recording");
			MsgErrorStopRecord = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorStopRecord",
			  "Stop record failed");
			MsgProcessingData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgProcessingData",
			  "Processing data. Please wait ...");
			MsgErrorProcessingData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorProcessingData",
			  "Processing data failed");
			MsgDataProcessed = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgDataProcessed",
			  "Data processed");
			MsgNoScanData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgNoScanData",
			  "No scan data were created");
			MsgErrorCopyingData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgErrorCopyingData",
			  "Error copying scan data");
			MsgDataCopied = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgDataCopied",
			  "Scan data copied");
			MsgCopyingDataA = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgCopyingDataA",
			  "Copying data. ");
			MsgCopyingDataB = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgCopyingDataB",
			  "% completed.");
			MsgAskStartRecording = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgAskStartRecording",
			  "Start recording?");
			MsgAskOverwriteScan = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgAskOverwriteScan",
			  "Overwrite existing scan?");
			MsgAskSaveData = IFaceVXTranslation.Txt(CLASS_NAME_LNG, "MsgAskSaveData",
			  "Save scan data?");
		  }
		#endregion

		#region helpers
		/// <summary>
		/// Error texts get a red background; any other message resets it to the system control
		/// colour.
		/// </summary>
		private void ShowMessage(string msg, bool IsError)
		{
			lblStatus.Text = msg;

			if (IsError)
			{
				lblStatus.BackColor = Color.Red;
			}
			else
			{
				lblStatus.BackColor = SystemColors.Control;
			}
		}

		/// <summary>
		/// Selects the remote profile if the list contains it, otherwise the first entry.
		/// </summary>
		private void InitUserData()
		{
			if (cboProfiles.Items.Contains(m_RPP.RemoteProfile))
			{
				cboProfiles.Text = m_RPP.RemoteProfile;
			}
			else if (cboProfiles.Items.Count > 0)
			{
				cboProfiles.SelectedIndex = 0;
			}

			chkInclination.Checked = m_RPP.RemoteInclination;
			chkCutBottom.Checked = m_RPP.RemoteCutAtBottom;
			txtResolution.Text = m_RPP.RemoteResolution.ToString();
			txtSimulatedDistance.Text = m_RPP.RemoteSimulatedDistance.ToString();
		}

		/// <summary>
		/// Parses every field before assigning any, so a failed parse changes no RicoRPP property;
		/// the diameter text goes through clsGbz.ReplaceDecSep first, while the other fields are
		/// parsed with the current culture.
		/// </summary>
		private bool CopyUserData()
		{
			if (!int.TryParse(clsGbz.ReplaceDecSep(lblDiameter.Text), out int diameter))
			{
				return false;
			}

			if (!double.TryParse(txtDistance.Text, out double distance))
			{
				return false;
			}

			if (!int.TryParse(txtResolution.Text, out int resolution))
			{
				return false;
			}

			if (!int.TryParse(txtSimulatedDistance.Text, out int simulated))
			{
				return false;
			}

			// With an empty profile list nothing is selected and the copy is refused.
			if (cboProfiles.SelectedIndex < 0)
			{
				return false;
			}

			m_RPP.UserDiameter = diameter;
			m_RPP.UserDistance = distance;
			m_RPP.RemoteResolution = resolution;
			m_RPP.RemoteSimulatedDistance = simulated;
			m_RPP.RemoteProfile = cboProfiles.Text;
			m_RPP.RemoteCutAtBottom = chkCutBottom.Checked;
			m_RPP.RemoteInclination = chkInclination.Checked;
			return true;
		}

		/// <summary>
		/// Only copy progress is handled; v1 is shown with one decimal, e.g. 42.37 gives "Copying
		/// data. 42.4% completed.", and Refresh repaints at once.
		/// </summary>
		private void m_RPP_UIMessage(RicoRPP.enmUIMessages message, double v1, double v2)
		{
			if (message == RicoRPP.enmUIMessages.CopyDataPercentCompleted)
			{
				ShowMessage(MsgCopyingDataA + v1.ToString("0.0") + MsgCopyingDataB, false);
				Refresh();
			}
		}
		#endregion
		#endregion

		private void btnOpenRemoteFolder_Click(object sender, EventArgs e)
		{
			m_RPP.OpenRemoteFolder();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// The third output is discarded; distance is shown as "0.00 m" and speed as "0.0
			// cm/s".
			m_RPP.GetData(out double distance, out double speed, out double _);

			lblCurrentDistanceVal.Text = distance.ToString("0.00") + " m";
			lblCurrentSpeedVal.Text = speed.ToString("0.0") + " cm/s";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The components container owns timer1, so disposing it also releases the timer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTxtCurrentSpeed = new System.Windows.Forms.Label();
			this.lblCurrentSpeedVal = new System.Windows.Forms.Label();
			this.lblTxtCurrentDistance = new System.Windows.Forms.Label();
			this.lblCurrentDistanceVal = new System.Windows.Forms.Label();
			this.lblTxtRecording = new System.Windows.Forms.Label();
			this.lblTxtDiameter = new System.Windows.Forms.Label();
			this.txtSimulatedDistance = new System.Windows.Forms.TextBox();
			this.btnPicOverview = new System.Windows.Forms.Button();
			this.lblTxtSimulatedDistance = new System.Windows.Forms.Label();
			this.btnPicLive = new System.Windows.Forms.Button();
			this.txtResolution = new System.Windows.Forms.TextBox();
			this.cboProfiles = new System.Windows.Forms.ComboBox();
			this.lblTxtResolution = new System.Windows.Forms.Label();
			this.lblTxtProfile = new System.Windows.Forms.Label();
			this.chkCutBottom = new System.Windows.Forms.CheckBox();
			this.lblDiameter = new System.Windows.Forms.Label();
			this.lblTxtCutBottom = new System.Windows.Forms.Label();
			this.lblTxtDistance = new System.Windows.Forms.Label();
			this.chkInclination = new System.Windows.Forms.CheckBox();
			this.txtDistance = new System.Windows.Forms.TextBox();
			this.lblTxtInclination = new System.Windows.Forms.Label();
			this.btnRecording = new System.Windows.Forms.Button();
			this.btnOpenRemoteFolder = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.pnlConnected = new System.Windows.Forms.Panel();
			this.pnlRecording = new System.Windows.Forms.Panel();
			this.lblStartDistanceVal = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlConnected.SuspendLayout();
			this.pnlRecording.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTxtCurrentSpeed
			// 
			this.lblTxtCurrentSpeed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtCurrentSpeed.Location = new System.Drawing.Point(0, 320);
			this.lblTxtCurrentSpeed.Name = "lblTxtCurrentSpeed";
			this.lblTxtCurrentSpeed.Size = new System.Drawing.Size(168, 24);
			this.lblTxtCurrentSpeed.TabIndex = 30;
			this.lblTxtCurrentSpeed.Text = "Speed:";
			this.lblTxtCurrentSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurrentSpeedVal
			// 
			this.lblCurrentSpeedVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCurrentSpeedVal.Location = new System.Drawing.Point(168, 320);
			this.lblCurrentSpeedVal.Name = "lblCurrentSpeedVal";
			this.lblCurrentSpeedVal.Size = new System.Drawing.Size(88, 24);
			this.lblCurrentSpeedVal.TabIndex = 31;
			this.lblCurrentSpeedVal.Text = "----";
			this.lblCurrentSpeedVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTxtCurrentDistance
			// 
			this.lblTxtCurrentDistance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtCurrentDistance.Location = new System.Drawing.Point(0, 296);
			this.lblTxtCurrentDistance.Name = "lblTxtCurrentDistance";
			this.lblTxtCurrentDistance.Size = new System.Drawing.Size(168, 24);
			this.lblTxtCurrentDistance.TabIndex = 28;
			this.lblTxtCurrentDistance.Text = "Distance:";
			this.lblTxtCurrentDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblCurrentDistanceVal
			// 
			this.lblCurrentDistanceVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblCurrentDistanceVal.Location = new System.Drawing.Point(168, 296);
			this.lblCurrentDistanceVal.Name = "lblCurrentDistanceVal";
			this.lblCurrentDistanceVal.Size = new System.Drawing.Size(88, 24);
			this.lblCurrentDistanceVal.TabIndex = 29;
			this.lblCurrentDistanceVal.Text = "----";
			this.lblCurrentDistanceVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTxtRecording
			// 
			this.lblTxtRecording.BackColor = System.Drawing.Color.Lime;
			this.lblTxtRecording.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtRecording.Location = new System.Drawing.Point(48, 224);
			this.lblTxtRecording.Name = "lblTxtRecording";
			this.lblTxtRecording.Size = new System.Drawing.Size(160, 24);
			this.lblTxtRecording.TabIndex = 27;
			this.lblTxtRecording.Text = "recording";
			this.lblTxtRecording.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTxtRecording.Visible = false;
			// 
			// lblTxtDiameter
			// 
			this.lblTxtDiameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtDiameter.Location = new System.Drawing.Point(0, 0);
			this.lblTxtDiameter.Name = "lblTxtDiameter";
			this.lblTxtDiameter.Size = new System.Drawing.Size(168, 24);
			this.lblTxtDiameter.TabIndex = 15;
			this.lblTxtDiameter.Text = "Pipe diameter:";
			this.lblTxtDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSimulatedDistance
			// 
			this.txtSimulatedDistance.Location = new System.Drawing.Point(168, 144);
			this.txtSimulatedDistance.Name = "txtSimulatedDistance";
			this.txtSimulatedDistance.Size = new System.Drawing.Size(88, 20);
			this.txtSimulatedDistance.TabIndex = 26;
			this.txtSimulatedDistance.Text = "100";
			this.txtSimulatedDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnPicOverview
			// 
			this.btnPicOverview.Location = new System.Drawing.Point(0, 176);
			this.btnPicOverview.Name = "btnPicOverview";
			this.btnPicOverview.Size = new System.Drawing.Size(80, 24);
			this.btnPicOverview.TabIndex = 4;
			this.btnPicOverview.Text = "Overview";
			this.btnPicOverview.UseVisualStyleBackColor = true;
			this.btnPicOverview.Click += new System.EventHandler(this.btnPicOverview_Click);
			// 
			// lblTxtSimulatedDistance
			// 
			this.lblTxtSimulatedDistance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtSimulatedDistance.Location = new System.Drawing.Point(0, 144);
			this.lblTxtSimulatedDistance.Name = "lblTxtSimulatedDistance";
			this.lblTxtSimulatedDistance.Size = new System.Drawing.Size(168, 24);
			this.lblTxtSimulatedDistance.TabIndex = 25;
			this.lblTxtSimulatedDistance.Text = "Simulated distance [cm]:";
			this.lblTxtSimulatedDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnPicLive
			// 
			this.btnPicLive.Location = new System.Drawing.Point(176, 176);
			this.btnPicLive.Name = "btnPicLive";
			this.btnPicLive.Size = new System.Drawing.Size(80, 24);
			this.btnPicLive.TabIndex = 5;
			this.btnPicLive.Text = "Live";
			this.btnPicLive.UseVisualStyleBackColor = true;
			this.btnPicLive.Click += new System.EventHandler(this.btnPicLive_Click);
			// 
			// txtResolution
			// 
			this.txtResolution.Location = new System.Drawing.Point(168, 120);
			this.txtResolution.Name = "txtResolution";
			this.txtResolution.Size = new System.Drawing.Size(88, 20);
			this.txtResolution.TabIndex = 24;
			this.txtResolution.Text = "512";
			this.txtResolution.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// cboProfiles
			// 
			this.cboProfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProfiles.FormattingEnabled = true;
			this.cboProfiles.Location = new System.Drawing.Point(168, 72);
			this.cboProfiles.Name = "cboProfiles";
			this.cboProfiles.Size = new System.Drawing.Size(80, 21);
			this.cboProfiles.TabIndex = 12;
			// 
			// lblTxtResolution
			// 
			this.lblTxtResolution.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtResolution.Location = new System.Drawing.Point(0, 120);
			this.lblTxtResolution.Name = "lblTxtResolution";
			this.lblTxtResolution.Size = new System.Drawing.Size(168, 24);
			this.lblTxtResolution.TabIndex = 23;
			this.lblTxtResolution.Text = "Resolution (64..1024):";
			this.lblTxtResolution.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTxtProfile
			// 
			this.lblTxtProfile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtProfile.Location = new System.Drawing.Point(0, 72);
			this.lblTxtProfile.Name = "lblTxtProfile";
			this.lblTxtProfile.Size = new System.Drawing.Size(168, 24);
			this.lblTxtProfile.TabIndex = 13;
			this.lblTxtProfile.Text = "Profile:";
			this.lblTxtProfile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkCutBottom
			// 
			this.chkCutBottom.AutoSize = true;
			this.chkCutBottom.Location = new System.Drawing.Point(176, 100);
			this.chkCutBottom.Name = "chkCutBottom";
			this.chkCutBottom.Size = new System.Drawing.Size(15, 14);
			this.chkCutBottom.TabIndex = 22;
			this.chkCutBottom.UseVisualStyleBackColor = true;
			// 
			// lblDiameter
			// 
			this.lblDiameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDiameter.Location = new System.Drawing.Point(168, 0);
			this.lblDiameter.Name = "lblDiameter";
			this.lblDiameter.Size = new System.Drawing.Size(88, 24);
			this.lblDiameter.TabIndex = 16;
			this.lblDiameter.Text = "200";
			this.lblDiameter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTxtCutBottom
			// 
			this.lblTxtCutBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtCutBottom.Location = new System.Drawing.Point(0, 96);
			this.lblTxtCutBottom.Name = "lblTxtCutBottom";
			this.lblTxtCutBottom.Size = new System.Drawing.Size(168, 24);
			this.lblTxtCutBottom.TabIndex = 21;
			this.lblTxtCutBottom.Text = "Cut at bottom:";
			this.lblTxtCutBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTxtDistance
			// 
			this.lblTxtDistance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtDistance.Location = new System.Drawing.Point(0, 24);
			this.lblTxtDistance.Name = "lblTxtDistance";
			this.lblTxtDistance.Size = new System.Drawing.Size(168, 24);
			this.lblTxtDistance.TabIndex = 17;
			this.lblTxtDistance.Text = "Start distance:";
			this.lblTxtDistance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkInclination
			// 
			this.chkInclination.AutoSize = true;
			this.chkInclination.Location = new System.Drawing.Point(176, 52);
			this.chkInclination.Name = "chkInclination";
			this.chkInclination.Size = new System.Drawing.Size(15, 14);
			this.chkInclination.TabIndex = 20;
			this.chkInclination.UseVisualStyleBackColor = true;
			// 
			// txtDistance
			// 
			this.txtDistance.Location = new System.Drawing.Point(168, 24);
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.Size = new System.Drawing.Size(88, 20);
			this.txtDistance.TabIndex = 18;
			this.txtDistance.Text = "999";
			this.txtDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblTxtInclination
			// 
			this.lblTxtInclination.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTxtInclination.Location = new System.Drawing.Point(0, 48);
			this.lblTxtInclination.Name = "lblTxtInclination";
			this.lblTxtInclination.Size = new System.Drawing.Size(168, 24);
			this.lblTxtInclination.TabIndex = 19;
			this.lblTxtInclination.Text = "Inclination protocol:";
			this.lblTxtInclination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnRecording
			// 
			this.btnRecording.Location = new System.Drawing.Point(88, 256);
			this.btnRecording.Name = "btnRecording";
			this.btnRecording.Size = new System.Drawing.Size(80, 32);
			this.btnRecording.TabIndex = 14;
			this.btnRecording.Text = "Record";
			this.btnRecording.UseVisualStyleBackColor = true;
			this.btnRecording.Click += new System.EventHandler(this.btnRecording_Click);
			// 
			// btnOpenRemoteFolder
			// 
			this.btnOpenRemoteFolder.Location = new System.Drawing.Point(0, 256);
			this.btnOpenRemoteFolder.Name = "btnOpenRemoteFolder";
			this.btnOpenRemoteFolder.Size = new System.Drawing.Size(80, 24);
			this.btnOpenRemoteFolder.TabIndex = 10;
			this.btnOpenRemoteFolder.Text = "remote folder";
			this.btnOpenRemoteFolder.UseVisualStyleBackColor = true;
			this.btnOpenRemoteFolder.Click += new System.EventHandler(this.btnOpenRemoteFolder_Click);
			// 
			// lblStatus
			// 
			this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStatus.Location = new System.Drawing.Point(8, 408);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(256, 48);
			this.lblStatus.TabIndex = 10;
			this.lblStatus.Text = "----";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pnlConnected
			// 
			this.pnlConnected.Controls.Add(this.lblTxtCurrentSpeed);
			this.pnlConnected.Controls.Add(this.pnlRecording);
			this.pnlConnected.Controls.Add(this.lblCurrentSpeedVal);
			this.pnlConnected.Controls.Add(this.lblTxtRecording);
			this.pnlConnected.Controls.Add(this.lblTxtCurrentDistance);
			this.pnlConnected.Controls.Add(this.btnOpenRemoteFolder);
			this.pnlConnected.Controls.Add(this.lblCurrentDistanceVal);
			this.pnlConnected.Controls.Add(this.btnRecording);
			this.pnlConnected.Location = new System.Drawing.Point(8, 8);
			this.pnlConnected.Name = "pnlConnected";
			this.pnlConnected.Size = new System.Drawing.Size(256, 352);
			this.pnlConnected.TabIndex = 11;
			// 
			// pnlRecording
			// 
			this.pnlRecording.Controls.Add(this.lblTxtDiameter);
			this.pnlRecording.Controls.Add(this.lblDiameter);
			this.pnlRecording.Controls.Add(this.txtSimulatedDistance);
			this.pnlRecording.Controls.Add(this.lblTxtInclination);
			this.pnlRecording.Controls.Add(this.btnPicOverview);
			this.pnlRecording.Controls.Add(this.txtDistance);
			this.pnlRecording.Controls.Add(this.lblTxtSimulatedDistance);
			this.pnlRecording.Controls.Add(this.chkInclination);
			this.pnlRecording.Controls.Add(this.btnPicLive);
			this.pnlRecording.Controls.Add(this.lblTxtDistance);
			this.pnlRecording.Controls.Add(this.txtResolution);
			this.pnlRecording.Controls.Add(this.lblTxtCutBottom);
			this.pnlRecording.Controls.Add(this.cboProfiles);
			this.pnlRecording.Controls.Add(this.chkCutBottom);
			this.pnlRecording.Controls.Add(this.lblTxtResolution);
			this.pnlRecording.Controls.Add(this.lblTxtProfile);
			this.pnlRecording.Location = new System.Drawing.Point(0, 0);
			this.pnlRecording.Name = "pnlRecording";
			this.pnlRecording.Size = new System.Drawing.Size(256, 208);
			this.pnlRecording.TabIndex = 0;
			// 
			// lblStartDistanceVal
			// 
			this.lblStartDistanceVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblStartDistanceVal.Location = new System.Drawing.Point(176, 376);
			this.lblStartDistanceVal.Name = "lblStartDistanceVal";
			this.lblStartDistanceVal.Size = new System.Drawing.Size(88, 24);
			this.lblStartDistanceVal.TabIndex = 33;
			this.lblStartDistanceVal.Text = "----";
			this.lblStartDistanceVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(8, 376);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 24);
			this.label2.TabIndex = 34;
			this.label2.Text = "Start Distance:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dlgRicoRPP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(274, 464);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblStartDistanceVal);
			this.Controls.Add(this.pnlConnected);
			this.Controls.Add(this.lblStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgRicoRPP";
			this.ShowInTaskbar = false;
			this.Text = "RPP Recorder";
			this.Activated += new System.EventHandler(this.frmRicoRPP_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRicoRPP_FormClosing);
			this.Load += new System.EventHandler(this.frmRicoRPP_Load);
			this.pnlConnected.ResumeLayout(false);
			this.pnlRecording.ResumeLayout(false);
			this.pnlRecording.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
