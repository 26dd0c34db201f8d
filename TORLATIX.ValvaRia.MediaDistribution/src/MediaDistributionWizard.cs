// Part of the missing TORLATIX.ValvaRia.MediaDistribution assembly, written from its callers (see Entities/ShowInfoFlags.cs);
// in the namespace its caller imports (113 MainForm.3.cs: TORLATIX.ValvaRia.APPS.MediaDistribution).
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.APPS.MediaDistribution
{
    /// <summary>
    /// The media distribution dialog ValvaRia VX opens from its ribbon, with the project, origin and templates the main
    /// window hands in. It shows them and closes with OK or Cancel.
    /// </summary>
    public class MediaDistributionWizard : Form
    {
        private readonly Label m_lblProject = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 60 };

        public MediaDistributionWizard()
        {
            Text = "Media Distribution";
            Width = 480;
            Height = 200;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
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
    }
}
