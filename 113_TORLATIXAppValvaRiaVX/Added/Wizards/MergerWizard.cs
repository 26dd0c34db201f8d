using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC.Integration;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.DataExchange.Base.BLL;

namespace TORLATIX.ValvaRia.APPS.Merger
{
    /// <summary>
    /// Merges one project database into another (VX's project merge): the source step takes the
    /// project to merge (preset with DefaultProject, the filtered export of the closed project, and
    /// its origin), the target step the project database it goes into, and the summary step starts
    /// the merger program (ValvaRiaMerger\Valvaria.Merger.App.exe under the application root, as
    /// VX's other merges do) without its window, showing its messages until it ends.
    /// </summary>
    public class MergerWizard : WizardUI
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Merger.MergerWizard";
        private const string PAN_SOURCE = "panSource";
        private const string PAN_TARGET = "panTarget";

        private readonly TableLayoutPanel panSource = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
        private readonly TableLayoutPanel panTarget = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(8) };
        private readonly TextBox txtSource = new TextBox { Width = 420 };
        private readonly Label lblOrigin = new Label { AutoSize = true };
        private readonly TextBox txtTarget = new TextBox { Width = 420 };
        private bool m_merged;

        public MergerWizard()
        {
            SuspendLayout();
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "Merge projects");
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX project merge wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard merges a project into another project.");

            AddRow(panSource, Translation.Txt(CLASS_NAME, "lblSource", "Source project database:"), txtSource);
            panSource.Controls.Add(new Label { Text = Translation.Txt(CLASS_NAME, "lblOrigin", "Origin:"), AutoSize = true });
            panSource.Controls.Add(lblOrigin);
            AddRow(panTarget, Translation.Txt(CLASS_NAME, "lblTarget", "Target project database:"), txtTarget);
            panContent.Controls.Add(panSource);
            panContent.Controls.Add(panTarget);
            txtSource.TextChanged += (s, e) => ShowPanel();
            txtTarget.TextChanged += (s, e) => ShowPanel();

            Init();
            ResumeLayout(false);
        }

        /// <summary>The project database to merge: a SQLite file, or "MSSQL;server;database;user;password".</summary>
        public string DefaultProject
        {
            get { return txtSource.Text; }
            set { txtSource.Text = value; }
        }

        /// <summary>The name of the database the default project was exported from.</summary>
        public string DefaultOrigin
        {
            get { return lblOrigin.Text; }
            set { lblOrigin.Text = value; }
        }

        /// <summary>The project database the source is merged into, in the same form as DefaultProject.</summary>
        public string TargetProject
        {
            get { return txtTarget.Text; }
            set { txtTarget.Text = value; }
        }

        private void AddRow(TableLayoutPanel panel, string caption, TextBox box)
        {
            var browse = new Button { Text = "...", Width = 32 };
            browse.Click += (s, e) =>
            {
                using (var dialog = new OpenFileDialog { Filter = "SQLite (*.db3)|*.db3|*.*|*.*", CheckFileExists = true })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        box.Text = dialog.FileName;
                }
            };
            panel.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(box);
            panel.Controls.Add(browse);
        }

        protected override void FillStepsTable()
        {
            base.FillStepsTable();
            AddPanel(0, 1, Translation.Txt(CLASS_NAME, "panSource", "Source project"), PAN_SOURCE, true);
            AddPanel(1, 1, Translation.Txt(CLASS_NAME, "panTarget", "Target project"), PAN_TARGET);
            AddPanel(2, 1, Translation.Txt(CLASS_NAME, "panSummary", "Summary"), "panSummary");
        }

        protected override void HideAllPanels()
        {
            base.HideAllPanels();
            panSource.Visible = panTarget.Visible = false;
        }

        protected override void ShowPanel()
        {
            if (m_merged)
                return;
            switch (m_currentPanel)
            {
                case PAN_SOURCE:
                    panSource.Visible = true;
                    panSource.BringToFront();
                    SetPropertiesBtnNext(true, !string.IsNullOrWhiteSpace(DefaultProject));
                    break;
                case PAN_TARGET:
                    panTarget.Visible = true;
                    panTarget.BringToFront();
                    SetPropertiesBtnNext(true, !string.IsNullOrWhiteSpace(TargetProject) && TargetProject != DefaultProject);
                    break;
                default:
                    m_summary.Rows.Clear();
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumSource", "Source"), DefaultProject);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumOrigin", "Origin"), DefaultOrigin);
                    AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumTarget", "Target"), TargetProject);
                    SetPropertiesBtnNext(true, true, true);
                    break;
            }
            base.ShowPanel();
        }

        /// <summary>The merger program VX starts for merges.</summary>
        public static string MergerPath => Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaMerger", "Valvaria.Merger.App.exe");

        /// <summary>On the summary step Next starts the merge; otherwise it moves to the next step.</summary>
        protected override void btnNext_Click(object sender, EventArgs e)
        {
            if (!m_panSummaryOnLoaded || m_merged)
            {
                base.btnNext_Click(sender, e);
                return;
            }
            SetAllPanelLoadPermissionToFalse();
            SetAllButtonEnable();
            SetProgressBarValues(new ProgressBarOptions { Style = ProgressBarStyle.Marquee });
            var log = new StringBuilder();
            var parameters = new ImportMergerParameters(MergerPath, DefaultProject, TargetProject, (state, text) => UpdateStatusText(text));
            var worker = new BackgroundWorker();
            worker.DoWork += (s, args) =>
            {
                if (!File.Exists(parameters.ExternalAppPath))
                    throw new FileNotFoundException(Translation.Txt(CLASS_NAME, "MergerPathIsInvalid", "Can't find ValvaRia Merger application."), parameters.ExternalAppPath);
                args.Result = ExternalApplicationProxy.Initalize(parameters, (kind, text) => log.AppendLine(kind + ": " + text));
            };
            worker.RunWorkerCompleted += (s, args) =>
            {
                m_merged = true;
                ProgressMaximum();
                string result = args.Error == null ? (string)args.Result : null;
                if (args.Error != null || (result != null && result.StartsWith("MERGER_FAULTED;")))
                {
                    m_finishText = Translation.Txt(CLASS_NAME, "txtFailed", "The projects were not merged.") + Environment.NewLine + (args.Error?.Message ?? log.ToString());
                    SetErrorsMessage();
                }
                else if (log.Length > 0)
                {
                    m_finishText = Translation.Txt(CLASS_NAME, "txtWarnings", "The projects were merged with warnings.") + Environment.NewLine + log;
                    SetWarningMessage();
                }
                else
                {
                    m_finishText = Translation.Txt(CLASS_NAME, "txtFinished", "The projects were merged.");
                    SetSuccessfulMessage();
                }
            };
            worker.RunWorkerAsync();
        }
    }
}
