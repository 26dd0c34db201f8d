using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.MiraRio.UI
{
    /// <summary>
    /// TouchButton - Custom button control with enhanced touch-screen support
    /// 
    /// This class overrides the standard Windows button to provide better projected touch 
    /// capability. Pointer messages are not passed to the standard button handling, so the
    /// button does not show highlight effects caused by them. Instead, pointer down and
    /// pointer up are reported through the OnPointerDown and OnPointerUp events.
    /// </summary>
    public class TouchButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Name used only to identify this class; no member shown reads it.
        /// </summary>
        private const string CLASS_NAME = "TouchButton";
        /// <summary>
        /// These four values are the Win32 pointer message ids; any pointer message not listed here
        /// still reaches the base button.
        /// </summary>
        private const int WM_POINTERUPDATE = 0x0245;
        private const int WM_POINTERDOWN = 0x0246;
        private const int WM_POINTERUP = 0x0247;
        private const int WM_POINTERCAPTURECHANGED = 0x024C;

        private System.ComponentModel.IContainer components;

        public event System.EventHandler OnPointerDown;
        public event System.EventHandler OnPointerUp;


        /// <summary>
        /// Constructor - Initializes the component container of the button.
        /// </summary>
        public TouchButton()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Processes Windows messages (pointer events).
        /// Overrides the standard WndProc method to add custom pointer event handling.
        /// Pointer messages are intercepted and not passed to the base class to
        /// avoid autonomous button highlighting; all other messages pass through.
        /// </summary>
        /// <param name="m">The Windows message to process.</param>
        protected override void WndProc(ref Message m)
        {
            // First switch decides whether the base class sees the message: pointer messages fall
            // out via break, everything else returns right after base handling.
            switch (m.Msg)
            {
                case WM_POINTERUPDATE:
                case WM_POINTERDOWN:
                case WM_POINTERUP:
                case WM_POINTERCAPTURECHANGED:
                    //stay standong due to lost on rendering on projected screens.
                    break;
                default:
                    base.WndProc(ref m);
                    return;
            } // Intercept pointer messages

            // Only down and up raise events; update and capture-changed are swallowed with no
            // notification.
            switch (m.Msg)
            {
                case WM_POINTERDOWN:
                    // Event args are null, so handlers must not dereference them.
                    OnPointerDown?.Invoke(this, null);
                    break;
                case WM_POINTERUP:
                    OnPointerUp?.Invoke(this, null);
                    break;
                default:
                    break;
            }
        } // Internal 'messages' watching for pointer events. Required for touch devices.

        /// <summary>
        /// Resource cleanup method.
        /// Properly disposes of all managed resources and calls base class disposal.
        /// </summary>
        /// <param name="disposing">True if called from Dispose(), false if called from finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in the constructor, so the null test only matters if
            // construction failed partway.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } // Dispose method cleanup

        /// <summary>
        /// Initialization method.
        /// Creates the component container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        } // InitializeComponent method
    } // TouchButton class
} // TORLATIX.MiraRio.UI namespace
