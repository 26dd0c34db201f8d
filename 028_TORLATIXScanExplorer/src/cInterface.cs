/*
 * Exposes a COM-visible object through which an external client drives the scan viewer and reads
 * values from it. The client calls MsgFromValvaRia with a command name and a semicolon-separated
 * parameter string, and GetScanExParam with a parameter name. Both work on the shared frmBase.SE
 * instance, mostly its first main window FrmM1 and that window's inspection Insp. Replies go back
 * to the client by raising the MsgFromScanExplorer event through SendMsgToValvaRia. When the
 * optional message window opened by ShowMsgWindow is visible, incoming calls are prepended to its
 * txtIn box and outgoing events to its txtOut box, so the newest entry is always on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Core;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace TORLATIX.ScanExplorer
{
    /// <summary>
    /// COM-creatable class registered under ClassId; the ComClass attribute ties it to the dispatch
    /// interface _cInterface (InterfaceId) and the event source __cInterface (EventsId). Every
    /// construction replaces the shared frmBase.SE, and each of the Dispose entry points ends in
    /// the single public Dispose.
    /// </summary>
    [Guid("08AAC4C7-1D87-48da-9A5F-064E3A81285F"), ClassInterface(ClassInterfaceType.None), Microsoft.VisualBasic.ComClass("08AAC4C7-1D87-48da-9A5F-064E3A81285F", "67027091-D6AA-47bb-91BF-8A1AE032F6AB", "2DF14E74-6634-4eca-80CB-01CC2A8432E5")]
    [ComSourceInterfaces(typeof(cInterface.__cInterface))]
    public class cInterface : cInterface._cInterface, System.IDisposable, Iinterface
    {
        /// <summary>
        /// Dispatch interface the COM client calls; the DispId values fix the member order the
        /// client binds to, so existing numbers must not be reused or reordered.
        /// </summary>
        [Guid("67027091-D6AA-47bb-91BF-8A1AE032F6AB"), ComVisible(true)]
        public interface _cInterface
        {

            // Methods
            [DispId(1)]
            string Version();
            [DispId(2)]
            string GetScanExParam(string sParam);
            [DispId(3)]
            bool MsgFromValvaRia(string msg, string parms);
            [DispId(4)]
            void Dispose();
        }

        /// <summary>
        /// IDispatch event interface with its own GUID, separate from the GUID given to
        /// __cInterface, which is the interface listed in ComSourceInterfaces.
        /// </summary>
        [Guid("2E2E0184-A25A-48ff-AE4B-D72CF42529B4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        public interface IComEvents
        {
            // Methods
            void MsgFromScanExplorer(string msg, string parms);
        }
        /// <summary>
        /// Signature shared by the MsgFromScanExplorer event and its backing field; msg is a
        /// command word such as "LOADED", and parms is its parameter string.
        /// </summary>
        public delegate void MsgEvent(string msg, string parms);

        /// <summary>
        /// Event source interface declared in ComSourceInterfaces; COM clients sink
        /// MsgFromScanExplorer through it, and its GUID matches EventsId.
        /// </summary>
        [Guid("2DF14E74-6634-4eca-80CB-01CC2A8432E5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
        public interface __cInterface
        {
            // Methods
            [DispId(1)]
            void MsgFromScanExplorer(string msg, string parms);
        }

        /// <summary>
        /// Message window created on demand by ShowMsgWindow; when it is null or hidden, calls are
        /// not logged anywhere.
        /// </summary>
        private frmMsg _frmMsg;
        /// <summary>
        /// Static count of live instances, raised by the constructor and lowered by Dispose, so it
        /// is shared by every object of this class in the process.
        /// </summary>
        private static int _SEInstancesStarted;
        /// <summary>
        /// ClassId, InterfaceId and EventsId repeat the GUIDs in the attributes above; changing one
        /// without the matching attribute breaks COM registration.
        /// </summary>
        public const string ClassId = "08AAC4C7-1D87-48da-9A5F-064E3A81285F";
        public const string InterfaceId = "67027091-D6AA-47bb-91BF-8A1AE032F6AB";
        public const string EventsId = "2DF14E74-6634-4eca-80CB-01CC2A8432E5";

        /// <summary>
        /// Backing delegate for the event; SendMsgToValvaRia reads it once into a local before
        /// invoking it.
        /// </summary>
        private MsgEvent MsgFromScanExplorerEvent;
        /// <summary>
        /// Custom accessors update the backing delegate without a lock: each one builds a new
        /// combined delegate and swaps it in with CompareExchange, and retries when another thread
        /// changed the field in between.
        /// </summary>
        public event MsgEvent MsgFromScanExplorer
        {
            add
            {
                // Start from a snapshot of the field; each pass of the loop retries against the
                // value CompareExchange last returned.
                MsgEvent MsgFromScanExplorerEvent = this.MsgFromScanExplorerEvent;
                MsgEvent origHandler2;
                while (true)
                {
                    origHandler2 = MsgFromScanExplorerEvent;
                    MsgEvent handler2 = (MsgEvent)Delegate.Combine((Delegate)origHandler2, (Delegate)(value));
                    // CompareExchange stores handler2 only if the field still holds origHandler2,
                    // and it always returns the value it found there.
                    MsgFromScanExplorerEvent = System.Threading.Interlocked.CompareExchange(ref this.MsgFromScanExplorerEvent, handler2, origHandler2);
                    // A returned value equal to the snapshot means the swap happened; otherwise
                    // another subscriber won the race, and the loop retries with the newer
                    // delegate.
                    if ((object)MsgFromScanExplorerEvent == (object)origHandler2)
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Removal uses the same compare-and-swap retry loop as add, with Delegate.Remove
                // in place of Combine.
                MsgEvent MsgFromScanExplorerEvent = this.MsgFromScanExplorerEvent;
                MsgEvent origHandler2;
                while (true)
                {
                    origHandler2 = MsgFromScanExplorerEvent;
                    MsgEvent handler2 = (MsgEvent)Delegate.Remove((Delegate)origHandler2, (Delegate)value);
                    MsgFromScanExplorerEvent = System.Threading.Interlocked.CompareExchange(ref this.MsgFromScanExplorerEvent, handler2, origHandler2);
                    if ((object)MsgFromScanExplorerEvent == (object)origHandler2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a fresh clsSE and assigns it to the static frmBase.SE, so a second instance
        /// replaces the object an earlier instance was using.
        /// </summary>
        public cInterface()
        {
            // The arguments are passed to clsSE unchanged; every method below reaches the
            // application only through this shared field.
            frmBase.SE = new clsSE(false, 4242);
            _SEInstancesStarted += 1;
            // The first instance stays silent; any later one shows its count, for example
            // "Instance NO. 2".
            if (_SEInstancesStarted > 1)
            {
                MessageBox.Show("ScanExplorer Instance NO. " + _SEInstancesStarted.ToString());
            }
        }

        /// <summary>
        /// Returns the executing assembly's version as text, the same value GetScanExParam gives
        /// for "VERSION".
        /// </summary>
        public string Version()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Answers a named query from the COM client. The name is matched case-insensitively, and
        /// an unknown name shows a message and yields an empty string. Photo queries return
        /// whatever CreateAndSavePhoto returns, and stay empty when no photo is taken.
        /// </summary>
        public string GetScanExParam(string sParam)
        {
            string result = "";
            clsInspection SEInsp = frmBase.SE.FrmM1.Insp;
            var SEMain = frmBase.SE.FrmM1;
            // Upper-casing makes "distancem" and "DistanceM" reach the same case.
            string sP = sParam.ToUpper();
            switch (sP)
            {
                case "VERSION":
                    result = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    break;

                case "DISTANCEM":
                    // Gives the position in metres, either from the start or counted back from the
                    // far end when the inspection shows distances inverted.
                    if (!SEInsp.ShowDistInverted)
                    {
                        result = ((double)SEInsp.Pos.DistMM / 1000.0).ToString();
                    }
                    else
                    {
                        // Inverted example: MaxDistMM 50000, OffsetDistMM 1000 and DistMM 12000
                        // give (50000 - 1000 - 12000) / 1000 = 37.
                        result = ((double)(SEInsp.MaxDistMM - SEInsp.OffsetDistMM - SEInsp.Pos.DistMM) / 1000.0).ToString();
                    }
                    break;

                case "PHOTO1":
                    {
                        // While an observation is open, the photo window comes from the
                        // observation graphic's Pic1 rather than from the preferences, and the
                        // graphic is passed by reference so the call can update it.
                        if (frmBase.SE.ObservationIsOpen)
                        {
                            if (SEInsp.ObservationGraphic == null)
                                break;
                            // If no observation graphic exists, the break leaves result empty.
                            int wnd = SEInsp.ObservationGraphic.Pic1;
                            var SEInsp_getGraph = SEInsp.ObservationGraphic;
                            result = SEInsp.CreateAndSavePhoto(1, wnd, ref SEInsp_getGraph);
                            // Writes the possibly replaced graphic back, because
                            // CreateAndSavePhoto receives it by ref.
                            SEInsp.ObservationGraphic = SEInsp_getGraph;
                            break;
                        }
                        // Without an open observation, the preference iAutoPic1Wnd picks the
                        // window; 0 or less takes no photo.
                        var s_picWindow = frmBase.SE.Prefs.iAutoPic1Wnd;
                        if (!(s_picWindow > 0 & SEInsp != null))
                        {
                            break;
                        }
                        frmBase photoWindow = null;
                        int wndIndex = 0;
                        string wndName = "unknown";
                        // Maps the preference to a form and a window index: 1 gives the main
                        // window with index 1, 2 the front view with index 2, and 3 the panorama
                        // with index 4. Any other value leaves photoWindow null, which leads to
                        // the closed-window message naming "unknown".
                        switch (s_picWindow)
                        {
                            case 1:
                                {
                                    photoWindow = SEMain;
                                    wndName = "ScanExplorer Main Window";
                                    wndIndex = 1;
                                    break;
                                }

                            case 2:
                                {
                                    photoWindow = SEMain.FrmFront;
                                    wndName = SEMain.FrmFront.Text;
                                    wndIndex = 2;
                                    break;
                                }

                            case 3:
                                {
                                    photoWindow = SEMain.FrmPanoramo;
                                    wndName = SEMain.FrmPanoramo.Text;
                                    wndIndex = 4;
                                    break;
                                }
                        }
                        // A photo is taken only if the chosen form is open; a null graphic is
                        // passed because no observation graphic is involved.
                        if (photoWindow != null && photoWindow.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            result = SEInsp.CreateAndSavePhoto(1, wndIndex, ref noGraphic);
                        }
                        else
                        {
                            // Tells the user which window was closed; result stays empty.
                            frmBase.SE.Msg(SEMain.strAutoPicFormIsClosed.Text + " " + wndName);
                        }
                        break;
                    }

                case "PHOTO2":
                    {
                        // Same flow as PHOTO1, but with photo slot 2, the graphic's Pic2 and the
                        // preference iAutoPic2Wnd.
                        if (frmBase.SE.ObservationIsOpen)
                        {
                            if (SEInsp.ObservationGraphic == null)
                                break;
                            int wnd = SEInsp.ObservationGraphic.Pic2;
                            var SEInsp_getGraph = SEInsp.ObservationGraphic;
                            result = SEInsp.CreateAndSavePhoto(2, wnd, ref SEInsp_getGraph);
                            SEInsp.ObservationGraphic = SEInsp_getGraph;
                            break;
                        }
                        var s_picWindow2 = frmBase.SE.Prefs.iAutoPic2Wnd;
                        if (!(s_picWindow2 > 0 & SEInsp != null))
                        {
                            break;
                        }
                        frmBase photoWindow2 = null;
                        int wndIndex2 = 0;
                        string wndName2 = "unknown";
                        switch (s_picWindow2)
                        {
                            case 1:
                                {
                                    photoWindow2 = SEMain;
                                    wndName2 = "ScanExplorer Main Window";
                                    wndIndex2 = 1;
                                    break;
                                }

                            case 2:
                                {
                                    photoWindow2 = SEMain.FrmFront;
                                    wndName2 = SEMain.FrmFront.Text;
                                    wndIndex2 = 2;
                                    break;
                                }

                            case 3:
                                {
                                    photoWindow2 = SEMain.FrmPanoramo;
                                    wndName2 = SEMain.FrmPanoramo.Text;
                                    wndIndex2 = 4;
                                    break;
                                }
                        }
                        if (photoWindow2 != null && photoWindow2.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            result = SEInsp.CreateAndSavePhoto(2, wndIndex2, ref noGraphic);
                        }
                        else
                        {
                            frmBase.SE.Msg(SEMain.strAutoPicFormIsClosed.Text + " " + wndName2);
                        }
                        break;
                    }

                case "PHOTO_SIDESCAN":
                    {
                        // The fixed-window photo cases pass slot 0 and a fixed window index (1
                        // main, 2 front view, 4 panorama), and take the photo only when that form
                        // is open.
                        if (SEMain != null && SEMain.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            result = SEInsp.CreateAndSavePhoto(0, 1, ref noGraphic);
                        }
                        else
                        {
                            frmBase.SE.Msg(SEMain.strAutoPicFormIsClosed.Text + " ScanExplorer Main Window");
                        }
                        break;
                    }

                case "PHOTO_FRONTVIEW":
                    {
                        if (SEMain.FrmFront != null && SEMain.FrmFront.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            result = SEInsp.CreateAndSavePhoto(0, 2, ref noGraphic);
                        }
                        else
                        {
                            frmBase.SE.Msg(SEMain.strAutoPicFormIsClosed.Text + " ScanExplorer Frontview Window");
                        }
                        break;
                    }

                // No photo is made for the 3D view, so the result is an empty string.
                case "PHOTO_3DVIEW":
                    break;

                case "PHOTO_PANOVIEW":
                    {
                        if (SEMain.FrmPanoramo != null && SEMain.FrmPanoramo.IsOpen)
                        {
                            clsGraphic noGraphic = null;
                            result = SEInsp.CreateAndSavePhoto(0, 4, ref noGraphic);
                        }
                        else
                        {
                            frmBase.SE.Msg(SEMain.strAutoPicFormIsClosed.Text + " ScanExplorer Panoview Window");
                        }
                        break;
                    }

                // Returns the current clock-hour position as text.
                case "CLOCKH":
                    result = SEMain.Insp.Pos.ClockH.ToString();
                    break;

                // Returns one more than the largest graphic Id, for example 8 for Ids 3, 7 and 5,
                // and "0" for an empty list, since maxId starts at -1.
                case "NEXTGRAPHICID":
                    {
                        int maxId = -1;
                        foreach (clsGraphic graphic in SEInsp.GraphicList)
                        {
                            if (graphic.Id > maxId)
                            {
                                maxId = graphic.Id;
                            }
                        }
                        result = (maxId + 1).ToString();
                        break;
                    }

                // An unknown name goes to the user as a message and also returns an empty string,
                // so the client cannot tell it apart from a query that produced nothing.
                default:
                    frmBase.SE.Msg("Unknown parameter in clsInterface.GetScanExParam: " + sParam);
                    result = "";
                    break;
            }
            // Logs the query with its result at the top of txtIn, but only while the message
            // window is visible.
            if (_frmMsg != null && _frmMsg.Visible)
            {
                _frmMsg.txtIn.Text = "GetScanExParam(" + sParam + "): return: " + result + "\r\n" + _frmMsg.txtIn.Text;
            }
            return result;
        }

        /// <summary>
        /// Runs one command from the COM client and returns whether it was handled. Unknown
        /// commands return false. The command is logged before it runs, and the project loading
        /// commands also send "LOADED" back through the event.
        /// </summary>
        public bool MsgFromValvaRia(string msg, string parms)
        {
            bool result;
            clsSE SE = frmBase.SE;
            // Logs the command before dispatching, so even commands that fail appear in the
            // window.
            if (_frmMsg != null && _frmMsg.Visible)
            {
                _frmMsg.txtIn.Text = msg + ": " + parms + "\r\n" + _frmMsg.txtIn.Text;
            }
            // Commands are matched case-insensitively.
            string m = msg.ToUpper();
            switch (m)
            {
                case "HIDE":
                    SE.FrmM1.Hide();
                    result = true;
                    break;

                case "SHOW":
                    SE.FrmM1.Show();
                    result = true;
                    break;

                case "INIT":
                    {
                        // INIT expects "arg0;arg1[;language]"; the third field is optional and
                        // defaults to an empty string.
                        string[] prms = parms.Split(';');
                        string initLanguage = "";
                        if (prms.Length > 2)
                        {
                            initLanguage = prms[2];
                        }
                        // Only a successful Init creates the main window, shows and repaints it,
                        // and marks it open; otherwise false is returned and no window is created.
                        if (SE.Init(prms[0], prms[1], initLanguage))
                        {
                            SE.CreateMain1();
                            SE.FrmM1.Show();
                            SE.FrmM1.Update();
                            SE.FrmM1.IsOpen = true;
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                        break;
                    }

                case "INIT2":
                    {
                        string[] prms = parms.Split(';');
                        // INIT2 expects at least seven fields: three Init arguments, then x, y,
                        // width and height of the rectangle handed to CreateValvaRiaCompareLayout.
                        // The rectangle is parsed before Init runs.
                        Rectangle CWnd = new Rectangle(Conversions.ToInteger(prms[3]), Conversions.ToInteger(prms[4]), Conversions.ToInteger(prms[5]), Conversions.ToInteger(prms[6]));
                        if (SE.Init(prms[0], prms[1], prms[2]))
                        {
                            SE.CreateMain1();
                            SE.CreateMain2();
                            // Creates both main windows and lays them out inside the given
                            // rectangle, for a side-by-side comparison.
                            SE.CreateValvaRiaCompareLayout(CWnd);
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                        break;
                    }

                case "LOADPROJECT":
                    {
                        // An empty parameter string is rejected with a message before the main
                        // window is touched.
                        if (Operators.CompareString(parms, "", false) != 0)
                        {
                            if (SE.FrmM1 != null)
                            {
                                string[] prms = parms.Split(';');
                                string projFile = prms[0];
                                string sectFile = "";
                                // The format is "projectFile[;sectionFile]"; without a second
                                // field, an empty section file is passed.
                                if (prms.Length > 1)
                                {
                                    sectFile = prms[1];
                                }
                                if (SE.FrmM1.LoadProject(projFile, sectFile, ""))
                                {
                                    // Tells the client the project finished loading before
                                    // returning true; a failed load sends nothing.
                                    SendMsgToValvaRia("LOADED", "");
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else
                            {
                                frmBase.SE.Msg(SE.FrmM1, "cInterFace.MsgFromValvaRia: LOADPROJECT: SE.FrmM1 is nothing.");
                                result = false;
                            }
                        }
                        else
                        {
                            frmBase.SE.Msg(SE.FrmM1, "cInterFace.MsgFromValvaRia: LOADPROJECT: no parameters passed.");
                            result = false;
                        }
                        break;
                    }

                case "LOAD2PROJECTS":
                    {
                        // LOAD2PROJECTS expects "project1;project2;sectionFile", and both windows
                        // load with the same section file.
                        if (Operators.CompareString(parms, "", false) == 0)
                        {
                            frmBase.SE.Msg(frmBase.SE.FrmM1, "cInterFace.MsgFromValvaRia: LOAD2PROJECTS: no parameters passed.");
                            result = false;
                            break;
                        }
                        if (SE.FrmM1 != null)
                        {
                            string[] prms = parms.Split(';');
                            string projFile = prms[0];
                            string project = prms[1];
                            string sectFile = prms[2];
                            // The non-short-circuit & makes the second window load even when the
                            // first load fails; the command succeeds only if both loads do.
                            if (SE.FrmM1.LoadProject(projFile, sectFile, "") & SE.FrmM2.LoadProject(project, sectFile, ""))
                            {
                                // Turns off the open-second-project menu entry in both windows
                                // once both projects are loaded.
                                SE.FrmM1.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
                                SE.FrmM2.UltraToolbarsManager1.Tools["Menu1.mnuFile.mnuOpenSecond"].SharedProps.Enabled = false;
                            }
                            else
                            {
                                result = false;
                                break;
                            }
                            // Reached only after both loads succeed; "LOADED" is sent once for the
                            // pair.
                            SendMsgToValvaRia("LOADED", "");
                            result = true;
                            break;
                        }
                        frmBase.SE.Msg(SE.FrmM1, "cInterFace.MsgFromValvaRia: LOAD2PROJECTS: frmBase.SE.FrmM1 is nothing.");
                        result = false;
                        break;
                    }

                case "SETPOSITION":
                    {
                        string[] prms = parms.Split(';');
                        clsInspection SEInsp = SE.FrmM1.Insp;
                        float distM = 0f;
                        int clockH = 0;
                        int gId = -1;
                        // SETPOSITION expects "distance[;clockHour[;graphicId]]"; missing fields
                        // leave distance 0, clock hour 0 and graphic id -1.
                        if (prms.Length > 0)
                        {
                            distM = Conversions.ToSingle(prms[0]);
                            // A distance given in feet is converted to metres before any further
                            // step, so the inversion below always works in metres.
                            if (clsGraphic.eUnit == clsUC.enmMeasureUnit.Feet)
                            {
                                distM = (float)clsUC.ftTom((double)distM);
                            }
                        }
                        if (prms.Length > 1)
                        {
                            clockH = Conversions.ToInteger(prms[1]);
                        }
                        if (prms.Length > 2)
                        {
                            gId = Conversions.ToInteger(prms[2]);
                        }
                        if (SEInsp.ShowDistInverted)
                        {
                            // Maps the client's distance onto the inverted scale, for example
                            // MaxDistMM 50000, OffsetDistMM 1000 and an input of 10 give 49 - 10 =
                            // 39 metres.
                            distM = (float)(((double)(SEInsp.MaxDistMM - SEInsp.OffsetDistMM)) / 1000.0 - distM);
                        }
                        sSSPos mWC = new sSSPos(distM, (float)clockH, -1);
                        // Hours below startH are shifted up by 12, which keeps the clock value in
                        // the range the position type counts from.
                        if (mWC.ClockH < sSSPos.startH)
                        {
                            mWC.ClockH = mWC.ClockH + 12f;
                        }
                        // Keeps the requested distance inside the inspection's MinDistMM to
                        // MaxDistMM range.
                        mWC.ClampDist(SEInsp.MinDistMM, SEInsp.MaxDistMM);

                        // Check if we actually need to set SE pos
                        if (SEInsp.SelectedGraphic != null && SEInsp.SelectedGraphic.Id == gId)
                        {
                            result = true;
                            break;
                        }
                        // With a graphic id, the position comes from that graphic when one is
                        // found; the requested position is used only as a fallback when no graphic
                        // has that id.
                        if (gId != -1)
                        {
                            // Setting SelectedGraphicByID is what selects the graphic;
                            // SelectedGraphic is read right after to see whether one matched.
                            SEInsp.SelectedGraphicByID = gId;
                            if (SEInsp.SelectedGraphic == null)
                            {
                                frmBase.SE.Msg(SE.FrmM1, "No graphic found with id: " + gId.ToString());
                                SEInsp.Pos = mWC;
                            }
                            else
                            {
                                // Warns when the two sides disagree by more than 20 DistMM units,
                                // for example a graphic at 5000 with a request at 5030, but the
                                // position is still taken from the graphic.
                                if (mWC.DistMM < SEInsp.SelectedGraphic.Position.DistMM - 20 | mWC.DistMM > SEInsp.SelectedGraphic.Position.DistMM + 20)
                                {
                                    frmBase.SE.Msg(SE.FrmM1, SE.FrmM1.strDistDiff.Text + "\r\nGraphic ID: " + gId.ToString() + "\r\nValvaRia: " + clsUC.LenStr((float)mWC.DistMM, clsGraphic.eUnit) + "\r\nScanExplorer: " + clsUC.LenStr((float)SEInsp.SelectedGraphic.Position.DistMM, clsGraphic.eUnit));
                                }
                                // The graphic's own position wins over the requested one.
                                SEInsp.Pos = SEInsp.SelectedGraphic.Position;
                                // In the panorama view, clock hour 0 selects the default view
                                // angle, and any other hour turns the viewer to the position's
                                // angle in degrees, rounded to an integer.
                                if (SEInsp.ScanApp == enmScanApp.PanoView)
                                {
                                    if (clockH == 0)
                                    {
                                        SE.FrmM1.FrmPanoramo.SetPanoViewerPhiBI0();
                                    }
                                    else
                                    {
                                        SE.FrmM1.FrmPanoramo.SetPanoViewerPhi((int)Math.Round((double)SEInsp.Pos.GetDegrees()));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no graphic id, any selection is cleared and the clamped
                            // requested position is applied directly.
                            SEInsp.SelectedGraphic = null;
                            SEInsp.Pos = mWC;
                            if (SEInsp.ScanApp == enmScanApp.PanoView)
                            {
                                if (clockH == 0)
                                {
                                    SE.FrmM1.FrmPanoramo.SetPanoViewerPhiBI0();
                                }
                                else
                                {
                                    SE.FrmM1.FrmPanoramo.SetPanoViewerPhi((int)Math.Round((double)SEInsp.Pos.GetDegrees()));
                                }
                            }
                        }
                        // Every path that changes the position ends with a sync of all forms from
                        // the first main window.
                        SE.SyncForms(SE.FrmM1, true, true);
                        result = true;
                        break;
                    }

                case "OBSERVATIONISOPEN":
                    {
                        // Shows a wait cursor on four forms while the client holds an observation
                        // open; OBSERVATIONISCLOSED restores the arrow cursor.
                        SE.FrmM1.Cursor = Cursors.WaitCursor;
                        SE.FrmM1.FrmFront.Cursor = Cursors.WaitCursor;
                        SE.FrmM1.FrmOverview.Cursor = Cursors.WaitCursor;
                        SE.FrmM1.Frm3DView.Cursor = Cursors.WaitCursor;
                        SE.ObservationIsOpen = true;
                        SE.SyncForms(SE.FrmM1, true, true);

                        // parms is only the graphic id; a mismatch with the current observation
                        // graphic is written to the console and does not change the result.
                        int gId2 = Conversions.ToInteger(parms);
                        clsInspection SEInsp2 = SE.FrmM1.Insp;
                        if (SEInsp2.ObservationGraphic != null && SEInsp2.ObservationGraphic.Id != gId2)
                        {
                            Console.WriteLine("Error mismatch of graphic id's between SE & WC");
                        }
                        result = true;
                        break;
                    }

                case "OBSERVATIONISCLOSED":
                    {
                        SE.FrmM1.Cursor = Cursors.Arrow;
                        SE.FrmM1.FrmFront.Cursor = Cursors.Arrow;
                        SE.FrmM1.FrmOverview.Cursor = Cursors.Arrow;
                        SE.FrmM1.Frm3DView.Cursor = Cursors.Arrow;
                        SE.ObservationIsOpen = false;
                        SE.SyncForms(SE.FrmM1, true, true);
                        int gId3 = Conversions.ToInteger(parms);
                        clsInspection SEInsp3 = SE.FrmM1.Insp;
                        // The id decides the outcome: -1 only marks the observation graphic as no
                        // longer held by the client, while a matching id drops the observation
                        // graphic altogether. Any other id changes nothing.
                        if (SEInsp3.ObservationGraphic != null)
                        {
                            if (gId3 == -1)
                            {
                                SEInsp3.ObservationGraphic.IsInValvaRia = false;
                            }
                            else if (gId3 == SEInsp3.ObservationGraphic.Id)
                            {
                                // Clearing ObservationGraphic means later PHOTO1 and PHOTO2 calls
                                // with an open observation return empty.
                                SEInsp3.ObservationGraphic = null;
                            }
                        }
                        result = true;
                        break;
                    }

                case "CHANGED":
                    {
                        clsInspection SEInsp = SE.FrmM1.Insp;
                        string[] prms = parms.Split(';');
                        // CHANGED expects "id;label[;opCode[;isLateral[;layer[;layerColor]]]]"; id
                        // and label are required, and missing later fields become empty or false.
                        int gId = Conversions.ToInteger(prms[0]);
                        string label = prms[1];
                        string opCode = prms.Length > 2 ? prms[2] : "";
                        // The && means the lateral flag is parsed only when a fourth field exists.
                        bool isLateral = prms.Length > 3 && Conversions.ToBoolean(prms[3]);
                        string layer = prms.Length > 4 ? prms[4] : "";
                        string layerColor = prms.Length > 5 ? prms[5] : "";
                        // Selecting by id moves the selection as a side effect, even when no
                        // graphic matches.
                        SEInsp.SelectedGraphicByID = gId;
                        clsGraphic graphic = SEInsp.SelectedGraphic;
                        if (graphic != null)
                        {
                            graphic.Label = label;
                            graphic.OpCode = opCode;
                            graphic.IsLateral = isLateral;
                            // The layer is copied only when preference bWCTakesOverRate is set and
                            // a layer is given; the colour additionally needs
                            // bWCTakesOverRateColor and a colour string.
                            if (SE.Prefs.bWCTakesOverRate & Operators.CompareString(layer, "", false) != 0)
                            {
                                graphic.Layer = layer;
                                if (SE.Prefs.bWCTakesOverRateColor & Operators.CompareString(layerColor, "", false) != 0)
                                {
                                    // The colour is parsed as an HTML colour, for example
                                    // "#FF0000" for red.
                                    graphic.PenLine.Color = ColorTranslator.FromHtml(layerColor);
                                }
                            }
                        }
                        SE.SyncForms(SE.FrmM1, true, true);
                        result = true;
                        break;
                    }

                case "SETSECTLENGTH":
                    {
                        clsInspection SEInsp = SE.FrmM1.Insp;
                        // Non-numeric input and lengths of zero or less are ignored silently; the
                        // command still returns true.
                        if (clsNum.IsNumeric(parms))
                        {
                            float sectLengthM = clsNum.ToSng(parms);
                            if (sectLengthM > 0f)
                            {
                                // Converts metres to whole millimetres, for example 12.5 becomes
                                // 12500.
                                SEInsp.SectLengthMM = (int)Math.Round((double)(sectLengthM * 1000f));
                                SE.SyncForms(SE.FrmM1, true, true);
                            }
                        }
                        result = true;
                        break;
                    }

                case "DELETED":
                    {
                        clsInspection SEInsp4 = SE.FrmM1.Insp;
                        // Selects the graphic and clears its IsInValvaRia flag; the graphic itself
                        // stays in the list.
                        int gId4 = Conversions.ToInteger(parms);
                        SEInsp4.SelectedGraphicByID = gId4;
                        if (SEInsp4.SelectedGraphic != null && SEInsp4.SelectedGraphic.IsInValvaRia)
                        {
                            SEInsp4.SelectedGraphic.IsInValvaRia = false;
                        }
                        result = true;
                        break;
                    }

                case "CREATEGRAPHIC":
                    {
                        clsInspection SEInsp = SE.FrmM1.Insp;
                        string[] prms = parms.Split(';');
                        int graphicId = Conversions.ToInteger(prms[0]);
                        bool idExists = false;
                        // Scans the whole list for the id from the first field, which must not
                        // already be in use.
                        foreach (clsGraphic graphic in SEInsp.GraphicList)
                        {
                            if (graphicId == graphic.Id)
                            {
                                idExists = true;
                            }
                        }
                        if (!idExists)
                        {
                            // The new graphic is built from the full parameter array, the id field
                            // included.
                            SEInsp.GraphicList.Add(new clsGraphic(SEInsp, prms));
                        }
                        else
                        {
                            // A duplicate id is reported to the user, nothing is added, and the
                            // command still returns true.
                            frmBase.SE.Msg(SE.FrmM1, "Graphic id allready exists: " + graphicId.ToString());
                        }
                        SE.SyncForms(SE.FrmM1, true, true);
                        result = true;
                        break;
                    }

                case "DELETEGRAPHIC":
                    {
                        frmMain SEMain = SE.FrmM1;
                        clsInspection SEInsp5 = SEMain.Insp;
                        int gId5 = Conversions.ToInteger(parms);
                        // Only positive ids are removed; zero, negative or unknown ids do nothing
                        // and still return true.
                        if (gId5 > 0)
                        {
                            SEInsp5.SelectedGraphicByID = gId5;
                            if (SEInsp5.SelectedGraphic != null)
                            {
                                SEInsp5.GraphicList.Remove(SEInsp5.SelectedGraphic);
                                SEMain.Invalidate();
                                SEMain.Cursor = Cursors.Arrow;
                                SEInsp5.SelectedGraphic = null;
                                // Marks the project as changed so the removal can be saved.
                                SEMain.SaveEnabled = true;
                                SE.SyncForms(SE.FrmM1, true, true);
                            }
                        }
                        result = true;
                        break;
                    }

                case "CLOSE":
                    // Closes the main window and disposes the shared clsSE only when the main
                    // window exists; CLOSE returns true either way.
                    if (SE.FrmM1 != null)
                    {
                        SE.FrmM1.Close();
                        SE.Dispose();
                    }
                    result = true;
                    break;

                default:
                    // Unrecognised commands are logged above but otherwise ignored, and return
                    // false.
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Raises MsgFromScanExplorer toward the COM client after logging the outgoing message, and
        /// does nothing beyond logging when no handler is attached.
        /// </summary>
        internal void SendMsgToValvaRia(string msg, string parms)
        {
            MsgEvent evnt;
            // Outgoing messages go to txtOut, newest first, but only while the window is visible.
            if (_frmMsg != null && _frmMsg.Visible)
            {
                _frmMsg.txtOut.Text = msg + ": " + parms + "\r\n" + _frmMsg.txtOut.Text;
            }
            // Copying the delegate to a local means a handler removed after the null check cannot
            // leave a null to invoke.
            evnt = MsgFromScanExplorerEvent;
            if (evnt != null)
            {
                evnt(msg, parms);
            }
        }
        /// <summary>
        /// Explicit Iinterface members forward to the internal methods, so callers through either
        /// route get the same behaviour.
        /// </summary>
        void Iinterface.SendMsgToValvaRia(string msg, string parms)
        {
            this.SendMsgToValvaRia(msg, parms);
        }


        /// <summary>
        /// Creates the message window on first use and only shows it again afterwards; logging
        /// starts once it is visible.
        /// </summary>
        internal void ShowMsgWindow()
        {
            if (_frmMsg == null)
            {
                _frmMsg = new frmMsg();
                _frmMsg.Show();
            }
            else
            {
                _frmMsg.Show();
            }
        }
        void Iinterface.ShowMsgWindow()
        {
            this.ShowMsgWindow();
        }

        /// <summary>
        /// Closes and releases the message window and lowers the instance count. The shared clsSE
        /// is not disposed here; that happens only through the CLOSE command.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_frmMsg != null)
                {
                    _frmMsg.Close();
                    _frmMsg.Dispose();
                    _frmMsg = null;
                }
                // Any exception in the cleanup is written to the log as severe and not rethrown,
                // so a COM client calling Dispose never receives an error from it.
                _SEInstancesStarted -= 1;
            }
            catch (Exception ex)
            {
                // SetProjectError and ClearProjectError bracket the logging as Visual Basic's
                // error-state calls do, leaving no error recorded once the catch ends.
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                clsLogging.WriteMsg(clsLogging.enmMsgTypes.Severe, clsCore.enmClassTypes.WindowsForm, "cInterface", "Dispose", exception.ToString());
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// The IDisposable, Iinterface and _cInterface Dispose entry points all call the same
        /// public Dispose.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            this.Dispose();
        }
        void Iinterface.Dispose()
        {
            this.Dispose();
        }
        void cInterface._cInterface.Dispose()
        {
            this.Dispose();
        }
    }
}
