/*
 * Links this application to a separate ValvaRiaVX process and to MetaDB messages. StartValvaRiaVX
 * launches the executable and keeps its Process in a static field, which StopValvaRiaVX later
 * releases. MsgFromMetaDB parses XML into a MetaDBCommand and turns known commands into
 * application messages. A request file under the data root holds project keys waiting for a MetaDB
 * update. CreateMetaDBUpdateRequest appends to that file, ShouldUpdateMetaDB reads and deletes it,
 * and a METADB_UPDATED command also deletes it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business.Maintenance;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class MetaDBInteraction
    {
        #region Constants

        /// <summary>
        /// Shared by StartValvaRiaVX and StopValvaRiaVX; it stays null when a start was skipped.
        /// </summary>
        private static Process m_valvaRiaVX;
        #endregion

        #region Methods

        private const string MetaDBUpdateRequestFileName = "3acc2acd3eb544d68226d8c4fdfb5b7b";
        /// <summary>
        /// Both the writer and the reader of the request file resolve it through this path, so they
        /// always use the same file.
        /// </summary>
        private static string MetaDBUpdateRequestFilePath => Path.Combine(TORLATIXCommon.Application.Environment.DataRoot, MetaDBUpdateRequestFileName);

        /// <summary>
        /// Does nothing when a process named "ValvaRiaVX" is already running or when the file at
        /// exePath does not exist.
        /// </summary>
        public static void StartValvaRiaVX(string exePath)
        {
            if (!IsRunning())
            {
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = exePath;
                startInfo.WorkingDirectory = Path.GetDirectoryName(exePath);

                if (File.Exists(startInfo.FileName))
                {
                    m_valvaRiaVX = Process.Start(startInfo);
                }
            }
        }

        /// <summary>
        /// Process.Close and Dispose release this program's handle on the process; they do not end
        /// the external program.
        /// </summary>
        public static void StopValvaRiaVX()
        {
            if (m_valvaRiaVX != null)
            {
                m_valvaRiaVX.Close();
                m_valvaRiaVX.Dispose();
            }
            m_valvaRiaVX = null;
        }

        /// <summary>
        /// Compares names case-insensitively and matches any running ValvaRiaVX, including one this
        /// class did not start.
        /// </summary>
        private static bool IsRunning()
        {
            Process.GetProcesses();
            return Process.GetProcesses().Any(r => r.ProcessName.Equals("ValvaRiaVX", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Handles a command message received from the MetaDB.
        /// </summary>
        public static void MsgFromMetaDB(string projectPK, string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                var command = (MetaDBCommand)CoreLib.XmlToObject(typeof(MetaDBCommand), xml);

                if (command != null)
                {
                    // Upper-casing makes "open" and "Open" match; any other command is ignored.
                    switch (command.Command.ToUpper())
                    {
                        case "OPEN":
                            Messaging.SpreadMessage(null, Messages.VX_DbFileOpenRequest, command);
                            break;
                        case "METADB_UPDATED":
                            Messaging.SpreadMessage(null, Messages.VX_DbFileMetaDBUpdated, command);
                            // The update has arrived, so pending requests are discarded.
                            RemoveMetaDBUpdateRequest();
                            break;
                        default:
                            // Do nothing
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one key per line, so repeated calls can write duplicates; the reader collapses
        /// them. Any exception is swallowed and reported as false.
        /// </summary>
        public static bool CreateMetaDBUpdateRequest(Guid projectPK)
        {
            try
            {
                File.AppendAllText(MetaDBUpdateRequestFilePath, $"{projectPK}{Environment.NewLine}");

                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// When no file exists, returns false and leaves projectPks null. Otherwise every line that
        /// parses as a Guid is collected into a set. For example, lines "A", "A", "x", "B" with A
        /// and B valid give a two-element array and true. A file with no valid lines gives an empty
        /// array and false.
        /// </summary>
        public static bool ShouldUpdateMetaDB(out Guid [] projectPks)
        {
            projectPks = null;

            if (File.Exists(MetaDBUpdateRequestFilePath))
            {
                var projectGuidList = new System.Collections.Generic.HashSet<Guid>();
                // The file is deleted on close even when it held no valid key, so a bad file does
                // not come back on every call.
                using (var stream = new FileStream(MetaDBUpdateRequestFilePath, FileMode.Open, FileAccess.Read, FileShare.None, 4096, FileOptions.DeleteOnClose))
                using (var reader = new StreamReader(stream))
                {
                    string row;
                    while ((row = reader.ReadLine()) != null)
                    {
                        if (Guid.TryParse(row, out var projectPk))
                        {
                            projectGuidList.Add(projectPk);
                        }
                    }
                }

                projectPks = projectGuidList.ToArray();

                return projectPks.Length > 0;
            }

            return false;
        }

        /// <summary>
        /// Returns whether a file existed to delete; MsgFromMetaDB ignores the result.
        /// </summary>
        private static bool RemoveMetaDBUpdateRequest()
        {
            if (File.Exists(MetaDBUpdateRequestFilePath))
            {
                File.Delete(MetaDBUpdateRequestFilePath);

                return true;
            }

            return false;
        }

        #region helper classes

        /// <summary>
        /// Holds the fields of an incoming MetaDB command as public read-write properties with a
        /// parameterless constructor, so XmlToObject can fill it. This class reads only Command;
        /// the whole object is forwarded with the spread message.
        /// </summary>
        public class MetaDBCommand
        {
            #region Fields

            private string m_command;

            private Guid? m_projectDirPK;

            private Guid? m_projectPK;

            private string m_databaseKey;

            private string m_databaseType;

            private int m_authentication;

            private string m_serverOrPath;

            private string m_service;

            private string m_database;

            private string m_databaseOption;

            private string m_userName;

            private string m_password;

            private bool m_encrypted;

            private Guid? m_tableDirPK;

            private Guid? m_objectPK;

            private string m_objectKey;

            #endregion

            #region Properties

            public string Command { get => m_command; set => m_command = value; }

            public Guid? ProjectDirPK { get => m_projectDirPK; set => m_projectDirPK = value; }

            public Guid? ProjectPK { get => m_projectPK; set => m_projectPK = value; }

            public string DatabaseKey { get => m_databaseKey; set => m_databaseKey = value; }

            public string DatabaseType { get => m_databaseType; set => m_databaseType = value; }

            public int Authentication { get => m_authentication; set => m_authentication = value; }

            public string ServerOrPath { get => m_serverOrPath; set => m_serverOrPath = value; }

            public string Service { get => m_service; set => m_service = value; }

            public string Database { get => m_database; set => m_database = value; }

            public string DatabaseOption { get => m_databaseOption; set => m_databaseOption = value; }

            public string UserName { get => m_userName; set => m_userName = value; }

            public string Password { get => m_password; set => m_password = value; }

            public bool Encrypted { get => m_encrypted; set => m_encrypted = value; }

            public Guid? TableDirPK { get => m_tableDirPK; set => m_tableDirPK = value; }

            public Guid? ObjectPK { get => m_objectPK; set => m_objectPK = value; }

            public string ObjectKey { get => m_objectKey; set => m_objectKey = value; }

            #endregion

            #region Constructors

            public MetaDBCommand()
            {
            }

            #endregion
        }

        #endregion

        #endregion
    }
}
