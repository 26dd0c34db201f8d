/*
 * Connects this program's main form to an external ValvaRia process through a WCMQ message
 * connection on localhost. A WinForms timer calls WCMQ.Tick every 55 ms, and the callback handed
 * to WCMQ subscribes to the "ScanEx" topic and to heartbeats. Incoming messages go first through a
 * heartbeat handler, then through Subscribe_Handler once a heartbeat has arrived. Each message is
 * a semicolon-separated command plus parameters; MsgFromValvaRia dispatches it to main-form
 * actions, and GetScanExParam answers GET_PARAM queries. Replies leave through SendMsgToValvaRia,
 * which holds back one message until the heartbeat is seen, and an optional frmMsg window echoes
 * traffic both ways.
 */
using System.Reflection;
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.ValvaRia.MQ;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// Owns the WCMQ connection and its pump timer; both are released by Dispose, and the handler
    /// methods below reach the forms through frmBase.SE.
    /// </summary>
    public class MQInterface : IDisposable
    {
        /// <summary>
        /// Backing field for MQTimer; assign through the property so the Tick handler is hooked and
        /// unhooked with it.
        /// </summary>
        System.Windows.Forms.Timer _MQTimer;
        private WCMQ m_wcmq;
        /// <summary>
        /// Becomes true on the first heartbeat and gates every outgoing message in
        /// SendMsgToValvaRia.
        /// </summary>
        private bool m_heartBeatFound;
        /// <summary>
        /// Set when a message was sent before the heartbeat; m_heartBeat_Msg and m_heartBeat_Parms
        /// then hold that single message, and a later early send overwrites it.
        /// </summary>
        private bool m_heartBeatMsgPending;
        private string m_heartBeat_Msg;
        private string m_heartBeat_Parms;
        /// <summary>
        /// Stays null until ShowMsgWindow creates the form; while null, no traffic is echoed.
        /// </summary>
        private frmMsg m_frmMsg;

        private System.Windows.Forms.Timer MQTimer
        {
            get { return _MQTimer; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate still unhooks the earlier one, because delegate removal
                // compares target and method, not instance.
                var mqTimerEventHandler = new System.EventHandler(MQTimer_Tick);
                if (_MQTimer != null)
                    _MQTimer.Tick -= mqTimerEventHandler;
                // Setting null, as Dispose does, unhooks MQTimer_Tick from the old timer and hooks
                // nothing new.
                _MQTimer = value;
                if (_MQTimer != null)
                    _MQTimer.Tick += mqTimerEventHandler;
            }
        }

        public MQInterface(int mqPort)
        {
            m_heartBeatFound = false;
            m_heartBeatMsgPending = false;
            m_frmMsg = null;
            MQTimer = new System.Windows.Forms.Timer();
            // The 55 ms interval sets how often WCMQ.Tick runs; a WinForms timer raises Tick on
            // the UI thread, so the handlers can touch forms directly.
            MQTimer.Interval = 55;
            MQTimer.Enabled = true;
            MQTimer.Start();

            // The timer is created first, so MQTimer_Tick can run as soon as m_wcmq is assigned;
            // before that, the null check there skips it.
            m_wcmq = new WCMQ(ProjectIDReceiptAction, mqPort, "localhost");
        }

        internal void Dispose()
        {
            // Stops the timer before disposing WCMQ so no Tick reaches a disposed connection;
            // fields are nulled so a second Dispose does nothing.
            if (MQTimer != null)
            {
                MQTimer.Stop();
                MQTimer.Dispose();
                MQTimer = null;
            }
            if (m_wcmq != null)
            {
                m_wcmq.Dispose();
                m_wcmq = null;
            }
        }

        /// <summary>
        /// Explicit interface form so using blocks and IDisposable callers reach the same internal
        /// Dispose.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose();
        }

        /// <summary>
        /// Passed to the WCMQ constructor as its callback; it routes every subscribed message to
        /// the heartbeat handler first.
        /// </summary>
        void ProjectIDReceiptAction()
        {
            m_wcmq.SetSubscribe_Handler(Subscribe_HeartBeat_Handler);
            m_wcmq.Subscribe("ScanEx", null);
            // Heartbeat messages are requested only until the first one arrives;
            // Subscribe_HeartBeat_Handler switches them off again.
            m_wcmq.SubscribeHeartBeat(true);
        }

        /// <summary>
        /// Ignores everything until frame 0 equals WCMQ.HeartBeat, so commands that arrive before
        /// the heartbeat are dropped.
        /// </summary>
        void Subscribe_HeartBeat_Handler(string[] pathParts, MQMessage mqMessage)
        {
            if (mqMessage.frames[0].ToString() == WCMQ.HeartBeat)
            {
                // Set before flushing, because SendMsgToValvaRia would otherwise store the pending
                // message again instead of sending it.
                m_heartBeatFound = true;
                m_wcmq.SubscribeHeartBeat(false);
                if (m_heartBeatMsgPending)
                {
                    SendMsgToValvaRia(ref m_heartBeat_Msg, ref m_heartBeat_Parms);
                    m_heartBeatMsgPending = false;
                }
                // From now on, messages go to Subscribe_Handler; this handler is not installed
                // again during the object's lifetime.
                m_wcmq.SetSubscribe_Handler(Subscribe_Handler);
            }
        }

        /// <summary>
        /// Frame 1 carries the text; for example "SETPOSITION;3.5;0;12" gives cmd "SETPOSITION" and
        /// parms ["3.5","0","12"].
        /// </summary>
        void Subscribe_Handler(string[] pathParts, MQMessage mqMessage)
        {
            string receivedMsg = mqMessage.frames[1].ToString();
            if (m_frmMsg != null)
                m_frmMsg.txtIn.Text += receivedMsg + "\r\n";

            // An empty message splits to a single empty string, so cmd is "" and the default case
            // replies with ERROR.
            string[] parts = SplitMessage(ref receivedMsg);
            string cmd = parts[0];
            // A command with no fields after it gets an empty array, never null, so handlers can
            // test parms.Length safely.
            string[] parms = new string[0];
            if (parts.Length > 1)
            {
                parms = new string[parts.Length - 1];
                Array.Copy(parts, 1, parms, 0, parts.Length - 1);
            }
            // The bool result is ignored. Replies, if any, are sent from inside MsgFromValvaRia.
            MsgFromValvaRia(ref cmd, parms);
        }

        /// <summary>
        /// Runs on every timer tick; m_wcmq is null before construction finishes and after Dispose.
        /// </summary>
        void MQTimer_Tick(object sender, EventArgs e)
        {
            if (m_wcmq != null)
                m_wcmq.Tick();
        }

        /// <summary>
        /// Builds "msg;parms", for example "CLOCKH" and "3.5" give "CLOCKH;3.5", and sends it on
        /// the "ScanEx" topic with msg as the second argument; the ref arguments are read but never
        /// changed.
        /// </summary>
        public void SendMsgToValvaRia(ref string msg, ref string parms)
        {
            // ***** wait for the heartbeat of the connection
            if (m_heartBeatFound == false)
            {
                // Only one message is buffered; flushing happens in Subscribe_HeartBeat_Handler
                // when the heartbeat arrives.
                m_heartBeatMsgPending = true;
                m_heartBeat_Msg = msg;
                m_heartBeat_Parms = parms;
                return;
            }

            if (m_wcmq != null)
            {
                // No escaping is applied, so a value containing ';' arrives as extra fields at the
                // other side.
                string sOut = JoinMessage(msg, parms);
                if (m_frmMsg != null)
                    m_frmMsg.txtOut.Text += sOut + "\r\n";
                m_wcmq.SendRequest("ScanEx", msg, sOut, null);
            }
        }

        private string[] SplitMessage(ref string m)
        {
            // Splitting on ';' is the only framing; an empty field between two semicolons stays as
            // an empty string.
            return m.Split(';');
        }

        /// <summary>
        /// For example JoinMessage("a", "") gives "a;", which is how the LOADED reply ends up with
        /// an empty payload.
        /// </summary>
        private string JoinMessage(params string[] args)
        {
            return string.Join(";", args);
        }

        /// <summary>
        /// Returns the saved photo result from CreateAndSavePhoto, or "NOTHING" when there is no
        /// observation graphic or no usable window; picture 1 or 2 is chosen by iPicNum.
        /// </summary>
        private string GetPhoto(int iPicNum)
        {
            string result;
            clsInspection Insp = frmBase.SE.FrmM1.Insp;
            frmMain FrmM1 = frmBase.SE.FrmM1;
            // With an observation open, the picture comes from the observation graphic's Pic1 or
            // Pic2 object rather than from a window preference.
            if (frmBase.SE.ObservationIsOpen)
            {
                if (Insp.ObservationGraphic == null)
                    return "NOTHING";
                int iObject = Insp.ObservationGraphic.Pic1;
                if (iPicNum == 2)
                    iObject = Insp.ObservationGraphic.Pic2;
                clsGraphic graphic = Insp.ObservationGraphic;
                // The graphic is passed by ref and written back, so whatever CreateAndSavePhoto
                // puts into it replaces Insp.ObservationGraphic.
                result = Insp.CreateAndSavePhoto(iPicNum, iObject, ref graphic);
                Insp.ObservationGraphic = graphic;
                return result;
            }

            // Preference value 0 or less turns automatic pictures off, so the method falls through
            // to "NOTHING".
            int SEAutoPic1Wnd = frmBase.SE.Prefs.iAutoPic1Wnd;
            if (iPicNum == 2)
                SEAutoPic1Wnd = frmBase.SE.Prefs.iAutoPic2Wnd;
            if (SEAutoPic1Wnd > 0 & Insp != null)
            {
                frmBase frmBase = null;
                int iView = 0;
                string Caption = "unknown";
                // Maps the preference to a window and view code: 1 is the main window with view 1,
                // 2 the front view with view 2, 3 the panoramo with view 4; any other value leaves
                // frmBase null with caption "unknown".
                switch (SEAutoPic1Wnd)
                {
                    case 1:
                        {
                            frmBase = FrmM1;
                            Caption = "ScanExplorer Main Window";
                            iView = 1;                                              // side view
                            break;
                        }
                    case 2: // frontview
                        {
                            frmBase = FrmM1.FrmFront;
                            Caption = FrmM1.FrmFront.Text;
                            iView = 2;
                            break;
                        }
                    case 3: // panoramo
                        {
                            frmBase = FrmM1.FrmPanoramo;
                            Caption = FrmM1.FrmPanoramo.Text;
                            iView = 4;
                            break;
                        }
                }

                // A closed target window only shows a message naming the window and then returns
                // "NOTHING".
                if (frmBase != null && frmBase.IsOpen)
                {
                    clsGraphic noGraphic = null;
                    // No graphic is attached here, so the photo is taken of the whole window view.
                    result = Insp.CreateAndSavePhoto(iPicNum, iView, ref noGraphic);
                    return result;
                }
                frmBase.SE.Msg(FrmM1.strAutoPicFormIsClosed.Text + " " + Caption);
            }

            return "NOTHING";
        }

        /// <summary>
        /// Shows the front-view panel first, then moves the position to the selected graphic's
        /// MinPos, unless the inspection is a manhole, so the front view opens at that graphic.
        /// </summary>
        private void ShowPanelFrontAndSync(frmMain frm)
        {
            clsInspection insp = frm.Insp;
            frm.ShowPanel(frm.FrmFront.PanelKey);
            // Uses the non-short-circuit &, so IsManhole is read even when nothing is selected.
            if (insp.SelectedGraphic != null & !insp.IsManhole)
            {
                insp.Pos = insp.SelectedGraphic.MinPos;
                frmBase.SE.SyncForms(frm, true, true);
            }
        }

        /// <summary>
        /// Same as ShowPanelFrontAndSync but calls frm.Sync instead of opening the front panel;
        /// used before taking photos.
        /// </summary>
        private void Sync(frmMain frm)
        {
            clsInspection insp = frm.Insp;
            frm.Sync();
            if (insp.SelectedGraphic != null & !insp.IsManhole)
            {
                insp.Pos = insp.SelectedGraphic.MinPos;
                frmBase.SE.SyncForms(frm, true, true);
            }
        }

        /// <summary>
        /// Answers a GET_PARAM query with a reply whose command is the upper-cased parameter name
        /// and whose payload is its value, for example "CLOCKH;3.5".
        /// </summary>
        private void GetScanExParam(string sParam)
        {
            frmMain FrmM1 = frmBase.SE.FrmM1;
            clsInspection Insp = FrmM1.Insp;
            // Upper-casing makes parameter names case-insensitive; the same upper-cased name is
            // echoed back as the reply command.
            string Cmd = sParam.ToUpper();
            string Parms = null;
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, "MQInterface", "GetScanExParam", "sParam = " + sParam);
            switch (Cmd)
            {
                case "VERSION":
                    {
                        Parms = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        break;
                    }

                // Replies with the position in metres, formatted by the current culture; DistMM
                // 12500 gives "12.5".
                case "DISTANCEM":
                    {
                        int iDist = Insp.Pos.DistMM;
                        // With inverted display, the distance is measured from the other end:
                        // MaxDistMM 50000, OffsetDistMM 0, DistMM 12500 gives 37500, so "37.5".
                        if (Insp.ShowDistInverted)
                            iDist = Insp.MaxDistMM - Insp.OffsetDistMM - iDist;
                        double dTemp = iDist / 1000.0d;
                        Parms = dTemp.ToString();
                        break;
                    }

                case "PHOTO_1_2":
                case "PHOTO1":
                case "PHOTO2":
                    {
                        // Synchronises the main form and moves to the selected graphic before any
                        // picture is taken.
                        Sync(FrmM1);
                        switch (Cmd)
                        {
                            case "PHOTO1":
                                {
                                    Parms = GetPhoto(1);
                                    break;
                                }

                            case "PHOTO2":
                                {
                                    Parms = GetPhoto(2);
                                    break;
                                }

                            case "PHOTO_1_2":
                                {
                                    // Both pictures go in one payload, for example
                                    // "NOTHING;NOTHING" when neither can be taken.
                                    Parms = JoinMessage(GetPhoto(1), GetPhoto(2));
                                    break;
                                }
                        }
                        break;
                    }

                // These three photograph a fixed window whatever the auto-picture preferences say;
                // picture number 0 is passed.
                case "PHOTO_SIDESCAN":
                case "PHOTO_FRONTVIEW":
                case "PHOTO_PANOVIEW":
                    {
                        frmBase frm = null;
                        int iView = -1;
                        string Caption = null;
                        switch (Cmd)
                        {
                            case "PHOTO_SIDESCAN":
                                {
                                    frm = FrmM1;
                                    iView = 1;
                                    // Captions start with a space because they are appended
                                    // directly to the closed-form message text.
                                    Caption = " ScanExplorer Main Window";
                                    break;
                                }

                            case "PHOTO_FRONTVIEW":
                                {
                                    // The front view is opened and synced first, so it is open by
                                    // the time frm.IsOpen is checked below.
                                    ShowPanelFrontAndSync(FrmM1);
                                    frm = FrmM1.FrmFront;
                                    iView = 2;
                                    Caption = " ScanExplorer Frontview Window";
                                    break;
                                }

                            case "PHOTO_PANOVIEW":
                                {
                                    frm = FrmM1.FrmPanoramo;
                                    iView = 4;
                                    Caption = " ScanExplorer Panoview Window";
                                    break;
                                }
                        }

                        if (frm != null && frm.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            Parms = Insp.CreateAndSavePhoto(0, iView, ref noGraphic);
                        }
                        else
                        {
                            frmBase.SE.Msg(FrmM1.strAutoPicFormIsClosed.Text + Caption);
                            Parms = "NOTHING";
                        }
                        break;
                    }

                case "CLOCKH":
                    {
                        Parms = FrmM1.Insp.Pos.ClockH.ToString();
                        break;
                    }

                // Replies one more than the highest id in the list; ids 3 and 7 give "8", and an
                // empty list gives "0".
                case "NEXTGRAPHICID":
                    {
                        int next_graphic_id = -1;
                        foreach (clsGraphic graphic in Insp.GraphicList)
                            next_graphic_id = Math.Max(graphic.Id, next_graphic_id);
                        Parms = (next_graphic_id + 1).ToString();
                        break;
                    }

                default:
                    {
                        // Unknown names are answered as UNKNOWN_PARAMETER with an empty payload
                        // instead of being dropped.
                        Cmd = "UNKNOWN_PARAMETER";
                        Parms = string.Empty;
                        break;
                    }
            }

            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, "MQInterface", "GetScanExParam", "cmd = " + Cmd + "  --> payload = " + Parms);
            // Every case assigns Parms, so it stays null only if a called method returned null,
            // and then no reply is sent.
            if (Parms != null)
                SendMsgToValvaRia(ref Cmd, ref Parms); // send info back
        }

        /// <summary>
        /// Bounds-checked access; with parms ["a"], index 3 returns the default, and a negative
        /// index does the same.
        /// </summary>
        private string GetParam(string[] parms, int idx, string _default = "")
        {
            if (idx < 0 | idx >= parms.Length)
                return _default;
            return parms[idx];
        }

        /// <summary>
        /// Checks the shared preconditions of the load commands: at least one parameter and none of
        /// the given forms null; each failure replies "NOTLOADED;&lt;reason&gt;" and returns false.
        /// </summary>
        private bool LoadProject_Check(string cmd, string[] parms, params frmMain[] frms)
        {
            bool response;
            clsSE se = frmBase.SE;
            string s = $"MQInterFace.MsgFromValvaRia: {cmd}: ";
            string state = "NOTLOADED";
            string message;
            if (parms.Length == 0)
            {
                se.Msg(se.FrmM1, s + "no parameters passed.");
                message = "no parameters";
                SendMsgToValvaRia(ref state, ref message);
                response = false;
            }
            else
            {
                foreach (var f in frms)
                {
                    // Stops at the first missing form, so only one failure reply is sent.
                    if (f == null)
                    {
                        se.Msg(s + "Main Form does not exist");
                        message = "Main Form does not exist";
                        SendMsgToValvaRia(ref state, ref message);
                        return false;
                    }
                }

                response = true;
            }

            return response;
        }

        /// <summary>
        /// Runs one command. Replies are sent through SendMsgToValvaRia. The return value is true
        /// only for INIT and for successful loads.
        /// </summary>
        private bool MsgFromValvaRia(ref string msg, string[] parms)
        {
            // Stays false unless a case sets it; only the value, not the reply, reaches the
            // caller, which ignores it.
            bool result = false;
            clsSE se = frmBase.SE;

            // **** decode commands
            string cmd = msg.ToUpper();
            // Command names are matched after upper-casing, so "init" and "INIT" are the same
            // command.
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.Info, "MQInterface", "GetScanExParam", "cmd = " + cmd);
            switch (cmd)
            {
                // Only the first parameter is used; GET_PARAM with no parameters sends nothing.
                case "GET_PARAM":
                    {
                        // --------- Get Parameter(s), retrieve an string return -------------
                        if (parms.Length > 0)
                            GetScanExParam(parms[0]);
                        break;
                    }
                case "SHOW3DWINDOW":
                    {
                        se.FrmM1.Load3DWindow();
                        break;
                    }

                case "HIDE3DWINDOW":
                    {
                        se.FrmM1.HidePanel(se.FrmM1.Frm3DView.PanelKey);
                        break;
                    }

                case "OPENPANORAMO":
                    {
                        se.FrmM1.CreateAndShowPanoViewer();
                        break;
                    }

                case "CLOSEPANORAMO":
                    {
                        se.FrmM1.HidePanel(se.FrmM1.FrmPanoramo.PanelKey);
                        break;
                    }

                case "HIDEFRONTVIEW":
                    {
                        se.FrmM1.HidePanel(se.FrmM1.FrmFront.PanelKey);
                        break;
                    }

                case "SHOWFRONTVIEW":
                    {
                        se.FrmM1.ShowPanel(se.FrmM1.FrmFront.PanelKey);
                        break;
                    }

                case "HIDEOVERVIEW":
                    {
                        se.FrmM1.HidePanel(se.FrmM1.FrmOverview.PanelKey);
                        break;
                    }

                case "SHOWOVERVIEW":
                    {
                        se.FrmM1.ShowPanel(se.FrmM1.FrmOverview.PanelKey);
                        break;
                    }
                case "HIDESECTION":
                    {
                        se.FrmM1.HidePanel(se.FrmM1.FrmSection.PanelKey);
                        break;
                    }
                case "SHOWSECTION":
                    {
                        se.FrmM1.ShowPanel(se.FrmM1.FrmSection.PanelKey);
                        break;
                    }
                case "HIDE":
                    {
                        se.FrmM1.Hide();
                        break;
                    }

                case "SHOW":
                    {
                        se.FrmM1.Show();
                        break;
                    }

                // INIT needs at least one parameter, because parms[0] is indexed directly; the
                // optional second parameter is passed to ChangeLanguage when it is not blank.
                case "INIT":
                    {
                        {
                            string loc = GetParam(parms, 1, "");
                            if (!string.IsNullOrWhiteSpace(loc))
                                se.ChangeLanguage(ref loc);
                        }

                        // The language is changed before ApplyLanguage so the main form picks up
                        // the new language; the reply is "INITIALIZED;DONE".
                        se.ApplyAppStarter(parms[0]);
                        se.FrmM1.ApplyLanguage();
                        {
                            string len = "INITIALIZED";
                            string s = "DONE";
                            SendMsgToValvaRia(ref len, ref s);
                            result = true;
                        }

                        break;
                    }

                // Parameters are header path, a second path, a name and a unit; missing ones read
                // as "" and the unit defaults to "m".
                case "LOADPROJECT":
                    {
                        if (!LoadProject_Check(cmd, parms, se.FrmM1))
                        {
                            result = false;
                            break;
                        }

                        string pPath = GetParam(parms, 0);
                        string nPath = GetParam(parms, 1);
                        string rName = GetParam(parms, 2);
                        string sUnit = GetParam(parms, 3, "m");

                        // Only the first path is checked for existence before loading.
                        if (!System.IO.File.Exists(pPath))
                        {
                            {
                                string state = "NOTLOADED";
                                string message = "header file not found";
                                SendMsgToValvaRia(ref state, ref message);
                                result = false;
                            }

                            break;
                        }

                        if (!se.FrmM1.LoadProject(pPath, nPath, rName))
                        {
                            string state = "NOTLOADED";
                            string message = "project not loaded";
                            SendMsgToValvaRia(ref state, ref message);
                            result = false;
                            break;
                        }
                        // Only the exact string "m" selects metric; anything else, such as "M" or
                        // "ft", selects English units.
                        se.FrmM1.SetUnit(sUnit == "m" ? clsUC.enmMeasureUnit.Metric : clsUC.enmMeasureUnit.English);
                        {
                            // The empty payload makes the reply "LOADED;".
                            string len = "LOADED";
                            string s = "";
                            SendMsgToValvaRia(ref len, ref s);
                            result = true;
                        }

                        break;
                    }
                // Loads the first path into FrmM1 and the second into FrmM2; both forms must
                // exist.
                case "LOAD2PROJECTS":
                    {
                        if (!LoadProject_Check(cmd, parms, se.FrmM1, se.FrmM2))
                        {
                            result = false;
                            break;
                        }

                        // --------- Load Scanning Project -------------
                        string pPath = GetParam(parms, 0);
                        string nPath = GetParam(parms, 1);
                        string rName = GetParam(parms, 2);
                        string sUnit = GetParam(parms, 3, "m");

                        // && stops at the first failed load, so FrmM2 is not loaded when FrmM1
                        // fails, and no reply is sent on failure.
                        if (se.FrmM1.LoadProject(pPath, rName, "") && se.FrmM2.LoadProject(nPath, rName, ""))
                        {
                            // With two projects loaded, the menu item for opening a second one is
                            // disabled in both forms.
                            se.FrmM1.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
                            se.FrmM2.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
                            // The unit rule is the same as LOADPROJECT: only "m" gives metric.
                            se.FrmM1.SetUnit(sUnit == "m" ? clsUC.enmMeasureUnit.Metric : clsUC.enmMeasureUnit.English);
                            se.FrmM2.SetUnit(sUnit == "m" ? clsUC.enmMeasureUnit.Metric : clsUC.enmMeasureUnit.English);
                            {
                                string len = "LOADED";
                                string s = "";
                                SendMsgToValvaRia(ref len, ref s);
                                result = true;
                            }
                        }
                        else
                            result = false;
                        break;
                    }
                // Parameters are a distance, an unfold value and a graphic id; they default to
                // "0", "0" and "-1", and -1 means no graphic.
                case "SETPOSITION":
                    {
                        // --------- Set Position Directly -------------
                        clsInspection Insp = se.FrmM1.Insp;
                        // The first value is handled as a distance in metres, not a clock hour: in
                        // English unit mode it is converted from feet with ftTom.
                        float fClock = Conversions.ToSingle(GetParam(parms, 0, "0"));
                        int iUnfold = Conversions.ToInteger(GetParam(parms, 1, "0"));
                        var selectedGraphicID = Conversions.ToInteger(GetParam(parms, 2, "-1"));
                        if (clsGraphic.eUnit == clsUC.enmMeasureUnit.English)
                            fClock = (float)clsUC.ftTom(fClock);

                        // Mirrors the distance like DISTANCEM does: MaxDistMM 50000, OffsetDistMM
                        // 0 and 12.5 give 50 - 12.5 = 37.5.
                        if (Insp.ShowDistInverted)
                            fClock = (float)((Insp.MaxDistMM - Insp.OffsetDistMM) / 1000.0d - fClock);
                        var sp = new sSSPos(fClock, iUnfold, -1);
                        // Hours below sSSPos.startH are shifted by 12 to fall in the range
                        // starting at startH.
                        if (sp.ClockH < sSSPos.startH)
                            sp.ClockH = sp.ClockH + 12.0f;
                        // Keeps the requested distance inside the inspection's
                        // MinDistMM..MaxDistMM.
                        sp.ClampDist(Insp.MinDistMM, Insp.MaxDistMM);

                        // Also true when id -1 is asked for while no graphic is selected is not
                        // possible here, because SelectedGraphic must be non-null to match.
                        if (Insp.SelectedGraphic != null && Insp.SelectedGraphic.Id == selectedGraphicID)
                        {
                            // Returns true here without moving the position or syncing the forms.
                            result = true;
                            break;
                        }

                        if (selectedGraphicID != -1)
                        {
                            // The lookup works through the selection: SelectedGraphicByID is set
                            // and SelectedGraphic is then read as the result.
                            Insp.SelectedGraphicByID = selectedGraphicID;
                            if (Insp.SelectedGraphic == null)
                            {
                                // not found graphic by id.
                                se.Msg(se.FrmM1, "No graphic found with id: " + selectedGraphicID.ToString());
                                // An unknown id still moves to the requested position, after
                                // showing a message.
                                Insp.Pos = sp;
                            }
                            else
                            {
                                // selected the graphic
                                if (sp.DistMM < Insp.SelectedGraphic.Position.DistMM - 20 | sp.DistMM > Insp.SelectedGraphic.Position.DistMM + 20)
                                {
                                    // Warns when the two distances differ by more than 20 mm; a
                                    // graphic at 10000 and a request at 10030 gives the warning,
                                    // one at 10015 does not.
                                    se.Msg(se.FrmM1, se.FrmM1.strDistDiff.Text + "\r\nGraphic ID: " + selectedGraphicID.ToString() + "\r\nValvaRia: " + clsUC.LenStr(sp.DistMM, clsGraphic.eUnit) + "\r\nScanExplorer: " + clsUC.LenStr(Insp.SelectedGraphic.Position.DistMM, clsGraphic.eUnit));
                                }

                                // The graphic's stored position wins over the requested one; the
                                // request is only used for the warning.
                                Insp.Pos = Insp.SelectedGraphic.Position;
                                if (Insp.ScanApp == enmScanApp.Branch)
                                {
                                    // For branch scans, unfold 0 sets the pano viewer to its
                                    // Back-Inside angle; other values turn it to the position's
                                    // angle in whole degrees.
                                    if (iUnfold == 0) // Back-Inside
                                    {
                                        se.FrmM1.FrmPanoramo.SetPanoViewerPhiBI0();
                                    }
                                    else
                                        se.FrmM1.FrmPanoramo.SetPanoViewerPhi((int)Math.Round(Insp.Pos.GetDegrees()));
                                }
                            }
                        }
                        else
                        {
                            // Id -1 clears any selection and moves to the requested position.
                            Insp.SelectedGraphic = null;
                            Insp.Pos = sp;
                            if (Insp.ScanApp == enmScanApp.Branch)
                            {
                                if (iUnfold == 0) // Back-Inside
                                {
                                    se.FrmM1.FrmPanoramo.SetPanoViewerPhiBI0();
                                }
                                else
                                    se.FrmM1.FrmPanoramo.SetPanoViewerPhi((int)Math.Round(Insp.Pos.GetDegrees()));
                            }
                        }

                        // Every path that gets here ends with one sync of all forms from FrmM1.
                        se.SyncForms(se.FrmM1, true, true);
                        break;
                    }

                case "GETSECTLENGTH":
                    {
                        // --------- Get Section Length -------------
                        string len = "SECTLENGTH";
                        // Replies "SECTLENGTH;<value>" with SectLengthMM, so the value is in
                        // millimetres, not metres.
                        string state = se.FrmM1.Insp.SectLengthMM.ToString();
                        SendMsgToValvaRia(ref len, ref state);
                        break;
                    }

                // Starts an observation that ValvaRia edits: wait cursors on four forms, main form
                // disabled until OBSERVATIONISCLOSED enables it again.
                case "OBSERVATIONISOPEN":
                    {
                        // --------- Open Observation -------------
                        se.FrmM1.Cursor = Cursors.WaitCursor;
                        se.FrmM1.FrmFront.Cursor = Cursors.WaitCursor;
                        se.FrmM1.FrmOverview.Cursor = Cursors.WaitCursor;
                        se.FrmM1.Frm3DView.Cursor = Cursors.WaitCursor;
                        // Set before SyncForms so the sync already sees the observation as open;
                        // GetPhoto also reads this flag.
                        se.ObservationIsOpen = true;
                        se.SyncForms(se.FrmM1, true, true);
                        {
                            clsInspection Insp = se.FrmM1.Insp;
                            // The first parameter is a ValvaRia id; if it matches a graphic, that
                            // graphic becomes the observation graphic, otherwise the previous one
                            // is kept.
                            Insp.SelectedGraphicByValvaRiaID = GetParam(parms, 0);
                            if (Insp.SelectedGraphic != null)
                                Insp.ObservationGraphic = Insp.SelectedGraphic;
                            se.FrmM1.Enabled = false;
                            // Brings the ValvaRiaVX process to the front so the user lands in its
                            // observation dialog. A failure is only logged.
                            var processes = System.Diagnostics.Process.GetProcessesByName("ValvaRiaVX");
                            // Only the first process with that name is activated, by its process
                            // id through Interaction.AppActivate.
                            if (processes.Length > 0)
                            {
                                try
                                {
                                    Interaction.AppActivate(processes[0].Id);
                                }
                                catch (Exception)
                                {
                                    se.Log("ValvaRiaVX.exe process not found, Id " + processes[0].Id);
                                }

                                // This break leaves the whole switch, not just the inner block.
                                break;
                            }

                            se.Log("ValvaRiaVX.exe process not found");
                            break;
                        }
                    }

                // Needs two parameters, indexed directly: the graphic id as an integer and the
                // ValvaRia id string.
                case "OBSERVATIONISCLOSED":
                    {
                        // --------- Close Observation -------------
                        se.FrmM1.Cursor = Cursors.Arrow;
                        se.FrmM1.FrmFront.Cursor = Cursors.Arrow;
                        se.FrmM1.FrmOverview.Cursor = Cursors.Arrow;
                        se.FrmM1.Frm3DView.Cursor = Cursors.Arrow;
                        // The flag is cleared and the forms synced before the graphic is updated
                        // below.
                        se.ObservationIsOpen = false;
                        se.SyncForms(se.FrmM1, true, true);
                        {
                            int iGraphic = Conversions.ToInteger(parms[0]);
                            string sIWCID = parms[1];
                            clsInspection Insp = se.FrmM1.Insp;
                            if (Insp.ObservationGraphic != null)
                            {
                                // -1 marks the graphic as not in ValvaRia but leaves it as the
                                // observation graphic. A matching id stores the assigned id and
                                // ends the observation. Any other id changes nothing.
                                if (iGraphic == -1)
                                    Insp.ObservationGraphic.IsInValvaRia = false;
                                else if (iGraphic == Insp.ObservationGraphic.Id)
                                {
                                    Insp.ObservationGraphic.ValvaRiaID = sIWCID;
                                    Insp.ObservationGraphic = null;
                                }
                            }

                            // The main form is enabled again whatever the ids say, undoing the
                            // disable done by OBSERVATIONISOPEN.
                            se.FrmM1.Enabled = true;
                            break;
                        }
                    }

                // Parameters are graphic id, label, op code, lateral flag, rate and rate colour;
                // missing text fields become "" and the lateral flag defaults to "False".
                case "CHANGED":
                    {
                        {
                            // --------- Change Observation --------------
                            clsInspection Insp = se.FrmM1.Insp;
                            int iGraphic = Conversions.ToInteger(GetParam(parms, 0, ""));
                            string sLabel = GetParam(parms, 1, "");
                            string sOpCode = GetParam(parms, 2, "");
                            bool bIsLateral = Conversions.ToBoolean(GetParam(parms, 3, "False"));
                            string sRate = GetParam(parms, 4, "");
                            string sRateColor = GetParam(parms, 5, "");
                            // Selecting by id changes the current selection; an unknown id leaves
                            // g null and only the sync below runs.
                            Insp.SelectedGraphicByID = iGraphic;
                            clsGraphic g = Insp.SelectedGraphic;
                            if (g != null)
                            {
                                g.Label = sLabel;
                                g.OpCode = sOpCode;
                                g.IsLateral = bIsLateral;
                                // The rate is copied into Layer only when the preference allows it
                                // and a rate was sent; the colour also needs its own preference
                                // and a non-empty value.
                                if (se.Prefs.bWCTakesOverRate & !(sRate == ""))
                                {
                                    // The colour is parsed by ColorTranslator.FromHtml, which
                                    // accepts forms such as "#FF0000" or named colours.
                                    g.Layer = sRate;
                                    if (se.Prefs.bWCTakesOverRateColor & !(sRateColor == ""))
                                        g.PenLine.Color = System.Drawing.ColorTranslator.FromHtml(sRateColor);
                                }
                            }

                            se.SyncForms(se.FrmM1, true, true);
                            break;
                        }
                    }

                // Takes the section length in metres; "12.5" becomes 12500 mm.
                case "SETSECTLENGTH":
                    {
                        {
                            // --------- Set SectLength -------------
                            clsInspection Insp = se.FrmM1.Insp;
                            // Non-numeric, zero or negative values are ignored without a reply.
                            if (!clsNum.IsNumeric(GetParam(parms, 0, "")))
                                break;
                            float fSectLength = clsNum.ToSng(GetParam(parms, 0, ""));
                            if (!(fSectLength > 0f))
                                break;
                            // Rounded to whole millimetres: 12.3456 m becomes 12346 mm.
                            Insp.SectLengthMM = (int)Math.Round(fSectLength * 1000.0f);
                            se.SyncForms(se.FrmM1, true, true);
                            break;
                        }
                    }

                // Only clears the ValvaRia flag. The graphic stays in the list.
                case "DELETED":
                    {
                        {
                            // --------- Delete Observation --------------
                            clsInspection Insp = se.FrmM1.Insp;
                            // Selection by ValvaRia id is also how the graphic is found; the
                            // selection stays changed afterwards.
                            Insp.SelectedGraphicByValvaRiaID = GetParam(parms, 0, "");
                            var g = Insp.SelectedGraphic;
                            // Unknown ids and graphics already marked as not in ValvaRia leave
                            // everything as it is, and no reply is sent.
                            if (g == null || !g.IsInValvaRia)
                                break;
                            g.IsInValvaRia = false;
                            break;
                        }
                    }

                // The first parameter is the new graphic's id, default 0; the full parameter array
                // is handed to the clsGraphic constructor.
                case "CREATEGRAPHIC":
                    {
                        {
                            // --------- Create Observation --------------
                            clsInspection Insp = se.FrmM1.Insp;
                            var graphicID = Conversions.ToInteger(GetParam(parms, 0, "0"));
                            var processed = false;
                            // Stops at the first graphic whose Id equals the requested id.
                            foreach (clsGraphic g in Insp.GraphicList)
                            {
                                processed = graphicID == g.Id;
                                if (processed) break;
                            }

                            // A duplicate id only shows a message; the list keeps its single
                            // graphic with that id.
                            if (processed)
                                se.Msg(se.FrmM1, "Graphic id already exists: " + graphicID.ToString());
                            else
                                Insp.GraphicList.Add(new clsGraphic(Insp, parms));
                            // Forms are synced whether or not a graphic was added.
                            se.SyncForms(se.FrmM1, true, true);
                            break;
                        }
                    }

                // Removes the graphic with the given ValvaRia id from the list, clears the
                // selection and enables saving; an unknown id does nothing.
                case "DELETEGRAPHIC":
                    {
                        frmMain FrmM1 = se.FrmM1;
                        clsInspection Insp = FrmM1.Insp;
                        // An empty or missing ValvaRia id does nothing.
                        if (GetParam(parms, 0, "").Equals(string.Empty))
                            break;
                        Insp.SelectedGraphicByValvaRiaID = GetParam(parms, 0, "");
                        if (Insp.SelectedGraphic == null)
                            break;
                        // Removal happens before the selection is cleared, since the selection is
                        // the reference used to remove it.
                        Insp.GraphicList.Remove(Insp.SelectedGraphic);
                        FrmM1.Invalidate();
                        FrmM1.Cursor = Cursors.Arrow;
                        Insp.SelectedGraphic = null;
                        // Marks the project as changed so the removal can be saved.
                        FrmM1.SaveEnabled = true;
                        se.SyncForms(se.FrmM1, true, true);
                        break;
                    }
                // Replies SELECTED with the graphic's ValvaRia string, or NOTHING when no graphic
                // has that id.
                case "CHECKOBSERVATION":
                    {
                        // --------- Get the Observation Attributes Be Shown in Forms ---
                        clsInspection Insp = se.FrmM1.Insp;
                        // An empty or missing id sends no reply at all, not even NOTHING.
                        if (GetParam(parms, 0, "").Equals(string.Empty))
                            break;
                        Insp.SelectedGraphicByValvaRiaID = GetParam(parms, 0, "");
                        {
                            string state = "SELECTED";
                            {
                                var withBlock = Insp.SelectedGraphic;
                                string s = withBlock == null ? "NOTHING" : withBlock.ValvaRiaString();
                                SendMsgToValvaRia(ref state, ref s);
                            }
                        }

                        break;
                    }
                // Needs a ValvaRia id and a distance in millimetres; fewer than two parameters are
                // ignored without a reply.
                case "MOVEOBSERVATION":
                    {
                        // --------- Move Selected Observation --------------
                        if (parms.Length <= 1)
                            break;
                        clsInspection Insp = se.FrmM1.Insp;
                        // An empty id or an unknown one replies "OBSERVATIONNOTFOUND;".
                        if (GetParam(parms, 0, "").Equals(string.Empty))
                        {
                            {
                                var state = "OBSERVATIONNOTFOUND";
                                string s = "";
                                SendMsgToValvaRia(ref state, ref s);
                            }

                            break;
                        }
                        Insp.SelectedGraphicByValvaRiaID = GetParam(parms, 0, "");
                        if (Insp.SelectedGraphic == null)
                        {
                            {
                                string state = "OBSERVATIONNOTFOUND";
                                string s = "";
                                SendMsgToValvaRia(ref state, ref s);
                            }

                            break;
                        }
                        {
                            int iDist = Conversions.ToInteger(GetParam(parms, 1, "0"));
                            // With the invert option checked, the distance counts from the section
                            // end: SectLengthMM 40000 and 15000 give 25000.
                            if (se.FrmM1.m_invertDistance.Checked)
                                iDist = Insp.SectLengthMM - iDist;
                            // Only the distance changes; unfold and radius are taken from the
                            // graphic's current position.
                            var sp = new sSSPos(iDist, Insp.SelectedGraphic.Position.UnfoldMM, Insp.SelectedGraphic.Position.RadiusMM);
                            // Both calls pass the old position as the second argument, so the
                            // front view and the side scan are moved from the same starting point.
                            Insp.SelectedGraphic.MoveInFV(sp, Insp.SelectedGraphic.Position);
                            Insp.SelectedGraphic.MoveInSS(sp, Insp.SelectedGraphic.Position);
                            se.SyncForms(se.FrmM1, true, true);
                            // Making the moved graphic the observation graphic lets the PHOTO_1_2
                            // reply below take its pictures when an observation is open.
                            Insp.ObservationGraphic = Insp.SelectedGraphic;
                            // Sends a PHOTO_1_2 reply with both pictures, after GetScanExParam
                            // syncs the main form to the selected graphic.
                            GetScanExParam("PHOTO_1_2");
                        }

                        break;
                    }

                case "CLOSE":
                    {
                        // Does nothing when the main form is already gone.
                        if (se.FrmM1 == null)
                            break;
                        se.FrmM1.Close();
                        // Closes the main form first, then disposes se.
                        se.Dispose();
                        break;
                    }

                default:
                    {
                        // --------- Simply show unrecognized messages -------------
                        string error = "ERROR";
                        // Echoes the command text as it arrived, before upper-casing, for example
                        // "ERROR;command: foo".
                        string state = "command: " + msg;
                        SendMsgToValvaRia(ref error, ref state);
                        break;
                    }
            }

            return result;
        }

        /// <summary>
        /// Creates the traffic window on first use and reuses it afterwards; once it exists,
        /// received and sent messages are appended to its two text boxes.
        /// </summary>
        internal void ShowMsgWindow()
        {
            if (m_frmMsg == null)
                m_frmMsg = new frmMsg();
            m_frmMsg.Show();
        }
    }
}
