/*
 * Hosts a form that searches system devices through an EnumerateDevices instance and writes its
 * log messages into the txtLog text box. Load creates the log wrapper and the enumerator and wires
 * the Log event, so every button handler depends on Load having run first. The VTG2 tab runs a
 * fixed series of searches by hardware-id pair and name, shows each count in a label, and combines
 * the counts into one verdict shown on a green or pink background. It then logs the values found
 * under a registry key of the current user. The other tabs run a free search with the user's
 * filters, copy the log, or open the application and config folders.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using Microsoft.Win32;

namespace DeviceEnumerator
{
    public partial class frmEnumerateDevices : Form
    {
        #region constants
        /// <summary>
        /// Passed to every clsLogging.WriteForcedMsg call as message type, class type and class
        /// name.
        /// </summary>
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Log;
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.Main;
        private const string CLASS_NAME = "EnumerateDevices";
        #endregion


        const int INVALID_HANDLE_VALUE = -1;

        #region member variables
        private clsTxtMessageLog m_TxtLog;
        /// <summary>
        /// Created in Load, and its Log event feeds txtLog; every search in this form goes through
        /// its enumerateDevices, whose return value is used as a match count.
        /// </summary>
        private EnumerateDevices ed;
        /// <summary>
        /// Set only by Ed_NewPropertyString when a deviceName property arrives.
        /// </summary>
        private string m_deviceName;


        #endregion


        public frmEnumerateDevices()
        {
            InitializeComponent();
        }

        private void frmEnumerateDevices_Load(object sender, EventArgs e)
        {
            // The log wrapper must exist before the Log event is wired, because Ed_Log writes
            // through it.
            m_TxtLog = new clsTxtMessageLog(txtLog);
            ed = new EnumerateDevices();
            ed.Log += Ed_Log;

        }
        private void btnEnumerateDevices_Click(object sender, EventArgs e)
        {
            // Each run starts with an empty log; an unchecked filter checkbox passes null instead
            // of the box text, and no name filter is given.
            m_TxtLog.ClearProtocol();
            ed.enumerateDevices(chkVerboseLog.Checked, chkOnlyDevicesWithProblems.Checked, chkFilterHardwareId1.Checked ? txtHardwareId1.Text : null, chkFilterHardwareId2.Checked ? txtHardwareId2.Text : null,
                null);
        }

        private void btnSearchVTG2_Click(object sender, EventArgs e)
        {


            // vcpDriverFound is true when the Comm Link name matches at all; drfucDriverFound is
            // true when any such match appears in the issues-only search.
            bool vcpDriverFound, drfucDriverFound;
            UInt32 cnt;

            #region init
            // Each device count sums its plain search and its COM port search, e.g. 2 + 1 = 3; the
            // issues counters sum the two issues-only searches.
            UInt32 cvtgCount = 0;
            UInt32 cvtgCountIssues = 0;
            UInt32 vtgCount = 0;
            UInt32 vtgCountIssues = 0;
            m_TxtLog.ClearProtocol();

            // Update repaints the cleared form at once, because the searches below run on the UI
            // thread and no other painting happens until the handler returns.
            this.Update();

            #endregion

            #region enumerate driver names

            #region VTG Comm Link

            m_TxtLog.WriteMessage("Searching for \"VCP-VTG-Communication Link\" ");
            uint cntVTGCommLink = ed.enumerateDevices(false, false, null, null, "VCP-VTG-Communication Link");
            // In the found column zero shows as "not found", while the issues column always shows
            // the number, zero included.
            lblVTGCommLink.Text = cntVTGCommLink == 0 ? "not found" : cntVTGCommLink.ToString();
            vcpDriverFound = cntVTGCommLink > 0;

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"VCP-VTG-Communication Link\" with issues");
            cntVTGCommLink = ed.enumerateDevices(false, true, null, null, "VCP-VTG-Communication Link");
            lblVTGCommLinkIssues.Text = cntVTGCommLink.ToString();
            drfucDriverFound = cntVTGCommLink > 0;
            this.Update();
            #endregion

            #region CVTG-2 device
            //PID_6015
            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"CVTG-2\" ");
            // Arguments follow btnEnumerateDevices_Click: verbose log, only devices with problems,
            // two hardware-id filters, then a name.
            cnt = ed.enumerateDevices(false, false, "VID_0403", "PID_6015", null);
            lblCVTG2.Text = cnt == 0 ? "not found" : cnt.ToString();
            cvtgCount += cnt;

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"CVTG-2\" with issues ");
            cnt = ed.enumerateDevices(false, true, "VID_0403", "PID_6015", null);
            lblCVTG2Issues.Text = cnt.ToString();
            cvtgCountIssues += cnt;
            this.Update();
            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"CVTG-2\" COM Ports");
            // The same hardware ids narrowed by the name "USB Serial Port" count the serial port
            // entries, which are also added to cvtgCount.
            cnt = ed.enumerateDevices(false, false, "VID_0403", "PID_6015", "USB Serial Port");
            lblCVTG2ComPort.Text = cnt == 0 ? "not found" : cnt.ToString();
            cvtgCount += cnt;

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"CVTG-2\" COM Ports with issues");
            cnt = ed.enumerateDevices(false, true, "VID_0403", "PID_6015", "USB Serial Port");
            lblCVTG2ComPortIssues.Text = cnt.ToString();
            cvtgCountIssues += cnt;

            this.Update();
            #endregion

            #region VTG3056-COL1 device

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"VTG3056COL-1\" ");
            // Same four-search pattern as CVTG-2, with the other product id.
            cnt = ed.enumerateDevices(false, false, "VID_0403", "PID_9FC0", null);
            lblVTG3056COL1.Text = cnt == 0 ? "not found" : cnt.ToString();
            vtgCount += cnt;

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"VTG3056COL-1\" with issues");
            cnt = ed.enumerateDevices(false, true, "VID_0403", "PID_9FC0", null);
            lblVTG3056COL1Issues.Text = cnt.ToString();
            vtgCountIssues += cnt;
            this.Update();
            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"VTG3056COL-1\" COM Ports");
            cnt = ed.enumerateDevices(false, false, "VID_0403", "PID_9FC0", "USB Serial Port");
            lblVTG3056COL1ComPort.Text = cnt == 0 ? "not found" : cnt.ToString();
            vtgCount += cnt;

            m_TxtLog.WriteMessage("");
            m_TxtLog.WriteMessage("Searching for \"VTG3056COL-1\" COM Ports with issues");
            cnt = ed.enumerateDevices(false, true, "VID_0403", "PID_9FC0", "USB Serial Port");
            lblVTG3056COL1ComPortIssues.Text = cnt.ToString();
            vtgCountIssues += cnt;

            this.Update();

            #endregion

            #endregion

            #region analyse results

            string result = "";
            bool VTGorCVTG2ok = false;

            // Base verdict from the Comm Link searches; the device blocks below can overwrite it,
            // but only when no Comm Link entry reported issues.
            if (!vcpDriverFound)
                result = "no VTG2 device found";
            else if (drfucDriverFound)
                result = "VTG2 device found, but no driver installed";

            // Trace: a plain search of 2 and a COM port search of 1 give cvtgCount 3; 0 issues
            // turns the result green, 2 issues names the missing serial driver, and a total of 1
            // means VCP is off. Any other total keeps the earlier text.
            if (cvtgCount > 0 && !drfucDriverFound)
            {
                VTGorCVTG2ok = false;
                if (cvtgCount == 1)
                {
                    result = "CVTG-2 found, but VCP not enabled ";
                }
                else if (cvtgCount == 3 && cvtgCountIssues == 2)
                {
                    result = "CVTG-2 found, but driver for serial port not installed ";
                }
                else if (cvtgCount == 3 && cvtgCountIssues == 0)
                {
                    VTGorCVTG2ok = true;
                    result = "CVTG-2 found and all drivers are installed ";
                }
            }
            // Runs after the CVTG-2 block, so when both devices are present this block's text and
            // ok flag replace the earlier ones, and a VTG3056COL-1 total other than 3 resets ok to
            // false.
            if (vtgCount > 0 && !drfucDriverFound)
            {
                VTGorCVTG2ok = false;
                if (vtgCount == 1)
                {
                    result = "VTG3056COL-1 found, but VCP not enabled ";
                }
                else if (vtgCount == 3 && vtgCountIssues == 2)
                {
                    result = "VTG3056COL-1 found, but driver for serial port not installed ";
                }
                else if (vtgCount == 3 && vtgCountIssues == 0)
                {
                    VTGorCVTG2ok = true;
                    result = "VTG3056COL-1 found and all drivers are installed ";
                }
            }

            // Reached when the Comm Link was found without issues and neither device block matched
            // a case, e.g. cvtgCount 2 and vtgCount 0.
            if (result.Length == 0)
                result = "unknown situation detected";

            // Only the two "all drivers are installed" cases give green; every other verdict is
            // pink.
            lblResult.BackColor = VTGorCVTG2ok ? Color.LightGreen : Color.LightPink;
            lblResult.Text = result;
            #endregion

            #region check VTG2 communication link registry keys
            // The registry findings go through clsLogging, not txtLog, and do not change the
            // verdict.
            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "checking VTG2 registry keys");
            string key = @"Software\PS hard- & software GmbH\VTG communication link";
            string totalLengthValueName = "total length value";
            string inclinationValueName = "inclination value";
            string headRotationValueName = "head rotation value";
            string headPanningValueName = "head panning value";

            object o;
            // OpenSubKey opens the key read-only and returns null when it is missing under
            // HKEY_CURRENT_USER.
            var regKey = Registry.CurrentUser.OpenSubKey(key);
            if (regKey != null)
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "key found: HKEY_CURRENT_USER\\" + key);
                // GetValue returns null for a missing value, which is logged as "not found"; a
                // present value is logged with ToString whatever its registry type.
                o = regKey.GetValue(totalLengthValueName);
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "value  \"" + totalLengthValueName + "\": " + (o == null ? "not found" : o.ToString()));

                o = regKey.GetValue(inclinationValueName);
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "value  \"" + inclinationValueName + "\": " + (o == null ? "not found" : o.ToString()));

                o = regKey.GetValue(headRotationValueName);
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "value  \"" + headRotationValueName + "\": " + (o == null ? "not found" : o.ToString()));

                o= regKey.GetValue(headPanningValueName);
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "value  \"" + headPanningValueName + "\": " + (o == null ? "not found" : o.ToString()));

                // Releases the key handle opened above.
                regKey.Close();
            }
            else
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnSearchVTG2_Click", "key not found: HKEY_CURRENT_USER\\" + key);
            #endregion
        }

        #region text protocol: copy
        private void btnCopyLog_Click(object sender, EventArgs e)
        {
            // Copying goes through the log wrapper rather than through txtLog directly.
            if (txtLog.Text != null)
                m_TxtLog.CopyToClipboard();
        }
        #endregion


        private void btnOpenConfigFolder_Click(object sender, EventArgs e)
        {
            // Delegates entirely to clsCore; nothing from the form is passed.
            clsCore.OpenRunningAppConfigFolder();
        }

        private void btnOpenAppFolder_Click(object sender, EventArgs e)
        {
            clsCore.OpenRunningAppFolder();
        }
        private void Ed_NewPropertyString(EnumerateDevices.enmDeviceProperies property, string sproperty)
        {
            // Only the deviceName property is kept; every other property is ignored.
            switch (property)
            {
                case EnumerateDevices.enmDeviceProperies.deviceName:
                    m_deviceName = sproperty;
                    break;
                default:
                    return;
            }
        }
        private void Ed_Log(string message)
        {
            // Forwards each message from the enumerator into txtLog, so log lines appear in the
            // order the searches run.
            m_TxtLog.WriteMessage(message);
        }

    }
}
