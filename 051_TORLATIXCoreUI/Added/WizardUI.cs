using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.Core.UI
{
    /// <summary>
    /// How SetProgressBarValues sets up the wizard's progress bar.
    /// </summary>
    public class ProgressBarOptions
    {
        public ProgressBarStyle Style { get; set; } = ProgressBarStyle.Blocks;
        public bool Visible { get; set; } = true;
        public int MarqueeAnimationSpeed { get; set; } = 100;
    }

    /// <summary>
    /// Base of the product's wizards: titles at the top, the list of steps at the left, the step panels in
    /// panContent and Back / Next / Finish / Cancel below, with a status line and a progress bar (0..1000).
    /// A derived wizard adds its steps in FillStepsTable (AddPanel), shows and hides its own panels in
    /// ShowPanel / HideAllPanels by the key in m_currentPanel and calls Init() once its controls exist.
    /// The step keyed "panSummary" shows m_summary (AddInfoToSummaryTable); while it is shown
    /// m_panSummaryOnLoaded is true, which is when a derived btnNext_Click starts its work and ends with
    /// SetSuccessfulMessage / SetWarningMessage / SetErrorsMessage (m_finishText and a link to LinkFilePath).
    /// </summary>
    public class WizardUI : Form
    {
        private const string CLASS_NAME = "TORLATIX.Core.UI.WizardUI";
        private const string SUMMARY_KEY = "panSummary";
        private const int PROGRESS_MAXIMUM = 1000;

        private class Step
        {
            public int Index;
            public int Level;
            public string Text;
            public string Key;
            public bool CanLoad;
            public override string ToString() { return Text; }
        }

        private readonly List<Step> m_steps = new List<Step>();
        private List<int> m_levels;
        private readonly TopPanel topPanel;
        private readonly Panel panResult;
        private readonly Label lblResult;
        private readonly LinkLabel lnkResult;
        private readonly LinkLabel lnkFolder;
        private readonly Label lblStatus;
        private readonly ProgressBar progressBar;
        private bool m_selectingStep;

        protected readonly ListBox libSteps;
        protected readonly Panel panContent;
        protected readonly Panel panSummary;
        protected readonly Button btnBack;
        protected readonly Button btnNext;
        protected readonly Button btnFinish;
        protected readonly Button btnCancel;
        protected readonly Button wizardSettingsButton;

        protected string m_mainTitle;
        protected string m_wizardTitle;
        protected string m_wizardSubtitle;
        protected string m_currentPanel;
        protected string m_finishText;
        protected string m_projectLogFile;
        protected bool m_panSummaryOnLoaded;
        protected DataTable m_summary = new DataTable();

        public WizardUI()
        {
            m_summary.Columns.Add("Name", typeof(string));
            m_summary.Columns.Add("Value", typeof(string));

            SuspendLayout();
            topPanel = new TopPanel { Dock = DockStyle.Fill };
            var panTitle = new Panel { Name = "panTitle", Dock = DockStyle.Top, Height = 64 };
            panTitle.Controls.Add(topPanel);
            libSteps = new ListBox { Dock = DockStyle.Left, Width = 190, IntegralHeight = false };
            libSteps.Click += (s, e) => { if (!m_selectingStep) libSteps_Click(s, e); };

            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 76 };
            lblStatus = new Label { Left = 8, Top = 6, Height = 18, Width = 600, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right, AutoEllipsis = true };
            progressBar = new ProgressBar { Left = 8, Top = 26, Height = 8, Width = 600, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right, Minimum = 0, Maximum = PROGRESS_MAXIMUM, Visible = false };
            wizardSettingsButton = NewButton(bottom, Translation.Txt(CLASS_NAME, "btnSettings", "Settings"), AnchorStyles.Left, 8);
            wizardSettingsButton.Visible = false;
            btnBack = NewButton(bottom, Translation.Txt(CLASS_NAME, "btnBack", "< Back"), AnchorStyles.Right, 4);
            btnNext = NewButton(bottom, Translation.Txt(CLASS_NAME, "btnNext", "Next >"), AnchorStyles.Right, 3);
            btnFinish = NewButton(bottom, Translation.Txt(CLASS_NAME, "btnFinish", "Finish"), AnchorStyles.Right, 2);
            btnCancel = NewButton(bottom, Translation.Txt(CLASS_NAME, "btnCancel", "Cancel"), AnchorStyles.Right, 1);
            btnFinish.Enabled = false;
            bottom.Controls.Add(lblStatus);
            bottom.Controls.Add(progressBar);
            btnBack.Click += (s, e) => btnBack_Click(s, e);
            btnNext.Click += (s, e) => btnNext_Click(s, e);
            btnFinish.Click += (s, e) => btnFinish_Click(s, e);
            btnCancel.Click += (s, e) => btnCancel_Click(s, e);
            wizardSettingsButton.Click += (s, e) => wizardSettingsButton_Click(s, e);

            panContent = new Panel { Dock = DockStyle.Fill };
            panSummary = new Panel { Dock = DockStyle.Fill, Visible = false, Name = SUMMARY_KEY };
            var summaryGrid = new DataGridView
            {
                Dock = DockStyle.Fill, DataSource = m_summary, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, RowHeadersVisible = false, ColumnHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = SystemColors.Window
            };
            panSummary.Controls.Add(summaryGrid);
            panResult = new Panel { Dock = DockStyle.Fill, Visible = false };
            lblResult = new Label { Dock = DockStyle.Top, Height = 60, Padding = new Padding(8) };
            lnkResult = new LinkLabel { Dock = DockStyle.Top, Height = 24, Padding = new Padding(8, 0, 8, 0), Visible = false };
            lnkFolder = new LinkLabel { Dock = DockStyle.Top, Height = 24, Padding = new Padding(8, 0, 8, 0), Visible = false };
            lnkResult.LinkClicked += (s, e) => OpenPath(LinkFilePath);
            lnkFolder.LinkClicked += (s, e) => OpenPath(DisplayFolder);
            panResult.Controls.Add(lnkFolder);
            panResult.Controls.Add(lnkResult);
            panResult.Controls.Add(lblResult);
            panContent.Controls.Add(panResult);
            panContent.Controls.Add(panSummary);

            Controls.Add(panContent);
            Controls.Add(libSteps);
            Controls.Add(bottom);
            Controls.Add(panTitle);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(994, 672);
            ResumeLayout(false);
        }

        private static Button NewButton(Panel bottom, string text, AnchorStyles side, int slot)
        {
            var button = new Button { Text = text, Size = new Size(96, 30), Top = 40, Anchor = AnchorStyles.Bottom | side };
            bottom.Controls.Add(button);
            button.Left = side == AnchorStyles.Left ? slot : bottom.Width - slot * 104;
            return button;
        }

        /// <summary>The file the finish message links to (a log, the exported file); null for none.</summary>
        public string LinkFilePath { get; set; }

        /// <summary>The folder ShowDisplayFolder links to.</summary>
        public string DisplayFolder { get; set; }

        /// <summary>Set once the wizard was finished.</summary>
        public bool IsFinished { get; set; }

        /// <summary>Sets the titles, collects the steps and shows the first one.</summary>
        protected void Init()
        {
            SetDefaultTitles();
            FillStepsTable();
            m_steps.Sort((a, b) => a.Index.CompareTo(b.Index));
            libSteps.Items.Clear();
            foreach (var step in m_steps)
                libSteps.Items.Add(step);
            HideAllPanels();
            var first = m_steps.FirstOrDefault();
            if (first == null)
                return;
            first.CanLoad = true;
            m_currentPanel = first.Key;
            ShowPanel();
        }

        protected virtual void SetDefaultTitles()
        {
            Text = m_mainTitle;
            topPanel.Title = m_wizardTitle;
            topPanel.Remarks = m_wizardSubtitle;
        }

        /// <summary>Clears the steps; a derived wizard adds its own after calling this.</summary>
        protected virtual void FillStepsTable()
        {
            m_steps.Clear();
        }

        /// <summary>Adds a step: its place in the list, its level, its text and its panel key; canLoad lets the
        /// step be picked in the list before it was reached with Next.</summary>
        protected void AddPanel(int index, int level, string text, string key, bool canLoad = false)
        {
            m_steps.RemoveAll(s => s.Key == key);
            m_steps.Add(new Step { Index = index, Level = level, Text = text, Key = key, CanLoad = canLoad });
        }

        /// <summary>
        /// From now on only the steps of these levels (AddPanel's level) are gone through by Next and
        /// Back and listed, e.g. a workflow that skips the levels of steps it does not need.
        /// </summary>
        protected void ShowPanelsWithLevel(List<int> levels)
        {
            m_levels = levels;
            FillStepsList(levels);
        }

        /// <summary>Lists only the steps of these levels (again, after a navigation listed them all).</summary>
        protected void FillStepsList(List<int> levels)
        {
            m_selectingStep = true;
            libSteps.Items.Clear();
            foreach (var step in m_steps.Where(s => levels == null || levels.Contains(s.Level)))
                libSteps.Items.Add(step);
            libSteps.SelectedItem = m_steps.FirstOrDefault(s => s.Key == m_currentPanel);
            m_selectingStep = false;
        }

        /// <summary>The steps gone through: all, or those of the levels ShowPanelsWithLevel named.</summary>
        private List<Step> ActiveSteps()
        {
            return m_levels == null ? m_steps : m_steps.Where(s => m_levels.Contains(s.Level)).ToList();
        }

        /// <summary>The index of the current step among the steps gone through.</summary>
        protected int m_step => CurrentIndex();

        /// <summary>Lets the step with this key be picked in the list, or not.</summary>
        protected void UpdatePermissionToLoad(string key, bool canLoad)
        {
            foreach (var step in m_steps.Where(s => s.Key == key))
                step.CanLoad = canLoad;
        }

        /// <summary>No step can be picked in the list any more (while the wizard's work runs and after it).</summary>
        protected void SetAllPanelLoadPermissionToFalse()
        {
            foreach (var step in m_steps)
                step.CanLoad = false;
        }

        protected void DisableStepsListBox()
        {
            libSteps.Enabled = false;
        }

        /// <summary>The advanced mode shows the list of steps, through which the user goes back to a step already reached; the simple mode hides it.</summary>
        protected void SetWizardAdvanceMode(bool advanced)
        {
            libSteps.Visible = advanced;
        }

        /// <summary>Hides the wizard's own panels (summary and result); a derived wizard hides its own after calling this.</summary>
        protected virtual void HideAllPanels()
        {
            panSummary.Visible = false;
            panResult.Visible = false;
            m_panSummaryOnLoaded = false;
        }

        /// <summary>Shows the wizard's own panel for m_currentPanel (the summary), marks the step in the list and sets Back.</summary>
        protected virtual void ShowPanel()
        {
            if (m_currentPanel == SUMMARY_KEY)
            {
                panSummary.Visible = true;
                panSummary.BringToFront();
                m_panSummaryOnLoaded = true;
            }
            var current = m_steps.FirstOrDefault(s => s.Key == m_currentPanel);
            if (current != null)
            {
                current.CanLoad = true;
                m_selectingStep = true;
                libSteps.SelectedItem = current;
                m_selectingStep = false;
            }
            SetPropertiesNextBack();
        }

        /// <summary>Back is enabled on every step but the first.</summary>
        protected virtual void SetPropertiesNextBack()
        {
            var steps = ActiveSteps();
            btnBack.Enabled = steps.Count > 0 && steps[0].Key != m_currentPanel;
        }

        /// <summary>Whether SetPropertiesBtn* may give the focus to a button it enables.</summary>
        protected virtual bool CanFocusOnNavigationButton()
        {
            return Visible;
        }

        private void GoTo(Step step)
        {
            if (step == null)
                return;
            HideAllPanels();
            m_currentPanel = step.Key;
            ShowPanel();
        }

        private int CurrentIndex()
        {
            return ActiveSteps().FindIndex(s => s.Key == m_currentPanel);
        }

        protected virtual void btnNext_Click(object sender, EventArgs e)
        {
            var steps = ActiveSteps();
            int i = CurrentIndex();
            if (i + 1 < steps.Count)
                GoTo(steps[i + 1]);
        }

        protected virtual void btnBack_Click(object sender, EventArgs e)
        {
            var steps = ActiveSteps();
            int i = CurrentIndex();
            if (i > 0)
                GoTo(steps[i - 1]);
        }

        /// <summary>Goes to the step picked in the list if it may be loaded; otherwise the list keeps the current step.</summary>
        protected virtual void libSteps_Click(object sender, EventArgs e)
        {
            if (libSteps.SelectedItem is Step step && step.Key != m_currentPanel && step.CanLoad)
            {
                GoTo(step);
                return;
            }
            m_selectingStep = true;
            libSteps.SelectedItem = m_steps.FirstOrDefault(s => s.Key == m_currentPanel);
            m_selectingStep = false;
        }

        protected virtual void btnFinish_Click(object sender, EventArgs e)
        {
            IsFinished = true;
            if (DialogResult == DialogResult.None)
                DialogResult = DialogResult.OK;
            if (!Modal)
                Close();
        }

        protected virtual void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            if (!Modal)
                Close();
        }

        protected virtual void wizardSettingsButton_Click(object sender, EventArgs e)
        {
        }

        protected void SetPropertiesBtnNext(bool visible, bool enabled = true, bool focus = false)
        {
            SetButton(btnNext, visible, enabled, focus);
        }

        protected void SetPropertiesBtnBack(bool visible, bool enabled = true, bool focus = false)
        {
            SetButton(btnBack, visible, enabled, focus);
        }

        protected void SetPropertiesBtnFinish(bool value, bool enabled = true, bool focus = false)
        {
            SetButton(btnFinish, value, enabled, focus);
        }

        protected void SetPropertiesBtnCancel(bool visible, bool enabled = true, bool focus = false)
        {
            SetButton(btnCancel, visible, enabled, focus);
        }

        /// <summary>Shows the settings button (its click is wizardSettingsButton_Click).</summary>
        protected void SetPropertiesBtnWizardSettings(bool visible = true)
        {
            wizardSettingsButton.Visible = visible;
        }

        private void SetButton(Button button, bool visible, bool enabled, bool focus)
        {
            button.Visible = visible;
            button.Enabled = enabled;
            if (focus && visible && enabled && CanFocusOnNavigationButton())
                button.Focus();
        }

        /// <summary>Enables (or, by default, disables) all of Back, Next, Finish and Cancel, as before the wizard's work starts.</summary>
        protected void SetAllButtonEnable(bool enabled = false)
        {
            btnBack.Enabled = btnNext.Enabled = btnFinish.Enabled = btnCancel.Enabled = enabled;
        }

        protected void SetCancelAsCancelButton()
        {
            CancelButton = btnCancel;
        }

        protected void SetFinishAsAcceptButton()
        {
            AcceptButton = btnFinish;
        }

        /// <summary>Adds a line (name, value) to the summary shown on the summary step.</summary>
        protected void AddInfoToSummaryTable(string name, object value)
        {
            m_summary.Rows.Add(name, value?.ToString());
        }

        protected void UpdateStatusText(string text)
        {
            OnUiThread(() => { lblStatus.Text = text; lblStatus.Refresh(); });
        }

        protected void UpdateStatusLabel(string text)
        {
            UpdateStatusText(text);
        }

        /// <summary>Sets up the progress bar (by default: blocks from 0, shown).</summary>
        protected void SetProgressBarValues(ProgressBarOptions options = null)
        {
            options = options ?? new ProgressBarOptions();
            OnUiThread(() =>
            {
                progressBar.Style = options.Style;
                progressBar.MarqueeAnimationSpeed = options.MarqueeAnimationSpeed;
                progressBar.Value = progressBar.Minimum;
                progressBar.Visible = options.Visible;
            });
        }

        /// <summary>Moves the progress bar to value (0..1000, clamped).</summary>
        protected void UpdateProgressBar(int value)
        {
            OnUiThread(() =>
            {
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, value));
                progressBar.Refresh();
            });
        }

        protected void UpdateProgressBar(object sender, int value)
        {
            UpdateProgressBar(value);
        }

        /// <summary>Fills the progress bar (the work is done).</summary>
        protected void ProgressMaximum()
        {
            OnUiThread(() =>
            {
                progressBar.Style = ProgressBarStyle.Blocks;
                progressBar.Value = progressBar.Maximum;
            });
        }

        protected void SetSuccessfulMessage()
        {
            ShowResult(Color.DarkGreen);
        }

        protected void SetWarningMessage()
        {
            ShowResult(Color.DarkOrange);
        }

        protected void SetErrorsMessage()
        {
            ShowResult(Color.DarkRed);
        }

        /// <summary>Adds a link to DisplayFolder to the finish message.</summary>
        protected void ShowDisplayFolder()
        {
            OnUiThread(() =>
            {
                lnkFolder.Text = DisplayFolder;
                lnkFolder.Visible = !string.IsNullOrEmpty(DisplayFolder);
            });
        }

        /// <summary>Shows m_finishText (and a link to LinkFilePath when set) in place of the steps, and lets the wizard be finished.</summary>
        private void ShowResult(Color color)
        {
            OnUiThread(() =>
            {
                HideAllPanels();
                lblResult.Text = m_finishText;
                lblResult.ForeColor = color;
                lnkResult.Text = LinkFilePath;
                lnkResult.Visible = !string.IsNullOrEmpty(LinkFilePath);
                panResult.Visible = true;
                panResult.BringToFront();
                btnBack.Enabled = btnNext.Enabled = false;
                btnCancel.Enabled = false;
                btnFinish.Visible = btnFinish.Enabled = true;
            });
        }

        private static void OpenPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
                System.Diagnostics.Process.Start(path);
        }

        private void OnUiThread(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }
    }
}
