using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The frame of VX's job wizards (drone import, merge, V8 conversion, project upload): steps
    /// that gather what the job needs, each with the condition to go on, then the summary step,
    /// whose Next runs the job on a worker thread and shows its outcome.
    /// </summary>
    public abstract class StepWizard : WizardUI
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.StepWizard";

        private class StepPanel
        {
            public string Key;
            public string Caption;
            public Control Panel;
            public Func<bool> CanGoOn;
        }

        private readonly List<StepPanel> m_stepPanels = new List<StepPanel>();
        private bool m_jobDone;

        /// <summary>How the progress bar runs while the job runs.</summary>
        protected ProgressBarOptions JobProgress { get; set; } = new ProgressBarOptions();

        /// <summary>Adds a step (before Init) whose panel holds label/field rows; Next leaves it when canGoOn holds.</summary>
        protected TableLayoutPanel AddStep(string key, string caption, Func<bool> canGoOn)
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8), Visible = false };
            AddStep(key, caption, panel, canGoOn);
            return panel;
        }

        /// <summary>Adds a step (before Init) with its own panel.</summary>
        protected void AddStep(string key, string caption, Control panel, Func<bool> canGoOn)
        {
            panContent.Controls.Add(panel);
            m_stepPanels.Add(new StepPanel { Key = key, Caption = caption, Panel = panel, CanGoOn = canGoOn });
        }

        /// <summary>Adds a row: caption, field and, with browse, a "..." button whose answer (unless null) becomes the field's text.</summary>
        protected void AddField(TableLayoutPanel panel, string caption, Control field, Func<string, string> browse = null)
        {
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top, Margin = new Padding(3, 6, 3, 0) });
            panel.Controls.Add(field);
            if (browse == null)
            {
                panel.SetColumnSpan(field, 2);
                return;
            }
            var button = new Button { Text = "...", Width = 32 };
            button.Click += (s, e) => field.Text = browse(field.Text) ?? field.Text;
            panel.Controls.Add(button);
        }

        /// <summary>A file to open, asked with an open-file dialog; null when cancelled.</summary>
        protected string BrowseFile(string filter, string current)
        {
            using (var dialog = new OpenFileDialog { Filter = filter, CheckFileExists = true, FileName = current })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
        }

        /// <summary>A folder, asked with a folder dialog; null when cancelled.</summary>
        protected string BrowseFolder(string current)
        {
            using (var dialog = new FolderBrowserDialog { SelectedPath = current })
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : null;
        }

        /// <summary>Shows the current step again, so Next follows what was entered.</summary>
        protected void RefreshStep()
        {
            if (m_currentPanel != null)
                ShowPanel();
        }

        /// <summary>What the caller set between the constructor and ShowDialog counts for the first step.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            RefreshStep();
        }

        /// <summary>Adds the job's lines to the summary.</summary>
        protected abstract void FillSummary();

        /// <summary>Runs the job (on a worker thread); its result goes to JobDone.</summary>
        protected abstract object RunJob();

        /// <summary>Shows the outcome: sets m_finishText and calls SetSuccessfulMessage, SetWarningMessage or SetErrorsMessage.</summary>
        protected abstract void JobDone(object result, Exception error);

        protected override void FillStepsTable()
        {
            base.FillStepsTable();
            for (int i = 0; i < m_stepPanels.Count; i++)
                AddPanel(i, 1, m_stepPanels[i].Caption, m_stepPanels[i].Key, i == 0);
            AddPanel(m_stepPanels.Count, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        protected override void HideAllPanels()
        {
            base.HideAllPanels();
            foreach (var step in m_stepPanels)
                step.Panel.Visible = false;
        }

        protected override void ShowPanel()
        {
            if (m_jobDone)
                return;
            var current = m_stepPanels.FirstOrDefault(s => s.Key == m_currentPanel);
            if (current != null)
            {
                current.Panel.Visible = true;
                current.Panel.BringToFront();
                SetPropertiesBtnNext(true, current.CanGoOn());
            }
            else
            {
                m_summary.Rows.Clear();
                FillSummary();
                SetPropertiesBtnNext(true, true, true);
            }
            base.ShowPanel();
        }

        /// <summary>On the summary step Next runs the job; otherwise it moves to the next step.</summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (!m_panSummaryOnLoaded || m_jobDone)
            {
                base.btnNext_Click(sender, e);
                return;
            }
            SetAllPanelLoadPermissionToFalse();
            SetAllButtonEnable();
            SetProgressBarValues(JobProgress);
            var worker = new BackgroundWorker();
            worker.DoWork += (s, args) => args.Result = RunJob();
            worker.RunWorkerCompleted += (s, args) =>
            {
                m_jobDone = true;
                ProgressMaximum();
                JobDone(args.Error == null ? args.Result : null, args.Error);
            };
            worker.RunWorkerAsync();
        }
    }
}
