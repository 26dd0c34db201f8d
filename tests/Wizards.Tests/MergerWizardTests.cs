using System;
using System.Diagnostics;
using System.IO;
using TORLATIX.ValvaRia.APPS.Merger;
using Xunit;

namespace WizardsTests
{
    /// <summary>
    /// VX's merge wizard hands its source and target project to the merger program under the
    /// application root, which runs without its window and reports back on the message port.
    /// The merger program (a WPF application) does not run here: a script in its place writes
    /// down the command line it was started with.
    /// </summary>
    public class MergerWizardTests
    {
        private class MergeRun : MergerWizard
        {
            public object Merge() => RunJob();
        }

        [Fact]
        public void MergerIsStartedWithTheSourceAndTargetProjects()
        {
            string root = Path.Combine(Path.GetTempPath(), "vxmerge-" + Guid.NewGuid().ToString("N"), "TORLATIX");
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = root;
            string arguments = Path.Combine(root, "arguments.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(MergerWizard.MergerPath));
            File.WriteAllText(MergerWizard.MergerPath, "#!/bin/sh\necho \"$@\" > '" + arguments + "'\n");
            Process.Start("chmod", "+x '" + MergerWizard.MergerPath + "'").WaitForExit();

            using (var wizard = new MergeRun { DefaultProject = "/data/North_filtered.db3", DefaultOrigin = "North", TargetProject = "/data/Office.db3" })
                Assert.Equal("", wizard.Merge());

            Assert.StartsWith("--target /data/Office.db3 --source /data/North_filtered.db3 --gui 0 --mqport ", File.ReadAllText(arguments));
        }

        [Fact]
        public void MissingMergerProgramIsReported()
        {
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "vxmerge-" + Guid.NewGuid().ToString("N"), "TORLATIX");

            using (var wizard = new MergeRun { DefaultProject = "/data/a.db3", TargetProject = "/data/b.db3" })
                Assert.Throws<FileNotFoundException>(() => wizard.Merge());
        }
    }
}
