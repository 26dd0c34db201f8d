/*
 * Connects the viewer form to a message-queue peer on localhost. It pumps the queue from a 55 ms
 * Windows Forms timer and holds back outgoing messages until a heartbeat arrives. After that, it
 * dispatches incoming semicolon-separated commands to the parent form. Before the heartbeat only
 * the latest outgoing message is kept, and it is replayed when the heartbeat comes. Incoming text
 * flows Subscribe_Handler → SplitMessage → MsgFromValvaRia, which switches on the upper-cased
 * command and replies with names such as INITIALIZED, LOADED or SCAN_FINISHED. The loaded file's
 * folder also serves as the photo folder; Photo*.bmp files there are deleted on each load and on
 * close.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Drawing.Imaging;


namespace TORLATIX.PanoramoViewerApp
{
    class clsMQInterface
    {
        #region Constant variables
        /// <summary>
        /// Identifiers attached to every log line this class writes.
        /// </summary>
        private const string CLASS_NAME = "clsMQInterface";
        private const TORLATIX.Core.clsCore.enmClassTypes CLASS_TYPE = Core.clsCore.enmClassTypes.CLS_MQ;

        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_INFO = Core.clsLogging.enmMsgTypes.Info;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_WARN = Core.clsLogging.enmMsgTypes.Warn;
        private const TORLATIX.Core.clsLogging.enmMsgTypes MSG_ERR = Core.clsLogging.enmMsgTypes.Err;
        #endregion

        #region variables
        /// <summary>
        /// Every command handled below is carried out through this form.
        /// </summary>
        private TORLATIXIbakPanoramoViewer m_ParentForm;

        private TORLATIX.ValvaRia.MQ.WCMQ m_wcmq = null;
        /// <summary>
        /// A Windows Forms timer, so its ticks run on the UI thread.
        /// </summary>
        private Timer MQTimer;
        #endregion

        #region variables Heart beat
        private bool m_heartBeatFound = false;
        /// <summary>
        /// There is a single pending slot: a second send before the heartbeat overwrites the first.
        /// </summary>
        private bool m_heartBeatMsgPending = false;
        private string m_heartBeat_Msg;
        private string m_heartBeat_Parms;
        #endregion

        #region private project variables
        /// <summary>
        /// Empty until a project loads successfully; GetPhoto builds its file names under this
        /// folder.
        /// </summary>
        private string m_IPFPath = "";
        private string m_PhotoPath = "";
        private string m_Language = "";
        private bool m_LogVXMessages = true;
        #endregion

        #region constructor
        public clsMQInterface(int mqPort, TORLATIXIbakPanoramoViewer parentForm)
        {
            // Message logging is on only when the private log setting is greater than zero.
            m_LogVXMessages = TORLATIX.Core.clsLogging.GetPrivateLogSetting("TORLATIX.PanoramoViewerApp", "Messages") > 0;
            m_ParentForm = parentForm;

            // ProjectIDReceiptAction is handed over as a callback; subscriptions are made there
            // rather than here.
            m_wcmq = new TORLATIX.ValvaRia.MQ.WCMQ(new Action(ProjectIDReceiptAction), mqPort, "localhost");

            MQTimer = new Timer();
            MQTimer.Interval = 55;
            MQTimer.Tick += new EventHandler(MQTimer_Tick);
            MQTimer.Enabled = true;
        }

        public void SendMsgToValvaRia(string msg, string parms)
        {
            // messages can't be sent before the heartbeat arrives

            if (!m_heartBeatFound)
            {
                // Example: sending "A" and then "B" before the heartbeat keeps only "B", which is
                // sent once the heartbeat arrives.
                m_heartBeatMsgPending = true;
                m_heartBeat_Msg = msg;
                m_heartBeat_Parms = parms;
                return;
            }

            if (m_wcmq == null) return;

            // The message name leads the payload, so ("LOADED", "") becomes "LOADED;".
            string sParams = JoinMessage(msg, parms);
            if (m_LogVXMessages)
                TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "SendMsgToValvaRia", "msg=" + msg + " , params=" + sParams);

            // All outgoing traffic goes to the "ScanEx" channel.
            m_wcmq.SendRequest("ScanEx", msg, sParams, null);
        }

        public void OnClose()
        {
            // CLOSED passes through the heartbeat gate, so before a heartbeat it is only parked,
            // not sent.
            SendMsgToValvaRia("CLOSED", string.Empty);
            DeleteTempPhotos();
        }


        #endregion



        #region ValvaRia messages
        private void ProjectIDReceiptAction()
        {
            // The heartbeat handler is installed before subscribing, so the first incoming
            // messages reach it.
            m_wcmq.SetSubscribe_Handler(Subscribe_HeartBeat_Handler);
            m_wcmq.Subscribe("ScanEx");
            m_wcmq.SubscribeHeartBeat(true);
        }

        private void Subscribe_HeartBeat_Handler(string[] pathParts, TORLATIX.ValvaRia.MQ.MQMessage mqMessage)
        {
            // wait until a heartbeat message arrives
            if (mqMessage.frames[0].ToString() != TORLATIX.ValvaRia.MQ.WCMQ.HeartBeat)
            {
                // Every non-heartbeat message that arrives before the heartbeat is dropped.
                return;
            }

            // The flag must be set before the replay below; otherwise SendMsgToValvaRia would park
            // the message again.
            m_heartBeatFound = true;
            m_wcmq.SubscribeHeartBeat(false);

            if (m_heartBeatMsgPending)
            {
                this.SendMsgToValvaRia(m_heartBeat_Msg, m_heartBeat_Parms);
                m_heartBeatMsgPending = false;
            }

            // From now on, incoming messages go to the command dispatcher.
            m_wcmq.SetSubscribe_Handler(Subscribe_Handler);
        }

        private void Subscribe_Handler(string[] pathParts, TORLATIX.ValvaRia.MQ.MQMessage mqMessage)
        {
            // The command text is read from the second frame.
            string sMsg = mqMessage.frames[1].ToString();
            string[] sMsgs = SplitMessage(sMsg);

            // Split always yields at least one element. Example: "SetPosition;127.89" gives type
            // "SetPosition" and parameters ["127.89"].
            string sMsgType = sMsgs[0];
            string[] sParms = new string[0];
            if (sMsgs.Length > 1)
            {
                sParms = new string[sMsgs.Length - 1];
                Array.Copy(sMsgs, 1, sParms, 0, sMsgs.Length - 1);
            }

            MsgFromValvaRia(sMsgType, sParms);
        }

        private string[] SplitMessage(string m)
        {
            // There is no escaping: a ';' inside a value turns it into two parameters.
            return m.Split(new char[] { ';' });
        }

        private string JoinMessage(params string[] args)
        {
            return string.Join(";", args);
        }

        private void GetScanExParam(string sParam)
        {
            // The upper-cased name is used both to look up the request and as the reply's message
            // name; "photo1" is answered as "PHOTO1".
            var parm = sParam.ToUpper();
            string sRes = null;

            switch (parm)
            {
                case "VERSION":
                    sRes = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    break;

                case "PHOTO_1_2":
                    // GetPhoto(2) always returns "NOTHING", so the reply is "<path or
                    // NOTHING>;NOTHING".
                    sRes = JoinMessage(GetPhoto(1), GetPhoto(2));
                    break;

                case "PHOTO1":
                    sRes = GetPhoto(1);
                    break;

                case "PHOTO2":
                    sRes = GetPhoto(2);
                    break;

                case "DISTANCEM":
                    sRes = m_ParentForm.GetDistanceM().ToString();
                    break;

                default:
                    if (m_LogVXMessages)
                        TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "GetScanExParam", "unknown parameter: " + sParam);
                    break;

            }

            // Unknown names are only logged; no reply is sent.
            if (sRes != null) SendMsgToValvaRia(parm, sRes);
        }



        private bool MsgFromValvaRia(string msg, string[] parms)
        {


            // Commands match regardless of case.
            string m = msg.ToUpper();

            if (m_LogVXMessages)
                TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "MsgFromValvaRia", "msg=" + m + " , params=" + string.Join(";", parms));

            switch (m)
            {
                case "INIT":
                    // The language comes from the second parameter. Example: "INIT;x;deu_de" gives
                    // "DEU_DE", whose prefix "DEU" maps to "GER". Codes not listed fall back to
                    // "ENG".
                    m_Language = GetParam(parms, 1, "ENG").ToUpper();

                    var sParts = m_Language.Split(new char[] { '_' });

                    string ibakLanguage = "ENG";
                    switch (sParts[0])
                    {
                        case "DEU":
                            ibakLanguage = "GER";
                            break;
                        case "FRA":
                            ibakLanguage = "FRA";
                            break;
                        case "ITA":
                            ibakLanguage = "ITA";
                            break;
                        case "SPA":
                            ibakLanguage = "ESN";
                            break;
                        case "NLD":
                            ibakLanguage = "NLD";
                            break;
                        case "DAN":
                            ibakLanguage = "DAN";
                            break;
                        case "HRV":
                            ibakLanguage = "HRV";
                            break;
                        case "POL":
                            ibakLanguage = "PLK";
                            break;

                    }

                    TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_INFO, CLASS_TYPE, CLASS_NAME, "MsgFromValvaRia", "App language: " + sParts[0] + ". Ibak language: " + ibakLanguage);

                    if (ibakLanguage.Length > 0) m_ParentForm.SetLanguage(ibakLanguage);
                    m_ParentForm.InsertMenu();

                    SendMsgToValvaRia("INITIALIZED", "DONE");
                    break;

                case "LOADPROJECT":

                    // Photos from the previous project are removed before the new one loads.
                    if (Directory.Exists(m_PhotoPath))
                    {
                        // cleanup temporary photos
                        DeleteTempPhotos();
                    }

                    // Parameter layout is 0 file path, 2 manhole, 3 unit, 4 type. A type
                    // containing "NOD" marks a node project; anything else, including a missing
                    // value, marks a section project.
                    var sFilePath = GetParam(parms, 0, "");
                    var sMeasUnit = GetParam(parms, 3, "m");
                    var sManhole = GetParam(parms, 2, "");
                    CommonData.IsSection = !GetParam(parms, 4, "SEC").Contains("NOD");
                    // Only an exact "m" selects meters; any other value, including "M", selects
                    // feet.
                    CommonData.ProjectUnit = sMeasUnit == "m" ? Core.clsUC.enmMeasureUnit.Meter : Core.clsUC.enmMeasureUnit.Feet;
                    m_ParentForm.SetDistanceUnit(CommonData.ProjectUnit);

                    if(!m_ParentForm.LoadIPFFile(sFilePath, out var loadSuspended))
                    {
                        if(loadSuspended)
                        {
                            // A suspended load returns quietly, with no reply and no message box.
                            return false;
                        }

                        // Clearing both paths leaves later photo and cleanup calls without a
                        // folder.
                        m_IPFPath = "";
                        m_PhotoPath = "";
                        this.SendMsgToValvaRia("NOTLOADED", "ipf file not found");
                        MessageBox.Show(m_ParentForm,"Can't load ipf file", Core.clsCore.RunningAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    m_IPFPath = Path.GetDirectoryName(sFilePath);
                    // Temporary photos are written and cleaned up in the project file's folder.
                    m_PhotoPath = m_IPFPath;

                    this.SendMsgToValvaRia("LOADED", "");
                    break;


                case "OBSERVATIONISOPEN":
                    m_ParentForm.ObservationIsOpen();
                    break;

                case "OBSERVATIONISCLOSED":
                    m_ParentForm.ObservationIsClosed();
                    break;


                case "CLOSE":

                    m_ParentForm.CloseApp();
                    break;


                case "RUN_SCAN":
                    // param[0] distance in meters
                    double.TryParse(GetParam(parms, 0, "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out var iDistance);
                    if (iDistance == 0)
                    {
                        SendMsgToValvaRia("SCAN_ERROR", "DELTA_DISTANCE_ERROR");
                        break;
                    }

                    // The scan runs as a separate task, so this method returns true before the
                    // scan finishes; SCAN_FINISHED or SCAN_ERROR is sent later from that task.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            var sResult = m_ParentForm.ProcessScan(iDistance);
                            this.SendMsgToValvaRia("SCAN_FINISHED", sResult);
                        }
                        catch (Exception ex)
                        {
                            TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "MsgFromValvaRia", "scan failed: " + ex.Message);
                            this.SendMsgToValvaRia("SCAN_ERROR", ex.Message);
                        }
                    });
                    break;

                case "SETPOSITION":
                    // parameter length is 1
                    // eg: SetPosition;127.89
                    var sDistanceString = GetParam(parms, 0, "0");
                    double position = Core.NumLib.ToDbl(sDistanceString);

                    // Positions arrive in the project unit and are converted to meters: 127.89 ft
                    // × 0.3048 ≈ 38.98 m.
                    if (CommonData.ProjectUnit == TORLATIX.Core.clsUC.enmMeasureUnit.Feet)
                        position *= 0.3048;

                    m_ParentForm.SetDistanceM(position);
                    break;


                case "GET_PARAM":
                    // parameter length is 1 or higher
                    // First parameter - {VERSION; PHOTO_1_2; PHOTO1; PHOTO2; DISTANCEM}
                    if (parms.Length == 0) break;
                    GetScanExParam(parms[0]);
                    break;



                default:
                    if (m_LogVXMessages)
                        TORLATIX.Core.clsLogging.WriteForcedMsg(MSG_ERR, CLASS_TYPE, CLASS_NAME, "MsgFromValvaRia", "unknown message: " + m + " , params: " + JoinMessage(parms));
                    break;
            }

            // Every command not returned above, unknown ones included, reports true.
            return true;
        }

        private string GetPhoto(int iPicNum)
        {

            // Photo
            string sFile = Path.Combine(m_IPFPath, "Photo" + iPicNum.ToString() + "_" + TORLATIX.Core.DTLib.NowStr() + ".bmp");

            if (iPicNum == 1)
            {
                if (m_ParentForm.PhotoFront(sFile)) return sFile;
            }

            // Returned when the capture fails and for any picture number other than 1.
            return "NOTHING";
        }


        private void DeleteTempPhotos()
        {
            if (Directory.Exists(m_PhotoPath))
            {
                ArrayList oList = new ArrayList();
                DirectoryInfo info = new DirectoryInfo(m_PhotoPath);

                // Only files directly in the photo folder that match Photo*.bmp are collected.
                oList.AddRange(info.GetFiles("Photo*.bmp"));

                foreach (FileInfo info1 in oList)
                {
                    info1.Delete();
                }
            }
        }

        private string GetParam(string[] parms, int idx, string _default = "")
        {
            // A missing or negative index yields the caller's default instead of throwing.
            if (idx < 0 || idx >= parms.Length) return _default;
            return parms[idx];
        }


        #endregion

        #region MQ Timer
        private void MQTimer_Tick(Object sender, EventArgs e)
        {
            // The client is polled only while it exists.
            if (this.m_wcmq != null)
                this.m_wcmq.Tick();
        }


        #endregion
    }
}
