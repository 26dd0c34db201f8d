/*
 * Builds a contractor settings file by hand, holding a BackupRestore row and one FOLDER item whose
 * extension list names txt and log, and writes it as XML. It then runs ContractorSettingsCreator's
 * Backup and Restore on that file. The test checks that both calls count two files and that the
 * deleted folder comes back with those two files but without the tmp file. It also checks that
 * Restore writes a restore date into the settings file. The global ProtocolPath points at the temp
 * directory for the run and is set back afterwards.
 */
using System;
using System.Data;
using System.IO;
using TORLATIX.ValvaRia.APPS.ContractorSettings;
using TORLATIX.ValvaRia.Database;
using Xunit;

namespace ValvaRiaTests
{
    /// <summary>
    /// A contractor settings set (ContractorSettingsCreator) backed up and restored: a folder item with its extension
    /// list, as the contractor settings editor writes it.
    /// </summary>
    public class ContractorSettingsTests
    {
        [Fact]
        public void A_backed_up_folder_is_restored_after_it_was_deleted_with_the_files_of_its_extension_list()
        {
            string dir = Path.Combine(Path.GetTempPath(), "vxcontractor-" + Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(dir, "crew");
            // The folder holds one listed file at top level, one in a subfolder and one whose
            // extension is not listed.
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "A");
            File.WriteAllText(Path.Combine(folder, "sub", "b.log"), "B");
            File.WriteAllText(Path.Combine(folder, "c.tmp"), "C");
            // ProtocolPath is global, so its old value is restored in finally, where the whole
            // temp directory is deleted as well.
            string before = TORLATIXCommon.Application.Environment.ProtocolPath;
            try
            {
                TORLATIXCommon.Application.Environment.ProtocolPath = dir;
                // The same namespace is set here and on the dataset that reads the file back at
                // the end.
                var ds = new ContractorSettingsDS { Namespace = "TORLATIX.ValvaRia.ContractorSettings" };
                Guid set = Guid.NewGuid();
                // Values are given by column position; the set's Guid links the item row below
                // through IL_BackupRestore_FK.
                ds.Tables["BackupRestore"].Rows.Add(set, "Crew", "Night shift crew", DateTime.Now, null, null, "user", null, Path.Combine(dir, "backup"));
                DataRow item = ds.Tables["ItemList"].NewRow();
                item["IL_PK"] = Guid.NewGuid();
                item["IL_BackupRestore_FK"] = set;
                item["IL_Type"] = "FOLDER";
                item["IL_FilePath"] = folder;
                // As the assertions show, txt and log files are taken at any depth, including the
                // subfolder's b.log, and c.tmp is not.
                item["IL_Extensions"] = "+txt; +log;";
                item["IL_Exclude"] = false;
                ds.Tables["ItemList"].Rows.Add(item);
                string settings = Path.Combine(dir, "crew.xml");
                ds.WriteXml(settings);

                var creator = new ContractorSettingsCreator();
                // Both Backup and Restore return 2 here: a.txt and sub/b.log.
                Assert.Equal(2, creator.Backup(settings));
                // The whole folder is deleted, so Restore has to recreate the folder and its
                // subfolder, not only overwrite files.
                Directory.Delete(folder, true);
                Assert.Equal(2, creator.Restore(settings));

                Assert.Equal("A", File.ReadAllText(Path.Combine(folder, "a.txt")));
                Assert.Equal("B", File.ReadAllText(Path.Combine(folder, "sub", "b.log")));
                Assert.False(File.Exists(Path.Combine(folder, "c.tmp")));
                var read = new ContractorSettingsDS { Namespace = "TORLATIX.ValvaRia.ContractorSettings" };
                read.ReadXml(settings);
                // Restore records BAK_RestoreDate in the settings file, seen by reading the file
                // into a new dataset.
                Assert.False(read.Tables["BackupRestore"].Rows[0].IsNull("BAK_RestoreDate"));
            }
            finally
            {
                TORLATIXCommon.Application.Environment.ProtocolPath = before;
                Directory.Delete(dir, true);
            }
        }
    }
}
