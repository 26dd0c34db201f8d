/*
 * Shows a 3D view of the inspection by giving a cls3DDX renderer the side-scan start distances,
 * pipe radius and image sizes, then rendering it at the current inspection distance whenever the
 * form paints or resizes or the user moves. Key and mouse events go through the Handle* methods,
 * and when a second main window exists, input on one 3D form is replayed on the other so both
 * views move together. Movement is driven by SpeedMM: a nonzero speed advances the shared
 * inspection position and enables RenderTimer, which keeps stepping and rendering until the speed
 * returns to zero. The renderer pulls its textures back through the GetBitmap event, served from
 * the main form's image cache. Closing only hides the form and releases the renderer, so
 * CreateDevice must run again before anything is drawn.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    internal partial class frm3DDX :  frmBase
    {

        internal frm3DDX(frmMain main) : base()
        {
            // Form events are wired by hand here, because only the designer-created fields get
            // handlers through their property setters.
            this.Paint += new PaintEventHandler(frm3DDX_Paint);
            this.Activated += new EventHandler(frm3DDX_Activated);
            this.Resize += new EventHandler(frm3DDX_Resize);
            this.KeyDown += new KeyEventHandler(frm3DDX_KeyDown);
            this.MouseDown += new MouseEventHandler(frm3DDX_MouseDown);
            this.MouseMove += new MouseEventHandler(frm3DDX_MouseMove);
            this.MouseUp += new MouseEventHandler(frm3DDX_MouseUp);
            this.MouseWheel += new MouseEventHandler(frm3DDX_MouseWheel);
            this.Closing += new CancelEventHandler(frm3DDX_Closing);
            // Assigning through the m_o3DDX property runs its setter, which with a null value
            // attaches no GetBitmap handler.
            m_o3DDX = null;
            m_bAppIdleIsAttached = false;
            m_bHasRotated = false;
            // Both menu items are created through their properties, so their setters attach the
            // click handlers right away.
            m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
            m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            // The inspection object is shared with the main form, so every position change made
            // here moves the main form's position too.
            m_oMain = main;
            m_oInsp = main.Insp;
            // The stored value must match the dd-MM-yyyy pattern exactly, or ParseExact throws a
            // FormatException and the form is not built.
            var strDate = SE.Config.GetString("GENERAL", "RESTRICTION_3DVIEW", "31-12-2000");
            m_oExpiryDate =  DateTime.ParseExact(strDate, "dd-MM-yyyy",  null);
            // The expiry lies 30 days after the stored date; once the current time is past it, the
            // next mouse up after a rotation shows the restriction dialog.
            m_oExpiryDate = m_oExpiryDate.AddDays(30);
        }


        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (!(components == null))
                {
                    components.Dispose();
                }
            };
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        [AccessedThroughProperty("StatusBar")]
        private StatusBar _StatusBar;

        [AccessedThroughProperty("grpStr")]
        private GroupBox _grpStr;

        [AccessedThroughProperty("Panel1")]
        private StatusBarPanel _Panel1;

        [AccessedThroughProperty("Panel3")]
        private StatusBarPanel _Panel3;

        [AccessedThroughProperty("Panel4")]
        private StatusBarPanel _Panel4;

        [AccessedThroughProperty("str3DView")]
        private Label _str3DView;

        [AccessedThroughProperty("RenderTimer")]
        private System.Windows.Forms.Timer _RenderTimer;

        [AccessedThroughProperty("ContextMenu1")]
        private ContextMenu _ContextMenu1;

        [AccessedThroughProperty("strReset3DView")]
        private Label _strReset3DView;

        [AccessedThroughProperty("strGamma")]
        private Label _strGamma;

        [AccessedThroughProperty("strTTPanel0")]
        private Label _strTTPanel0;

        [AccessedThroughProperty("strTTPanel2")]
        private Label _strTTPanel2;

        [AccessedThroughProperty("strTTPanel1")]
        private Label _strTTPanel1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(frm3DDX));
            this.StatusBar = new StatusBar();
            this.Panel1 = new StatusBarPanel();
            this.Panel3 = new StatusBarPanel();
            this.Panel4 = new StatusBarPanel();
            this.grpStr = new GroupBox();
            this.strRestr5 = new Label();
            this.strRestr4 = new Label();
            this.strRestr3 = new Label();
            this.strRestr2 = new Label();
            this.strRestr1 = new Label();
            this.strTTPanel1 = new Label();
            this.strTTPanel2 = new Label();
            this.strTTPanel0 = new Label();
            this.strGamma = new Label();
            this.strReset3DView = new Label();
            this.str3DView = new Label();
            this.RenderTimer = new System.Windows.Forms.Timer(this.components);
            this.ContextMenu1 = new ContextMenu();
            ((System.ComponentModel.ISupportInitialize)(this.Panel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel4)).BeginInit();
            this.grpStr.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            this.StatusBar.Location = new System.Drawing.Point(0, 461);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Panels.AddRange(new StatusBarPanel[] { this.Panel1, this.Panel3, this.Panel4 });
            this.StatusBar.ShowPanels = true;
            this.StatusBar.Size = new System.Drawing.Size(720, 22);
            this.StatusBar.TabIndex = 0;
            // 
            // Panel1
            // 
            this.Panel1.MinWidth = 220;
            this.Panel1.Name = "Panel1";
            this.Panel1.Width = 220;
            // 
            // Panel3
            // 
            this.Panel3.Alignment = HorizontalAlignment.Center;
            this.Panel3.MinWidth = 40;
            this.Panel3.Name = "Panel3";
            this.Panel3.Width = 40;
            // 
            // Panel4
            // 
            this.Panel4.Alignment = HorizontalAlignment.Center;
            this.Panel4.MinWidth = 40;
            this.Panel4.Name = "Panel4";
            this.Panel4.Width = 40;
            // 
            // grpStr
            // 
            this.grpStr.Controls.Add(this.strRestr5);
            this.grpStr.Controls.Add(this.strRestr4);
            this.grpStr.Controls.Add(this.strRestr3);
            this.grpStr.Controls.Add(this.strRestr2);
            this.grpStr.Controls.Add(this.strRestr1);
            this.grpStr.Controls.Add(this.strTTPanel1);
            this.grpStr.Controls.Add(this.strTTPanel2);
            this.grpStr.Controls.Add(this.strTTPanel0);
            this.grpStr.Controls.Add(this.strGamma);
            this.grpStr.Controls.Add(this.strReset3DView);
            this.grpStr.Controls.Add(this.str3DView);
            this.grpStr.Location = new System.Drawing.Point(8, 8);
            this.grpStr.Name = "grpStr";
            this.grpStr.Size = new System.Drawing.Size(579, 361);
            this.grpStr.TabIndex = 9;
            this.grpStr.TabStop = false;
            this.grpStr.Text = "Invisible labels for translation";
            this.grpStr.Visible = false;
            // 
            // strRestr5
            // 
            this.strRestr5.BackColor = SystemColors.ActiveBorder;
            this.strRestr5.Location = new System.Drawing.Point(6, 189);
            this.strRestr5.Name = "strRestr5";
            this.strRestr5.Size = new System.Drawing.Size(565, 16);
            this.strRestr5.TabIndex = 46;
            this.strRestr5.Text = "Rotating to another view direction than straight foreward can generate in a wron"
                + "g image.";
            // 
            // strRestr4
            // 
            this.strRestr4.BackColor = SystemColors.ActiveBorder;
            this.strRestr4.Location = new System.Drawing.Point(6, 173);
            this.strRestr4.Name = "strRestr4";
            this.strRestr4.Size = new System.Drawing.Size(565, 16);
            this.strRestr4.TabIndex = 45;
            this.strRestr4.Text = "Only the straight foreward view direction generates a correct perspective.";
            // 
            // strRestr3
            // 
            this.strRestr3.BackColor = SystemColors.ActiveBorder;
            this.strRestr3.Location = new System.Drawing.Point(7, 157);
            this.strRestr3.Name = "strRestr3";
            this.strRestr3.Size = new System.Drawing.Size(565, 16);
            this.strRestr3.TabIndex = 44;
            this.strRestr3.Text = "The generated view will allways show a perfect cricular pipe, even if the pipe w" + "as deformed in reality.";
            // 
            // strRestr2
            // 
            this.strRestr2.BackColor = SystemColors.ActiveBorder;
            this.strRestr2.Location = new System.Drawing.Point(7, 141);
            this.strRestr2.Name = "strRestr2";
            this.strRestr2.Size = new System.Drawing.Size(565, 16);
            this.strRestr2.TabIndex = 43;
            this.strRestr2.Text = "This has the following limitations:";
            // 
            // strRestr1
            // 
            this.strRestr1.BackColor = SystemColors.ActiveBorder;
            this.strRestr1.Location = new System.Drawing.Point(7, 125);
            this.strRestr1.Name = "strRestr1";
            this.strRestr1.Size = new System.Drawing.Size(565, 16);
            this.strRestr1.TabIndex = 42;
            this.strRestr1.Text = "The 3D-View is generated by remapping the sidescan images back onto a cylinder.";
            // 
            // strTTPanel1
            // 
            this.strTTPanel1.BackColor = SystemColors.ActiveBorder;
            this.strTTPanel1.Location = new System.Drawing.Point(8, 80);
            this.strTTPanel1.Name = "strTTPanel1";
            this.strTTPanel1.Size = new System.Drawing.Size(354, 16);
            this.strTTPanel1.TabIndex = 41;
            this.strTTPanel1.Text = "Shows the current view angle in degrees.";
            // 
            // strTTPanel2
            // 
            this.strTTPanel2.BackColor = SystemColors.ActiveBorder;
            this.strTTPanel2.Location = new System.Drawing.Point(8, 96);
            this.strTTPanel2.Name = "strTTPanel2";
            this.strTTPanel2.Size = new System.Drawing.Size(354, 16);
            this.strTTPanel2.TabIndex = 40;
            this.strTTPanel2.Text = "Shows the direction angle from the center direction.";
            // 
            // strTTPanel0
            // 
            this.strTTPanel0.BackColor = SystemColors.ActiveBorder;
            this.strTTPanel0.Location = new System.Drawing.Point(7, 64);
            this.strTTPanel0.Name = "strTTPanel0";
            this.strTTPanel0.Size = new System.Drawing.Size(354, 16);
            this.strTTPanel0.TabIndex = 39;
            this.strTTPanel0.Text = "Shows the current position.";
            // 
            // strGamma
            // 
            this.strGamma.Location = new System.Drawing.Point(8, 48);
            this.strGamma.Name = "strGamma";
            this.strGamma.Size = new System.Drawing.Size(354, 16);
            this.strGamma.TabIndex = 5;
            this.strGamma.Text = "Change brightness";
            // 
            // strReset3DView
            // 
            this.strReset3DView.Location = new System.Drawing.Point(8, 32);
            this.strReset3DView.Name = "strReset3DView";
            this.strReset3DView.Size = new System.Drawing.Size(352, 16);
            this.strReset3DView.TabIndex = 1;
            this.strReset3DView.Text = "Resest 3D view (SPACE)";
            // 
            // str3DView
            // 
            this.str3DView.Location = new System.Drawing.Point(8, 16);
            this.str3DView.Name = "str3DView";
            this.str3DView.Size = new System.Drawing.Size(344, 16);
            this.str3DView.TabIndex = 0;
            this.str3DView.Text = "3D view";
            // 
            // RenderTimer
            // 
            this.RenderTimer.Interval = 50;
            // 
            // frm3DDX
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(720, 483);
            this.Controls.Add(this.grpStr);
            this.Controls.Add(this.StatusBar);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "frm3DDX";
            this.Text = "3D View";
            ((System.ComponentModel.ISupportInitialize)(this.Panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panel4)).EndInit();
            this.grpStr.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        internal virtual StatusBar StatusBar
        {
            get
            {
                return _StatusBar;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A fresh delegate is built on each set; removing it still works because delegate
                // equality compares target and method, so the handler moves from the old status
                // bar to the new one.
                StatusBarPanelClickEventHandler value1 = new StatusBarPanelClickEventHandler(StatusBar_PanelClick);
                if (_StatusBar != null)
                {
                    _StatusBar.PanelClick -= value1;
                }

                _StatusBar = value;
                if (_StatusBar != null)
                {
                    _StatusBar.PanelClick += value1;
                }
            }
        }

        internal virtual System.Windows.Forms.GroupBox grpStr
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

        internal virtual System.Windows.Forms.StatusBarPanel Panel1
        {
            get
            {
                return _Panel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel1 = value;
            }
        }

        internal virtual System.Windows.Forms.StatusBarPanel Panel3
        {
            get
            {
                return _Panel3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel3 = value;
            }
        }

        internal virtual System.Windows.Forms.StatusBarPanel Panel4
        {
            get
            {
                return _Panel4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Panel4 = value;
            }
        }

        internal virtual System.Windows.Forms.Label str3DView
        {
            get
            {
                return _str3DView;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _str3DView = value;
            }
        }

        /// <summary>
        /// Assigning the timer in InitializeComponent goes through this setter, which is what
        /// attaches RenderTimer_Tick.
        /// </summary>
        internal virtual System.Windows.Forms.Timer RenderTimer
        {
            get
            {
                return _RenderTimer;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(RenderTimer_Tick);
                if (_RenderTimer != null)
                {
                    _RenderTimer.Tick -= value1;
                }

                _RenderTimer = value;
                if (_RenderTimer != null)
                {
                    _RenderTimer.Tick += value1;
                }
            }
        }

        /// <summary>
        /// Assigning the menu through this property attaches ContextMenu1_Popup, which rebuilds the
        /// items each time the menu opens.
        /// </summary>
        internal virtual System.Windows.Forms.ContextMenu ContextMenu1
        {
            get
            {
                return _ContextMenu1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = new EventHandler(ContextMenu1_Popup);
                if (_ContextMenu1 != null)
                {
                    _ContextMenu1.Popup -= value1;
                }

                _ContextMenu1 = value;
                if (_ContextMenu1 != null)
                {
                    _ContextMenu1.Popup += value1;
                }
            }
        }

        internal virtual System.Windows.Forms.Label strReset3DView
        {
            get
            {
                return _strReset3DView;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strReset3DView = value;
            }
        }

        internal virtual System.Windows.Forms.Label strGamma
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

        internal virtual System.Windows.Forms.Label strTTPanel0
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

        internal virtual System.Windows.Forms.Label strTTPanel2
        {
            get
            {
                return _strTTPanel2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTTPanel2 = value;
            }
        }

        internal virtual System.Windows.Forms.Label strTTPanel1
        {
            get
            {
                return _strTTPanel1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strTTPanel1 = value;
            }
        }

        [AccessedThroughProperty("m_o3DDX")]
        private cls3DDX _m_o3DDX;

        /// <summary>
        /// Holds the renderer; the setter moves the GetBitmap handler to the new instance, and
        /// setting it to null detaches it so a disposed renderer can't call back into this form.
        /// </summary>
        private cls3DDX m_o3DDX
        {
            get
            {
                return _m_o3DDX;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                GetBitmap3DDXEvent obj = m_o3DDX_GetBitmap;
                if (_m_o3DDX != null)
                {
                    _m_o3DDX.GetBitmap -= obj;
                }

                _m_o3DDX = value;
                if (_m_o3DDX != null)
                {
                    _m_o3DDX.GetBitmap += obj;
                }
            }
        }

        /// <summary>
        /// Start distance of each side scan in metres, measured from the inspection offset; filled
        /// by CreateDevice and passed by ref to the renderer.
        /// </summary>
        private float[] m_fSSMin;
        private float[] m_fSSMax;
        private System.Drawing.Point m_oMousePos;
        /// <summary>
        /// Step in millimetres added to the inspection position per timer tick or idle pass; zero
        /// means the view is standing still.
        /// </summary>
        private int m_iSpeedMM;
        private bool m_bAppIdleIsAttached;
        /// <summary>
        /// Cleared in HandleMouseUp, which checks it to decide whether to test the restriction
        /// expiry.
        /// </summary>
        private bool m_bHasRotated;
        /// <summary>
        /// Mouse ups after a rotation show the restriction dialog once the current time is past
        /// this value.
        /// </summary>
        private DateTime m_oExpiryDate;
        private const float MOUSESENSIBILITY = 0.5f;

        [AccessedThroughProperty("m_oMnuContextCorrectGamma")]
        private MenuItem _m_oMnuContextCorrectGamma;

        internal virtual MenuItem m_oMnuContextCorrectGamma
        {
            get
            {
                return _m_oMnuContextCorrectGamma;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = m_oMnuContextCorrectGamma_Click;
                if (_m_oMnuContextCorrectGamma != null)
                {
                    _m_oMnuContextCorrectGamma.Click -= obj;
                }

                _m_oMnuContextCorrectGamma = value;
                if (_m_oMnuContextCorrectGamma != null)
                {
                    _m_oMnuContextCorrectGamma.Click += obj;
                }
            }
        }

        [AccessedThroughProperty("m_oMnuContextKeepWindowTopMost")]
        private MenuItem _m_oMnuContextKeepWindowTopMost;

        internal virtual MenuItem m_oMnuContextKeepWindowTopMost
        {
            get
            {
                return _m_oMnuContextKeepWindowTopMost;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler obj = m_oMnuContextKeepWindowTopMost_Click;
                if (_m_oMnuContextKeepWindowTopMost != null)
                {
                    _m_oMnuContextKeepWindowTopMost.Click -= obj;
                }

                _m_oMnuContextKeepWindowTopMost = value;
                if (_m_oMnuContextKeepWindowTopMost != null)
                {
                    _m_oMnuContextKeepWindowTopMost.Click += obj;
                }
            }
        }

        [AccessedThroughProperty("strRestr1")]
        private Label _strRestr1;

        internal virtual Label strRestr1
        {
            get
            {
                return _strRestr1;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRestr1 = value;
            }
        }

        [AccessedThroughProperty("strRestr3")]
        private Label _strRestr3;

        internal virtual Label strRestr3
        {
            get
            {
                return _strRestr3;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRestr3 = value;
            }
        }

        [AccessedThroughProperty("strRestr2")]
        private Label _strRestr2;

        internal virtual Label strRestr2
        {
            get
            {
                return _strRestr2;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRestr2 = value;
            }
        }

        [AccessedThroughProperty("strRestr4")]
        private Label _strRestr4;

        internal virtual Label strRestr4
        {
            get
            {
                return _strRestr4;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRestr4 = value;
            }
        }

        [AccessedThroughProperty("strRestr5")]
        private Label _strRestr5;

        internal virtual Label strRestr5
        {
            get
            {
                return _strRestr5;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _strRestr5 = value;
            }
        }

        /// <summary>
        /// Null until CreateDevice succeeds, and null again after the form is closed.
        /// </summary>
        internal cls3DDX Dev3D
        {
            get
            {
                return m_o3DDX;
            }
        }

        /// <summary>
        /// Setting zero stops the timer; any other value moves the position one step at once and
        /// starts the timer to continue. Example: with PosDistMM at 1000, SpeedMM = 25 sets it to
        /// 1025 immediately, then 1050, 1075 on later ticks.
        /// </summary>
        internal int SpeedMM
        {
            get
            {
                return m_iSpeedMM;
            }

            set
            {
                m_iSpeedMM = value;
                if (m_iSpeedMM == 0)
                {
                    RenderTimer.Enabled = false;
                }
                else
                {
                    // The checked addition throws an OverflowException instead of wrapping if the
                    // position passes the int range.
                    m_oInsp.PosDistMM = checked(m_oInsp.PosDistMM + m_iSpeedMM);

                    if (!(RenderTimer.Enabled))
                    {
                        RenderTimer.Enabled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Builds the renderer only when none exists; returns false if one is already present or
        /// its device could not be created, true after the first frame is drawn.
        /// </summary>
        internal bool CreateDevice()
        {
            if (m_o3DDX == null)
            {
                // One entry per side scan, so the array length equals SS.Length.
                m_fSSMin = new float[m_oInsp.SS.Length - 1 + 1];
                int iLast = m_oInsp.SS.Length - 1;
                for (int i = 0; i <= iLast; i = checked(i + 1))
                {
                    // Integer millimetres are converted to metres; for example iMinMM 5300 with
                    // OffsetDistMM 300 gives 5000 / 1000 = 5.0.
                    m_fSSMin[i] = checked(m_oInsp.SS[i].iMinMM - m_oInsp.OffsetDistMM) / 1000f;
                }
                // Passes the maximum distance in metres, the first side scan's image width, SSH,
                // the radius in metres (a 600 mm diameter gives 600 / 2000 = 0.3), the start clock
                // position converted to degrees, and the unfold direction.
                m_o3DDX = new cls3DDX(this, ref m_fSSMin, m_oInsp.MaxDistMM / 1000f,
                    m_oInsp.SS[0].iSSW, m_oInsp.SSH, (float)(m_oInsp.DiameterMM / 2000.0),
                    (float)modGlobal.ClockH2AngleDEG((double)sSSPos.startH),
                    (float)m_oInsp.UnfoldDir);
                if ((m_o3DDX !=null) && (m_o3DDX.CreateDevice()))
                {
                    // The field of view comes from the preferences, and the projection matrix is
                    // applied after it is set.
                    m_o3DDX.Camera.FovDEG = (float)(SE.Prefs.iFOV3D);
                    m_o3DDX.ApplyProjectionMatrix();

                    Render();
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Draws one frame at (PosDistMM - OffsetDistMM + iDistOffset3D) / 1000 metres; e.g. 12000
        /// - 500 + 200 gives 11.7. Without a renderer it does nothing, so paints and resizes before
        /// CreateDevice are harmless.
        /// </summary>
        internal void Render()
        {
            if (m_o3DDX != null)
            {
                m_o3DDX.Render(checked(m_oInsp.Pos.DistMM - m_oInsp.OffsetDistMM
                    + SE.Prefs.iDistOffset3D) / 1000f);

                // The title is taken from the translated label on every render, so a changed
                // translation shows on the next frame.
                Text = str3DView.Text;
                // Panel 0 shows the position, panel 1 the field of view and panel 2 the angle from
                // the axis, both rounded to whole degrees.
                StatusBar.Panels[0].Text = m_oMain.strCurrentPos.Text + m_oInsp.PosString;
                StatusBar.Panels[1].Text = m_o3DDX.Camera.FovDEG.ToString("0") + "°";
                StatusBar.Panels[2].Text = m_o3DDX.Camera.AngleFromAxis.ToString("0") + "°";
            }
        }

        /// <summary>
        /// Items are rebuilt on every popup so their texts follow the current translation and the
        /// check mark follows TopMost.
        /// </summary>
        private  void ContextMenu1_Popup(object sender, EventArgs e)
        {
            ContextMenu1.MenuItems.Clear();
            m_oMnuContextCorrectGamma.Text = strGamma.Text;
            m_oMnuContextKeepWindowTopMost.Text = m_oMain.strMnuKeepTopMost.Text;
            m_oMnuContextKeepWindowTopMost.Checked = TopMost;

            // With a graphic selected, no items are added and the menu opens empty.
            if (m_oInsp.SelectedGraphic == null)
            {
                ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                ContextMenu1.MenuItems.Add("-");
                ContextMenu1.MenuItems.Add(m_oMnuContextKeepWindowTopMost);
            }
        }



        private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
        {
            frmBase owner = this;
            // The dialog takes its owner by ref and is disposed right after it closes.
            var dlg = new dlgGamma(ref owner);
            SE.Translator.Translate(dlg);
            dlg.ShowDialog(this);
            dlg.Dispose();
            // The first main window is flagged for saving, not m_oMain, whichever window this form
            // belongs to.
            SE.FrmM1.SaveEnabled = true;
        }

        private void m_oMnuContextKeepWindowTopMost_Click(object sender, EventArgs e)
        {
            // The check mark is updated here as well, because the menu is only rebuilt on the next
            // popup.
            TopMost = !TopMost;
            m_oMnuContextKeepWindowTopMost.Checked = TopMost;
        }

        private  void frm3DDX_Paint(object sender, PaintEventArgs e)
        {
            Render();
        }

        private  void frm3DDX_Activated(object sender, EventArgs e)
        {
        }

        private  void frm3DDX_Resize(object sender, EventArgs e)
        {
            Render();
        }

        /// <summary>
        /// Handles the key locally, then replays it on the other main window's 3D form so both
        /// views stay in step.
        /// </summary>
        private  void frm3DDX_KeyDown(object sender, KeyEventArgs e)
        {
            HandleKeyDownEvent(sender, e);

            frmMain oF2 = SE.FrmM2;
            frmMain oF1 = SE.FrmM1;
           
            if (oF2 != null)
            {
                // The twin receives the call directly, not through its KeyDown event, so it does
                // not send the key back to this form.
                if ((this == oF1.Frm3) && IsActive() && (oF2.Frm3 != null))
                {
                   oF2.Frm3.HandleKeyDownEvent(sender, e);
                }
                if ((this == oF2.Frm3) && IsActive() && (oF1.Frm3 != null))
                {
                   oF1.Frm3.HandleKeyDownEvent(sender, e);
                }
            }
        }

        private  void frm3DDX_MouseDown(object sender, MouseEventArgs e)
        {
            HandleMouseDown(sender, e);

            frmMain oF2 = SE.FrmM2;
            frmMain oF1 = SE.FrmM1;

            if (oF2 != null)
            {
                if ((this == oF1.Frm3) && IsActive() && (oF2.Frm3 != null))
                {
                    oF2.Frm3.HandleMouseDown(sender, e);
                }
                if ((this == oF2.Frm3) && IsActive() && (oF1.Frm3 != null))
                {
                    oF1.Frm3.HandleMouseDown(sender, e);
                }
            }
        }

        private  void frm3DDX_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove(sender, e);

            frmMain oF2 = SE.FrmM2;
            frmMain oF1 = SE.FrmM1;

            if (oF2 != null)
            {
                if ((this == oF1.Frm3) && IsActive() && (oF2.Frm3 != null))
                {
                    oF2.Frm3.HandleMouseMove(sender, e);
                }
                if ((this == oF2.Frm3) && IsActive() && (oF1.Frm3 != null))
                {
                    oF1.Frm3.HandleMouseMove(sender, e);
                }
            }
        }

        /// <summary>
        /// The release is mirrored too, so both views stop moving together.
        /// </summary>
        private  void frm3DDX_MouseUp(object sender, MouseEventArgs e)
        {
            HandleMouseUp();

            frmMain oF2 = SE.FrmM2;
            frmMain oF1 = SE.FrmM1;
            if (oF2 != null)
            {
                if ((this == oF1.Frm3) && IsActive() && (oF2.Frm3 != null))
                {
                    oF2.Frm3.HandleMouseUp();
                }
                if ((this == oF2.Frm3) && IsActive() && (oF1.Frm3 != null))
                {
                    oF1.Frm3.HandleMouseUp();
                }
            }
        }

        /// <summary>
        /// The wheel is not mirrored; each form handles only its own wheel events.
        /// </summary>
        private  void frm3DDX_MouseWheel(object sender, MouseEventArgs e)
        {
            HandleMouseWheel(sender, e);
        }

        /// <summary>
        /// Cancels the close so the form object can be shown again, stops movement, disposes the
        /// renderer and clears the field, which detaches GetBitmap, then hides the form.
        /// </summary>
        private  void frm3DDX_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            if (m_o3DDX != null)
            {
                // Setting the speed to zero first disables the timer before the renderer goes
                // away.
                SpeedMM = 0;
                m_o3DDX.Dispose();
                m_o3DDX = null;
            }
            m_bIsOpen = false;
            Hide();
        }

        private  void StatusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {
            // Only a click on the position panel opens the go-to dialog; clicks on the angle
            // panels are ignored.
            if (e.StatusBarPanel == StatusBar.Panels[0])
            {
                Form caller = this;
                m_oMain.ActionGoToDialog(ref caller);
            }
        }

        /// <summary>
        /// Up and Down walk the camera by 0.1 either way, F1 and F2 go to the renderer, and all
        /// other keys go to the main form. Every key is followed by a render, and without a
        /// renderer no key is handled, including forwarded ones.
        /// </summary>
        private  void HandleKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (m_o3DDX != null)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        m_o3DDX.Camera.Walk(0.1f);
                        break;
                    case Keys.Down:
                        m_o3DDX.Camera.Walk(-0.1f);
                        break;
                    case Keys.F1:
                        m_o3DDX.ShowCaps();
                        break;
                    case Keys.F2:
                        m_o3DDX.ChangeFillMode();
                        break;
                    default:
                        m_oMain.HandleKeyDown(sender, e);
                        break;
                }

                Render();
            }
        }

        private  void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            // Only Shift by itself matches; Shift combined with another modifier falls through to
            // scrolling.
            if (Control.ModifierKeys == Keys.Shift)
            {
                // Change the distance between the camera
                // and the center of the pipe
                SE.Prefs.iDistOffset3D = checked(SE.Prefs.iDistOffset3D + 10 * Math.Sign(e.Delta));
                Render();
                m_oMain.SaveEnabled = true;
            }
            else
            {
                // The wheel preference sets the scroll direction; with iMouseWheelDir 1 a delta of
                // 120 gives ScrollDelta -120.
                m_oMain.ScrollDelta = checked(SE.Prefs.iMouseWheelDir * -e.Delta);
                m_oMain.HandleScroll();
            }
        }


      

        /// <summary>
        /// Always stops movement. After a rotation past the expiry date it shows the five
        /// restriction labels joined by line breaks; OK stores today and pushes the expiry 30 days
        /// ahead, while cancel leaves it, so the next rotation shows the dialog again.
        /// </summary>
        private  void HandleMouseUp()
        {
            SpeedMM = 0;
            if (m_bHasRotated)
            {
                m_bHasRotated = false;

                if (DateTime.Compare(System.DateTime.Now, m_oExpiryDate) > 0)
                {
                    var dlg = new dlgRestriction();
                    SE.Translator.Translate(dlg);
                    dlgRestriction res = dlg;
                    res.RestrictionText = strRestr1.Text + "\r\n" + strRestr2.Text + "\r\n" + strRestr3.Text + "\r\n" + strRestr4.Text + "\r\n" + strRestr5.Text;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // Written in the same dd-MM-yyyy pattern the constructor parses, so the
                        // stored value can be read back.
                        SE.Config.Set("GENERAL", "RESTRICTION_3DVIEW", DateAndTime.Now.ToString("dd-MM-yyyy"));
                        m_oExpiryDate = System.DateTime.Now.AddDays(30);
                    }
                }
            }
        }


        internal void ReloadTextures()
        {
            if (m_o3DDX != null)
            {
                m_o3DDX.ReloadTextures();
            }
        }

        internal void SaveFrameAsBmp(string sFilename)
        {
            if (m_o3DDX != null)
            {
                
                m_o3DDX.SaveFrameAsBmp(sFilename);
            }
        }

        internal void ResetView()
        {
            if (m_o3DDX != null)
            {
                m_o3DDX.Camera.ResetRotation();
                // A render follows the reset so the new orientation appears without waiting for a
                // paint.
                Render();
            }
        }

        /// <summary>
        /// Called by the renderer for each texture it needs; asks the image cache for image
        /// curImgIndex with the neighbouring indices two below and two above, using the main form's
        /// gamma and contrast.
        /// </summary>
        private Bitmap m_o3DDX_GetBitmap(int curImgIndex)
        {
            var image = checked(m_oMain.ImgCache.GetImg(curImgIndex - 2, curImgIndex + 2, curImgIndex,
                m_oMain.GammaExp, m_oMain.Contrast));
            // Only for this scan application is the image palette replaced by the main form's
            // colour map.
            if (m_oInsp.ScanApp == enmScanApp.MyAdvanceX05)
            {
                image.Palette = m_oMain.ColorMapPalette;
            }
            // The cast throws an InvalidCastException if the cache returns an image that is not a
            // Bitmap.
            return (Bitmap)image;
        }

        /// <summary>
        /// Writes a dot on each idle call, then loops while PeekMessage reports an empty queue;
        /// zero filters accept any message and a zero remove flag leaves messages queued. Each pass
        /// with a nonzero speed steps, renders and syncs the other forms from m_oMain; with zero
        /// speed the loop just waits for the next message.
        /// </summary>
        internal void OnApplicationIdle(object sender, EventArgs e)
        {
            Console.Write(".");
            uint removeMsg = 0u;
            clsWinAPI.Message pMsg;
            uint msgFilterMin = 0u;
            uint msgFilterMax = 0u;
            while (!clsWinAPI.PeekMessage(out pMsg, IntPtr.Zero, msgFilterMin, msgFilterMax, removeMsg))
            {
                if (m_iSpeedMM != 0)
                {
                    m_oInsp.PosDistMM = checked(m_oInsp.PosDistMM + m_iSpeedMM);
                    Render();
                    SE.SyncForms(m_oMain, false, false);
                }
            }
        }


        /// <summary>
        /// Runs every 50 ms while enabled; unlike the idle loop it syncs with a null source form.
        /// Once the speed is zero it disables itself, so the timer never runs with nothing to do.
        /// </summary>
        private void RenderTimer_Tick(object sender, EventArgs e)
        {
            if (m_iSpeedMM != 0)
            {
                m_oInsp.PosDistMM = checked(m_oInsp.PosDistMM + m_iSpeedMM);
                Render();
                SE.SyncForms(null, false, false);
            }
            else
            {
                RenderTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Must run after translation; "&lt;br&gt;" in the translated texts becomes a line break so
        /// the tooltips can span several lines.
        /// </summary>
        internal void ApplyToolTipTranslation()
        {
            StatusBar.Panels[0].ToolTipText = strTTPanel0.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[1].ToolTipText = strTTPanel1.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[2].ToolTipText = strTTPanel2.Text.Replace("<br>", "\r\n");
        }
    }
}
