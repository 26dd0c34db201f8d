using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VX.Tests
{
    /// <summary>
    /// Media renaming from the ribbon on the run's project, in the second start of the Session chain: the
    /// renaming pattern the first start chose on the settings dialog's media renaming page ("Object key", SessionGroup)
    /// is read again, and the sections' media renamed from the ribbon: H1's photo is named by its section's key.
    /// </summary>
    public sealed class RenamingGroup : DriverGroup
    {
        public override IEnumerable<object> Steps()
        {
            // P1 opened as File, Open project opens a .db3 file (the Japan report's project J1 is open before)
            string p1 = Environment.GetEnvironmentVariable("VX_PROJECT");
            Post(() => Call(Main, "RunFunction_OpenDatabaseFile", p1));
            yield return Until("P1 open", () => Project != null && (string)Project.ThisProject.PRJ_Key == "P1", 30);
            string pictures = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(p1)), "Picture", "Sec");

            string saved = (string)Static("TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup.RenamingConfig, TORLATIX.ValvaRia.CommonBase", "FilePath");
            Note("renaming settings", File.Exists(saved) ? File.ReadAllText(saved).Replace(Environment.NewLine, " ") : "missing " + saved);

            // the sections' media renamed from the ribbon: its progress window ends with the count renamed
            Note("renaming before", string.Join("|", Directory.GetFiles(pictures).Select(Path.GetFileName)));
            // (the ribbon's tool where the licence leaves it enabled, else what the ribbon's dispatch calls for it)
            if (VxDriver.Items(Main.MainMenuStrip.Items).Any(i => i.Name == "MEDIA_RENAMING_SECTION" && i.Enabled))
                Click("MEDIA_RENAMING_SECTION");
            else
                Post(() => Call(Main, "ExecuteTool", ((dynamic)Get(Main, "tlbrManager")).Tools["MEDIA_RENAMING_SECTION"]));
            yield return ForDialog("ProgressBarDialog", 10);
            Form progress = Dialog;
            yield return Until("renaming completed", () => !progress.Visible || All(progress).Any(c => c.Text.Contains("completed")), 15);
            Shot("renaming");
            Note("renaming progress", string.Join(" ", All(progress).Select(c => c.Text)));
            Note("renaming after", string.Join("|", Directory.GetFiles(pictures).Select(Path.GetFileName)));
            // (the photos' records: the Programs group's sonar record is named by its folder)
            Note("renamed media", ObjectDialogsGroup.Rows("SELECT OMM_FileName FROM SECOBSMM WHERE OMM_Type = 'PI1'"));
            Post(() => progress.Close());
            yield return Until("renaming closed", () => !progress.Visible, 5);
        }
    }
}
