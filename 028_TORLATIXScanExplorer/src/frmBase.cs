/*
 * Base window class for the explorer's forms. It holds state shared by every instance (the static
 * clsSE reference, the license flags and the resize fields) and per-form state such as the open
 * flag, panel key and gamma/contrast values. It also holds an image list of four direction images
 * loaded from resources. The constructor subscribes the move, resize and closing handlers, sets
 * defaults, then builds the image list. Both SetDirectionIcon overloads map two flags to one of
 * the four images, release the caller's previous image or icon, and return the new one through the
 * ref parameter.
 */
using System;
using System.Runtime.InteropServices; 
using TORLATIX.Core; 
using TORLATIX.ScanEx.Base.CS;
using TORLATIX.ScanEx.Base.VB;

namespace TORLATIX.ScanExplorer
{
    internal class frmBase : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so one clsSE reference is shared by all frmBase-derived forms; it is assigned
        /// through SE and read by SendMsgToValvaRia and SetDirectionIcon.
        /// </summary>
        protected static clsSE oSE;
        protected frmMain m_oMain;
        protected clsInspection m_oInsp;
        /// <summary>
        /// Cleared in frmBase_Closing and exposed through IsOpen.
        /// </summary>
        protected bool m_bIsOpen;
        protected bool m_bIsAutoResizeOrMove;
        protected clsFormState m_oFrmState;
        /// <summary>
        /// Gamma and contrast both start at 1.0f in the constructor.
        /// </summary>
        protected float m_fGammaExp;
        protected float m_fContrast;

        /// <summary>
        /// Static, so one value applies to every form; both start false.
        /// </summary>
        public static bool HasLicensePanoramoBasic = false;
        public static bool HasLicensePanoramo3D = false;

        protected System.Drawing.Point m_oLastWndPos;

        protected string m_panelKey;
        #region "MagneticForm"

        /// <summary>
        /// These are static, so resize state is shared by all frmBase windows rather than kept per
        /// window.
        /// </summary>
        protected static bool m_bIsResizeEvent;
        protected static bool m_bIsMagneticResizeing;

        protected static System.Drawing.Rectangle m_rcResizeBegin;

        // The width of the magnetic area
        private const int MAGNETIC_WIDTH = 20;

        #endregion

        internal bool IsOpen
        {
            get
            {
                return m_bIsOpen;
            }
            set
            {
                m_bIsOpen = value;
            }
        }

        internal string PanelKey
        {
            get
            {
                return m_panelKey;
            }
            set
            {
                m_panelKey = value;
            }
        }

        internal float GammaExp
        {
            get
            {
                {

                    return m_fGammaExp;
                }
            }
            set
            {
                {

                    m_fGammaExp = value;
                }
            }
        }

        /// <summary>
        /// Contrast factor
        /// </summary>
        internal float Contrast
        {
            get
            {
                {

                    return m_fContrast;
                }
            }
            set
            {
                {

                    m_fContrast = value;
                }
            }
        }

        internal frmMain MyMain
        {
            get
            {
                return m_oMain;
            }
        }

        internal static clsSE SE
        {
            get
            {
                return oSE;
            }

            set
            {
                oSE = value;
            }
        }

        /// <summary>
        /// Handlers are attached before InitializeComponent runs; events raised while the designer
        /// code sets ClientSize can therefore already reach them.
        /// </summary>
        internal frmBase()
        {
            Move += frmBase_Move;
            LocationChanged += frmBase_LocationChanged;

            this.ResizeBegin += frmBase_ResizeBegin;
            Resize += frmBase_Resize;
            this.ResizeEnd += frmBase_ResizeEnd;
            Closing += frmBase_Closing;

            m_bIsAutoResizeOrMove = false;
            m_oFrmState = new clsFormState();
            this.m_fGammaExp = 1.0f;
            this.m_fContrast = 1.0f;

            InitializeComponent();
        }

        /// <summary>
        /// The Icon overload of SetDirectionIcon uses this to free the native handle behind the
        /// caller's previous icon.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "DestroyIcon")]
        private extern static bool DestroyIcon(IntPtr handle);

        //Form overrides dispose to clean up the component list.

