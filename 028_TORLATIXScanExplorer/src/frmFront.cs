/*
 * Shows the inspection at the current scan position in one of three views: forward (enmFVFront),
 * backward (enmFVBack), or a stitched panorama (enmFVTotal). It draws the camera image, the
 * graphic overlays, a red position marker and a clock ring, and for the enmSESElecard scan app it
 * hosts a video player in picVideo instead. CalcFVGeometry fills the shared geometry fields
 * (m_oRc, m_oSrcRc, m_oDstRc, m_fImgScale, the ellipse rectangles) and sets m_bIsInitialized, and
 * Paint draws nothing until that has happened. Paint maps stored positions to window points
 * through WndPosFromSSPos, and the mouse handlers map window points back through WndPosToSSPos to
 * create, move or select graphics or to drag the panorama angles. The view type and the panorama
 * angles are static fields, so every instance shares them, and SyncFV repaints the partner main
 * window's front form after they change.
 */
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;
using TORLATIX.Tech.Multimedia;
using TORLATIX.Tech.Multimedia.ScanExplorer;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TORLATIX.ScanExplorer
{
    internal class frmFront : frmBase
    {
        private IContainer components;

        /// <summary>
        /// Backing field for ContextMenu1. As with the other AccessedThroughProperty fields below,
        /// assign it through the property so the property setter can move the event handler from
        /// the old control to the new one.
        /// </summary>
        [AccessedThroughProperty("ContextMenu1")]
        private ContextMenu _ContextMenu1;

        [AccessedThroughProperty("grpStr")]
        private GroupBox _grpStr;

        [AccessedThroughProperty("strGamma")]
        private Label _strGamma;

        [AccessedThroughProperty("strBackView")]
        private Label _strBackView;

        [AccessedThroughProperty("strFrontView")]
        private Label _strFrontView;

        [AccessedThroughProperty("strKeepSpeed")]
        private Label _strKeepSpeed;

        [AccessedThroughProperty("strCorrectRoll")]
        private Label _strCorrectRoll;

        [AccessedThroughProperty("strSpeed")]
        private Label _strSpeed;

        [AccessedThroughProperty("strTotalView")]
        private Label _strTotalView;

        [AccessedThroughProperty("strTTPanel0")]
        private Label _strTTPanel0;

        [AccessedThroughProperty("picVideo")]
        private PictureBox _picVideo;

        [AccessedThroughProperty("videoScrollbar")]
        private HScrollBar _videoScrollbar;

        [AccessedThroughProperty("videoTimer")]
        private Timer _videoTimer;

        [AccessedThroughProperty("lblVideoError")]
        private Label _lblVideoError;

        [AccessedThroughProperty("strTTPanel3")]
        private Label _strTTPanel3;

        [AccessedThroughProperty("StatusBar")]
        private global::Infragistics.Win.UltraWinStatusBar.UltraStatusBar _StatusBar;

        [AccessedThroughProperty("strShowVideoProperties")]
        private Label _strShowVideoProperties;

        /// <summary>
        /// When true, Paint skips the graphic overlays and draws a dotted red frame instead, and a
        /// right click only opens the context menu. HideAllGraphics and the Hide Graphics menu item
        /// keep this flag and the menu check mark in step.
        /// </summary>
        private bool m_bGraphicsAreHidden;
        /// <summary>
        /// Scale from source-image pixels to window pixels, computed by CalcFVGeometry. For the
        /// enmSESPano app it is the fit scale multiplied by width/1040 (see
        /// UpdateScaleBaseOnImagePixels); WndPosFromSSPos and WndPosToSSPos both depend on it.
        /// </summary>
        private double m_fImgScale;
        /// <summary>
        /// Fit scale before the panorama adjustment. SetStatusBar shows it as a percentage in the
        /// window caption.
        /// </summary>
        private double m_ImgScaleForTitle;
        /// <summary>
        /// Set at the start of every MouseDown, whatever the button, and cleared on MouseUp and
        /// whenever a shape is finished by a click or double-click.
        /// </summary>
        private bool m_bMouseLeftIsDown;
        /// <summary>
        /// Window point of the last press. It is the drag origin for panorama rotation, and for the
        /// poly tools a press at the same pixel as the previous one adds no new vertex.
        /// </summary>
        private Point m_oMousePoint;
        private float m_fSpeedFactor;
        /// <summary>
        /// Step length in millimetres used when the edges of graphics are sampled into polylines
        /// for drawing; the constructor sets it to 50.
        /// </summary>
        private int m_iInterpolMM;
        /// <summary>
        /// Drawing area: the client rectangle minus the status bar height. Window coordinates are
        /// centred on its middle in both projection directions.
        /// </summary>
        private Rectangle m_oRc;
        /// <summary>
        /// Width of the thick masking pens (400 in the constructor); CalcFVGeometry grows
        /// m_oEllipseRc2 by half of it on each side.
        /// </summary>
        private int m_iEllipseT;
        /// <summary>
        /// Radius in pixels of the red circle that marks the current position (5 from the
        /// constructor).
        /// </summary>
        private int m_iRadiusPos;
        /// <summary>
        /// Holds twelve window points, one per clock hour, through which the front view draws its
        /// closed clock ring.
        /// </summary>
        private PointF[] m_oClockP;
        private Pen m_oRedPen1;
        private Pen m_oWhitePen5;
        private Pen m_oWhitePenT;
        private Pen m_oGrayPen5;
        private Pen m_oGrayPenT;
        /// <summary>
        /// Index chosen by Paint from the current distance. The mouse handlers and WndPosToSSPos
        /// use the value left by the last paint, and FVIndex exposes it.
        /// </summary>
        private int m_iFVindex;
        /// <summary>
        /// Distance in millimetres stored in the entry at m_iFVindex. Overlay culling and both
        /// projection directions measure axial offsets from it.
        /// </summary>
        private int m_iFVdistMM;
        private bool m_bWmpIsStarting;
        private string m_sCaption;
        private clsVec3 m_oTimer;
        /// <summary>
        /// True from a left press with the panorama tool and no selected graphic until the next
        /// left release; MouseMove only rotates the panorama while it is set.
        /// </summary>
        private bool m_bIsPanoDrag;
        /// <summary>
        /// Cached images for the total view. Paint reloads them only when the index or the gamma
        /// exponent changes, and disposes the old pair first.
        /// </summary>
        private Image m_oPanoBV;
        private Image m_oPanoFV;
        /// <summary>
        /// Output buffer for stitching the two images. UpdatePanoImgResolution reallocates it
        /// whenever its size no longer matches the source image.
        /// </summary>
        private Bitmap m_oPanoImg;
        /// <summary>
        /// Static, so every frmFront instance shares one view type, and the static WndPosFromSSPos
        /// overloads can read it without an instance.
        /// </summary>
        private static enmFrontViewType m_eCurrentView;
        /// <summary>
        /// Vertical panorama angle in radians, static and shared like m_fPanoPhi. MouseMove, the
        /// Ctrl+Up/Down keys and ResetView change it.
        /// </summary>
        private static double m_fPanoTheta;
        /// <summary>
        /// Panorama angles captured at the start of a drag. MouseMove computes the new angles from
        /// these plus the mouse offset, and MouseUp compares against them to tell a drag from a
        /// plain click.
        /// </summary>
        private double m_fPanoPhiDrag;
        private double m_fPanoThetaDrag;
        /// <summary>
        /// Index of the images cached in m_oPanoFV/m_oPanoBV. It starts at -1 so the first
        /// total-view paint always loads them.
        /// </summary>
        private int m_iLastFVindex;
        /// <summary>
        /// Gamma exponent the cached images were loaded with. It starts at 10.0, and any different
        /// GammaExp forces a reload.
        /// </summary>
        private double m_fLastGammaExponent;
        /// <summary>
        /// Equals pi/12 radians, which is 15 degrees; each Ctrl+arrow key press turns the panorama
        /// by this amount.
        /// </summary>
        private const double m_fPanotRot15 = 0.2617993877991494;

        /// <summary>
        /// Video player wrapper. It is null until ElecardInit creates it, and all Elecard* helpers
        /// except ElecardIsInitialized dereference it without checking.
        /// </summary>
        [AccessedThroughProperty("m_oElecardPlayer")]
        private clsVideoPlayback _m_oElecardPlayer;

        /// <summary>
        /// Return code of the last player command; ElecardInit and ElecardLoad turn it into their
        /// boolean result.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.enmRetCodes m_resElecard;
        /// <summary>
        /// Frame size of the loaded video, read once by videoInit and shown in the caption by
        /// SetStatusBar.
        /// </summary>
        private int m_iVideoImageW;
        private int m_iVideoImageH;
        /// <summary>
        /// Last player position in seconds, read by the timer tick and shown in the status bar.
        /// </summary>
        private double m_fVideoPos;
        private double m_fVideoDuration;
        /// <summary>
        /// Last distance the video was moved to by videoSetFromScanPos. It starts at int.MinValue
        /// so the first call always seeks.
        /// </summary>
        private int m_iLastVideoDistMM;
        /// <summary>
        /// Source rectangle in the first image (or in the panorama buffer for the Pano total view).
        /// Paint copies it into m_oDstRc.
        /// </summary>
        private Rectangle m_oSrcRc;
        /// <summary>
        /// Source rectangle in the back image, used only by the back view; CalcFVGeometry fills it
        /// for the Pano app.
        /// </summary>
        private Rectangle m_oSrcRc2;
        private Rectangle m_oDstRc;
        /// <summary>
        /// Vertical radius in image pixels: ViewRadiusX times FactorRY, or the panorama view radius
        /// in the Pano total view.
        /// </summary>
        private double m_fViewRadiusY;
        private double m_fScaledW;
        private double m_fScaled2RY;
        /// <summary>
        /// Bounding box of the visible image circle in window coordinates. The 5-pixel pen traces
        /// it to draw the circle outline.
        /// </summary>
        private Rectangle m_oEllipseRc;
        /// <summary>
        /// m_oEllipseRc grown by m_iEllipseT/2 on every side. A 400-pixel pen centred on this
        /// outline reaches 200 pixels inward, exactly to m_oEllipseRc, so it paints over everything
        /// outside the image circle out to 400 pixels.
        /// </summary>
        private Rectangle m_oEllipseRc2;
        private int m_iImgHeight;
        private int m_iImgWidth;
        /// <summary>
        /// Set only after CalcFVGeometry has computed the scale and rectangles without error; Paint
        /// returns early until then.
        /// </summary>
        private bool m_bIsInitialized;
        /// <summary>
        /// When true, Paint rotates the image itself by the per-index angle and draws the overlays
        /// without rotation; when false the overlays are rotated instead.
        /// </summary>
        private bool m_bRotateFV;

        [AccessedThroughProperty("m_oMnuContextShowFrontView")]
        private MenuItem _m_oMnuContextShowFrontView;

        [AccessedThroughProperty("m_oMnuContextShowBackView")]
        private MenuItem _m_oMnuContextShowBackView;

        [AccessedThroughProperty("m_oMnuContextCorrectGamma")]
        private MenuItem _m_oMnuContextCorrectGamma;

        [AccessedThroughProperty("m_oMnuContextKeepWindowTopMost")]
        private MenuItem _m_oMnuContextKeepWindowTopMost;

        [AccessedThroughProperty("m_oMnuContextHideGraphics")]
        private MenuItem _m_oMnuContextHideGraphics;

        [AccessedThroughProperty("m_oMnuContextCorrectRot")]
        private MenuItem _m_oMnuContextCorrectRot;

        [AccessedThroughProperty("m_oMnuContextShowVideoProps")]
        private MenuItem _m_oMnuContextShowVideoProps;

        [AccessedThroughProperty("m_oMnuContextSavePhoto")]
        private MenuItem _m_oMnuContextSavePhoto;

        [AccessedThroughProperty("m_oMnuContextDel")]
        private MenuItem _m_oMnuContextDel;

        [AccessedThroughProperty("m_oMnuContextEdit")]
        private MenuItem _m_oMnuContextEdit;

        [AccessedThroughProperty("m_oMnuContextDelPoint")]
        private MenuItem _m_oMnuContextDelPoint;

        [AccessedThroughProperty("m_oMnuContextFinishGraphic")]
        private MenuItem _m_oMnuContextFinishGraphic;

        /// <summary>
        /// Horizontal panorama angle in radians, static and shared. Pi faces forward and 0 faces
        /// backward, the same values that ResetView and the status bar toggle use.
        /// </summary>
        private static double m_fPanoPhi = Math.PI;

        /// <summary>
        /// Disposes the designer container, which owns videoTimer, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter removes ContextMenu1_Popup from the old menu and adds it to the new one, so
        /// the handler is always attached to whichever menu is current. The other event-bearing
        /// properties below follow the same pattern.
        /// </summary>
        internal virtual ContextMenu ContextMenu1
        {
            get
            {
                return _ContextMenu1;
            }
            // Synchronized locks on the instance for the duration of the setter, so two threads
            // cannot interleave the detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = ContextMenu1_Popup;
                ContextMenu contextMenu = _ContextMenu1;
                if (contextMenu != null)
                {
                    contextMenu.Popup -= e;
                }
                _ContextMenu1 = value;
                contextMenu = _ContextMenu1;
                if (contextMenu != null)
                {
                    contextMenu.Popup += e;
                }
            }
        }

        internal virtual GroupBox grpStr
        {
            get
            {
                return _grpStr;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _grpStr = value;
            }
        }

        internal virtual Label strGamma
        {
            get
            {
                return _strGamma;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strGamma = value;
            }
        }

        internal virtual Label strBackView
        {
            get
            {
                return _strBackView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strBackView = value;
            }
        }

        internal virtual Label strFrontView
        {
            get
            {
                return _strFrontView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strFrontView = value;
            }
        }

        internal virtual Label strKeepSpeed
        {
            get
            {
                return _strKeepSpeed;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strKeepSpeed = value;
            }
        }

        internal virtual Label strCorrectRoll
        {
            get
            {
                return _strCorrectRoll;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strCorrectRoll = value;
            }
        }

        internal virtual Label strSpeed
        {
            get
            {
                return _strSpeed;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strSpeed = value;
            }
        }

        internal virtual Label strTotalView
        {
            get
            {
                return _strTotalView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTotalView = value;
            }
        }

        internal virtual Label strTTPanel0
        {
            get
            {
                return _strTTPanel0;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTTPanel0 = value;
            }
        }

        /// <summary>
        /// Presses on the video picture box go to videoMouseDown, not to the form's own MouseDown
        /// handler, because the box covers the client area while video is shown.
        /// </summary>
        internal virtual PictureBox picVideo
        {
            get
            {
                return _picVideo;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                MouseEventHandler value2 = videoMouseDown;
                PictureBox pictureBox = _picVideo;
                if (pictureBox != null)
                {
                    pictureBox.MouseDown -= value2;
                }
                _picVideo = value;
                pictureBox = _picVideo;
                if (pictureBox != null)
                {
                    pictureBox.MouseDown += value2;
                }
            }
        }

        /// <summary>
        /// Dragging the scrollbar seeks the video through videoScrollbar_Scroll.
        /// </summary>
        internal virtual HScrollBar videoScrollbar
        {
            get
            {
                return _videoScrollbar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                ScrollEventHandler value2 = videoScrollbar_Scroll;
                HScrollBar scrollBar = _videoScrollbar;
                if (scrollBar != null)
                {
                    scrollBar.Scroll -= value2;
                }
                _videoScrollbar = value;
                scrollBar = _videoScrollbar;
                if (scrollBar != null)
                {
                    scrollBar.Scroll += value2;
                }
            }
        }

        /// <summary>
        /// Each Tick (every 200 ms, set in InitializeComponent) goes to videoTimer_Tick. The timer
        /// only runs while the video plays.
        /// </summary>
        internal virtual Timer videoTimer
        {
            get
            {
                return _videoTimer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value2 = videoTimer_Tick;
                Timer timer = _videoTimer;
                if (timer != null)
                {
                    timer.Tick -= value2;
                }
                _videoTimer = value;
                timer = _videoTimer;
                if (timer != null)
                {
                    timer.Tick += value2;
                }
            }
        }

        internal virtual Label lblVideoError
        {
            get
            {
                return _lblVideoError;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblVideoError = value;
            }
        }

        internal virtual Label strTTPanel3
        {
            get
            {
                return _strTTPanel3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTTPanel3 = value;
            }
        }

        /// <summary>
        /// The delegate type PanelClickEventHandler makes this bind to the StatusBar_PanelClick
        /// overload that takes PanelClickEventArgs.
        /// </summary>
        internal virtual global::Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar
        {
            get
            {
                return _StatusBar;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                Infragistics.Win.UltraWinStatusBar.PanelClickEventHandler value2 = StatusBar_PanelClick;
                Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar = _StatusBar;
                if (statusBar != null)
                {
                    statusBar.PanelClick -= value2;
                }
                _StatusBar = value;
                statusBar = _StatusBar;
                if (statusBar != null)
                {
                    statusBar.PanelClick += value2;
                }
            }
        }

        internal virtual Label strShowVideoProperties
        {
            get
            {
                return _strShowVideoProperties;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strShowVideoProperties = value;
            }
        }

        /// <summary>
        /// Designer layout. grpStr is a hidden group of labels whose Text values are translated and
        /// then copied into menu items and tooltips. The video controls start hidden, the scrollbar
        /// runs 0 to 1000, and the status bar has four panels: the direction icon, the position
        /// text, the percentage from fInclPC, and the selected graphic's offset.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            ContextMenu1 = new ContextMenu();
            grpStr = new GroupBox();
            strTTPanel3 = new Label();
            strTTPanel0 = new Label();
            strTotalView = new Label();
            strKeepSpeed = new Label();
            strGamma = new Label();
            strBackView = new Label();
            strShowVideoProperties = new Label();
            strFrontView = new Label();
            strCorrectRoll = new Label();
            strSpeed = new Label();
            picVideo = new PictureBox();
            videoScrollbar = new HScrollBar();
            videoTimer = new Timer(components);
            lblVideoError = new Label();
            StatusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            grpStr.SuspendLayout();
            ((ISupportInitialize)picVideo).BeginInit();
            ((ISupportInitialize)StatusBar).BeginInit();
            SuspendLayout();
            grpStr.Controls.Add(strTTPanel3);
            grpStr.Controls.Add(strTTPanel0);
            grpStr.Controls.Add(strTotalView);
            grpStr.Controls.Add(strKeepSpeed);
            grpStr.Controls.Add(strGamma);
            grpStr.Controls.Add(strBackView);
            grpStr.Controls.Add(strShowVideoProperties);
            grpStr.Controls.Add(strFrontView);
            grpStr.Controls.Add(strCorrectRoll);
            grpStr.Controls.Add(strSpeed);
            grpStr.Location = new Point(8, 103);
            grpStr.Name = "grpStr";
            grpStr.Size = new Size(369, 206);
            grpStr.TabIndex = 8;
            grpStr.TabStop = false;
            grpStr.Text = "Invisible labels for translation";
            grpStr.Visible = false;
            strTTPanel3.BackColor = Color.LightGray;
            strTTPanel3.Location = new Point(8, 160);
            strTTPanel3.Name = "strTTPanel3";
            strTTPanel3.Size = new Size(353, 18);
            strTTPanel3.TabIndex = 50;
            strTTPanel3.Text = "Shows the offset of the selected graphic in the frontview";
            strTTPanel0.BackColor = SystemColors.ActiveBorder;
            strTTPanel0.Location = new Point(8, 144);
            strTTPanel0.Name = "strTTPanel0";
            strTTPanel0.Size = new Size(354, 16);
            strTTPanel0.TabIndex = 38;
            strTTPanel0.Text = "Shows the current water flow direction";
            strTotalView.BackColor = SystemColors.ActiveBorder;
            strTotalView.Location = new Point(8, 128);
            strTotalView.Name = "strTotalView";
            strTotalView.Size = new Size(354, 16);
            strTotalView.TabIndex = 11;
            strTotalView.Text = "Total View:";
            strKeepSpeed.BackColor = SystemColors.ActiveBorder;
            strKeepSpeed.Location = new Point(8, 96);
            strKeepSpeed.Name = "strKeepSpeed";
            strKeepSpeed.Size = new Size(354, 16);
            strKeepSpeed.TabIndex = 5;
            strKeepSpeed.Text = "Keep speed";
            strGamma.BackColor = SystemColors.ActiveBorder;
            strGamma.Location = new Point(7, 80);
            strGamma.Name = "strGamma";
            strGamma.Size = new Size(354, 16);
            strGamma.TabIndex = 4;
            strGamma.Text = "Change brightness";
            strBackView.BackColor = SystemColors.ActiveBorder;
            strBackView.Location = new Point(8, 48);
            strBackView.Name = "strBackView";
            strBackView.Size = new Size(354, 16);
            strBackView.TabIndex = 2;
            strBackView.Text = "Backview";
            strShowVideoProperties.BackColor = SystemColors.ActiveBorder;
            strShowVideoProperties.Location = new Point(8, 32);
            strShowVideoProperties.Name = "strShowVideoProperties";
            strShowVideoProperties.Size = new Size(354, 16);
            strShowVideoProperties.TabIndex = 1;
            strShowVideoProperties.Text = "Show video properties";
            strFrontView.BackColor = SystemColors.ActiveBorder;
            strFrontView.Location = new Point(8, 16);
            strFrontView.Name = "strFrontView";
            strFrontView.Size = new Size(354, 16);
            strFrontView.TabIndex = 0;
            strFrontView.Text = "Frontview";
            strCorrectRoll.BackColor = SystemColors.ActiveBorder;
            strCorrectRoll.Location = new Point(8, 64);
            strCorrectRoll.Name = "strCorrectRoll";
            strCorrectRoll.Size = new Size(354, 16);
            strCorrectRoll.TabIndex = 0;
            strCorrectRoll.Text = "Toggle Roll Correction";
            strSpeed.BackColor = SystemColors.ActiveBorder;
            strSpeed.Location = new Point(8, 112);
            strSpeed.Name = "strSpeed";
            strSpeed.Size = new Size(354, 16);
            strSpeed.TabIndex = 10;
            strSpeed.Text = "Speed";
            picVideo.BackColor = Color.Black;
            picVideo.Dock = DockStyle.Top;
            picVideo.Location = new Point(0, 0);
            picVideo.Name = "picVideo";
            picVideo.Size = new Size(389, 32);
            picVideo.TabIndex = 10;
            picVideo.TabStop = false;
            picVideo.Visible = false;
            videoScrollbar.Dock = DockStyle.Bottom;
            videoScrollbar.Location = new Point(0, 360);
            videoScrollbar.Maximum = 1000;
            videoScrollbar.Name = "videoScrollbar";
            videoScrollbar.Size = new Size(389, 17);
            videoScrollbar.TabIndex = 11;
            videoScrollbar.Visible = false;
            videoTimer.Interval = 200;
            lblVideoError.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            lblVideoError.BackColor = Color.Transparent;
            lblVideoError.Location = new Point(5, 48);
            lblVideoError.Name = "lblVideoError";
            lblVideoError.Size = new Size(373, 52);
            lblVideoError.TabIndex = 14;
            lblVideoError.Text = "Video Error:";
            lblVideoError.TextAlign = ContentAlignment.MiddleCenter;
            lblVideoError.Visible = false;
            StatusBar.Location = new Point(0, 337);
            StatusBar.Name = "StatusBar";
            ultraStatusPanel.MinWidth = 23;
            ultraStatusPanel.Width = 23;
            ultraStatusPanel2.Width = 200;
            ultraStatusPanel3.Width = 40;
            ultraStatusPanel4.Width = 60;
            StatusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[]
            {
                ultraStatusPanel,
                ultraStatusPanel2,
                ultraStatusPanel3,
                ultraStatusPanel4
            });
            StatusBar.Size = new Size(389, 23);
            StatusBar.TabIndex = 15;
            StatusBar.ViewStyle = (Infragistics.Win.UltraWinStatusBar.ViewStyle)4;
            AutoScaleBaseSize = new Size(5, 13);
            BackColor = SystemColors.Control;
            ClientSize = new Size(389, 377);
            Controls.Add(StatusBar);
            Controls.Add(lblVideoError);
            Controls.Add(videoScrollbar);
            Controls.Add(picVideo);
            Controls.Add(grpStr);
            DoubleBuffered = true;
            ForeColor = SystemColors.ControlText;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MinimumSize = new Size(240, 200);
            Name = "frmFront";
            StartPosition = FormStartPosition.Manual;
            Text = "Frontview: ";
            grpStr.ResumeLayout(false);
            ((ISupportInitialize)picVideo).EndInit();
            ((ISupportInitialize)StatusBar).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Unlike the control properties, the setter attaches no handlers; the player raises no
        /// events that this form consumes.
        /// </summary>
        private clsVideoPlayback m_oElecardPlayer
        {
            get
            {
                return _m_oElecardPlayer;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_oElecardPlayer = value;
            }
        }

        internal virtual MenuItem m_oMnuContextShowFrontView
        {
            get
            {
                return _m_oMnuContextShowFrontView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextShowFrontView_Click;
                MenuItem menuItem = _m_oMnuContextShowFrontView;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextShowFrontView = value;
                menuItem = _m_oMnuContextShowFrontView;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextShowBackView
        {
            get
            {
                return _m_oMnuContextShowBackView;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextShowBackView_Click;
                MenuItem menuItem = _m_oMnuContextShowBackView;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextShowBackView = value;
                menuItem = _m_oMnuContextShowBackView;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextCorrectGamma
        {
            get
            {
                return _m_oMnuContextCorrectGamma;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextCorrectGamma_Click;
                MenuItem menuItem = _m_oMnuContextCorrectGamma;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextCorrectGamma = value;
                menuItem = _m_oMnuContextCorrectGamma;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        /// <summary>
        /// Unlike the other menu items, assigning this one attaches no Click handler, and
        /// ContextMenu1_Popup never adds it to the menu.
        /// </summary>
        internal virtual MenuItem m_oMnuContextKeepWindowTopMost
        {
            get
            {
                return _m_oMnuContextKeepWindowTopMost;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _m_oMnuContextKeepWindowTopMost = value;
            }
        }

        internal virtual MenuItem m_oMnuContextHideGraphics
        {
            get
            {
                return _m_oMnuContextHideGraphics;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextHideGraphics_Click;
                MenuItem menuItem = _m_oMnuContextHideGraphics;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextHideGraphics = value;
                menuItem = _m_oMnuContextHideGraphics;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextCorrectRot
        {
            get
            {
                return _m_oMnuContextCorrectRot;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextCorrectRot_click;
                MenuItem menuItem = _m_oMnuContextCorrectRot;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextCorrectRot = value;
                menuItem = _m_oMnuContextCorrectRot;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextShowVideoProps
        {
            get
            {
                return _m_oMnuContextShowVideoProps;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextShowVideoProps_Click;
                MenuItem menuItem = _m_oMnuContextShowVideoProps;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextShowVideoProps = value;
                menuItem = _m_oMnuContextShowVideoProps;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextSavePhoto
        {
            get
            {
                return _m_oMnuContextSavePhoto;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextSavePhoto_Click;
                MenuItem menuItem = _m_oMnuContextSavePhoto;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextSavePhoto = value;
                menuItem = _m_oMnuContextSavePhoto;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextDel
        {
            get
            {
                return _m_oMnuContextDel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextDel_Click;
                MenuItem menuItem = _m_oMnuContextDel;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextDel = value;
                menuItem = _m_oMnuContextDel;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextEdit
        {
            get
            {
                return _m_oMnuContextEdit;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextEdit_Click;
                MenuItem menuItem = _m_oMnuContextEdit;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextEdit = value;
                menuItem = _m_oMnuContextEdit;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextDelPoint
        {
            get
            {
                return _m_oMnuContextDelPoint;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextDelPoint_Click;
                MenuItem menuItem = _m_oMnuContextDelPoint;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextDelPoint = value;
                menuItem = _m_oMnuContextDelPoint;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        internal virtual MenuItem m_oMnuContextFinishGraphic
        {
            get
            {
                return _m_oMnuContextFinishGraphic;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler e = m_oMnuContextFinishGraphic_Click;
                MenuItem menuItem = _m_oMnuContextFinishGraphic;
                if (menuItem != null)
                {
                    menuItem.Click -= e;
                }
                _m_oMnuContextFinishGraphic = value;
                menuItem = _m_oMnuContextFinishGraphic;
                if (menuItem != null)
                {
                    menuItem.Click += e;
                }
            }
        }

        /// <summary>
        /// Handlers are attached and the menu items created before InitializeComponent runs.
        /// m_oMain and m_oInsp must also be set before any handler that reads them can fire.
        /// </summary>
        internal frmFront(frmMain oMyMain)
        {
            Load += frmFront_Load;
            Activated += frmFront_Activated;
            Paint += frmFront_Paint;
            MouseDown += frmFront_MouseDown;
            MouseMove += frmFront_MouseMove;
            MouseUp += frmFront_MouseUp;
            DoubleClick += frmFront_DoubleClick;
            MouseWheel += frmFront_MouseWheel;
            KeyDown += frmFront_KeyDown;
            KeyPress += frmFront_KeyPress;
            Resize += frmFront_Resize;
            Closing += frmFront_Closing;
            m_iInterpolMM = 50;
            m_iEllipseT = 400;
            m_iRadiusPos = 5;
            m_oClockP = new PointF[12];
            m_oRedPen1 = new Pen(Color.Red, 1f);
            m_oWhitePen5 = new Pen(Color.White, 5f);
            // Both thick pens take their width from m_iEllipseT, which must match the growth of
            // m_oEllipseRc2 in CalcFVGeometry for the masks to line up with the image circle.
            m_oWhitePenT = new Pen(Color.White, m_iEllipseT);
            m_oGrayPen5 = new Pen(SystemColors.Control, 5f);
            m_oGrayPenT = new Pen(SystemColors.Control, m_iEllipseT);
            m_oTimer = new clsVec3();
            // -1 never equals a real index, so the first total-view paint loads the image pair.
            m_iLastFVindex = -1;
            m_fLastGammaExponent = 10.0;
            // int.MinValue differs from any real distance, so the first videoSetFromScanPos call
            // always sets the player position.
            m_iLastVideoDistMM = int.MinValue;
            m_bIsInitialized = false;
            // Each assignment goes through the property setter, which attaches that item's Click
            // handler; the texts are replaced with translated ones every time the menu pops up.
            m_oMnuContextShowFrontView = new MenuItem("Show frontview");
            m_oMnuContextShowBackView = new MenuItem("Show backview");
            m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
            m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
            m_oMnuContextHideGraphics = new MenuItem("Hide Graphics");
            m_oMnuContextCorrectRot = new MenuItem("Toggle Roll Correction");
            m_oMnuContextShowVideoProps = new MenuItem("Show video properies");
            m_oMnuContextSavePhoto = new MenuItem("Save Photo");
            m_oMnuContextDel = new MenuItem("Delete Graphic");
            m_oMnuContextEdit = new MenuItem("Edit Properties");
            m_oMnuContextDelPoint = new MenuItem("Delete Point");
            m_oMnuContextFinishGraphic = new MenuItem("Finish Graphic");
            m_oMain = oMyMain;
            m_oInsp = m_oMain.Insp;
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Double buffering together with AllPaintingInWmPaint avoids a separate background
            // erase, and ResizeRedraw repaints the whole client area on every resize, because the
            // image is centred and scaled to the window.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // CheckForIllegalCrossThreadCalls is a static property of Control, so this line
            // affects every control in the process, not just this form.
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Index chosen by the most recent paint, not a fresh lookup from the current distance.
        /// </summary>
        public int FVIndex
        {
            get
            {
                return m_iFVindex;
            }
        }

        /// <summary>
        /// The setter writes the shared static field, so it changes the view for every instance. It
        /// updates the menu check marks and the direction icon, then recomputes the geometry if the
        /// inspection is loaded and the form is open, because the source rectangle differs for the
        /// total view.
        /// </summary>
        internal enmFrontViewType CurrentView
        {
            get
            {
                return m_eCurrentView;
            }
            set
            {
                m_eCurrentView = value;
                if (m_eCurrentView == enmFrontViewType.enmFVFront)
                {
                    m_oMnuContextShowFrontView.Checked = true;
                    m_oMnuContextShowBackView.Checked = false;
                    object value2 = StatusBar.Panels[0].Appearance.Image;
                    SetDirectionIcon(ref value2, m_oInsp.InspIsDownstreams, false, m_oInsp.IsManhole);
                    StatusBar.Panels[0].Appearance.Image = value2;
                }
                else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                {
                    m_oMnuContextShowFrontView.Checked = false;
                    m_oMnuContextShowBackView.Checked = true;
                    object value3 = StatusBar.Panels[0].Appearance.Image;
                    // The back view passes the opposite of InspIsDownstreams, so its icon shows
                    // the reverse direction of the front view.
                    SetDirectionIcon(ref value3, !m_oInsp.InspIsDownstreams, false, m_oInsp.IsManhole);
                    StatusBar.Panels[0].Appearance.Image = value3;
                }
                else if (m_eCurrentView == enmFrontViewType.enmFVTotal)
                {
                    m_oMnuContextShowFrontView.Checked = false;
                    m_oMnuContextShowBackView.Checked = false;
                    // The total view has no single direction, so the icon is removed.
                    StatusBar.Panels[0].Appearance.Image = null;
                }
                if (m_oInsp.IsLoaded & IsOpen)
                {
                    CalcFVGeometry();
                }
            }
        }

        /// <summary>
        /// Wraps the static field, so reading or writing through any instance affects every
        /// frmFront.
        /// </summary>
        internal double PanoTheta
        {
            get
            {
                return m_fPanoTheta;
            }
            set
            {
                m_fPanoTheta = value;
            }
        }

        internal double PanoPhi
        {
            get
            {
                return m_fPanoPhi;
            }
            set
            {
                m_fPanoPhi = value;
            }
        }

        internal bool RotateFV
        {
            get
            {
                return m_bRotateFV;
            }
            set
            {
                m_bRotateFV = value;
            }
        }

        internal Image PanoImg
        {
            get
            {
                return m_oPanoImg;
            }
        }

        /// <summary>
        /// Setting this keeps the menu check mark in step with the flag; the caller must invalidate
        /// for Paint to pick up the change.
        /// </summary>
        internal bool HideAllGraphics
        {
            get
            {
                return m_bGraphicsAreHidden;
            }
            set
            {
                m_bGraphicsAreHidden = value;
                m_oMnuContextHideGraphics.Checked = value;
            }
        }

        /// <summary>
        /// Rebuilds the menu on every popup, so its items always match the current selection and
        /// scan app. The texts come from the hidden translated labels and the main form's strings.
        /// Nothing selected gives view items chosen per scan app; a Cross cursor (a graphic being
        /// drawn) gives Finish and Delete; otherwise Edit is offered, plus point and graphic
        /// deletion when editing is allowed.
        /// </summary>
        private void ContextMenu1_Popup(object sender, EventArgs e)
        {
            ContextMenu1.MenuItems.Clear();
            m_oMnuContextShowFrontView.Text = strFrontView.Text;
            m_oMnuContextShowBackView.Text = strBackView.Text;
            m_oMnuContextCorrectGamma.Text = strGamma.Text;
            m_oMnuContextCorrectRot.Text = strCorrectRoll.Text;
            m_oMnuContextHideGraphics.Text = m_oMain.strMnuHideAll.Text;
            m_oMnuContextShowVideoProps.Text = strShowVideoProperties.Text;
            m_oMnuContextFinishGraphic.Text = m_oMain.strMnuFinishGraphic.Text;
            m_oMnuContextDelPoint.Text = m_oMain.strMnuDelPoint.Text;
            m_oMnuContextEdit.Text = m_oMain.strMnuEditProps.Text;
            m_oMnuContextDel.Text = m_oMain.strMnuDelGraphic.Text;
            // Manhole inspections never draw overlays in the front view, so hiding them is
            // disabled.
            m_oMnuContextHideGraphics.Enabled = !m_oInsp.IsManhole;
            if (m_oInsp.SelectedGraphic == null)
            {
                switch (m_oInsp.ScanApp)
                {
                    // Caliper and coil inspections get an empty menu when nothing is selected.
                    case enmScanApp.enmSESCaliper:
                    case enmScanApp.enmSESCoil:
                        break;

                    case enmScanApp.enmSESPano:
                        ContextMenu1.MenuItems.Add(m_oMnuContextShowFrontView);
                        ContextMenu1.MenuItems.Add(m_oMnuContextShowBackView);
                        // Roll correction is offered only when the inspection supports it, and its
                        // check mark mirrors m_bRotateFV.
                        if (m_oInsp.RotCorrectFV)
                        {
                            ContextMenu1.MenuItems.Add(m_oMnuContextCorrectRot);
                            m_oMnuContextCorrectRot.Checked = m_bRotateFV;
                        }

                        // In Windows Forms menus a "-" entry is shown as a separator line.
                        ContextMenu1.MenuItems.Add("-");
                        ContextMenu1.MenuItems.Add(m_oMnuContextHideGraphics);
                        ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                        break;

                    case enmScanApp.enmSESRing:
                        ContextMenu1.MenuItems.Add(m_oMnuContextHideGraphics);
                        ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                        if (m_oInsp.RotCorrectFV)
                        {
                            ContextMenu1.MenuItems.Add(m_oMnuContextCorrectRot);
                        }

                        break;

                    case enmScanApp.enmSESRPP:
                        ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                        break;

                    case enmScanApp.enmSESLaserRing:
                        ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                        break;

                    case enmScanApp.enmSESElecard:
                        ContextMenu1.MenuItems.Add(m_oMnuContextShowVideoProps);
                        break;
                }
            }
            else if (Cursor == Cursors.Cross)
            {
                // The Cross cursor marks a graphic still being drawn, which can only be finished
                // or discarded.
                ContextMenu1.MenuItems.Add(m_oMnuContextFinishGraphic);
                ContextMenu1.MenuItems.Add(m_oMnuContextDel);
            }
            else
            {
                ContextMenu1.MenuItems.Add(m_oMnuContextEdit);
                // Deleting and point removal require that the program was not started for
                // redefinition and that this window belongs to SE.FrmM1.
                if (SE.AppStarter != enmAppStarter.enmAppStarterRedefinition && MyMain == SE.FrmM1)
                {
                    // Only a vertex index at or after clsGraphic.iP1 counts as a deletable point.
                    if (m_oInsp.SelectedPoint >= clsGraphic.iP1)
                    {
                        if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.enmGTPolyPlane)
                        {
                            // A poly plane offers Delete Point only with at least four vertices
                            // from iP1 on, so three remain after the deletion; a polyline needs
                            // three, leaving two.
                            if (m_oInsp.SelectedGraphic.P.Length > checked(clsGraphic.iP1 + 3))
                            {
                                ContextMenu1.MenuItems.Add(m_oMnuContextDelPoint);
                            }
                        }
                        else if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.enmGTPolyLine && m_oInsp.SelectedGraphic.P.Length > checked(clsGraphic.iP1 + 2))
                        {
                            ContextMenu1.MenuItems.Add(m_oMnuContextDelPoint);
                        }
                    }

                    ContextMenu1.MenuItems.Add(m_oMnuContextDel);
                }
            }
        }

        private void m_oMnuContextShowFrontView_Click(object sender, EventArgs e)
        {
            ResetView(enmFrontViewType.enmFVFront);
        }

        private void m_oMnuContextShowBackView_Click(object sender, EventArgs e)
        {
            ResetView(enmFrontViewType.enmFVBack);
        }

        /// <summary>
        /// Phi pi looks forward and 0 looks backward, and theta 0 levels the view. SyncFV repaints
        /// this form and, for the Pano app, the partner window's front form.
        /// </summary>
        public void ResetView(enmFrontViewType viewType)
        {
            CurrentView = enmFrontViewType.enmFVFront;
            // Only the enmFVFront value selects pi; any other viewType gives 0.
            m_fPanoPhi = ((viewType == enmFrontViewType.enmFVFront) ? Math.PI : 0.0);
            m_fPanoTheta = 0.0;
            SyncFV();
        }

        private void m_oMnuContextCorrectRot_click(object sender, EventArgs e)
        {
            m_bRotateFV = !m_bRotateFV;
            m_oMnuContextCorrectRot.Checked = m_bRotateFV;
            SE.SyncForms(this, true, true);
        }

        /// <summary>
        /// The dialog receives this form by reference. Saving is enabled after it closes, whatever
        /// the user chose.
        /// </summary>
        private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
        {
            frmBase frm = this;
            dlgGamma dlgGamma = new dlgGamma(ref frm);
            SE.Translator.Translate(dlgGamma);
            dlgGamma.ShowDialog(this);
            dlgGamma.Dispose();
            SE.FrmM1.SaveEnabled = true;
        }

        private void m_oMnuContextSavePhoto_Click(object sender, EventArgs e)
        {
        }

        private void m_oMnuContextShowVideoProps_Click(object sender, EventArgs e)
        {
            // & binds tighter than &&, so ElecardIsStreamLoaded runs only when the scan app
            // matches and the player exists, which it needs because it dereferences the player.
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard & m_oElecardPlayer != null && ElecardIsStreamLoaded())
            {
                ElecardShowProperties();
            }
        }

        private void m_oMnuContextHideGraphics_Click(object sender, EventArgs e)
        {
            m_bGraphicsAreHidden = !m_bGraphicsAreHidden;
            m_oMnuContextHideGraphics.Checked = m_bGraphicsAreHidden;
            SE.SyncForms(this, true, true);
        }

        private void m_oMnuContextFinishGraphic_Click(object sender, EventArgs e)
        {
            SE.FrmM1.FinishGraphic(this);
        }

        private void m_oMnuContextDel_Click(object sender, EventArgs e)
        {
            SE.FrmM1.DeleteSelectedGraphic();
        }

        /// <summary>
        /// Shows the property dialog for the selected graphic, stores the edited result, and works
        /// out which message (if any) to send through SendMsgToValvaRia by comparing the
        /// IsInValvaRia flag before and after the edit. The selection is cleared at the end
        /// whatever the dialog result.
        /// </summary>
        private void m_oMnuContextEdit_Click(object sender, EventArgs e)
        {
            clsInspection clsInspection = m_oInsp;
            clsGraphic graphic = clsInspection.SelectedGraphic;
            frmBase frm = this;
            // The dialog constructor takes the graphic by reference, so the next line writes the
            // possibly replaced instance back as the selection.
            dlgProp dlgProp = new dlgProp(ref m_oInsp, ref graphic, ref frm, false, true);
            clsInspection.SelectedGraphic = graphic;
            SE.Translator.Translate(dlgProp);
            // Captured before the dialog opens, so after OK the code can tell whether the flag was
            // switched on, left on, or switched off.
            bool isInValvaRia = m_oInsp.SelectedGraphic.IsInValvaRia;
            string msg = "";
            if (dlgProp.ShowDialog() == DialogResult.OK)
            {
                m_oInsp.SelectedGraphic = dlgProp.graphic;
                SE.FrmM1.SaveEnabled = true;
                if (m_oInsp.SelectedGraphic.IsInValvaRia)
                {
                    // Flag newly set gives "CREATED", flag already set gives "CHANGED"; either way
                    // the graphic becomes ObservationGraphic.
                    msg = ((!isInValvaRia) ? "CREATED" : "CHANGED");
                    m_oInsp.ObservationGraphic = m_oInsp.SelectedGraphic;
                }
                else if (isInValvaRia)
                {
                    // Clearing the flag asks what to remove: Yes gives "DELETEOBSERVATION", No
                    // gives "DELETED", Cancel sends nothing. Button2 makes No the default.
                    switch (MessageBox.Show(SE.FrmM1.strMsgDelete.Text, SE.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        case DialogResult.Yes:
                            msg = "DELETEOBSERVATION";
                            break;

                        case DialogResult.No:
                            msg = "DELETED";
                            break;

                        case DialogResult.Cancel:
                            msg = "";
                            break;
                    }
                }
            }

            Cursor = Cursors.Arrow;
            SE.SyncForms(this, true, true);
            // The parameter string must be taken before the selection is cleared on the next line,
            // since it is read from the selected graphic.
            string parms = m_oInsp.SelectedGraphic.ValvaRiaString();
            m_oInsp.SelectedGraphic = null;
            // An empty msg means nothing changed that needs reporting, so no message is sent.
            if (Operators.CompareString(msg, "", false) != 0)
            {
                SendMsgToValvaRia(msg, parms);
            }
        }

        private void m_oMnuContextDelPoint_Click(object sender, EventArgs e)
        {
            // Removes the vertex found by the last hit test, then clears the point selection so a
            // later drag does not move a different vertex.
            m_oInsp.SelectedGraphic.PointRemove(m_oInsp.SelectedPoint);
            m_oInsp.SelectedPoint = -1;
            Cursor = Cursors.Arrow;
            SE.SyncForms(this, true, true);
        }

        private void frmFront_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the Activated logic directly, so the geometry and panorama setup are ready without
        /// waiting for the window to be activated.
        /// </summary>
        internal void Init()
        {
            frmFront_Activated(this, new EventArgs());
        }

        /// <summary>
        /// On every activation of a loaded inspection: recomputes the geometry, refreshes the
        /// direction icon, and either starts the video player or makes sure the shared cPanoFX
        /// object exists.
        /// </summary>
        private void frmFront_Activated(object sender, EventArgs e)
        {
            if (m_oInsp.IsLoaded)
            {
                CalcFVGeometry();
                if (m_eCurrentView == enmFrontViewType.enmFVTotal)
                {
                    StatusBar.Panels[0].Appearance.Image = null;
                }
                else
                {
                    object value = StatusBar.Panels[0].Appearance.Image;
                    SetDirectionIcon(ref value, m_oInsp.InspIsDownstreams, false, m_oInsp.IsManhole);
                    StatusBar.Panels[0].Appearance.Image = value;
                }

                if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
                {
                    // The player is initialised only if the form is open and neither the video nor
                    // an error message is showing, so a failed start is not retried on every
                    // activation.
                    if (m_bIsOpen && !picVideo.Visible && !lblVideoError.Visible)
                    {
                        videoInit();
                    }

                    return;
                }

                // A non-video app cannot have a live player, so any leftover video is stopped.
                if (picVideo.Visible)
                {
                    videoStopAndDispose();
                }

                // The shared cPanoFX on the main form is created once at 1040 x 1040, given the
                // lens geometry through SetGeo, and only then has its lookup table built.
                // UpdatePanoImgResolution replaces it when the real image size differs.
                if (m_oMain.cPanoFX == null)
                {
                    m_oMain.cPanoFX = new cPanoFX(1040, 1040);
                    SetPanoFXGeometry();
                    m_oMain.cPanoFX.BuildLUT();
                }
            }
        }

        /// <summary>
        /// Draws the current view. It picks the image entry for the current distance, draws the
        /// image (rotated or stitched as needed), culls and projects the overlays, masks the area
        /// outside the image circle, draws the position marker and clock ring, adds the observation
        /// and hidden-graphics indicators, and finally updates the caption and status bar.
        /// </summary>
        private void frmFront_Paint(object sender, PaintEventArgs e)
        {
            // Non-short-circuit |: all three conditions are evaluated. Video apps draw nothing
            // here because the picture box shows the frames.
            if (!m_oInsp.IsLoaded | !m_bIsInitialized | m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                return;
            }

            Graphics graphics = e.Graphics;
            sSSPos sSSPos = m_oInsp.Pos;
            double rotationDeg = 0.0;
            // The selected graphic's FVOffsetMM is added to the position used for the marker and
            // clock ring below. The image index further down is still taken from
            // m_oInsp.Pos.DistMM.
            if (m_oInsp.SelectedGraphic != null)
            {
                sSSPos.DistMM = checked(sSSPos.DistMM + m_oInsp.SelectedGraphic.FVOffsetMM);
            }

            if (picVideo.Visible)
            {
                videoStopAndDispose();
            }

            // Stored in fields so the mouse handlers and WndPosToSSPos work against the same entry
            // that was just drawn.
            m_iFVindex = m_oInsp.GetFVIndexAtDist(m_oInsp.Pos.DistMM);
            m_iFVdistMM = m_oInsp.FV[m_iFVindex].iDistMM;
            if (m_eCurrentView == enmFrontViewType.enmFVFront)
            {
                m_sCaption = strFrontView.Text;
                Image fVImage = m_oInsp.GetFVImage(m_iFVindex);
                // A missing image is treated as fatal: the user is told, and the application
                // exits.
                if (fVImage == null)
                {
                    SE.Msg(this, "frmFront:OnPaint: Image not found.");
                    Application.Exit();
                    return;
                }

                // Must run before stitching, so the panorama buffer and cPanoFX match this image's
                // size.
                UpdatePanoImgResolution(fVImage);
                // The inspection's indexer at this index supplies the rotation in degrees for this
                // image.
                rotationDeg = m_oInsp[m_iFVindex];
                graphics.SmoothingMode = SmoothingMode.None;
                // White background under the image, so areas the source rectangle does not cover
                // show white rather than stale pixels.
                graphics.FillRectangle(Brushes.White, m_oRc);
                // The container scopes the rotation transform: EndContainer removes it before the
                // overlays are drawn, so overlays are never rotated twice.
                GraphicsContainer graphicsContainer = graphics.BeginContainer();
                // Rotates about the centre of m_oRc. Example: a 400 x 300 area rotates about (200,
                // 150).
                if (m_bRotateFV)
                {
                    PointF point = new PointF((float)((double)m_oRc.Width * 0.5), (float)((double)m_oRc.Height * 0.5));
                    Matrix transform = graphics.Transform;
                    transform.RotateAt((float)rotationDeg, point);
                    graphics.Transform = transform;
                }

                if (SE.Prefs.bDoBilinearInterpol)
                {
                    graphics.InterpolationMode = InterpolationMode.Bilinear;
                }
                else
                {
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                }

                // The Pano app stitches both images with the current angles into m_oPanoImg every
                // paint. The back image is fetched per paint and disposed here; the front image is
                // disposed after the container ends.
                if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                {
                    Image bVImage = m_oInsp.GetBVImage(m_iFVindex);
                    Bitmap fvBitmap = (Bitmap)fVImage;
                    Bitmap bvBitmap = (Bitmap)bVImage;
                    m_oMain.cPanoFX.StitchFVBV(ref m_oPanoImg, ref fvBitmap, ref bvBitmap, m_fPanoPhi, m_fPanoTheta);
                    graphics.DrawImage(m_oPanoImg, m_oDstRc, m_oSrcRc, GraphicsUnit.Pixel);
                    bVImage.Dispose();
                }
                else
                {
                    graphics.DrawImage(fVImage, m_oDstRc, m_oSrcRc, GraphicsUnit.Pixel);
                }

                graphics.EndContainer(graphicsContainer);
                fVImage.Dispose();
                // Ring-laser inspections draw a white dot at the ring centre and a red line from
                // the outer radius at the position angle to the inner radius on the opposite clock
                // hour, instead of the overlays.
                if (m_oInsp.ScanApp == enmScanApp.enmSESLaserRing && m_oInsp.LaserType == enmLaserType.enmLTRingLaser)
                {
                    // CalcFVGeometry divided the source width by FactorRY, so x coordinates are
                    // multiplied by its inverse to land in the same space.
                    double inverseFactorRY = 1.0 / m_oInsp.FactorRY;
                    PointF pointF = m_oInsp.FV[m_iFVindex].radCenterTL;
                    pointF.X = (float)((double)pointF.X * (m_fImgScale * inverseFactorRY));
                    pointF.Y = (float)((double)pointF.Y * m_fImgScale);
                    pointF.X += m_oDstRc.X;
                    pointF.Y += m_oDstRc.Y;
                    sSSPos pos = m_oInsp.Pos;
                    double num3 = pos.AngleRAD;
                    double cosAngle = Math.Cos(num3);
                    double sinAngle = Math.Sin(num3);
                    pos = m_oInsp.Pos;
                    // Adding 6 hours points to the opposite side of the clock, 180 degrees away,
                    // where the inner radius is drawn.
                    double oppositeAngleRad = modGlobal.ClockH2AngleRAD(pos.ClockH + 6f);
                    double cosOpposite = Math.Cos(oppositeAngleRad);
                    double sinOpposite = Math.Sin(oppositeAngleRad);
                    double radOutMM = 0.0;
                    double radInMM = 0.0;
                    // Fills both radii in millimetres for the current position through the two ref
                    // arguments.
                    m_oInsp.GetRadiiMMAtSSPos(m_oInsp.Pos, ref radOutMM, ref radInMM);
                    double radOutPX;
                    double radInPX;
                    // A nonzero Dia200MMPX means calibration diameters exist and RingLaserMMtoPX
                    // interpolates; otherwise a single linear scale from the field-of-view height
                    // is used.
                    if ((double)m_oInsp.Dia200MMPX != 0.0)
                    {
                        radOutPX = RingLaserMMtoPX(radOutMM) * inverseFactorRY;
                        radInPX = RingLaserMMtoPX(radInMM) * inverseFactorRY;
                    }
                    else
                    {
                        // num3 is reused here as millimetres per pixel. Example: FovYHeightMM 300
                        // over an image height of 600 gives 0.5, so a 150 mm radius becomes 300
                        // px.
                        num3 = (double)m_oInsp.FovYHeightMM / (double)m_iImgHeight;
                        radOutPX = radOutMM / num3;
                        radInPX = radInMM / num3;
                    }

                    // Screen y grows downward, so the sine terms are subtracted to put positive
                    // angles above the centre.
                    float outerX = (float)((double)pointF.X + radOutPX * cosAngle * m_fImgScale);
                    float outerY = (float)((double)pointF.Y - radOutPX * sinAngle * m_fImgScale);
                    float innerX = (float)((double)pointF.X + radInPX * cosOpposite * m_fImgScale);
                    float innerY = (float)((double)pointF.Y - radInPX * sinOpposite * m_fImgScale);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    m_oRedPen1.Width = 2f;
                    graphics.DrawEllipse(Pens.White, pointF.X - 3f, pointF.Y - 3f, 6f, 6f);
                    graphics.DrawLine(m_oRedPen1, outerX, outerY, innerX, innerY);
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.DrawEllipse(m_oRedPen1, outerX - m_iRadiusPos, outerY - m_iRadiusPos, m_iRadiusPos + m_iRadiusPos, m_iRadiusPos + m_iRadiusPos);
                }
                else if (m_oInsp.ScanApp != enmScanApp.enmSESCoil)
                {
                    // Coil inspections get no overlays, marker or masks in the front view; every
                    // other non-ring-laser app does.
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // Non-short-circuit &: both flags are read. Manhole front views never show
                    // overlays.
                    if (!m_bGraphicsAreHidden & !m_oInsp.IsManhole)
                    {
                        IEnumerator enumerator = default(IEnumerator);
                        try
                        {
                            enumerator = m_oInsp.GraphicList.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                clsGraphic clsGraphic = (clsGraphic)enumerator.Current;
                                // Culls to graphics whose far end lies from 100 mm behind to 3000
                                // mm ahead of the image distance. Example: at 10000 mm, a Max.X
                                // strictly between 9900 and 13000 is drawn.
                                if ((double)clsGraphic.Max.X > (double)(checked(m_iFVdistMM - 100))
                                    & (double)clsGraphic.Max.X < (double)(checked(m_iFVdistMM + 3000)))
                                {
                                    clsGraphic drawGraphic = clsGraphic;
                                    // When the image itself is rotated, the overlays get angle 0;
                                    // otherwise they get the image angle. This keeps overlays
                                    // aligned with the image either way.
                                    PointF[][] v = WndPosFromSSPos(ref m_oInsp, ref clsGraphic, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, m_iInterpolMM, Conversions.ToDouble(Interaction.IIf(m_bRotateFV, 0, rotationDeg)));
                                    drawGraphic.DrawInFV(ref v, ref graphicsContainer, ref graphics, m_iFVdistMM, m_oRc, false, true);
                                }
                                else
                                {
                                    // Culled graphics have their per-view min/max reset, so stale
                                    // extents from an earlier paint are not kept.
                                    clsGraphic.ZeroMinMaxPFV();
                                }
                            }
                        }
                        finally
                        {
                            if (enumerator is IDisposable)
                            {
                                (enumerator as IDisposable).Dispose();
                            }
                        }
                    }

                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // The 5-pixel pen outlines the image circle and the 400-pixel pen around the
                    // grown rectangle paints over everything outside it (see m_oEllipseRc2).
                    graphics.DrawEllipse(m_oWhitePen5, m_oEllipseRc);
                    graphics.DrawEllipse(m_oWhitePenT, m_oEllipseRc2);
                    // The marker takes the same rotation rule as the overlays, so it stays on top
                    // of the same wall point.
                    PointF point2 = WndPosFromSSPos(ref m_oInsp, sSSPos, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, enmDrawingMode.enmFixPosition, Conversions.ToDouble(Interaction.IIf(m_bRotateFV, 0, rotationDeg)));
                    m_oRedPen1.Width = 2f;
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.DrawEllipse(m_oRedPen1, point2.X - m_iRadiusPos, point2.Y - m_iRadiusPos, m_iRadiusPos + m_iRadiusPos, m_iRadiusPos + m_iRadiusPos);
                    m_oRedPen1.Width = 1f;
                    // The clock ring is drawn only when AutoSpeedMM is 0; it is a closed curve
                    // through the window points of hours 0 to 11 at the marker's distance.
                    if (m_oMain.AutoSpeedMM == 0)
                    {
                        int clockHour = 0;
                        do
                        {
                            sSSPos.ClockH = clockHour;
                            m_oClockP[clockHour] = WndPosFromSSPos(ref m_oInsp, sSSPos, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, enmDrawingMode.enmFixPosition);
                            clockHour = checked(clockHour + 1);
                        }
                        while (clockHour <= 11);
                        // DrawClosedCurve joins the twelfth point back to the first, closing the
                        // ring.
                        graphics.DrawClosedCurve(m_oRedPen1, m_oClockP);
                    }
                }
            }
            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
            {
                // The back view uses the back image, its own source rectangle m_oSrcRc2 and its
                // own rotation, but shares the destination rectangle with the front view.
                m_sCaption = strBackView.Text;
                Image bVImage2 = m_oInsp.GetBVImage(m_iFVindex);
                GraphicsContainer graphicsContainer2 = graphics.BeginContainer();
                rotationDeg = m_oInsp.get_RotationBVDeg(m_iFVindex);
                if (m_bRotateFV)
                {
                    PointF point3 = new PointF((float)((double)m_oRc.Width * 0.5), (float)((double)m_oRc.Height * 0.5));
                    Matrix transform2 = graphics.Transform;
                    transform2.RotateAt((float)rotationDeg, point3);
                    graphics.Transform = transform2;
                }

                if (SE.Prefs.bDoBilinearInterpol)
                {
                    graphics.InterpolationMode = InterpolationMode.Bilinear;
                }
                else
                {
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                }

                // The back image is fetched fresh on each paint and disposed once drawn.
                graphics.DrawImage(bVImage2, m_oDstRc, m_oSrcRc2, GraphicsUnit.Pixel);
                bVImage2.Dispose();
                graphics.EndContainer(graphicsContainer2);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (!m_bGraphicsAreHidden)
                {
                    IEnumerator enumerator2 = default(IEnumerator);
                    try
                    {
                        enumerator2 = m_oInsp.GraphicList.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            clsGraphic clsGraphic2 = (clsGraphic)enumerator2.Current;
                            // Culls to graphics whose near end lies from 5000 mm behind to 100 mm
                            // ahead of the image distance, the region visible when looking back.
                            if ((double)clsGraphic2.Min.X > (double)(checked(m_iFVdistMM - 5000))
                                & (double)clsGraphic2.Min.X < (double)(checked(m_iFVdistMM + 100)))
                            {
                                clsGraphic drawGraphic2 = clsGraphic2;
                                // The overlay angle is negated because the back view mirrors x.
                                PointF[][] v2 = WndPosFromSSPos(ref m_oInsp, ref clsGraphic2, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, m_iInterpolMM, 0.0 - Conversions.ToDouble(Interaction.IIf(m_bRotateFV, 0, rotationDeg)));
                                drawGraphic2.DrawInFV(ref v2, ref graphicsContainer2, ref graphics, m_iFVdistMM, m_oRc, true, true);
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator2 is IDisposable)
                        {
                            (enumerator2 as IDisposable).Dispose();
                        }
                    }
                }

                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawEllipse(m_oWhitePen5, m_oEllipseRc);
                graphics.DrawEllipse(m_oWhitePenT, m_oEllipseRc2);
                graphics.EndContainer(graphicsContainer2);
            }
            else if (m_eCurrentView == enmFrontViewType.enmFVTotal)
            {
                // The total view keeps its image pair cached between paints. A gamma change resets
                // m_iLastFVindex, so the next comparison forces a reload with the new brightness.
                m_sCaption = strTotalView.Text;
                if (GammaExp != m_fLastGammaExponent)
                {
                    m_iLastFVindex = -1;
                    m_fLastGammaExponent = GammaExp;
                }

                // The old pair is disposed before the new one is loaded. Both are set together, so
                // checking one is enough.
                if (m_iFVindex != m_iLastFVindex)
                {
                    if (m_oPanoFV != null)
                    {
                        m_oPanoFV.Dispose();
                        m_oPanoBV.Dispose();
                    }

                    m_oPanoFV = m_oInsp.GetFVImage(m_iFVindex);
                    m_oPanoBV = m_oInsp.GetBVImage(m_iFVindex);
                    m_iLastFVindex = m_iFVindex;
                }

                Bitmap panoFV = (Bitmap)m_oPanoFV;
                Bitmap panoBV = (Bitmap)m_oPanoBV;
                // Stitching runs every paint, because the angles can change without the index
                // changing, for example during a drag.
                m_oMain.cPanoFX.StitchFVBV(ref m_oPanoImg, ref panoFV, ref panoBV, m_fPanoPhi, m_fPanoTheta);
                if (SE.Prefs.bDoBilinearInterpol)
                {
                    graphics.InterpolationMode = InterpolationMode.Bilinear;
                }
                else
                {
                    graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                }

                // Unlike the front view, no white fill or rotation container is used; the stitched
                // buffer is drawn directly.
                graphics.DrawImage(m_oPanoImg, m_oDstRc, m_oSrcRc, GraphicsUnit.Pixel);
                GraphicsContainer graphicsContainer3 = graphics.BeginContainer();
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (!m_bGraphicsAreHidden)
                {
                    IEnumerator enumerator3 = default(IEnumerator);
                    try
                    {
                        enumerator3 = m_oInsp.GraphicList.GetEnumerator();
                        while (enumerator3.MoveNext())
                        {
                            clsGraphic clsGraphic3 = (clsGraphic)enumerator3.Current;
                            // Culls symmetrically to within 5000 mm either side of the image
                            // distance, since the panorama can face any direction.
                            if ((double)clsGraphic3.Min.X > (double)(checked(m_iFVdistMM - 5000))
                                & (double)clsGraphic3.Min.X < (double)(checked(m_iFVdistMM + 5000)))
                            {
                                clsGraphic drawGraphic3 = clsGraphic3;
                                // Overlay rotation is always 0 in the total view; the panorama
                                // angles are applied inside WndPosFromSSPos.
                                PointF[][] v3 = WndPosFromSSPos(ref m_oInsp, ref clsGraphic3, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, m_iInterpolMM, 0.0);
                                drawGraphic3.DrawInFV(ref v3, ref graphicsContainer3, ref graphics, m_iFVdistMM, m_oRc, false, true);
                            }
                        }
                    }
                    finally
                    {
                        if (enumerator3 is IDisposable)
                        {
                            (enumerator3 as IDisposable).Dispose();
                        }
                    }
                }

                graphics.EndContainer(graphicsContainer3);
                // The marker uses the unshifted m_oInsp.Pos, not the offset local position used by
                // the front view's marker.
                PointF point4 = WndPosFromSSPos(ref m_oInsp, m_oInsp.Pos, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, enmDrawingMode.enmFixPosition);
                m_oRedPen1.Width = 2f;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.DrawEllipse(m_oRedPen1, point4.X - m_iRadiusPos, point4.Y - m_iRadiusPos, m_iRadiusPos + m_iRadiusPos, m_iRadiusPos + m_iRadiusPos);
                m_oRedPen1.Width = 1f;
                if (m_oMain.AutoSpeedMM == 0)
                {
                    PointF[] array = new PointF[12];
                    int clockHour = 0;
                    do
                    {
                        sSSPos.ClockH = clockHour;
                        array[clockHour] = WndPosFromSSPos(ref m_oInsp, sSSPos, m_iFVdistMM, m_oInsp.FV[m_iFVindex].offCenter.Y, m_oRc, m_fImgScale, enmDrawingMode.enmFixPosition);
                        clockHour = checked(clockHour + 1);
                    }
                    while (clockHour <= 11);
                    graphics.DrawClosedCurve(m_oRedPen1, array);
                }

                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Gray pens mask outside the image circle here, matching the form's background
                // colour instead of white.
                graphics.DrawEllipse(m_oGrayPen5, m_oEllipseRc);
                graphics.DrawEllipse(m_oGrayPenT, m_oEllipseRc2);
            }

            // While an observation is open, a red wash with alpha 100 of 255 covers the whole
            // client area.
            if (SE.ObservationIsOpen)
            {
                using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(100, 255, 0, 0)))
                {
                    graphics.FillRectangle(solidBrush, ClientRectangle);
                }
            }

            // An 8-pixel dotted red frame signals that overlays are hidden.
            if (m_bGraphicsAreHidden)
            {
                using (Pen pen = new Pen(Color.Red))
                {
                    pen.Width = 8f;
                    pen.DashStyle = DashStyle.Dot;
                    graphics.DrawRectangle(pen, m_oRc);
                }
            }

            // Runs last so the caption uses the m_sCaption chosen in the branch above.
            SetStatusBar();
        }

        /// <summary>
        /// For the Pano app only: whenever the stitching buffer is missing or differs in size from
        /// the image, it reallocates a 24-bit buffer, replaces the shared cPanoFX with one of the
        /// image size, reapplies the geometry, rebuilds the lookup table, and recomputes the window
        /// geometry, since the source rectangle and scale depend on that size.
        /// </summary>
        private void UpdatePanoImgResolution(Image oPanoFV)
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESPano && (m_oPanoImg == null || m_oPanoImg.Width != oPanoFV.Width || m_oPanoImg.Height != oPanoFV.Height))
            {
                m_oPanoImg = new Bitmap(oPanoFV.Width, oPanoFV.Height, PixelFormat.Format24bppRgb);
                m_oMain.cPanoFX = new cPanoFX(oPanoFV.Width, oPanoFV.Height);
                SetPanoFXGeometry();
                m_oMain.cPanoFX.BuildLUT();
                CalcFVGeometry();
            }
        }

        /// <summary>
        /// Left presses select, start or extend graphics, or begin a panorama drag, depending on
        /// the tool. Right presses handle selection and the context menu. The cursor chosen here
        /// (Hand, SizeAll or Cross) tells MouseMove what to move.
        /// </summary>
        private void frmFront_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseLeftIsDown = true;
            if (e.Button == MouseButtons.Left)
            {
                if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
                {
                    return;
                }

                // Any left press stops automatic advance.
                m_oMain.AutoSpeedMM = 0;
                double rotAngleDeg = 0.0;
                // When the image is not rotated, the overlays were drawn rotated by the image
                // angle, so the negated angle is passed to undo that rotation for the click.
                if (!m_bRotateFV)
                {
                    rotAngleDeg = 0.0 - m_oInsp[m_iFVindex];
                }

                sSSPos curPosSS = default(sSSPos);
                // Clicks outside the image circle or beyond the half view angle fail conversion
                // and are ignored.
                if (!WndPosToSSPos(e.X, e.Y, ref curPosSS, m_oInsp.FV[m_iFVindex].offCenter.Y, rotAngleDeg))
                {
                    return;
                }

                // Stored as the reference point for the move deltas computed in MouseMove.
                m_oMain.MousePosSS = curPosSS;
                // With the panorama tool, a press with nothing selected starts a view drag; with a
                // selection it picks the drag mode.
                if (m_oMain.Tool == enmGraphicTool.enmGTPanorama)
                {
                    if (m_oInsp.SelectedGraphic == null)
                    {
                        m_oMousePoint.X = e.X;
                        m_oMousePoint.Y = e.Y;
                        if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                        {
                            // Turns the separate panorama viewer to the clicked angle, rounded to
                            // whole degrees.
                            m_oMain.FrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(curPosSS.GetDegrees())));
                        }

                        // Captures the angles at drag start; MouseMove offsets from these and
                        // MouseUp compares against them.
                        m_fPanoThetaDrag = m_fPanoTheta;
                        m_fPanoPhiDrag = m_fPanoPhi;
                        m_bIsPanoDrag = true;
                        return;
                    }

                    if (SE.AppStarter != enmAppStarter.enmAppStarterRedefinition && MyMain == SE.FrmM1)
                    {
                        int selectedPoint = m_oInsp.SelectedPoint;
                        // PointIsHitInFV writes the hit vertex index through the ref argument. A
                        // vertex hit gives the Hand cursor (move one point) and a body hit gives
                        // SizeAll (move the whole graphic); a miss leaves the cursor unchanged.
                        bool isPointHit = m_oInsp.SelectedGraphic.PointIsHitInFV(e.X, e.Y, ref selectedPoint);
                        m_oInsp.SelectedPoint = selectedPoint;
                        if (isPointHit)
                        {
                            Cursor = Cursors.Hand;
                        }
                        else if (m_oInsp.SelectedGraphic.IsHitInFV(e.X, e.Y))
                        {
                            Cursor = Cursors.SizeAll;
                        }

                        SE.SyncForms(this, true, true);
                    }

                    return;
                }

                // The identifier tool does nothing on a left press.
                if (m_oMain.Tool == enmGraphicTool.enmGTIdentifier)
                {
                    return;
                }

                // With no point selected, a press starts a new graphic at the clicked position and
                // selects its last point, which the following mouse moves then drag.
                if (m_oInsp.SelectedPoint == -1)
                {
                    if (m_oInsp.SelectedGraphic != null)
                    {
                        m_oInsp.SelectedGraphic = null;
                    }

                    // Any previous selection was already cleared, so the new graphic becomes the
                    // only selection.
                    m_oInsp.SelectedGraphic = new clsGraphic(m_oInsp, m_oMain.Tool, SE.PenGraphics, curPosSS, m_oMain.MMScrPx, m_oMain.enmDrawingMode, "Standard", SE.FrameSize);
                    m_oInsp.GraphicList.Add(m_oInsp.SelectedGraphic);
                    m_oInsp.SelectedPoint = checked(m_oInsp.SelectedGraphic.P.Length - 1);
                    m_oMousePoint.X = e.X;
                    m_oMousePoint.Y = e.Y;
                    // The contained-identifier tool needs no second point, so it sets its corners
                    // and finishes on the first press.
                    if (m_oMain.Tool == enmGraphicTool.enmGTIdentifierContained)
                    {
                        m_oInsp.SelectedGraphic.SetCorners();
                        SE.SyncForms(this, true, true);
                        m_oMain.FinishGraphic(this);
                        return;
                    }
                }
                else if (m_oMain.Tool == enmGraphicTool.enmGTPolyLine || m_oMain.Tool == enmGraphicTool.enmGTPolyPlane)
                {
                    // A second press at the same pixel, as in a double-click, adds nothing;
                    // frmFront_DoubleClick then removes the trailing point and finishes the shape.
                    if (m_oMousePoint.X != e.X || m_oMousePoint.Y != e.Y)
                    {
                        m_oInsp.SelectedGraphic.PointAppend(curPosSS);
                        m_oInsp.SelectedPoint = checked(m_oInsp.SelectedGraphic.P.Length - 1);
                        m_oMousePoint.X = e.X;
                        m_oMousePoint.Y = e.Y;
                    }
                }
                else if (m_oMain.Tool == enmGraphicTool.enmGTIsoTriangle || m_oMain.Tool == enmGraphicTool.enmGTRectangle || m_oMain.Tool == enmGraphicTool.enmGTCircle || m_oMain.Tool == enmGraphicTool.enmGTEllipse || m_oMain.Tool == enmGraphicTool.enmGTCylinder)
                {
                    // Two-point tools finish on the second press, the first one having started the
                    // shape above.
                    m_oMain.FinishGraphic(this);
                    Cursor = Cursors.Arrow;
                    m_bMouseLeftIsDown = false;
                }
            }
            else
            {
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }

                m_oMousePoint.X = e.X;
                m_oMousePoint.Y = e.Y;
                if (m_oMain.Tool == enmGraphicTool.enmGTIdentifier)
                {
                    return;
                }

                // With overlays hidden there is nothing to hit, so a right click only opens the
                // menu.
                if (m_bGraphicsAreHidden)
                {
                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                    return;
                }

                sSSPos curPosSS2 = default(sSSPos);
                // The rotation argument is left at 0 here, unlike the left-button conversion.
                if (!WndPosToSSPos(m_oMousePoint.X, m_oMousePoint.Y, ref curPosSS2, m_oInsp.FV[m_iFVindex].offCenter.Y))
                {
                    return;
                }

                bool graphicHit = false;
                // During drawing (Cross cursor) a right click only offers Finish and Delete
                // through the menu.
                if (Cursor == Cursors.Cross)
                {
                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                    return;
                }

                // Tests graphics in list order and stops at the first hit. Each test writes its
                // vertex index into m_oInsp.SelectedPoint, so that value comes from the last
                // graphic tested.
                IEnumerator enumerator = default(IEnumerator);
                try
                {
                    enumerator = m_oInsp.GraphicList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        clsGraphic clsGraphic = (clsGraphic)enumerator.Current;
                        bool bodyHit = clsGraphic.IsHitInFV(e.X, e.Y);
                        bool isSelected = clsGraphic == m_oInsp.SelectedGraphic;
                        int selectedPoint = m_oInsp.SelectedPoint;
                        bool pointHit = clsGraphic.PointIsHitInFV(e.X, e.Y, ref selectedPoint);
                        m_oInsp.SelectedPoint = selectedPoint;
                        // A graphic counts as hit if its body is hit, or, for the selected graphic
                        // only, if one of its points is hit.
                        if (!(bodyHit | (isSelected & pointHit)))
                        {
                            continue;
                        }

                        // First hit with nothing selected: select it. Hit on the current
                        // selection: open the menu. Hit on another graphic: switch the selection
                        // to it.
                        if (m_oInsp.SelectedGraphic == null)
                        {
                            m_oInsp.SelectedGraphic = clsGraphic;
                        }
                        else if (clsGraphic == m_oInsp.SelectedGraphic)
                        {
                            ContextMenu1.Show(this, new Point(e.X, e.Y));
                        }
                        else
                        {
                            m_oInsp.SelectedGraphic = clsGraphic;
                            // For Pano, the panorama viewer turns to face the newly selected
                            // graphic.
                            if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                            {
                                m_oMain.FrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(m_oInsp.SelectedGraphic.Position.GetDegrees())));
                            }
                        }

                        graphicHit = true;
                        break;
                    }
                }
                finally
                {
                    if (enumerator is IDisposable)
                    {
                        (enumerator as IDisposable).Dispose();
                    }
                }

                // A hit means the selection may have changed, so forms are synced and the menu is
                // skipped.
                if (graphicHit)
                {
                    SE.SyncForms(this, true, true);
                    return;
                }

                // A right click on empty space opens the menu if nothing is selected, and
                // otherwise clears the selection.
                if (m_oInsp.SelectedGraphic == null)
                {
                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                    return;
                }

                m_oInsp.SelectedGraphic = null;
                SE.SyncForms(this, true, true);
            }
        }

        /// <summary>
        /// Acts on the current tool and cursor. It rotates the panorama during a drag, moves the
        /// selected graphic (SizeAll), moves one vertex (Hand), or drags the point of a graphic
        /// being drawn (Cross), then records the position as the new move reference.
        /// </summary>
        private void frmFront_MouseMove(object sender, MouseEventArgs e)
        {
            // m_iFVindex comes from the last paint, so nothing is done until an inspection is
            // loaded.
            if (!m_oInsp.IsLoaded || m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                return;
            }

            sSSPos curPosSS = default(sSSPos);
            // Moves outside the image circle change nothing, not even MousePosSS.
            if (WndPosToSSPos(e.X, e.Y, ref curPosSS, m_oInsp.FV[m_iFVindex].offCenter.Y))
            {
                if (m_oMain.Tool == enmGraphicTool.enmGTPanorama & m_oInsp.SelectedGraphic == null)
                {
                    // Panorama dragging is allowed only for Pano, non-manhole inspections with a
                    // drag in progress; the first move switches to the total view.
                    if (m_oInsp.ScanApp == enmScanApp.enmSESPano & !m_oInsp.IsManhole & m_bIsPanoDrag)
                    {
                        // Assigning CurrentView recomputes the geometry, so the assignment is
                        // skipped when the view is already total.
                        if (CurrentView != enmFrontViewType.enmFVTotal)
                        {
                            CurrentView = enmFrontViewType.enmFVTotal;
                        }

                        // A drag across the full destination width turns phi by pi, and the full
                        // height turns theta by pi. Example: width 400 and 100 pixels to the left
                        // (mouse offset +100) lowers phi by pi/4 from its drag-start value.
                        m_fPanoPhi = m_fPanoPhiDrag - (double)checked(m_oMousePoint.X - e.X) / (double)m_oDstRc.Width * Math.PI;
                        m_fPanoTheta = m_fPanoThetaDrag - (double)checked(m_oMousePoint.Y - e.Y) / (double)m_oDstRc.Height * Math.PI;
                        SyncFV();
                    }
                }
                else if (m_oMain.Tool != enmGraphicTool.enmGTIdentifier)
                {
                    // The cursor set at MouseDown selects the action: SizeAll moves the whole
                    // graphic by the step from the previous MousePosSS to the current one.
                    if (Cursor == Cursors.SizeAll)
                    {
                        if (SE.AppStarter != enmAppStarter.enmAppStarterRedefinition & MyMain == SE.FrmM1)
                        {
                            m_oMain.SaveEnabled = true;
                            // Receives the old reference position, which is why MousePosSS is only
                            // overwritten after the move.
                            m_oInsp.SelectedGraphic.MoveInFV(curPosSS, m_oMain.MousePosSS);
                            if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                            {
                                m_oMain.FrmPanoramo.SetPanoViewerPhi(checked((int)Math.Round(m_oInsp.SelectedGraphic.Position.GetDegrees())));
                            }

                            m_oMain.GraphicHasMoved = true;
                            SE.SyncForms(this, true, true);
                        }
                    }
                    else if (Cursor == Cursors.Hand)
                    {
                        // Hand moves only the selected vertex. Only an index above 5 sets
                        // GraphicHasMoved, which MouseUp uses to decide whether to send "CHANGED".
                        if (SE.AppStarter != enmAppStarter.enmAppStarterRedefinition & MyMain == SE.FrmM1 && m_oInsp.SelectedPoint >= 0)
                        {
                            m_oMain.SaveEnabled = true;
                            m_oInsp.SelectedGraphic.PointMoveInFV(curPosSS, m_oMain.MousePosSS, m_oInsp.SelectedPoint);
                            if (m_oInsp.SelectedPoint > 5)
                            {
                                m_oMain.GraphicHasMoved = true;
                            }

                            SE.SyncForms(this, true, true);
                        }
                    }
                    else if (Cursor == Cursors.Cross && m_oInsp.SelectedPoint >= 0)
                    {
                        // Cross is rubber-banding a new point during drawing; no save or moved
                        // flag is set because the graphic is not finished yet.
                        m_oInsp.SelectedGraphic.PointMoveInFV(curPosSS, m_oMain.MousePosSS, m_oInsp.SelectedPoint);
                        SE.SyncForms(this, true, true);
                    }
                }

                // Becomes the reference for the next move's delta and for MouseUp's click
                // positioning.
                m_oMain.MousePosSS = curPosSS;
            }
        }

        /// <summary>
        /// Ends drags. After a whole-graphic or vertex move it resets the cursor and, if the moved
        /// graphic has IsInValvaRia set, sends "CHANGED" through SendMsgToValvaRia once. A panorama
        /// press that did not change the angles is treated as a click that sets the position.
        /// </summary>
        private void frmFront_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared before the loaded check, so the flag never stays set after a release.
            m_bMouseLeftIsDown = false;
            if (!m_oInsp.IsLoaded)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                m_bIsPanoDrag = false;
                // Non-short-circuit |: both cursor comparisons run.
                if (Cursor == Cursors.SizeAll | Cursor == Cursors.Hand)
                {
                    Cursor = Cursors.Arrow;
                    // GraphicHasMoved is reset after sending, so a later release without movement
                    // sends nothing.
                    if (m_oInsp.SelectedGraphic.IsInValvaRia && m_oMain.GraphicHasMoved)
                    {
                        SendMsgToValvaRia("CHANGED", m_oInsp.SelectedGraphic.ValvaRiaString());
                        m_oMain.GraphicHasMoved = false;
                    }
                }
                else if (m_oMain.Tool == enmGraphicTool.enmGTPanorama && m_oInsp.SelectedGraphic == null)
                {
                    // Angles that differ from the drag start mean a real drag took place, so the
                    // view stays total; otherwise the press counts as a click.
                    if (m_oInsp.ScanApp == enmScanApp.enmSESPano & !m_oInsp.IsManhole & (m_fPanoThetaDrag != m_fPanoTheta || m_fPanoPhiDrag != m_fPanoPhi))
                    {
                        CurrentView = enmFrontViewType.enmFVTotal;
                    }
                    else
                    {
                        // Jumps the inspection position to the last converted mouse point.
                        m_oInsp.Pos = m_oMain.MousePosSS;
                        SE.SyncForms(this, true, true);
                    }
                }
            }

            // Repaints after every release, whichever branch ran.
            Invalidate();
        }

        /// <summary>
        /// With the panorama tool, a double-click on a selection opens its property dialog; with
        /// drawing tools it finishes the current shape. Drawing is refused while an observation is
        /// open.
        /// </summary>
        private void frmFront_DoubleClick(object sender, EventArgs e)
        {
            if (m_oInsp.IsLoaded && m_oMain.Tool != enmGraphicTool.enmGTIdentifier)
            {
                // The panorama tool never draws, so there is nothing to finish.
                if (m_oMain.Tool == enmGraphicTool.enmGTPanorama)
                {
                    if (m_oInsp.SelectedGraphic != null)
                    {
                        m_oMain.ActionShowPropDlg(this);
                    }
                }
                else
                {
                    if (SE.ObservationIsOpen)
                    {
                        SE.Msg(this, m_oMain.strCloseObservation.Text);
                        return;
                    }

                    if (m_oMain.Tool == enmGraphicTool.enmGTPolyLine)
                    {
                        // The double-click's own press appended a trailing vertex, so it is
                        // removed before finishing. This only happens while more than iP1+2
                        // entries remain, leaving a polyline of at least two vertices.
                        if (m_oInsp.SelectedGraphic.P.Length > checked(clsGraphic.iP1 + 2))
                        {
                            // Removes the last vertex index, P.Length - 1.
                            m_oInsp.SelectedGraphic.PointRemove(checked(m_oInsp.SelectedGraphic.P.Length - 1));
                            m_oMain.FinishGraphic(this);
                        }
                    }
                    else if (m_oMain.Tool == enmGraphicTool.enmGTPolyPlane)
                    {
                        if (m_oInsp.SelectedGraphic.P.Length > checked(clsGraphic.iP1 + 3))
                        {
                            m_oInsp.SelectedGraphic.PointRemove(checked(m_oInsp.SelectedGraphic.P.Length - 1));
                            m_oMain.FinishGraphic(this);
                        }
                    }
                    else
                    {
                        // All other tools finish directly, with no vertex to remove.
                        m_oMain.FinishGraphic(this);
                    }

                    Cursor = Cursors.Arrow;
                    m_bMouseLeftIsDown = false;
                    SE.SyncForms(this, true, true);
                }
            }
        }

        /// <summary>
        /// Syncs the video to the scan position first, then hands the wheel step to the main form.
        /// </summary>
        private void frmFront_MouseWheel(object sender, MouseEventArgs e)
        {
            videoSetFromScanPos();
            // The wheel delta is negated and multiplied by the direction preference. Example:
            // Delta +120 with iMouseWheelDir 1 gives ScrollDelta -120.
            m_oMain.ScrollDelta = checked((0 - e.Delta) * SE.Prefs.iMouseWheelDir);
            m_oMain.HandleScroll();
        }

        /// <summary>
        /// Alt with an arrow key nudges the image calibration for the current view (Ctrl+Alt
        /// changes the radius offset). For Pano, Ctrl+arrows turn the panorama in 15-degree steps
        /// and Space resets to the front view. Every other key goes to the main form's
        /// HandleKeyDown.
        /// </summary>
        private void frmFront_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyValue codes follow the Windows virtual-key values: 37 Left, 38 Up, 39 Right, 40
            // Down, 32 Space.
            if (m_oInsp.ScanApp != enmScanApp.enmSESElecard && e.Alt)
            {
                if (e.Control)
                {
                    switch (e.KeyValue)
                    {
                        // Ctrl+Alt+Left adds 1 to the view radius offset of the current view, and
                        // Ctrl+Alt+Right subtracts 1; the total view is left unchanged.
                        case 37:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.ViewRadiusOffset = checked(m_oInsp.ViewRadiusOffset + 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.ViewRadiusOffset2 = checked(m_oInsp.ViewRadiusOffset2 + 1);
                            }

                            break;

                        case 39:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.ViewRadiusOffset = checked(m_oInsp.ViewRadiusOffset - 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.ViewRadiusOffset2 = checked(m_oInsp.ViewRadiusOffset2 - 1);
                            }

                            break;
                    }
                }
                else
                {
                    // Alt+Left/Right shift the centre x offset and Alt+Up/Down the y offset of the
                    // front or back image by one pixel. Left raises x and Up lowers y.
                    switch (e.KeyValue)
                    {
                        case 39:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.OffsetX = checked(m_oInsp.OffsetX - 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.OffsetX2 = checked(m_oInsp.OffsetX2 - 1);
                            }

                            break;

                        case 37:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.OffsetX = checked(m_oInsp.OffsetX + 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.OffsetX2 = checked(m_oInsp.OffsetX2 + 1);
                            }

                            break;

                        case 38:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.OffsetY = checked(m_oInsp.OffsetY - 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.OffsetY2 = checked(m_oInsp.OffsetY2 - 1);
                            }

                            break;

                        case 40:
                            if (m_eCurrentView == enmFrontViewType.enmFVFront)
                            {
                                m_oInsp.OffsetY = checked(m_oInsp.OffsetY + 1);
                            }
                            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
                            {
                                m_oInsp.OffsetY2 = checked(m_oInsp.OffsetY2 + 1);
                            }

                            break;
                    }
                }

                // Runs for any Alt key, arrow or not. The new offsets take effect through the
                // recomputed geometry, and saving is enabled.
                CalcFVGeometry();
                Invalidate();
                m_oMain.SaveEnabled = true;
            }

            // Non-Pano apps always pass the key on, including Alt combinations already handled
            // above.
            if (m_oInsp.ScanApp != enmScanApp.enmSESPano)
            {
                m_oMain.HandleKeyDown(RuntimeHelpers.GetObjectValue(sender), e);
            }
            else if (e.Control & !e.Alt & !m_oInsp.IsManhole)
            {
                // Each panorama step switches to the total view, stops automatic advance, marks
                // the key handled, and syncs the partner window.
                switch (e.KeyValue)
                {
                    case 40:
                        CurrentView = enmFrontViewType.enmFVTotal;
                        m_oMain.AutoSpeedMM = 0;
                        // Down lowers theta and Up raises it by pi/12; Left raises phi and Right
                        // lowers it.
                        m_fPanoTheta -= m_fPanotRot15;
                        e.Handled = true;
                        SyncFV();
                        return;

                    case 38:
                        CurrentView = enmFrontViewType.enmFVTotal;
                        m_oMain.AutoSpeedMM = 0;
                        m_fPanoTheta += m_fPanotRot15;
                        e.Handled = true;
                        SyncFV();
                        return;

                    case 37:
                        CurrentView = enmFrontViewType.enmFVTotal;
                        m_oMain.AutoSpeedMM = 0;
                        m_fPanoPhi += m_fPanotRot15;
                        e.Handled = true;
                        SyncFV();
                        return;

                    case 39:
                        CurrentView = enmFrontViewType.enmFVTotal;
                        m_oMain.AutoSpeedMM = 0;
                        m_fPanoPhi -= m_fPanotRot15;
                        e.Handled = true;
                        SyncFV();
                        return;

                    // Ctrl+Space returns to the forward-facing view and resets the separate
                    // panorama viewer too.
                    case 32:
                        CurrentView = enmFrontViewType.enmFVFront;
                        m_oMain.AutoSpeedMM = 0;
                        m_fPanoPhi = Math.PI;
                        m_fPanoTheta = 0.0;
                        e.Handled = true;
                        SyncFV();
                        if (m_oMain.FrmPanoramo != null)
                        {
                            m_oMain.FrmPanoramo.SetPanoViewerPhiBI0();
                            m_oMain.FrmPanoramo.UpdatePanoViewer();
                        }

                        return;
                }

                // Ctrl combinations not listed above still reach the main form.
                m_oMain.HandleKeyDown(RuntimeHelpers.GetObjectValue(sender), e);
            }
            else if (e.KeyValue == 32)
            {
                // Plain Space resets the Pano view in the same way as Ctrl+Space.
                m_fPanoPhi = Math.PI;
                m_fPanoTheta = 0.0;
                CurrentView = enmFrontViewType.enmFVFront;
                m_oMain.AutoSpeedMM = 0;
                e.Handled = true;
                SyncFV();
                if (m_oMain.FrmPanoramo != null)
                {
                    m_oMain.FrmPanoramo.SetPanoViewerPhiBI0();
                    m_oMain.FrmPanoramo.UpdatePanoViewer();
                }
            }
            else
            {
                m_oMain.HandleKeyDown(RuntimeHelpers.GetObjectValue(sender), e);
            }
        }

        /// <summary>
        /// Marks every character as handled, so no key press is processed as text input on this
        /// form.
        /// </summary>
        private void frmFront_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Video apps resize the picture box to fill the client area above the scrollbar and status
        /// bar and ask the player to refit; other apps recompute the image geometry.
        /// </summary>
        private void frmFront_Resize(object sender, EventArgs e)
        {
            if (!m_oInsp.IsLoaded)
            {
                return;
            }

            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                if (m_oElecardPlayer != null && ElecardIsInitialized())
                {
                    // Example: a 377-pixel client height minus 17 for the scrollbar and 23 for the
                    // status bar leaves 337.
                    picVideo.Height = checked(ClientSize.Height - videoScrollbar.Height - StatusBar.Height);
                    ElecardUpdateSize();
                }
            }
            else
            {
                CalcFVGeometry();
            }
        }

        /// <summary>
        /// Closing only hides the form: the close is cancelled. The video player is torn down
        /// first, so the next activation starts it again.
        /// </summary>
        private void frmFront_Closing(object sender, CancelEventArgs e)
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                videoStopAndDispose();
            }

            // Cancelling keeps the instance alive for reuse by its owner.
            e.Cancel = true;
            Hide();
        }

        /// <summary>
        /// Starts video display. It shows the scrollbar, sizes the picture box, creates the player
        /// on the box's window handle, loads the inspection's video file, and reads the frame size
        /// and duration. Returns true only when a stream is loaded; on either failure it shows the
        /// black picture box with an error text instead.
        /// </summary>
        private bool videoInit()
        {
            Cursor = Cursors.WaitCursor;
            picVideo.Dock = DockStyle.Top;
            videoScrollbar.Visible = true;
            // Sized before the player is created, so the player's first layout uses the final
            // height.
            picVideo.Height = checked(ClientSize.Height - videoScrollbar.Height - StatusBar.Height);
            // The native window handle is passed so the player renders into picVideo.
            ElecardInit(picVideo.Handle);
            if (ElecardIsInitialized())
            {
                ElecardLoad(m_oInsp.RPPVideoFile.FullName);
                if (ElecardIsStreamLoaded())
                {
                    m_iVideoImageW = ElecardGetWidth();
                    m_iVideoImageH = ElecardGetHeight();
                    m_fVideoDuration = ElecardGetDuration();
                    picVideo.Visible = true;
                    lblVideoError.Visible = false;
                    ElecardUpdateSize();
                    // Playback starts paused; the timer starts only when a left click on the video
                    // runs it.
                    videoTimer.Stop();
                    Cursor = Cursors.Arrow;
                    return true;
                }

                // Player created but file not loaded: the visible error label also stops Activated
                // from retrying.
                Cursor = Cursors.Arrow;
                picVideo.Visible = true;
                lblVideoError.Text = "Loading video failed.";
                lblVideoError.Visible = true;
                return false;
            }

            Cursor = Cursors.Arrow;
            picVideo.Visible = true;
            lblVideoError.Text = "Playback initialization failed.";
            lblVideoError.Visible = true;
            return false;
        }

        /// <summary>
        /// Stops the position timer, destroys the player if one exists, forces a garbage
        /// collection, and hides the video controls.
        /// </summary>
        public void videoStopAndDispose()
        {
            videoTimer.Stop();
            if (m_oElecardPlayer != null)
            {
                ElecardDispose();
                // GC.Collect runs right after the player is destroyed, so unreferenced objects
                // from it are collected then rather than at the next automatic collection.
                GC.Collect();
            }

            picVideo.Visible = false;
            videoScrollbar.Visible = false;
            // A reset distance of 0 differs from most scan positions, so a later sync seeks again.
            m_iLastVideoDistMM = 0;
        }

        /// <summary>
        /// While playing, mirrors the video position onto the inspection: seconds become a distance
        /// through VideoTimeToDist, and the scrollbar shows the fraction played.
        /// </summary>
        private void videoTimer_Tick(object sender, EventArgs e)
        {
            sSSPos pos = m_oInsp.Pos;
            // Read first; both the distance and the scrollbar value come from this position.
            m_fVideoPos = ElecardGetPosition();
            pos.DistMM = m_oInsp.VideoTimeToDist(m_fVideoPos);
            // Example: 30 s into a 120 s video on a 1000-step bar gives 250.
            videoScrollbar.Value = checked((int)Math.Round(m_fVideoPos / m_fVideoDuration * (double)videoScrollbar.Maximum));
            m_oInsp.Pos = pos;
            SetStatusBar();
            SE.SyncForms(this, false, false);
        }

        /// <summary>
        /// Right click opens the menu; left click toggles between play and pause, starting and
        /// stopping the timer with it, so position updates run only during playback.
        /// </summary>
        private void videoMouseDown(object sender, MouseEventArgs e)
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard && m_oElecardPlayer != null && ElecardIsStreamLoaded())
            {
                if (e.Button == MouseButtons.Right)
                {
                    ContextMenu1.Show(this, new Point(e.X, e.Y));
                    return;
                }

                if (e.Button == MouseButtons.Left)
                {
                    clsVideoPlayback.enmVPGraphState enmVPGraphState = ElecardGetState();
                    // Both Paused and Stopped resume playback; any other state except Playing is
                    // ignored.
                    if (enmVPGraphState == clsVideoPlayback.enmVPGraphState.VPGraphStatePaused || enmVPGraphState == clsVideoPlayback.enmVPGraphState.VPGraphStateStopped)
                    {
                        ElecardRun();
                        videoTimer.Start();
                    }
                    else if (enmVPGraphState == clsVideoPlayback.enmVPGraphState.VPGraphStatePlaying)
                    {
                        ElecardPause();
                        videoTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Moves the video to the current scan position, the reverse of the timer tick. It only
        /// acts for video apps with a visible player, pauses playback, and seeks only when the
        /// target distance changed.
        /// </summary>
        internal void videoSetFromScanPos()
        {
            // m_oInsp is checked first because this can be called from outside the form, such as
            // from the wheel handler, before an inspection exists.
            if (m_oInsp == null || m_oInsp.ScanApp != enmScanApp.enmSESElecard || !picVideo.Visible || !(m_oElecardPlayer != null))
            {
                return;
            }

            // Playback is paused before seeking, so the timer cannot move the position back.
            if (ElecardGetState() != clsVideoPlayback.enmVPGraphState.VPGraphStatePaused)
            {
                ElecardPause();
            }

            videoTimer.Stop();
            int distMM = m_oInsp.Pos.DistMM;
            // The selected graphic's FVOffsetMM is included, the same as in Paint's front view.
            if (m_oInsp.SelectedGraphic != null)
            {
                distMM = checked(distMM + m_oInsp.SelectedGraphic.FVOffsetMM);
            }

            // Unchanged distances skip the seek, so repeated calls do not restart the decoder
            // position.
            if (m_iLastVideoDistMM != distMM)
            {
                double videoSec = m_oInsp.VideoDistToTime(distMM);
                ElecardSetPosition(videoSec);
                double durationSec = m_fVideoDuration;
                // The ratio is clamped to 0..1 before scaling, so the scrollbar value stays within
                // range. Example: 45 s of 90 gives 500; a computed 1.2 is clamped to 1000.
                if (durationSec > 0.0)
                {
                    videoScrollbar.Value = checked((int)Math.Round(Math.Max(0.0, Math.Min(1.0, videoSec / durationSec)) * (double)videoScrollbar.Maximum));
                }
                else
                {
                    videoScrollbar.Value = 0;
                }

                m_iLastVideoDistMM = distMM;
            }

            SetStatusBar();
        }

        /// <summary>
        /// User scrolling seeks the video and moves the inspection to the matching distance.
        /// </summary>
        private void videoScrollbar_Scroll(object sender, ScrollEventArgs e)
        {
            if (!ElecardIsStreamLoaded())
            {
                return;
            }

            // Example: value 250 on a 1000-step bar with a 120 s duration gives 30 s.
            double videoPos = (double)e.NewValue / (double)videoScrollbar.Maximum * m_fVideoDuration;
            // The timer is stopped so its next tick does not overwrite the position the user
            // chose.
            videoTimer.Stop();
            ElecardSetPosition(videoPos);
            sSSPos pos = m_oInsp.Pos;
            pos.DistMM = m_oInsp.VideoTimeToDist(videoPos);
            m_oInsp.Pos = pos;
            SetStatusBar();
            SE.SyncForms(this, false, false);
        }

        /// <summary>
        /// Saves the current frame to the file only when the video file exists, the player is shown
        /// and a stream is loaded; otherwise nothing is written.
        /// </summary>
        internal void videoGrabPicture(string sPathFileName)
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard && m_oInsp.RPPVideoFile.Exists && picVideo.Visible && m_oElecardPlayer != null && ElecardIsStreamLoaded())
            {
                ElecardGrabPictureToFile(sPathFileName);
            }
        }

        /// <summary>
        /// Chooses a player directory and starts the player in the given window. The search starts
        /// at the Assemblies folder under the application root if it exists, else the startup path,
        /// and checks for the Elecard\MpegPlayer.dll file there, then in the parent and in the
        /// grandparent.
        /// </summary>
        internal bool ElecardInit(nint picHandle)
        {
            string sCLSID_MpegSplitter = Application.StartupPath;
            if (Directory.Exists(Path.Combine(TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath, "Assemblies")))
            {
                sCLSID_MpegSplitter = Path.Combine(TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath, "Assemblies");
            }

            DirectoryInfo directoryInfo = new DirectoryInfo(sCLSID_MpegSplitter);
            // Each step up replaces directoryInfo, so the directory passed on is the last one
            // checked.
            if (!File.Exists(directoryInfo.FullName + "\\\\Elecard\\\\MpegPlayer.dll"))
            {
                directoryInfo = new DirectoryInfo(directoryInfo.Parent.FullName);
                if (!File.Exists(directoryInfo.FullName + "\\\\Elecard\\\\MpegPlayer.dll"))
                {
                    directoryInfo = new DirectoryInfo(directoryInfo.Parent.FullName);
                    if (!File.Exists(directoryInfo.FullName + "\\\\Elecard\\\\MpegPlayer.dll"))
                    {
                        MessageBox.Show("Elecard Player not found.");
                    }
                }
            }

            // A new player object replaces any previous reference without destroying it first.
            m_oElecardPlayer = new clsVideoPlayback();
            // The handle and directory are passed as one string separated by ";".
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.LetTheDeedDo, picHandle.ToString() + ";" + directoryInfo.FullName);
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.vpfidActivate);
            // Only the activation result decides the return value; the result of the first call is
            // overwritten.
            return m_resElecard == global::ValvaRia.VideoInterfaces.enmRetCodes.OK;
        }

        internal bool ElecardLoad(string filename)
        {
            m_resElecard = m_oElecardPlayer.OpenMediaFile(filename, clsVideoPlayback.enmVPPlayerType.PlayerElecard);
            return m_resElecard == global::ValvaRia.VideoInterfaces.enmRetCodes.OK;
        }

        /// <summary>
        /// Reads the size of a grabbed frame. A null frame gives 0, which then appears as 0 in the
        /// caption.
        /// </summary>
        internal int ElecardGetWidth()
        {
            return ((System.Drawing.Image)m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetFrame))?.Width ?? 0;
        }

        internal int ElecardGetHeight()
        {
            return ((System.Drawing.Image)m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetFrame))?.Height ?? 0;
        }

        internal double ElecardGetDuration()
        {
            return Conversions.ToDouble(m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoLength));
        }

        internal double ElecardGetPosition()
        {
            return Conversions.ToDouble(m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoPosition));
        }

        internal bool ElecardIsInitialized()
        {
            return m_oElecardPlayer != null;
        }

        /// <summary>
        /// A non-null video length is taken to mean a stream is loaded. The player itself must
        /// already exist.
        /// </summary>
        internal bool ElecardIsStreamLoaded()
        {
            return m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetVideoLength) != null;
        }

        /// <summary>
        /// The player returns the state as an integer, which is cast directly to the enum.
        /// </summary>
        internal clsVideoPlayback.enmVPGraphState ElecardGetState()
        {
            return (clsVideoPlayback.enmVPGraphState)Conversions.ToInteger(m_oElecardPlayer.GetValue(clsVideoPlayback.enmVPFuncID.GetVPGraphState));
        }

        internal void ElecardSetPosition(double pos)
        {
            m_oElecardPlayer.SetValue(clsVideoPlayback.enmVPFuncID.vpfidCurrentPlayingPosition, pos);
        }

        internal void ElecardUpdateSize()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.UpdateVideoSizeToContol);
        }

        internal void ElecardRun()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PlayMedia);
        }

        internal void ElecardPause()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.PauseMedia);
        }

        internal void ElecardStop()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.StopMedia);
        }

        internal void ElecardGrabPictureToFile(string imageFilename)
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.GrabPitcture, imageFilename);
        }

        internal void ElecardShowProperties()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.LetTheChuckShowProperties);
        }

        internal void ElecardDispose()
        {
            m_resElecard = m_oElecardPlayer.ExecuteFunction(clsVideoPlayback.enmVPFuncID.Destroy);
        }

        /// <summary>
        /// Inverts WndPosFromSSPos. It turns a window point into a scan position (distance, clock
        /// hour, radius) for the current view, returning false when the point lies outside the
        /// usable image. For the total view it undoes the panorama rotation; for front and back it
        /// intersects the view ray with the shifted wall circle and uses the lens polynomial to
        /// recover the axial distance.
        /// </summary>
        private bool WndPosToSSPos(int x, int y, ref sSSPos curPosSS, double offCenterYMM, double rotAngleDeg = 0.0)
        {
            sSSPos posSS = default(sSSPos);
            float destY = 0f;
            m_oInsp.GetFVIndexAtDist(m_oInsp.Pos.DistMM);
            // Centred image coordinates: x from the middle of m_oRc divided by the scale, y
            // flipped upward and also divided by FactorRY. Example: m_oRc 400 x 300, scale 0.5,
            // click (300, 150) gives (200, 0).
            PointF pointF = new PointF((float)(((double)x - (double)m_oRc.Width * 0.5) / m_fImgScale), (float)(((double)m_oRc.Height * 0.5 - (double)y) / (double)m_oInsp.FactorRY / m_fImgScale));
            // Radial distance from the image centre in image pixels; the lens polynomial turns it
            // into a view angle below.
            double radiusPx = Math.Sqrt(Math.Pow(pointF.X, 2.0) + Math.Pow(pointF.Y, 2.0));
            double angleRad;
            double wallX;
            double z;
            double radiusPxToOutRim;
            // The total view works in panorama buffer pixels and lets cPanoFX rotate them back
            // into camera space.
            if (m_eCurrentView == enmFrontViewType.enmFVTotal)
            {
                // Shifts the centred point by the view radius to get buffer coordinates. Points
                // outside the buffer are rejected.
                float panoX = pointF.X + m_oMain.cPanoFX.PanoViewRadius;
                float panoZ = pointF.Y + m_oMain.cPanoFX.PanoViewRadius;
                if (panoX < 0f | panoX >= (float)m_oMain.cPanoFX.PanoWidth | panoZ < 0f | panoZ >= (float)m_oMain.cPanoFX.PanoHeight)
                {
                    return false;
                }

                // TransformPoint applies the current angles in place and fills destY as the third
                // component.
                m_oMain.cPanoFX.TransformPoint(ref panoX, ref destY, ref panoZ, m_fPanoPhi, m_fPanoTheta);
                radiusPx = Math.Sqrt(Math.Pow(panoX, 2.0) + Math.Pow(panoZ, 2.0));
                // Scales the rotated direction so its radial part equals maxRadiusMM, so x and z
                // land on the wall and destY becomes the matching axial offset.
                double wallScale = (double)sSSPos.maxRadiusMM / radiusPx;
                wallX = (double)panoX * wallScale;
                radiusPxToOutRim = (double)destY * wallScale;
                z = (double)panoZ * wallScale;
                angleRad = Math.Atan2(z, wallX);
            }
            else
            {
                // The back view is drawn mirrored in x, so the click is mirrored back before its
                // angle is taken.
                if (m_eCurrentView == enmFrontViewType.enmFVBack)
                {
                    pointF.X *= -1f;
                }

                angleRad = Math.Atan2(pointF.Y, pointF.X);
                // Degrees to radians, pi/180, applied to the caller's rotation.
                angleRad += 0.017453292519943295 * rotAngleDeg;
                double tanAngle = Math.Tan(angleRad);
                // Intersects the ray from the centre with the wall circle of radius maxRadiusMM,
                // whose centre sits offCenterYMM off the axis. A negative discriminant means the
                // ray misses the circle.
                double discriminant = Math.Pow(tanAngle, 2.0) * Math.Pow(sSSPos.maxRadiusMM, 2.0) + Math.Pow(sSSPos.maxRadiusMM, 2.0) - Math.Pow(offCenterYMM, 2.0);
                if (discriminant < 0.0)
                {
                    return false;
                }

                double y3 = Math.Sqrt(discriminant);
                // tan loses which half-plane the ray points into, so the range test picks the root
                // on the ray's own side: +y3 for angles within (-pi/2, pi/2), -y3 otherwise.
                angleRad = ((!(angleRad > -1.5707963267948966) || !(angleRad < 1.5707963267948966)) ? Math.Atan2(0.0 - y3 * tanAngle - offCenterYMM, tanAngle * offCenterYMM - y3) : Math.Atan2(y3 * tanAngle - offCenterYMM, tanAngle * offCenterYMM + y3));
                // Converts the pixel radius to the angle off the camera axis through the
                // polynomial coefficients stored on the inspection.
                double viewAngleRad = clsFV.RadiusPxToViewAngleRAD(radiusPx, m_oInsp.PolyX3, m_oInsp.PolyX2, m_oInsp.PolyX, m_oInsp.PolyC);
                // Rejects points beyond half the lens view angle. Example: ViewAngle 180 allows up
                // to pi/2.
                if (viewAngleRad > m_oInsp.ViewAngle * 0.017453292519943295 * 0.5)
                {
                    return false;
                }

                // Wall point at the intersection angle; z is shifted by the same off-centre amount
                // used in WndPosFromSSPos.
                wallX = Math.Cos(angleRad) * (double)sSSPos.maxRadiusMM;
                z = Math.Sin(angleRad) * (double)sSSPos.maxRadiusMM + offCenterYMM;
                // The axial distance follows from the wall's radial distance and the view angle:
                // the radius divided by tan(viewAngle). A view angle of exactly 0 divides by zero
                // and gives an infinite distance, which is handled below.
                radiusPxToOutRim = Math.Sqrt(wallX * wallX + z * z) / Math.Tan(viewAngleRad);
            }

            // Looking back means distances decrease into the image.
            if (m_eCurrentView == enmFrontViewType.enmFVBack)
            {
                radiusPxToOutRim = 0.0 - radiusPxToOutRim;
            }

            // Infinite distances are clamped: negative infinity gives MaxDistMM and positive
            // infinity gives MinDistMM.
            if (double.IsNegativeInfinity(radiusPxToOutRim))
            {
                posSS.DistMM = m_oInsp.MaxDistMM;
            }
            else if (double.IsPositiveInfinity(radiusPxToOutRim))
            {
                posSS.DistMM = m_oInsp.MinDistMM;
            }
            else
            {
                // Example: image distance 10000, axial offset 500 and ZInit 200 give 10300 mm.
                posSS.DistMM = checked((int)Math.Round((double)m_iFVdistMM + radiusPxToOutRim - m_oInsp.ZInit));
            }

            // Maps the wall angle to a clock hour. Example: angle 0 (right) gives (21 - 6) % 12 =
            // 3, and angle pi/2 (up) gives (21 - 9) % 12 = 0.
            posSS.ClockH = (float)((21.0 - (angleRad + Math.PI) * 6.0 / Math.PI) % 12.0);
            // With nothing selected, the point is placed on the wall at full radius, and hours
            // before startH are moved up by 12 so values run continuously from startH.
            if (m_oInsp.SelectedGraphic == null)
            {
                posSS.RadiusMM = sSSPos.maxRadiusMM;
                if (posSS.ClockH < sSSPos.startH)
                {
                    posSS.ClockH += 12f;
                }
            }
            else
            {
                // A cylinder wraps hours only when startH lies outside the open range 3 to 9.
                if (m_oInsp.SelectedGraphic.Type == enmGraphicTool.enmGTCylinder)
                {
                    if (!(sSSPos.startH > 3f & sSSPos.startH < 9f) && posSS.ClockH < sSSPos.startH)
                    {
                        posSS.ClockH += 12f;
                    }
                }
                else if (posSS.ClockH < sSSPos.startH)
                {
                    posSS.ClockH += 12f;
                }

                // A flattened graphic pins the distance to its own and encodes the click's axial
                // offset as a radius instead. An infinite offset gives radius 1.
                if (m_oInsp.SelectedGraphic.enmDrawingMode == enmDrawingMode.enmFlattened)
                {
                    if (double.IsNegativeInfinity(radiusPxToOutRim) | double.IsPositiveInfinity(radiusPxToOutRim))
                    {
                        posSS.RadiusMM = 1;
                    }
                    else
                    {
                        // Recovers the radius from where the click falls in front of or behind the
                        // graphic's own distance:
                        // radius = max - max / (graphicOffsetMM / clickOffsetMM + 1).
                        // Example: graphicOffsetMM equal to clickOffsetMM gives max - max/2, which
                        // is half of maxRadiusMM.
                        int clickOffsetMM = checked((int)Math.Round((double)m_iFVdistMM + radiusPxToOutRim - m_oInsp.ZInit) - m_oInsp.SelectedGraphic.DistMM);
                        double graphicOffsetMM = m_oInsp.ZInit + (double)m_oInsp.SelectedGraphic.DistMM - (double)m_iFVdistMM;
                        // Example: maxRadiusMM 200 with graphicOffsetMM three times clickOffsetMM
                        // gives 200 - 200/4 = 150.
                        int radiusMM = checked(sSSPos.maxRadiusMM - (int)Math.Round((double)sSSPos.maxRadiusMM / (graphicOffsetMM / (double)clickOffsetMM + 1.0)));
                        posSS.RadiusMM = radiusMM;
                    }

                    posSS.DistMM = m_oInsp.SelectedGraphic.DistMM;
                }
                else if (m_oMain.enmDrawingMode == enmDrawingMode.enmFixPosition)
                {
                    posSS.RadiusMM = sSSPos.maxRadiusMM;
                }
            }

            // AdjustDistMM has the final say on the distance, after every branch above.
            posSS.DistMM = m_oInsp.AdjustDistMM(posSS.DistMM);
            curPosSS = posSS;
            return true;
        }

        /// <summary>
        /// Projects a scan position to a window point for the current static view. It builds a 3D
        /// point on the wall (angle from the clock hour, radius maxRadiusMM, shifted by
        /// offCenterYMM) with an axial offset from the image distance, optionally rotates it by the
        /// panorama angles, then turns the angle off the axis into a pixel radius with the cubic
        /// lens polynomial.
        /// </summary>
        internal static PointF WndPosFromSSPos(ref clsInspection insp, sSSPos pos, double fvImgDistMM, double offCenterYMM, Rectangle rc, double imgScale, enmDrawingMode drawingMode, double rotAngleDeg = 0.0, int fvOffsetMM = 0)
        {
            PointF result = default(PointF);
            // CamTwist is converted from degrees to radians and added to the final screen angle.
            double twistRad = insp.CamTwist * 0.017453292519943295;
            double angleRad = 0.017453292519943295 * pos.GetDegrees() + 0.017453292519943295 * rotAngleDeg;
            double x = Math.Cos(angleRad) * (double)sSSPos.maxRadiusMM;
            double y = Math.Sin(angleRad) * (double)sSSPos.maxRadiusMM + offCenterYMM;
            double z = 0.0;
            // fvOffsetMM moves the point along the axis, as graphics use their FVOffsetMM.
            int distMM = checked(pos.DistMM + fvOffsetMM);
            // Front measures the offset forward from the image distance plus ZInit, and back
            // measures it in reverse. Total measures from a camera offset of CamHeight /
            // tan(StartScanAngle).
            if (m_eCurrentView == enmFrontViewType.enmFVFront)
            {
                z = (double)distMM - fvImgDistMM + insp.ZInit;
            }
            else if (m_eCurrentView == enmFrontViewType.enmFVBack)
            {
                z = fvImgDistMM - (double)distMM - insp.ZInit;
            }
            else if (m_eCurrentView == enmFrontViewType.enmFVTotal)
            {
                z = fvImgDistMM - (double)distMM - (double)insp.CamHeight / Math.Tan(0.017453292519943295 * insp.StartScanAngle);
            }

            // Flattened mode stretches z by (maxRadiusMM + offCenterYMM) / RadiusMM. Example: 100
            // mm wall, no offset, radius 50 doubles z. A radius of 0 uses double.MaxValue.
            if (drawingMode == enmDrawingMode.enmFlattened)
            {
                z *= Conversions.ToDouble(Interaction.IIf(pos.RadiusMM == 0, double.MaxValue, ((double)sSSPos.maxRadiusMM + offCenterYMM) / (double)pos.RadiusMM));
            }

            // Full ray length, used to normalise in the panorama branch and for the axis angle
            // below.
            double length = Math.Sqrt(x * x + y * y + z * z);
            // Pano total view only: the ray is normalised, y and z are swapped, it is turned by
            // phi about one axis and by -theta about the other, and the swap is undone.
            if (insp.ScanApp == enmScanApp.enmSESPano & m_eCurrentView == enmFrontViewType.enmFVTotal)
            {
                x /= length;
                y /= length;
                z /= length;
                length = 1.0;
                double swap = z;
                z = y;
                y = swap;
                double cosPhi = Math.Cos(m_fPanoPhi);
                double sinPhi = Math.Sin(m_fPanoPhi);
                double sinTheta = Math.Sin(0.0 - m_fPanoTheta);
                double cosTheta = Math.Cos(0.0 - m_fPanoTheta);
                // Rotation by phi in the x-y plane.
                double yawX = cosPhi * x - sinPhi * y;
                double yawY = sinPhi * x + cosPhi * y;
                double yawZ = z;
                x = yawX;
                // Rotation by -theta about x, applied after the phi turn; the order matters.
                y = cosTheta * yawY - sinTheta * yawZ;
                z = sinTheta * yawY + cosTheta * yawZ;
                swap = z;
                z = y;
                y = swap;
            }

            // Angle between the ray and the pipe axis. length is 1 in the panorama branch after
            // normalising.
            double axisAngle = Math.Acos(z / length);
            double screenAngle = Math.Atan2(y, x) + twistRad;
            double axisAngleSquared = axisAngle * axisAngle;
            double axisAngleCubed = axisAngle * axisAngleSquared;
            // Cubic lens model: pixel radius = PolyX3*a^3 + PolyX2*a^2 + PolyX*a + PolyC. On the
            // axis (a = 0) it gives PolyC.
            double radiusPx = insp.PolyX3 * axisAngleCubed + insp.PolyX2 * axisAngleSquared + insp.PolyX * axisAngle + insp.PolyC;
            result.X = (float)(radiusPx * Math.Cos(screenAngle) * imgScale);
            // FactorRY stretches y to match the image's vertical pixel scale.
            result.Y = (float)(radiusPx * Math.Sin(screenAngle) * (double)insp.FactorRY * imgScale);
            // Back and total views are shown mirrored in x, matching the mirroring undone in
            // WndPosToSSPos.
            if (m_eCurrentView == enmFrontViewType.enmFVBack | m_eCurrentView == enmFrontViewType.enmFVTotal)
            {
                result.X *= -1f;
            }

            // Moves to the centre of rc and flips y, since screen y grows downward.
            result.X += (float)((double)rc.Width / 2.0);
            result.Y = (float)((double)rc.Height / 2.0 - (double)result.Y);
            return result;
        }

        /// <summary>
        /// Projects a whole graphic for DrawInFV as a jagged array of window points. Slots 0 and 1
        /// hold the points of P[4] and P[5]. Slot 2 holds a 12-point ring at the graphic's distance
        /// in flattened modes. Later slots hold edges sampled about every intMM millimetres, laid
        /// out per type. Unhandled types return null.
        /// </summary>
        internal static PointF[][] WndPosFromSSPos(ref clsInspection insp, ref clsGraphic g, double fvImgDistMM, double offCenterYMM, Rectangle rc, double imgScale, int intMM, double rotAngleDeg = 0.0)
        {
            PointF[][] result;
            // Ellipse: the two single handle points plus its two defining points in slot 3, all in
            // enmFixPosition mode.
            if (g.Type == enmGraphicTool.enmGTEllipse)
            {
                result = new PointF[4][]
                {
                    new PointF[1],
                    new PointF[1],
                    new PointF[1],
                    new PointF[2]
                };
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                result[3][0] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                result[3][1] = WndPosFromSSPos(ref insp, g.P[checked(clsGraphic.iP1 + 1)], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
            }
            else if (g.Type == enmGraphicTool.enmGTIdentifierContained)
            {
                // Contained identifier: the ring in slot 2 is filled only when the graphic is
                // flattened; slot 3 holds its first point.
                result = new PointF[4][];
                result[3] = new PointF[1];
                result[0] = new PointF[1];
                result[1] = new PointF[1];
                result[2] = new PointF[12];
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                if (g.enmDrawingMode == enmDrawingMode.enmFlattened)
                {
                    sSSPos iP = g.P[clsGraphic.iP1];
                    iP.RadiusMM = sSSPos.maxRadiusMM;
                    int num = 0;
                    do
                    {
                        iP.ClockH = num;
                        result[2][num] = WndPosFromSSPos(ref insp, iP, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        num = checked(num + 1);
                    }
                    while (num <= 11);
                }

                result[3][0] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
            }
            else if (g.Type == enmGraphicTool.enmGTRectangle)
            {
                // Rectangle: slots 3 and 4 run along the distance from the two opposite corners in
                // opposite directions, and slots 5 and 6 do the same along the unfolded
                // circumference.
                result = new PointF[7][];
                result[0] = new PointF[1];
                result[1] = new PointF[1];
                result[2] = new PointF[12];
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                int num8;
                int num9;
                int num10;
                double num11;
                double num12;
                sSSPos[] array;
                int num13;
                int num14;
                if (g.enmDrawingMode == enmDrawingMode.enmFixPosition)
                {
                    num8 = checked(g.P[clsGraphic.iP1 + 1].DistMM - g.P[clsGraphic.iP1].DistMM);
                    int num6 = checked(g.P[clsGraphic.iP1 + 1].UnfoldMM - g.P[clsGraphic.iP1].UnfoldMM);
                    // At least 4 samples per edge. Example: 300 mm at intMM 50 gives 6 samples
                    // spaced 300/5 = 60 mm.
                    num9 = Math.Max(Math.Abs(num8) / intMM, 4);
                    int num7 = Math.Max(Math.Abs(num6) / intMM, 4);
                    // Dividing by count - 1 makes the last sample land exactly on the far corner.
                    num11 = (double)num8 / (double)checked(num9 - 1);
                    num12 = (double)num6 / (double)checked(num7 - 1);
                    result[3] = new PointF[checked(num9 - 1 + 1)];
                    result[4] = new PointF[checked(num9 - 1 + 1)];
                    result[5] = new PointF[checked(num7 - 1 + 1)];
                    result[6] = new PointF[checked(num7 - 1 + 1)];
                    // Copies of the two corners. Entries 0 and 2 vary in distance and entries 1
                    // and 3 in unfold, so each edge keeps the other coordinate of its corner.
                    array = new sSSPos[4]
                    {
                        g.P[clsGraphic.iP1],
                        g.P[clsGraphic.iP1],
                        g.P[checked(clsGraphic.iP1 + 1)],
                        g.P[checked(clsGraphic.iP1 + 1)]
                    };
                    num13 = checked(num9 - 1);
                    for (num10 = 0; num10 <= num13; num10 = checked(num10 + 1))
                    {
                        array[0].DistMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1].DistMM + (double)num10 * num11));
                        result[3][num10] = WndPosFromSSPos(ref insp, array[0], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        // Walks back from the second corner, so the edges in slots 3 and 4 are
                        // traced in opposite directions.
                        array[2].DistMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1 + 1].DistMM - (double)num10 * num11));
                        result[4][num10] = WndPosFromSSPos(ref insp, array[2], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }

                    num14 = checked(num7 - 1);
                    for (num10 = 0; num10 <= num14; num10 = checked(num10 + 1))
                    {
                        array[1].UnfoldMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1].UnfoldMM + (double)num10 * num12));
                        result[5][num10] = WndPosFromSSPos(ref insp, array[1], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        array[3].UnfoldMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1 + 1].UnfoldMM - (double)num10 * num12));
                        result[6][num10] = WndPosFromSSPos(ref insp, array[3], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }
                }
                else if (g.enmDrawingMode == enmDrawingMode.enmFlattened)
                {
                    // Flattened rectangle: the edges are built in 3D from the corner vectors, with
                    // at least 6 samples each.
                    sSSPos pos = g.P[clsGraphic.iP1];
                    pos.RadiusMM = sSSPos.maxRadiusMM;
                    num9 = 0;
                    do
                    {
                        pos.ClockH = num9;
                        result[2][num9] = WndPosFromSSPos(ref insp, pos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        num9 = checked(num9 + 1);
                    }
                    while (num9 <= 11);
                    clsVec3 vec3D = g.P[clsGraphic.iP1].Vec3D;
                    clsVec3 vec3D2 = g.P[checked(clsGraphic.iP1 + 1)].Vec3D;
                    clsVec3 vec3D3 = clsVec3.Subtract(vec3D2, vec3D);
                    // The sample counts come from the x and y extents of the corner difference
                    // vector.
                    num10 = checked((int)Math.Round(Math.Max(Math.Abs(vec3D3.x / (float)intMM), 6f)));
                    int num15 = checked((int)Math.Round(Math.Max(Math.Abs(vec3D3.y / (float)intMM), 6f)));
                    clsVec3 vec3D4 = clsVec3.Divide(vec3D3, checked(num10 - 1));
                    clsVec3 vec3D5 = clsVec3.Divide(vec3D3, checked(num15 - 1));
                    // Zeroing the other component keeps each edge running along one axis only,
                    // giving a box rather than a diagonal.
                    vec3D4.y = 0f;
                    vec3D5.x = 0f;
                    result[3] = new PointF[checked(num10 - 1 + 1)];
                    result[4] = new PointF[checked(num10 - 1 + 1)];
                    result[5] = new PointF[checked(num15 - 1 + 1)];
                    result[6] = new PointF[checked(num15 - 1 + 1)];
                    // Each sampled point is clamped to the inspection's distance range before
                    // projection.
                    sSSPos edgePos = default(sSSPos);
                    int num16 = checked(num10 - 1);
                    for (int i = 0; i <= num16; i = checked(i + 1))
                    {
                        edgePos.Vec3D = clsVec3.Add(vec3D, clsVec3.Multiply(vec3D4, i));
                        edgePos.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                        result[3][i] = WndPosFromSSPos(ref insp, edgePos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        edgePos.Vec3D = clsVec3.Add(vec3D2, clsVec3.Multiply(vec3D4, checked(0 - i)));
                        edgePos.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                        result[4][i] = WndPosFromSSPos(ref insp, edgePos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }

                    int num17 = checked(num15 - 1);
                    for (int i = 0; i <= num17; i = checked(i + 1))
                    {
                        edgePos.Vec3D = clsVec3.Add(vec3D, clsVec3.Multiply(vec3D5, i));
                        edgePos.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                        result[5][i] = WndPosFromSSPos(ref insp, edgePos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        edgePos.Vec3D = clsVec3.Add(vec3D2, clsVec3.Multiply(vec3D5, checked(0 - i)));
                        edgePos.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                        result[6][i] = WndPosFromSSPos(ref insp, edgePos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }
                }
            }
            else if (g.Type == enmGraphicTool.enmGTCircle)
            {
                // Circle: slot 3 holds count+1 outline samples (0..count, so the outline closes),
                // then its two defining points at indices count+1 and count+2.
                result = new PointF[4][];
                result[0] = new PointF[1];
                result[1] = new PointF[1];
                result[2] = new PointF[12];
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                int num8;
                int num28;
                if (g.enmDrawingMode == enmDrawingMode.enmFixPosition)
                {
                    // Half-extents in distance and unfold, used as the semi-axes of the outline
                    // around the box centre.
                    int num18 = checked((int)Math.Round((double)(g.P[clsGraphic.iP1 + 1].DistMM - g.P[clsGraphic.iP1].DistMM) / 2.0));
                    int num19 = checked((int)Math.Round((double)(g.P[clsGraphic.iP1 + 1].UnfoldMM - g.P[clsGraphic.iP1].UnfoldMM) / 2.0));
                    // At least 18 segments. Example: extents 200 and 100 mm give half-extents 100
                    // and 50, 300/50 = 6, so 18 segments of 20 degrees.
                    int num20 = Math.Max(Math.Abs(checked(num18 + num18 + num19 + num19)) / intMM, 18);
                    result[3] = new PointF[checked(num20 + 2 + 1)];
                    double num21 = 6.283185307179586 / (double)num20;
                    double num22 = 0.0;
                    result[3][checked(num20 + 1)] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    checked
                    {
                        result[3][num20 + 2] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1 + 1], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }

                    num28 = num20;
                    for (num8 = 0; num8 <= num28; num8 = checked(num8 + 1))
                    {
                        sSSPos element = default(sSSPos);
                        // sin drives the distance and cos drives the unfold, offset by one
                        // half-extent from the first point, so the outline fills the box between
                        // the two defining points.
                        element.DistMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1].DistMM + (double)num18 + (double)num18 * Math.Sin(num22)));
                        element.UnfoldMM = checked((int)Math.Round((double)g.P[clsGraphic.iP1].UnfoldMM + (double)num19 + (double)num19 * Math.Cos(num22)));
                        result[3][num8] = WndPosFromSSPos(ref insp, element, fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                        num22 += num21;
                    }
                }
                else if (g.enmDrawingMode == enmDrawingMode.enmFlattened)
                {
                    // Flattened circle: the same parametric outline on the 3D vector components,
                    // rounded to whole units, plus the 12-point ring.
                    sSSPos iP = g.P[clsGraphic.iP1];
                    iP.RadiusMM = sSSPos.maxRadiusMM;
                    num8 = 0;
                    do
                    {
                        iP.ClockH = num8;
                        result[2][num8] = WndPosFromSSPos(ref insp, iP, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        num8 = checked(num8 + 1);
                    }
                    while (num8 <= 11);
                    clsVec3 vec3D6 = g.P[clsGraphic.iP1].Vec3D;
                    clsVec3 vec3D7 = g.P[checked(clsGraphic.iP1 + 1)].Vec3D;
                    int num23 = checked((int)Math.Round((double)((vec3D7.x - vec3D6.x) / 2f)));
                    int num24 = checked((int)Math.Round((double)((vec3D7.y - vec3D6.y) / 2f)));
                    int num25 = Math.Max(Math.Abs(checked(num23 + num23 + num24 + num24)) / intMM, 18);
                    double num26 = 6.283185307179586 / (double)num25;
                    double num27 = 0.0;
                    result[3] = new PointF[checked(num25 + 2 + 1)];
                    result[3][checked(num25 + 1)] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    checked
                    {
                        result[3][num25 + 2] = WndPosFromSSPos(ref insp, g.P[clsGraphic.iP1 + 1], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    }

                    num28 = num25;
                    for (num8 = 0; num8 <= num28; num8 = checked(num8 + 1))
                    {
                        clsVec3 vec3D8 = vec3D6;
                        sSSPos element2 = default(sSSPos);
                        element2.Vec3D = checked(new clsVec3((float)(int)Math.Round((double)vec3D8.x + (double)num23 + (double)num23 * Math.Sin(num27)), (float)(int)Math.Round((double)vec3D8.y + (double)num24 + (double)num24 * Math.Cos(num27)), vec3D8.z));
                        element2.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                        result[3][num8] = WndPosFromSSPos(ref insp, element2, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        num27 += num26;
                    }
                }
            }
            else if (g.Type == enmGraphicTool.enmGTCylinder)
            {
                // Cylinder: slot 2 holds the ring at the first point, slot 3 the axis between the
                // two points (at least 8 samples), and slot 4 the clock arc between their hours.
                int num = checked(g.P.Length - clsGraphic.iP1 + 2);
                result = new PointF[checked(num + 1)][];
                result[0] = new PointF[1];
                result[1] = new PointF[1];
                result[2] = new PointF[12];
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                sSSPos iP3 = g.P[clsGraphic.iP1];
                iP3.RadiusMM = sSSPos.maxRadiusMM;
                int num52 = 0;
                do
                {
                    iP3.ClockH = num52;
                    result[2][num52] = WndPosFromSSPos(ref insp, iP3, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    num52 = checked(num52 + 1);
                }
                while (num52 <= 11);
                clsVec3 vec3D12 = g.P[clsGraphic.iP1].Vec3D;
                clsVec3 vec3D13 = clsVec3.Subtract(g.P[checked(clsGraphic.iP1 + 1)].Vec3D, vec3D12);
                // Sample count from the 3D length of the axis, at least 8.
                int num53 = checked((int)Math.Round(Math.Max(vec3D13.Length() / (float)intMM, 8.0)));
                clsVec3 vec3D14 = clsVec3.Divide(vec3D13, checked(num53 - 1));
                result[3] = new PointF[checked(num53 - 1 + 1)];
                sSSPos axisPos = default(sSSPos);
                int num54 = checked(num53 - 1);
                for (int i = 0; i <= num54; i = checked(i + 1))
                {
                    axisPos.Vec3D = clsVec3.Add(vec3D12, clsVec3.Multiply(vec3D14, i));
                    axisPos.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                    result[3][i] = WndPosFromSSPos(ref insp, axisPos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                }

                sSSPos clockPos = g.P[clsGraphic.iP1];
                sSSPos endPos = g.P[checked(clsGraphic.iP1 + 1)];
                float num55 = endPos.ClockH - clockPos.ClockH;
                // The arc steps at most half an hour, with at least 5 steps. Example: from hour 2
                // to hour 5 gives 6 steps of 0.5, so 7 points.
                int num56 = checked((int)Math.Round(Math.Max(Math.Abs(num55 / 0.5), 5.0)));
                float num57 = num55 / (float)num56;
                result[4] = new PointF[checked(num56 + 1)];
                int num58 = num56;
                for (int i = 0; i <= num58; i = checked(i + 1))
                {
                    // The point is projected before the hour advances, so the arc starts exactly
                    // at the first point's hour.
                    result[4][i] = WndPosFromSSPos(ref insp, clockPos, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                    clockPos.ClockH += num57;
                }
            }
            else if (g.Type == enmGraphicTool.enmGTIsoTriangle | g.Type == enmGraphicTool.enmGTPolyLine | g.Type == enmGraphicTool.enmGTPolyPlane)
            {
                // Triangle, polyline and poly plane: one slot per segment starting at slot 3, with
                // one extra slot at the end for the poly plane's closing edge.
                int num = checked(g.P.Length - clsGraphic.iP1 + 1);
                // The poly plane's extra slot holds the segment from the last vertex back to the
                // first.
                if (g.Type == enmGraphicTool.enmGTPolyPlane)
                {
                    num = checked(num + 1);
                }

                // Example: vertices from iP1 to P.Length-1 give P.Length-iP1-1 segments in slots 3
                // up to P.Length-iP1+1, which is the highest index this size allows.
                result = new PointF[checked(num + 1)][];
                result[0] = new PointF[1];
                result[1] = new PointF[1];
                result[2] = new PointF[12];
                result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                // Flattened mode samples each segment in 3D with at least 5 samples, clamped to
                // the distance range.
                if (g.enmDrawingMode == enmDrawingMode.enmFlattened)
                {
                    sSSPos iP4 = g.P[clsGraphic.iP1];
                    iP4.RadiusMM = sSSPos.maxRadiusMM;
                    int k = 0;
                    do
                    {
                        iP4.ClockH = k;
                        result[2][k] = WndPosFromSSPos(ref insp, iP4, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        k = checked(k + 1);
                    }
                    while (k <= 11);
                    for (int i = clsGraphic.iP1; i <= checked(g.P.Length - 2); i = checked(i + 1))
                    {
                        clsVec3 vec3D15 = g.P[i].Vec3D;
                        clsVec3 vec3D16 = clsVec3.Subtract(g.P[checked(i + 1)].Vec3D, vec3D15);
                        int num59 = checked((int)Math.Round(Math.Max(vec3D16.Length() / (float)intMM, 5.0)));
                        clsVec3 vec3D17 = clsVec3.Divide(vec3D16, checked(num59 - 1));
                        checked
                        {
                            // Segment i goes to slot i - iP1 + 3, after the three fixed slots.
                            result[i - clsGraphic.iP1 + 3] = new PointF[num59 - 1 + 1];
                        }

                        for (int last = checked(num59 - 1), j = 0; j <= last; j = checked(j + 1))
                        {
                            sSSPos element7 = default(sSSPos);
                            element7.Vec3D = clsVec3.Add(vec3D15, clsVec3.Multiply(vec3D17, j));
                            element7.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                            result[checked(i - clsGraphic.iP1 + 3)][j] = WndPosFromSSPos(ref insp, element7, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        }
                    }

                    // Closing edge of the poly plane, from the last vertex back to iP1, in the
                    // final slot.
                    if (g.Type == enmGraphicTool.enmGTPolyPlane)
                    {
                        clsVec3 vec3D18 = g.P[checked(g.P.Length - 1)].Vec3D;
                        clsVec3 vec3D19 = clsVec3.Subtract(g.P[clsGraphic.iP1].Vec3D, vec3D18);
                        int num60 = checked((int)Math.Round(Math.Max(vec3D19.Length() / (float)intMM, 5.0)));
                        clsVec3 vec3D20 = clsVec3.Divide(vec3D19, checked(num60 - 1));
                        checked
                        {
                            result[result.Length - 1] = new PointF[num60 - 1 + 1];
                        }

                        for (int last = checked(num60 - 1), j = 0; j <= last; j = checked(j + 1))
                        {
                            sSSPos element8 = default(sSSPos);
                            element8.Vec3D = clsVec3.Add(vec3D18, clsVec3.Multiply(vec3D20, j));
                            element8.ClampDist(insp.MinDistMM, insp.MaxDistMM);
                            result[checked(result.Length - 1)][j] = WndPosFromSSPos(ref insp, element8, fvImgDistMM, offCenterYMM, rc, imgScale, g.enmDrawingMode, rotAngleDeg, g.FVOffsetMM);
                        }
                    }
                }
                else if (g.enmDrawingMode == enmDrawingMode.enmFixPosition)
                {
                    // In enmFixPosition mode the handle slots are rebuilt, and slot 2 keeps a
                    // single default point instead of a ring.
                    result[0] = new PointF[1];
                    result[1] = new PointF[1];
                    result[2] = new PointF[1];
                    result[0][0] = WndPosFromSSPos(ref insp, g.P[4], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                    result[1][0] = WndPosFromSSPos(ref insp, g.P[5], fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                    int i;
                    for (i = clsGraphic.iP1; i <= checked(g.P.Length - 2); i = checked(i + 1))
                    {
                        sSSPos pos = g.P[i];
                        sSSPos pos2 = g.P[checked(i + 1)];
                        double val2 = checked(pos2.DistMM - pos.DistMM);
                        double val3 = checked(pos2.UnfoldMM - pos.UnfoldMM);
                        // Samples by straight-line length in the distance/unfold plane. Example:
                        // 300 by 400 mm is 500 mm, giving 10 samples at intMM 50.
                        int num61 = checked((int)Math.Round(Math.Sqrt(val2 * val2 + val3 * val3) / (double)intMM));
                        // Each segment gets at least 3 samples, so its middle is always
                        // represented.
                        num61 = Math.Max(num61, 3);
                        double num62 = val2 / (double)checked(num61 - 1);
                        double num63 = val3 / (double)checked(num61 - 1);
                        checked
                        {
                            result[i - clsGraphic.iP1 + 3] = new PointF[num61 - 1 + 1];
                        }

                        for (int val = checked(num61 - 1), j = 0; j <= val; j = checked(j + 1))
                        {
                            pos.DistMM = checked(g.P[i].DistMM + (int)Math.Round((double)j * num62));
                            pos.UnfoldMM = checked(g.P[i].UnfoldMM + (int)Math.Round((double)j * num63));
                            result[checked(i - clsGraphic.iP1 + 3)][j] = WndPosFromSSPos(ref insp, pos, fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                        }
                    }

                    if (g.Type == enmGraphicTool.enmGTPolyPlane)
                    {
                        sSSPos pos = g.P[checked(g.P.Length - 1)];
                        sSSPos pos3 = g.P[clsGraphic.iP1];
                        double val4 = checked(pos3.DistMM - pos.DistMM);
                        double val5 = checked(pos3.UnfoldMM - pos.UnfoldMM);
                        int num64 = checked((int)Math.Round(Math.Sqrt(val4 * val4 + val5 * val5) / (double)intMM));
                        // The closing edge uses a minimum of 4 samples instead of 3.
                        num64 = Math.Max(num64, 4);
                        double num65 = val4 / (double)checked(num64 - 1);
                        double num66 = val5 / (double)checked(num64 - 1);
                        checked
                        {
                            result[result.Length - 1] = new PointF[num64 - 1 + 1];
                        }

                        for (int val = checked(num64 - 1), j = 0; j <= val; j = checked(j + 1))
                        {
                            pos.DistMM = checked(g.P[g.P.Length - 1].DistMM + (int)Math.Round((double)j * num65));
                            pos.UnfoldMM = checked(g.P[g.P.Length - 1].UnfoldMM + (int)Math.Round((double)j * num66));
                            result[checked(result.Length - 1)][j] = WndPosFromSSPos(ref insp, pos, fvImgDistMM, offCenterYMM, rc, imgScale, enmDrawingMode.enmFixPosition, rotAngleDeg, g.FVOffsetMM);
                        }
                    }
                }
            }
            else
            {
                // DrawInFV receives this null for any type not handled above.
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Real N-th root that keeps the sign: sign(X) * |X|^(1/N). Example: NthRoot(-8, 3) gives
        /// -2 up to rounding.
        /// </summary>
        private static double NthRoot(double X, double N)
        {
            return Math.Sign(X) * Math.Pow(Math.Abs(X), 1.0 / N);
        }

        /// <summary>
        /// Recomputes the layout that Paint and both projections rely on: the drawing area, the
        /// source rectangle in the image, a scale that fits it into the area, the centred
        /// destination rectangle and the masking ellipses. m_bIsInitialized is set only if the last
        /// part succeeds. Video apps skip it.
        /// </summary>
        internal void CalcFVGeometry()
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                return;
            }

            // If a cPanoFX exists, its geometry is refreshed first; a failure is only reported in
            // a message box.
            if (m_oMain.cPanoFX != null)
            {
                try
                {
                    SetPanoFXGeometry();
                }
                catch (Exception currentException)
                {
                    ProjectData.SetProjectError(currentException);
                    MessageBox.Show("SetPanoFXGeometry");
                    ProjectData.ClearProjectError();
                }
            }

            // Image size is read from entry 0, and the image is disposed straight away.
            Image fVImage = m_oInsp.GetFVImage(0);
            m_iImgHeight = fVImage.Height;
            m_iImgWidth = fVImage.Width;
            m_fSpeedFactor = 1f;
            fVImage.Dispose();
            // The status bar sits at the bottom, so its height is removed from the drawing area.
            m_oRc = ClientRectangle;
            checked
            {
                // Arithmetic in this block is checked, so an overflow throws and lands in the
                // catch handlers below.
                m_oRc.Height = m_oRc.Height - StatusBar.Height;
                m_fViewRadiusY = m_oInsp.ViewRadiusX * m_oInsp.FactorRY;
                // Pano total view: the source is the whole panorama buffer and the vertical radius
                // is the panorama view radius.
                if (m_oInsp.ScanApp == enmScanApp.enmSESPano & m_eCurrentView == enmFrontViewType.enmFVTotal)
                {
                    m_oSrcRc = new Rectangle(0, 0, m_oMain.cPanoFX.PanoWidth, m_oMain.cPanoFX.PanoHeight);
                    m_fViewRadiusY = m_oMain.cPanoFX.PanoViewRadius;
                }
                else if (m_oInsp.ScanApp == enmScanApp.enmSESLaserRing)
                {
                    if (m_oInsp.LaserType == enmLaserType.enmLTRingLaser)
                    {
                        m_oSrcRc = new Rectangle(0, 0, m_iImgWidth, m_iImgHeight);
                    }
                    else if (m_oInsp.m_laserType == enmLaserType.enmLTLineLaserLocTrack)
                    {
                        // Line-laser tracking uses the circle's bounding box, with CenterY
                        // measured up from the bottom of the image.
                        m_oSrcRc = new Rectangle((int)Math.Round(m_oInsp.CenterX - m_oInsp.ViewRadiusX), (int)Math.Round((double)m_iImgHeight - m_oInsp.CenterY - m_fViewRadiusY), (int)Math.Round(m_oInsp.ViewRadiusX + m_oInsp.ViewRadiusX), (int)Math.Round(m_fViewRadiusY + m_fViewRadiusY));
                    }
                }
                else
                {
                    try
                    {
                        // When the circle fits vertically, the source is its bounding box.
                        // Example: height 600, CenterY 300 and radius 250 give top 600 - 300 - 250
                        // = 50 and height 500.
                        if (m_fViewRadiusY * 2.0 <= (double)m_iImgHeight)
                        {
                            m_oSrcRc = new Rectangle((int)Math.Round(m_oInsp.CenterX - m_oInsp.ViewRadiusX), (int)Math.Round((double)m_iImgHeight - m_oInsp.CenterY - m_fViewRadiusY), (int)Math.Round(m_oInsp.ViewRadiusX + m_oInsp.ViewRadiusX), (int)Math.Round(m_fViewRadiusY + m_fViewRadiusY));
                            if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                            {
                                // The back image's rectangle uses ViewRadiusX2 for both width and
                                // height.
                                m_oSrcRc2 = new Rectangle((int)Math.Round(m_oInsp.CenterX2 - m_oInsp.ViewRadiusX2), (int)Math.Round((double)m_iImgHeight - m_oInsp.CenterY2 - m_oInsp.ViewRadiusX2), (int)Math.Round(m_oInsp.ViewRadiusX2 + m_oInsp.ViewRadiusX2), (int)Math.Round(m_oInsp.ViewRadiusX2 + m_oInsp.ViewRadiusX2));
                            }
                        }
                        else
                        {
                            // A circle taller than the image falls back to a full-height strip of
                            // the circle's width.
                            m_oSrcRc = new Rectangle((int)Math.Round(m_oInsp.CenterX - m_oInsp.ViewRadiusX), 0, (int)Math.Round(m_oInsp.ViewRadiusX + m_oInsp.ViewRadiusX), m_iImgHeight);
                        }
                    }
                    catch (Exception currentException2)
                    {
                        ProjectData.SetProjectError(currentException2);
                        MessageBox.Show("New Rectangle");
                        ProjectData.ClearProjectError();
                    }
                }

                try
                {
                    // Ring laser divides the source width by FactorRY before fitting, and Paint
                    // scales the centre x the same way.
                    if (m_oInsp.ScanApp == enmScanApp.enmSESLaserRing && m_oInsp.m_laserType == enmLaserType.enmLTRingLaser)
                    {
                        double inverseFactorRY = 1.0 / m_oInsp.FactorRY;
                        double srcWidth = (double)m_oSrcRc.Width * inverseFactorRY;
                        // Fits the whole source inside the drawing area by taking the smaller
                        // ratio.
                        m_ImgScaleForTitle = Math.Min((double)m_oRc.Height / (double)m_oSrcRc.Height, (double)m_oRc.Width / srcWidth);
                        m_fImgScale = UpdateScaleBaseOnImagePixels(m_ImgScaleForTitle, srcWidth);
                        m_oDstRc = new Rectangle((int)Math.Round(((double)m_oRc.Width - m_fImgScale * srcWidth) * 0.5), (int)Math.Round(((double)m_oRc.Height - m_fImgScale * (double)m_oSrcRc.Height) * 0.5), (int)Math.Round(m_fImgScale * srcWidth), (int)Math.Round(m_fImgScale * (double)m_oSrcRc.Height));
                    }
                    else
                    {
                        // Example: area 400 x 300 and source 600 x 600 give min(0.5, 0.667) = 0.5.
                        m_ImgScaleForTitle = Math.Min((double)m_oRc.Height / (double)m_oSrcRc.Height, (double)m_oRc.Width / (double)m_oSrcRc.Width);
                        m_fImgScale = UpdateScaleBaseOnImagePixels(m_ImgScaleForTitle, m_oSrcRc.Width);
                        // Centres the scaled source. Continuing the example: a 300 x 300
                        // destination at (50, 0).
                        m_oDstRc = new Rectangle((int)Math.Round(((double)m_oRc.Width - m_fImgScale * (double)m_oSrcRc.Width) * 0.5), (int)Math.Round(((double)m_oRc.Height - m_fImgScale * (double)m_oSrcRc.Height) * 0.5), (int)Math.Round(m_fImgScale * (double)m_oSrcRc.Width), (int)Math.Round(m_fImgScale * (double)m_oSrcRc.Height));
                        m_fScaledW = m_fImgScale * (double)m_oSrcRc.Width;
                        m_fScaled2RY = m_fImgScale * m_fViewRadiusY * 2.0;
                        // The ellipse covers the full scaled width and twice the vertical radius,
                        // centred in the area.
                        m_oEllipseRc = new Rectangle((int)Math.Round(((double)m_oRc.Width - m_fScaledW) * 0.5), (int)Math.Round(((double)m_oRc.Height - m_fScaled2RY) * 0.5), (int)Math.Round(m_fScaledW), (int)Math.Round(m_fScaled2RY));
                        // Grown by half the thick pen width on each side, so the pen's inner edge
                        // meets the image circle.
                        m_oEllipseRc2 = new Rectangle(m_oEllipseRc.Left - m_iEllipseT / 2, m_oEllipseRc.Top - m_iEllipseT / 2, m_oEllipseRc.Width + m_iEllipseT, m_oEllipseRc.Height + m_iEllipseT);
                    }

                    // Reached only without an exception, so Paint never runs with half-computed
                    // rectangles.
                    m_bIsInitialized = true;
                }
                catch (Exception currentException3)
                {
                    ProjectData.SetProjectError(currentException3);
                    MessageBox.Show("Part3");
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// For Pano, multiplies the scale by width/1040, the same number Activated uses for the
        /// initial cPanoFX size. Example: scale 0.5 and width 520 give 0.25. Other apps keep the
        /// scale as is.
        /// </summary>
        private double UpdateScaleBaseOnImagePixels(double scale, double width)
        {
            double result;
            if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
            {
                result = scale * width / 1040.0;
            }
            else
            {
                result = scale;
            }

            return result;
        }

        /// <summary>
        /// Passes both image centres and their radii scaled by 90/93 to cPanoFX, rounded to
        /// integers. Example: radius 465 becomes 450. The arithmetic is checked, so an overflow
        /// throws to the caller.
        /// </summary>
        private void SetPanoFXGeometry()
        {
            checked
            {
                m_oMain.cPanoFX.SetGeo((int)Math.Round(m_oInsp.CenterX), (int)Math.Round(m_oInsp.CenterY), (int)Math.Round(m_oInsp.ViewRadiusX * 90.0 / 93.0), (int)Math.Round(m_oInsp.CenterX2), (int)Math.Round(m_oInsp.CenterY2), (int)Math.Round(m_oInsp.ViewRadiusX2 * 90.0 / 93.0));
            }
        }

        /// <summary>
        /// Converts a ring-laser radius in millimetres to pixels using calibrated diameters for
        /// 200, 300, 400, 500 and 600 mm, halved to radii of 100 to 300 mm. A missing calibration
        /// (0) is extrapolated from the one below it in proportion.
        /// </summary>
        private double RingLaserMMtoPX(double radMM)
        {
            double rad100PX = m_oInsp.Dia200MMPX * 0.5;
            double rad150PX = m_oInsp.Dia300MMPX * 0.5;
            double rad200PX = m_oInsp.Dia400MMPX * 0.5;
            double rad250PX = m_oInsp.Dia500MMPX * 0.5;
            double rad300PX = m_oInsp.Dia600MMPX * 0.5;
            // Example: rad100PX 80 and no 300 mm value give rad150PX = 80 / 100 * 150 = 120.
            if (rad150PX == 0.0)
            {
                rad150PX = rad100PX / 100.0 * 150.0;
            }

            if (rad200PX == 0.0)
            {
                rad200PX = rad150PX / 150.0 * 200.0;
            }

            if (rad250PX == 0.0)
            {
                rad250PX = rad200PX / 200.0 * 250.0;
            }

            if (rad300PX == 0.0)
            {
                rad300PX = rad250PX / 250.0 * 300.0;
            }

            double result;
            // Up to 100 mm the scale is linear through the origin; above 300 mm it is linear on
            // the 300 mm value.
            if (radMM <= 100.0)
            {
                result = rad100PX / 100.0 * radMM;
            }
            else if (radMM <= 150.0)
            {
                // Inside a 50 mm band the result is the band's lower calibrated radius plus one
                // pixel per millimetre. Example: 120 mm gives fraction 0.4, so rad100PX + 20.
                double bandFraction = 1.0 - (150.0 - radMM) / 50.0;
                result = rad100PX + bandFraction * 50.0;
            }
            else if (radMM <= 200.0)
            {
                double bandFraction = 1.0 - (200.0 - radMM) / 50.0;
                result = rad150PX + bandFraction * 50.0;
            }
            else if (radMM <= 250.0)
            {
                double bandFraction = 1.0 - (250.0 - radMM) / 50.0;
                result = rad200PX + bandFraction * 50.0;
            }
            else if (radMM <= 300.0)
            {
                double bandFraction = 1.0 - (300.0 - radMM) / 50.0;
                result = rad250PX + bandFraction * 50.0;
            }
            else
            {
                result = rad300PX / 300.0 * radMM;
            }

            return result;
        }

        /// <summary>
        /// Repaints this form, and for Pano also the partner main window's front form, because the
        /// view and panorama angles are static and shared. A front form owned by SE.FrmM2 updates
        /// SE.FrmM1's; any other updates SE.FrmM2's if it exists.
        /// </summary>
        private void SyncFV()
        {
            Invalidate();
            // Only Pano uses the shared angles, so other apps stop after the local repaint.
            if (m_oInsp.ScanApp != enmScanApp.enmSESPano)
            {
                return;
            }

            // Within SE.FrmM2, only its own front form pushes the update, so the partner is not
            // refreshed by any other front form.
            if (m_oMain == SE.FrmM2)
            {
                if (this != SE.FrmM2.FrmFront)
                {
                    return;
                }

                SE.FrmM1.FrmFront.CalcFVGeometry();
                SE.FrmM1.FrmFront.Invalidate();
            }
            else if (SE.FrmM2 != null && SE.FrmM2.FrmFront != null)
            {
                SE.FrmM2.FrmFront.CalcFVGeometry();
                SE.FrmM2.FrmFront.Invalidate();
            }
        }

        /// <summary>
        /// Writes the caption and the status panels. Video apps show the frame size, the position
        /// and the playback seconds. Other apps show the view name with the zoom percentage, the
        /// position, and the value from fInclPC 25 mm ahead. Panel 3 shows the selected graphic's
        /// offset when it is nonzero.
        /// </summary>
        private void SetStatusBar()
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESElecard)
            {
                // Panel 2 has no value for video.
                base.Text = "Video (" + m_iVideoImageW + " x " + m_iVideoImageH + ")";
                StatusBar.Panels[0].Appearance.Image = null;
                StatusBar.Panels[1].Text = m_oMain.strCurrentPos.Text + m_oInsp.PosString + " (" + m_fVideoPos.ToString("0.0 sec.)");
                StatusBar.Panels[2].Text = "N/A";
            }
            else
            {
                // The fit scale is rounded to a whole percent, formatted with one decimal, and its
                // "." swapped for clsGbz.DECSEP. Example: 0.5 becomes "50.0", shown as "50,0%"
                // when DECSEP is ",".
                base.Text = m_sCaption + " " + checked((int)Math.Round(m_ImgScaleForTitle * 100.0)).ToString("0.0").Replace(".", clsGbz.DECSEP) + "%";
                StatusBar.Panels[1].Text = m_oMain.strCurrentPos.Text + m_oInsp.PosString;
                if (m_oInsp.ScanApp != enmScanApp.enmSESCaliper)
                {
                    // The value is taken from the entry 25 mm past the current distance; caliper
                    // inspections show N/A.
                    StatusBar.Panels[2].Text = m_oInsp.FV[m_oInsp.GetFVIndexAtDist(checked(m_oInsp.Pos.DistMM + 25))].fInclPC.ToString("0.0") + "%";
                }
                else
                {
                    StatusBar.Panels[2].Text = "N/A";
                }
            }

            if (m_oInsp.SelectedGraphic != null)
            {
                // Panel 3 stays empty when the offset is 0 or nothing is selected.
                if (m_oInsp.SelectedGraphic.FVOffsetMM != 0)
                {
                    StatusBar.Panels[3].Text = clsUC.LenStr((float)m_oInsp.SelectedGraphic.FVOffsetMM, clsGraphic.eUnit, false, true, true);
                }
                else
                {
                    StatusBar.Panels[3].Text = "";
                }
            }
            else
            {
                StatusBar.Panels[3].Text = "";
            }
        }

        /// <summary>
        /// Same logic as the overload below, written for the Windows Forms click arguments; the
        /// StatusBar property binds the other overload.
        /// </summary>
        private void StatusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {
            if ((object)e.StatusBarPanel == StatusBar.Panels[0])
            {
                if (m_oInsp.ScanApp == enmScanApp.enmSESElecard & e.Button == MouseButtons.Right)
                {
                    ContextMenu1.Show(this, new Point(e.X, StatusBar.Top));
                    Invalidate();
                }
                else if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                {
                    if (CurrentView == enmFrontViewType.enmFVFront)
                    {
                        CurrentView = enmFrontViewType.enmFVBack;
                        m_fPanoPhi = 0.0;
                        m_fPanoTheta = 0.0;
                    }
                    else
                    {
                        CurrentView = enmFrontViewType.enmFVFront;
                        m_fPanoPhi = Math.PI;
                        m_fPanoTheta = 0.0;
                    }

                    SyncFV();
                }
            }
            else if ((object)e.StatusBarPanel == StatusBar.Panels[1])
            {
                Form form = this;
                m_oMain.ActionGoToDialog(ref form);
            }
        }

        /// <summary>
        /// Copies translated tooltip texts into the four panels, turning "&lt;br&gt;" into line
        /// breaks. Pano uses this form's own panel-0 text, and every other app uses the main
        /// form's.
        /// </summary>
        internal void ApplyToolTipTranslation()
        {
            if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
            {
                StatusBar.Panels[0].ToolTipText = strTTPanel0.Text.Replace("<br>", "\r\n");
            }
            else
            {
                StatusBar.Panels[0].ToolTipText = m_oMain.strTTPanel0.Text.Replace("<br>", "\r\n");
            }

            StatusBar.Panels[1].ToolTipText = m_oMain.strTTPanel1.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[2].ToolTipText = m_oMain.strTTPanel2.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[3].ToolTipText = strTTPanel3.Text.Replace("<br>", "\r\n");
        }

        /// <summary>
        /// Panel 0: a right click in the video app opens the menu at the status bar's top edge, and
        /// for Pano a click toggles between the front and back view with the matching phi. Panel 1
        /// opens the main form's go-to dialog.
        /// </summary>
        private void StatusBar_PanelClick(object sender, Infragistics.Win.UltraWinStatusBar.PanelClickEventArgs e)
        {
            if (e.Panel == StatusBar.Panels[0])
            {
                // & evaluates both sides; the menu opens only for a right click in the video app.
                if (m_oInsp.ScanApp == enmScanApp.enmSESElecard & e.Button == MouseButtons.Right)
                {
                    ContextMenu1.Show(this, new Point(e.X, StatusBar.Top));
                    Invalidate();
                }
                else if (m_oInsp.ScanApp == enmScanApp.enmSESPano)
                {
                    // Toggles the view type and sets phi to face it (0 back, pi front), levels
                    // theta, and syncs the partner window.
                    if (CurrentView == enmFrontViewType.enmFVFront)
                    {
                        CurrentView = enmFrontViewType.enmFVBack;
                        m_fPanoPhi = 0.0;
                        m_fPanoTheta = 0.0;
                    }
                    else
                    {
                        CurrentView = enmFrontViewType.enmFVFront;
                        m_fPanoPhi = Math.PI;
                        m_fPanoTheta = 0.0;
                    }

                    SyncFV();
                }
            }
            else if (e.Panel == StatusBar.Panels[1])
            {
                // The dialog gets this form by reference.
                Form form = this;
                m_oMain.ActionGoToDialog(ref form);
            }
        }
    }
}
