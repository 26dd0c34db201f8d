using TORLATIX.Core;
using System;
using System.Drawing;
using System.Security.Permissions;

using System.Windows.Forms;
using TIS.Imaging;
using ValvaRia.VideoInterfaces;
using ValvaRia.VideoOverlay;


namespace TORLATIX.Tech.Multimedia
{
    /// <summary>
    /// Class derived from NativeWindow and used to subclass the video window to enable
    /// * mouse wheel processing to allow zooming or mouse controlled positioning within the file
    /// * left mouse button down processing to allow resetting the position or toggling play pauses state
    /// * left mouse button move while down processing to allow rotation of 3D cameras
    /// * left mouse button up processing to stop 3D camera rotation
    /// * left mouse button obtaining focus processing to allow for mouse wheel processing (wheel by default is only working on the window having focus)
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    internal class VideoPlayerWindowListener : NativeWindow
    {
        /// <summary>
        /// Tupe of the logging message
        /// </summary>
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.TRACE;

        /// <summary>
        /// Class Type of this class
        /// </summary>
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.TECH;

        /// <summary>
        /// Class Name of this class
        /// </summary>
        private const string CLASS_NAME = "VideoPlayerWindowListener";

        /// <summary>
        /// Reference of setting handle for debugging purposes
        /// </summary>
        internal clsVideoPlayback m_VideoPlayer = null;  // videoplayer => this will be our backreference

        /// <summary>
        /// Window handle of the video window of the clsVideoPlay class implementing the GUID based FG for playing movies
        /// </summary>
        private IntPtr m_hWnd;                           // videowindow

        /// <summary>
        /// Maximum position in the video file used to check the logical positioning
        /// </summary>
        private double m_maxPos;                         // for positioning from mouse wheel

        /// <summary>
        /// flag if Win10 is running
        /// </summary>
        private bool m_IsWin10;                          // flag to enable special Win10 handling

        /// <summary>
        /// Size of the window
        /// </summary>
        private System.Drawing.Size m_WindowSize;        // if video window is resized it has to be updated her as well

        /// <summary>
        /// Determines if the longer step (Ctrl pressed) is played or the shorter one
        /// </summary>
        private bool m_5StepMode;

        /// <summary>
        /// Flag to log the capture subscribed WndProc messages
        /// </summary>
        private bool m_logCapturedMessages;

        /// <summary>
        /// Flag to log all used WndProc messages
        /// </summary>
        private bool m_logUsedMessages;

        /// <summary>
        /// Flag to log Mouse control mouse move WM_MOUSE messages
        /// </summary>
        private bool m_logMouseMoveMessages;            // enable/disable logging of log mouse WM_MOUSE messages, default false, -> spamming of logging

        /// <summary>
        /// Flag to log NOT used WndProc messages
        /// </summary>
        private bool m_logNotUsedMessages;

        /// <summary>
        /// Needed to get the delta movement needed for rotating the 3D camera implementation
        /// </summary>
        private Point m_LastDragPos = new Point(-1, -1);

        /// <summary>
        /// Step size 1, used if no Ctrl button or no Alt button or lots key ( Caps or Num or Scroll ) is pressed
        /// </summary>
        private double m_StepSize1;

        /// <summary>
        /// Step size 2, used if Ctrl button is pressed, no Alt button and no key ( Caps or Num or Scroll ) is pressed
        /// </summary>
        private double m_StepSize2;

        /// <summary>
        /// Step size 3, used if Alt button is pressed, no Ctrl button and no key ( Caps or Num or Scroll ) is pressed
        /// </summary>
        private double m_StepSize3;

        /// <summary>
        /// Step size 4, used if Ctrl and Alt buttons are pressed and no key ( Caps or Num or Scroll ) is pressed
        /// key ( Caps or Num or Scroll ) is pressed
        /// </summary>
        private double m_StepSize4;

        /// <summary>
        /// Step size 5, if no Ctrl and no Alt button is pressed but at least one key ( Caps or Num or Scroll ) is pressed
        /// </summary>
        private double m_StepSize5;

        /// <summary>
        /// Set the maximum position in the video file. Needed for logical video file navigation.
        /// </summary>
        public double MaxPos
        {
            // This is the upper bound for wheel navigation. Positions past it are clamped to it.
            set
            { m_maxPos = value; }
        }

        /// <summary>
        /// Set ouf variable containing the step size for a normal, non modified punkt navigation
        /// </summary>
        public double StepSize1
        {
            // Each step size is multiplied by the wheel depth, so its sign and unit follow the
            // player's position value.
            set { m_StepSize1 = value; }
        }

        /// <summary>
        /// Set ouf variable containing the step size for Ctrl punkt navigation
        /// </summary>
        public double StepSize2
        {
            set { m_StepSize2 = value; }
        }

        /// <summary>
        /// Set ouf variable containing the step size for Alt punkt navigation
        /// </summary>
        public double StepSize3
        {
            set { m_StepSize3 = value; }
        }

        /// <summary>
        /// Set ouf variable containing the step size for Ctrl-Alt punkt navigation
        /// </summary>
        public double StepSize4
        {
            set { m_StepSize4 = value; }
        }

        /// <summary>
        /// Set ouf variable containing the step size for  punkt navigation with Caps, Num or Scroll key is pressed
        /// </summary>
        public double StepSize5
        {
            set { m_StepSize5 = value; }
        }

        /// <summary>
        /// Set ouf variable which of the ctrl and alt keys shall be evluated
        /// </summary>
        public bool Enable5StepMode
        {
            // This switches between two key schemes. When false, the Ctrl and Alt bits from the
            // message decide and Shift doubles the step. When true, the keyboard state decides and
            // step size 5 becomes reachable with Ctrl+Alt.
            set { m_5StepMode = value; }
        }

        /// <summary>
        /// Set ouf variable of the log switch specifying if the captured but not used message should be logged
        /// </summary>
        public bool LogCapturedMessages
        {
            set { m_logCapturedMessages = value; }
        }

        /// <summary>
        /// Set our variable of the log switch specifying if the used message should be logged
        /// </summary>
        public bool LogUsedMessages
        {
            set { m_logUsedMessages = value; }
        }

        /// <summary>
        /// Set our variable of the log switch specifying if the mouse control mouse move message should be logged
        /// </summary>
        public bool LogMouseControlMouseMoveMessages
        {
            set { m_logMouseMoveMessages = value; }
        }

        /// <summary>
        /// Set our variable of the log switch specifying if the captured but not used message hsould be logged
        /// </summary>
        public bool LogNotUsedMessages
        {
            set { m_logNotUsedMessages = value; }
        }


        /// <summary>
        /// Assign/change the window of the video playback instance the subclassed window shall listen to
        /// </summary>
        /// <param name="hwnd"></param>
        public void AssignVideoHandle(IntPtr hwnd)
        {
            clsWinAPI.RECT l_Win;
            l_Win = new clsWinAPI.RECT();

            // m_VideoPlayer must be set before this call because its instance ID is read here.
            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "AssignVideoHandle", "Assigning new video handle. Player instance: " + m_VideoPlayer.__InstanceID);

            m_hWnd = hwnd;

            // The client rectangle gives the initial size used to scale drag deltas until the
            // first WM_SIZE arrives.
            clsWinAPI.GetClientRect(hwnd, ref l_Win);
            m_WindowSize.Width = l_Win.right - l_Win.left;
            m_WindowSize.Height = l_Win.bottom - l_Win.top;

            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "AssignVideoHandle", "window size: " + m_WindowSize.ToString());

