/*
 * Uploads items from a source folder to a network destination folder with ValvaRiaTransfer and
 * checks the result on disk. Each test builds settings in UploadNetwork mode and a list of
 * TransferItems, then calls StartTransfer. It checks the return value, the copied files, and the
 * <Name>_<Type>.end marker written in the destination root. A missing source folder must make
 * StartTransfer return false and leave the destination empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TORLATIX.ValvaRia.Transfer;
using Xunit;

namespace TransferTests
{
    /// <summary>
    /// A project upload to a network folder, as VX's project upload wizard and the transfer window
    /// start it: the project folder is one "PRJ" item copied whole, with the item's .end marker
    /// beside it and no .start marker left.
    /// </summary>
    public class NetworkTransferTests
    {
        /// <summary>
        /// A static constructor runs once before the first test of the class, so all tests share
        /// this root path.
        /// </summary>
        static NetworkTransferTests()
        {
            // The program's install layout (...\TORLATIX\<program folder>); the texts are looked up from there.
            TORLATIX.Core.VXRootPathsProvider.ApplicationRootPath = Path.Combine(Path.GetTempPath(), "ValvaRiaTests_Install", "TORLATIX");
        }

        private static string NewFolder(string name)
        {
            // Each call makes its own random parent folder with the named folder inside, so tests
            // never share folders; the parents are not deleted afterwards.
            string folder = Path.Combine(Path.GetTempPath(), "vxtransfer-" + Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void ProjectFolderIsCopiedWithItsEndMarker()
        {
            string projects = NewFolder("Projects");
            string project = Path.Combine(projects, "North");
            Directory.CreateDirectory(Path.Combine(project, "DB"));
            Directory.CreateDirectory(Path.Combine(project, "Video", "Sec"));
            File.WriteAllBytes(Path.Combine(project, "DB", "Project.db3"), new byte[] { 1, 2, 3, 4 });
            File.WriteAllText(Path.Combine(project, "Video", "Sec", "S1_1.mp4"), "clip");
            string target = NewFolder("Office");
            var settings = new ValvaRiaTransferSettings
            {
                TransferMode = ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork,
                NetworkSourceDir = projects,
                NetworkDestDir = target,
                LogDir = NewFolder("Log")
            };
            // The PRJ item gives the project folder both as Path and by Name; its whole tree is
            // expected under the destination as <Name>.
            var items = new List<TransferItem> { new TransferItem { Selected = true, Type = "PRJ", Name = "North", Path = project, PlanAttached = "" } };
            int progress = 0, total = 0;
            var transfer = new ValvaRiaTransfer(settings, items);
            // current is summed over all events while total keeps the last value seen; the final
            // assertion requires the reported steps to add up to that total.
            transfer.ProgressBarEvent += (current, all, message) => { progress += current; total = all; };

            Assert.True(transfer.StartTransfer());

            Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(Path.Combine(target, "North", "DB", "Project.db3")));
            Assert.Equal("clip", File.ReadAllText(Path.Combine(target, "North", "Video", "Sec", "S1_1.mp4")));
            // The marker is named <Name>_<Type>.end and lies in the destination root, not inside
            // the copied folder.
            Assert.True(File.Exists(Path.Combine(target, "North_PRJ.end")));
            Assert.False(File.Exists(Path.Combine(target, "North_PRJ.start")));
            Assert.Equal(total, progress);
        }

        [Fact]
        public void FileWithAShortNameIsCopiedWithItsEndMarker()
        {
            string projects = NewFolder("Projects");
            File.WriteAllText(Path.Combine(projects, "a.b"), "note");
            string target = NewFolder("Office");
            var settings = new ValvaRiaTransferSettings
            {
                TransferMode = ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork,
                NetworkSourceDir = projects,
                NetworkDestDir = target,
                LogDir = NewFolder("Log")
            };
            // For a FILE item, Path is the folder that holds the file and Name is the file name.
            var items = new List<TransferItem> { new TransferItem { Selected = true, Type = "FILE", Name = "a.b", Path = projects, PlanAttached = "" } };

            Assert.True(new ValvaRiaTransfer(settings, items).StartTransfer());

            Assert.Equal("note", File.ReadAllText(Path.Combine(target, "a.b")));
            Assert.True(File.Exists(Path.Combine(target, "a.b_FILE.end")));
        }

        [Fact]
        public void MissingSourceFolderStopsTheTransfer()
        {
            string target = NewFolder("Office");
            var settings = new ValvaRiaTransferSettings
            {
                TransferMode = ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork,
                NetworkSourceDir = Path.Combine(target, "..", "NoSuchFolder"),
                NetworkDestDir = target,
                LogDir = NewFolder("Log")
            };
            // Combining target with ".." and NoSuchFolder points at a sibling of Office inside its
            // fresh random parent, which cannot exist yet.
            var items = new List<TransferItem> { new TransferItem { Selected = true, Type = "DIR", Name = "A", Path = settings.NetworkSourceDir, PlanAttached = "" } };

            Assert.False(new ValvaRiaTransfer(settings, items).StartTransfer());
            // Nothing, not even a marker, may reach the destination when the source is missing.
            Assert.Empty(Directory.GetFileSystemEntries(target));
        }
    }
}
