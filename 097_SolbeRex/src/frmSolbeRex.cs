/*
 * Test client that starts the TelleLin server process, connects to it over TCP through m_client
 * and exchanges ValvaRiaCOMM messages with it. Outgoing requests are built from ValvaRiaCOMM
 * message classes, serialized with Json.NET, stamped with the next value of m_UniqueJsonId and
 * written through m_client. Replies come in through M_client_evMessageArrived, which first checks
 * the leading two-byte command code for the binary replies it knows and otherwise decodes the
 * buffer as UTF-8 JSON in DecodeJson. Both paths store received values in the m_val* fields and
 * may show them through UpdateUIValue. A 200 ms timer shows the received-message count and, when
 * enabled, polls values and connection status. Some Get replies are turned into matching Set
 * messages and sent back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.MiraRio;
using TelleLin;
using Newtonsoft.Json;

namespace SolbeRex
{
    public partial class frmSolbeRex : Form
    {
        #region Base

        /// <summary>
        /// Used as the class name in every clsLogging call below; the designer code also uses it as
        /// the window title.
        /// </summary>
        const string CLASS_NAME = "SolbeRex";
        internal const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.eSolbeRex;

        /// <summary>
        /// Message types passed to clsLogging.WriteForcedMsg to mark log entries as information or
        /// error.
        /// </summary>
        internal const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.eInfo;
        internal const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.eError;

        #endregion

        #region Constants

        /// <summary>
        /// A bare file name, so File.Exists and Process.Start in StartTelleLin resolve it against
        /// the current working directory, not the application folder.
        /// </summary>
        private const string SERVER_NAME = "TelleLin.exe";
        /// <summary>
        /// Matched as a substring of running process names in IsServerRunning, so any process whose
        /// name contains this text counts as the server.
        /// </summary>
        private const string SERVER_PROCESS_NAME = "TelleLin";

        public const string PIPE_NAME = "ValvaRiaCOMMPipe";
        /// <summary>
        /// Base address used both when starting the receiving side in btnConnect_Click and when
        /// connecting the sending side after a SetSenderPort reply.
        /// </summary>
        public const string TCP_URL = "tcp://localhost";
        
        #endregion

        #region Variables

        /// <summary>
        /// Lock object for the message counter and the connection status, which are written in the
        /// message handler and read in timer1_Tick.
        /// </summary>
        private object _locker = new object();

        /// <summary>
        /// Created once in frmSolbeRex_Load; every send path in this form writes through it, and
        /// FormClosing stops it.
        /// </summary>
        private clsZeroMQServer m_client;
        /// <summary>
        /// Log sink bound to txtLog; created in frmSolbeRex_Load, so log buttons and LogMessage
        /// rely on Load having run.
        /// </summary>
        private clsTxtMessageLog m_Log;
        /// <summary>
        /// Number of messages received so far, counting both binary and JSON replies; incremented
        /// under _locker and shown by the timer.
        /// </summary>
        private int m_CntReceivedMessages = 0;

        /// <summary>
        /// Message ID counter shared by all senders; each send pre-increments it, so the first
        /// message gets ID 1 and every message sent gets a new ID.
        /// </summary>
        private uint m_UniqueJsonId;
        /// <summary>
        /// Last connection state reported by the server, from either a binary or a JSON
        /// ConnectionStatus reply; the timer shows it as a lime or red label.
        /// </summary>
        private bool m_ConnectionStatus = false;

        /// <summary>
        /// Latest received values with their validity flags, written by both the binary and the
        /// JSON reply paths; they are public fields, so other classes holding this form can read
        /// them.
        /// </summary>
        public double m_valDistMain;
        public bool m_valDistMainValid;
        public double m_valDistLateral;
        public bool m_valDistLateralValid;
        public double m_valDistCurrent;
        public bool m_valDistCurrentValid;
        public double m_valInclinationL;
        public bool m_valInclinationValid;
        public double m_valPan;
        public bool m_valPanValid;
        public double m_valRotate;
        public bool m_valRotateValid;
        /// <summary>
        /// Set whenever a DistMain reply arrives; the speed tests clear it before each request and
        /// spin until it becomes true.
        /// </summary>
        private bool m_gotDistMain;

        /// <summary>
        /// Unit chosen in cboDistanceUnit and sent to the server as an integer; it keeps its
        /// previous value if the combo index is neither 0 nor 1.
        /// </summary>
        public ValvaRiaCOMM.DistanceUnits m_DistanceUnit;

        #endregion


        public frmSolbeRex()
        {
            // Builds the controls and wires the event handlers declared in the designer part,
            // including Load and FormClosing.
            InitializeComponent();
        }

        #region Event handler
        private void frmSolbeRex_Load(object sender, EventArgs e)
        {
            // Turns off information-level logging in clsLogging; the server-start messages below
            // use WriteForcedMsg, which this setting does not stop.
            clsLogging.DontLogInfo = true;
            // The log writes into txtLog; WriteRelativeTimeFlag makes entries carry times relative
            // to a start point instead of wall-clock times.
            m_Log = new clsTxtMessageLog(txtLog);
            m_Log.WriteRelativeTimeFlag = true;

            // The handler is attached before the client is started in btnConnect_Click, so no
            // reply can arrive before it is subscribed.
            m_client = new clsZeroMQServer();
            m_client.evMessageArrived += new clsZeroMQServer.MessageArrivedEvent(M_client_evMessageArrived);

            // With 200 ms per tick, the background poll sends up to five rounds of seven requests
            // per second.
            timer1.Interval = 200;
            timer1.Enabled = true;
        }

  

        /// <summary>
        /// Stops the client when the window closes; the null check covers a close before Load has
        /// created it.
        /// </summary>
        private void frmSolbeRex_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close Server connection
            if(m_client != null)
                m_client.Stop();
        }
        #endregion

        #region TelleLin

        private void btnStartServer_Click(object sender, EventArgs e)
        {
            // Starts the server executable unless a matching process is already running; the bool
            // result is not used here.
            StartTelleLin();
        }

        /// <summary>
        /// Open the configuration folder in the explorer.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event arguments</param>
        private void btnOpenConfigFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppConfigFolder();
        }

        /// <summary>
        /// Open the application folder in the explorer.
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event arguments</param>
        private void btnOpenAppFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppFolder();
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            m_Log.ClearProtocol();
        }

        private void btnPauseLog_Click(object sender, EventArgs e)
        {
            // Toggles pausing of the log view and colours the button red while it is paused;
            // resuming restores the form's own back colour.
            m_Log.Pause = !m_Log.Pause;

            btnPauseLog.BackColor = m_Log.Pause ? Color.Red : this.BackColor;
        }

        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            // Copies the log contents to the clipboard through clsTxtMessageLog.
            m_Log.CopyToClipboard();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Any exception from parsing or starting is written to the log instead of reaching the
            // UI thread's exception handler.
            try
            {
                int receiverPort;
                // A non-numeric or empty port box falls back to 1234, the same value the designer
                // puts in txtReceiverPort.
                if(!int.TryParse(txtReceiverPort.Text, out receiverPort))
                {
                    receiverPort = 1234;
                }
                LogMessage("Connecting to server");

                // Starts the receiving side on the given port; a false result is only logged, so
                // the button stays enabled for another try.
                if(m_client.Start(TCP_URL, receiverPort, false))
                {
                    LogMessage(string.Format("Connected to server. url: {0}, receiver port: {1}", TCP_URL, receiverPort));
                    // Disabled after a successful start, so the same client is not started twice
                    // from this button.
                    btnConnect.Enabled = false;
                }
                else
                    LogMessage("Connecting to server failed");
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread every 200 ms; the counter label is updated on every tick, while
        /// polling only runs when chkBackgroundTimer is checked.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The count is read under the same lock the message handler uses to increment it.
            lock (_locker)
            {
                lblReceivedMessages.Text = m_CntReceivedMessages.ToString();
            }

            if (chkBackgroundTimer.Checked == false)
                return;

            lock (_locker)
            {
                // Shows the connection status from the last ConnectionStatus reply; before any
                // reply it is false and the label is red.
                lblConnectionStatusJSON.BackColor = m_ConnectionStatus ? System.Drawing.Color.Lime : System.Drawing.Color.Red;
            }

            // Requests are only written while m_client reports a connection, so an unconnected
            // client sends nothing from the timer.
            if (m_client.Connected == true)
            {
                // One request object is reused for six value types; each is serialized before the
                // next change, so every JSON string carries its own type and ID.
                ValvaRiaCOMM.GetValueToServer getValue = new ValvaRiaCOMM.GetValueToServer();
                // valueTypeInt and the valueType name string are both set, so the message holds
                // the enum value and its name.
                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                string json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistLateral;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistCurrent;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.InclinationL;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.Rotate;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.Pan;
                getValue.valueType = getValue.valueTypeInt.ToString();
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_client.Write(json);

                // After the six value requests, one ConnectionStatus command asks the server for
                // its state; its reply updates m_ConnectionStatus for the next tick.
                ValvaRiaCOMM.CommandToServer cmdSrv = new ValvaRiaCOMM.CommandToServer();

                cmdSrv.commandInt = ValvaRiaCOMM.OSDCommands.ConnectionStatus;
                cmdSrv.command = cmdSrv.commandInt.ToString();

                // Each tick takes seven IDs in all, six for values and one for this command.
                cmdSrv.uniqueID = ++m_UniqueJsonId;
                json = Newtonsoft.Json.JsonConvert.SerializeObject(cmdSrv);
                m_client.Write(json);
            }
        }
        /// <summary>
        /// Starts the ValvaRiaCOMM server
        /// </summary>
        /// <returns>True if server is already running or the process was started</returns>
        private bool StartTelleLin()
        {
            // If any process name contains SERVER_PROCESS_NAME, nothing is started and a forced
            // info message is logged instead.
            if (IsServerRunning())
            {
				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartTelleLin", "Server is already running");
            }
            else
            {
                // Only the file name is set, so the server is started with the default working
                // directory and no arguments.
                ProcessStartInfo procInfo = new ProcessStartInfo();
                procInfo.FileName = SERVER_NAME;

                // Checks for the executable in the current directory first; if it is missing, an
                // error is logged and false is returned without starting anything.
                if(!File.Exists(procInfo.FileName))
                {
					clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "StartTelleLin", "Can't find TelleLin.exe");
                    return false;
                }

				clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartTelleLin", "Starting server");
                // The process is started without waiting for it, so the server may still be
                // starting when the user presses Connect.
                Process.Start(procInfo);
            }

            // Returns true both when the server was already running and when a start was issued.
            return true;
        }

        /// <summary>
        /// Check if server is running
        /// </summary>
        /// <returns>True if server is running</returns>
        static bool IsServerRunning()
        {
            // Scans all processes on the machine and matches names by substring, so for example a
            // process named TelleLinHelper would also count as running.
            Process[] processes = Process.GetProcesses();

            return processes.Any(p => p.ProcessName.Contains(SERVER_PROCESS_NAME));
        }

        /// <summary>
        /// Delegate for marshalling UpdateUIValue onto the UI thread.
        /// </summary>
        private delegate void UpdateUIValueDelegate(ValvaRia.VideoInterfaces.Values WCvalue, double value, bool isValid);

        /// <summary>
        /// Updates a value label; when called on a thread other than the UI thread, it re-posts
        /// itself with BeginInvoke and returns at once.
        /// </summary>
        private void UpdateUIValue(ValvaRia.VideoInterfaces.Values WCvalue, double value, bool isValid)
        {
            if (InvokeRequired)
                BeginInvoke(new UpdateUIValueDelegate(UpdateUIValue), WCvalue, value, isValid);
            else
            {
                // Only DistMain and InclinationL have labels; other value types, such as
                // DistLateral or Pan from DecodeJson, pass through the switch with no effect.
                switch (WCvalue)
                {
                    case ValvaRia.VideoInterfaces.Values.DistMain:
                        // Shown with two decimals, so 123.456 appears as 123.46; an invalid value
                        // turns the label red while still showing the number.
                        lblDistMain.Text = value.ToString("0.00");
                        lblDistMain.BackColor = isValid ? this.BackColor : Color.Red;
                        break;
                    case ValvaRia.VideoInterfaces.Values.InclinationL:
                        lblInclinationL.Text = value.ToString("0.00");
                        lblInclinationL.BackColor = isValid ? this.BackColor : Color.Red;
                        break;
                }
            }
        }

        /// <summary>
        /// Called by m_client for each received message; bin holds the raw bytes, and the first two
        /// bytes are read as a little- or big-endian UInt16 by machine order through BitConverter.
        /// </summary>
        private void M_client_evMessageArrived(byte[] bin, int bytesRead)
        {
            // Counts every message, binary or JSON, before it is classified.
            lock (_locker)
            {
                m_CntReceivedMessages++;
            }

            // check binary messages
            switch ((ValvaRiaCOMM.OSDCommands)BitConverter.ToUInt16(bin, 0))
            {
                // Binary Init reply: bytes 2-3 hold a ReturnCodes value, which is logged to
                // clsLogging and to the window log.
                case ValvaRiaCOMM.OSDCommands.Init:
                    ValvaRia.VideoInterfaces.ReturnCodes retCode = (ValvaRia.VideoInterfaces.ReturnCodes)BitConverter.ToUInt16(bin, 2);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "evMessageArrived", "Result of Commands.Init: " + retCode.ToString());
                    LogMessage("Result of Commands.Init: " + retCode.ToString());

                    break;

                // A binary Shutdown reply carries no payload that is read here; it is only logged.
                case ValvaRiaCOMM.OSDCommands.Shutdown:
                    LogMessage("Executed Commands.Shutdown");
                    break;

                // Binary value reply layout: bytes 2-3 value type, bytes 4-11 a double, byte 12
                // the validity flag, so the buffer must be at least 13 bytes long.
                case ValvaRiaCOMM.OSDCommands.GetDeviceValue:
                    ValvaRia.VideoInterfaces.Values value = (ValvaRia.VideoInterfaces.Values)BitConverter.ToUInt16(bin, 2);
                    double valueDouble = BitConverter.ToDouble(bin, 4);
                    bool isValid = BitConverter.ToBoolean(bin, 12);
                    switch (value)
                    {
                        // Sets m_gotDistMain first so a running speed test sees the reply, then
                        // stores the value and shows it if updates are enabled.
                        case ValvaRia.VideoInterfaces.Values.DistMain://        1
                            m_gotDistMain = true;
                            m_valDistMain = valueDouble;
                            m_valDistMainValid = isValid;
                            if(chkUpdateReceivedValues.Checked)
                                UpdateUIValue(value, valueDouble, isValid);
                            break;
                        // DistLateral, DistCurrent, Pan and Rotate are stored but not shown on
                        // this path.
                        case ValvaRia.VideoInterfaces.Values.DistLateral://         2
                            m_valDistLateral = valueDouble;
                            m_valDistLateralValid = isValid;
                            break;
                        case ValvaRia.VideoInterfaces.Values.DistCurrent://         5
                            m_valDistCurrent = valueDouble;
                            m_valDistCurrentValid = isValid;
                            break;
                        case ValvaRia.VideoInterfaces.Values.InclinationL:
                            m_valInclinationL = valueDouble;
                            m_valInclinationValid = isValid;
                            if(chkUpdateReceivedValues.Checked)
                                UpdateUIValue(value, valueDouble, isValid);
                            break;
                        case ValvaRia.VideoInterfaces.Values.Pan:
                            m_valPan = valueDouble;
                            m_valPanValid = isValid;
                            break;
                        case ValvaRia.VideoInterfaces.Values.Rotate:
                            m_valRotate = valueDouble;
                            m_valRotateValid = isValid;
                            break;
                        // Inclination and Lateral replies are accepted but nothing is stored for
                        // them.
                        case ValvaRia.VideoInterfaces.Values.Inclination://            3
                            break;
                        case ValvaRia.VideoInterfaces.Values.Lateral://        4
                            break;
                    }
                    break;

                // Both function-reply kinds carry a ReturnCodes value in bytes 2-3 and are logged
                // under the same text.
                case ValvaRiaCOMM.OSDCommands.ExecuteFunction:
                case ValvaRiaCOMM.OSDCommands.ExecuteSimpleFunction:
                    retCode = (ValvaRia.VideoInterfaces.ReturnCodes)BitConverter.ToUInt16(bin, 2);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "evMessageArrived", "Result of Commands.ExecuteFunction: " + retCode.ToString());
                    LogMessage("Result of Commands.ExecuteFunction: " + retCode.ToString());
                    break;
                case ValvaRiaCOMM.OSDCommands.ConnectionStatus:
                    lock (_locker)
                    {
                        // Byte 2 holds the connection flag; it is written under _locker because
                        // timer1_Tick reads it under the same lock.
                        m_ConnectionStatus = BitConverter.ToBoolean(bin, 2);

                    }
                    break;


                default:
                    // Any other leading code is treated as a JSON reply: the whole buffer is
                    // decoded as UTF-8 and passed on.
                    string json = Encoding.UTF8.GetString(bin);
                    DecodeJson(json);
                    break;
            }
        }

        /// <summary>
        /// Parses a JSON reply in two steps: first as CommandToServer to read commandInt, then, for
        /// commands with a payload, again as the specific message type.
        /// </summary>
        private void DecodeJson(string js)
        {
            // Logging of the raw JSON can be turned off with chkLogJSONreceived to keep the log
            // short during speed tests.
            if (chkLogJSONreceived.Checked)
                LogMessage("Received JSON string: " + js);
            // The first pass only needs the common fields; if deserialization yields null, the
            // message is ignored.
            ValvaRiaCOMM.CommandToServer cmd = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.CommandToServer)) as ValvaRiaCOMM.CommandToServer;
            if (cmd != null)
            {
                switch (cmd.commandInt)
                {
                    // Replies to these commands are accepted silently, including the replies to
                    // the dialog buttons and to most of the demo requests.
                    case ValvaRiaCOMM.OSDCommands.Init:
                    case ValvaRiaCOMM.OSDCommands.Shutdown:
                    case ValvaRiaCOMM.OSDCommands.SetValueFloat:
                    case ValvaRiaCOMM.OSDCommands.GetValueInt:
                    case ValvaRiaCOMM.OSDCommands.GetValueFloat:
                    case ValvaRiaCOMM.OSDCommands.ExecuteSimpleFunction:
                    case ValvaRiaCOMM.OSDCommands.CheckFunction:
                    case ValvaRiaCOMM.OSDCommands.QueryFeature:
                    case ValvaRiaCOMM.OSDCommands.CheckObject:
                    case ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SELECT_DEVICES:
                    case ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_OSD_SETTINGS:
                    case ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SWITCH_OBJECTS:
                    case ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SET_DISTANCE:
                    case ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_CONTROL_PANEL:
                        break;
                    case ValvaRiaCOMM.OSDCommands.ServerAlive:
                        LogMessage("ServerAlive: Server is responding");
                        break;
                    case ValvaRiaCOMM.OSDCommands.UnknownCommand:
                        LogMessage("Server detected an unknown command !!!");
                        break;
                    // The server reports a port number; the sending side of m_client connects to
                    // TCP_URL on that port and the result is logged.
                    case ValvaRiaCOMM.OSDCommands.SetSenderPort:
                        ValvaRiaCOMM.IntToClient intVal = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.IntToClient)) as ValvaRiaCOMM.IntToClient;
                        if (m_client.ConnectToServer(TCP_URL, intVal.value))
                            LogMessage(string.Format("sender port set to {0}", intVal.value));
                        else
                            LogMessage(string.Format("could not set sender port to {0}", intVal.value));
                        break;
                    // JSON counterpart of the binary ConnectionStatus reply; the value is the flag
                    // the timer shows.
                    case ValvaRiaCOMM.OSDCommands.ConnectionStatus:
                        ValvaRiaCOMM.BoolToClient boolVal = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.BoolToClient)) as ValvaRiaCOMM.BoolToClient;
                        m_ConnectionStatus = boolVal.value;
                        break;
                    // Same handling as the binary value reply, but here DistLateral, DistCurrent,
                    // Rotate and Pan are also passed to UpdateUIValue, which only acts on DistMain
                    // and InclinationL.
                    case ValvaRiaCOMM.OSDCommands.GetDeviceValue:
                        ValvaRiaCOMM.GetValueToClient getValue = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.GetValueToClient)) as ValvaRiaCOMM.GetValueToClient;

                        switch (getValue.valueTypeInt)
                        {
                            case ValvaRia.VideoInterfaces.Values.DistMain:
                                // Setting this flag here lets the JSON speed test finish each
                                // round.
                                m_gotDistMain = true;
                                m_valDistMain = getValue.value;
                                m_valDistMainValid = getValue.isValid;
                                if(chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.DistMain, m_valDistMain, m_valDistMainValid);
                                break;

                            case ValvaRia.VideoInterfaces.Values.DistLateral:
                                m_valDistLateral = getValue.value;
                                m_valDistLateralValid = getValue.isValid;
                                if (chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.DistLateral, m_valDistLateral, m_valDistLateralValid);
                                break;

                            case ValvaRia.VideoInterfaces.Values.DistCurrent:
                                m_valDistCurrent = getValue.value;
                                m_valDistCurrentValid = getValue.isValid;
                                if (chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.DistCurrent, m_valDistCurrent, m_valDistCurrentValid);
                                break;

                            case ValvaRia.VideoInterfaces.Values.InclinationL:
                                m_valInclinationL = getValue.value;
                                m_valInclinationValid = getValue.isValid;
                                if (chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.InclinationL, m_valInclinationL, m_valInclinationValid);
                                break;
                            case ValvaRia.VideoInterfaces.Values.Rotate:
                                m_valRotate = getValue.value;
                                m_valRotateValid = getValue.isValid;
                                if (chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.Rotate, m_valRotate, m_valRotateValid);
                                break;
                            case ValvaRia.VideoInterfaces.Values.Pan:
                                m_valPan = getValue.value;
                                m_valPanValid = getValue.isValid;
                                if (chkUpdateReceivedValues.Checked)
                                    UpdateUIValue(ValvaRia.VideoInterfaces.Values.Pan, m_valPan, m_valPanValid);
                                break;

                            case ValvaRia.VideoInterfaces.Values.Inclination:
                                break;
                            case ValvaRia.VideoInterfaces.Values.Lateral:
                                break;
                        }
                        break;
                    // The received list is kept as a message object, but its device list is
                    // replaced by three fixed entries and it is sent back as
                    // SetConfiguredDeviceList.
                    case ValvaRiaCOMM.OSDCommands.GetConfiguredDeviceList:
                        // Construct the JSON object
                        ValvaRiaCOMM.ConfiguredDeviceList cdl = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.ConfiguredDeviceList)) as ValvaRiaCOMM.ConfiguredDeviceList;
                        // Each entry pairs a device with a number given as the second constructor
                        // argument.
                        List<ValvaRiaCOMM.XchgConfiguredDevice> cds = new List<ValvaRiaCOMM.XchgConfiguredDevice>();
                        cds.Add(new ValvaRiaCOMM.XchgConfiguredDevice(ValvaRiaCOMM.Devices.Inclination_Gefell, 0));
                        cds.Add(new ValvaRiaCOMM.XchgConfiguredDevice(ValvaRiaCOMM.Devices.DMC_Sinistra, 3));
                        cds.Add(new ValvaRiaCOMM.XchgConfiguredDevice(ValvaRiaCOMM.Devices.Virtual_external, 1));
                        // Both commandInt and its name string are changed so the reply becomes a
                        // Set message, and it gets a new ID rather than the server's.
                        cdl.commandInt = ValvaRiaCOMM.OSDCommands.SetConfiguredDeviceList;
                        cdl.command = ValvaRiaCOMM.OSDCommands.SetConfiguredDeviceList.ToString();
                        cdl.configuredDeviceList = cds;
                        cdl.uniqueID = ++m_UniqueJsonId;

                        js = JsonConvert.SerializeObject(cdl);
                        m_client.Write(js);
                        break;
                    // The received device configuration is sent back unchanged except for command
                    // and ID, as indented JSON; a null result sends nothing.
                    case ValvaRiaCOMM.OSDCommands.GetDeviceConfiguration:
                        ValvaRiaCOMM.DeviceConfiguration cfg = JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.DeviceConfiguration)) as ValvaRiaCOMM.DeviceConfiguration;
                        if (cfg != null)
                        {
                            cfg.commandInt = ValvaRiaCOMM.OSDCommands.SetDeviceConfiguration;
                            cfg.command = ValvaRiaCOMM.OSDCommands.SetDeviceConfiguration.ToString();
                            cfg.uniqueID = ++m_UniqueJsonId;
                            // and send configuration back

                            js = JsonConvert.SerializeObject(cfg, Newtonsoft.Json.Formatting.Indented);
                            m_client.Write(js);

                        }

                        break;
                    // Same echo pattern for the common configuration: the Get reply becomes
                    // SetCommonConfiguration with a new ID.
                    case ValvaRiaCOMM.OSDCommands.GetCommonConfiguration:
                        ValvaRiaCOMM.CommonConfiguration commonConfiguration =
                            JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.CommonConfiguration))
                                as ValvaRiaCOMM.CommonConfiguration;
                        if (commonConfiguration != null) {
                            commonConfiguration.commandInt =
                              ValvaRiaCOMM.OSDCommands.SetCommonConfiguration;
                            commonConfiguration.command =
                                ValvaRiaCOMM.OSDCommands.SetCommonConfiguration.ToString();
                            commonConfiguration.uniqueID = ++m_UniqueJsonId;

                            js = JsonConvert.SerializeObject(commonConfiguration, Newtonsoft.Json.Formatting.Indented);
                            m_client.Write(js);
                        }

                        break;
                    // Same echo pattern for device details: the Get reply becomes SetDeviceDetails
                    // with a new ID.
                    case ValvaRiaCOMM.OSDCommands.GetDeviceDetails:
                        ValvaRiaCOMM.DeviceObjectConfiguration devDetails =
                            JsonConvert.DeserializeObject(js, typeof(ValvaRiaCOMM.DeviceObjectConfiguration))
                                as ValvaRiaCOMM.DeviceObjectConfiguration;
                        if (devDetails != null) {
                            devDetails.commandInt =
                              ValvaRiaCOMM.OSDCommands.SetDeviceDetails;
                            devDetails.command =
                                ValvaRiaCOMM.OSDCommands.SetDeviceDetails.ToString();
                            devDetails.uniqueID = ++m_UniqueJsonId;

                            js = JsonConvert.SerializeObject(devDetails, Newtonsoft.Json.Formatting.Indented);
                            m_client.Write(js);
                        }

                        break;
                    // Any other command, for example a reply to GetDeviceList, AutoLPress or the
                    // radiometric sensor dialog, is logged with its ID.
                    default:
                        LogMessage("Unknown JSON command received: " + cmd.commandInt.ToString() + ", ID: " + cmd.uniqueID);
                        break;
                }
            }
        }


        /// <summary>
        /// Delegate for marshalling LogMessage onto the UI thread.
        /// </summary>
        private delegate void LogMessageDelegate(string message);

        /// <summary>
        /// Writes to the window log; from a thread other than the UI thread it re-posts itself with
        /// BeginInvoke, so the entry is written later by the UI thread.
        /// </summary>
        private void LogMessage(string message)
        {
            if (InvokeRequired)
                BeginInvoke(new LogMessageDelegate(LogMessage), message);
            else
            {
                m_Log.WriteMessage(message);
            }
        }

        /// <summary>
        /// Measures round-trip time for 10000 binary DistMain requests sent one at a time, each
        /// waiting for its reply.
        /// </summary>
        private void btnSpeedTestGetValueBin_Click(object sender, EventArgs e)
        {
            // The timer is stopped so background polls do not mix with the test or set
            // m_gotDistMain; it is enabled again at the end.
            timer1.Enabled = false;
            Stopwatch sw = new Stopwatch();
            // Four-byte request: bytes 0-1 the GetDeviceValue command, bytes 2-3 the DistMain
            // value type, matching the first four bytes of the binary reply layout.
            byte[] ba = new byte[4];
            byte[] bCmd = BitConverter.GetBytes((UInt16)TORLATIX.MiraRio.ValvaRiaCOMM.OSDCommands.GetDeviceValue);
            bCmd.CopyTo(ba, 0);
            bCmd = BitConverter.GetBytes((UInt16)ValvaRia.VideoInterfaces.Values.DistMain);
            bCmd.CopyTo(ba, 2);
            sw.Start();

            int cnt = 10000;
            for (int i = 0; i < cnt; i++)
            {
                // Cleared before each send so only a reply to this round can end the wait.
                m_gotDistMain = false;
                m_client.Write(ba);

                // Spins on the calling thread for up to 150 ms of TickCount; the flag is set
                // directly in the message handler, not through BeginInvoke.
                int tStart = Environment.TickCount;
                while (!m_gotDistMain && (Environment.TickCount - tStart < 150))
                {

                }
                // One missed reply ends the whole test; the flag stays false, so no timing is
                // reported.
                if(m_gotDistMain == false)
                {
                    // error: timeout
                    LogMessage("Timeout in speed test GetValue binary");
                    break;
                }
            }
            sw.Stop();
            // Average in microseconds is total milliseconds divided by the count, times 1000; for
            // example 2500 ms over 10000 calls gives 0.25 ms, or 250 µs per call.
            if(m_gotDistMain == true)
                LogMessage(string.Format("Time for {0} calls of GetValue binary: {1}ms. Average {2} µs / call", cnt, sw.Elapsed.TotalMilliseconds, (sw.Elapsed.TotalMilliseconds / cnt) * 1000));
            timer1.Enabled = true;
        }

        /// <summary>
        /// JSON version of the speed test: 10000 DistMain requests, each serialized with a fresh
        /// ID, waiting up to 150 ms for each reply.
        /// </summary>
        private void btnSpeedTestGetValueJSON_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            Stopwatch sw = new Stopwatch();
            ValvaRiaCOMM.GetValueToServer getValue = new ValvaRiaCOMM.GetValueToServer();
            getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            getValue.valueType = getValue.valueTypeInt.ToString();
            string json = JsonConvert.SerializeObject(getValue);

            sw.Start();

            int cnt = 10000;
            for (int i = 0; i < cnt; i++)
            {
                // The ID changes each round, so every request is serialized again inside the loop.
                getValue.uniqueID = ++m_UniqueJsonId;
                json = JsonConvert.SerializeObject(getValue);
                m_gotDistMain = false;
                m_client.Write(json);

                int tStart = Environment.TickCount;
                while (!m_gotDistMain && (Environment.TickCount - tStart < 150))
                {

                }
                if (m_gotDistMain == false)
                {
                    // error: timeout
                    LogMessage("Timeout in speed test GetValue JSON");
                    break;
                }
            }
            sw.Stop();
            if(m_gotDistMain)
                LogMessage(string.Format("Time for {0} calls of GetValue JSON: {1}ms. Average {2} µs / call", cnt, sw.Elapsed.TotalMilliseconds, (sw.Elapsed.TotalMilliseconds / cnt) * 1000));

            timer1.Enabled = true;
        }

        /// <summary>
        /// Sends one JSON DistMain request; the reply arrives through DecodeJson and updates
        /// lblDistMain if updates are enabled.
        /// </summary>
        private void btnJsonTest_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.GetValueToServer getValue = new ValvaRiaCOMM.GetValueToServer();
            getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            getValue.valueType = getValue.valueTypeInt.ToString();
            getValue.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(getValue);
            m_client.Write(json);
        }

        /// <summary>
        /// Sends one JSON InclinationL request; the reply updates lblInclinationL if updates are
        /// enabled.
        /// </summary>
        private void btnJsonTest2_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.GetValueToServer getValue = new ValvaRiaCOMM.GetValueToServer();
            getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.InclinationL;
            getValue.valueType = getValue.valueTypeInt.ToString();
            getValue.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(getValue);
            m_client.Write(json);
        }

        /// <summary>
        /// Asks the server to run the ClearScreen function; the result comes back as a function
        /// reply.
        /// </summary>
        private void btnExecuteCLSJson_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.ExecuteFunctionToServer fnct = new ValvaRiaCOMM.ExecuteFunctionToServer();
            fnct.functionInt = ValvaRia.VideoInterfaces.Functions.ClearScreen;
            fnct.function = fnct.functionInt.ToString();
            fnct.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(fnct);
            m_client.Write(json);

        }

        /// <summary>
        /// Sends the text currently shown in cboWrite with the WriteText function, using fixed
        /// integer arguments 10 and 7.
        /// </summary>
        private void btnExecuteWriteTextJson_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.ExecuteFunctionToServer fnct = new ValvaRiaCOMM.ExecuteFunctionToServer();
            fnct.functionInt = ValvaRia.VideoInterfaces.Functions.WriteText;
            fnct.function = fnct.functionInt.ToString();
            fnct.i1 = 10;
            fnct.i2 = 7;
            // cboWrite.Text is used, so typed text works as well as the sample lines, and an empty
            // entry sends an empty string.
            fnct.s = cboWrite.Text;
            fnct.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(fnct);
            m_client.Write(json);
        }

        /// <summary>
        /// Sends WriteText 25 times with the same cboWrite text.
        /// </summary>
        private void btnFillScreenJson_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.ExecuteFunctionToServer fnct = new ValvaRiaCOMM.ExecuteFunctionToServer();
            fnct.functionInt = ValvaRia.VideoInterfaces.Functions.WriteText;
            fnct.function = fnct.functionInt.ToString();
            // For round i both integer arguments are i, so the requests run from (1,1) to (25,25),
            // each with its own ID.
            for(int i=1; i<=25; i++)
            {
                fnct.i1 = i;
                fnct.i2 = i;
                fnct.s = cboWrite.Text;
                fnct.uniqueID = ++m_UniqueJsonId;
                string json = JsonConvert.SerializeObject(fnct);
                m_client.Write(json);
            }
        }

        /// <summary>
        /// Sends the Init command; a binary Init reply carries a return code that gets logged.
        /// </summary>
        private void btnInitJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.Init;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }


        /// <summary>
        /// Sends the Shutdown command; a binary Shutdown reply is logged as executed.
        /// </summary>
        private void btnShutdownJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.Shutdown;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Sends a batch of 14 requests in a row, covering value reads, value writes, function
        /// checks, feature queries, object checks and one AutoLPress command.
        /// </summary>
        private void btnDemoJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.GetValueToServer valueEx = new ValvaRiaCOMM.GetValueToServer();
            valueEx.commandInt = ValvaRiaCOMM.OSDCommands.GetValueInt;
            valueEx.command = valueEx.commandInt.ToString();
            valueEx.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            valueEx.valueType = valueEx.valueTypeInt.ToString();
            valueEx.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(valueEx);
            m_client.Write(json);

            // The same object is reused for Inclination with a new ID; only the value type
            // changes.
            valueEx.valueTypeInt = ValvaRia.VideoInterfaces.Values.Inclination;
            valueEx.valueType = valueEx.valueTypeInt.ToString();
            valueEx.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(valueEx);
            m_client.Write(json);

            // Writes 123.456 to DistMain and then to InclinationL; each is a new object with its
            // own ID.
            ValvaRiaCOMM.SetValueToServer setValue = new ValvaRiaCOMM.SetValueToServer();
            setValue.uniqueID = ++m_UniqueJsonId;
            setValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            setValue.valueType = setValue.valueTypeInt.ToString();
            setValue.newValue = 123.456;
            json = JsonConvert.SerializeObject(setValue);
            m_client.Write(json);

            setValue = new ValvaRiaCOMM.SetValueToServer();
            setValue.uniqueID = ++m_UniqueJsonId;
            setValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.InclinationL;
            setValue.valueType = setValue.valueTypeInt.ToString();
            setValue.newValue = 123.456;
            json = JsonConvert.SerializeObject(setValue);
            m_client.Write(json);

            // Reads both values back with GetValueFloat; replies with that command are accepted
            // silently by DecodeJson.
            var getValue = new ValvaRiaCOMM.GetValueToServer();
            getValue.commandInt = ValvaRiaCOMM.OSDCommands.GetValueFloat;
            getValue.command = getValue.commandInt.ToString();
            getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            getValue.valueType = getValue.valueTypeInt.ToString();
            getValue.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(getValue);
            m_client.Write(json);

            getValue = new ValvaRiaCOMM.GetValueToServer();
            getValue.commandInt = ValvaRiaCOMM.OSDCommands.GetValueFloat;
            getValue.command = getValue.commandInt.ToString();
            getValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.InclinationL;
            getValue.valueType = getValue.valueTypeInt.ToString();
            getValue.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(getValue);
            m_client.Write(json);

            // Asks whether the server supports the WriteText and ShutDown functions.
            var checkFunctionToServer = new ValvaRiaCOMM.CheckFunctionToServer();
            checkFunctionToServer.functionInt = ValvaRia.VideoInterfaces.Functions.WriteText;
            checkFunctionToServer.function = checkFunctionToServer.functionInt.ToString();
            checkFunctionToServer.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(checkFunctionToServer);
            m_client.Write(json);         // {'command':'CheckFunction','function':'WriteText'}

            checkFunctionToServer = new ValvaRiaCOMM.CheckFunctionToServer();
            checkFunctionToServer.functionInt = ValvaRia.VideoInterfaces.Functions.ShutDown;
            checkFunctionToServer.function = checkFunctionToServer.functionInt.ToString();
            checkFunctionToServer.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(checkFunctionToServer);
            m_client.Write(json);      // {'command':'CheckFunction','function':'ShutDown'}

            // Queries three features by function name; replies with QueryFeature are not logged.
            var queryFeature = new ValvaRiaCOMM.QueryFeatureToServer();
            queryFeature.functionInt = ValvaRia.VideoInterfaces.Functions.GetOfflineCommentsSupported;
            queryFeature.function = queryFeature.functionInt.ToString();
            queryFeature.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(queryFeature);
            m_client.Write(json);            // {'command':'QueryFeature','function':'GetOfflineCommentsSupported'}

            queryFeature = new ValvaRiaCOMM.QueryFeatureToServer();
            queryFeature.functionInt = ValvaRia.VideoInterfaces.Functions.DistConsistencyCheck;
            queryFeature.function = queryFeature.functionInt.ToString();
            queryFeature.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(queryFeature);
            m_client.Write(json);      // {'command':'QueryFeature','function':'DistConsistencyCheck'}

            queryFeature = new ValvaRiaCOMM.QueryFeatureToServer();
            queryFeature.functionInt = ValvaRia.VideoInterfaces.Functions.GetLocationTypeSupport;
            queryFeature.function = queryFeature.functionInt.ToString();
            queryFeature.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(queryFeature);
            m_client.Write(json);            // {'command':'QueryFeature','function':'GetLocationTypeSupport'}

            // Checks two OSD objects, reusing one request object with a new ID for the second.
            var checkObject = new ValvaRiaCOMM.CheckObjectToServer();
            checkObject.OSDObjectInt = ValvaRia.VideoInterfaces.OSDObjects.Inspection;
            checkObject.OSDObject = checkObject.OSDObjectInt.ToString();
            checkObject.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(checkObject);
            m_client.Write(json);         //{'command':'CheckObject','OSDObject':'Inspection'}

            checkObject.OSDObjectInt = ValvaRia.VideoInterfaces.OSDObjects.OSD_SPEED_FROM_ULTRASONIC;
            checkObject.OSDObject = checkObject.OSDObjectInt.ToString();
            checkObject.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(checkObject);
            m_client.Write(json);

            // Plain command with no payload; a reply with this command would reach the default
            // case in DecodeJson and be logged as unknown.
            var cmd = new ValvaRiaCOMM.CommandToServer();     //  {'command':"AutoLPress"}
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.AutoLPress;
            cmd.command = ValvaRiaCOMM.OSDCommands.AutoLPress.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }


        /// <summary>
        /// Asks the server to open its device selection dialog; replies with this command are
        /// accepted silently.
        /// </summary>
        private void btnSelectDevicesJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SELECT_DEVICES;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Asks the server to open its OSD settings dialog.
        /// </summary>
        private void btnSettingsJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_OSD_SETTINGS;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);

        }

        /// <summary>
        /// Asks the server to open its switch-objects dialog.
        /// </summary>
        private void btnSwitchObjectsJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SWITCH_OBJECTS;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Asks the server to open its set-distance dialog.
        /// </summary>
        private void btnSetDistanceJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_SET_DISTANCE;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }
        private void btnAllValuesJSON_Click(object sender, EventArgs e)
        {
            // Opens frmAllValues with this form passed in and shown as an owned, non-modal window,
            // so several can be open at once.
            frmAllValues frm = new frmAllValues(this);

            frm.Show(this);
        }

        /// <summary>
        /// Maps the combo position to an inspection object and sends it as the integer argument of
        /// SetCurrentInspectionObjectForDistConsistencyCheck.
        /// </summary>
        private void cboInspectionObject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If SelectedIndex is -1 or outside 0-2, the default enum value is sent.
            ValvaRiaCOMM.InspectionObjects InspectionObject = default(ValvaRiaCOMM.InspectionObjects);

            switch (cboInspectionObject.SelectedIndex) {
                case 0:
                    InspectionObject = ValvaRiaCOMM.InspectionObjects.Section;
                    break;
                case 1:
                    InspectionObject = ValvaRiaCOMM.InspectionObjects.Lateral;
                    break;
                case 2:
                    InspectionObject = ValvaRiaCOMM.InspectionObjects.Manhole;
                    break;
            }
            ValvaRiaCOMM.ExecuteFunctionToServer execFnct = new ValvaRiaCOMM.ExecuteFunctionToServer();
            execFnct.functionInt = ValvaRia.VideoInterfaces.Functions.SetCurrentInspectionObjectForDistConsistencyCheck;
            execFnct.function = execFnct.functionInt.ToString();
            // The enum is sent as its integer value, not its name.
            execFnct.i1 = (int)InspectionObject;
            execFnct.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(execFnct);
            m_client.Write(json);
        }

        /// <summary>
        /// Stores the chosen unit and sends it to the server as the integer argument of
        /// SetDistUnitFromSync.
        /// </summary>
        private void cboDistanceUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cboDistanceUnit.SelectedIndex)
            {
                case 0:
                    m_DistanceUnit = ValvaRiaCOMM.DistanceUnits.meter;
                    break;
                case 1:
                    m_DistanceUnit = ValvaRiaCOMM.DistanceUnits.feet;
                    break;
            }
            // The request is sent on every index change, even when the index matched neither case
            // and the unit stayed the same.
            ValvaRiaCOMM.ExecuteFunctionToServer execFnct = new ValvaRiaCOMM.ExecuteFunctionToServer();
            execFnct.functionInt = ValvaRia.VideoInterfaces.Functions.SetDistUnitFromSync;
            execFnct.function = execFnct.functionInt.ToString();
            execFnct.i1 = (int)m_DistanceUnit;
            execFnct.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(execFnct);
            m_client.Write(json);
        }

        /// <summary>
        /// Asks the server to open its control panel dialog.
        /// </summary>
        private void btnOSDPanel_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_CONTROL_PANEL;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Requests the device list; DecodeJson has no case for this command, so the reply is
        /// logged as unknown.
        /// </summary>
        private void btnGetDeviceListJSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.GetDeviceList;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// The reply goes through DecodeJson, which sends back a fixed list as
        /// SetConfiguredDeviceList.
        /// </summary>
        private void btnGetConfDevicesJSON_Click(object sender, EventArgs e)
        {
            // this function will return a json string with a 'ConfiguredDeviceList'
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.GetConfiguredDeviceList;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Requests the configuration of the Inclination_Gefell device; DecodeJson sends the reply
        /// back as SetDeviceConfiguration.
        /// </summary>
        private void btnGetDeviceConfig_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.DeviceConfiguration devCfg = new ValvaRiaCOMM.DeviceConfiguration();
            devCfg.commandInt = ValvaRiaCOMM.OSDCommands.GetDeviceConfiguration;
            devCfg.command = devCfg.commandInt.ToString();
            devCfg.DeviceIDint = ValvaRiaCOMM.Devices.Inclination_Gefell;
            devCfg.DeviceID = devCfg.DeviceIDint.ToString();
            devCfg.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(devCfg);
            m_client.Write(json);
        }
        /// <summary>
        /// Requests the details of the Virtual_internal device; DecodeJson sends the reply back as
        /// SetDeviceDetails.
        /// </summary>
        private void btnGetDeviceObjectsVirtual_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.DeviceObjectConfiguration devCfg = new ValvaRiaCOMM.DeviceObjectConfiguration();
            devCfg.commandInt = ValvaRiaCOMM.OSDCommands.GetDeviceDetails;
            devCfg.command = devCfg.commandInt.ToString();
            devCfg.DeviceIDint = ValvaRiaCOMM.Devices.Virtual_internal;
            devCfg.DeviceID = devCfg.DeviceIDint.ToString();
            devCfg.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(devCfg);
            m_client.Write(json);
        }

        /// <summary>
        /// Sets DistMain to 123.456 on the server with a single SetValue request.
        /// </summary>
        private void btnTest1JSON_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.SetValueToServer setValue = new ValvaRiaCOMM.SetValueToServer();
            setValue.valueTypeInt = ValvaRia.VideoInterfaces.Values.DistMain;
            setValue.valueType = setValue.valueTypeInt.ToString();
            setValue.newValue = 123.456;
            setValue.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(setValue);
            m_client.Write(json);
        }

        /// <summary>
        /// Asks the server to open its radiometric sensor dialog; DecodeJson has no case for this
        /// command, so a reply is logged as unknown.
        /// </summary>
        private void btnTest2JSON_Click(object sender, EventArgs e)
        {
            // test Radiometric Sensor dialog

            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.OSD_GET_FORM_RADIOMETRIC_SENSOR;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);

        }

        /// <summary>
        /// Sends the CloseServer command; nothing in this form resets the client or the Connect
        /// button afterwards.
        /// </summary>
        private void btnCloseServer_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.CloseServer;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

        /// <summary>
        /// Runs InspectionObjectToggle as a simple function with the Lateral inspection object as
        /// its integer argument.
        /// </summary>
        private void btnToggleObjectJSON_Click(object sender, EventArgs e)
        {
            // toggle the inspection objects
            ValvaRiaCOMM.ExecuteFunctionToServer objToggle = new ValvaRiaCOMM.ExecuteFunctionToServer();
            objToggle.commandInt = ValvaRiaCOMM.OSDCommands.ExecuteSimpleFunction;
            objToggle.command = objToggle.commandInt.ToString();
            objToggle.function = ValvaRia.VideoInterfaces.Functions.InspectionObjectToggle.ToString();
            objToggle.functionInt = ValvaRia.VideoInterfaces.Functions.InspectionObjectToggle;
            objToggle.i1 = (int)ValvaRiaCOMM.InspectionObjects.Lateral; // Inspection objects = 1:Section,2: Lateral, 3:Manhole
            objToggle.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(objToggle);
            m_client.Write(json);

        }

        /// <summary>
        /// Requests the common configuration; DecodeJson turns the reply into
        /// SetCommonConfiguration and sends it back unchanged.
        /// </summary>
        private void btnGetSetConfigCommon_Click(object sender, EventArgs e)
        {
            // simple and compact test for sending all elements of common config back to the server
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.GetCommonConfiguration;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);

        }
        /// <summary>
        /// Sends ServerAlive; a JSON reply with that command logs that the server is responding.
        /// </summary>
        private void btnCheckServer_Click(object sender, EventArgs e)
        {
            ValvaRiaCOMM.CommandToServer cmd = new ValvaRiaCOMM.CommandToServer();
            cmd.commandInt = ValvaRiaCOMM.OSDCommands.ServerAlive;
            cmd.command = cmd.commandInt.ToString();
            cmd.uniqueID = ++m_UniqueJsonId;
            string json = JsonConvert.SerializeObject(cmd);
            m_client.Write(json);
        }

    }
}
