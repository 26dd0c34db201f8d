/*
 * Connects the application to another process through a named pipe client on channel.main. Each
 * incoming serialized GenericMessage is handed to MsgFromValvaRia, and each outgoing message type
 * and parameter pair is serialized and sent. When the log window exists, received traffic is
 * appended to its input box and sent traffic to its output box. GetScanExParam answers query
 * keywords from the shared inspection state reached through frmBase.SE, and each branch ends in
 * one reply that carries the keyword back. Errors while receiving or sending are written to the
 * console and not rethrown.
 */
using TORLATIX.AsyncPipes;
using TORLATIX.ScanExplorer.Messages;
using System;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
    public partial class namedPipeInterface : IDisposable
    {
        /// <summary>
        /// Pipe client created in the constructor; its MessageReceived event stays subscribed until
        /// Dispose.
        /// </summary>
        NamedPipeStreamClient m_pipe;
        /// <summary>
        /// Log window, null until ShowMsgWindow is called; every logging step checks it for null
        /// first.
        /// </summary>
        frmMsg m_frmMsg;

        public namedPipeInterface()
        {
            m_pipe = new NamedPipeStreamClient(channel.main);
            m_frmMsg = null;
            m_pipe.MessageReceived += m_pipe_MessageReceived;
        }

        public void Dispose()
        {
            // Unsubscribes before disposing so that no later delivery reaches this handler.
            m_pipe.MessageReceived -= m_pipe_MessageReceived;
            // The cast through object checks at run time whether the client implements
            // IDisposable, and the client is disposed only when it does.
            IDisposable disposablePipe = (object)m_pipe as IDisposable;
            if (disposablePipe != null)
                disposablePipe.Dispose();
            
        }

        void m_pipe_MessageReceived(object sender, MessageEventArgs args)
        {
            try
            {
                // The cast throws if the payload deserializes to another type; the catch below
                // absorbs that and the message is dropped.
                GenericMessage msg = (GenericMessage)MessageSerializers.DeserializeMessage(args.Message);
                if (m_frmMsg != null)
                {
                    TextBox tbIn = m_frmMsg.txtIn;
                    // Each entry is type, tab, parameters and CRLF, so type "!CLOCK!" with
                    // parameters "3" appends "!CLOCK!\t3\r\n".
                    tbIn.Text = tbIn.Text + msg.MessageType + "\t" + msg.Parameters + "\r\n";
                }
                string sMs = msg.MessageType;
                // MsgFromValvaRia may rewrite the message type through the ref argument; the new
                // value is copied back onto msg, but msg is not used after that here.
                this.MsgFromValvaRia(ref sMs, msg.Parameters);
                msg.MessageType = sMs;
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: " +  ex.Message);
            }
        }

        /// <summary>
        /// The ref arguments are not reassigned here. When the pipe is not connected nothing is
        /// sent or logged, and the caller gets no sign of it.
        /// </summary>
        public void SendMsgToValvaRia(ref string msg, ref string parms)
        {
            try
            {
                if (m_pipe.IsConnected)
                {
                    if (m_frmMsg != null)
                    {
                        TextBox tbOut = m_frmMsg.txtOut;
                        tbOut.Text = tbOut.Text + msg + "\t" + parms + "\r\n";
                    }
                    GenericMessage obj = new GenericMessage(msg, parms);
                    // Sent only after it has been logged, so the output box can show a message
                    // whose send then fails and is caught.
                    byte[] msgUint = MessageSerializers.SerializeMessage(obj);
                    m_pipe.SendMessage(msgUint);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns what CreateAndSavePhoto gives for photo slot 1, or an empty string when auto
        /// photo is off, no inspection exists, the chosen window is closed, or the observation has
        /// no graphic.
        /// </summary>
        private string GetPhoto1()
        {
            frmMain FrmMain = frmBase.SE.FrmM1;

            clsInspection Insp = frmBase.SE.FrmM1.Insp;
            if (frmBase.SE.ObservationIsOpen) //Observation Insp 
            {
                if (Insp.ObservationGraphic != null)
                {
                    clsGraphic obsGraph = Insp.ObservationGraphic;
                    // In observation mode the graphic's own Pic1 value is passed as the form code,
                    // and the graphic goes by ref because the call may replace it.
                    string strResult = Insp.CreateAndSavePhoto(1, Insp.ObservationGraphic.Pic1, ref obsGraph);
                    // Stores the graphic returned through ref back on the inspection.
                    Insp.ObservationGraphic = obsGraph;
                    return strResult;
                }
            }
            else
            {
                int iAutoPicWnd = frmBase.SE.Prefs.iAutoPic1Wnd;
                // A preference of zero or less turns the automatic photo off and leads to the
                // empty return.
                if (iAutoPicWnd > 0 && Insp != null)
                {
                    frmBase frmToSaveImage = null;
                    int iPicForm = 0;
                    string strMessage = "";
                    switch (iAutoPicWnd)
                    {
                        case 1:
                            frmToSaveImage = FrmMain;
                            strMessage = "Haupt";
                            iPicForm = 1;
                            break;
                        case 2:
                            frmToSaveImage = FrmMain.FrmFront;
                            strMessage = FrmMain.FrmFront.Text;
                            iPicForm = 2;
                            break;
                        case 3:
                            frmToSaveImage = FrmMain.FrmPanoramo;
                            strMessage = FrmMain.FrmPanoramo.Text;
                            // Window choice 3 maps to form code 4, so the code passed to
                            // CreateAndSavePhoto is not the preference value. The same codes 1, 2
                            // and 4 appear in the AUTOPHOTO branches.
                            iPicForm = 4;
                            break;
                    }
                    // A preference above 3 matches no case and leaves the form null, so the
                    // closed-window message is shown with an empty suffix and an empty string is
                    // returned.
                    if (frmToSaveImage != null && frmToSaveImage.IsOpen)
                    {
                        clsGraphic noGraph = null;
                        return Insp.CreateAndSavePhoto(1, iPicForm, ref noGraph);
                    }
                    else
                    {
                        // The user is told which window was closed. The method then falls through
                        // to the empty result, so the requester still gets a reply.
                        frmBase.SE.Msg(FrmMain.strAutoPicFormIsClosed.Text + "\n\n" + strMessage);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Same path as GetPhoto1, using photo slot 2, the graphic's Pic2 and the iAutoPic2Wnd
        /// preference.
        /// </summary>
        private string GetPhoto2()
        {
            frmMain FrmMain = frmBase.SE.FrmM1;

            clsInspection Insp = frmBase.SE.FrmM1.Insp;
            if (frmBase.SE.ObservationIsOpen) //Observation Insp 
            {
                if (Insp.ObservationGraphic != null)
                {
                    clsGraphic obsGraph = Insp.ObservationGraphic;
                    string strResult = Insp.CreateAndSavePhoto(2, Insp.ObservationGraphic.Pic2, ref obsGraph);
                    Insp.ObservationGraphic = obsGraph;
                    return strResult;
                }
            }
            else
            {
                int iAutoPicWnd = frmBase.SE.Prefs.iAutoPic2Wnd;
                if (iAutoPicWnd > 0 && Insp != null)
                {
                    frmBase frmToSaveImage = null;
                    int iPicForm = 0;
                    string strMessage = "";
                    switch (iAutoPicWnd)
                    {
                        case 1:
                            frmToSaveImage = FrmMain;
                            strMessage = "Haupt";
                            iPicForm = 1;
                            break;
                        case 2:
                            frmToSaveImage = FrmMain.FrmFront;
                            strMessage = FrmMain.FrmFront.Text;
                            iPicForm = 2;
                            break;
                        case 3:
                            frmToSaveImage = FrmMain.FrmPanoramo;
                            strMessage = FrmMain.FrmPanoramo.Text;
                            iPicForm = 4;
                            break;
                    }
                    if (frmToSaveImage != null && frmToSaveImage.IsOpen)
                    {
                        clsGraphic noGraph = null;
                        return Insp.CreateAndSavePhoto(2, iPicForm, ref noGraph);
                    }
                    else
                    {
                        frmBase.SE.Msg(FrmMain.strAutoPicFormIsClosed.Text + "\n\n" + strMessage);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The keyword is upper-cased and trimmed first, so " !clock! " matches "!CLOCK!", and
        /// replies carry this normalized form. An unknown keyword gets a reply with empty
        /// parameters.
        /// </summary>
        private void GetScanExParam(string sParam)
        {
            frmMain FrmMain = frmBase.SE.FrmM1;

            clsInspection Insp = frmBase.SE.FrmM1.Insp;

            string sWork = sParam.ToUpper().Trim();
            if (sWork == "!VERSION!")
            {
                // Replies with the executing assembly's four-part version string.
                System.Version V = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                string sVersion = V.ToString();
                this.SendMsgToValvaRia(ref sWork, ref sVersion);
            }
            else if (sWork == "!DISTANCE!")
            {
                // Position is kept in millimetres and multiplied by 1E-3 to send metres. ToString
                // uses the current culture, so the decimal separator can be a comma.
                if (Insp.ShowDistInverted == false)
                {
                    string str8 = "!DISTANCE!";
                    string str9 = (Insp.Pos.DistMM * 1E-3).ToString();
                    this.SendMsgToValvaRia(ref str8, ref str9);
                }
                else
                {
                    string str8 = "!DISTANCE!";
                    // Inverted distance counts back from the far end. With MaxDistMM 50000,
                    // OffsetDistMM 2000 and DistMM 10000 it sends (48000 - 10000) * 1E-3 = "38".
                    string str9 = (((Insp.MaxDistMM - Insp.OffsetDistMM) - Insp.Pos.DistMM) * 1E-3).ToString();
                    this.SendMsgToValvaRia(ref str8, ref str9);
                }
            }
            else if (sWork == "!PHOTOREQ!")
            {
                // Shows the front panel first. Unless the inspection is a manhole, it then moves
                // the position to the selected graphic's MinPos and syncs the forms, all before
                // either photo is requested.
                PanelDelegate myUpdateDelegate = new PanelDelegate(FrmMain.ShowPanel);
                myUpdateDelegate(FrmMain.FrmFront.PanelKey);
                if (Insp.SelectedGraphic != null && Insp.IsManhole == false)
                {
                    Insp.Pos = Insp.SelectedGraphic.MinPos;
                    frmBase.SE.SyncForms(frmBase.SE.FrmM1, true, true);
                }
                // Both results are joined with a tab, and either can be empty; with photo 2 off
                // the reply is the first name followed by a lone tab.
                string pho1 = GetPhoto1() + "\t" + GetPhoto2();
                this.SendMsgToValvaRia(ref sWork, ref pho1);
            }
            else if (sWork == "!PHOTOREQ2!")
            {
                PanelDelegate myUpdateDelegate = new PanelDelegate(FrmMain.ShowPanel);
                myUpdateDelegate(FrmMain.FrmFront.PanelKey);
                if (Insp.SelectedGraphic != null && Insp.IsManhole == false)
                {
                    Insp.Pos = Insp.SelectedGraphic.MinPos;
                    frmBase.SE.SyncForms(frmBase.SE.FrmM1, true, true);
                }
                string pho2 = GetPhoto2();
                this.SendMsgToValvaRia(ref sWork, ref pho2);
            }
            else if (sWork == "!PHOTOREQ1!")
            {
                PanelDelegate myUpdateDelegate = new PanelDelegate(FrmMain.ShowPanel);
                myUpdateDelegate(FrmMain.FrmFront.PanelKey);
                if (Insp.SelectedGraphic != null && Insp.IsManhole == false)
                {
                    Insp.Pos = Insp.SelectedGraphic.MinPos;
                    frmBase.SE.SyncForms(frmBase.SE.FrmM1, true, true);
                }
                string pho1 = GetPhoto1();

                this.SendMsgToValvaRia(ref sWork, ref pho1);
            }
            else if (sWork == "!AUTOPHOTO1!")
            {
                // Uses slot 0 and form code 1. Unlike AUTOPHOTO2, it neither shows the front panel
                // nor moves the position.
                if (FrmMain != null && FrmMain.IsOpen)
                {
                    clsGraphic noGraph = null;
                    string imageName = Insp.CreateAndSavePhoto(0, 1, ref noGraph);
                    this.SendMsgToValvaRia(ref sWork, ref imageName);
                }
                else
                {
                    // An empty parameter reply is still sent so the requester gets an answer when
                    // the window is closed.
                    frmBase.SE.Msg(FrmMain.strAutoPicFormIsClosed.Text + "\n\nFrontkamera");
                    string res = "";
                    this.SendMsgToValvaRia(ref sWork, ref res);
                }
            }
            else if (sWork == "!AUTOPHOTO2!")
            {
                PanelDelegate myUpdateDelegate = new PanelDelegate(FrmMain.ShowPanel);
                myUpdateDelegate(FrmMain.FrmFront.PanelKey);
                if (Insp.SelectedGraphic != null && Insp.IsManhole == false)
                {
                    Insp.Pos = Insp.SelectedGraphic.MinPos;
                    frmBase.SE.SyncForms(frmBase.SE.FrmM1, true, true);
                }
                // Checked only after the panel switch and position sync, so those steps run even
                // when the front window turns out to be closed.
                if (FrmMain.FrmFront != null && FrmMain.FrmFront.IsOpen)
                {
                    clsGraphic noGraph = null;
                    string imageName = Insp.CreateAndSavePhoto(0, 2, ref noGraph);
                    this.SendMsgToValvaRia(ref sWork, ref imageName);
                }
                else
                {
                    frmBase.SE.Msg(FrmMain.strAutoPicFormIsClosed.Text + "\n\nFrontkamera");
                    string res = "";
                    this.SendMsgToValvaRia(ref sWork, ref res);
                }
            }
            else if (sWork == "!AUTOPHOTO4!")
            {
                // Form code 4 is the panorama window, matching window choice 3 in GetPhoto1 and
                // GetPhoto2.
                if (FrmMain.FrmPanoramo != null && FrmMain.FrmPanoramo.IsOpen)
                {
                    clsGraphic noGraph = null;
                    string imageName = Insp.CreateAndSavePhoto(0, 4, ref noGraph);
                    this.SendMsgToValvaRia(ref sWork, ref imageName);
                }
                else
                {
                    frmBase.SE.Msg(FrmMain.strAutoPicFormIsClosed.Text + "\n\nPanorama");
                    string res = "";
                    this.SendMsgToValvaRia(ref sWork, ref res);
                }
            }
            else if (sWork == "!CLOCK!")
            {
                string clkH = Insp.Pos.ClockH.ToString();
                this.SendMsgToValvaRia(ref sWork, ref clkH);
            }
            else if (sWork == "!NEXTOBSERVATIONID!")
            {
                // The next id is the highest existing id plus one: ids 3 and 7 give 8, and an
                // empty list gives -1 + 1 = 0.
                int iMax = -1;
                foreach (clsGraphic graphic in Insp.GraphicList)
                {
                    if (graphic.Id > iMax)
                        iMax = graphic.Id;
                }

                string iID = (iMax + 1).ToString();
                this.SendMsgToValvaRia(ref sWork, ref iID);
            }
            else
            {
                string nullString = string.Empty;
                this.SendMsgToValvaRia(ref sWork, ref nullString);
            }
        }

        private delegate bool LoadProjectDelegate(string headerPath, string videoPath, string picturePath);
        /// <summary>
        /// Matches FrmMain.ShowPanel; creating and invoking it calls ShowPanel directly and
        /// synchronously.
        /// </summary>
        private delegate void PanelDelegate(string panelKey);
        private delegate void SynchForm(Form thisForm, bool bImmediateUpdate, bool bUpdateMe);

        /// <summary>
        /// Creates the log window the first time and reuses it after that. Once it is closed it is
        /// created again on the next call.
        /// </summary>
        internal void ShowMsgWindow()
        {
            // A window the user has closed counts as disposed, so a new one is created and the
            // earlier log text is lost.
            if (m_frmMsg == null || m_frmMsg.IsDisposed)
            {
                m_frmMsg = new frmMsg();
                m_frmMsg.Show();
            }
            else
            {
                m_frmMsg.Show();
            }
        }
    }
}
