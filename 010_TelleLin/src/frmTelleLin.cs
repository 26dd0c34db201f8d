/*
 * Connects remote clients to one m_ValvaRiaCOMM instance through a clsZeroMQServer. Each incoming
 * message raises M_server_evMessageArrived, which first reads a two-byte command code for a
 * compact binary protocol. Any code it does not handle is decoded as UTF-8 JSON and sent to
 * DecodeJson, which replies in JSON through SendJSON or SendJSONnoLog. frmTelleLin_Load reads the
 * configuration, builds the log, the server and m_ValvaRiaCOMM, and only then calls StartServer.
 * Work that touches the window (logging, opening the panel, closing) goes through BeginInvoke when
 * called off the UI thread, and a received-message counter is shared with the 200 ms timer under
 * _locker. A user close hides the form to the tray unless m_AllowUserClose is set; a real close
 * stops the server and saves the two logging checkboxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using TORLATIX.Core;

namespace TelleLin
{
    public partial class frmTelleLin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Passed as the class-name argument of every forced log message in this form, and used by
        /// the designer as the tray icon's text.
        /// </summary>
        const string CLASS_NAME = "TelleLin";
        /// <summary>
        /// Holds the same enum value that the log calls below pass directly as
        /// clsCore.enmClassTypes.TelleLin.
        /// </summary>
        internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.TelleLin;

        internal const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;

        /// <summary>
        /// Guards m_CntReceivedMessages, which the server's message handler increments and
        /// timer1_Tick reads into the label. The handler may run off the UI thread, so both sides
        /// take this lock.
        /// </summary>
        private object _locker = new object();

        /// <summary>
        /// Created in frmTelleLin_Load and started by StartServer. Every reply, binary or JSON,
        /// goes out through its Write method. On a real close, frmTelleLin_FormClosing stops it,
        /// and it is null-checked there.
        /// </summary>
        private clsZeroMQServer m_server;
        /// <summary>
        /// The one device-communication object all commands, test buttons and child forms
        /// (frmPanelContainer, frmTools) share. Created in frmTelleLin_Load with EnableAllDevices
        /// set to true.
        /// </summary>
        private TORLATIX.MiraRio.ValvaRiaCOMM m_ValvaRiaCOMM;

        public const string TCP_URL = "tcp://localhost";

        /// <summary>
        /// Client port handed to m_server.Start and logged as the "sender port". Defaults to 1234
        /// unless a "-port:" argument changes it.
        /// </summary>
        private int m_ClientPort = 1234;
        /// <summary>
        /// Client address handed to m_server.Start; starts as TCP_URL.
        /// </summary>
        private string m_ClientURL = TCP_URL;

        /// <summary>
        /// Writes timestamped lines into txtLog. It is created in frmTelleLin_Load, so LogMessage
        /// and the Copy, Pause and CLS buttons need Load to have run first.
        /// </summary>
        private clsTxtMessageLog m_Log;
        /// <summary>
        /// Counts every message the server delivers, including too-short ones and JSON, before any
        /// validation. The timer shows it in lblReceivedMessages.
        /// </summary>
        private int m_CntReceivedMessages = 0;

        /// <summary>
        /// Configuration document keyed by clsCore.RunningAppName. It is read in frmTelleLin_Load
        /// and written back only on a real close.
        /// </summary>
        private clsConfiguration m_cfg = null;

        /// <summary>
        /// Set true at the start of frmTelleLin_Load. It stays true only when the window is hidden
        /// for minimize-on-start; otherwise Load clears it.
        /// </summary>
        private bool m_AppStarting;
        /// <summary>
        /// The initial false is always overwritten in Load, where the configuration read uses true
        /// as its default.
        /// </summary>
        private bool m_MinimizeOnStart = false;
        /// <summary>
        /// When false, a user close only hides the form to the tray. CloseApp sets it to true so
        /// that its own Close call goes through.
        /// </summary>
        private bool m_AllowUserClose = false;

        #region GUIelements 
        /// <summary>
        /// The controls below are created, laid out and wired to their event handlers by
        /// InitializeComponent in the designer part of this class.
        /// </summary>
        private System.Windows.Forms.Label lblReceivedMessages;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnPauseLog;
        private System.Windows.Forms.Button btnClearLog;
        private System.Windows.Forms.CheckBox chkLogJSONreceived;
        private System.Windows.Forms.Button btnSpeedTestGetValueNative;
        private System.Windows.Forms.Button btnFillScreenNative;
        private System.Windows.Forms.Button btnCopyLog;
        private System.Windows.Forms.NotifyIcon NotifyIcon1;
        private System.Windows.Forms.GroupBox grpButtons;
        private System.Windows.Forms.GroupBox grpLogging;
        private System.Windows.Forms.CheckBox chkLogJSONsent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnTools;
        #endregion GUIelements

        public frmTelleLin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the controls, then takes the server address and port from command-line arguments.
        /// Each argument is tested against both prefixes, so a later "-port:" or "-url:" overrides
        /// an earlier one. Arguments with neither prefix are ignored.
        /// </summary>
        public frmTelleLin(string[] cmdargs)
        {
            InitializeComponent();

            foreach (string str in cmdargs)
            {
                // "-port:5555" splits into "-port" and "5555" and sets the port to 5555. A value
                // that does not parse sets the port to 0, because Int32.TryParse writes 0 to its
                // out argument when it fails.
                if (str.StartsWith("-port:")) Int32.TryParse(str.Split(':')[1], out m_ClientPort);
                if (str.StartsWith("-url:")) m_ClientURL = "tcp://" + str.Split(':')[1];
            }
        }

        /// <summary>
        /// Start-up sequence: titles the window with the assembly version, loads or creates the
        /// configuration, applies the stored options, and decides whether to show or hide the
        /// window. It then shows the tray icon, creates the log, the server and m_ValvaRiaCOMM, and
        /// starts the server last. Each later handler relies on the objects created here.
        /// </summary>
        private void frmTelleLin_Load(object sender, System.EventArgs e)
        {

            m_AppStarting = true;

            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string strVer = " V" + ver.Major.ToString() + "." + ver.Minor.ToString() + "." + ver.Build.ToString() + "." + ver.Revision.ToString();
            this.Text = this.Text + strVer;

            m_cfg = new clsConfiguration(clsCore.RunningAppName);
            // On first run no configuration document exists yet, so an empty one is created before
            // any values are read from it.
            if (!m_cfg.DocumentExists)
                m_cfg.CreateDocument();

            // Each GetBool call takes a section, a key and the default used when the key is
            // missing. Both checkboxes start checked in the designer, but these reads replace that
            // state, and their default here is false.
            m_MinimizeOnStart = m_cfg.GetBool("App", "MinimizeOnStart", true);
            m_AllowUserClose = m_cfg.GetBool("App", "AllowUserClose", false);
            // The group holding the Tools button, the received-message counter and the two hidden
            // test buttons is shown only when ShowAdditionalControls is true.
            grpButtons.Visible = m_cfg.GetBool("App", "ShowAdditionalControls", false);
            chkLogJSONreceived.Checked = m_cfg.GetBool("App", "LogReceivedCommands", false);
            chkLogJSONsent.Checked = m_cfg.GetBool("App", "LogSentCommands", false);

            clsLogging.WriteRelativeTime = true;

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "frmTelleLin_Load", $"m_MinimizeOnStart: {m_MinimizeOnStart}");
            // m_AppStarting was just set true, so only m_MinimizeOnStart decides this branch. The
            // designer creates the form minimized. Hiding it leaves only the tray icon; the else
            // branch restores a normal, visible window.
            if (m_AppStarting && m_MinimizeOnStart)
                this.Visible = false;
            else
            {
                this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.Visible = true;
                m_AppStarting = false;
            }

            //App Icon
            NotifyIcon1.Icon = this.Icon;
            // The tray icon is made visible in both branches, so a hidden window can always be
            // brought back with NotifyIcon1_DoubleClick.
            NotifyIcon1.Visible = true;
            NotifyIcon1.BalloonTipIcon = ToolTipIcon.Info;

            // Set only after the forced start-up messages above have been written.
            clsLogging.DontLogInfo = true;

            m_Log = new clsTxtMessageLog(this.txtLog);
            // Log lines in txtLog carry time relative to start-up, matching the clsLogging setting
            // made above.
            m_Log.WriteRelativeTimeFlag = true;

            m_server = new clsZeroMQServer();
            // The handler is attached before StartServer runs at the end of Load, so the first
            // message delivered after start already has a handler.
            m_server.evMessageArrived += new clsZeroMQServer.MessageArrivedEvent(M_server_evMessageArrived);

            // At 200 ms the counter label refreshes five times a second, which keeps UI updates
            // out of the message path.
            this.timer1.Interval = 200;
            this.timer1.Enabled = true;
            
            // ValvaRiaCOMM initial configuration
            m_ValvaRiaCOMM = new TORLATIX.MiraRio.ValvaRiaCOMM();

            // by default enable all devices for plug & play
            m_ValvaRiaCOMM.EnableAllDevices = true;

            // Started last: incoming messages use m_ValvaRiaCOMM, m_Log and m_server, which are
            // all created above.
            StartServer();
        }

        /// <summary>
        /// Bound to the Activated event by the designer; it does nothing.
        /// </summary>
        private void frmTelleLin_Activated(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Decides between hiding and really closing. A user close without m_AllowUserClose is
        /// cancelled and the form goes to the tray. Any other reason, or a close after CloseApp has
        /// set m_AllowUserClose, stops the server and saves the logging checkboxes.
        /// </summary>
        private void frmTelleLin_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "frmTelleLin_FormClosing", "close reason: " + e.CloseReason.ToString());

            // Only CloseReason.UserClosing is intercepted. Other reasons, such as a Windows
            // shutdown, always take the else branch and end the application.
            if((!m_AllowUserClose)&&(e.CloseReason == CloseReason.UserClosing))
            {
                // Cancelling keeps the form, the server and m_ValvaRiaCOMM alive, so clients can
                // go on sending commands while the window is hidden.
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.Visible = false;
                NotifyIcon1.Visible = true;

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "frmTelleLin_FormClosing", "minimizing to SysTray");
            }
            else
            {
                // m_server is only created in Load, hence the null check.
                if (m_server != null)
                    m_server.Stop();

                // Only the two logging checkboxes are persisted. MinimizeOnStart, AllowUserClose
                // and ShowAdditionalControls are read in Load but never written here.
                m_cfg.Set("App", "LogReceivedCommands", (object)chkLogJSONreceived.Checked);
                m_cfg.Set("App", "LogSentCommands", (object)chkLogJSONsent.Checked);

                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "frmTelleLin_FormClosing", "closing application");
            }
        }

        private void frmTelleLin_Resize(object sender, System.EventArgs e)
        {
            // Minimizing also hides the window, so it appears only as the tray icon until
            // NotifyIcon1_DoubleClick restores it.
            if (FormWindowState.Minimized == WindowState)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "TelleLin_Resize", "TelleLin minimizing");
                this.Visible = false;
                NotifyIcon1.Visible = true;
            }
        }

        /// <summary>
        /// Timing test that calls GetValue 10000 times on one fixed value and logs the total and
        /// the per-call average. The designer hides this button. The timer is stopped for the
        /// duration and re-enabled at the end.
        /// </summary>
        private void btnSpeedTestGetValueNative_Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

            sw.Start();

            double val;
            bool val_ok;
            for (int i = 0; i < 10000; i++)
            {
                // The returned value and flag are discarded, so the loop measures only the call
                // cost.
                val = m_ValvaRiaCOMM.GetValue(ValvaRia.VideoInterfaces.Values.ValueControllerType, out val_ok);
            }

            sw.Stop();

            // The average is total ms divided by 10000, times 1000 for µs. For example, 500 ms in
            // total gives 0.05 ms, shown as 50 µs per call.
            LogMessage(String.Format("Time for {0} calls of GetValue native: {1}ms. Average {2} µs / call", 10000, sw.Elapsed.TotalMilliseconds, (sw.Elapsed.TotalMilliseconds / 10000) * 1000));

            timer1.Enabled = true;
        }

        /// <summary>
        /// Test action, also hidden by the designer. It sends 25 ExecuteFunction calls with i = 1
        /// to 25 as both of the first two integers, 0 as the third, and a fixed text containing
        /// non-ASCII letters.
        /// </summary>
        private void btnFillScreenNative_Click(object sender, System.EventArgs e)
        {
            // fill out screen
            for (int i = 1; i <= 25; i++)
            {
                m_ValvaRiaCOMM.ExecuteFunction(ValvaRia.VideoInterfaces.Functions.EngineeringDisplay, i, i, 0, "German: abcdeÄÖÜäöüß€");
            }
        }

        private void btnClearLog_Click(object sender, System.EventArgs e)
        {
            // Empties the log text box through m_Log.
            m_Log.ClearProtocol();
        }

        private void btnPauseLog_Click(object sender, System.EventArgs e)
        {
            // Each click flips the pause state. The button turns red while paused and takes the
            // form's back colour again on resume.
            m_Log.Pause = !m_Log.Pause;
            btnPauseLog.BackColor = m_Log.Pause ? Color.Red : this.BackColor;
        }

        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            // Copies the log contents to the clipboard through m_Log.
            m_Log.CopyToClipboard();
        }

        /// <summary>
        /// Restores a window hidden by minimize-on-start, by the close interception or by the
        /// Resize handler. Show makes it visible, and setting WindowState to Normal lifts it out of
        /// the minimized state.
        /// </summary>
        private void NotifyIcon1_DoubleClick(object sender, System.EventArgs e)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "mynotifyicon_DoubleClick", "TelleLin restoring window size");
            this.Show();
            this.Activate();
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Copies the counter into the label under the same lock the message handler uses to
        /// increment it.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            lock (_locker)
            {
                lblReceivedMessages.Text = m_CntReceivedMessages.ToString();
            }
        }

        /// <summary>
        /// Handles one server message. bin holds the data and bytesRead the number of valid bytes,
        /// which only the ExecuteFunction case checks. The first two bytes are a ushort command
        /// code. Codes handled here get a binary reply laid out as command code, then payload. Any
        /// other code makes the whole buffer be treated as JSON text.
        /// </summary>
        private void M_server_evMessageArrived(byte[] bin, int bytesRead)
        {
            lock (_locker)
            {
                // The count goes up before any checks, so rejected and JSON messages are counted
                // too.
                m_CntReceivedMessages++;
            }

            // A message needs at least two bytes to hold a command code. Shorter or null input is
            // logged and gets no reply.
            if (bin == null || bin.Length < 2)
            {
                LogMessage("Received message is too short to contain a command");
                return;
            }

            // BitConverter reads in the machine's byte order. On a little-endian machine, bytes 05
            // 00 give code 5.
            TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands currCommand = (TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands)BitConverter.ToUInt16(bin, 0);

            // JSON text gets to the default branch only because its first two bytes do not equal
            // any command code handled by a case below.
            switch (currCommand)
            {
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Init:
                    {
                        // The binary Init reply returns the ushort-cast return code of
                        // m_ValvaRiaCOMM.Init() at offset 2.
                        ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.Init();

                        LogMessage($"Sending result for command Init: {ret.ToString()}");

                        // send response back
                        byte[] sendBin = new byte[4]; //ValvaRiaCOMM.OSDCommands.Init (2) + return code (2)
                        byte[] b;
                        // Casting to ushort makes BitConverter produce exactly two bytes, which
                        // matches the two-byte slots of the reply layout.
                        b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Init);
                        b.CopyTo(sendBin, 0);
                        b = BitConverter.GetBytes((ushort)ret);
                        b.CopyTo(sendBin, 2);
                        m_server.Write(sendBin);
                    }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Shutdown:
                {
                    // Shutdown has no return code, so the reply is just the echoed two-byte
                    // command.
                    m_ValvaRiaCOMM.Shutdown();

                    LogMessage($"Executed command Shutdown");

                    // send response back
                    byte[] sendBin = new byte[2]; //ValvaRiaCOMM.OSDCommands.Shutdown (2)
                    byte[] b;
                    b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Shutdown);
                    b.CopyTo(sendBin, 0);
                    m_server.Write(sendBin);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValue:
                {
                    // GetValue needs the command code plus a two-byte value identifier at offsets
                    // 2–3. A shorter message is logged and gets no reply.
                    if (bin.Length < 4)
                    {
                        LogMessage($"Received message too short for command {currCommand}");
                        break;
                    }

                    // Offsets: 0–1 command, 2–3 value identifier, 4–11 the double, 12 the validity
                    // flag.
                    byte[] sendBin = new byte[4 + 8 + 1]; // ValvaRiaCOMM.OSDCommands.GetValue (2) + value type (2) + double value (8) + bool value okay flag (1)

                    // The value identifier is read from offset 2 and echoed unchanged at offset 2
                    // of the reply.
                    ValvaRia.VideoInterfaces.Values value = (ValvaRia.VideoInterfaces.Values)BitConverter.ToUInt16(bin, 2);

                    bool val_ok;
                    double val = m_ValvaRiaCOMM.GetValue(value, out val_ok);

                    byte[] b;
                    b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValue);
                    b.CopyTo(sendBin, 0);
                    b = BitConverter.GetBytes((ushort)value);
                    b.CopyTo(sendBin, 2);
                    b = BitConverter.GetBytes(val);
                    b.CopyTo(sendBin, 4);
                    // BitConverter.GetBytes(bool) returns a single byte, 1 for true and 0 for
                    // false, which fills the last byte at offset 12.
                    b = BitConverter.GetBytes(val_ok);
                    b.CopyTo(sendBin, 4 + 8);
                    m_server.Write(sendBin);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ExecuteFunction:
                {
                    // The fixed header takes 16 bytes: command 0–1, function 2–3, and three Int32
                    // values at 4, 8 and 12. bytesRead must also reach 16 and stay within the
                    // array, because the string length is taken from it.
                    if (bin.Length < 16 || bytesRead < 16 || bytesRead > bin.Length)
                    {
                        LogMessage($"Received message too short for command {currCommand}");
                        break;
                    }

                    ValvaRia.VideoInterfaces.Functions function = (ValvaRia.VideoInterfaces.Functions)BitConverter.ToUInt16(bin, 2);
                    // Offsets 2–3 hold only a ushort, so the first integer starts at 4, not at 3.
                    int val1 = BitConverter.ToInt32(bin, 4);
                    int val2 = BitConverter.ToInt32(bin, 8);
                    int val3 = BitConverter.ToInt32(bin, 12);
                    // The text is bytes 16 up to bytesRead. With bytesRead = 21 that is 5 UTF-8
                    // bytes; with bytesRead = 16 it is an empty string.
                    string s = Encoding.UTF8.GetString(bin, 16, bytesRead-16);
                    ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.ExecuteFunction(function, val1, val2, val3, s);

                    LogMessage($"Sending result for command ExecuteFunction ({function}) : {ret}");

                    // send response back
                    byte[] sendBin = new byte[4]; //ValvaRiaCOMM.OSDCommands.ExecuteFunction (2) + return code (2)
                    byte[] b;
                    b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ExecuteFunction);
                    b.CopyTo(sendBin, 0);
                    b = BitConverter.GetBytes((ushort)ret);
                    b.CopyTo(sendBin, 2);
                    m_server.Write(sendBin);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ExecuteFunctionNoString:
                {
                        // Same 16-byte header as ExecuteFunction, but bytesRead is not consulted
                        // and any bytes after offset 15 are ignored.
                        if (bin.Length < 16)
                        {
                            LogMessage($"Received message too short for command {currCommand}");
                            break;
                        }

                        ValvaRia.VideoInterfaces.Functions function = (ValvaRia.VideoInterfaces.Functions)BitConverter.ToUInt16(bin, 2);
                        int val1 = BitConverter.ToInt32(bin, 4);
                        int val2 = BitConverter.ToInt32(bin, 8);
                        int val3 = BitConverter.ToInt32(bin, 12);
                        // The string argument is passed as null rather than as an empty string.
                        ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.ExecuteFunction(function, val1, val2, val3, null);

                        LogMessage($"Sending result for command ExecuteFunction ({function}) : {ret}");

                        // send response back
                        byte[] sendBin = new byte[4]; // command (2) + return code (2)
                        byte[] b;
                        b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ExecuteFunctionNoString);
                        b.CopyTo(sendBin, 0);
                        b = BitConverter.GetBytes((ushort)ret);
                        b.CopyTo(sendBin, 2);
                        m_server.Write(sendBin);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceConnectionStatus:
                {
                    // Reply is three bytes: the echoed command and a one-byte connected flag at
                    // offset 2.
                    bool connected = m_ValvaRiaCOMM.GetDeviceConnectionStatusCombined();

                    byte[] sendBin = new byte[3]; // ValvaRiaCOMM.OSDCommands.GetDevicesConnectionStatus (2) + connectedflag (1)

                    byte[] b;
                    b = BitConverter.GetBytes((ushort)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceConnectionStatus);
                    b.CopyTo(sendBin, 0);
                    b = BitConverter.GetBytes(connected);
                    b.CopyTo(sendBin, 2);
                    m_server.Write(sendBin);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowDeviceSelectionDlg:
                {
                    // Opens the device selection dialog with a null owner and sends no reply; the
                    // dialog result is discarded.
                    m_ValvaRiaCOMM.DeviceSelectionDlg(null);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowSettingsDlg:
                {
                    // Opens the settings dialog with a null owner; the returned result is not
                    // used.
                    DialogResult dlgres = m_ValvaRiaCOMM.SettingsDlg(null);

                    // no response is sent for this command
                }
                break;

                default:
                {
                    // it's not a standard command, maybe someone is sending JSON?
                    string newMsg = Encoding.UTF8.GetString(bin);
                    // The entire bin array is decoded as UTF-8 and handed to DecodeJson, which
                    // sends the reply.
                    DecodeJson(newMsg);
                }
                break;
            }
        }

        /// <summary>
        /// Starts the server with m_ClientURL and m_ClientPort, then logs success or failure. In
        /// both cases the log includes the receiver port the server reports. Called last in
        /// frmTelleLin_Load.
        /// </summary>
        private void StartServer()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, clsCore.enmClassTypes.TelleLin, CLASS_NAME, "StartServer", "starting");

            LogMessage("starting Server");

            // A false return is only logged. The application keeps running without a working
            // server.
            if (m_server.Start(m_ClientURL, m_ClientPort, true))
                LogMessage($"Server started. client url: {m_ClientURL}, sender port: {m_ClientPort}, receiver port: {m_server.ServerReceiverPort}");
            else
                LogMessage($"Error: Server could not be started. client url: {m_ClientURL}, sender port: {m_ClientPort}, receiver port: {m_server.ServerReceiverPort}");
        }

        /// <summary>
        /// Handles a JSON command. The text is first parsed as CommandToServer to get commandInt
        /// and uniqueID, and most cases then parse the same text again into their own request type.
        /// Every reply copies the request's uniqueID. Most replies go out through SendJSON, while
        /// GetValue replies use SendJSONnoLog.
        /// </summary>
        private void DecodeJson(string js)
        {
            TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient returnCodeToClient;

            // The as-cast returns null when deserialization yields no CommandToServer. Malformed
            // JSON makes JsonConvert throw instead, and nothing in this method catches it.
            TORLATIX.MiraRio.ValvaRiaCOMM.CommandToServer command = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.CommandToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.CommandToServer;

            if (command == null)
            {
                LogMessage("DecodeJson(): Can't derserialize js to CommandToServer");
                return;
            }

            // do not log continously sent commands
            if (chkLogJSONreceived.Checked && (command.commandInt != TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValue))
            {
                LogMessage($"Received JSON string (cmd = {command.commandInt}): {js}");
            }

            switch (command.commandInt)
            {
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Init:
                {
                    // Reply carries the Init return code both as the enum and as its name.
                    ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.Init();

                    returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                    returnCodeToClient.commandInt = command.commandInt;
                    returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                    returnCodeToClient.returnCodeInt = ret;
                    returnCodeToClient.returnCode = ret.ToString();
                    returnCodeToClient.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(returnCodeToClient);
                    SendJSON(js2);

                    LogMessage("ValvaRiaCOMM initialized: " + ret.ToString());
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.Shutdown:
                {
                    // The reply reports OK whatever happened inside Shutdown.
                    m_ValvaRiaCOMM.Shutdown();

                    returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                    returnCodeToClient.commandInt = command.commandInt;
                    returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                    returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                    returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                    returnCodeToClient.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(returnCodeToClient);
                    SendJSON(js2);

                    LogMessage("ValvaRiaCOMM shut down");
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValue:
                    {
                        // If the second parse fails, no reply at all is sent for this request.
                        TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer valueToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer;

                        if (valueToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Values val = valueToServer.valueTypeInt;

                            bool val_ok;
                            double ret = m_ValvaRiaCOMM.GetValue(val, out val_ok);

                            TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToClient valueToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToClient();

                            valueToClient.valueType = val.ToString();
                            valueToClient.valueTypeInt = val;
                            // The reply carries the value, its validity flag, and the value type
                            // both as enum and as name.
                            valueToClient.value = ret;
                            valueToClient.isValid = val_ok;
                            valueToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(valueToClient);
                            SendJSONnoLog(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.CheckValue:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer valueToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer;

                        if (valueToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Values val = valueToServer.valueTypeInt;

                            // CheckValue returns a return code for the value type; the reply
                            // copies the request's valueType text rather than recomputing it.
                            ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.CheckValue(val);

                            TORLATIX.MiraRio.ValvaRiaCOMM.CheckValueToClient checkValueToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.CheckValueToClient();

                            checkValueToClient.valueTypeInt = valueToServer.valueTypeInt;
                            checkValueToClient.valueType = valueToServer.valueType;
                            checkValueToClient.returnCodeInt = ret;
                            checkValueToClient.returnCode = checkValueToClient.returnCodeInt.ToString();
                            checkValueToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(checkValueToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetValue:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.SetValueToServer valueToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.SetValueToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.SetValueToServer;

                        if (valueToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Values val = valueToServer.valueTypeInt;

                            // newValue from the request is passed through unchanged; the reply
                            // reports SetValue's return code.
                            ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.SetValue(val, valueToServer.newValue);

                            TORLATIX.MiraRio.ValvaRiaCOMM.SetValueToClient setValueToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.SetValueToClient();

                            setValueToClient.commandInt = command.commandInt;
                            setValueToClient.command = command.command;
                            setValueToClient.valueTypeInt = valueToServer.valueTypeInt;
                            setValueToClient.valueType = valueToServer.valueType;
                            setValueToClient.returnCodeInt = ret;
                            setValueToClient.returnCode = setValueToClient.returnCodeInt.ToString();
                            setValueToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(setValueToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValueUnit:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer valueToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.GetValueToServer;

                        if (valueToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Values val = valueToServer.valueTypeInt;

                            // The reply carries the measuring unit as the enum and as its name,
                            // along with the echoed value type.
                            ValvaRia.VideoInterfaces.MeasuringUnits ret = m_ValvaRiaCOMM.GetValueUnit(val);

                            TORLATIX.MiraRio.ValvaRiaCOMM.GetValueUnitToClient getValueUnitToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.GetValueUnitToClient();

                            getValueUnitToClient.commandInt = command.commandInt;
                            getValueUnitToClient.command = command.command;
                            getValueUnitToClient.valueTypeInt = valueToServer.valueTypeInt;
                            getValueUnitToClient.valueType = valueToServer.valueType;
                            getValueUnitToClient.valueUnitInt = ret;
                            getValueUnitToClient.valueUnit = getValueUnitToClient.valueUnitInt.ToString();
                            getValueUnitToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(getValueUnitToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ExecuteFunction:
                    {

                        TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToServer funToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToServer;

                        if (funToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Functions fun = funToServer.functionInt;

                            // The function identifier, the three integers and the string come from
                            // the request's functionInt, i1, i2, i3 and s.
                            ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.ExecuteFunction(fun, funToServer.i1, funToServer.i2, funToServer.i3, funToServer.s);

                            TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToClient funToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToClient();

                            funToClient.commandInt = command.commandInt;
                            funToClient.command = command.command;
                            funToClient.functionInt = funToServer.functionInt;
                            funToClient.function = funToServer.function;
                            funToClient.returnCodeInt = ret;
                            funToClient.returnCode = ret.ToString();
                            funToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(funToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.CheckFunction:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.CheckFunctionToServer funToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.CheckFunctionToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.CheckFunctionToServer;

                        if (funToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Functions fun = funToServer.functionInt;

                            // CheckFunction's result is returned in an ExecuteFunctionToClient,
                            // the same reply type ExecuteFunction uses.
                            ValvaRia.VideoInterfaces.ReturnCodes ret = m_ValvaRiaCOMM.CheckFunction(fun);

                            TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToClient funToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ExecuteFunctionToClient();

                            funToClient.commandInt = command.commandInt;
                            funToClient.command = command.command;
                            funToClient.functionInt = funToServer.functionInt;
                            funToClient.function = funToServer.function;
                            funToClient.returnCodeInt = ret;
                            funToClient.returnCode = ret.ToString();
                            funToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(funToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.QueryFeature:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.QueryFeatureToServer funToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.QueryFeatureToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.QueryFeatureToServer;

                        if (funToServer != null)
                        {
                            ValvaRia.VideoInterfaces.Functions fun = funToServer.functionInt;

                            // The integer result goes in the reply's ret field, together with the
                            // echoed function and i1.
                            int ret = m_ValvaRiaCOMM.QueryFeature(fun, funToServer.i1);

                            TORLATIX.MiraRio.ValvaRiaCOMM.QueryFeatureToClient funToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.QueryFeatureToClient();

                            funToClient.commandInt = command.commandInt;
                            funToClient.command = command.command;
                            funToClient.functionInt = funToServer.functionInt;
                            funToClient.function = funToServer.function;
                            funToClient.i1 = funToServer.i1;
                            funToClient.ret = ret;
                            funToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(funToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.CheckObject:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.CheckObjectToServer objToServer = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.CheckObjectToServer)) as TORLATIX.MiraRio.ValvaRiaCOMM.CheckObjectToServer;

                        if (objToServer != null)
                        {
                            ValvaRia.VideoInterfaces.OSDObjects obj = objToServer.OSDObjectInt;

                            // The reply copies the object's six capability flags, Supported
                            // through CanToggleContent, from the returned entry.
                            ValvaRia.VideoInterfaces.ObjectTableEntry ret = m_ValvaRiaCOMM.CheckObject(obj);

                            TORLATIX.MiraRio.ValvaRiaCOMM.CheckObjectToClient objToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.CheckObjectToClient();

                            objToClient.OSDObjectInt = objToServer.OSDObjectInt;
                            objToClient.OSDObject = objToServer.OSDObject;
                            objToClient.Supported = ret.Supported;
                            objToClient.CanFormat = ret.CanFormat;
                            objToClient.CanOnOff = ret.CanOnOff;
                            objToClient.CanPosition = ret.CanPosition;
                            objToClient.CanToggle = ret.CanToggle;
                            objToClient.CanToggleContent = ret.CanToggleContent;
                            objToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(objToClient);
                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceConnectionStatus:
                    {
                        // Same combined status the binary GetDeviceConnectionStatus command
                        // returns, here wrapped as a BoolToClient.
                        bool ret = m_ValvaRiaCOMM.GetDeviceConnectionStatusCombined();

                        TORLATIX.MiraRio.ValvaRiaCOMM.BoolToClient conStatusToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.BoolToClient();

                        conStatusToClient.commandInt = command.commandInt;
                        conStatusToClient.command = command.command;
                        conStatusToClient.value = ret;
                        conStatusToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(conStatusToClient);
                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceInitialisedStatus:
                    {
                        // List replies here and below are serialized Indented, so their JSON text
                        // spans several lines.
                        TORLATIX.MiraRio.ValvaRiaCOMM.InitialisedDeviceStatusList initialisedDeviceStatusList = new TORLATIX.MiraRio.ValvaRiaCOMM.InitialisedDeviceStatusList();
                        List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgInitialisedDeviceStatus> devList = m_ValvaRiaCOMM.XchgGetInitialisedDeviceStatus();

                        initialisedDeviceStatusList.commandInt = command.commandInt;
                        initialisedDeviceStatusList.command = command.command;
                        initialisedDeviceStatusList.deviceStatusList = devList;
                        initialisedDeviceStatusList.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(initialisedDeviceStatusList, Newtonsoft.Json.Formatting.Indented);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceList:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.DeviceListToClient deviceListToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.DeviceListToClient();
                        // Returns the available devices, as opposed to the configured ones in the
                        // next case.
                        List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgDeviceTableEntry> devList = m_ValvaRiaCOMM.XchgGetAvailableDevices();

                        deviceListToClient.commandInt = command.commandInt;
                        deviceListToClient.command = command.command;
                        deviceListToClient.deviceList = devList;
                        deviceListToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(deviceListToClient, Newtonsoft.Json.Formatting.Indented);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetConfiguredDevices:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.ConfiguredDeviceList configuredDeviceList = new TORLATIX.MiraRio.ValvaRiaCOMM.ConfiguredDeviceList();
                        List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgConfiguredDevice> devList = m_ValvaRiaCOMM.XchgGetConfiguredDevices();

                        configuredDeviceList.commandInt = command.commandInt;
                        configuredDeviceList.command = command.command;
                        configuredDeviceList.configuredDeviceList = devList;
                        configuredDeviceList.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(configuredDeviceList, Newtonsoft.Json.Formatting.Indented);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetConfiguredDevices:
                    {
                        // The request is parsed as a ConfiguredDeviceList, and its list is passed
                        // straight to XchgSetConfiguredDevices.
                        TORLATIX.MiraRio.ValvaRiaCOMM.ConfiguredDeviceList receivedDeviceList = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.ConfiguredDeviceList)) as TORLATIX.MiraRio.ValvaRiaCOMM.ConfiguredDeviceList;

                        m_ValvaRiaCOMM.XchgSetConfiguredDevices(receivedDeviceList.configuredDeviceList);

                        returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                        // commandInt comes from the list object parsed from the same text, not
                        // from command. The reply always reports OK.
                        returnCodeToClient.commandInt = receivedDeviceList.commandInt;
                        returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                        returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                        returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                        returnCodeToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                        SendJSON(js2);

                        LogMessage("Selected devices modified");

                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceConfiguration:
                    {
                        // Only DeviceIDint from the request picks the device. The reply echoes
                        // both DeviceIDint and DeviceID with the returned configuration list.
                        TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration inputConfiguration = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration)) as TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration;

                        if (inputConfiguration != null)
                        {
                            List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgDeviceConfiguration> configuration = m_ValvaRiaCOMM.XchgGetDeviceConfiguration(inputConfiguration.DeviceIDint);

                            TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration outputConfig = new TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration();

                            outputConfig.commandInt = command.commandInt;
                            outputConfig.command = command.command;

                            outputConfig.DeviceIDint = inputConfiguration.DeviceIDint;
                            outputConfig.DeviceID = inputConfiguration.DeviceID;
                            outputConfig.uniqueID = command.uniqueID;
                            outputConfig.configuration = configuration;

                            string js2 = Newtonsoft.Json.JsonConvert.SerializeObject(outputConfig, Newtonsoft.Json.Formatting.Indented);

                            SendJSON(js2);
                        }

                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetDeviceConfiguration:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration conf = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration)) as TORLATIX.MiraRio.ValvaRiaCOMM.DeviceConfiguration;

                        if (conf != null)
                        {
                            // The reply reports OK whatever XchgSetDeviceConfiguration did with
                            // the given list.
                            m_ValvaRiaCOMM.XchgSetDeviceConfiguration(conf.DeviceIDint, conf.configuration);

                            returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                            returnCodeToClient.commandInt = conf.commandInt;
                            returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                            returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                            returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                            returnCodeToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                            SendJSON(js2);

                            LogMessage("Configuration for device " + conf.DeviceIDint.ToString() + " modified");
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetCommonConfiguration:
                {
                        TORLATIX.MiraRio.ValvaRiaCOMM.CommonConfiguration commonConfig = new TORLATIX.MiraRio.ValvaRiaCOMM.CommonConfiguration();
                        // The common settings come back as the same XchgDeviceConfiguration item
                        // type used for per-device configuration.
                        List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgDeviceConfiguration> configuration = m_ValvaRiaCOMM.XchgGetCommonSettings();

                        commonConfig.commandInt = command.commandInt;
                        commonConfig.command = command.command;

                        commonConfig.configuration = configuration;
                        commonConfig.uniqueID = command.uniqueID;

                        string js2 = Newtonsoft.Json.JsonConvert.SerializeObject(commonConfig, Newtonsoft.Json.Formatting.Indented);

                        SendJSON(js2);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetCommonConfiguration:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.CommonConfiguration commonConfig = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.CommonConfiguration)) as TORLATIX.MiraRio.ValvaRiaCOMM.CommonConfiguration;

                        if (commonConfig != null)
                        {
                            // As with the per-device setter, the reply reports OK unconditionally.
                            m_ValvaRiaCOMM.XchgSetCommonSettings(commonConfig.configuration);

                            returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                            returnCodeToClient.commandInt = commonConfig.commandInt;
                            returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                            returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                            returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                            returnCodeToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                            SendJSON(js2);

                            LogMessage("Common ValvaRiaCOMM configuration modified");
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetConfiguredObjects:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration inputConfiguration = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration)) as TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration;

                        if (inputConfiguration != null)
                        {
                            // The object table for the device selected by DeviceIDint is returned
                            // in the reply's objects field.
                            List<ValvaRia.VideoInterfaces.ObjectTableEntry> configuration = m_ValvaRiaCOMM.XchgGetConfiguredObjects(inputConfiguration.DeviceIDint);

                            TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration outputConfig = new TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration();

                            outputConfig.commandInt = command.commandInt;
                            outputConfig.command = command.command;

                            outputConfig.DeviceIDint = inputConfiguration.DeviceIDint;
                            outputConfig.DeviceID = inputConfiguration.DeviceID;
                            outputConfig.uniqueID = command.uniqueID;
                            outputConfig.objects = configuration;

                            string js2 = Newtonsoft.Json.JsonConvert.SerializeObject(outputConfig, Newtonsoft.Json.Formatting.Indented);

                            SendJSON(js2);
                        }

                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetConfiguredObjects:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration conf = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration)) as TORLATIX.MiraRio.ValvaRiaCOMM.DeviceObjectConfiguration;

                        if (conf != null)
                        {
                            bool ret = m_ValvaRiaCOMM.XchgSetConfiguredObjects(conf.DeviceIDint, conf.objects);

                            returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                            returnCodeToClient.commandInt = conf.commandInt;
                            returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                            // The boolean result maps true to OK and false to ActivationFailed.
                            // The function and value assignment setters below use the same
                            // mapping.
                            returnCodeToClient.returnCodeInt = ret ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.ActivationFailed;
                            returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                            returnCodeToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                            SendJSON(js2);

                            LogMessage($"Object configuration for device {conf.DeviceIDint} modified");
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetFunctionAssignments:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments functionAssignments = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments)) as TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments;

                        // The request is parsed only to check that it is not null; none of its
                        // fields feed XchgGetFunctionAssignments.
                        if (functionAssignments != null)
                        {
                            List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgFunctionAssignment> configuration = m_ValvaRiaCOMM.XchgGetFunctionAssignments();

                            TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments outputConfig = new TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments();

                            outputConfig.commandInt = command.commandInt;
                            outputConfig.command = command.command;

                            outputConfig.uniqueID = command.uniqueID;
                            outputConfig.functions = configuration;

                            string js2 = Newtonsoft.Json.JsonConvert.SerializeObject(outputConfig, Newtonsoft.Json.Formatting.Indented);

                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetFunctionAssignments:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments newconfig = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments)) as TORLATIX.MiraRio.ValvaRiaCOMM.FunctionAssignments;

                        if (newconfig != null)
                        {
                            // The whole functions list from the request replaces the assignments
                            // in one call.
                            bool ret = m_ValvaRiaCOMM.XchgSetFunctionAssignments(newconfig.functions);

                            returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                            returnCodeToClient.commandInt = newconfig.commandInt;
                            returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                            returnCodeToClient.returnCodeInt = ret ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.ActivationFailed;
                            returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                            returnCodeToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                            SendJSON(js2);

                            LogMessage($"Function assignments modified");
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetValueAssignments:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments valueAssignments = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments)) as TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments;

                        // As with function assignments, the parsed request only gates the call;
                        // its contents are not used.
                        if (valueAssignments != null)
                        {
                            List<TORLATIX.MiraRio.ValvaRiaCOMM.XchgValueAssignment> configuration = m_ValvaRiaCOMM.XchgGetValueAssignments();

                            TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments outputConfig = new TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments();

                            outputConfig.commandInt = command.commandInt;
                            outputConfig.command = command.command;

                            outputConfig.uniqueID = command.uniqueID;
                            outputConfig.values = configuration;

                            string js2 = Newtonsoft.Json.JsonConvert.SerializeObject(outputConfig, Newtonsoft.Json.Formatting.Indented);

                            SendJSON(js2);
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.SetValueAssignments:
                    {
                        TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments newconfig = JsonConvert.DeserializeObject(js, typeof(TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments)) as TORLATIX.MiraRio.ValvaRiaCOMM.ValueAssignments;

                        if (newconfig != null)
                        {
                            // The whole values list from the request is passed in one call; the
                            // boolean result decides OK or ActivationFailed.
                            bool ret = m_ValvaRiaCOMM.XchgSetValueAssignments(newconfig.values);

                            returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                            returnCodeToClient.commandInt = newconfig.commandInt;
                            returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                            returnCodeToClient.returnCodeInt = ret ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.ActivationFailed;
                            returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                            returnCodeToClient.uniqueID = command.uniqueID;

                            string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                            SendJSON(js2);

                            LogMessage($"Value assignments modified");
                        }
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.CloseApp:
                    {

                        returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                        returnCodeToClient.commandInt = command.commandInt;
                        returnCodeToClient.command = returnCodeToClient.commandInt.ToString();
                        returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                        returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                        returnCodeToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                        // The reply goes out before CloseApp. When this runs on the UI thread,
                        // Close runs at once and FormClosing stops m_server, so sending afterwards
                        // would come too late.
                        SendJSON(js2);

                        CloseApp();
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ActivateDebug:
                    {
                        // Only an OK reply is sent; nothing else is changed for this command.
                        returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                        returnCodeToClient.commandInt = command.commandInt;
                        returnCodeToClient.command = command.command;
                        returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                        returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                        returnCodeToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowDeviceSelectionDlg:
                    {
                        // Every dialog command below maps DialogResult.OK to OK and any other
                        // result, such as Cancel, to CancelledByUser.
                        DialogResult dlgres = m_ValvaRiaCOMM.DeviceSelectionDlg(null);

                        returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                        returnCodeToClient.commandInt = command.commandInt;
                        returnCodeToClient.command = command.command;
                        returnCodeToClient.returnCodeInt = dlgres == DialogResult.OK ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.CancelledByUser;
                        returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                        returnCodeToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowSettingsDlg:
                    {
                        DialogResult dlgres = m_ValvaRiaCOMM.SettingsDlg(null);

                        returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                        returnCodeToClient.commandInt = command.commandInt;
                        returnCodeToClient.command = command.command;
                        returnCodeToClient.returnCodeInt = dlgres == DialogResult.OK ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.CancelledByUser;
                        returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                        returnCodeToClient.uniqueID = command.uniqueID;

                        string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                        SendJSON(js2);
                    }
                    break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowObjectSelectionDlg:
                {
                    DialogResult dlgres = m_ValvaRiaCOMM.SwitchObjectsDlg(null);

                    returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                    returnCodeToClient.commandInt = command.commandInt;
                    returnCodeToClient.command = command.command;
                    returnCodeToClient.returnCodeInt = dlgres == DialogResult.OK ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.CancelledByUser;
                    returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                    returnCodeToClient.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                    SendJSON(js2);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowSetDistanceDlg:
                {
                    // The distance dialog is always opened for Values.NavSetDistance, whatever the
                    // request contains.
                    DialogResult dlgres = m_ValvaRiaCOMM.SetDistanceDlg(null, ValvaRia.VideoInterfaces.Values.NavSetDistance);

                    returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                    returnCodeToClient.commandInt = command.commandInt;
                    returnCodeToClient.command = command.command;
                    returnCodeToClient.returnCodeInt = dlgres == DialogResult.OK ? ValvaRia.VideoInterfaces.ReturnCodes.OK : ValvaRia.VideoInterfaces.ReturnCodes.CancelledByUser;
                    returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                    returnCodeToClient.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                    SendJSON(js2);
                }
                break;
                case TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.ShowPanel:
                {
                    // When called off the UI thread this only queues the panel, so the OK reply
                    // can go out before the panel appears.
                    ShowOSDPanel();

                    returnCodeToClient = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnCodeToClient();

                    returnCodeToClient.commandInt = command.commandInt;
                    returnCodeToClient.command = command.command;
                    returnCodeToClient.returnCodeInt = ValvaRia.VideoInterfaces.ReturnCodes.OK;
                    returnCodeToClient.returnCode = returnCodeToClient.returnCodeInt.ToString();
                    returnCodeToClient.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(returnCodeToClient);

                    SendJSON(js2);
                }
                break;
                default:
                {
                    // Unhandled commands are logged with their number and uniqueID, then answered
                    // with NotSupportedCommand.
                    LogMessage("Unknown JSON command received: " + command.commandInt.ToString() + ", ID: " + command.uniqueID);

                    TORLATIX.MiraRio.ValvaRiaCOMM.ReturnNotSupportedCommand cmdNotSupported = new TORLATIX.MiraRio.ValvaRiaCOMM.ReturnNotSupportedCommand();

                    cmdNotSupported.commandInt = TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.NotSupportedCommand;
                    cmdNotSupported.command = cmdNotSupported.commandInt.ToString();
                    // The rejected command is returned in commandInInt and commandIn, while
                    // commandInt holds NotSupportedCommand itself.
                    cmdNotSupported.commandInInt = command.commandInt;
                    cmdNotSupported.commandIn = command.command;
                    cmdNotSupported.uniqueID = command.uniqueID;

                    string js2 = JsonConvert.SerializeObject(cmdNotSupported);
                    SendJSON(js2);
                }
                break;

            }


        }

        /// <summary>
        /// Writes a JSON reply through the server. When the "Log sent commands" box is checked, the
        /// label and the full text are also logged, as two separate lines.
        /// </summary>
        private void SendJSON(string jsToClient)
        {
            if (chkLogJSONsent.Checked)
            {
                LogMessage("SendJSON");
                LogMessage(jsToClient);
            }
            m_server.Write(jsToClient);
        }

        /// <summary>
        /// Writes without any logging; used only for GetValue replies.
        /// </summary>
        private void SendJSONnoLog(string jsToClient)
        {
            m_server.Write(jsToClient);
        }


        /// <summary>
        /// Writes to the log from any thread. Off the UI thread it re-enters itself through
        /// BeginInvoke, which returns at once without waiting, so the line appears once the UI
        /// thread processes it.
        /// </summary>
        private void LogMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new LogMessageDelegate(LogMessage), new object[] { message });
            }
            else
            {
                m_Log.WriteMessage(message);
            }
        }

        private delegate void LogMessageDelegate(string message);

        /// <summary>
        /// Opens a new frmPanelContainer, owned by this form and given the shared m_ValvaRiaCOMM,
        /// each time it runs, so repeated ShowPanel commands open several panels. Off the UI thread
        /// the call is queued with BeginInvoke.
        /// </summary>
        private void ShowOSDPanel()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ShowOSDPanelDelegate(ShowOSDPanel));
            }
            else
            {
                frmPanelContainer tfrm = new frmPanelContainer(m_ValvaRiaCOMM);

                tfrm.Show(this);
            }
        }
        private delegate void ShowOSDPanelDelegate();

        /// <summary>
        /// Ends the application from a client command. The UI-thread part sets m_AllowUserClose
        /// before Close, so the check in frmTelleLin_FormClosing lets the close through even when
        /// the reason is UserClosing. The server is then stopped and the settings saved.
        /// </summary>
        private void CloseApp()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CloseAppDelegate(CloseApp));
            }
            else
            {
                m_AllowUserClose = true;
                this.Close();
            }
        }
        private delegate void CloseAppDelegate();

        /// <summary>
        /// Each click opens a new non-modal frmTools owned by this form and given the shared
        /// m_ValvaRiaCOMM.
        /// </summary>
        private void btnTools_Click(object sender, EventArgs e)
        {
            frmTools toolsfrm = new frmTools(m_ValvaRiaCOMM);
            toolsfrm.Show(this);
        }
    }

}
