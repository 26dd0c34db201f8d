/*
 * A row showing a service pack name next to a painted dot. After Load, a System.Timers.Timer
 * raises Elapsed every 500 ms off the UI thread, and each tick marshals onto the UI thread with
 * BeginInvoke. While the pack is not available, each tick swaps the dot between two reds and
 * toggles the name between bold and regular. Setting ServicePackAvailable to true makes ticks do
 * nothing, clears the dot color so the next paint picks green, and restores a bold name to
 * regular. _blinkFont is the font this control created and gave to spName; it is disposed when
 * replaced and again in Dispose.
 */
using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Drawing;

namespace TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen
{
    public partial class ServicePackItem : UserControl
    {
        private System.Timers.Timer _timer;

        private bool _available = false;

        private Color _currentDotColor = Color.Empty;

        private Font _blinkFont;

        private string _spName;

        [DefaultValue(false)]
        public bool ServicePackAvailable
        {
            get { return _available; }

            set
            {
                if (_available != value)
                {
                    _available = value;
                    // Clearing the color makes the next paint choose the resting color from
                    // _available instead of keeping a blink color.
                    _currentDotColor = Color.Empty;

                    // Only a font made by the blink is swapped. A non-null _blinkFont is the one
                    // spName is using, so the old one is disposed only after spName has the new
                    // one.
                    if (_available && _blinkFont != null && spName.Font.Bold)
                    {
                        Font oldFont = _blinkFont;
                        _blinkFont = new Font(spName.Font, FontStyle.Regular);
                        spName.Font = _blinkFont;
                        oldFont.Dispose();
                    }

                    spDot.Refresh();
                    return;
                }
            }
        }

        public string ServicePackName
        {
            get { return _spName; }

            set
            {
                if (_spName != value)
                {
                    _spName = value;

                    spName.Text = value;
                    return;
                }
            }
        }

        public ServicePackItem()
        {
            InitializeComponent();
        }

        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed runs on a pool thread, so the same checks are repeated inside the delegate:
            // the control may be disposed or made available before the UI thread runs it.
            if (!_available && !this.IsDisposed && this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (this.IsDisposed || this._available) return;

                    // The dot starts at the DarkRed picked by the first paint, so the ticks give
                    // Red, DarkRed, Red and so on.
                    this._currentDotColor = this._currentDotColor == VXSplashScreen.ValvaRiaDarkRed ? VXSplashScreen.ValvaRiaRed : VXSplashScreen.ValvaRiaDarkRed;
                    this.spDot.Refresh();

                    Font oldFont = this._blinkFont;
                    this._blinkFont = this.spName.Font.Bold ? new Font(this.spName.Font, FontStyle.Regular) : new Font(this.spName.Font, FontStyle.Bold);
                    this.spName.Font = this._blinkFont;
                    // On the first tick the old value is null and spName still holds its designer
                    // font, which is not disposed here.
                    oldFont?.Dispose();
                }));
            }
        }

        private void FillEllipse(Graphics graphics, float centerX, float centerY, float radius, Color color)
        {
            using (SolidBrush solidBrush = new SolidBrush(color))
            {
                // The bounding box is the square of side 2 × radius around the center.
                graphics.FillEllipse(solidBrush, centerX - radius, centerY - radius, radius + radius, radius + radius);
            }
        }

        private void servicePackDot_Paint(object sender, PaintEventArgs e)
        {
            Panel panel = sender as Panel;

            if (panel != null)
            {
                if (_currentDotColor == Color.Empty)
                {
                    _currentDotColor = _available ? VXSplashScreen.ValvaRiaGreen : VXSplashScreen.ValvaRiaDarkRed;
                }

                // The width is used for both coordinates, which centers the dot on the square
                // 20×20 panel: center 10,10 and radius 4 give a dot 8 pixels across.
                int centerPanelPoint = panel.Size.Width / 2;

                FillEllipse(e.Graphics, centerPanelPoint, centerPanelPoint, 4, _currentDotColor);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_timer != null)
                {
                    // Detaching the handler before disposal means a tick that is already queued
                    // cannot reach this control through the timer.
                    _timer.Elapsed -= BlinkTimer_Tick;
                    _timer.Dispose();
                }
                components?.Dispose();
                _blinkFont?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void ServicePackItem_Load(object sender, EventArgs e)
        {
            // Load is also raised inside the designer, so the timer starts only at run time.
            if (!DesignMode)
            {
                StartBlinkTimer();
            }
        }

        private void StartBlinkTimer()
        {
            _timer = new System.Timers.Timer();
            _timer.Interval = 500; // Blinking every 500 ms.
            _timer.Elapsed += BlinkTimer_Tick;
            _timer.Start();
        }
    }
}
