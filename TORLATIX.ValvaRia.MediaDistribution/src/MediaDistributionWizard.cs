// Part of the missing TORLATIX.ValvaRia.MediaDistribution assembly, written from its callers (see Entities/ShowInfoFlags.cs);
// in the namespace its caller imports (113 MainForm.ModuleLaunchers.cs: TORLATIX.ValvaRia.APPS.MediaDistribution).
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.APPS.MediaDistribution
{
    /// <summary>
    /// The media distribution dialog ValvaRia VX opens from its ribbon, with the project, origin and templates the main
    /// window hands in. Start writes the light viewer package of the handed project into the target folder: the light
    /// viewer's data VX builds (its index under App_Data, the reports) and the project's media under
    /// Projects/&lt;project folder&gt;, where the light viewer looks for them.
    /// </summary>
    public class MediaDistributionWizard : Form
    {
        /// <summary>The folder VX's light viewer builder (113 LuceneDataCreator) writes the light viewer's data into.</summary>
        private static readonly string LightViewerPath = Path.Combine(Path.GetTempPath(), "TORLATIX", "LightViewer");

        private readonly Label m_lblProject = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 60 };
        private readonly TextBox m_tbTargetFolder = new TextBox { Dock = DockStyle.Top };
        private readonly CheckBox m_chbLightViewer = new CheckBox { Dock = DockStyle.Top, Text = "Light viewer package", Checked = true };
        private readonly Button m_cmdStart = new Button { Dock = DockStyle.Top, Text = "Start" };
        private readonly Label m_lblStatus = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };

        public MediaDistributionWizard()
        {
            Text = "Media Distribution";
            Width = 480;
            Height = 320;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            m_cmdStart.Click += (sender, e) => Distribute();
            Controls.Add(m_lblStatus);
            Controls.Add(m_cmdStart);
            Controls.Add(m_chbLightViewer);
            Controls.Add(m_tbTargetFolder);
            Controls.Add(new Label { Dock = DockStyle.Top, Text = "Target folder" });
            Controls.Add(m_lblProject);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Media size the main window summed up before opening the wizard.</summary>
        public long PreCalcMediaSize { get; set; }

        /// <summary>True when the project handed in is a filtered copy.</summary>
        public bool FilteredJob { get; set; }

        public string DefaultProject { get; set; }

        public string DefaultOrigin { get; set; }

        public Guid CurrentTemplateSEC { get; set; }

        public Guid CurrentTemplateLAT { get; set; }

        public Guid CurrentTemplateNOD { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_lblProject.Text = string.Format("{0} ({1}){2}{3} bytes of media", DefaultProject, DefaultOrigin,
                FilteredJob ? ", filtered, " : ", ", PreCalcMediaSize);
        }

        /// <summary>
        /// The light viewer package of the handed project (its database file) into the target folder; the status tells
        /// what was written or why nothing was.
        /// </summary>
        private void Distribute()
        {
            string target = m_tbTargetFolder.Text.Trim();
            if (target.Length == 0 || !m_chbLightViewer.Checked || !File.Exists(DefaultProject))
            {
                m_lblStatus.Text = "Please choose a target folder and the light viewer package.";
                return;
            }
            m_lblStatus.Text = "Preparing the light viewer data...";
            Refresh();
            var connection = new ConnectionInfo(DatabaseType.SQLite) { DataSource = Path.GetDirectoryName(DefaultProject), DatabaseName = Path.GetFileName(DefaultProject) };
            bool ok;
            using (var userDatabase = new UserDatabase(new DataConnector(new DataConnector(connection), "WCUSER", true), false))
                ok = new TORLATIX.ValvaRia.MediaDistribution.MediaDistribution(TORLATIXCommon.Application.Environment.SystemDatabase, ShowProgress)
                    .DistributeLightViewer(userDatabase);
            if (!ok)
            {
                m_lblStatus.Text = "The light viewer data could not be prepared.";
                return;
            }
            CoreLib.CopyDirectory(LightViewerPath, target, true, true);
            // the media documents name their files relative to the project's folder (the database folder's parent)
            DirectoryInfo project = Directory.GetParent(Path.GetDirectoryName(DefaultProject));
            foreach (string media in new[] { "Picture", "Video" })
                CoreLib.CopyDirectory(Path.Combine(project.FullName, media), Path.Combine(target, "Projects", project.Name, media), true, true);
            m_lblStatus.Text = "The light viewer package was written to " + target + ".";
            // the run kept the message loop waiting: the wizard's fields show their state now
            foreach (Control control in Controls)
                control.Refresh();
        }

        private void ShowProgress(object sender, string text, Color foreColor, FontStyle fontStyle, int flags)
        {
            m_lblStatus.Text = text;
            m_lblStatus.Refresh();
        }
    }
}