        protected override void Dispose(bool disposing)
        {
            // The disposing branch releases components, which owns DirIconList because the list
            // was created with this.components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;

        internal virtual System.Windows.Forms.ImageList DirIconList
        {
            get
            {
                return _DirIconList;
            }
            // Synchronized makes the setter lock on the form instance while it assigns the field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _DirIconList = value;
            }
        }
        private System.Windows.Forms.ImageList _DirIconList;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBase));
            this.DirIconList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // DirIconList
            // 
            this.DirIconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DirIconList.ImageStream")));
            this.DirIconList.TransparentColor = System.Drawing.Color.Transparent;
            this.DirIconList.Images.SetKeyName(0, "icon-36-links-wasserfliessrichtung.png");
            this.DirIconList.Images.SetKeyName(1, "icon-36-rechts-wasserfliessrichtung.png");
            this.DirIconList.Images.SetKeyName(2, "icon-36-oben-wasserfliessrichtung.png");
            this.DirIconList.Images.SetKeyName(3, "icon-36-unten-wasserfliessrichtung.png");
            // 
            // frmBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(520, 493);
            this.Name = "frmBase";
            this.Text = "frmBase";
            this.ResumeLayout(false);
        }

        protected void frmBase_Move(object sender, System.EventArgs e)
        {
        }
        protected void frmBase_LocationChanged(object sender, System.EventArgs e)
        {
        }
        protected void frmBase_ResizeBegin(object sender, EventArgs e)
        {
        }
        protected void frmBase_Resize(object sender, EventArgs e)
        {
        }
        protected void frmBase_ResizeEnd(object sender, EventArgs e)
        {
        }

        protected void frmBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The flag is cleared whenever Closing fires; e.Cancel is not changed here.
            m_bIsOpen = false;
        }

        internal void SendMsgToValvaRia(string msg, string Parms)
        {
            // Nothing is sent when SE has not been assigned.
            if (oSE != null) oSE.SendMsgToValvaRia(msg, Parms);
        }

        internal bool IsActive()
        {
            // Returns true only when this form's window is the foreground window, so a visible
            // form without focus returns false.
            if (this.Handle.Equals(clsWinAPI.GetForegroundWindow()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal void SetDirectionIcon(ref Object inOutIcon, bool isDownstreams, bool isHorizontal, bool isManhole)
        {
            // The caller's value is left untouched for manholes, or when AutoSpeedMM is not zero.
            if (!isManhole && oSE.FrmM1.AutoSpeedMM == 0)
            {
                //destoy
                if (inOutIcon != null) ((System.Drawing.Image)inOutIcon).Dispose();

                try
                {
                    int iconIndex;
                    // Example: isHorizontal true and isDownstreams false give index 0, while
                    // isHorizontal false and isDownstreams true give index 2. The indices follow
                    // the key order set in InitializeComponent.
                    if (isHorizontal)
                    {
                        if (isDownstreams)
                        {
                            iconIndex = 1; //rechts
                        }
                        else
                        {
                            iconIndex = 0; //links
                        }
                    }
                    else if (isDownstreams)
                    {
                        iconIndex = 2; //oben
                    }
                    else
                    {
                        iconIndex = 3; //unten
                    }

                    // Any exception from the lookup is caught and ignored.
                    inOutIcon = this.DirIconList.Images[iconIndex];

                }
                catch (Exception)
                {
                }
            }
        }

        internal void SetDirectionIcon(ref System.Drawing.Icon inOutIcon, bool isDownstreams, bool isHorizontal, bool isManhole)
        {
            if (!isManhole && oSE.FrmM1.AutoSpeedMM == 0)
            {
                //destoy
                if (inOutIcon != null) DestroyIcon(inOutIcon.Handle);

                try
                {
                    int iconIndex;
                    if (isHorizontal)
                    {
                        if (isDownstreams)
                        {
                            iconIndex = 1; //rechts
                        }
                        else
                        {
                            iconIndex = 0; //links
                        }
                    }
                    else if (isDownstreams)
                    {
                        iconIndex = 2; //oben
                    }
                    else
                    {
                        iconIndex = 3; //unten
                    }


                    // The bitmap is disposed when the using block ends. The HICON from GetHicon is
                    // a separate native handle, so the new Icon stays valid and is freed by
                    // DestroyIcon on the next call.
                    using (System.Drawing.Bitmap imgBmp = (System.Drawing.Bitmap)this.DirIconList.Images[iconIndex])
                    {
                        inOutIcon = System.Drawing.Icon.FromHandle(imgBmp.GetHicon());
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
