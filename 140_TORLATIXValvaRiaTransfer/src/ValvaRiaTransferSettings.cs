/*
 * Holds the settings for one file transfer job, optionally filled from an XML definition, and also
 * owns a Chilkat Ftp2 client used to browse a remote server. The XML constructor sets defaults
 * first, then reads GeneralSettings, FTPSettings, NetworkSettings and TransferItem elements into
 * the fields. CheckFTPConnection creates and connects the shared m_ftp client, and the
 * directory-change, disconnect, listing and size methods all need that client to exist.
 * GetFTPDirectoryListing descends into each subfolder to classify it and uses GetFTPDirectorySize
 * to total its size. Both methods return to the directory they started in, so the listing indexes
 * stay valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography;
using TORLATIX.Data;
using System.Security;
using Chilkat;
using System.Xml;
using TORLATIX.ValvaRia.Transfer;

namespace TORLATIX.ValvaRia.Transfer
{
    /// <summary>
    /// One instance holds both the job settings and the live FTP session in m_ftp, so the FTP
    /// methods called on one instance share the same connection and the same current remote
    /// directory.
    /// </summary>
    public class ValvaRiaTransferSettings 
    {

        /// <summary>
        /// The explicit numbers let the XML Mode element hold either a name or a digit: Enum.Parse
        /// turns "3" into UploadNetwork, and a digit outside 1 to 4 parses without error into an
        /// undefined value.
        /// </summary>
        public enum TransferModeEnum : int { UploadFtp = 1, DownloadFtp = 2, UploadNetwork = 3, DownloadNetwork = 4 }

        /// <summary>
        /// Leaves every setting at its default; assigning XmlDefinition later does not trigger
        /// parsing, because only the other constructor calls ReadXMLDefinition.
        /// </summary>
        public ValvaRiaTransferSettings()
        {
            InitializeSettings();
        }

        public ValvaRiaTransferSettings(string xmlDefinition)
        {
            // Defaults must be set before parsing so that any element missing from the XML, or
            // left unread after a parse error, still has a defined value.
            InitializeSettings();
            // The definition may be XML text or a path to an .xml file; ReadXMLDefinition decides
            // which.
            m_xmlDefinition = xmlDefinition;
            ReadXMLDefinition();
            
        }

        /// <summary>
        /// Text settings start as empty strings rather than null, the mode starts as UploadFtp and
        /// the item list starts empty; these values survive for anything the XML does not supply.
        /// </summary>
        private void InitializeSettings() 
        {
            m_vehicle = "";
            m_city = "";
            m_logDir = "";
            m_shutDownPC = false;
            m_transferMode = TransferModeEnum.UploadFtp;
            m_ftpHostname = "";
            m_ftpUsername = "";
            m_ftpPassword = "";
            m_ftpRemoteDir = "";
            m_ftpUploadSourceDir = "";
            m_ftpDownloadDestDir = "";
            m_networkSourceDir = "";
            m_networkDestDir = "";
            m_listOfTransferItems = new List<TransferItem>();
        }


        private string m_vehicle;
        public string Vehicle
        {
            get { return m_vehicle; }
            set { m_vehicle = value; }
        }

        private string m_city;
        public string City
        {
            get { return m_city; }
            set { m_city = value; }
        }

        private string m_logDir;
        public string LogDir
        {
            get { return m_logDir; }
            set { m_logDir = value; }
        }

        private bool m_shutDownPC;
        public bool ShutDownPC
        {
            get { return m_shutDownPC; }
            set { m_shutDownPC = value; }
        }

        /// <summary>
        /// InitializeSettings does not reset this field, so it is null unless the XML contains an
        /// EmailRecipients element.
        /// </summary>
        private string m_emailRecipients;
        public string EmailRecipients
        {
            get { return m_emailRecipients; }
            set { m_emailRecipients = value; }
        }

        public Guid? CompanyId { get; set; }
        public string OperatorId { get; set; }

        /// <summary>
        /// Optional callback to filter/modify the plan name.
        /// Takes the original plan name and returns a (possibly modified) name.
        /// </summary>
        public Func<string, string> FilterPlan { get; set; }

        /// <summary>
        /// Optional callback to check if the transfer should be cancelled.
        /// Returns true if cancellation was requested.
        /// </summary>
        public Func<bool> CheckCancelFlag { get; set; }

        /// <summary>
        /// Optional callback for an uploaded file.
        /// Parameters: fullRemotePath (absolute), fileSize (bytes).
        /// </summary>
        public Action<string, long> FileUploaded { get; set; }

        private TransferModeEnum m_transferMode;
        public TransferModeEnum TransferMode
        {
            get { return m_transferMode; }
            set { m_transferMode = value; }
        }

        private string m_ftpHostname;
        public string FtpHostname
        {
            get { return m_ftpHostname; }
            set { m_ftpHostname = value; }
        }
        private string m_ftpUsername;
        public string FtpUsername
        {
            get { return m_ftpUsername; }
            set { m_ftpUsername = value; }
        }
        private string m_ftpPassword;
        public string FtpPassword
        {
            get { return m_ftpPassword; }
            set { m_ftpPassword = value; }
        }
        private string m_ftpRemoteDir;
        public string FtpRemoteDir
        {
            get { return m_ftpRemoteDir; }
            set { m_ftpRemoteDir = value; }
        }

        private string m_ftpUploadSourceDir;
        public string FtpUploadSourceDir
        {
            get { return m_ftpUploadSourceDir; }
            set { m_ftpUploadSourceDir = value; }
        }

        private string m_ftpDownloadDestDir;
        public string FtpDownloadDestDir
        {
            get { return m_ftpDownloadDestDir; }
            set { m_ftpDownloadDestDir = value; }
        }


        private string m_networkSourceDir;
        public string NetworkSourceDir
        {
            get { return m_networkSourceDir; }
            set { m_networkSourceDir = value; }
        }
        private string m_networkDestDir;
        public string NetworkDestDir
        {
            get { return m_networkDestDir; }
            set { m_networkDestDir = value; }
        }


        private string m_xmlDefinition;
        /// <summary>
        /// Holds the definition passed to the constructor, or empty when that was null or empty;
        /// changing it afterwards does not re-read the settings.
        /// </summary>
        public string XmlDefinition
        {
            get { return m_xmlDefinition; }
            set { m_xmlDefinition = value; }
        }

        private List<TransferItem> m_listOfTransferItems;
        public List<TransferItem> ListOfTransferItems
        {
            get { return m_listOfTransferItems; }
            set { m_listOfTransferItems = value; }
        }

        /// <summary>
        /// Shared FTP client: CheckFTPConnection replaces it with a new connected instance, and the
        /// other FTP methods need it to be non-null first.
        /// </summary>
        private Ftp2 m_ftp;
        public Ftp2 Ftp
        {
            get { return m_ftp; }
            set { m_ftp = value; }
        }

        /// <summary>
        /// Defaults to false and is read from GeneralSettings/AttachProject as boolean text.
        /// </summary>
        private bool m_attachProject;
        public bool AttachProject
        {
            get { return m_attachProject; }
            set { m_attachProject = value; }
        }


        /// <summary>
        /// Parses m_xmlDefinition into the fields. Any exception, such as a missing file, malformed
        /// XML or a bad number or boolean, stops the parse silently: values read before that point
        /// stay, and the rest keep their defaults.
        /// </summary>
        private void ReadXMLDefinition()
        {
            try
            {
                #region Read Parameters From Xml String
                // Null becomes empty so the string tests below can run; an empty definition then
                // fails in LoadXml and is caught, which leaves all defaults in place.
                if (string.IsNullOrEmpty(m_xmlDefinition))
                {
                    m_xmlDefinition = "";
                }
                //Xml Document
                XmlDocument docXml = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the document are not
                // fetched while it loads.
                docXml.XmlResolver = null;
                //Load Xml Definition
                if (!m_xmlDefinition.TrimStart().StartsWith("<") && m_xmlDefinition.ToLowerInvariant().Contains(".xml"))
                {
                    // Text that does not start with '<' and contains ".xml" in any case, such as
                    // cfg\job.xml, is loaded as a file path; anything else, such as an inline
                    // document, is parsed as XML text below.
                    docXml.Load(m_xmlDefinition);
                }
                else
                {
                    docXml.LoadXml(m_xmlDefinition);
                }

                //Read General Settings
                foreach (XmlNode generalNode in docXml.GetElementsByTagName("GeneralSettings"))
                {
                    // GetElementsByTagName finds GeneralSettings blocks at any depth, but only
                    // their direct children are read. Unknown names are ignored, and a repeated
                    // element or block overwrites the earlier value.
                    if (generalNode.HasChildNodes)
                    {
                        foreach (XmlNode itemNode in generalNode.ChildNodes)
                        {
                            switch (itemNode.Name)
                            {
                                case "Mode":
                                    // Accepts a member name such as UploadNetwork or a number such
                                    // as 3; any other text throws and ends the whole parse.
                                    m_transferMode = (TransferModeEnum)Enum.Parse(typeof(TransferModeEnum), itemNode.InnerText);
                                    break;
                                case "City":
                                    m_city = itemNode.InnerText.ToString();
                                    break;
                                case "Vehicle":
                                    m_vehicle = itemNode.InnerText.ToString();
                                    break;
                                case "LogDir":
                                    m_logDir = itemNode.InnerText.ToString();
                                    break;
                                case "ShutDown":
                                    // Only the number 1 turns shutdown on: "1" gives true, "0" or
                                    // "2" give false, and non-numeric text such as "true" throws.
                                    m_shutDownPC = (Convert.ToInt16(itemNode.InnerText.ToString()) == 1 ? true : false);
                                    break;
                                case "AttachProject":
                                    // Unlike ShutDown, this needs boolean text: "true" or "False"
                                    // work, while "1" throws and ends the parse.
                                    m_attachProject = Convert.ToBoolean(itemNode.InnerText);
                                    break;
                                case "EmailRecipients":
                                    m_emailRecipients = itemNode.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                //Read FTP Settings
                foreach (XmlNode generalNode in docXml.GetElementsByTagName("FTPSettings"))
                {
                    if (generalNode.HasChildNodes)
                    {
                        foreach (XmlNode itemNode in generalNode.ChildNodes)
                        {
                            switch (itemNode.Name)
                            {
                                case "Hostname":
                                    m_ftpHostname = itemNode.InnerText.ToString();
                                    break;
                                case "Username":
                                    m_ftpUsername = itemNode.InnerText.ToString();
                                    break;
                                case "Password":
                                    m_ftpPassword = itemNode.InnerText.ToString();
                                    break;
                                case "RemoteDir":
                                    m_ftpRemoteDir = itemNode.InnerText.ToString();
                                    break;
                                case "FTPUploadSourceDir":
                                    m_ftpUploadSourceDir = itemNode.InnerText.ToString();
                                    break;
                                case "FTPDownloadDestDir":
                                    m_ftpDownloadDestDir = itemNode.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                //Read Network Settings
                foreach (XmlNode generalNode in docXml.GetElementsByTagName("NetworkSettings"))
                {
                    if (generalNode.HasChildNodes)
                    {
                        foreach (XmlNode itemNode in generalNode.ChildNodes)
                        {
                            switch (itemNode.Name)
                            {
                                case "SourceDir":
                                    m_networkSourceDir = itemNode.InnerText.ToString();
                                    break;
                                case "DestDir":
                                    m_networkDestDir = itemNode.InnerText.ToString();
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                //Read Transfer Items
                m_listOfTransferItems = new List<TransferItem>();
                // TransferItem elements are collected from the whole document at any nesting
                // depth. The list was replaced just above, so only items from this parse remain.
                XmlNodeList transferItemsListNode = docXml.GetElementsByTagName("TransferItem");
                if (transferItemsListNode.Count > 0)
                {
                    foreach (XmlNode transferItemNode in transferItemsListNode)
                    {
                        // An empty TransferItem element has no children and adds no item; one with
                        // only unknown children still adds an item with default values.
                        if (transferItemNode.HasChildNodes)
                        {
                            TransferItem oItem = new TransferItem();
                            foreach (XmlNode subItemNode in transferItemNode.ChildNodes)
                            {
                                switch (subItemNode.Name)
                                {
                                    case "Name":
                                        oItem.Name = subItemNode.InnerText.ToString();
                                        break;
                                    case "Selected":
                                        // Same rule as ShutDown: only "1" marks the item as
                                        // selected.
                                        oItem.Selected = (Convert.ToInt16(subItemNode.InnerText.ToString()) == 1 ? true : false);
                                        break;
                                    case "Type":
                                        oItem.Type = subItemNode.InnerText.ToString();
                                        break;
                                    case "Path":
                                        oItem.Path = subItemNode.InnerText.ToString();
                                        break;
                                    case "Date":
                                        oItem.Date = subItemNode.InnerText.ToString();
                                        break;
                                    case "Size":
                                        // Size must be integer text: "1024" gives 1024, while "1
                                        // KB" or an empty element throws. Items already added stay
                                        // in the list.
                                        oItem.Size = Convert.ToInt64(subItemNode.InnerText.ToString());
                                        break;
                                    case "Completed":
                                        // Completed keeps the parsed number rather than reducing
                                        // it to a flag, so values other than 0 and 1 are stored as
                                        // given.
                                        oItem.Completed = Convert.ToInt16(subItemNode.InnerText.ToString());
                                        break;
                                    case "PlanAttached":
                                        oItem.PlanAttached = subItemNode.InnerText.ToString();
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // The item is added only after all its children have parsed, so a
                            // failing child drops that item.
                            m_listOfTransferItems.Add(oItem);
                        }
                    }
                }

                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Directory.Exists returns false rather than throwing for null, empty or malformed paths
        /// and for paths that name a file, so all of those give false here.
        /// </summary>
        public bool CheckFolderExistence(string fldPath) 
        {
            if (Directory.Exists(fldPath))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when connected, 1 when the component unlock fails, and otherwise the client's
        /// ConnectFailReason code. user and host must not be null, because both are compared with
        /// Equals before use.
        /// </summary>
        public int CheckFTPConnection(string user, string pwd, string host)
        {
            // An earlier session that is still connected is closed before its client object is
            // replaced.
            if (m_ftp != null && m_ftp.IsConnected) m_ftp.Disconnect();
            m_ftp = new Ftp2();
            if (!m_ftp.UnlockComponent("CHILKAT_UNLOCK_CODE")) return 1;
            if (!host.Equals(string.Empty))
            {
                Uri uriResult = null;
                if (Uri.TryCreate(host, UriKind.RelativeOrAbsolute, out uriResult)
                    && uriResult.IsAbsoluteUri)
                {
                    Uri uri = new Uri(host);
                    int iport = uri.Port;
                    m_ftp.Port = iport;
                    host = uri.Host;
                }
            }
            m_ftp.Hostname = host;
            // An empty user name logs in as anonymous; the password is sent as given.
            m_ftp.Username = user.Equals("") ? "anonymous" : user;
            m_ftp.Password = pwd;

            // Some properties must be set prior to connecting.
            m_ftp.ClearSessionLog();
            // The session log is emptied just above, so it records only this connection's commands
            // and replies.
            m_ftp.KeepSessionLog = true;
            // Event callbacks, including the progress heartbeat set below, fire only when events
            // are enabled.
            m_ftp.EnableEvents = true;
            m_ftp.ConnectTimeout = 30;  //  30 sec
            m_ftp.HeartbeatMs = 10;  // Configure for OnProgress callback @ 10ms
            m_ftp.DirListingCharset = "utf-8";  // UTF-8 character encoding
            bool success;

            success = m_ftp.Connect();
            if (!success)
            {
                return m_ftp.ConnectFailReason;
            }

            // A raw PASV command probes for passive support. A null reply is taken as refusal and
            // selects active mode; any reply selects passive mode for later transfers.
            if (m_ftp.SendCommand("PASV") == null)
            {
                m_ftp.Passive = false;
            }
            else
            {
                m_ftp.Passive = true;
            }
            return 0;

        }

        /// <summary>
        /// Returns the client's result unchanged. A relative path resolves against the current
        /// remote directory, which is how the listing methods step into and out of subfolders.
        /// </summary>
        public bool FTPChangeRemoteDir(string remoteDir)
        {
            if (m_ftp.ChangeRemoteDir(remoteDir))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Only a connected client is disconnected, so a second call does nothing, but m_ftp must
        /// already be non-null.
        /// </summary>
        public void DisconnectFTP()
        {
            if (m_ftp.IsConnected)
            {
                m_ftp.Disconnect();
            }
        }

        public List<string> GetFTPItemList()
        {
            List<string> lstFtpItem = new List<string>();


            string currentFtpDir = m_ftp.GetCurrentRemoteDir();
            int numbOfItems = m_ftp.NumFilesAndDirs;

            return lstFtpItem;
        }

        /// <summary>
        /// Builds one entry per item of the current remote directory as "TYPE;name;size;date". TYPE
        /// is FILE, DIR or PRJ, size is in bytes and is summed recursively for folders, and date is
        /// the last-modified time in the current culture's short date form. "." and ".." are
        /// skipped.
        /// </summary>
        public List<string> GetFTPDirectoryListing()
        {
            List<string> lstFtpDirItem = new List<string>();
            int numbOfItems;

            // Saved so that every descent into a subfolder can return here. Index i below refers
            // to this directory's listing and is only meaningful while this directory is current.
            string currentFtpDir = m_ftp.GetCurrentRemoteDir();

            numbOfItems = m_ftp.NumFilesAndDirs;
            if (numbOfItems > 0)
            {
                for (int i = 0; i <= numbOfItems - 1; i++)
                {
                    string itemName = m_ftp.GetFilename(i);
                    string itemDisplayName = m_ftp.GetFilename(i);

                    if (!itemName.Equals(".") && !itemName.Equals(".."))
                    {
                        string itemEntry;

                        if (m_ftp.GetIsDirectory(i))
                        {
                            //File is directory (Determine if is Project by searching inside folder)
                            bool isProject = false;
                            long folderFileSize;

                            // A folder counts as a project when it has a DB subfolder, in any
                            // case, holding a file whose name contains ".mdb" but not
                            // "_Viewer.mdb". For example, Site1/DB/Site1.mdb gives PRJ, while a DB
                            // folder holding only Site1_Viewer.mdb gives DIR.
                            if (m_ftp.ChangeRemoteDir(itemName))
                            {
                                int numbOfSubItems = m_ftp.NumFilesAndDirs;
                                if (numbOfSubItems > 0)
                                {
                                    for (int m = 0; m <= numbOfSubItems - 1; m++)
                                    {
                                        if (!m_ftp.GetFilename(m).Equals(".") && !m_ftp.GetFilename(m).Equals("..")
                                            && m_ftp.GetIsDirectory(m) && m_ftp.GetFilename(m).Equals("DB", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            //We are inside the DB folder
                                            if (m_ftp.ChangeRemoteDir("DB"))
                                            {
                                                int numbOfDbItems = m_ftp.NumFilesAndDirs;
                                                if (numbOfDbItems > 0)
                                                {
                                                    for (int n = 0; n <= numbOfDbItems - 1; n++)
                                                    {
                                                        //We are inside the DB folder
                                                        if (!m_ftp.GetFilename(n).Equals(".") && !m_ftp.GetFilename(n).Equals("..") &&
                                                            m_ftp.GetFilename(n).IndexOf(".mdb", StringComparison.InvariantCultureIgnoreCase) >= 0
                                                            && m_ftp.GetFilename(n).IndexOf("_Viewer.mdb", StringComparison.InvariantCultureIgnoreCase) < 0)
                                                        {
                                                            isProject = true;
                                                            // One qualifying database file is enough to mark the
                                                            // folder as a project.
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            // Only the first DB folder found is examined; the scan
                                            // of the candidate folder stops after it, whether or
                                            // not a database was found.
                                            break;
                                        }
                                    }
                                }
                                //Return to original remote directory
                                m_ftp.ChangeRemoteDir(currentFtpDir);
                            }
                            //Has to be after scanning that the folder is indeed a project
                            folderFileSize = GetFTPDirectorySize(itemName);
                            //Return to original remote directory
                            m_ftp.ChangeRemoteDir(currentFtpDir);

                            // Both returns to currentFtpDir above matter. itemName is relative, so
                            // it must be resolved from the parent, and GetLastModifiedTime(i) and
                            // the next GetFilename(i) must read the parent's listing again. The
                            // second return covers a size walk that stops early without restoring,
                            // for example when it throws.
                            if (isProject)
                            {
                                itemEntry = "PRJ" + ";" + itemName + ";" + folderFileSize.ToString() + ";" + m_ftp.GetLastModifiedTime(i).ToShortDateString();
                                itemDisplayName = itemDisplayName + " (DIR)";
                            }
                            else
                            {
                                itemEntry = "DIR" + ";" + itemName + ";" + folderFileSize.ToString() + ";" + m_ftp.GetLastModifiedTime(i).ToShortDateString();
                                itemDisplayName = itemDisplayName + " (DIR)";
                            }



                        }
                        else
                        {
                            // Plain files use the size from the listing, giving for example
                            // FILE;notes.txt;2048 followed by the short date.
                            itemEntry = "FILE" + ";" + itemName + ";" + m_ftp.GetSize64(i).ToString() + ";" + m_ftp.GetLastModifiedTime(i).ToShortDateString();
                        }
                        
                        lstFtpDirItem.Add(itemEntry);
                    }
                }
                // Dropping the cached listing makes the next call read the directory from the
                // server again.
                m_ftp.ClearDirCache();
            }

            return lstFtpDirItem;
        }

        /// <summary>
        /// Returns the total bytes of all files under pathToDirectory, resolved against the current
        /// remote directory and walked recursively. For example, a folder with a 100-byte file and
        /// a subfolder holding a 50-byte file gives 150. Returns 0 when the client is disconnected,
        /// the folder cannot be entered or anything throws.
        /// </summary>
        public long GetFTPDirectorySize(string pathToDirectory)
        {
            try
            {
                // Read before the connection check, so a null client throws here and ends in the
                // catch with 0.
                string currentFtpDir = m_ftp.GetCurrentRemoteDir();
                long folderSize = 0;

                if (!m_ftp.IsConnected)
                {
                    return 0;
                }

                // A folder that cannot be entered counts as 0, and no return to the saved
                // directory is attempted.
                if (!m_ftp.ChangeRemoteDir(pathToDirectory)) return 0;

                int numbOfItems = m_ftp.NumFilesAndDirs;
                if (numbOfItems > 0)
                {
                    for (int i = 0; i <= numbOfItems - 1; i++)
                    {
                        if (!m_ftp.GetFilename(i).Equals(".") && !m_ftp.GetFilename(i).Equals(".."))
                        {
                            if (m_ftp.GetIsDirectory(i))
                            {
                                //Get sub dir size
                                folderSize = folderSize + GetFTPDirectorySize(m_ftp.GetFilename(i));
                            }
                            else
                            {
                                folderSize = folderSize + m_ftp.GetSize64(i);
                            }
                        }
                    }
                    // Returning to the caller's directory lets GetFTPDirectoryListing and the
                    // parent recursion level keep using their own listing indexes.
                    m_ftp.ChangeRemoteDir(currentFtpDir);
                }
                else
                {
                    m_ftp.ChangeRemoteDir(currentFtpDir);
                }

                return folderSize;
            }
            catch (Exception)
            {
            }
            // Reached only after an exception. The remote directory may then be wherever the walk
            // stopped, which is why GetFTPDirectoryListing returns to its saved directory again.
            return 0;
        }

        
    }
}
