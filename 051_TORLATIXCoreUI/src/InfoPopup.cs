/*
 * Shows a desktop alert through an Infragistics UltraDesktopAlert. The base constructor sets up
 * the alert component (15-second auto-close delay, tiled windows, 90% opacity) and a show-settings
 * object placed at the bottom right. The other constructors chain to it and then add text, a
 * caption, an icon, a target screen or a click action. Show passes the settings to the component
 * and keeps the returned handle, so later calls can tell whether that alert is still open.
 * SetContent and SetLocation change only the settings, so they take effect at the next Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.Misc;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// Alert window in corner of the screen
    /// </summary>
    public class InfoPopup
    {
        public enum Type
        {
            Info,
            Warning,
            Error,
            Simple
        }

        /// <summary>
        /// Handle returned by the most recent Show, used there to avoid opening the same alert
        /// twice.
        /// </summary>
        UltraDesktopAlertWindowInfo _windowHandle;
        /// <summary>
        /// Settings passed on every Show; later changes to this object show up only when the alert
        /// is shown again.
        /// </summary>
        UltraDesktopAlertShowWindowInfo _parameters;
        UltraDesktopAlert _window;
        /// <summary>
        /// Optional click action; when it is null, a link click does nothing.
        /// </summary>
        Action _onClick;

        public InfoPopup(DefaultableBoolean autoClose = DefaultableBoolean.True)
        {
            _window = new UltraDesktopAlert();
            _window.AutoClose = autoClose;
            _window.AutoCloseDelay = 15000; // visibility for 15s on screen 
            _window.DesktopAlertClosed += new DesktopAlertClosedHandler(PopupClosed);
            _window.DesktopAlertLinkClicked += PopupClicked;
            _window.MultipleWindowDisplayStyle = MultipleWindowDisplayStyle.Tiled;
            _window.Opacity = 0.9f;

            _parameters = new UltraDesktopAlertShowWindowInfo();
            // Position infobox bottom right corner. 
            _parameters.ScreenPosition = ScreenPosition.BottomRight;
        }
        public InfoPopup(string message, DefaultableBoolean autoClose = DefaultableBoolean.True) : this(autoClose)
        {
            _parameters.Text = message;
        }
        /// <summary>
        /// A call with only a message binds here rather than to the caption-and-type overload,
        /// because C# prefers the candidate that needs no default arguments, so such a popup gets
        /// no icon.
        /// </summary>
        public InfoPopup(string message) : this(DefaultableBoolean.True)
        {
            _parameters.Text = message;
        }
        public InfoPopup(string message, string caption = "", Type type = Type.Warning) : this(autoClose: DefaultableBoolean.True)
        {
            _parameters.Caption = caption;
            _parameters.Text = message;

            // The type picks a system icon: Simple clears the image, and any value not listed
            // falls back to the warning icon.
            switch (type)
            {
                case Type.Info:
                    _window.Appearance.Image = SystemIcons.Information.ToBitmap();
                    break;
                case Type.Warning:
                    _window.Appearance.Image = SystemIcons.Warning.ToBitmap();
                    break;
                case Type.Error:
                    _window.Appearance.Image = SystemIcons.Error.ToBitmap();
                    break;
                case Type.Simple:
                    _window.Appearance.Image = null;
                    break;
                default:
                    _window.Appearance.Image = SystemIcons.Warning.ToBitmap();
                    break;
            }
        }
        public InfoPopup(Screen screen, string message, string caption = "", Type type = Type.Warning) : this(message, caption, type)
        {
            _parameters.Screen = screen;
        }
        /// <summary>
        /// Info popup with action on click 
        /// </summary>
        /// <param name="screen"></param>
        /// <param name="message"></param>
        /// <param name="onClick">Action to execute when popup is clicked</param>
        /// <param name="caption"></param>
        /// <param name="type"></param>
        public InfoPopup(Screen screen, string message, System.Action onClick, string caption = "", Type type = Type.Warning) : this(screen, message, caption, type)
        {
            _onClick = onClick;
        }
        /// <summary>
        /// Replaces the settings built by the base constructor entirely, so the bottom-right
        /// position is kept only if the given object sets it.
        /// </summary>
        public InfoPopup(UltraDesktopAlertShowWindowInfo parameters) : this(autoClose: DefaultableBoolean.True)
        {
            _parameters = parameters;
        }


        //INTERFACE

        public void Show(bool force = false)
        {
            // Without force, a second Show while the last alert is open does nothing; with force,
            // another window opens and the handle now points to it.
            if (force || !_window.IsOpen(_windowHandle))
                _windowHandle = _window.Show(_parameters);
        }

        public void SetContent(string content)
        {
            _parameters.Text = content;
        }

        public void SetLocation(Point point)
        {
            _parameters.ScreenLocation = point;
        }


        /// <summary>
        /// Disposes and releases the alert component once its window closes; the null check makes a
        /// repeated close event harmless.
        /// </summary>
        void PopupClosed(object sender, EventArgs e)
        {
            if(_window != null)
            {
                _window.Dispose();
                _window = null;
            }
        }

        /// <summary>
        /// Runs the click action for a link click, if one was given.
        /// </summary>
        void PopupClicked(object sender, DesktopAlertLinkClickedEventArgs e)
        {
            _onClick?.Invoke();
        }
    }
}
