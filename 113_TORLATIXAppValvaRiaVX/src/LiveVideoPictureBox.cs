/*
 * Hosts a live video picture box that routes mouse input in one of two ways, chosen when a
 * communication object is attached through SetReferingObjects. If that object reports it can take
 * mouse events, down, up, move and wheel events are passed straight to it with the control's
 * window handle. Otherwise the control edits the on-screen object chosen through OSDMouseObject. A
 * left press starts a 100 ms timer, moves only mark that the cursor has changed, and each tick
 * sends one move-to request, so dragging is throttled. The wheel nudges the object, and a left
 * release commits it with OSD_Set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TORLATIX.App.ValvaRia.VX.UI;
using TORLATIX.Tech.Multimedia;

namespace TORLATIX.App.ValvaRia.VX
{
    public class LiveVideoPictureBox : PictureBoxWithDoubleClick
    {
        #region CTOR

        public LiveVideoPictureBox() 
        {
            Initialize();
        }

        #endregion

        #region Member Fields

        private MiraRio.ValvaRiaCOMM m_ValvaRiaCOMM;
        private clsVCR m_VCR;
        /// <summary>
        /// True while a left drag without Ctrl is under way; MouseMove only flags new positions
        /// while it is set.
        /// </summary>
        private bool m_MoveActive;
        /// <summary>
        /// Set by any left press on a selected object, including with Ctrl, and lets wheel nudges
        /// through until the button is released.
        /// </summary>
        private bool m_WheelActive;
        /// <summary>
        /// The on-screen object that drags and the wheel act on; None (zero) makes the local
        /// handlers ignore input.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.OSDObjects m_MouseObject;
        /// <summary>
        /// Dirty flag between MouseMove and the timer tick: each move sets it and a tick clears it
        /// after sending a position, so a burst of moves within one interval yields a single
        /// request.
        /// </summary>
        private bool m_NewMousePos;
        private Timer m_TimerMouseMove;
        /// <summary>
        /// Cached from the feature query in SetReferingObjects; decides whether input is forwarded
        /// raw or handled locally.
        /// </summary>
        private bool m_SendVideoMouseEvents;
        /// <summary>
        /// True when the reported Windows version is 10.0 or later.
        /// </summary>
        private bool m_IsWin10;

        #endregion

        #region Initialization Stuff

        /// <summary>
        /// The mouse and resize handlers are attached only outside design mode.
        /// </summary>
        private void Initialize()
        {
            if (!this.DesignMode)
            {
                InitializeEventHandlers();
            }
        }

        private void InitializeEventHandlers()
        {
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseWheel);
            this.Resize += new EventHandler(LiveVideoPictureBox_Resize);
        }

        #endregion

        #region Singleton IDisposable

        private bool IsDisposed_VideoContainer = false;

        /// <summary>
        /// IsDisposed_VideoContainer makes any later call return at once. On managed disposal it
        /// detaches the handlers, which works with fresh delegate instances because delegates
        /// compare by target and method, then stops, unhooks and disposes the timer before the base
        /// class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed_VideoContainer)
            {
                return;
            }

            IsDisposed_VideoContainer = true;
            if (disposing)
            {
                this.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseDown);
                this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseMove);
                this.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseUp);
                this.MouseWheel -= new System.Windows.Forms.MouseEventHandler(this.LiveVideoPictureBox_MouseWheel);
                this.Resize -= new EventHandler(LiveVideoPictureBox_Resize);
                if(this.m_TimerMouseMove != null)
                {
                    this.m_TimerMouseMove.Stop();
                    this.m_TimerMouseMove.Tick -= new EventHandler(this.TimerMouseMove_Tick);
                    this.m_TimerMouseMove.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Implementaion

        /// <summary>
        /// SetReferingObjects must have run first, since both paths use the COMM object or the
        /// timer it sets up.
        /// </summary>
        private void LiveVideoPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                if (!m_IsWin10)
                {
                    // Windows 8 and previous versions are using
                    // a child form for video rendering, and
                    // the Select method of a child form must
                    // be used to be able to receive keyboard events

                    this.Select();
                }

                m_ValvaRiaCOMM.MouseDown(e, this.Handle);
            }
            else
            {
                if (m_MouseObject == 0)
                {
                    return;
                }

                // Focus is taken for any button once an object is selected, but only a left press
                // goes further.
                this.Select();
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                m_WheelActive = true;
                // With only Ctrl held, the press enables the wheel but not dragging, so the object
                // can be stepped without following the cursor; Ctrl plus another modifier fails
                // this equality and starts a drag.
                if (Control.ModifierKeys == Keys.Control)
                {
                    return;
                }
                m_MoveActive = true;
                // Marking a position as pending makes the first tick send the cursor position even
                // if the mouse never moves.
                m_NewMousePos = true;
                m_TimerMouseMove.Interval = 100;
                m_TimerMouseMove.Enabled = true;
            }
        }

        private void LiveVideoPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_SendVideoMouseEvents)
            {
                m_ValvaRiaCOMM.MouseUp(e, this.Handle);
            }
            else
            {
                if (m_TimerMouseMove == null)
                {
                    return;
                }
                // Stopping the timer first means no further move-to request follows the release.
                m_TimerMouseMove.Enabled = false;
                if (m_MouseObject == 0)
                {
                    m_MoveActive = false;
                    m_WheelActive = false;
                    return;
                }
                // Only a left release commits the object's placement; other buttons just end the
                // drag and wheel states.
                if (e.Button == MouseButtons.Left)
                {
                    m_ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.OSD_Set, 0, 0, 0, null);
                }
                m_MoveActive = false;
                m_WheelActive = false;
            }

        }

        private void LiveVideoPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_SendVideoMouseEvents)
            {
                this.m_ValvaRiaCOMM.MouseMove(e, this.Handle);
            }
            else if (m_MoveActive)
            {
                m_NewMousePos = true;
            }
        }

        private void LiveVideoPictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                m_ValvaRiaCOMM.MouseWheel(e, this.Handle);
            }
            else
            {
                if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.None)
                {
                    return;
                }

                if (!m_WheelActive)
                {
                    return;
                }

                // Measure and junction points move 15 units per notch, other objects 1. Integer
                // division runs first, so a Delta of 120 gives 15 or 1, -240 gives -30 or -2, and
                // a partial Delta of 60 gives 0.
                if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.Measure1
                    || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.Measure2
                    || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.JunctionStartPoint
                    || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.JunctionConnectionPoint)
                {
                    m_ValvaRiaCOMM.GraObjExecuteFunction(
                        global::ValvaRia.VideoInterfaces.Functions.GradObj_Move,
                        m_MouseObject,
                        ((float)(e.Delta / 120 * 15)),
                        null);
                }
                else
                {
                    m_ValvaRiaCOMM.GraObjExecuteFunction(
                        global::ValvaRia.VideoInterfaces.Functions.GradObj_Move,
                        m_MouseObject,
                        ((float)(e.Delta / 120)),
                        null);
                }
            }
        }

        /// <summary>
        /// Runs every 100 ms during a drag and skips ticks with no new movement. Otherwise it reads
        /// the current cursor position in client coordinates and sends it together with the client
        /// size.
        /// </summary>
        private void TimerMouseMove_Tick(object sender, EventArgs e)
        {
            if (!(m_NewMousePos))
                return;
            Point point = PointToClient(Control.MousePosition);
            m_ValvaRiaCOMM.GraObjExecuteFunction(
                global::ValvaRia.VideoInterfaces.Functions.GradObj_MoveTo,
                m_MouseObject,
                ClientSize,
                point);
            m_NewMousePos = false;
        }

        void LiveVideoPictureBox_Resize(object sender, EventArgs e)
        {
            // Refresh invalidates the control and repaints it at once after a size change.
            this.Refresh();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// comm must not be null because its feature query is called right away. The timer is
        /// disabled before the swap so a pending tick cannot act on the old binding. It is created
        /// only on the first call and reused afterwards, while the mouse-event feature and the
        /// Windows check are recomputed on every call.
        /// </summary>
        public void SetReferingObjects(MiraRio.ValvaRiaCOMM comm, clsVCR vcr)
        {
            if (m_TimerMouseMove != null)
            {
                this.m_TimerMouseMove.Enabled = false;
            }
            if (m_ValvaRiaCOMM != null)
            {
                m_ValvaRiaCOMM = null;
            }
            if (m_VCR != null)
            {
                m_VCR = null;
            }
            m_ValvaRiaCOMM = comm;
            m_VCR = vcr;

            this.m_SendVideoMouseEvents = this.m_ValvaRiaCOMM.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.CanEventMouse_Send, 0) != 0;
            this.m_IsWin10 = TORLATIX.Core.clsCore.GetWindowsVersion() >= new Version("10.0");

            if (m_TimerMouseMove == null)
            {
                m_TimerMouseMove = new Timer();
                m_TimerMouseMove.Enabled = false;
                m_TimerMouseMove.Interval = 100;
                m_TimerMouseMove.Tick += new EventHandler(TimerMouseMove_Tick);
            }
        }

        // Properties

        public global::ValvaRia.VideoInterfaces.OSDObjects OSDMouseObject
        {
            get
            {
                return m_MouseObject;
            }
            // The setter only assigns the value; a drag already in progress keeps its timer and
            // flags and moves whatever object is set now.
            set
            {
                m_MouseObject = value;
            }
        }

        #endregion
    }
}
