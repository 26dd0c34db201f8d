/*
 * Wraps several 3D position-measuring backends behind one call sequence. Init reads settings,
 * picks the device (swapping in the ZaltaRex simulator when it is running) and prepares it.
 * Callers then set the start position and direction, start a measurement, poll Update for
 * coordinates, stop, and finally Close. Most public methods switch on m_3DDevice and mirror their
 * work into whichever of the log file, logging dialog and status dialog exist. The IBAK3DGS object
 * and both dialogs are static, so all instances share them. In file simulation mode a replay
 * source answers the measurement calls, and a Windows Forms timer polls sensor orientation for the
 * status dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using ValvaRia.VideoInterfaces;
using System.Runtime.Serialization.Json;
using TORLATIX.Core;
using TORLATIX.Tech.Multimedia;
using TORLATIX;
using IBAK_3DGS;
using TORLATIX.MiraRio.UI;
using System.Runtime.InteropServices.ComTypes;

namespace TORLATIX.MiraRio
{
    /// <summary>
    /// An instance must go through Init before the measurement calls and through Close before it is
    /// dropped. Many measurement calls dereference backend objects that only Init sets up, and the
    /// finalizer merely logs when Close was skipped.
    /// </summary>
    public class IBAK3DGSwc
    {
        #region constants
        /// <summary>
        /// Passed as the class name to the clsLogging calls, so every message from this wrapper can
        /// be told apart in the shared log.
        /// </summary>
        private const string CLASS_NAME = "3DInterface";

        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.clt3D;
        private const clsLogging.enmMsgTypes MSG_INFO = clsLogging.enmMsgTypes.Info;
        private const clsLogging.enmMsgTypes MSG_WARN = clsLogging.enmMsgTypes.Warning;
        private const clsLogging.enmMsgTypes MSG_ERR = clsLogging.enmMsgTypes.Error;

        /// <summary>
        /// Zero cast to the IBAK return enum. Every IBAK3DGS call is compared against it, and any
        /// other value is treated as a failure and mapped to ReturnCodes.NoDevice.
        /// </summary>
        private const EIBAK3DGS_ReturnValue IBAK_OK = 0;

        /// <summary>
        /// Handed to IBAK3DGS.Activate during Init; activation must succeed before the COM port or
        /// any control panel can be set.
        /// </summary>
        private const string licenseKey = "<license-key>";
        #endregion
        #region static
        /// <summary>
        /// Static, so one IBAK3DGS object serves every instance. Init creates it only while it is
        /// null, and Close deactivates the control panel but keeps the object for a later Init.
        /// </summary>
        static private IBAK3DGS m_IBAK3DGS = null;
        /// <summary>
        /// Set only after a backend reports a successful start (or in replay mode), and cleared by
        /// StopMeasurement and CloseHelper. CloseHelper reads it to decide whether the Latras
        /// measurement must be stopped before End_Latras.
        /// </summary>
        private bool m_MeasurementStarted = false;
        private bool m_Initialised = false;
        private ValvaRiaCOMM m_ValvaRiaComm = null;
        private clsMiveZaVideo m_MiveZa = null;
        /// <summary>
        /// Start position and direction buffered for RauschLatras: SetStartPosition and
        /// SetStartDirection only store them, and StartMeasurement hands all five values to
        /// StartMeasure in one call together with the distance.
        /// </summary>
        private double m_StartAX = 0;
        private double m_StartAY = 0;
        private double m_StartAZ = 0;
        private double m_StartAVX = 0;
        private double m_StartAVY = 0;
        /// <summary>
        /// Chooses the branch in every device switch. It is filled from the single configured
        /// device during Init and then possibly replaced, as the summary below explains.
        /// </summary>
        private ValvaRiaCOMM.Devices m_3DDevice = ValvaRiaCOMM.Devices.NoDevice;
        /// <summary>
        /// m_3DDevice may be replaced by AlnoLorSim during initialisation, if it is requested and the simulator application is running.
        /// m_3DDeviceForApp retains the configured device.
        /// </summary>
        private ValvaRiaCOMM.Devices m_3DDeviceForApp = ValvaRiaCOMM.Devices.NoDevice;
        /// <summary>
        /// Module handle from LoadLibrary, set by the first RauschLatras SetStartPosition. While it
        /// is zero, StartMeasurement and Update answer NotReady, and CloseHelper calls End_Latras
        /// only when it is nonzero.
        /// </summary>
        private IntPtr m_LatrasDllPtr = IntPtr.Zero;
        private string m_LogFileName = null;
        private bool m_LogToFile = false;
        /// <summary>
        /// Semicolon-separated simulation log, open only when configured in Init; null means no
        /// file logging, and the Logging property reports exactly that.
        /// </summary>
        private StreamWriter m_LogFile = null;
        /// <summary>
        /// Both dialogs are static: the first Init that asks for one creates it, later instances
        /// reuse it, and the FormClosed handlers reset the field to null so the next Init can build
        /// a new one.
        /// </summary>
        private static dlgLogging m_dlgLogging = null;
        private static dlg3DStatus m_dlg3DStatus = null;
        /// <summary>
        /// Switched by the status dialog's NeedSensorOrientation event and cleared when that dialog
        /// closes. BackgroundTimer_Tick queries the device only while this is true.
        /// </summary>
        private bool m_NeedSensorOrientation = false;
        private string m_SimulateFileName = null;
        private bool m_SimulateFromFile = false;
        /// <summary>
        /// Replay source opened in Init when SimulateFromFile is set. While m_SimulateFromFile is
        /// true, measurement calls use it and never touch a device.
        /// </summary>
        Simulate3DGS m_Simulate3DGS = null;
        private int m_LogCnt = 0;
        /// <summary>
        /// Values of the previous sample. Update subtracts them to fill the "last" columns and the
        /// movement angle, then overwrites them with the new sample.
        /// </summary>
        private double m_LastX = 0;
        private double m_LastY = 0;
        private double m_LastZ = 0;
        private double m_LastDist = 0;
        /// <summary>
        /// Values at measurement start. SetStartPosition sets the coordinates and StartMeasurement
        /// sets the distance; Update subtracts them for the "rel" columns.
        /// </summary>
        private double m_StartX = 0;
        private double m_StartY = 0;
        private double m_StartZ = 0;
        private double m_StartDist = 0;
        /// <summary>
        /// Reading of ValvaRiaCOMM.msTimer at the previous sample. Update writes the difference to
        /// the current reading as the first column of each log line.
        /// </summary>
        private int m_LastTime = 0;
        private bool m_ShowLatrasWindow = false;
        private bool m_Logging = false;
        private bool m_ShowLogWindow = false;
        private bool m_ShowStatusWindow = false;
        /// <summary>
        /// Passed unchanged to the status dialog when Init creates it.
        /// </summary>
        private double m_StatusDistanceThreshold = 0;
        /// <summary>
        /// True when ZaltaRex.CheckAvailable finds the simulator and the configured device is not
        /// ValvaRiaSimple3D; it then makes Init route all calls to AlnoLorSim.
        /// </summary>
        private bool m_ForceZaltaRex = false;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so the orientation poll and the
        /// dialog update run on the same thread as the dialogs.
        /// </summary>
        private System.Windows.Forms.Timer m_BackgroundTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Poll interval in milliseconds. Init reads it from the configuration and raises any value
        /// below 150 to 150.
        /// </summary>
        private int m_SensorOrientationUpdateInterval = 1000;
        #endregion
        static public bool CheckConfig()
        {
            return true;
        }
        #region instances
        /// <summary>
        /// Static counter shared by all instances. Each constructor increments it and keeps the
        /// result, so instances are numbered 1, 2, 3 and so on in the log messages.
        /// </summary>
        private static int _m_instances = 0;
        private int _m_instance;
        public IBAK3DGSwc()
        {
            _m_instances++;
            _m_instance = _m_instances;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.clt3D, CLASS_NAME, "IBAK3DGSwc", "new instance " + _m_instance.ToString());
        }

        /// <summary>
        /// The finalizer only writes log messages. It does not stop the timer, the device or the
        /// log file, which happens only through Close.
        /// </summary>
        ~IBAK3DGSwc()
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Debug, clsCore.enmClassTypes.clt3D, CLASS_NAME, "~IBAK3DGSwc", "destructing instance " + _m_instance.ToString());
            if (m_Initialised)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, clsCore.enmClassTypes.clt3D, CLASS_NAME, "~IBAK3DGSwc", "Close not called.");
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Reports whether a log file is open, not the EnableLogToDebugMonitor setting kept in
        /// m_Logging.
        /// </summary>
        public bool Logging
        {
            get
            {
                return (m_LogFile != null);
            }
        }
        public bool MeasurementStarted
        {
            get
            {
                return m_MeasurementStarted;
            }
        }
        /// <summary>
        /// takes pasted hydrostatic height value from clipboard, if available
        /// </summary>
        public double HydrostaticHeight
        {
            // The text is passed through clsGbz.ReplaceDecSep before double.TryParse, and -999999
            // comes back both when the clipboard holds no text and when the text does not parse.
            // The Windows Forms Clipboard needs an STA thread, so this getter belongs on the UI
            // thread.
            get
            {
                if (Clipboard.ContainsText())
                {
                    double result;
                    if (double.TryParse(clsGbz.ReplaceDecSep(Clipboard.GetText()), out result))
                    {
                        return result;
                    }
                    return -999999;
                }
                else
                {
                    return -999999;
                }
            }
        }
        /// <summary>
        /// Gives the device named in the configuration, even when ZaltaRex has replaced it
        /// internally with AlnoLorSim.
        /// </summary>
        public ValvaRiaCOMM.Devices DeviceType
        {
            get { return m_3DDeviceForApp; }
        }
        #endregion

        #region init and close
        /// <summary>
        /// Calling Init on an initialised instance closes it first, so the timer handler and device
        /// session are not set up twice. Any exception from InitHelper is logged and reported as
        /// Failed.
        /// </summary>
        public ReturnCodes Init()
        {
            ReturnCodes result;
            try
            {
                // Only a completed InitHelper sets m_Initialised, so an Init that returned early
                // does not trigger this Close on the next attempt.
                if (m_Initialised)
                {
                    clsLogging.WriteForcedMsg(MSG_WARN, CLASS_TYPE, CLASS_NAME, "Init", "Already initialised. Closing first");
                    Close();
                }
                result = InitHelper();
                return result;
            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.clt3D, CLASS_NAME, "Init", "", ex);
                return ReturnCodes.Failed;
            }
        }

        /// <summary>
        /// Runs in a fixed order: read settings, resolve the device, open the dialogs, take the
        /// replay shortcut, open the log file, prepare the backend, then start the timer. Every
        /// early return leaves m_Initialised false and the timer off, and the dialogs and log file
        /// opened before it stay as they are.
        /// </summary>
        private ReturnCodes InitHelper()
        {

            EIBAK3DGS_ReturnValue re;
            EControlPanelType controlPanelType = new EControlPanelType();

            string controlPanelTypeName = "";
            string dummyMsg = string.Empty;
            m_MeasurementStarted = false;
            int port = 0;
            bool portIsFixed = false;
            ReturnCodes rc = ReturnCodes.Success;
            string lastControlPanel;

            // Mit TORLATIX.Core.clsConfiguration werden die Einstellungen der DLL aus dem Configuration Verzeichnis eingelesen.
            // Das Verzeichnis wird im PhotoAssistent festgelegt. Wenn dieser nicht gestartet wurde, wird das Verzeichnis im Programmverzeichnis angelegt
            clsConfiguration dllConfig = new clsConfiguration("3D");

            // Ermittelte COM Port wird von IBAK3DGSCOMM V5 geerbt
            DeviceTableEntry[] dta = ValvaRiaCOMM.GetConfiguredDevicesAux1();
            // Port and device are taken only when exactly one device is configured. Otherwise
            // m_3DDevice keeps its earlier value (NoDevice on a new instance), which ends in the
            // default case with NotSupported unless ZaltaRex replaces it.
            if (dta.Length == 1)
            {
                port = dta[0].Port;
                portIsFixed = dta[0].Interface == ValvaRiaCOMM.Interfaces.SerialFixedParam;
                m_3DDevice = dta[0].DeviceID;
            }
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Configured device " + m_3DDevice.ToString() +
                (portIsFixed ? ", port COM" + port.ToString() : "") + ", instance: " + _m_instance.ToString());

            // Defaults are written only when the configuration document does not exist yet, so
            // existing user settings are never overwritten here.
            if (!dllConfig.DocumentExists)
            {
                dllConfig.Set("Common", "EnableLogToDebugMonitor", false);
                dllConfig.Set("Common", "ShowStatusWindow", false);
                dllConfig.Set("Common", "ShowLogWindow", false);
                dllConfig.Set("Rausch_Latras", "ShowWindow", false);
                dllConfig.Set("Simulating", "LogToFile", false);
                dllConfig.Set("Simulating", "LogFileName", "");
                dllConfig.Set("Simulating", "UniqueFileName", false);
            }

            // Every setting has a fallback, so a missing key yields an empty file name or false,
            // and the simulation and file-log features stay off.
            m_LogFileName = dllConfig.GetString("Simulating", "LogFileName", "").Trim();
            m_LogToFile = dllConfig.GetBool("Simulating", "LogToFile", false);
            m_SimulateFileName = dllConfig.GetString("Simulating", "SimulateFileName", "").Trim();
            m_SimulateFromFile = dllConfig.GetBool("Simulating", "SimulateFromFile", false);
            m_Logging = dllConfig.GetBool("Common", "EnableLogToDebugMonitor", false);
            m_ShowLogWindow = dllConfig.GetBool("Common", "ShowLogWindow", false);
            m_ShowStatusWindow = dllConfig.GetBool("Common", "ShowStatusWindow", false);
            m_StatusDistanceThreshold = dllConfig.GetDouble("Common", "StatusDistanceThreshold", 0.0);
            m_SensorOrientationUpdateInterval = dllConfig.GetInt("Common", "SensorOrientationUpdateInterval", 1000);
            // Example: a configured interval of 100 becomes 150, while 1000 is kept.
            if (m_SensorOrientationUpdateInterval < 150)
            {
                m_SensorOrientationUpdateInterval = 150;
            }
            m_ShowLatrasWindow = dllConfig.GetBool("Rausch_Latras", "ShowWindow", false);
            m_3DDeviceForApp = m_3DDevice;
            // If the simulator is running, it takes precedence over the configured hardware,
            // except for ValvaRiaSimple3D as handled below.
            m_ForceZaltaRex = ZaltaRex.CheckAvailable();
            if (m_ForceZaltaRex)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_NAME, "Init", string.Format("ZaltaRex is running. It is used instead of the configured device {0}",m_3DDeviceForApp));
            }
            // ValvaRiaSimple3D produces no real data, so a running simulator does not replace it.
            if (m_3DDeviceForApp == ValvaRiaCOMM.Devices.ValvaRiaSimple3D && m_ForceZaltaRex)
            {
                m_ForceZaltaRex = false;
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Setting ForceZaltaRex deactivated because device ValvaRiaSimple3D is selected");
            }
            // From here on m_3DDevice may be AlnoLorSim, while m_3DDeviceForApp keeps the
            // configured device for the simulator and the status dialog.
            if (m_ForceZaltaRex)
            {
                m_3DDevice = ValvaRiaCOMM.Devices.AlnoLorSim;
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Configured device replaced by" + m_3DDevice.ToString());
            }
            // The logging window is opened with the first open form as its owner when one exists,
            // so it stays above that form. It is created only once across all instances.
            if (m_ShowLogWindow && m_dlgLogging == null)
            {
                m_dlgLogging = new dlgLogging("3D Log", "dlg3DLog", 500000);
                m_dlgLogging.FormClosed += dlgLogging_FormClosed;
                m_dlgLogging.ShowInTaskbar = false;
                if (Application.OpenForms.Count > 0)
                {
                    m_dlgLogging.Show(Application.OpenForms[0]);
                }
                else
                {
                    m_dlgLogging.Show();
                }
                if (m_ForceZaltaRex)
                {
                    m_dlgLogging.LogMessage("Configured device " + m_3DDeviceForApp.ToString());
                    m_dlgLogging.LogMessage("ZaltaRex interface is used");
                }
                else
                {
                    m_dlgLogging.LogMessage("Configured device " + m_3DDevice.ToString());
                }
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage("Init; instance: " + _m_instance.ToString());
            }
            if (m_ShowStatusWindow && m_dlg3DStatus == null)
            {
                // The status dialog receives m_3DDevice, which may already be AlnoLorSim, while
                // the lines below log the configured device separately.
                m_dlg3DStatus = new dlg3DStatus("dlg3DStatus", m_StatusDistanceThreshold, m_3DDevice);
                m_dlg3DStatus.FormClosed += dlg3DStatus_FormClosed;
                // This subscription lets the dialog switch the sensor-orientation poll in
                // BackgroundTimer_Tick on and off.
                m_dlg3DStatus.NeedSensorOrientation += dlg3DStatus_NeedSensorOrientation; ;
                if (Application.OpenForms.Count > 0)
                {
                    m_dlg3DStatus.Show(Application.OpenForms[0]);
                }
                else
                {
                    m_dlg3DStatus.Show();
                }

                m_dlg3DStatus.LogMessage(string.Format("Init; {0}", DateTime.Now)); ;
                if (m_ForceZaltaRex)
                {
                    m_dlg3DStatus.LogMessage("Configured device " + m_3DDeviceForApp.ToString());
                    m_dlg3DStatus.LogMessage("ZaltaRex interface is used");
                }
                else
                {
                    m_dlg3DStatus.LogMessage("Configured device " + m_3DDevice.ToString());
                }

            }
            // Simulation needs both the flag and a non-empty file name. With a readable file Init
            // returns Success at this point, before the log file, backend and timer are set up,
            // and m_Initialised stays false.
            m_SimulateFromFile = m_SimulateFromFile && m_SimulateFileName.Length > 0;
            if (m_SimulateFromFile)
            {
                StreamReader sr = null;
                try
                {
                    // The finally block closes the reader once Simulate3DGS has been constructed,
                    // on success and on failure alike.
                    sr = new StreamReader(m_SimulateFileName);
                    m_Simulate3DGS = new Simulate3DGS(sr);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Simulating from file: " + m_SimulateFileName);
                    return ReturnCodes.Success;
                }
                catch (Exception ex)
                {
                    // If the file cannot be opened, simulation is switched off and Init fails with
                    // NoDevice instead of falling back to the device.
                    m_SimulateFromFile = false;
                    m_Simulate3DGS = null;
                    clsLogging.WriteException(clsCore.enmClassTypes.clt3D, CLASS_NAME, "Init", "error opening simulation file", ex);
                    return ReturnCodes.NoDevice;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            // A log file is opened only when a name is configured and LogToFile is true.
            if (m_LogFileName.Length > 0 && m_LogToFile)
            {
                if (dllConfig.GetBool("Simulating", "UniqueFileName", false))
                {
                    string modifiedName, baseName, ext, suffix, dirName;
                    DateTime now = DateTime.Now;
                    now.ToFileTime();
                    dirName = Path.GetDirectoryName(m_LogFileName);
                    baseName = Path.GetFileNameWithoutExtension(m_LogFileName);
                    ext = Path.GetExtension(m_LogFileName);
                    // With UniqueFileName the sortable timestamp, with colons turned into dashes,
                    // is appended before the extension. For example, logs\run.csv becomes
                    // logs\run_yyyy-MM-ddTHH-mm-ss.csv with the current date and time filled in.
                    suffix = "_" + now.ToString("s").ToString().Replace(":", "-");
                    modifiedName = baseName + suffix;
                    m_LogFileName = Path.Combine(dirName, modifiedName + ext);
                }
                try
                {
                    // A writer left from an earlier initialisation is closed before a new one
                    // replaces it.
                    if (m_LogFile != null)
                    {
                        m_LogFile.Close();
                        m_LogFile = null;
                    }
                    m_LogFile = new StreamWriter(m_LogFileName);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Logging to file: " + m_LogFileName);
                    // Header of the log format: a version line, an Init line and the device line.
                    // The device line names m_3DDevice, so it shows AlnoLorSim when the simulator
                    // replaced the configured device.
                    m_LogFile.WriteLine("FileVersion;5");
                    m_LogFile.WriteLine("Init;3D simulation file " + DateTime.Now.ToString());
                    m_LogFile.WriteLine("Device;" + m_3DDevice.ToString());
                }
                catch (Exception ex)
                {
                    // A log file that cannot be opened is only reported; Init goes on with
                    // m_LogFile null.
                    clsLogging.WriteException(clsCore.enmClassTypes.clt3D, CLASS_NAME, "Init", "error opening log file", ex);
                }
            }
            if (m_dlgLogging != null)
            {
                if (m_LogFile != null)
                {
                    m_dlgLogging.LogMessage("Log file: " + m_LogFileName);
                }
                else
                {
                    m_dlgLogging.LogMessage("Not logging to file");
                }
            }
            if (m_dlg3DStatus != null)
            {
                if (m_LogFile != null)
                {
                    m_dlg3DStatus.LogMessage("Log file: " + m_LogFileName);
                }
                else
                {
                    m_dlg3DStatus.LogMessage("Not logging to file");
                }
            }
            // The shared ValvaRiaCOMM instance may be null here, and each device branch that needs
            // it checks it.
            m_ValvaRiaComm = ValvaRiaCOMM.LastInstance;
            switch (m_3DDevice)
            {
                // Ibak3DGS setup: activate with the license key, set the COM port from the
                // configured device, then find a control panel to activate. Any failed step
                // returns NoDevice.
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    // Ibak object anlegen
                    if (m_IBAK3DGS == null)
                    {
                        m_IBAK3DGS = new IBAK3DGS();
                    }
                    // Name of the control panel that last worked. It is empty on first use, and
                    // the second search pass below then takes the first panel that activates.
                    lastControlPanel = dllConfig.GetString("IBAK3DGS", "ControlPanel", "");
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Last active control panel: " + lastControlPanel);
                    // Activate() muss aufgerufen werden, um CP zu aktivieren
                    re = m_IBAK3DGS.Activate(licenseKey);
                    if (re != IBAK_OK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "Activate() failed. Returned error: " + re.ToString());
                        return ReturnCodes.NoDevice;
                    }

                    // Set COM Port
                    re = m_IBAK3DGS.SetComPortName("COM" + port.ToString());
                    if (re != IBAK_OK)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "SetComPortName() failed. Returned error: " + re.ToString());
                        return ReturnCodes.NoDevice;
                    }
                    // Each enumeration pass must start with ResetAvailableControlPanelTypeOutput.
                    // GetNextAvailableControlPanelTypeName then returns IBAK_OK once per available
                    // panel, ending the loop when none is left.
                    m_IBAK3DGS.SetControlPanelInitTimeoutInMillseconds(1000);
                    m_IBAK3DGS.ResetAvailableControlPanelTypeOutput();
                    // Check, ob gespeichertes CP aktiv ist
                    bool found = false;

                    // First pass: activate only the saved panel if it is available.
                    while (m_IBAK3DGS.GetNextAvailableControlPanelTypeName(ref controlPanelType, ref controlPanelTypeName) == IBAK_OK)
                    {
                        if (controlPanelTypeName == lastControlPanel)
                        {
                            // gespeichertes CP aktivieren
                            if (m_IBAK3DGS.ActivateControlPanel(controlPanelType) == IBAK_OK)
                            {
                                found = true;
                                break;
                            }
                        }
                    }
                    // wenn nicht, alle CP durchloopen, das erste aktivieren.
                    if (!found)
                    {
                        // Second pass: log every available panel and activate the first one other
                        // than the saved name. The saved name had already been tried and failed,
                        // so it is skipped. The panel that works is stored so that the next Init
                        // tries it first.
                        m_IBAK3DGS.ResetAvailableControlPanelTypeOutput();
                        while (m_IBAK3DGS.GetNextAvailableControlPanelTypeName(ref controlPanelType, ref controlPanelTypeName) == IBAK_OK)
                        {
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Available control panel: " + controlPanelTypeName);
                            if (controlPanelTypeName != lastControlPanel)
                            {
                                if (m_IBAK3DGS.ActivateControlPanel(controlPanelType) == IBAK_OK)
                                {
                                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Init", "Active panel found: " + controlPanelTypeName);
                                    dllConfig.Set("IBAK3DGS", "ControlPanel", controlPanelTypeName);
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // This break leaves the switch, not a loop, so setup continues with the timer;
                    // with no panel activated, Init fails with NoDevice.
                    if (found)
                    {
                        break;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Init", "No valid control panel found");
                        return ReturnCodes.NoDevice;
                    }
                // iPEK3D setup only checks ValvaRiaComm, and the first failed check decides the
                // result. For example, an initialised instance that supports streaming but reports
                // no connection gives OSDNotConnected with the device name in the message.
                case ValvaRiaCOMM.Devices.iPEK3D:
                    if (m_ValvaRiaComm == null)
                    {
                        dummyMsg = "ValvaRiaComm == null";
                        rc = ReturnCodes.WrongParameter;
                    }
                    else if (!m_ValvaRiaComm.IsInitialized)
                    {
                        dummyMsg = "ValvaRiaComm is not initialized";
                        rc = ReturnCodes.NotInitialized;
                    }
                    else if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserSetStreamingMode) != ReturnCodes.Success)
                    {
                        dummyMsg = "OSD device '" +
                            m_ValvaRiaComm.GetDeviceName(Functions.fncLaserSetStreamingMode) +
                            "' does not support 3D";
                        rc = ReturnCodes.NotImplemented;
                    }
                    else if (!m_ValvaRiaComm.GetDeviceConnectionStatus(Functions.fncLaserSetStreamingMode))
                    {
                        dummyMsg = "3D OSD device '" +
                            m_ValvaRiaComm.GetDeviceName(Functions.fncLaserSetStreamingMode) +
                            "' is not connected";
                        rc = ReturnCodes.OSDNotConnected;
                    }
                    if (rc != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_NAME, "InitHelper", dummyMsg);
                        if (m_dlg3DStatus != null)
                        {
                            m_dlg3DStatus.LogMessage("Init error: " + dummyMsg);
                        }
                        return rc;
                    }
                    break;
                // For RauschLatras, Init only checks that the DLL can be located and logs its file
                // details. Loading it and calling Start_Latras wait until SetStartPosition.
                case ValvaRiaCOMM.Devices.RauschLatras:
                    // find dll path
                    string dllPath = FindLatrasDll();
                    if (dllPath == null)
                    {
                        return ReturnCodes.NoDevice;
                    }
                    clsFH.LogFileInfo(dllPath, false);
                    break;
                // The simulator is initialised with the configured device, and every failure after
                // ZaltaRex.Init closes the simulator again before returning its code.
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    rc = ZaltaRex.Init(m_3DDeviceForApp);
                    if (rc != ReturnCodes.Success)
                    {
                        dummyMsg = "ZaltaRex can't be initialized";
                    }
                    else if (m_ValvaRiaComm == null)
                    {
                        dummyMsg = "ValvaRiaComm == null";
                        rc = ReturnCodes.WrongParameter;
                    }
                    else if (!m_ValvaRiaComm.IsInitialized)
                    {
                        dummyMsg = "ValvaRiaComm is not initialized";
                        rc = ReturnCodes.NotInitialized;
                    }
                    else
                    {
                        bool ok;
                        // A distance read proves ValvaRiaComm can deliver the values the simulator
                        // needs. On any failure the simulator is closed before returning.
                        m_ValvaRiaComm.GetValue(Values.fncDistanceActual, out ok);
                        if (!ok)
                        {
                            // The error names the device that delivers the current distance value.
                            dummyMsg = "Can't read distance from device '" + m_ValvaRiaComm.GetDeviceOfValue(m_ValvaRiaComm.CurrentDistance).Name + "'";
                            rc = ReturnCodes.DeviceError;
                        }
                    }
                    if (rc != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_NAME, "InitHelper", dummyMsg);
                        if (m_dlg3DStatus != null)
                        {
                            m_dlg3DStatus.LogMessage("Init error: " + dummyMsg);
                        }
                        ZaltaRex.Close();
                        return rc;
                    }
                    break;
                // MiveZa3D needs the grabber object of ValvaRiaComm.vcr to be a clsMiveZaVideo.
                // The "as" cast yields null for any other type, and Init then fails with
                // WrongParameter.
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    m_ValvaRiaComm = ValvaRiaCOMM.LastInstance;
                    if (m_ValvaRiaComm == null)
                    {
                        clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "InitHelper", "m_ValvaRiaComm == null");
                        return ReturnCodes.WrongParameter;
                    }
                    else if (m_ValvaRiaComm.vcr == null)
                    {
                        clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "InitHelper", "m_ValvaRiaComm.vcr == null");
                        return ReturnCodes.WrongParameter;
                    }
                    m_MiveZa = m_ValvaRiaComm.vcr.GrabberObject as clsMiveZaVideo;
                    if (m_MiveZa != null)
                    {
                        break;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "InitHelper", "m_ValvaRiaComm.vcr.GrabberObject is not clsMiveZaVideo");
                        return ReturnCodes.WrongParameter;
                    }

                // ValvaRiaSimple3D needs no setup; its Update returns zero coordinates.
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    break;
                default:
                    return ReturnCodes.NotSupported;
            }
            // The timer starts only after a successful backend setup. The handler runs once at
            // once, so the status dialog gets angles without waiting a full interval, and it is
            // attached once per successful Init because Close detaches it.
            m_BackgroundTimer.Interval = m_SensorOrientationUpdateInterval;
            m_BackgroundTimer.Tick += BackgroundTimer_Tick;
            BackgroundTimer_Tick(m_BackgroundTimer, null);
            m_BackgroundTimer.Enabled = true;
            m_Initialised = true;
            return ReturnCodes.Success;
        }

        /// <summary>
        /// Unsubscribing, disposing and nulling the static field lets the next Init open a fresh
        /// logging window.
        /// </summary>
        private void dlgLogging_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_dlgLogging.FormClosed -= dlgLogging_FormClosed;
            m_dlgLogging.Dispose();
            m_dlgLogging = null;
        }

        /// <summary>
        /// Closing the status dialog also stops the orientation poll, because BackgroundTimer_Tick
        /// needs both the dialog and m_NeedSensorOrientation.
        /// </summary>
        private void dlg3DStatus_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_NeedSensorOrientation = false;
            m_dlg3DStatus.NeedSensorOrientation -= dlg3DStatus_NeedSensorOrientation;
            m_dlg3DStatus.FormClosed -= dlg3DStatus_FormClosed;
            m_dlg3DStatus.Dispose();
            m_dlg3DStatus = null;
        }
        private void dlg3DStatus_NeedSensorOrientation(bool yesno)
        {
            m_NeedSensorOrientation = yesno;
        }
        /// <summary>
        /// m_Initialised is cleared before CloseHelper runs, so the finalizer stays quiet even if
        /// shutdown throws; the exception is only logged.
        /// </summary>
        public void Close()
        {
            try
            {
                m_Initialised = false;
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "instance: " + _m_instance.ToString());
                CloseHelper();

            }
            catch (Exception ex)
            {
                clsLogging.WriteException(clsCore.enmClassTypes.clt3D, CLASS_NAME, "Close", "", ex);
            }
        }

        private void CloseHelper()
        {
            // The timer is stopped and detached first, so no Tick reaches a backend that is being
            // shut down.
            m_BackgroundTimer.Enabled = false;
            m_BackgroundTimer.Tick -= BackgroundTimer_Tick;
            // flush log
            if (m_LogFile != null)
            {
                // A closing line ends the log file before it is closed and the field is reset,
                // which makes the Logging property false.
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "Closing log file");
                m_LogFile.WriteLine("Close;3D simulation file " + DateTime.Now.ToString());
                m_LogFile.Close();
                m_LogFile = null;
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage("Close; instance: " + _m_instance.ToString());
            }
            if (m_dlg3DStatus != null)
            {
                // The status dialog is told that 3D closed but stays open, because it is shared by
                // other instances.
                m_dlg3DStatus.Close3D();
            }

            switch (m_3DDevice)
            {
                // The measurement is stopped and the control panel deactivated, but the static
                // IBAK3DGS object is kept for the next Init.
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    m_IBAK3DGS.StopMeasurement();
                    m_IBAK3DGS.DeactivateControlPanel();
                    break;
                case ValvaRiaCOMM.Devices.iPEK3D:
                    if (m_ValvaRiaComm != null)
                    {
                        m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserStopStreamingMode, 0, 0, 0, null);
                    }
                    break;
                // StopMeasure is called only while a measurement runs, and End_Latras whenever the
                // library was loaded. The handle is then reset, so the next SetStartPosition loads
                // the library and calls Start_Latras again.
                case ValvaRiaCOMM.Devices.RauschLatras:
                    if (m_LatrasDllPtr != IntPtr.Zero)
                    {
                        if (m_MeasurementStarted)
                        {
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "RauschLatrasAPI.StopMeasure()");
                            RauschLatrasAPI.StopMeasure();
                        }
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Close", "RauschLatrasAPI.End_Latras()");
                        RauschLatrasAPI.End_Latras();
                    }
                    m_LatrasDllPtr = IntPtr.Zero;
                    break;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    ZaltaRex.Close();
                    break;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa != null)
                    {
                        m_MiveZa.StopMeasurement3DGS();
                    }
                    break;
                default:
                    break;
            }
            m_MeasurementStarted = false;
        }
        #endregion
        #region measurement
        /// <summary>
        /// Null names become empty strings. For example, ("S1", null, "M2") is logged as
        /// "SetObjectNames;S1;;M2", and ZaltaRex receives "S1;;M2" without the prefix.
        /// </summary>
        public void SetObjectNames(string section, string usMH, string dsMH)
        {

            string msg = "SetObjectNames;" + (section != null ? section : "") + ";" + (usMH != null ? usMH : "") + ";" + (dsMH != null ? dsMH : "");
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine(msg);
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(msg);
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.SetObjectNames(section, usMH, dsMH);
            }
            if (m_3DDevice == ValvaRiaCOMM.Devices.AlnoLorSim)
            {
                msg = (section != null ? section : "") + ";" + (usMH != null ? usMH : "") + ";" + (dsMH != null ? dsMH : "");
                ZaltaRex.SetObjectNames(msg);
            }

        }
        public ReturnCodes SetStartPosition(double aX, double aY, double aZ)
        {
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartPosition",
                "aX: " + aX.ToString() + ", aY: " + aY.ToString() + ", aZ: " + aZ.ToString());
            // The start position also becomes the previous sample, so the first Update's "last"
            // deltas and movement angle are measured from the start point.
            m_LastX = m_StartX = aX;
            m_LastY = m_StartY = aY;
            m_LastZ = m_StartZ = aZ;
            // In replay mode only the replay source gets the position, and nothing is logged or
            // sent to a device.
            if (m_SimulateFromFile)
            {
                m_Simulate3DGS.SetStartPosition(aX, aY, aZ);
                return ReturnCodes.Success;
            }
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine(string.Format("SetStartPosition;{0:0.000};{1:0.000};{2:0.000}", aX, aY, aZ));
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(string.Format("SetStartPosition;{0:0.000};{1:0.000};{2:0.000}", aX, aY, aZ));
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.SetStartPosition(aX, aY, aZ);
            }
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    if (m_IBAK3DGS.SetStartPosition(aX, aY, aZ) == IBAK_OK)
                    {
                        return ReturnCodes.Success;
                    }
                    return ReturnCodes.NoDevice;
                case ValvaRiaCOMM.Devices.iPEK3D:
                    if (m_ValvaRiaComm == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "SetStartPosition", "m_ValvaRiaComm == null");
                        return ReturnCodes.WrongParameter;
                    }
                    // The iPEK device takes its arguments through ValvaRiaComm values, so all
                    // three must be set before fncLaserSetStartPosition is executed.
                    m_ValvaRiaComm.SetValue(Values.fncXDistance, aX);
                    m_ValvaRiaComm.SetValue(Values.fncYDistance, aY);
                    m_ValvaRiaComm.SetValue(Values.fncZDistance, aZ);

                    ReturnCodes rc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserSetStartPosition, 0, 0, 0, null);
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartPosition", "Sleep(200");
                    // The 200 ms pause happens after the function ran, whatever its result, and
                    // blocks the calling thread.
                    Thread.Sleep(200);

                    return rc;
                // Latras takes the start position only at measurement start, so it is stored here.
                // On the first call the DLL is loaded, Latras is started, its window is optionally
                // shown and a dated object name is set; later calls only store the position.
                case ValvaRiaCOMM.Devices.RauschLatras:
                    //StartMeasurement nicht geeignet wegen altem dll welches die Startwerte nicht übernimmt
                    m_StartAX = aX;
                    m_StartAY = aY;
                    m_StartAZ = aZ;
                    if (m_LatrasDllPtr == IntPtr.Zero)
                    {
                        string dllPath = FindLatrasDll();
                        if (dllPath == null)
                        {
                            return ReturnCodes.NoDevice;
                        }
                        m_LatrasDllPtr = clsWinAPI.LoadLibrary(dllPath);
                        if (m_LatrasDllPtr == IntPtr.Zero)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "could not load library: " + dllPath);
                            return ReturnCodes.NoDevice;
                        }
                        // A result of zero or less from Start_Latras counts as failure and gives
                        // OSDNotConnected, with the library handle still set.
                        if (RauschLatrasAPI.Start_Latras() <= 0)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "Start_Latras() failed");
                            return ReturnCodes.OSDNotConnected;
                        }
                        if (m_ShowLatrasWindow)
                        {
                            RauschLatrasAPI.ShowWindow(1);
                        }
                        DateTime now = DateTime.Now;
                        string date;
                        // The object name carries the date as yyyyMMdd, e.g.
                        // "Latras_ValvaRia_20000102".
                        date = now.Year.ToString() + now.Month.ToString("00") + now.Day.ToString("00");
                        RauschLatrasAPI.SetObject("Latras_ValvaRia_" + date);
                    }


                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    return ZaltaRex.SetStartPosition(aX, aY, aZ);
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "SetStartPosition", "m_MiveZa == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_MiveZa.SetStartPosition3DGS(aX, aY, aZ) != enmRetCodes.Success)
                    {
                        return ReturnCodes.DeviceError;
                    }
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.NotSupported;
            }
        }

        /// <summary>
        /// The value -1234 in either argument means "no direction". The status dialog is then not
        /// updated, iPEK3D ignores the call, and Latras keeps -1234 unchanged. In replay mode
        /// nothing happens at all.
        /// </summary>
        public ReturnCodes SetStartDirection(double aX, double aY)
        {
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "aX: " + aX.ToString() + ", aY: " + aY.ToString());
            if (m_SimulateFromFile)
            {
                return ReturnCodes.Success;
            }
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine(string.Format("SetStartDirection;{0:0.000};{1:0.000}", aX, aY));
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(string.Format("SetStartDirection;{0:0.000};{1:0.000}", aX, aY));
            }

            // Update offset and start vectors in 3D status dialog
            if (m_dlg3DStatus != null && aX != -1234 && aY != -1234)
            {
                // For Ibak3DGS and MiveZa3D the vector is turned into an angle for the status
                // dialog, measured clockwise from +Y in the range 0 to below 360. Other devices
                // pass both values through.
                switch (m_3DDeviceForApp)
                {
                    case ValvaRiaCOMM.Devices.Ibak3DGS:
                    case ValvaRiaCOMM.Devices.MiveZa3D:
                        double angle, norm;
                        // the active grabber might set start position and start direction, e.g. if there are 2 monitors
                        // in that case (?) the vectors are from the Ibak User Guide
                        // convert vectors back to angle
                        norm = Math.Sqrt(aX * aX + aY * aY);
                        // A zero vector has no direction and maps to 0 degrees.
                        if (norm == 0)
                        {
                            angle = 0;
                        }
                        else
                        {
                            // Asin gives -90 to 90, so the quadrant is fixed by the sign tests.
                            // For example, (1,1) gives 45, (0,-1) gives 180-0 = 180, (-1,-1) gives
                            // -180-(-45) = -135 and then 225, and (-1,0) gives -90 and then 270.
                            angle = Math.Asin(aX / norm) * 360 / 2 / Math.PI;
                            if (aX >= 0 && aY < 0)
                            {
                                angle = 180 - angle;
                            }
                            else if (aX < 0 && aY < 0)
                            {
                                angle = -180 - angle;
                            }
                            if (angle < 0)
                            {
                                angle += 360;
                            }
                        }
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartDirection",
                            string.Format("vector to angle converted for 3DStatus: {0};{1} --> {2}",aX,aY,angle));
                        // The dialog gets the angle as first argument and 0 as second.
                        m_dlg3DStatus.SetStartDirection(angle, 0);
                        break;
                    default:
                        m_dlg3DStatus.SetStartDirection(aX, aY);
                        break;
                }
            }

            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    EIBAK3DGS_ReturnValue rc = m_IBAK3DGS.SetStartDirection(aX, aY);
                    if (rc == IBAK_OK)
                    {
                        return ReturnCodes.Success;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "returned error: " + rc.ToString());
                        return ReturnCodes.NoDevice;
                    }
                case ValvaRiaCOMM.Devices.iPEK3D:
                    // ValvaRiaComm is fetched again here, so it follows the current LastInstance.
                    m_ValvaRiaComm = ValvaRiaCOMM.LastInstance;
                    if (m_ValvaRiaComm == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "m_ValvaRiaComm == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserSetStreamingMode) != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "Device does not support iPEK 3D");
                        return ReturnCodes.NotSupported;
                    }
                    if (aX != -1234 && aY != -1234)
                    {
                        // For iPEK3D the first argument goes to the XY start value and the second
                        // to the Z start value, followed by the same 200 ms pause as in
                        // SetStartPosition.
                        m_ValvaRiaComm.SetValue(Values.fncXYDistanceStart, aX);
                        m_ValvaRiaComm.SetValue(Values.fncZDistanceStart, aY);
                        ReturnCodes iPEKrc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserSetStartDirection, 0, 0, 0, null);
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "Sleep(200");
                        Thread.Sleep(200);
                        return iPEKrc;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "iPEK 3D: start direction -1234 ignored");
                        return ReturnCodes.Success;
                    }
                case ValvaRiaCOMM.Devices.RauschLatras:
                    // the start position is the stored by PC, invert x direction
                    m_StartAVX = aX == -1234 ? aX : -aX;
                    // Example: aX 30 is stored as -30, while the marker -1234 stays -1234.
                    m_StartAVY = aY;
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    // ZaltaRex gets the vector unchanged when the configured device is Ibak3DGS or
                    // MiveZa3D, and with X negated otherwise, matching the Latras handling above.
                    switch (m_3DDeviceForApp)
                    {
                        case ValvaRiaCOMM.Devices.Ibak3DGS:
                        case ValvaRiaCOMM.Devices.MiveZa3D:
                            return ZaltaRex.SetStartDirection(aX, aY);
                        default:
                            return ZaltaRex.SetStartDirection(-aX, aY);
                    }
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "SetStartDirection", "m_MiveZa == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_MiveZa.SetStartDirection3DGS(aX, aY) != enmRetCodes.Success)
                    {
                        return ReturnCodes.DeviceError;
                    }
                    return ReturnCodes.Success;
                default:
                    return ReturnCodes.NotSupported;
            }
        }

        /// <summary>
        /// The distance is passed by reference because replay mode replaces it with the distance of
        /// the first recorded sample. The backend branches set m_MeasurementStarted only after a
        /// successful start, except ValvaRiaSimple3D.
        /// </summary>
        public ReturnCodes StartMeasurement(ref double aLengthCounterValue)
        {
            string logLine;
            DateTime dt;
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartMeasurement",
                "distance: " + aLengthCounterValue.ToString() + ", instance " + _m_instance.ToString());
            double tempX, tempY, tempZ;
            if (m_SimulateFromFile)
            {
                m_Simulate3DGS.StartMeasurement(ref aLengthCounterValue);
                m_Simulate3DGS.getNextSample(out m_LastTime, out aLengthCounterValue, out tempX, out tempY, out tempZ);
                m_LastDist = aLengthCounterValue;
                m_MeasurementStarted = true;
                return ReturnCodes.Success;
            }
            // Start and last distance are both set to the start value, so the first Update's "rel"
            // and "last" distances are measured from it.
            m_LastDist = aLengthCounterValue;
            m_StartDist = aLengthCounterValue;
            m_LastTime = ValvaRiaCOMM.msTimer;
            // write header to log
            // columns: time since update, distance, x, y, z, distance relative to start, x, y, z, distance relative to previous step x, y, z
            string header = ";Update; abs; distance;X;Y;Z; rel; distance;X;Y;Z; last; distance;X;Y;Z; ang; angle";
            if (m_LogFile != null)
            {
                // The start line logs m_LastX/Y/Z, which hold the start position unless Update ran
                // since SetStartPosition. The "0" before the header fills the elapsed-time column
                // of the column header row.
                logLine =
                    "StartMeasurement;0;" +
                    m_LastDist.ToString("0.0000") + ";" +
                    m_LastX.ToString("0.0000") + ";" +
                    m_LastY.ToString("0.0000") + ";" +
                    m_LastZ.ToString("0.0000") + ";" +
                    (dt = DateTime.Now).ToString();
                m_LogFile.WriteLine( logLine );
                m_LogFile.WriteLine("0" + header);
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage("StartMeasurement;" + m_LastDist.ToString("0.0000") + ";" + (dt = DateTime.Now).ToString());
                m_dlgLogging.LogMessage(header);
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.StartMeasurement(aLengthCounterValue);
            }
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    EIBAK3DGS_ReturnValue ibakRc = m_IBAK3DGS.StartMeasurement(aLengthCounterValue);
                    if (ibakRc == IBAK_OK)
                    {
                        m_MeasurementStarted = true;
                        return ReturnCodes.Success;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "returned error: " + ibakRc.ToString());
                        return ReturnCodes.NoDevice;
                    }
                case ValvaRiaCOMM.Devices.iPEK3D:
                    ReturnCodes rc;
                    m_ValvaRiaComm = ValvaRiaCOMM.LastInstance;
                    if (m_ValvaRiaComm == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "m_ValvaRiaComm == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserSetStreamingMode) != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "Device does not support iPEK 3D");
                        return ReturnCodes.NotSupported;
                    }

                    // The streaming command depends on which distance ValvaRiaComm currently uses:
                    // the main distance starts normal streaming, any other value starts the
                    // lateral variant.
                    if (m_ValvaRiaComm.CurrentDistance == Values.fncDistance)
                    {
                        if (m_dlg3DStatus != null)
                        {
                            m_dlg3DStatus.LogMessage("    --> sending start for main distance");
                        }
                        rc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserSetStreamingMode, 0, 0, 0, null);
                    }
                    else
                    {
                        if (m_dlg3DStatus != null)
                        {
                            m_dlg3DStatus.LogMessage("    --> sending start for lateral distance");
                        }
                        rc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserSetStreamingModeLateral, 0, 0, 0, null);
                    }

                    if (rc == ReturnCodes.Success)
                    {
                        m_MeasurementStarted = true;
                    }
                    return rc;
                case ValvaRiaCOMM.Devices.RauschLatras:
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "setting latras start position and direction");
                    clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StartMeasurement",
                        "ax = " + m_StartAX.ToString() + ", ay = " + m_StartAY.ToString() + ", az = " + m_StartAZ.ToString() +
                        ",    avx = " + m_StartAVX.ToString() + ", avy = " + m_StartAVY.ToString());
                    // SetStartPosition must have loaded the DLL first. StartMeasure then receives
                    // the buffered position, the current distance and the buffered direction
                    // together.
                    if (m_LatrasDllPtr == IntPtr.Zero)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "Latras dll not loaded.");
                        return ReturnCodes.NotReady;
                    }
                    RauschLatrasAPI.StartMeasure(
                        m_StartAX, m_StartAY, m_StartAZ,
                        aLengthCounterValue,
                        m_StartAVX, m_StartAVY);

                    m_MeasurementStarted = true;
                    return ReturnCodes.Success;

                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    ReturnCodes res = ZaltaRex.StartMeasurement(aLengthCounterValue);
                    if (res == ReturnCodes.Success)
                    {
                        m_MeasurementStarted = true;
                    }
                    return res;
                // ValvaRiaSimple3D never sets m_MeasurementStarted.
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "m_MiveZa == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_MiveZa.StartMeasurement3DGS(aLengthCounterValue) != enmRetCodes.Success)
                    {
                        return ReturnCodes.DeviceError;
                    }
                    m_MeasurementStarted = true;
                    return ReturnCodes.Success;

                default:
                    return ReturnCodes.NotSupported;
            }
        }

        /// <summary>
        /// Returns the coordinates for the current distance and logs the sample. Failing backends
        /// other than Ibak3DGS return early, before logging and before the previous-sample fields
        /// change. An Ibak3DGS failure still logs and updates them, then returns NoDevice.
        /// </summary>
        public ReturnCodes Update(ref double aLengthCounterValue, out double aX, out double aY, out double aZ)
        {
            //gibt ausgrechnete Koordinaten zurück, akutalisiert die UI
            if (m_SimulateFromFile)
            {
                // In replay mode the next recorded sample supplies distance and coordinates, and
                // only the previous-sample fields are updated; nothing is logged.
                m_Simulate3DGS.getNextSample(out m_LastTime, out aLengthCounterValue, out aX, out aY, out aZ);
                m_LastX = aX;
                m_LastY = aY;
                m_LastZ = aZ;
                m_LastDist = aLengthCounterValue;
                return ReturnCodes.Success;
            }
            // Only the Ibak3DGS branch assigns this, so every other path reaching the end keeps
            // IBAK_OK and returns Success.
            EIBAK3DGS_ReturnValue rcReturn = IBAK_OK;
            ReturnCodes rc;
            bool ok;
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    rcReturn = m_IBAK3DGS.Update(aLengthCounterValue, out aX, out aY, out aZ);
                    break;
                case ValvaRiaCOMM.Devices.iPEK3D:
                    // The streaming request comes first so the values read next are current; the
                    // ok flags are ignored. The distance given by the caller is replaced by the
                    // device's 3D distance, and a failed request returns InvalidResult after the
                    // values were read.
                    rc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserGetStreamingMode, 0, 0, 0, null);
                    aX = m_ValvaRiaComm.GetValue(Values.fncXDistance, out ok);
                    aY = m_ValvaRiaComm.GetValue(Values.fncYDistance, out ok);
                    aZ = m_ValvaRiaComm.GetValue(Values.fncZDistance, out ok);
                    //Wegwert Distanzwert
                    aLengthCounterValue = m_ValvaRiaComm.GetValue(Values.fncDistance3D, out ok);
                    if (rc != ReturnCodes.Success)
                    {
                        return ReturnCodes.InvalidResult;
                    }
                    break;
                case ValvaRiaCOMM.Devices.RauschLatras:
                    if (m_LatrasDllPtr == IntPtr.Zero)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "Update", "Latras dll not loaded.");
                        aZ = aY = aX = 0.0;
                        return ReturnCodes.NotReady;
                    }
                    // Latras may change the distance through the reference argument.
                    RauschLatrasAPI.GetCoordinates(out aX, out aY, out aZ, ref aLengthCounterValue);  /* AV und TC Werte werden bei Latras  ignoriert */
                    break;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    rc = ZaltaRex.Update(aLengthCounterValue, out aX, out aY, out aZ);
                    if (rc != ReturnCodes.Success)
                    {
                        if (m_dlgLogging != null)
                        {
                            m_dlgLogging.LogMessage("Update;AlnoLorSim returned error: " + rc.ToString());
                        }
                        return ReturnCodes.InvalidResult;
                    }
                    break;
                // ValvaRiaSimple3D reports zero coordinates and leaves the distance as given.
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    aZ = aY = aX = 0.0;
                    break;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "Update", "m_MiveZa == null");
                        aZ = aY = aX = 0.0;
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_MiveZa.Update3DGS(aLengthCounterValue, out aX, out aY, out aZ) != enmRetCodes.Success)
                    {
                        return ReturnCodes.DeviceError;
                    }
                    break;

                default:
                    aZ = aY = aX = 0.0;
                    break;
            }
            // The EnableLogToDebugMonitor setting adds one general log line per sample.
            if (m_Logging)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "Update",
                    " instance " + _m_instance.ToString() + ",  distance: " + aLengthCounterValue.ToString("0.0000") +
                    "  returned: aX: " + aX.ToString("0.000") + ", aY: " + aY.ToString("0.0000") + ", az: " + aZ.ToString("0.0000") +
                     " rel distance: " + (aLengthCounterValue - m_LastDist).ToString("0.0000"));
            }
            string resultStr = "";
            // The sample line is built only when a log file or logging window will receive it.
            if (m_LogFile != null || m_dlgLogging != null)
            {
                double dirX = aX - m_LastX;
                double dirY = aY - m_LastY;
                double dirLength = Math.Sqrt(dirX * dirX + dirY * dirY);
                double angleToLast;
                // Heading of the movement since the previous sample, clockwise from +Y. For
                // example, (0,0) to (1,0) gives 90-0 = 90, to (0,-1) gives 90-(360-90) = -180 and
                // then 180, and to (-1,0) gives 90-180 = -90 and then 270. With no movement
                // dirLength is 0 and the angle comes out as NaN.
                if (dirY >= 0)
                {
                    angleToLast = Math.Acos(dirX / dirLength) * 180 / Math.PI;
                }
                else
                {
                    angleToLast = (360 - Math.Acos(dirX / dirLength) * 180 / Math.PI);
                }
                angleToLast = 90 - angleToLast;
                if (angleToLast < 0)
                {
                    angleToLast += 360;
                }
                // Example: start distance 10, previous 12 and current 13 give 13 in "abs", 3 in
                // "rel" and 1 in "last".
                resultStr =
                    String.Format(";Update; abs; {0:0.000}; {1:0.000}; {2:0.000}; {3:0.000}; ", aLengthCounterValue, aX, aY, aZ) +
                    String.Format(" rel; {0:0.000}; {1:0.000}; {2:0.000}; {3:0.000}; ", aLengthCounterValue - m_StartDist, aX - m_StartX, aY - m_StartY, aZ - m_StartZ) +
                    String.Format(" last; {0:0.000}; {1:0.000}; {2:0.000}; {3:0.000}; ", aLengthCounterValue - m_LastDist, dirX, dirY, aZ - m_LastZ) +
                    String.Format(" ang; {0:0.00}", angleToLast);
            }
            if (m_LogFile != null)
            {
                // The elapsed time since the previous sample is in ms of ValvaRiaCOMM.msTimer. "| 0"
                // leaves an int unchanged.
                m_LogFile.WriteLine(string.Format("{0} ", ValvaRiaCOMM.msTimer - m_LastTime | 0) + resultStr);
                m_LogCnt++;
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(resultStr);
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.SetCurrentPosition(aX, aY, aZ, aLengthCounterValue);
            }
            // The previous-sample fields are updated only after the line is built, so the deltas
            // above refer to the earlier sample.
            m_LastX = aX;
            m_LastY = aY;
            m_LastZ = aZ;
            m_LastDist = aLengthCounterValue;
            m_LastTime = ValvaRiaCOMM.msTimer;
            if (rcReturn == IBAK_OK)
            {
                return ReturnCodes.Success;
            }
            else
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "Update", "returned error: " + rcReturn.ToString());
                if (m_dlgLogging != null)
                {
                    m_dlgLogging.LogMessage("Update;returned error: " + rcReturn.ToString());
                }

                return ReturnCodes.NoDevice;
            }
        }

        public ReturnCodes StopMeasurement()
        {
            // The flag is cleared first, so it is false even in replay mode or when the device
            // fails to stop.
            m_MeasurementStarted = false;
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "StopMeasurement", "");
            // Replay mode returns without logging or touching a device.
            if (m_SimulateFromFile)
            {
                return ReturnCodes.Success;
            }
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine("StopMeasurement;" + DateTime.Now.ToString());
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage("StopMeasurement;" + DateTime.Now.ToString());
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.StopMeasurement();
            }
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.Ibak3DGS:
                    EIBAK3DGS_ReturnValue rc = m_IBAK3DGS.StopMeasurement();
                    if (rc == IBAK_OK)
                    {
                        return ReturnCodes.Success;
                    }
                    else
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "StopMeasurement", "returned error: " + rc.ToString());
                        return ReturnCodes.NoDevice;
                    }
                case ValvaRiaCOMM.Devices.iPEK3D:
                    // iPEK3D returns the stop command's result as is.
                    return m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserStopStreamingMode, 0, 0, 0, null);
                case ValvaRiaCOMM.Devices.RauschLatras:
                    RauschLatrasAPI.StopMeasure();
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    return ZaltaRex.StopMeasurement();
                case ValvaRiaCOMM.Devices.ValvaRiaSimple3D:
                    return ReturnCodes.Success;
                case ValvaRiaCOMM.Devices.MiveZa3D:
                    if (m_MiveZa == null)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Testing, CLASS_TYPE, CLASS_NAME, "StartMeasurement", "m_MiveZa == null");
                        return ReturnCodes.WrongParameter;
                    }
                    if (m_MiveZa.StopMeasurement3DGS() != enmRetCodes.Success)
                    {
                        return ReturnCodes.DeviceError;
                    }
                    return ReturnCodes.Success;


                default:
                    return ReturnCodes.NotSupported;
            }
        }

        #endregion
        #region sensor orientation
        /// <summary>
        /// Reports Success for iPEK3D only when ValvaRiaComm supports the orientation function. For
        /// AlnoLorSim it reports Success only when the configured device is AlnoLorSim or iPEK3D,
        /// so ZaltaRex standing in for other hardware gives NotSupported.
        /// </summary>
        public ReturnCodes SensorOrientationAvailable()
        {
            ReturnCodes rc;
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.iPEK3D:
                    if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserGetSensorOrientation) != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "SensorOrientationAvailable", 
                            "sensor orientation for iPEK3D is not supported");
                        rc = ReturnCodes.NotSupported;
                    }
                    else
                    {
                        rc = ReturnCodes.Success;
                    }
                    break;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    if (m_3DDeviceForApp != ValvaRiaCOMM.Devices.AlnoLorSim && m_3DDeviceForApp != ValvaRiaCOMM.Devices.iPEK3D)
                    {
                        rc = ReturnCodes.NotSupported;
                    }
                    else
                    {
                        rc = ReturnCodes.Success;
                    }
                    break;
                default:
                    rc = ReturnCodes.NotSupported;
                    break;
            }
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SensorOrientationAvailable", 
                string.Format("available: {0}", rc == ReturnCodes.Success) );
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.LogMessage("Sensor orientation available : " + (rc == ReturnCodes.Success ? "Yes" : "No"));
            }
            return rc;
        }
        /// <summary>
        /// Gives the sensor angles in two output values. Every failing iPEK3D path and every other
        /// device set them to zero; ZaltaRex sets them itself. The result starts as NotSupported,
        /// which is also returned when iPEK3D lacks the function.
        /// </summary>
        public ReturnCodes GetSensorOrientation( out double angleXY, out double angleZ)
        {
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "GetSensorOrientation","");
            ReturnCodes rc = ReturnCodes.NotSupported;
            string msg;
            switch (m_3DDevice)
            {
                case ValvaRiaCOMM.Devices.iPEK3D:
                    if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserGetSensorOrientation) != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "GetSensorOrientation", "sensor orientation for iPEK3D is not supported");
                        angleZ = angleXY = 0;
                        break;
                    }
                    if (m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserGetSensorOrientation, 0, 0, 0, null) != ReturnCodes.Success)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "GetSensorOrientation", "Can't get sensor orientation from iPEK3D");
                        angleZ = angleXY = 0;
                        rc = ReturnCodes.DeviceError;
                        break;
                    }
                    // The ok flags are ignored, so a successful request counts as success whatever
                    // the reads report.
                    bool ok;
                    angleXY = m_ValvaRiaComm.GetValue(Values.fncXYSensorOrientation, out ok);
                    angleZ = m_ValvaRiaComm.GetValue(Values.fncZSensorOrientation, out ok);
                    rc = ReturnCodes.Success;
                    break;
                case ValvaRiaCOMM.Devices.AlnoLorSim:
                    rc = ZaltaRex.GetSensorOrientation(out angleXY, out angleZ);
                    break;
                default:
                    angleZ = angleXY = 0;
                    break;
            }
            // Successful reads go to the log file and dialogs only; failures are also written to
            // the general log.
            msg = rc != ReturnCodes.Success ? 
                string.Format("GetSensorOrientation; failed: {0}", rc) : 
                string.Format("GetSensorOrientation;{0:0.000};{1:0.000}", angleXY, angleZ);
            if (rc != ReturnCodes.Success)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "GetSensorOrientation", msg);
            }
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine(msg) ;
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(msg);
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.LogMessage(msg);
            }
            return rc;
        }
        /// <summary>
        /// The message goes unchanged to every open sink, with no prefix or timestamp.
        /// </summary>
        public void LogStatusMessage(string msg)
        {
            if (m_LogFile != null)
            {
                m_LogFile.WriteLine(msg);
            }
            if (m_dlgLogging != null)
            {
                m_dlgLogging.LogMessage(msg);
            }
            if (m_dlg3DStatus != null)
            {
                m_dlg3DStatus.LogMessage(msg);
            }
        }

        #endregion

        #region helpers
        /// <summary>
        /// find dll path and log it
        /// </summary>
        /// <returns></returns>
        private string FindLatrasDll()
        {
            // Requires both the DLLPath and ManualPort string values under the registry key. A
            // missing key, a missing value or one of another type returns null. ManualPort is only
            // logged.
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Latras dll path in registry: HKEY_CURRENT_USER\\Software\\PipeCommander\\LATRAS.DLLPath");
            Microsoft.Win32.RegistryKey latrasKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\PipeCommander\LATRAS", false);
            if (latrasKey == null)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Registry key not found: HKEY_CURRENT_USER\\Software\\PipeCommander\\LATRAS");
                return null;
            }
            if (!(latrasKey.GetValue("DLLPath") is string dllPath))
            {
                //uses latras autocalibration software pipeCommander
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Registry value not found: HKEY_CURRENT_USER\\Software\\PipeCommander\\LATRAS.DLLPath");
                latrasKey.Close();
                return null;
            }
            // extract LATRAS autocalibration port
            if (!(latrasKey.GetValue("ManualPort") is string latrasPort))
            {
                //uses latras autocalibration software pipeCommander
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Registry value not found: HKEY_CURRENT_USER\\Software\\PipeCommander\\LATRAS.ManualPort");
                latrasKey.Close();
                return null;
            }
            latrasKey.Close();


            // Only the folder of DLLPath is used, so for C:\Tools\Other.dll the result is
            // C:\Tools\Latras_VB.dll, which must exist on disk.
            dllPath = Path.GetDirectoryName(dllPath);
            dllPath = Path.Combine(dllPath, "Latras_VB.dll");
            if (!File.Exists(dllPath))
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "File does not exist: " + dllPath);
                return null;
            }
            else
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Latras dll found: " + dllPath);
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "FindLatrasDll", "Using " + latrasPort);
                return dllPath;
            }
        }
        /// <summary>
        /// Reads four calibration values from another registry key as strings, replacing any
        /// missing one with an empty string. It writes them to the general log and, when a log file
        /// is open, as a RegistryCalibration line.
        /// </summary>
        private void LogLatrasRegistry()
        {
            Microsoft.Win32.RegistryKey latrasKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Rausch GmbH\LATRAS");
            if (latrasKey == null)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry", "Registry key not found: HKEY_CURRENT_USER\\Software\\Rausch GmbH\\LATRAS");
                return;
            }
            string offtsetYaw = latrasKey.GetValue("OFFSET_YAW") as string;
            if (offtsetYaw == null)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry", "Registry value not found: HKEY_CURRENT_USER\\Software\\Rausch GmbH\\LATRAS.OFFSET_YAW");
                offtsetYaw = "";
            }
            string offtsetPitch = latrasKey.GetValue("OFFSET_PITCH") as string;
            if (offtsetPitch == null)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry", "Registry value not found: HKEY_CURRENT_USER\\Software\\Rausch GmbH\\LATRAS.OFFSET_PITCH");
                offtsetPitch = "";
            }
            string startYaw = latrasKey.GetValue("START_YAW") as string;
            if (startYaw == null)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry", "Registry value not found: HKEY_CURRENT_USER\\Software\\Rausch GmbH\\LATRAS.START_YAW");
                startYaw = "";
            }
            string startPitch = latrasKey.GetValue("START_PITCH") as string;
            if (startPitch == null)
            {
                clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry", "Registry value not found: HKEY_CURRENT_USER\\Software\\Rausch GmbH\\LATRAS.START_PITCH");
                startPitch = "";
            }
            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "LogLatrasRegistry",
                "Offsets: Yaw=" + offtsetYaw + ", Pitch=" + offtsetPitch + ", Start: Yaw=" + startYaw + ", Pitch=" + startPitch);
            if (m_LogFile != null)
            {
                string logLine =
                    "RegistryCalibration;" +
                    offtsetYaw + ";" + offtsetPitch + ";" +
                    startYaw + ";" + startPitch;
                m_LogFile.WriteLine(logLine);
            }

        }

        /// <summary>
        /// Timer handler that feeds the status dialog with sensor angles. It does so only while the
        /// dialog exists and has asked for them, and only for iPEK3D and AlnoLorSim. InitHelper
        /// also calls it once directly with a null event argument.
        /// </summary>
        private void BackgroundTimer_Tick(object sender, EventArgs e)
        {
            if (m_dlg3DStatus != null && m_NeedSensorOrientation)
            {
                double angleXY, angleZ;
                switch (m_3DDevice)
                {
                    case ValvaRiaCOMM.Devices.iPEK3D:
                        if (m_ValvaRiaComm == null)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "BackgroundTimer_Tick", 
                                "m_ValvaRiaComm == null");
                            return;
                        }
                        if (m_ValvaRiaComm.CheckFunction(Functions.fncLaserGetSensorOrientation) != ReturnCodes.Success)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Warning, CLASS_TYPE, CLASS_NAME, "BackgroundTimer_Tick", 
                                "sensor orientation for iPEK3D is not supported");
                            return;
                        }
                        if (m_Logging)
                        {
                            clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "BackgroundTimer_Tick",
                                "reading sensor orientation from ValvaRiaCOMM");
                        }
                        // The angles are read and passed to the dialog even when the orientation
                        // request fails; the failure is only logged.
                        ReturnCodes rc = m_ValvaRiaComm.ExecuteFunction(Functions.fncLaserGetSensorOrientation, 0, 0, 0, null);
                        bool ok;
                        angleXY = m_ValvaRiaComm.GetValue(Values.fncXYSensorOrientation, out ok);
                        angleZ = m_ValvaRiaComm.GetValue(Values.fncZSensorOrientation, out ok);
                        if (rc != ReturnCodes.Success)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "BackgroundTimer_Tick",
                                "Can't get sensor orientation from iPEK3D");
                        }
                        break;
                    // As for iPEK3D, the angles from ZaltaRex go to the dialog even when the call
                    // reports an error.
                    case ValvaRiaCOMM.Devices.AlnoLorSim:
                        if (ZaltaRex.GetSensorOrientation(out angleXY, out angleZ) != ReturnCodes.Success)
                        {
                            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Error, CLASS_TYPE, CLASS_NAME, "BackgroundTimer_Tick",
                                "Can't get sensor orientation from ZaltaRex");
                        }
                        break;
                    // Other devices have no orientation source, so the dialog is not updated.
                    default:
                        return;
                }
                m_dlg3DStatus.SetCurrentAnglesFromSensor(angleXY, angleZ);
            }
        }

        #endregion
    }
}
