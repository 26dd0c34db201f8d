/*
 * Shows a page position as text such as 1 of 10, with first, previous, next and last buttons, and
 * lets the user type a page number. Every change raises BeforePageChange while the old page is
 * still current, then updates CurrentPage, then calls the OnPageChanged callback. First, last and
 * typed pages call the callback at once. Next and previous restart a 200 ms timer, so a burst of
 * clicks calls it only once, after the last click.
 */
using System;
using System.Windows.Forms;
using TORLATIX.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ValvaRia.SharedResources;

using Resources = TORLATIX.App.ValvaRia.VX.Properties.Resources;

namespace TORLATIX.App.ValvaRia.VX.UI
{
    public partial class PagingControl : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.PagingControl";
        /// <summary>
        /// Translated format that takes the current page as its first argument and the page count
        /// as its second.
        /// </summary>
        private readonly string _pagesTextFormat = Translation.Txt(CLASS_NAME, "PagingControlText", "{0} of {1}");
        private int _pageCount;
        private int _currentPage;
        private System.Windows.Forms.Timer _clickDelayTimer;
        public event EventHandler BeforePageChange;

        /// <summary>
        /// Starts as a no-op so that it can be called without a null check.
        /// </summary>
        public Action OnPageChanged { get; set; } = () => { };

        public int PageCount
        {
            get
            {
                return _pageCount;
            }
            set
            {
                _pageCount = value;
                // A fresh control is on page 0; setting the count lifts it to 1, so setting
                // PageCount to 5 first shows 1 of 5. The current page is not lowered when the
                // count shrinks.
                if (_currentPage < 1)
                {
                    _currentPage = 1;
                }
                UpdatePages();
            }
        }

        public int CurrentPage
        {
            get
            {
                return _currentPage;
            }
            // Sets the page without range checks or events; callers must keep it between 1 and
            // PageCount.
            set
            {
                _currentPage = value;
                UpdatePages();
            }
        }

        public PagingControl()
        {
            InitializeComponent();
            InitializeDelayTimer();
            AttachHandlers();
            UpdatePages();
        }

        private void InitializeDelayTimer()
        {
            _clickDelayTimer = new System.Windows.Forms.Timer();
            // Quiet period after a next or previous click before OnPageChanged runs.
            _clickDelayTimer.Interval = 200;
            _clickDelayTimer.Enabled = false;
            _clickDelayTimer.Tick += OnClickDelayTick;
            // The timer is not in the components container, so it is disposed here.
            Disposed += (sender, e) => _clickDelayTimer.Dispose();
        }

        private void AttachHandlers()
        {
            pages.GotFocus += OnGotFocus;
            // Clicking also selects all, so typing replaces the whole text.
            pages.Click += OnGotFocus;
            pages.LostFocus += OnLostFocus;
            pages.KeyDown += OnKeyDown;
        }

        private void ProcessPagesText()
        {
            bool pageChanged = false;
            int newPage;
            // The box normally holds formatted text like 3 of 10, which does not parse, so only a
            // plain number from 1 to PageCount is accepted. For instance, 4 with ten pages moves
            // to page 4, while 12 or abc just restores the old text.
            if (int.TryParse(pages.Text, out newPage) && newPage > 0 && newPage <= PageCount)
            {
                pageChanged = true;
                // As for the buttons, listeners hear of the change while the old page is current.
                BeforePageChange?.Invoke(this, EventArgs.Empty);
                CurrentPage = newPage;
            }

            // Always rewrites the text, so invalid input is replaced by the current position.
            UpdatePages();

            if (pageChanged)
            {
                OnPageChanged();
            }
        }

        private void UpdatePages()
        {
            pages.Text = string.Format(_pagesTextFormat, _currentPage, _pageCount);
        }

        private void BtnLast_Click(object sender, EventArgs e)
        {
            if (CurrentPage == PageCount)
            {
                return;
            }

            BeforePageChange?.Invoke(sender, e);
            CurrentPage = PageCount;
            OnPageChanged();
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            if (CurrentPage == PageCount)
            {
                return;
            }

            BeforePageChange?.Invoke(sender, e);
            // With three quick clicks from page 2 the page becomes 5 and BeforePageChange fires
            // three times, but OnPageChanged runs once, 200 ms after the last click.
            CurrentPage++;
            // Stop followed by Start restarts the full interval.
            _clickDelayTimer.Stop();
            _clickDelayTimer.Start();
        }

        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            if (CurrentPage == 1)
            {
                return;
            }

            BeforePageChange?.Invoke(sender, e);
            CurrentPage--;
            _clickDelayTimer.Stop();
            _clickDelayTimer.Start();
        }

        private void BtnFirst_Click(object sender, EventArgs e)
        {
            if (CurrentPage == 1)
            {
                return;
            }

            BeforePageChange?.Invoke(sender, e);
            CurrentPage = 1;
            OnPageChanged();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            ProcessPagesText();
        }

        private void OnClickDelayTick(object sender, EventArgs e)
        {
            // Stopped first so the callback runs only once per burst.
            _clickDelayTimer.Stop();
            OnPageChanged();
        }

        private void OnLostFocus(object sender, EventArgs e)
        {
            // Leaving the box commits or discards the typed number, just as pressing Enter does.
            ProcessPagesText();
        }

        private void OnGotFocus(object sender, EventArgs e)
        {
            pages.SelectAll();
        }
    }

}
