/*
 * Shows a 3D view of the inspection in an OpenTK GLControl, with a cls3DGL renderer doing the
 * drawing. CreateDevice builds the renderer from the inspection's sidescan data. Render draws only
 * when that renderer exists and m_openTKControlLoaded is set, either by the control's Load event
 * or by CreateDevice. Mouse and key input is applied here and, while this window is active, also
 * passed to the 3D view of the other main form (SE.FrmM1 / SE.FrmM2) so both views move together.
 * Closing only hides the window and disposes the renderer, so CreateDevice must run again before
 * anything is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;
using Microsoft.VisualBasic;
using OpenTK.Graphics.OpenGL;

namespace TORLATIX.ScanExplorer
{
    internal class frm3DGL : frmBase
    {
        /// <summary>
        /// Start distance of each sidescan in metres, relative to the inspection offset; filled by
        /// CreateDevice and passed by ref to the cls3DGL constructor.
        /// </summary>
        private float[] m_fSSMin;
        private float[] m_fSSMax;
        /// <summary>
        /// Pointer position at the last press or handled drag step; rotation, field-of-view and
        /// speed all work from the pixel difference to it.
        /// </summary>
        private Point m_oMousePos;
        private int m_iSpeedMM;
        private bool m_bAppIdleIsAttached;
        /// <summary>
        /// Set by an Alt+left drag and cleared on mouse up, where it decides whether the
        /// restriction dialog may appear.
        /// </summary>
        private bool m_bHasRotated;
        /// <summary>
        /// Thirty days after the date stored under RESTRICTION_3DVIEW; once the current time passes
        /// it, the next rotation brings up the restriction dialog.
        /// </summary>
        private DateTime m_oExpiryDate;
        /// <summary>
        /// Gate for Render: true only after the GL context has been made current and sized for a
        /// live renderer; cleared when the window closes.
        /// </summary>
        private bool m_openTKControlLoaded = false;
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// This call is required by the Windows Form Designer.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            StatusBar = new StatusBar();
            Panel1 = new StatusBarPanel();
            Panel3 = new StatusBarPanel();
            Panel4 = new StatusBarPanel();
            grpStr = new GroupBox();
            strRestr5 = new Label();
            strRestr4 = new Label();
            strRestr3 = new Label();
            strRestr2 = new Label();
            strRestr1 = new Label();
            strTTPanel1 = new Label();
            strTTPanel2 = new Label();
            strTTPanel0 = new Label();
            strGamma = new Label();
            strReset3DView = new Label();
            str3DView = new Label();
            RenderTimer = new System.Windows.Forms.Timer(components);
            ContextMenu1 = new ContextMenu();
            GlControl1 = new OpenTK.GLControl();
            ((System.ComponentModel.ISupportInitialize)Panel1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Panel3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Panel4).BeginInit();
            grpStr.SuspendLayout();
            SuspendLayout();
            // 
            // StatusBar
            // 
            StatusBar.Location = new Point(0, 323);
            StatusBar.Name = "StatusBar";
            StatusBar.Panels.AddRange(new StatusBarPanel[] { Panel1, Panel3, Panel4 });
            StatusBar.ShowPanels = true;
            StatusBar.Size = new Size(542, 22);
            StatusBar.TabIndex = 0;
            StatusBar.PanelClick += StatusBar_PanelClick;
            // 
            // Panel1
            // 
            Panel1.MinWidth = 220;
            Panel1.Name = "Panel1";
            Panel1.Width = 220;
            // 
            // Panel3
            // 
            Panel3.Alignment = HorizontalAlignment.Center;
            Panel3.MinWidth = 40;
            Panel3.Name = "Panel3";
            Panel3.Width = 40;
            // 
            // Panel4
            // 
            Panel4.Alignment = HorizontalAlignment.Center;
            Panel4.MinWidth = 40;
            Panel4.Name = "Panel4";
            Panel4.Width = 40;
            // 
            // grpStr
            // 
            grpStr.Controls.Add(strRestr5);
            grpStr.Controls.Add(strRestr4);
            grpStr.Controls.Add(strRestr3);
            grpStr.Controls.Add(strRestr2);
            grpStr.Controls.Add(strRestr1);
            grpStr.Controls.Add(strTTPanel1);
            grpStr.Controls.Add(strTTPanel2);
            grpStr.Controls.Add(strTTPanel0);
            grpStr.Controls.Add(strGamma);
            grpStr.Controls.Add(strReset3DView);
            grpStr.Controls.Add(str3DView);
            grpStr.Location = new Point(12, 12);
            grpStr.Name = "grpStr";
            grpStr.Size = new Size(505, 236);
            grpStr.TabIndex = 9;
            grpStr.TabStop = false;
            grpStr.Text = "Invisible labels for translation";
            grpStr.Visible = false;
            // 
            // strRestr5
            // 
            strRestr5.BackColor = SystemColors.ActiveBorder;
            strRestr5.Location = new Point(6, 189);
            strRestr5.Name = "strRestr5";
            strRestr5.Size = new Size(565, 16);
            strRestr5.TabIndex = 46;
            strRestr5.Text = "Rotating to another view direction than straight foreward can generate in a wrong image.";
            // 
            // strRestr4
            // 
            strRestr4.BackColor = SystemColors.ActiveBorder;
            strRestr4.Location = new Point(6, 173);
            strRestr4.Name = "strRestr4";
            strRestr4.Size = new Size(565, 16);
            strRestr4.TabIndex = 45;
            strRestr4.Text = "Only the straight foreward view direction generates a correct perspective.";
            // 
            // strRestr3
            // 
            strRestr3.BackColor = SystemColors.ActiveBorder;
            strRestr3.Location = new Point(7, 157);
            strRestr3.Name = "strRestr3";
            strRestr3.Size = new Size(565, 16);
            strRestr3.TabIndex = 44;
            strRestr3.Text = "The generated view will allways show a perfect cricular pipe, even if the pipe was deformed in reality.";
            // 
            // strRestr2
            // 
            strRestr2.BackColor = SystemColors.ActiveBorder;
            strRestr2.Location = new Point(7, 141);
            strRestr2.Name = "strRestr2";
            strRestr2.Size = new Size(565, 16);
            strRestr2.TabIndex = 43;
            strRestr2.Text = "This has the following limitations:";
            // 
            // strRestr1
            // 
            strRestr1.BackColor = SystemColors.ActiveBorder;
            strRestr1.Location = new Point(7, 125);
            strRestr1.Name = "strRestr1";
            strRestr1.Size = new Size(565, 16);
            strRestr1.TabIndex = 42;
            strRestr1.Text = "The 3D-View is generated by remapping the sidescan images back onto a cylinder.";
            // 
            // strTTPanel1
            // 
            strTTPanel1.BackColor = SystemColors.ActiveBorder;
            strTTPanel1.Location = new Point(8, 80);
            strTTPanel1.Name = "strTTPanel1";
            strTTPanel1.Size = new Size(354, 16);
            strTTPanel1.TabIndex = 41;
            strTTPanel1.Text = "Shows the current view angle in degrees.";
            // 
            // strTTPanel2
            // 
            strTTPanel2.BackColor = SystemColors.ActiveBorder;
            strTTPanel2.Location = new Point(8, 96);
            strTTPanel2.Name = "strTTPanel2";
            strTTPanel2.Size = new Size(354, 16);
            strTTPanel2.TabIndex = 40;
            strTTPanel2.Text = "Shows the direction angle from the center direction.";
            // 
            // strTTPanel0
            // 
            strTTPanel0.BackColor = SystemColors.ActiveBorder;
            strTTPanel0.Location = new Point(7, 64);
            strTTPanel0.Name = "strTTPanel0";
            strTTPanel0.Size = new Size(354, 16);
            strTTPanel0.TabIndex = 39;
            strTTPanel0.Text = "Shows the current position.";
            // 
            // strGamma
            // 
            strGamma.Location = new Point(8, 48);
            strGamma.Name = "strGamma";
            strGamma.Size = new Size(354, 16);
            strGamma.TabIndex = 5;
            strGamma.Text = "Change brightness";
            // 
            // strReset3DView
            // 
            strReset3DView.Location = new Point(8, 32);
            strReset3DView.Name = "strReset3DView";
            strReset3DView.Size = new Size(352, 16);
            strReset3DView.TabIndex = 1;
            strReset3DView.Text = "Resest 3D view (SPACE)";
            // 
            // str3DView
            // 
            str3DView.Location = new Point(8, 16);
            str3DView.Name = "str3DView";
            str3DView.Size = new Size(344, 16);
            str3DView.TabIndex = 0;
            str3DView.Text = "3D view";
            // 
            // RenderTimer
            // 
            RenderTimer.Interval = 50;
            // 
            // ContextMenu1
            // 
            ContextMenu1.Popup += ContextMenu1_Popup;
            // 
            // GlControl1
            // 
            GlControl1.BackColor = Color.Black;
            GlControl1.Dock = DockStyle.Fill;
            GlControl1.Location = new Point(0, 0);
            GlControl1.Name = "GlControl1";
            GlControl1.Size = new Size(542, 323);
            GlControl1.TabIndex = 10;
            GlControl1.VSync = true;
            GlControl1.Load += GlControl1_Load;
            GlControl1.Resize += GlControl1_Resize;
            GlControl1.Paint += GlControl1_Paint;
            GlControl1.KeyDown += GlControl1_KeyDown;
            GlControl1.MouseDown += GlControl1_MouseDown;
            GlControl1.MouseMove += GlControl1_MouseMove;
            GlControl1.MouseUp += GlControl1_MouseUp;
            GlControl1.MouseWheel += GlControl1_MouseWheel;
            // 
            // frm3DGL
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(542, 345);
            Controls.Add(grpStr);
            Controls.Add(GlControl1);
            Controls.Add(StatusBar);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "frm3DGL";
            Text = "3D View";
            ((System.ComponentModel.ISupportInitialize)Panel1).EndInit();
            ((System.ComponentModel.ISupportInitialize)Panel3).EndInit();
            ((System.ComponentModel.ISupportInitialize)Panel4).EndInit();
            grpStr.ResumeLayout(false);
            ResumeLayout(false);

        }

        internal OpenTK.GLControl GlControl1;
        internal StatusBar StatusBar;
        /// <summary>
        /// Hidden group whose labels only carry translatable texts; the code reads their Text for
        /// the title, tooltips, menu and restriction dialog.
        /// </summary>
        internal GroupBox grpStr;
        internal StatusBarPanel Panel1;
        internal StatusBarPanel Panel3;
        internal StatusBarPanel Panel4;
        internal Label str3DView;
        internal System.Windows.Forms.Timer RenderTimer;
        internal ContextMenu ContextMenu1;
        internal Label strReset3DView;
        internal Label strGamma;
        internal Label strTTPanel0;
        internal Label strTTPanel2;
        internal Label strTTPanel1;
        private cls3DGL _m_o3DGL;

        /// <summary>
        /// Swapping the renderer moves the GetBitmap handler from the old instance to the new one,
        /// so a disposed renderer no longer calls back into this form.
        /// </summary>
        private cls3DGL m_o3DGL
        {
            get
            {
                return _m_o3DGL;
            }

            set
            {
                if (_m_o3DGL != null)
                {
                    _m_o3DGL.GetBitmap -= m_o3DGL_GetBitmap;
                }

                _m_o3DGL = value;
                if (_m_o3DGL != null)
                {
                    _m_o3DGL.GetBitmap += m_o3DGL_GetBitmap;
                }
            }
        }

        internal cls3DGL Dev3D
        {
            get
            {
                return m_o3DGL;
            }
        }

        /// <summary>
        /// Any nonzero speed moves the inspection position by that many millimetres at once and
        /// turns RenderTimer on; zero turns the timer off. Example: a right drag 40 px upward gives
        /// (40 * 0.5) = 20, so PosDistMM grows by 20.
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
                    // Checked arithmetic, so an int overflow of the position raises
                    // OverflowException instead of wrapping.
                    m_oInsp.PosDistMM = checked(m_oInsp.PosDistMM + m_iSpeedMM);
                    if (!RenderTimer.Enabled)
                    {
                        RenderTimer.Enabled = true;
                    }
                }
            }
        }
        private MenuItem _m_oMnuContextCorrectGamma;
        /// <summary>
        /// Setting the item moves its Click handler across, so only the current MenuItem raises
        /// m_oMnuContextCorrectGamma_Click.
        /// </summary>
        internal MenuItem m_oMnuContextCorrectGamma
        {
            get
            {
                return _m_oMnuContextCorrectGamma;
            }

            set
            {
                if (_m_oMnuContextCorrectGamma != null)
                {
                    _m_oMnuContextCorrectGamma.Click -= m_oMnuContextCorrectGamma_Click;
                }

                _m_oMnuContextCorrectGamma = value;
                if (_m_oMnuContextCorrectGamma != null)
                {
                    _m_oMnuContextCorrectGamma.Click += m_oMnuContextCorrectGamma_Click;
                }
            }
        }

        private MenuItem _m_oMnuContextKeepWindowTopMost;
        internal MenuItem m_oMnuContextKeepWindowTopMost
        {
            get
            {
                return _m_oMnuContextKeepWindowTopMost;
            }

            set
            {
                if (_m_oMnuContextKeepWindowTopMost != null)
                {
                    _m_oMnuContextKeepWindowTopMost.Click -= m_oMnuContextKeepWindowTopMost_Click;
                }

                _m_oMnuContextKeepWindowTopMost = value;
                if (_m_oMnuContextKeepWindowTopMost != null)
                {
                    _m_oMnuContextKeepWindowTopMost.Click += m_oMnuContextKeepWindowTopMost_Click;
                }
            }
        }

        internal frm3DGL(frmMain main)
        {
            Closing += frmGL_Closing;
            m_o3DGL = null;
            m_bAppIdleIsAttached = false;
            m_bHasRotated = false;
            m_openTKControlLoaded = false;

            // Created before InitializeComponent with fixed texts; ContextMenu1_Popup later
            // replaces them with the translated label texts.
            m_oMnuContextCorrectGamma = new MenuItem("Change brightness");
            m_oMnuContextKeepWindowTopMost = new MenuItem("Keep Window Top Most");
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_oMain = main;
            m_oInsp = main.Insp;
            // The stored text must match dd-MM-yyyy exactly, or ParseExact throws FormatException
            // and the form is not created.
            string sDate = SE.Config.GetString("GENERAL", "RESTRICTION_3DVIEW", "31-12-2000");
            m_oExpiryDate = DateTime.ParseExact(sDate, "dd-MM-yyyy", null);
            m_oExpiryDate = m_oExpiryDate.AddDays(30.0d);

        }

        private void GlControl1_Load(object sender, EventArgs e)
        {
            // Without a device, the loaded flag stays false here; CreateDevice sets it once the
            // control exists.
            if (m_o3DGL is object)
            {
                GlControl1.MakeCurrent();
                m_o3DGL.onResize(GlControl1.Width, GlControl1.Height);
                m_openTKControlLoaded = true;
            }
        }

        #region " Control Events & Menus "

        /// <summary>
        /// Rebuilds the menu on each popup. Items are added only when the inspection has no
        /// selected graphic; otherwise the menu stays empty.
        /// </summary>
        private void ContextMenu1_Popup(object sender, EventArgs e)
        {
            ContextMenu1.MenuItems.Clear();

            m_oMnuContextCorrectGamma.Text = strGamma.Text; // "Change brightness"
            m_oMnuContextKeepWindowTopMost.Text = m_oMain.strMnuKeepTopMost.Text;
            m_oMnuContextKeepWindowTopMost.Checked = TopMost;

            if (m_oInsp.SelectedGraphic == null)
            {
                ContextMenu1.MenuItems.Add(m_oMnuContextCorrectGamma);
                ContextMenu1.MenuItems.Add("-");
                ContextMenu1.MenuItems.Add(m_oMnuContextKeepWindowTopMost);
            }
        }

        /// <summary>
        /// Opens the brightness dialog modally, then marks settings as needing a save on SE.FrmM1
        /// whatever the dialog returned.
        /// </summary>
        private void m_oMnuContextCorrectGamma_Click(object sender, EventArgs e)
        {
            frmBase argFrm = this;
            var dlg = new dlgGamma(ref argFrm);
            SE.Translator.Translate(dlg);
            dlg.ShowDialog(this);
            dlg.Dispose();
            SE.FrmM1.SaveEnabled = true;
        }

        private void m_oMnuContextKeepWindowTopMost_Click(object sender, EventArgs e)
        {
            TopMost = !TopMost;
            m_oMnuContextKeepWindowTopMost.Checked = TopMost;
        }

        /// <summary>
        /// Only the first panel, which shows the position, opens the go-to dialog of the main form.
        /// </summary>
        private void StatusBar_PanelClick(object sender, StatusBarPanelClickEventArgs e)
        {
            if ((e.StatusBarPanel == StatusBar.Panels[0]))
            {
                Form argfrm = this;
                m_oMain.ActionGoToDialog(ref argfrm);
            }
        }

        /// <summary>
        /// Cancels the close so this form instance can be shown again. The loaded flag is cleared
        /// first so no Render runs against the renderer that HideControl is about to dispose.
        /// </summary>
        private void frmGL_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            m_openTKControlLoaded = false;
            HideControl();
        }

        /// <summary>
        /// Waits until the renderer has a VBO; before that there is nothing to size or draw.
        /// </summary>
        private void GlControl1_Resize(object sender, EventArgs e)
        {
            if (m_o3DGL is object && m_o3DGL.VBO is object)
            {
                GlControl1.MakeCurrent();
                m_o3DGL.onResize(GlControl1.Width, GlControl1.Height);
                Render();
            }
        }

        private void GlControl1_Paint(object sender, PaintEventArgs e)
        {
            Render();
        }

        /// <summary>
        /// The other form's HandleKeyDownEvent is called directly, not its GlControl1_KeyDown, so
        /// the key is not forwarded back and forth. The IsActive check keeps the inactive window
        /// from forwarding as well.
        /// </summary>
        private void GlControl1_KeyDown(object sender, KeyEventArgs e)
        {
            GlControl1.MakeCurrent();
            HandleKeyDownEvent((object)sender, e);
            {
                var m_oM2 = SE.FrmM2;
                if (m_oM2 is object)
                {
                    var m_oM1 = SE.FrmM1;
                    // Forward from SE.FrmM1's view to SE.FrmM2's view; the next block covers the
                    // opposite direction.
                    if ((this == m_oM1.Frm3DView) && IsActive() && m_oM2.Frm3DView is object)
                    {
                        m_oM2.Frm3DView.HandleKeyDownEvent(sender, e);
                    }

                    if ((this == m_oM2.Frm3DView) && IsActive() && m_oM1.Frm3DView is object)
                    {
                        m_oM1.Frm3DView.HandleKeyDownEvent(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the press to the other 3D view in the same way as key input, so both windows
        /// record the same start point.
        /// </summary>
        private void GlControl1_MouseDown(object sender, MouseEventArgs e)
        {
            GlControl1.MakeCurrent();
            HandleMouseDown(sender, e);
            {
                var m_oM2 = SE.FrmM2;
                if (m_oM2 is object)
                {
                    var m_oM1 = SE.FrmM1;
                    if ((this == m_oM1.Frm3DView) && IsActive() && m_oM2.Frm3DView is object)
                    {
                        m_oM2.Frm3DView.HandleMouseDown(sender, e);
                    }

                    if ((this == m_oM2.Frm3DView) && IsActive() && m_oM1.Frm3DView is object)
                    {
                        m_oM1.Frm3DView.HandleMouseDown(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors drag steps so the other view rotates, zooms or moves by the same amounts.
        /// </summary>
        private void GlControl1_MouseMove(object sender, MouseEventArgs e)
        {
            GlControl1.MakeCurrent();
            HandleMouseMove(sender, e);
            {
                var m_oM2 = SE.FrmM2;
                if (m_oM2 is object)
                {
                    var m_oM1 = SE.FrmM1;
                    if ((this == m_oM1.Frm3DView) && IsActive() && m_oM2.Frm3DView is object)
                    {
                        m_oM2.Frm3DView.HandleMouseMove(sender, e);
                    }

                    if ((this == m_oM2.Frm3DView) && IsActive() && m_oM1.Frm3DView is object)
                    {
                        m_oM1.Frm3DView.HandleMouseMove(sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrored so the other view also drops its speed to zero.
        /// </summary>
        private void GlControl1_MouseUp(object sender, MouseEventArgs e)
        {
            GlControl1.MakeCurrent();
            HandleMouseUp();
            {
                var m_oM2 = SE.FrmM2;
                if (m_oM2 is object)
                {
                    var m_oM1 = SE.FrmM1;
                    if ((this == m_oM1.Frm3DView) && IsActive() && m_oM2.Frm3DView is object)
                    {
                        m_oM2.Frm3DView.HandleMouseUp();
                    }

                    if ((this == m_oM2.Frm3DView) && IsActive() && m_oM1.Frm3DView is object)
                    {
                        m_oM1.Frm3DView.HandleMouseUp();
                    }
                }
            }
        }

        /// <summary>
        /// Wheel input is not mirrored; scrolling goes through the main form.
        /// </summary>
        private void GlControl1_MouseWheel(object sender, MouseEventArgs e)
        {
            GlControl1.MakeCurrent();
            HandleMouseWheel(sender, e);
        }

        /// <summary>
        /// Up and Down walk the camera by 0.1 in either direction, and F1 and F2 go to the
        /// renderer. Every other key goes to the main form's handler. Without a renderer all keys
        /// are ignored, including those for the main form. A frame is redrawn after every key.
        /// </summary>
        private void HandleKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (m_o3DGL is object)
            {
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        {
                            m_o3DGL.Camera.Walk(0.1f);
                            break;
                        }

                    case Keys.Down:
                        {
                            m_o3DGL.Camera.Walk(-0.1f);
                            break;
                        }

                    case Keys.F1:
                        {
                            m_o3DGL.ShowCaps();
                            break;
                        }

                    case Keys.F2:
                        {
                            m_o3DGL.ChangeFillMode();
                            break;
                        }

                    default:
                        {
                            m_oMain.HandleKeyDown(sender, e);
                            break;
                        }
                }

                Render();
            }
        }

        /// <summary>
        /// Every button press records the position. The context menu opens only for a right press
        /// with exactly Ctrl held.
        /// </summary>
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            m_oMousePos = new Point(e.X, e.Y);
            if ((m_o3DGL is object) && Control.ModifierKeys == Keys.Control && e.Button == MouseButtons.Right)
            {
                ContextMenu1.Show(this, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// A left drag with Alt (other modifiers allowed) turns the camera by half a unit per
        /// pixel: 10 px to the right gives Yaw(5). A left drag with exactly Ctrl changes the field
        /// of view by 0.5 degrees per pixel down. A right drag sets the travel speed.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            if (m_o3DGL is object)
            {
                if (e.Button == MouseButtons.Left)
                {
                    if ((Control.ModifierKeys & Keys.Alt) != 0)
                    {
                        m_o3DGL.Camera.Yaw((e.X - m_oMousePos.X) * MOUSESENSIBILITY);
                        m_o3DGL.Camera.Pitch((m_oMousePos.Y - e.Y) * MOUSESENSIBILITY);
                        Render();
                        m_oMousePos = new Point(e.X, e.Y);
                        m_bHasRotated = true;
                    }
                    else if (Control.ModifierKeys == Keys.Control)
                    {
                        // The range is tested before the step is added, so one move can end
                        // outside 30..120 and the next move sets it back to the limit. Example:
                        // 119.5 plus 4 px gives 121.5, then the next move sets 120.
                        if (m_o3DGL.FovDEG >= 30.0f & m_o3DGL.FovDEG <= 120.0f)
                        {
                            m_o3DGL.FovDEG += 0.5f * (e.Y - m_oMousePos.Y);
                        }
                        else if (m_o3DGL.FovDEG < 30.0f)
                        {
                            m_o3DGL.FovDEG = 30.0f;
                        }
                        else if (m_o3DGL.FovDEG > 120.0f)
                        {
                            m_o3DGL.FovDEG = 120.0f;
                        }

                        // The projection depends on FovDEG, so the viewport is set up again before
                        // drawing.
                        m_o3DGL.onResize(GlControl1.Width, GlControl1.Height);
                        Render();
                        m_oMousePos = new Point(e.X, e.Y);
                        SE.Prefs.iFOV3D = (int)Math.Round(m_o3DGL.FovDEG);
                        m_oMain.SaveEnabled = true;
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // The press position is not updated during a right drag, so speed follows the
                    // total distance from the press point and each move event advances the
                    // position again.
                    SpeedMM = (int)Math.Round((m_oMousePos.Y - e.Y) * MOUSESENSIBILITY);
                }
            }
        }

        /// <summary>
        /// Shift+wheel moves the 3D distance offset by 10 mm per event in the sign of Delta,
        /// whatever its size; a Delta of 240 still gives +10. Otherwise the inverted Delta, scaled
        /// by iMouseWheelDir, scrolls the main form.
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            if (Control.ModifierKeys == Keys.Shift)
            {
                SE.Prefs.iDistOffset3D += (10 * Math.Sign(e.Delta));
                Render();
                m_oMain.SaveEnabled = true;
            }
            else
            {
                m_oMain.ScrollDelta = (0 - e.Delta) * SE.Prefs.iMouseWheelDir;
                m_oMain.HandleScroll();
            }
        }

        /// <summary>
        /// Stops travel. After a rotation past the expiry time it shows the restriction text; OK
        /// stores today's date and moves the expiry 30 days ahead, so the dialog stays away until
        /// then.
        /// </summary>
        private void HandleMouseUp()
        {
            SpeedMM = 0;
            if (m_bHasRotated)
            {
                m_bHasRotated = false;
                if (DateTime.Compare(DateTime.Now, m_oExpiryDate) > 0)
                {
                    var dlg = new dlgRestriction();
                    SE.Translator.Translate(dlg);
                    dlg.RestrictionText = strRestr1.Text + "\r\n" + strRestr2.Text + "\r\n" + strRestr3.Text + "\r\n" + strRestr4.Text + "\r\n" + strRestr5.Text;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        SE.Config.Set("GENERAL", "RESTRICTION_3DVIEW", DateAndTime.Now.ToString("dd-MM-yyyy"));
                        m_oExpiryDate = DateTime.Now.AddDays(30.0d);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns false and does nothing if a renderer exists. Sidescan starts become metres after
        /// the offset: iMinMM 2500 and OffsetDistMM 500 give 2.0. The radius is DiameterMM / 2000,
        /// so 300 mm gives 0.15. SS[0] supplies the width, so SS must not be empty.
        /// </summary>
        internal bool CreateDevice()
        {
            if (m_o3DGL == null)
            {
                m_fSSMin = new float[m_oInsp.SS.Length - 1 + 1];
                int i;
                var loopTo = m_oInsp.SS.Length - 1;
                for (i = 0; i <= loopTo; i++)
                    m_fSSMin[i] = (m_oInsp.SS[i].iMinMM - m_oInsp.OffsetDistMM) / 1000.0f;

                m_o3DGL = new cls3DGL(this, ref m_fSSMin, m_oInsp.MaxDistMM / 1000.0f, m_oInsp.SS[0].iSSW, m_oInsp.SSH, (float)(m_oInsp.DiameterMM / 2000.0d), (float)modGlobal.ClockH2AngleDEG((double)sSSPos.startH), (float)m_oInsp.UnfoldDir, SE.Prefs.iFOV3D);
                // If the handle already exists, the Load event has already fired without a
                // renderer, so context setup and the loaded flag are done here instead.
                if (GlControl1.IsHandleCreated)
                {
                    GlControl1.MakeCurrent();
                    m_o3DGL.onResize(GlControl1.Width, GlControl1.Height);
                    m_openTKControlLoaded = true;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        internal void ReloadTextures()
        {
            if ((m_o3DGL is object))
            {
                m_o3DGL.ReloadTextures();
            }
        }

        /// <summary>
        /// The camera position is in metres: Pos.DistMM 12000, OffsetDistMM 500 and iDistOffset3D
        /// 100 give (12000 - 500 + 100) / 1000 = 11.6. SwapBuffers shows the drawn frame. The title
        /// and the position, field-of-view and angle panels are then refreshed.
        /// </summary>
        internal void Render()
        {
            if ((m_o3DGL is object) && m_openTKControlLoaded == true)
            {
                float x = (m_oInsp.Pos.DistMM - m_oInsp.OffsetDistMM + SE.Prefs.iDistOffset3D) / 1000.0f;
                GlControl1.MakeCurrent();
                m_o3DGL.Render(x);
                GlControl1.SwapBuffers();

                Text = str3DView.Text;
                StatusBar.Panels[0].Text = m_oMain.strCurrentPos.Text + m_oInsp.PosString;
                StatusBar.Panels[1].Text = m_o3DGL.FovDEG.ToString("0") + "°";
                StatusBar.Panels[2].Text = m_o3DGL.Camera.AngleFromAxis.ToString("0") + "°";
            }
        }

        /// <summary>
        /// SpeedMM is zeroed before disposal so the timer stops. Clearing the property also unhooks
        /// GetBitmap, and m_bIsOpen marks the window as closed for the base form.
        /// </summary>
        internal void HideControl()
        {
            if (m_o3DGL is object)
            {
                SpeedMM = 0; // rotate timer off
                m_o3DGL.Dispose();
                m_o3DGL = null;
            }

            m_bIsOpen = false;
            Hide();
        }

        internal void SaveFrameAsBmp(string sFilename)
        {
        }

        /// <summary>
        /// Restores the camera rotation only; position, field of view and distance offset stay as
        /// they are.
        /// </summary>
        internal void ResetView()
        {
            if ((m_o3DGL is object))
            {
                m_o3DGL.Camera.ResetRotation();
                Render();
            }
        }

        /// <summary>
        /// Answers the renderer's image requests from the main form's cache, using the range of two
        /// indices either side of curImgIndex and the current gamma and contrast.
        /// </summary>
        private Bitmap m_o3DGL_GetBitmap(int curImgIndex)
        {
            return (Bitmap)m_oMain.GetImgFromCache(curImgIndex - 2, curImgIndex + 2, curImgIndex, m_oMain.GammaExp, m_oMain.Contrast);
        }

        /// <summary>
        /// Translated tooltip texts mark line breaks with &lt;br&gt;, which becomes CRLF here.
        /// </summary>
        internal void ApplyToolTipTranslation()
        {
            StatusBar.Panels[0].ToolTipText = strTTPanel0.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[1].ToolTipText = strTTPanel1.Text.Replace("<br>", "\r\n");
            StatusBar.Panels[2].ToolTipText = strTTPanel2.Text.Replace("<br>", "\r\n");
        }

        internal Label strRestr1;

        internal Label strRestr3;

        internal Label strRestr2;

        internal Label strRestr4;

        internal Label strRestr5;
        /// <summary>
        /// Pixel-to-unit factor shared by rotation and speed; the field-of-view drag uses its own
        /// 0.5.
        /// </summary>
        private const float MOUSESENSIBILITY = 0.5f;  // 120 / 240
    }
}
