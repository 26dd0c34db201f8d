/*
 * Backs up and restores the files listed in an XML settings file, mirroring each source path under
 * a backup root and writing a log for each run into the protocol path. Backup and Restore share
 * one flow. Each reads the settings into a ContractorSettingsDS and takes the first BackupRestore
 * row for the target root. It then walks every ItemList row not marked excluded, turns it into
 * concrete file paths by its type and copies each file, then stamps a date into that row and
 * writes the settings file back. CreateBackupFolder maps a source path to its mirrored location
 * and is used in both directions, so a restore looks exactly where a backup wrote;
 * CreateExtensionsList and CreateSectionsList parse ';'-separated +/- filters, and the static size
 * helpers apply the same extension rule for callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.APPS.ContractorSettings
{
    public class ContractorSettingsCreator
    {
        // ===== CONSTANTS ===

        public const string EDITOR_VERSION = "1.0.0.0";

        // ===== CTOR ===

        public ContractorSettingsCreator()
        {

        }

        // ===== METHODS ===

        public int Backup(String settingsFile)
        {
            // Returns the number of files copied; a missing settings file or an empty
            // BackupRestore table gives 0 and leaves the settings file untouched, while a failed
            // copy is logged and not counted.
            int backups = 0;
            String backupRoot;

            using (ProcessLogger logger = new ProcessLogger())
            {
                // The log is named after the settings file, so settings "site.xml" log to
                // "site_backup.log" in the protocol folder.
                logger.OpenWriter(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, Path.GetFileNameWithoutExtension(settingsFile) + "_backup.log"), true);
                logger.WriteContentInfo();
                logger.WriteProgramInfo(null);

                if (File.Exists(settingsFile))
                {
                    ContractorSettingsDS ds = new ContractorSettingsDS();
                    // Set before ReadXml and kept for the WriteXml at the end, so the rewritten
                    // file carries the same namespace.
                    ds.Namespace = "TORLATIX.ValvaRia.ContractorSettings";
                    ds.ReadXml(settingsFile, XmlReadMode.Auto);

                    DataRow[] rows = ds.Tables["BackupRestore"].Select();
                    if (rows != null && rows.Length > 0)
                    {
                        // Only the first BackupRestore row is used; it supplies the target root
                        // and receives the backup date. A DBNull field passes the null check but
                        // converts to an empty string.
                        backupRoot = rows[0]["BAK_Target"] != null ? rows[0]["BAK_Target"].ToString() : "";

                        logger.WriteLine("Backup information");
                        logger.WriteTextLine("Settings file      = " + settingsFile);
                        logger.WriteTextLine("Created            = " + (rows[0]["BAK_Date"] != null ? rows[0]["BAK_Date"].ToString() : ""));
                        logger.WriteTextLine("Description        = " + (rows[0]["BAK_Description"] != null ? rows[0]["BAK_Description"].ToString() : ""));
                        logger.WriteTextLine("Last backup        = " + (rows[0]["BAK_BackupDate"] != null ? rows[0]["BAK_BackupDate"].ToString() : ""));
                        logger.WriteTextLine("Target root        = " + backupRoot);
                        logger.WriteTextLine("User               = " + (rows[0]["BAK_User"] != null ? rows[0]["BAK_User"].ToString() : ""));
                        logger.WriteNewLine();

                        DataRow[] list = ds.Tables["ItemList"].Select();
                        if (list != null && list.Length > 0)
                        {
                            logger.WriteTextLine("Start...");
                            logger.WriteNewLine();

                            // Only rows whose IL_Exclude flag is false are processed.
                            foreach (DataRow item in list.Where(r => r.Field<bool>("IL_Exclude") == false))
                            {
                                String type = item["IL_Type"] != null ? item["IL_Type"].ToString() : "";
                                String filePath = item["IL_FilePath"] != null ? item["IL_FilePath"].ToString() : "";
                                String extensions = item["IL_Extensions"] != null ? item["IL_Extensions"].ToString() : "";

                                List<String> backupFiles = new List<String>();

                                // The type is matched case-insensitively; any other type adds no
                                // files, so that row is skipped without a log line.
                                switch (type.ToUpperInvariant())
                                {
                                    // A folder is scanned recursively; a missing or empty folder
                                    // yields no files.
                                    case "FOLDER":
                                        // backup folder
                                        String[] files = Directory.Exists(filePath) ? Directory.GetFiles(filePath, "*.*", SearchOption.AllDirectories) : null;
                                        if (files != null && files.Length > 0)
                                        {
                                            List<String> includes = new List<String>();
                                            List<String> excludes = new List<String>();

                                            CreateExtensionsList(extensions, includes, excludes);

                                            foreach (String file in files)
                                            {
                                                String ex = Path.GetExtension(file);
                                                // Excludes take priority; with no includes every
                                                // other extension passes, otherwise only listed ones
                                                // do. With filter "+txt;-log", a.txt is copied while
                                                // b.log and c.doc are skipped.
                                                if (!excludes.Contains(ex.ToUpperInvariant()))
                                                {
                                                    if ((includes.Count > 0 && includes.Contains(ex.ToUpperInvariant())) || includes.Count <= 0)
                                                    {
                                                        // use file
                                                        backupFiles.Add(file);
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case "FILE":
                                        // backup file
                                        backupFiles.Add(filePath);
                                        break;
                                    // OTHER items are copied as whole files here; only Restore
                                    // treats them differently by merging config sections.
                                    case "OTHER":
                                        // special content define by file
                                        backupFiles.Add(filePath);
                                        break;
                                    default:
                                        break;
                                }

                                foreach (String file in backupFiles)
                                {
                                    try
                                    {
                                        String backupFile;
                                        // The destination is the mirrored path, so root D:\Bak and
                                        // file C:\Data\a.txt give D:\Bak\Drive-C\Data\a.txt.
                                        CoreLib.CopyFile(file, backupFile = CreateBackupFolder(backupRoot, file));
                                        logger.WriteTextLine(file + " -> " + backupFile);
                                        backups++;
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed copy is logged and flushed at once, and the
                                        // loop moves on to the next file.
                                        logger.WriteTextLine(ex.Message);
                                        logger.Flush();
                                    }
                                }
                            }

                            logger.WriteNewLine();
                            logger.WriteTextLine("End...");
                        }

                        // The backup date is stamped even when ItemList is empty or every copy
                        // failed.
                        rows[0].BeginEdit();
                        rows[0]["BAK_BackupDate"] = DateTime.Now;
                        rows[0].EndEdit();

                        ds.Tables["BackupRestore"].AcceptChanges();
                        // The updated dataset overwrites the settings file it was read from.
                        ds.WriteXml(settingsFile);
                    }
                }
            }

            return backups;
        }

        /// <summary>
        /// Reverses Backup by reading from the mirrored paths under BAK_Target and copying back to
        /// the listed paths. Returns the files copied plus one for each OTHER item merged, whether
        /// or not its merge wrote anything.
        /// </summary>
        public int Restore(String settingsFile)
        {
            int replacements = 0;
            String backupRoot;

            using (ProcessLogger logger = new ProcessLogger())
            {
                // Restore writes its own "_restore.log", named the same way as the backup log.
                logger.OpenWriter(Path.Combine(TORLATIXCommon.Application.Environment.ProtocolPath, Path.GetFileNameWithoutExtension(settingsFile) + "_restore.log"), true);
                logger.WriteContentInfo();
                logger.WriteProgramInfo(null);

                if (File.Exists(settingsFile))
                {
                    ContractorSettingsDS ds = new ContractorSettingsDS();
                    ds.Namespace = "TORLATIX.ValvaRia.ContractorSettings";
                    ds.ReadXml(settingsFile, XmlReadMode.Auto);

                    DataRow[] rows = ds.Tables["BackupRestore"].Select();
                    if (rows != null && rows.Length > 0)
                    {
                        backupRoot = rows[0]["BAK_Target"] != null ? rows[0]["BAK_Target"].ToString() : "";
                        // Tracks the backup-side path of the current copy for the log lines.
                        String backupFile = null;

                        logger.WriteLine("Restore information");
                        logger.WriteTextLine("Settings file      = " + settingsFile);
                        logger.WriteTextLine("Created            = " + (rows[0]["BAK_Date"] != null ? rows[0]["BAK_Date"].ToString() : ""));
                        logger.WriteTextLine("Description        = " + (rows[0]["BAK_Description"] != null ? rows[0]["BAK_Description"].ToString() : ""));
                        logger.WriteTextLine("Last backup        = " + (rows[0]["BAK_RestoreDate"] != null ? rows[0]["BAK_RestoreDate"].ToString() : ""));
                        logger.WriteTextLine("Source root        = " + backupRoot);
                        logger.WriteTextLine("User               = " + (rows[0]["BAK_User"] != null ? rows[0]["BAK_User"].ToString() : ""));
                        logger.WriteNewLine();

                        DataRow[] list = ds.Tables["ItemList"].Select();
                        if (list != null && list.Length > 0)
                        {
                            logger.WriteTextLine("Start...");
                            logger.WriteNewLine();

                            foreach (DataRow item in list.Where(r => r.Field<bool>("IL_Exclude") == false))
                            {
                                String type = item["IL_Type"] != null ? item["IL_Type"].ToString() : "";
                                String filePath = item["IL_FilePath"] != null ? item["IL_FilePath"].ToString() : "";
                                String extensions = item["IL_Extensions"] != null ? item["IL_Extensions"].ToString() : "";
                                String sections = item["IL_XMLSections"] != null ? item["IL_XMLSections"].ToString() : "";

                                List<String> backupFiles = new List<String>();

                                switch (type.ToUpperInvariant())
                                {
                                    case "FOLDER":
                                        // backup folder
                                        String backupFolder = CreateBackupFolder(backupRoot, filePath);
                                        // For folders the mirrored backup folder is scanned, not
                                        // the original, so files that exist only in the backup are
                                        // restored too.
                                        String[] files = Directory.Exists(backupFolder) ? Directory.GetFiles(backupFolder, "*.*", SearchOption.AllDirectories) : null;
                                        if (files != null && files.Length > 0)
                                        {
                                            List<String> includes = new List<String>();
                                            List<String> excludes = new List<String>();

                                            CreateExtensionsList(extensions, includes, excludes);

                                            foreach (String file in files)
                                            {
                                                String ex = Path.GetExtension(file);
                                                if (!excludes.Contains(ex.ToUpperInvariant()))
                                                {
                                                    // Each backup file is mapped back to its original
                                                    // path by removing the backup folder prefix:
                                                    // filePath C:\Data, backup folder
                                                    // D:\Bak\Drive-C\Data and file
                                                    // D:\Bak\Drive-C\Data\sub\x.cfg give
                                                    // C:\Data\sub\x.cfg.
                                                    if ((includes.Count > 0 && includes.Contains(ex.ToUpperInvariant())) || includes.Count <= 0)
                                                    {
                                                        // use file
                                                        backupFiles.Add(Path.Combine(filePath, file.Substring(backupFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
                                                    }
                                                }
                                            }
                                        }
                                        break;
                                    case "FILE":
                                        // backup file
                                        backupFiles.Add(filePath);
                                        break;
                                    // OTHER items are not copied; their backed-up file is merged
                                    // section by section into the running configuration, and each
                                    // such item counts as one replacement.
                                    case "OTHER":
                                        // special content define by file
                                        MergeConfig(backupFile = CreateBackupFolder(backupRoot, filePath), sections, logger);
                                        replacements++;
                                        break;
                                    default:
                                        break;
                                }

                                foreach (String file in backupFiles)
                                {
                                    try
                                    {
                                        // Copies from the mirrored backup path over the original;
                                        // CreateBackupFolder is applied again to the original path
                                        // so folder and file items resolve the same way.
                                        CoreLib.CopyFile(backupFile = CreateBackupFolder(backupRoot, file), file);
                                        logger.WriteTextLine("Copy: " + backupFile + " -> " + file);
                                        replacements++;
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.WriteTextLine("$$$ERROR$$$: Cannot copy file [" + backupFile + "] -> " + ex.Message);
                                        logger.Flush();
                                    }
                                }

                                logger.WriteNewLine();
                            }

                            logger.WriteNewLine();
                            logger.WriteTextLine("End...");
                        }

                        rows[0].BeginEdit();
                        // As in Backup, the restore date is written back even if nothing was
                        // restored.
                        rows[0]["BAK_RestoreDate"] = DateTime.Now;
                        rows[0].EndEdit();

                        ds.Tables["BackupRestore"].AcceptChanges();
                        ds.WriteXml(settingsFile);
                    }
                }
            }

            return replacements;
        }

        /// <summary>
        /// Merges the '+' sections listed in IL_XMLSections from a backed-up configuration file
        /// into the application configuration, then saves it. Nothing happens when no application
        /// configuration is loaded.
        /// </summary>
        private void MergeConfig(String sourceFile, String sections, ProcessLogger logger)
        {
            if (TORLATIXCommon.Application.Configuration != null)
            {
                List<String> includes = new List<String>();
                List<String> excludes = new List<String>();

                CreateSectionsList(sections, includes, excludes);

                excludes.Add("[ContractorSettings]");

                using (BaseConfig config = new BaseConfig(null, Path.GetFileName(sourceFile), Path.GetDirectoryName(sourceFile)))
                {
                    String key = null;
                    String val = null;
                    int control = 0;

                    foreach (String section in includes)
                    {
                        logger.WriteTextLine(sourceFile + " << {" + section + "}");
                        // The backup file is opened by name and folder, and each entry returned
                        // for the section is logged before it is split, so a failure can be
                        // matched to its entry.
                        foreach (Object item in (Object[])config.Get(section, "*", null, false, false, true, true))
                        {
                            try
                            {
                                logger.WriteTextLine("Merge: " + sourceFile + " -> " + item);

                                // The entry text is split at '=' into key and remainder, and the
                                // remainder at ',' into the value and a numeric control flag, with
                                // 0 passed as the ToInt default.
                                key = CoreLib.PartOf(1, item != null ? item.ToString() : "", "=", false);
                                val = CoreLib.PartOf(2, item != null ? item.ToString() : "", "=", true);
                                control = CoreLib.ToInt(CoreLib.PartOf(2, val ?? "", ",", true), 0);
                                // SaveOnClose is always OR-ed into the entry's own control flags
                                // when the value is set.
                                val = CoreLib.PartOf(1, val ?? "", ",", false);

                                ((BaseConfig)TORLATIXCommon.Application.Configuration).Set(section, key, (ConfigControl)(control | (int)ConfigControl.SaveOnClose), val);
                            }
                            catch (Exception ex)
                            {
                                // One bad entry is logged and skipped; the rest of the section
                                // still merges.
                                logger.WriteTextLine("$$$ERROR$$$: Cannot write config [" + item + "] -> " + ex.Message);
                                logger.Flush();
                            }
                        }
                        logger.WriteNewLine();
                    }
                }

                ((BaseConfig)TORLATIXCommon.Application.Configuration).Save();
            }
        }

        /// <summary>
        /// Maps a source path to its place under backupRoot. A path starting with a backslash drops
        /// its first two characters, so \\server\share\a.txt becomes root\server\share\a.txt; any
        /// other path loses its colons and gets a "Drive-" prefix, so C:\Data\a.txt becomes
        /// root\Drive-C\Data\a.txt. Only the path string is built; nothing is created on disk.
        /// </summary>
        public static String CreateBackupFolder(String backupRoot, String backupFilePath)
        {
            String backupFile = null;

            if (backupFilePath.StartsWith(@"\"))
            {
                // network folder
                backupFile = Path.Combine(backupRoot, backupFilePath.Substring(2));
            }
            else
            {
                // local drive
                backupFile = Path.Combine(backupRoot, "Drive-" + backupFilePath.Replace(":", ""));
            }

            return backupFile;
        }

        /// <summary>
        /// Splits a ';'-separated filter into upper-case, dot-prefixed extensions appended to the
        /// given lists. An entry starting with '+' is an include; any other entry has its first
        /// character removed and becomes an exclude, so "+txt; -log" gives include .TXT and exclude
        /// .LOG. Empty entries are dropped, and a null or empty filter adds nothing.
        /// </summary>
        public static void CreateExtensionsList(String extensions, List<String> includes, List<String> excludes)
        {
            if (!String.IsNullOrEmpty(extensions))
            {
                foreach (String item in extensions.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    if (item.Trim().StartsWith("+"))
                    {
                        includes.Add("." + item.Substring(1).ToUpperInvariant());
                    }
                    else
                    {
                        excludes.Add("." + item.Substring(1).ToUpperInvariant());
                    }
                }
            }
        }

        /// <summary>
        /// Same parsing as CreateExtensionsList but for section names, kept as written without a
        /// dot or case change, so "+General;-Paths" gives include General and exclude Paths.
        /// </summary>
        public static void CreateSectionsList(String sections, List<String> includes, List<String> excludes)
        {
            if (!String.IsNullOrEmpty(sections))
            {
                foreach (String item in sections.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    if (item.Trim().StartsWith("+"))
                    {
                        includes.Add(item.Substring(1));
                    }
                    else
                    {
                        excludes.Add(item.Substring(1));
                    }
                }
            }
        }

        /// <summary>
        /// Totals the size and count of the files under path, recursively, passing the same
        /// extension rule used by Backup; both outputs are 0 if the folder doesn't exist. The lists
        /// are expected in the upper-case, dot-prefixed form CreateExtensionsList builds.
        /// </summary>
        public static void FolderSizeAndCount(String path, List<String> includes, List<String> excludes, out long size, out long count)
        {
            size = count = 0;
            if (Directory.Exists(path))
            {
                String[] files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                foreach (String file in files)
                {
                    FileInfo info = new FileInfo(file);
                    if (!excludes.Contains(info.Extension.ToUpperInvariant()))
                    {
                        if ((includes.Count > 0 && includes.Contains(info.Extension.ToUpperInvariant())) || includes.Count <= 0)
                        {
                            size += info.Length;
                            count++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The count is fixed at 1 for a single file item; the size comes from CoreLib.FileSize.
        /// </summary>
        public static void FileSizeAndCount(String path, out long size, out long count)
        {
            size = CoreLib.FileSize(path);
            count = 1;
        }
    }
}
