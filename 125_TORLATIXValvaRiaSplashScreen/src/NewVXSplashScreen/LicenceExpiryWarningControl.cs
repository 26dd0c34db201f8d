/*
 * A banner that shows how many licence days remain and switches between a plain white look and a
 * bold red look on the background when Highlighted is set. Both setters act only on a real change
 * of value, so repeated assignments cost nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.SplashScreen.NewVXSplashScreen
{
    public partial class LicenceExpiryWarningControl : UserControl
    {
        private bool _importantWarning = false;

        private int _daysLeft = 0;

        [DefaultValue(false)]
        public bool Highlighted
        {
            get { return _importantWarning; }

            set
            {
                // Styles are reapplied only when the flag actually changes, so setting the same
                // value again leaves the font untouched.
                if (_importantWarning != value)
                {
                    _importantWarning = value;

                    if (_importantWarning)
                    {
                        SetRedStyle();
                    }
                    else
                    {
                        SetNormalStyle();
                    }
                }
            }
        }

        public int DaysLeft
        {
            get { return _daysLeft; }

            set
            {
                if (_daysLeft != value)
                {
                    _daysLeft = value;
                    // Fills the translated text from the designer part, where {0} takes the day
                    // count; with the default text, 5 gives "License will expire in 5 day(s)". The
                    // label keeps its designer text until the first value other than 0 is set,
                    // because 0 matches the field's start value.
                    warningLabel.Text = string.Format(m_remarkLicenseExpiring, _daysLeft);
                }
            }
        }

        public LicenceExpiryWarningControl()
        {
            InitializeComponent();
        }

        private void SetNormalStyle()
        {
            BackColor = System.Drawing.Color.White;
            // The new Font copies family and size from the current one and changes only the style.
            warningLabel.Font = new System.Drawing.Font(warningLabel.Font, System.Drawing.FontStyle.Regular);
            warningLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
        }

        private void SetRedStyle()
        {
            BackColor = VXSplashScreen.ValvaRiaRed;
            warningLabel.Font = new System.Drawing.Font(warningLabel.Font, System.Drawing.FontStyle.Bold);
            warningLabel.ForeColor = System.Drawing.Color.White;
        }
    }
}