            // Subclassing starts only after the handle and size are stored. From then on WndProc
            // receives this window's messages.
            AssignHandle(hwnd);
        }

        /// <summary>
        /// Release the video player window
        /// </summary>
        public void ReleaseVideoHandle()
        {
            // The -1 size marks that no window is assigned. It stays until the next
            // AssignVideoHandle call or WM_SIZE.
            m_WindowSize.Width = -1;
            m_WindowSize.Height = -1;
            // After release, messages go directly to the window's own procedure again and WndProc
            // is no longer called.
            ReleaseHandle();
        }

        /// <summary>
        /// Callback called when this class is assigned to a window handle.
        /// Placed her for forcing debugging if our window gets new window handle
        /// </summary>
        /// <param name="sender">calling instance</param>
        /// <param name="e">unused parameter</param>
        internal void OnHandleCreated(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Callback called when window handle data is released
        /// </summary>
        /// <param name="sender">calling instance</param>
        /// <param name="e">unused parameter</param>
        internal void OnHandleDestroyed(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Callback called on handle change
        /// </summary>
        protected override void OnHandleChange()
        {
            // This runs on every assign and release, so the log shows each handle change,
            // including the zero handle after release.
            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "OnHandleChange", "new handle: " + Handle.ToString());
        }


        /// <summary>
        /// This class is responsible of all messages send to our video output window wH in client video client
        /// StateBit for capturing mouse input on receiving window:
        /// a) windows message WM_MOUSEACTIVATE => to assign the focus to the callig wH (whwn clicking on a disconnected wH of a closed instance
        /// b) windwos messages WM_MOUSEWHEEL => to allow mouse controlled video positioning
        /// These message are captured and used for positioning a video playback (=the only possibility to give a video
        /// far navigation cursor enabilities without changing the dll).
        /// 
        /// Prequisite hereby is only a single video playback per client & wH combination and including the unit test!
        /// </summary>
        /// <param name="m">Forwarded message</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            string l_Out;
            int x, y;
            bool l_WndProcCalled = true;

            // Values that are not defined in WM_Messages still cast without error and reach the
            // default branch.
            clsWinAPI.WM_Messages l_Msg = (clsWinAPI.WM_Messages)m.Msg;

            switch (l_Msg)
            {
                case clsWinAPI.WM_Messages.WM_MOUSEACTIVATE:

                    if (m_logCapturedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }

                    // Taking focus on activation lets later wheel messages reach this window.
                    clsWinAPI.SetFocus(Handle);
                    break;

                case clsWinAPI.WM_Messages.WM_MOUSEMOVE:

                    // This has its own switch because mouse moves would otherwise flood the log.
                    if (m_logMouseMoveMessages)
                    {
                        LogWndProgMessage(ref m);
                    }

                    // Outside Win10, focus is forced on every mouse move, because wheel messages
                    // reach only the focused window.
                    if (!m_IsWin10)
                    {
                        clsWinAPI.SetFocus(Handle);
                    }

                    // A negative X marks that no drag is in progress. WM_LBUTTONUP writes -1 and a
                    // plain left-button press stores a real point.
                    if (m_LastDragPos.X >= 0)
                    {
                        // check for capturing mouse movements for camera rotation on 3D sources
                        x = m.LParam.ToInt32();
                        // LParam packs the client x in the low word and y in the high word. The
                        // delta is taken against the last stored drag point.
                        Point l_Delta = new Point((x & 0xFFFF) - m_LastDragPos.X, ((x >> 16) & 0xFFFF) - m_LastDragPos.Y);

                        // The delta is scaled to a percentage of the client size. For example, a
                        // 20 px move in a 400 px wide window gives 5.0. The size comes from
                        // AssignVideoHandle or the latest WM_SIZE.
                        float l_X = l_Delta.X * 100f / m_WindowSize.Width;
                        float l_Y = l_Delta.Y * 100f / m_WindowSize.Height;

                        PointF l_Data = new PointF(l_X, l_Y);
                        // The Point(int) constructor splits the packed LParam the same way, low
                        // word to X and high word to Y, so the next move is measured from here.
                        m_LastDragPos = new Point(x);                   // last Pos for next movement message
                        m_VideoPlayer.SetValue(enmVPFuncID.enm_VP_RelativeMousePosVector, l_Data);
                    }
                    break;

                case clsWinAPI.WM_Messages.WM_MOUSELEAVE:
                    if (m_logCapturedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }
                    break;

                case clsWinAPI.WM_Messages.WM_MOUSEWHEEL:

                    // this means: the VideoWindow has focus, which is done on moving the mouse wheel on the video output window

                    int l_WParam = unchecked((int)m.WParam.ToInt64());
                    // The low byte holds the MK_ flags for modifier keys and mouse buttons that
                    // were down during the wheel event.
                    clsWinAPI.MK_VKeys l_Keys = (clsWinAPI.MK_VKeys)(l_WParam & 0xFF);
                    // The wheel delta sits in the high word of WParam and one notch is 120. The
                    // arithmetic shift keeps its sign, so a delta of -240 gives a depth of -2 and
                    // 360 gives 3. Partial deltas below 120 truncate toward zero and give a depth
                    // of 0.
                    int l_Depth = (l_WParam >> 16) / 120;

                    if (m_logUsedMessages)
                    {
                        l_Out = ", d=" + l_Depth + ", keys=" + l_Keys;
                        clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "Message: " + ((clsWinAPI.WM_Messages)m.Msg).ToString() + ", WParam: 0x" + m.WParam.ToString("X") + l_Out);
                    }

                    // Zoom is used only when no flag at all is set. Any held mouse button or
                    // modifier sends the wheel to position navigation instead.
                    if (l_Keys == clsWinAPI.MK_VKeys.None)
                    {
                        m_VideoPlayer.SetValue(enmVPFuncID.enm_VP_Zoom, (double)l_Depth);
                    }
                    else
                    {
                        // this modifies the compare on the point navigation only in driection keys enabled PN
                        double l_PNMove = 0.0;
                        // In the default mode the step comes from the Ctrl and Alt bits carried in
                        // the message, and Shift doubles whatever step was picked.
                        if (m_5StepMode == false)
                        {
                            switch (l_Keys & (clsWinAPI.MK_VKeys.Ctrl | clsWinAPI.MK_VKeys.Alt))
                            {
                                case clsWinAPI.MK_VKeys.Ctrl:
                                    l_PNMove = m_StepSize2;
                                    break;

                                case clsWinAPI.MK_VKeys.Alt:
                                    l_PNMove = m_StepSize3;
                                    break;

                                case (clsWinAPI.MK_VKeys.Ctrl | clsWinAPI.MK_VKeys.Alt):
                                    l_PNMove = m_StepSize4;
                                    break;

                                default:
                                    l_PNMove = m_StepSize1;
                                    break;
                            }

                            if ((l_Keys & clsWinAPI.MK_VKeys.Shift) == clsWinAPI.MK_VKeys.Shift)
                            {
                                l_PNMove *= 2;
                            }
                        }
                        else
                        {
                            // modifier keys pressed:
                            //  none          : stepSize 1
                            //  Ctrl          : stepSize 2
                            //  Shift         : stepSize 3
                            //  Ctrl + Shift  : stepSize 4
                            //  Ctrl + Alt    : stepSize 5
                            switch (Control.ModifierKeys)
                            {
                                case Keys.Control:
                                    l_PNMove = m_StepSize2;
                                    break;

                                case Keys.Shift:
                                    l_PNMove = m_StepSize3;
                                    break;

                                case (Keys.Control | Keys.Shift):
                                    l_PNMove = m_StepSize4;
                                    break;

                                case (Keys.Control | Keys.Alt):
                                    l_PNMove = m_StepSize5;
                                    break;

                                default:
                                    l_PNMove = m_StepSize1;
                                    break;
                            }
                        }

                        // use negative depth for inverting forward and backward moves
                        l_PNMove *= (-1 * l_Depth);

                        // get running position
                        double l_RunningPos = (double)m_VideoPlayer.GetValue(enmVPFuncID.enm_VP_CurrentPosition);

                        l_RunningPos += l_PNMove;

                        // The new position is clamped to the range 0 to m_maxPos. Until MaxPos is
                        // set, m_maxPos is 0, so every wheel step lands on 0.
                        if (l_RunningPos < 0.0)
                            l_RunningPos = 0.0;

                        if (l_RunningPos > m_maxPos)
                            l_RunningPos = m_maxPos;

                        if (m_logUsedMessages)
                        {
                            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "delta = " + l_PNMove + ", new pos = " + l_RunningPos);
                        }

                        m_VideoPlayer.SetValue(enmVPFuncID.enm_VP_Position, l_RunningPos);
                    }

                    // The wheel message is consumed here in both the zoom and navigate paths. It
                    // is not passed on to the window's own procedure, so that window never acts on
                    // it a second time.
                    l_WndProcCalled = false;
                    break;

                case clsWinAPI.WM_Messages.WM_LBUTTONDOWN:

                    if (m_logUsedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }

                    // check if left click on the video window causing the video player playing or pausing

                    clsWinAPI.MK_VKeys l_VKeyLB = (clsWinAPI.MK_VKeys)m.WParam.ToInt32();

                    // The WParam flags are compared for exact equality. A left click with any
                    // extra modifier or button down, other than the two combinations below, does
                    // nothing here.
                    if (l_VKeyLB == clsWinAPI.MK_VKeys.LeftButton)
                    {
                        m_LastDragPos = new Point(m.LParam.ToInt32());
                    }
                    else if (l_VKeyLB == clsWinAPI.MK_VKeys.LeftButton + clsWinAPI.MK_VKeys.RightButton)  // both mouse buttons pressed
                    {
                        m_VideoPlayer.ExecuteFunction(enmVPFuncID.enm_VP_ResetPosition);

                    }
                    else if (l_VKeyLB == (clsWinAPI.MK_VKeys.LeftButton + clsWinAPI.MK_VKeys.Ctrl))  // Ctrl + left key pressed
                    {
                        enmVPGraphState l_Status = (enmVPGraphState)m_VideoPlayer.GetValue(enmVPFuncID.enm_VP_GraphState);
                        enmVPGraphState e_Running = (enmVPGraphState)m_VideoPlayer.GetValue(enmVPFuncID.enm_VP_GraphState);
                        if (e_Running == enmVPGraphState.Running)
                        {
                            if (m_logUsedMessages)
                            {
                                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "WM_LBUTTONDOWN: Pause");
                            }

                            m_VideoPlayer.ExecuteFunction(enmVPFuncID.enm_VP_Pause);
                        }
                        else
                        {
                            if (m_logUsedMessages)
                            {
                                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "WM_LBUTTONDOWN: Run");
                            }
                            m_VideoPlayer.ExecuteFunction(enmVPFuncID.enm_VP_Run);
                        }
                    }
                    break;

                case clsWinAPI.WM_Messages.WM_LBUTTONUP:

                    if (m_logUsedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }
                    // Ending the drag sets the marker so later WM_MOUSEMOVE messages no longer
                    // send rotation vectors.
                    m_LastDragPos.X = -1;
                    m_LastDragPos.Y = -1;
                    break;

                case clsWinAPI.WM_Messages.WM_RBUTTONDOWN:
                    if (m_logUsedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }

                    clsWinAPI.MK_VKeys l_VKeyRB = (clsWinAPI.MK_VKeys)m.WParam.ToInt32();

                    if (l_VKeyRB == clsWinAPI.MK_VKeys.LeftButton + clsWinAPI.MK_VKeys.RightButton)  // both mouse buttons pressed
                    {
                        m_VideoPlayer.ExecuteFunction(enmVPFuncID.enm_VP_ResetPosition);
                    }
                    break;

                case clsWinAPI.WM_Messages.WM_MBUTTONUP:
                case clsWinAPI.WM_Messages.WM_LBUTTONDBLCLK:
                case clsWinAPI.WM_Messages.WM_MBUTTONDOWN:
                case clsWinAPI.WM_Messages.WM_RBUTTONUP:
                case clsWinAPI.WM_Messages.WM_RBUTTONDBLCLK:
                    if (m_logCapturedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }
                    break;

                case clsWinAPI.WM_Messages.WM_SIZE:

                    if (m_logUsedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }
                    // WM_SIZE carries the new client width in the low word and the height in the
                    // high word of LParam. Keeping the size current keeps the drag percentages
                    // correct after a resize.
                    y = m.LParam.ToInt32();
                    m_WindowSize.Width = y & 0xFFFF;
                    m_WindowSize.Height = (y >> 16) & 0xFFFF;

                    if (m_logUsedMessages)
                    {
                        clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "new window size: " + m_WindowSize.ToString());
                    }
                    break;

                // These two arrive very often and are passed on without being logged, even when
                // logging of unused messages is on.
                case clsWinAPI.WM_Messages.WM_SETCURSOR:
                case clsWinAPI.WM_Messages.WM_NCHITTEST:
                    // here we don't have to do anything
                    break;

                default:

                    if (m_logNotUsedMessages)
                    {
                        LogWndProgMessage(ref m);
                    }
                    break;
            }

            // ensure that the video window proceedes every message not processed by this class
            if (l_WndProcCalled)
            {
                base.WndProc(ref m);
            }
        }

        #region Helper functions for logging of handled mouse and key board messages..even if PosNavigation does not work with subclass....

        /// <summary>
        /// Helper function for logging handled windows messages wHile PosNavigation is using a subclassed video window
        /// </summary>
        /// <param name="m">The wndProg message</param>
        private void LogWndProgMessage(ref Message m)
        {
            // WParam is logged in hexadecimal so its flag bits can be read directly.
            clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "WndProc", "Message: " + ((clsWinAPI.WM_Messages)m.Msg).ToString() + ", WParam: 0x" + m.WParam.ToString("X"));
        }

        #endregion Helper functions for logging of handled mouse and key board messages..even if PosNavigation does not work with subclass....
    }
}
