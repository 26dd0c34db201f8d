using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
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
    public class MergerWizard : StepWizard
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Merger.MergerWizard";
        private const string DATABASE_FILTER = "SQLite (*.db3)|*.db3|*.*|*.*";

        private readonly TextBox txtSource = new TextBox { Width = 420 };
        private readonly Label lblOrigin = new Label { AutoSize = true };
        private readonly TextBox txtTarget = new TextBox { Width = 420 };
        private readonly StringBuilder m_log = new StringBuilder();

        public MergerWizard()
        {
            SuspendLayout();
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "Merge projects");
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX project merge wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard merges a project into another project.");
            JobProgress = new ProgressBarOptions { Style = ProgressBarStyle.Marquee };

            var source = AddStep("panSource", Translation.Txt(CLASS_NAME, "panSource", "Source project"), () => !string.IsNullOrWhiteSpace(DefaultProject));
            AddField(source, Translation.Txt(CLASS_NAME, "lblSource", "Source project database:"), txtSource, current => BrowseFile(DATABASE_FILTER, current));
            AddField(source, Translation.Txt(CLASS_NAME, "lblOrigin", "Origin:"), lblOrigin);
            var target = AddStep("panTarget", Translation.Txt(CLASS_NAME, "panTarget", "Target project"), () => !string.IsNullOrWhiteSpace(TargetProject) && TargetProject != DefaultProject);
            AddField(target, Translation.Txt(CLASS_NAME, "lblTarget", "Target project database:"), txtTarget, current => BrowseFile(DATABASE_FILTER, current));
            txtSource.TextChanged += (s, e) => RefreshStep();
            txtTarget.TextChanged += (s, e) => RefreshStep();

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

        /// <summary>The merger program VX starts for merges.</summary>
        public static string MergerPath => Path.Combine(VXRootPathsProvider.ApplicationRootPath, "ValvaRiaMerger", "Valvaria.Merger.App.exe");

        protected override void FillSummary()
        {
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumSource", "Source"), DefaultProject);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumOrigin", "Origin"), DefaultOrigin);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumTarget", "Target"), TargetProject);
        }

        /// <summary>Runs the merger on source and target; returns its last fault or warning message.</summary>
        protected override object RunJob()
        {
            var parameters = new ImportMergerParameters(MergerPath, DefaultProject, TargetProject, (state, text) => UpdateStatusText(text));
            if (!File.Exists(parameters.ExternalAppPath))
                throw new FileNotFoundException(Translation.Txt(CLASS_NAME, "MergerPathIsInvalid", "Can't find ValvaRia Merger application."), parameters.ExternalAppPath);
            return ExternalApplicationProxy.Initalize(parameters, (kind, text) => m_log.AppendLine(kind + ": " + text));
        }

        protected override void JobDone(object result, Exception error)
        {
            if (error != null || (result as string ?? "").StartsWith("MERGER_FAULTED;"))
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFailed", "The projects were not merged.") + Environment.NewLine + (error?.Message ?? m_log.ToString());
                SetErrorsMessage();
            }
            else if (m_log.Length > 0)
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtWarnings", "The projects were merged with warnings.") + Environment.NewLine + m_log;
                SetWarningMessage();
            }
            else
            {
                m_finishText = Translation.Txt(CLASS_NAME, "txtFinished", "The projects were merged.");
                SetSuccessfulMessage();
            }
        }
    }
}
