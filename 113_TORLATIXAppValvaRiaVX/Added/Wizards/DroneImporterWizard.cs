using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX;
using TORLATIX.Core;
using TORLATIX.Core.Units;
using TORLATIX.ValvaRia.Drone;
using TORLATIX.ValvaRia.Drone.Import;
using TORLATIX.ValvaRia.Drone.Import.Flyability;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport
{
    /// <summary>
    /// Imports drone inspection packages (a folder with an .efly file, its trajectories, videos and
    /// pictures) into the open project: the packages step collects the folders, the summary step
    /// runs the Flyability importer on them and then has VX refresh the project.
    /// </summary>
    public class DroneImporterWizard : StepWizard
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.UI.Controls.DroneImport.DroneImporterWizard";

        private readonly ListBox lbPackages = new ListBox { Width = 420, Height = 300, IntegralHeight = false };
        private readonly List<string> m_messages = new List<string>();
        private IDroneImporter m_importer;

        public DroneImporterWizard()
        {
            SuspendLayout();
            m_mainTitle = Translation.Txt(CLASS_NAME, "txtFormTitle", "Drone import");
            m_wizardTitle = Translation.Txt(CLASS_NAME, "txtTopTitle", "ValvaRia VX drone import wizard");
            m_wizardSubtitle = Translation.Txt(CLASS_NAME, "txtTopRemarks", "This wizard imports drone flights as sections with their video and pictures.");

            var packages = AddStep("panPackages", Translation.Txt(CLASS_NAME, "panPackages", "Drone packages"), () => lbPackages.Items.Count > 0);
            // The browse button adds the chosen folder to the list; the list's own text stays as it is.
            AddField(packages, Translation.Txt(CLASS_NAME, "lblPackages", "Package folders (.efly):"), lbPackages, current => { AddPackage(BrowseFolder(null)); return null; });
            lbPackages.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete && lbPackages.SelectedItem != null)
                    lbPackages.Items.Remove(lbPackages.SelectedItem);
                RefreshStep();
            };

            Init();
            ResumeLayout(false);
        }

        /// <summary>The open project's length unit; trajectories are converted to it.</summary>
        public LengthUnit TargetUnit { get; set; } = LengthUnit.Meter;

        /// <summary>Called after an import that added sections, so VX shows them.</summary>
        public Action RefreshProject { get; set; }

        /// <summary>The package folders to import.</summary>
        public List<string> Packages => lbPackages.Items.Cast<string>().ToList();

        /// <summary>Adds a package folder (once).</summary>
        public void AddPackage(string folder)
        {
            if (!string.IsNullOrEmpty(folder) && !lbPackages.Items.Contains(folder))
                lbPackages.Items.Add(folder);
            RefreshStep();
        }

        /// <summary>The importer's configuration for each package folder.</summary>
        public List<ImporterConfig> CreateConfigs()
        {
            return Packages.Select(p => new ImporterConfig { PackagePath = p, TargetUnit = TargetUnit }).ToList();
        }

        protected override void FillSummary()
        {
            foreach (string package in Packages)
                AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumPackage", "Package"), package);
            AddInfoToSummaryTable(Translation.Txt(CLASS_NAME, "sumUnit", "Length unit"), TargetUnit);
        }

        /// <summary>Runs the Flyability importer on the packages; returns how many were imported.</summary>
        protected override object RunJob()
        {
            m_importer = new Importer();
            m_importer.Init();
            return m_importer.Execute(CreateConfigs(),
                step => UpdateProgressBar(1000 * step / Importer.STEPS),
                UpdateStatusText,
                message => m_messages.Add(message));
        }

        protected override void JobDone(object result, Exception error)
        {
            int imported = error == null ? (int)result : 0;
            if (imported > 0)
                RefreshProject?.Invoke();
            if (error != null)
                m_messages.Add(error.Message);
            m_finishText = Translation.Txt(CLASS_NAME, "txtFinished", "Packages imported: {0} of {1}.", imported, Packages.Count)
                + (m_messages.Count > 0 ? Environment.NewLine + string.Join(Environment.NewLine, m_messages) : "");
            if (error != null || m_importer.Errors.Count > 0)
                SetErrorsMessage();
            else if (m_importer.Warnings.Count > 0)
                SetWarningMessage();
            else
                SetSuccessfulMessage();
        }
    }
}
