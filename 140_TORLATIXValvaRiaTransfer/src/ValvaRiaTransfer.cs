/*
 * Moves a list of transfer items (projects, directories or single files) between local folders and
 * an FTP server, or between two network folders, and writes a session log plus one log per item.
 * StartTransfer creates the session log and then picks the FTP upload, FTP download or network
 * copy path from the settings' transfer mode. Each path loops over the items, marks each item with
 * .start and .end files at the target, and deletes the item log afterwards. FTP uploads send a
 * per-folder plan with retries and FTP downloads fetch a remote tree with retries, while Chilkat
 * event handlers resume partial files, skip complete ones, count bytes and raise ProgressBarEvent.
 * Downloaded .sdf databases can afterwards be registered as projects in the system database.
 * Per-item state such as the item log path, file count and byte total lives in fields shared by
 * the item loops and the event handlers, so each loop sets them before that item's transfer
 * starts.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using Chilkat;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TORLATIX.ValvaRia.Transfer
{
    /// <summary>
    /// Keeps the FTP client, counters and log paths as instance fields that are reused across
    /// items. StartTransfer runs a session; ChangeRemoteDir and ProgressBarEvent are the other
    /// public members.
    /// </summary>
    public class ValvaRiaTransfer
    {
        #region Members

        /// <summary>
        /// Used as the translation scope for every log and UI text looked up below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Transfer.ValvaRiaTransfer";
        /// <summary>
        /// Created once by InitializeFTP and reused after that. The retry loops and event handlers
        /// all work against this one connection and its current remote directory.
        /// </summary>
        private Ftp2 m_ftp;

        /// <summary>
        /// Item name with a _PRJ, _DIR or _FILE suffix. It names the item log and the .start and
        /// .end marker files.
        /// </summary>
        private String m_transferItemName;
        /// <summary>
        /// Path of the current item's log in LogDir. The upload and download end handlers compare
        /// event paths against it so that sending the log itself is not counted.
        /// </summary>
        private String m_transferItemLogFile;
        /// <summary>
        /// Bytes moved for the current item. It is reset when each item starts and is reported in
        /// MB when the item log is finished.
        /// </summary>
        private Int64 m_transferItemSize;
        /// <summary>
        /// Reset again when the item log is created. FinishTransferItemLogFile subtracts it from
        /// the end time to get the duration.
        /// </summary>
        private DateTime m_transferItemStartDateTime;
        private DateTime m_transferItemEndDateTime;
        /// <summary>
        /// Session log in LogDir, named per StartTransfer call. Connection and directory errors go
        /// here, while item events go to the item log.
        /// </summary>
        private String m_transferLogFile;

        private ValvaRiaTransferSettings m_transferSettings;

        /// <summary>
        /// File count of the current item; each file's progress step is 20000 divided by it. It can
        /// be 0 for an empty folder, and the end-of-item progress call checks for that before
        /// dividing.
        /// </summary>
        private int m_noOfFilesPerTransferItem;
        /// <summary>
        /// Optional background worker and its DoWork args from StartTransfer. The worker's
        /// CancellationPending feeds IsMarkedForCancel, and the args get Cancel set when the upload
        /// loop stops on a cancel.
        /// </summary>
        private BackgroundWorker m_bWorker;
        private DoWorkEventArgs m_bwArg;

        /// <summary>
        /// Remote paths already reported as downloaded, so a file skipped again on a tree retry
        /// does not raise progress twice. StartDownload recreates it for each session.
        /// </summary>
        private List<String> m_listOfDownloadedFiles;
        /// <summary>
        /// Local paths of .sdf files seen while downloading. Being a set, it ignores repeats from
        /// retries, and it is later used to attach projects.
        /// </summary>
        private HashSet<String> m_listOfDownloadedSdfFilesOnDisc;

        /// <summary>
        /// True only while a single FILE item is being fetched with GetFile. It lets the
        /// begin-download handler tell that call apart from tree downloads.
        /// </summary>
        private bool m_getFileStarted;
        /// <summary>
        /// Set by the begin-download handler when that single file is already complete on disk.
        /// DownloadTransferItem then reports success instead of checking GetFile's result.
        /// </summary>
        private bool m_skipFile;
        /// <summary>
        /// PutPlan failure count for the current plan. UploadTransferItem resets it before each
        /// plan, and FTPPutPlan compares it with 10.
        /// </summary>
        private int m_putPlanFailedCount;

        #endregion

        #region log translation

        /// <summary>
        /// Translated log texts, filled once by InitializeTranslation from every constructor.
        /// </summary>
        private String m_logServerDisconnected;
        private String m_logTransferEnded;

        private String m_logTransferStarted;
        private String m_logEmptyHostname;
        private String m_logLoginFailed;
        private String m_logServerConnected;
        private String m_logServerNotConnected;
        private String m_logServerReconnect;
        private String m_logRemoteDirNotFound;
        private String m_logTransferReady;
        private String m_logTransferBegin;
        private String m_logTransferCheckSettings;
        private String m_logTransferFinished;
        private String m_logStartTime;

        private String m_logVehicle;
        private String m_logCity;

        private String m_logProject;
        private String m_logFile;
        private String m_logDirectory;
        private String m_logItem;

        private String m_logEndTime;
        private String m_logDuration;
        private String m_logSizeTransferred;

        private String m_logTransferred;
        private String m_logTransferNotFound;
        private String m_logToUpload;
        private String m_logUploaded;
        private String m_logDownloaded;
        private String m_logUploadFinished;
        private String m_logDownloadFinished;
        private String m_logCreated;

        #endregion log translation
        /// <summary>
        /// Bytes of uploads finished in this session, reset by StartTransfer. The progress-info
        /// handler adds each file's count when its send finishes.
        /// </summary>
        private long m_bytesTransferred;
        /// <summary>
        /// Bytes sent so far for the file now in progress, taken from the client's async counter.
        /// </summary>
        private long m_currentFileBytesTransferred;
        /// <summary>
        /// Local path of the file being uploaded. The begin-upload handler sets it, and it is
        /// passed to the FileUploaded callback.
        /// </summary>
        private string m_currentFileTransferred;
        /// <summary>
        /// Copy of the current item's ForceDbUpload flag. The begin-upload handler reads it to send
        /// .sdf files again even when the server already has a copy of the same size.
        /// </summary>
        private bool m_forceDbUpload;

        #region Constructor

        public ValvaRiaTransfer()
        {
            // Settings are built from an empty definition, so the settings' defaults apply.
            m_transferSettings = new ValvaRiaTransferSettings("");
            InitializeTranslation();
        }

        public ValvaRiaTransfer(String xmlDefinition, List<TransferItem> listOfTransferItems = null)
        {
            // Parses the XML definition into settings. A non-null list then replaces the item list
            // read from it.
            m_transferSettings = new ValvaRiaTransferSettings(xmlDefinition);
            if (listOfTransferItems != null)
            {
                m_transferSettings.ListOfTransferItems = listOfTransferItems;
            }
            InitializeTranslation();
        }

        public ValvaRiaTransfer(ValvaRiaTransferSettings transferSettings, List<TransferItem> listOfTransferItems = null)
        {
            // A non-null list replaces the item list of the given settings.
            m_transferSettings = transferSettings;
            if (listOfTransferItems != null)
            {
                m_transferSettings.ListOfTransferItems = listOfTransferItems;
            }
            InitializeTranslation();
        }
        #endregion

        #region Translation
        /// <summary>
        /// Looks up every log text once under CLASS_NAME and a key, passing English text as the
        /// third argument. Later log calls use these fields and do no further lookups.
        /// </summary>
        private void InitializeTranslation()
        {
            m_logServerDisconnected = Translation.Alt(CLASS_NAME, "logServerDisconnected", "FTP server disconnected.");
            m_logTransferEnded = Translation.Alt(CLASS_NAME, "logTransferEnded", "Transfer ended.");

            m_logTransferStarted = Translation.Alt(CLASS_NAME, "logTransferStarted", "Transfer started.");
            m_logEmptyHostname = Translation.Alt(CLASS_NAME, "logEmptyHostname", "Empty hostname.");
            m_logLoginFailed = Translation.Alt(CLASS_NAME, "logLoginFailed", "Login to FTP server failed.");
            m_logServerConnected = Translation.Alt(CLASS_NAME, "logServerConnected", "FTP server connected.");
            m_logServerNotConnected = Translation.Alt(CLASS_NAME, "logServerNotConnected", "FTP server cannot be connected. Transfer terminated.");
            m_logServerReconnect = Translation.Alt(CLASS_NAME, "logServerReconnect", "Reconnecting to FTP server...");
            m_logRemoteDirNotFound = Translation.Alt(CLASS_NAME, "logRemoteDirNotFound", "Home directory cannot be located. Transfer terminated.");
            m_logTransferReady = Translation.Alt(CLASS_NAME, "logTransferReady", "Ready for transfer.");
            m_logTransferBegin = Translation.Alt(CLASS_NAME, "logTransferBegin", "Transfer begins.");
            m_logTransferCheckSettings = Translation.Alt(CLASS_NAME, "logTransferCheckSettings", "Checking transfer settings...");
            m_logTransferFinished = Translation.Alt(CLASS_NAME, "logTransferFinish", "Transfer finished successfully.");
            m_logStartTime = Translation.Alt(CLASS_NAME, "logStartTime", "Start time:");

            m_logVehicle = Translation.Alt(CLASS_NAME, "logVehicle", "Vehicle:");
            m_logCity = Translation.Alt(CLASS_NAME, "logCity", "City:");

            m_logProject = Translation.Alt(CLASS_NAME, "logProject", "Project:");
            m_logFile = Translation.Alt(CLASS_NAME, "logFile", "File :");
            m_logDirectory = Translation.Alt(CLASS_NAME, "logDirectory", "Directory:");
            m_logItem = Translation.Alt(CLASS_NAME, "logItem", "Item:");

            m_logEndTime = Translation.Alt(CLASS_NAME, "logEndTime", "End time:");
            m_logDuration = Translation.Alt(CLASS_NAME, "logDuration", "Duration:");
            m_logSizeTransferred = Translation.Alt(CLASS_NAME, "logSizeTransferred", "Size transferred[MB]:");

            m_logTransferred = Translation.Alt(CLASS_NAME, "logTransferred", "Transferred:");
            m_logTransferNotFound = Translation.Alt(CLASS_NAME, "logTransferNotFound", "Source file/folder not found:");
            m_logToUpload = Translation.Alt(CLASS_NAME, "logToUpload", "To Upload:");
            m_logUploaded = Translation.Alt(CLASS_NAME, "logUploaded", "Uploaded:");
            m_logDownloaded = Translation.Alt(CLASS_NAME, "logDownloaded", "Downloaded:");
            m_logUploadFinished = Translation.Alt(CLASS_NAME, "logUploadFinished", "Upload finished:");
            m_logDownloadFinished = Translation.Alt(CLASS_NAME, "logDownloadFinished", "Download finished:");
            m_logCreated = Translation.Alt(CLASS_NAME, "logCreated", "Created:");

        }
        #endregion Translation

        #region Public methods

        #region StartUpload
        /// <summary>
        /// Runs one whole transfer session and returns false only when the method for the chosen
        /// mode does. The worker and args are optional; without them, only the settings'
        /// CheckCancelFlag can cancel. Byte counters are reset so the FileUploaded callback starts
        /// from zero each session. A mode other than the four handled goes straight to the closing
        /// log lines and returns true.
        /// </summary>
        public bool StartTransfer(BackgroundWorker worker = null, DoWorkEventArgs e = null)
        {
            m_bytesTransferred = 0;
            m_currentFileBytesTransferred = 0;
            m_bWorker = worker;
            m_bwArg = e;

            // The date and time are part of the name, so each session gets its own log, for
            // example ValvaRiaTransfer_20240131_142500.log.
            m_transferLogFile = Path.Combine(m_transferSettings.LogDir, "ValvaRiaTransfer_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".log");
            // Starts the session log fresh, deleting any file of the same name, and writes the
            // begin and check-settings lines before any mode method appends to it.
            CreateTransferLogFile(m_transferLogFile); // create transfer log file

            // Each mode method returns false on a setup failure, and the closing log lines are
            // then not written.
            if(m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadFtp)
            {
                if(!StartUpload())
                {
                    return false;
                }
            }
            else if(m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadFtp)
            {
                if (!StartDownload())
                {
                    return false;
                }
            }
            else if(m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork || m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.DownloadNetwork)
            {
                // Both network modes share one method, which swaps the source and destination
                // folders by mode.
                if (!StartNetworkTransfer())
                {
                    return false;
                }
            }

            // Reached only after the mode method succeeded, for every mode including the network
            // ones.
            WriteLogFile(m_logServerDisconnected, 1, m_transferLogFile);
            WriteLogFile(m_logTransferEnded, 1, m_transferLogFile);

            return true;
        }

        #endregion StartUpload

        #endregion

        #region FTP transfer

        #region Private methods

        #region Upload

        /// <summary>
        /// Uploads every item over FTP in list order, after initializing the client, connecting and
        /// moving into FtpRemoteDir. For each item it clears old markers, writes the item log,
        /// uploads that log as a .start marker, uploads the item, then uploads the finished log as
        /// .end and removes .start. Most failures while still connected end the whole upload with
        /// false; after a dropped connection one reconnect is tried. The method returns the result
        /// of the last upload step, so an empty item list returns false.
        /// </summary>
        private bool StartUpload()
        {
            bool uploaded = false;

            // FTP initialization
            if (!InitializeFTP())
            {
                return false;
            }


            // start FTP connection
            if (ConnectFTP() != 0)
            {
                return false;
            }

            // change ftp directory
            if (!m_transferSettings.FtpRemoteDir.Equals("")) // remote directory is set in transfer config file
            {
                if (!ChangeRemoteDir(m_transferSettings.FtpRemoteDir))
                {
                    m_ftp.Disconnect();
                    return false;
                }
            }

            for (int tfItemIdx = 0; tfItemIdx < m_transferSettings.ListOfTransferItems.Count; ++tfItemIdx)
            {
                // Cancellation is checked before each item. Stopping here also marks the worker
                // args cancelled, and uploaded keeps the previous item's result.
                if (IsMarkedForCancel())
                {
                    if (m_bwArg != null)
                    {
                        m_bwArg.Cancel = true;
                    }
                    break;
                }
                m_transferItemSize = 0;
                m_transferItemStartDateTime = DateTime.Now;
                m_transferItemEndDateTime = DateTime.Now;

                String fullPlanAttachedPath = null;
                String planAttachedDirName = null;

                // With PlanAttached set, stale plan status files are removed on both sides first.
                // Locally these are the PlanAttached.* files in the item folder; on the server
                // they are the .start, .done and .failed variants under a folder named after the
                // last segment of the item folder.
                if (!string.IsNullOrEmpty(m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached))
                {
                    fullPlanAttachedPath = Path.Combine(m_transferSettings.ListOfTransferItems[tfItemIdx].Path, m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached);

                    // delete on client
                    CoreLib.DeleteDirectoryFiles(m_transferSettings.ListOfTransferItems[tfItemIdx].Path, m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached + ".*");

                    // For an item Path ending in Road1 with PlanAttached plan, the server names
                    // checked are Road1\plan.start, Road1\plan.done and Road1\plan.failed.
                    planAttachedDirName = Path.GetFileName(m_transferSettings.ListOfTransferItems[tfItemIdx].Path);

                    // delete on server
                    DeletePatternOnServer(planAttachedDirName + @"\" + m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached, ".start", ".done", ".failed");

                    // The local .start file at this path is written and uploaded only after the
                    // item upload succeeds.
                    fullPlanAttachedPath += ".start";
                }

                // Makes the begin-upload handler send every .sdf in this item again, even when the
                // server copy has the same size.
                m_transferSettings.ListOfTransferItems[tfItemIdx].ForceDbUpload = true; //transfer started from Vcs allways upload project.sdf;

                //transfer item log file creation
                if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "PRJ")
                {
                    m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_PRJ";
                }
                else if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "DIR")
                {
                    m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_DIR";
                }
                else if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "FILE")
                {
                    // Only a three-letter extension is stripped: data.csv becomes data_FILE, while
                    // archive.gz keeps its dot and becomes archive.gz_FILE. Any other Type keeps
                    // whatever name the field already holds.
                    if (m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length >= 4 && m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Substring(m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length - 4, 1) == ".")
                        m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Substring(0, (m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length - 4)) + "_FILE";
                    else
                        m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_FILE";
                }

                // The same base name gives the local log, for example data_FILE.log, and the
                // server markers data_FILE.start and data_FILE.end.
                String transferItemLogFileName = m_transferItemName + ".log";
                m_transferItemLogFile = Path.Combine(m_transferSettings.LogDir, transferItemLogFileName);
                CreateTransferItemLogFile(m_transferItemLogFile, m_transferSettings.ListOfTransferItems[tfItemIdx]);
                WriteLogFile(m_logTransferStarted, 1, m_transferItemLogFile);

                //send .start file to indicate transfer initialization
                String startFile = transferItemLogFileName.Replace(".log", ".start");

                // The .start marker is sent only after any old copy is deleted. If that delete
                // fails, the marker is not sent and the item still goes ahead.
                if (DeleteFileOnServer(startFile))
                {
                    uploaded = m_ftp.PutFile(m_transferItemLogFile, startFile);
                    if (!uploaded)
                    {
                        if (IsMarkedForCancel())
                        {
                            return false;
                        }
                        if (!m_ftp.IsConnected)
                        {
                            if (!ReconnectFTP())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }

                // The import settings file is written into the item folder when e-mail recipients
                // or a company id is configured. It is written before the upload, so a folder
                // upload includes it.
                if (!string.IsNullOrWhiteSpace(m_transferSettings.EmailRecipients) ||
                    m_transferSettings.CompanyId != null)
                {
                    CreateRMImportSettingFile(m_transferSettings.ListOfTransferItems[tfItemIdx]);
                }

                //upload transfer item
                uploaded = UploadTransferItem(m_transferSettings.ListOfTransferItems[tfItemIdx]);

                if (uploaded)
                {
                    if(IsMarkedForCancel())
                    {
                        return false;
                    }
                    // change FTP directory to your home directory
                    if (!m_ftp.ChangeRemoteDir(@"/"))
                    {
                        if (!m_ftp.IsConnected)
                        {
                            if (!ReconnectFTP())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // A failure here with the connection still up is not treated as fatal. After a
                    // disconnect, the method reconnects and still returns false.
                    if (!ChangeRemoteDir(m_transferSettings.FtpRemoteDir))
                    {
                        if (!m_ftp.IsConnected)
                        {
                            ReconnectFTP();
                            return false;
                        }
                    }

                    // Appends the end time, duration and size before the log is uploaded as .end,
                    // so the marker carries the totals.
                    FinishTransferItemLogFile(m_transferItemLogFile);

                    //send .end file to indicate transfer finish
                    String endFile = transferItemLogFileName.Replace(".log", ".end");

                    if (DeleteFileOnServer(endFile))
                    {
                        uploaded = m_ftp.PutFile(m_transferItemLogFile, endFile);
                        if (!uploaded)
                        {
                            if (IsMarkedForCancel())
                            {
                                // A cancel during the .end upload leaves the loop and still
                                // reaches Disconnect. The return value is then that failed
                                // upload's false.
                                break;
                            }
                            if (!m_ftp.IsConnected)
                            {
                                if (!ReconnectFTP())
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

                    //delete .start file
                    startFile = transferItemLogFileName.Replace(".log", ".start");
                    // .start is removed only after .end has been uploaded, so both markers are
                    // briefly on the server together.
                    DeleteFileOnServer(startFile);

                    // The local item log is removed once its content is on the server as .end.
                    if (File.Exists(m_transferItemLogFile))
                    {
                        File.Delete(m_transferItemLogFile);
                    }

                    if (ProgressBarEvent != null && m_noOfFilesPerTransferItem > 0)
                    {
                        // Sends the rounding remainder of the item's 20000 share. With 3 files
                        // each step was 20000 / 3 = 6666, and three steps give 19998, so 2 is sent
                        // here and the item totals exactly 20000. When the count divides 20000
                        // evenly, 0 is sent with the message.
                        ProgressBarEvent(20000 - (m_noOfFilesPerTransferItem * (20000 / m_noOfFilesPerTransferItem)), m_transferSettings.ListOfTransferItems.Count * 20000, m_logUploadFinished + " " + m_transferSettings.ListOfTransferItems[tfItemIdx].Name);
                    }

                    // The plan file, holding 0, is created locally as PlanAttached.start. It is
                    // uploaded into the item's server folder only after the item and its .end
                    // marker.
                    if (!string.IsNullOrEmpty(fullPlanAttachedPath))
                    {
                        CreatePlanFile(fullPlanAttachedPath);
                        // The server name is relative to FtpRemoteDir, for example
                        // Road1\plan.start.
                        uploaded = m_ftp.PutFile(fullPlanAttachedPath, planAttachedDirName + @"\" + Path.GetFileName(fullPlanAttachedPath));
                        if (!uploaded)
                        {
                            if (IsMarkedForCancel())
                            {
                                break;
                            }
                            if (!m_ftp.IsConnected)
                            {
                                if (!ReconnectFTP())
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // The normal loop exit and the cancel breaks both reach Disconnect.
            m_ftp.Disconnect();

            return uploaded;
        }

        #endregion

        #region Download

        /// <summary>
        /// Downloads every item from FtpRemoteDir into FtpDownloadDestDir and writes the .start and
        /// .end markers locally beside the downloads. An item whose download fails gets no .end and
        /// the loop goes on, so once the connection and the first directory change succeed the
        /// method returns true. Afterwards, if AttachProject is set and any .sdf was seen, the
        /// project databases are registered and a change message is broadcast. Cancellation reaches
        /// this loop only through the FTP abort check and the tree retry loop.
        /// </summary>
        private bool StartDownload()
        {
            // FTP inicijalizacija
            if (!InitializeFTP())
            {
                return false;
            }

            // start connection FTP
            if (ConnectFTP() != 0)
            {
                return false;
            }
            // change ftp directory
            if (!ChangeRemoteDir(m_transferSettings.FtpRemoteDir))
            {
                m_ftp.Disconnect();
                return false;
            }

            // Both collections are filled by the download event handlers and are recreated for
            // each session.
            m_listOfDownloadedFiles = new List<string>();
            m_listOfDownloadedSdfFilesOnDisc = new HashSet<string>();

            #region Download File Selection
            // select file to download
            for (int tfItemIdx = 0; tfItemIdx < m_transferSettings.ListOfTransferItems.Count; ++tfItemIdx)
            {
                m_transferItemSize = 0;
                m_transferItemStartDateTime = DateTime.Now;
                m_transferItemEndDateTime = DateTime.Now;

                if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "PRJ")
                {
                    m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_PRJ";
                }
                else if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "DIR")
                {
                    m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_DIR";
                }
                else if (m_transferSettings.ListOfTransferItems[tfItemIdx].Type == "FILE")
                {
                    if (m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length >= 4 && m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Substring(m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length - 4, 1) == ".")
                        m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Substring(0, (m_transferSettings.ListOfTransferItems[tfItemIdx].Name.Length - 4)) + "_FILE";
                    else
                        m_transferItemName = m_transferSettings.ListOfTransferItems[tfItemIdx].Name + "_FILE";
                }

                String transferItemLogFileName = m_transferItemName + ".log";
                m_transferItemLogFile = Path.Combine(m_transferSettings.LogDir, transferItemLogFileName);
                CreateTransferItemLogFile(m_transferItemLogFile, m_transferSettings.ListOfTransferItems[tfItemIdx]);
                WriteLogFile(m_logTransferStarted, 1, m_transferItemLogFile);


                //send .start file to indicate transfer initialization
                String startFile = Path.Combine(m_transferSettings.FtpDownloadDestDir, transferItemLogFileName.Replace(".log", ".start"));
                // Copying with overwrite replaces any older marker of the same name.
                File.Copy(m_transferItemLogFile, startFile, true);

                //transfer item download
                if (DownloadTransferItem(m_transferSettings.ListOfTransferItems[tfItemIdx]))
                {
                    // change FTP directory to your home directory
                    if (!m_ftp.ChangeRemoteDir(@"/"))
                    {
                        if (!m_ftp.IsConnected)
                        {
                            if (!ReconnectFTP())
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (!ChangeRemoteDir(m_transferSettings.FtpRemoteDir))
                    {
                        if (!m_ftp.IsConnected)
                        {
                            ReconnectFTP();
                            return false;
                        }
                    }

                    FinishTransferItemLogFile(m_transferItemLogFile);

                    //send .end file to indicate transfer finish
                    String endFile = Path.Combine(m_transferSettings.FtpDownloadDestDir, transferItemLogFileName.Replace(".log", ".end"));
                    // The .end marker is a copy of the finished log, with its end time, duration
                    // and size.
                    File.Copy(m_transferItemLogFile, endFile, true);

                    //delete .start file
                    String deleteFileName = Path.Combine(m_transferSettings.FtpDownloadDestDir, transferItemLogFileName.Replace(".log", ".start"));
                    if (File.Exists(deleteFileName))
                    {
                        File.Delete(deleteFileName);
                    }

                    //delete log file
                    if (File.Exists(m_transferItemLogFile))
                    {
                        File.Delete(m_transferItemLogFile);
                    }
                    if (ProgressBarEvent != null && m_noOfFilesPerTransferItem > 0)
                    {
                        ProgressBarEvent(20000 - (m_noOfFilesPerTransferItem * (20000 / m_noOfFilesPerTransferItem)), m_transferSettings.ListOfTransferItems.Count * 20000, m_logDownloadFinished + " " + m_transferSettings.ListOfTransferItems[tfItemIdx].Name);
                    }

                }
            }
            m_ftp.Disconnect();
            // The list only guards progress messages during this session, so it is cleared here.
            m_listOfDownloadedFiles.Clear();

            // Attaching runs after disconnect and reads only the local files.
            if(m_transferSettings.AttachProject && m_listOfDownloadedSdfFilesOnDisc.Count > 0)
            {
                AddProjectsToWcSys(m_listOfDownloadedSdfFilesOnDisc);
                Core.Messaging.SpreadMessage(this, TORLATIX.Core.Messages.ProjectRelationshipsOrLocationChanged);
            }
            m_listOfDownloadedSdfFilesOnDisc.Clear();

            return true;
            #endregion Download File Selection
        }

        private void AddProjectsToWcSys(IEnumerable<String> listOfDownloadedSdfFilesOnDisc)
        {
            // Reports a zero-size progress step. It then attaches every collected .sdf except the
            // *_meta.sdf companions, compared without regard to case; AddProject finds each meta
            // file later.
            ProgressBarEvent?.Invoke(0, 0, "Ataching downloaded projects... ");
            var sdfFiles = listOfDownloadedSdfFilesOnDisc.Where(x => !x.EndsWith("_meta.sdf", true, CultureInfo.InvariantCulture));

            foreach (var item in sdfFiles)
            {
                AddProject(item);
            }
        }

        private void AddProject(String file)
        {
            // Builds a SQL Server CE connector for the file's folder and name, then registers the
            // project from the connector's InformationEx connection details.
            var conn = GetConnector(file);

            if (conn != null)
            {
                AddProject(conn.InformationEx);
            }
        }

        private DataConnector GetConnector(string sdfDatabaseFile)
        {
            // Returns null for a null or empty path. Otherwise it returns a SQL Server CE
            // connector with no credentials, no integrated security and no encryption.
            DataConnector connector = null;
            if (!string.IsNullOrEmpty(sdfDatabaseFile))
            {
                connector = new DataConnector(DatabaseType.SqlServerCe,
                                              Path.GetDirectoryName(sdfDatabaseFile),
                                              Path.GetFileName(sdfDatabaseFile),
                                              null,//username
                                              null,//password
                                              false,//integrated
                                              false,//encryption
                                              null);//parameters
            }
            return connector;
        }

        /// <summary>
        /// Reads the first PROJECT row of the downloaded database and registers it in the system
        /// database, pointing its meta database at the downloaded folder. If the database cannot be
        /// opened or holds no valid project, nothing is registered and the method still returns
        /// true. It returns false only when the final meta path update does not report exactly one
        /// changed row.
        /// </summary>
        private bool AddProject(ConnectionInfo projectInfo)
        {
            //projectInfo
            DataConnector dc = new DataConnector(projectInfo);
            Project p = null;

            if (dc.Open())
            {
                BaseReader reader = dc.CreateReader();

                if (reader != null)
                {
                    p = new Project();
                    Dictionary<String, BaseReader.FieldProperty> fieldMap = p.CreateReaderMapping();
                    String sql = "SELECT * FROM {0}";

                    Exception error = null;
                    // PrepareMapping gets the table name and a SELECT template with a {0}
                    // placeholder. The loop reads one row only, so a database with several PROJECT
                    // rows uses the first one.
                    if (reader.PrepareMapping("PROJECT", sql, fieldMap, ref error))
                    {
                        while (reader.Read())
                        {
                            p = new Project();
                            p.FillFromReader(reader);
                            break;
                        }
                    }
                }
                dc.Close();
            }

            if (BaseObjects.IsValid(p))
            {
                Guid projectId = p.Data.PRJ_PK;


                // When the project has no meta type or path yet, its meta connection is taken from
                // the downloaded database's connection, but the meta database name it already had
                // is put back.
                if (p.Data.PRJ_MetaDatabaseType == null && p.Data.PRJ_MetaServerOrPath == null)
                {
                    var currentDb = p.Data.PRJ_MetaDatabase;
                    p.SetMetaConnection(projectInfo);
                    p.Data.PRJ_MetaDatabase = currentDb;
                }

                // The meta path is always set to the data source of the downloaded location.
                p.Data.PRJ_MetaServerOrPath = projectInfo.DataSource;

                //ovo dodano jer se ramom (prilikom import projekta) metaSDF.File mijenja tako da pokazuje na lokaciju (Directory) gdje je skinut projekt
                //tj. na Directory tog projekta

                TORLATIXCommon.Application.Environment.SystemDatabase.SetProjectDir(p, true, true,
                                                                                 projectInfo, projectId,
                                                                                 Translation.Txt(CLASS_NAME, "TxtAddUserDb", "Add user/project database")
                                                                                 );

                // Commit writes the project entry. The meta check below runs only when the system
                // database reports that the commit was executed.
                TORLATIXCommon.Application.Environment.SystemDatabase.Commit();

                if (TORLATIXCommon.Application.Environment.SystemDatabase.CurrentState.Executed)
                {
                    ConnectionInfo projectInfoMeta = p.GetMetaConnection();

                    // When the meta connection works, the first file in the project folder whose
                    // name contains _Meta becomes the meta database. GetFiles does not define an
                    // order, so with several such files any one may be picked.
                    if (new DataConnector(projectInfoMeta).TryConnect() == CheckStateType.Done)
                    {
                        var metaFiles = System.IO.Directory.GetFiles(projectInfo.ServerOrPath, "*_Meta*");

                        if (metaFiles != null && metaFiles.Any())
                        {
                            projectInfoMeta.ServerOrPath = Path.GetDirectoryName(metaFiles[0]);
                            projectInfoMeta.DatabaseName = Path.GetFileName(metaFiles[0]);

                            String sql;
                            // Single quotes are doubled so that a path with an apostrophe stays a
                            // valid SQL string literal. The statement has no WHERE clause and
                            // updates every PROJECT row.
                            sql = @"UPDATE ""PROJECT"" SET ""PRJ_MetaServerOrPath"" = '" + (projectInfoMeta.ServerOrPath ?? String.Empty).Replace("'", "''") + @"'";
                            sql += @", ""PRJ_MetaDatabase"" = '" + (projectInfoMeta.DatabaseName ?? String.Empty).Replace("'", "''") + @"'";

                            // Any affected-row count other than one makes the method return false.
                            if (dc.ExecuteCommand(sql, out Exception error) != 1) return false;
                        }
                    }

                    ProgressBarEvent?.Invoke(0, 0, "Atachted project: " + projectInfo.DatabaseName);
                }
            }
            return true;
        }

        #endregion Download

        #endregion Private methods

        #region FTP methods

        /// <summary>
        /// Prepares the shared client for a connect. It unlocks the component, splits an optional
        /// port out of the hostname, sets credentials and timeouts, and attaches the event handlers
        /// again. It returns false only when unlocking fails. It runs for each session; the client
        /// object is kept and only its settings are refreshed.
        /// </summary>
        private bool InitializeFTP()
        {
            if (m_ftp == null)
            {
                m_ftp = new Ftp2();
            }

            if (!m_ftp.UnlockComponent("CHILKAT_UNLOCK_CODE"))
            {
                return false;
            }

            //additional check for port setting in FTP hostname
            string hostname = m_transferSettings.FtpHostname;
            // A plain server name parses as a relative URI and is used unchanged, with the
            // client's port left as it is. A value with scheme ftp, host H and port 2121 sets Port
            // to 2121 and Hostname to H. Without an explicit port, Uri.Port gives the scheme
            // default, 21 for ftp.
            if (!m_transferSettings.FtpHostname.Equals(String.Empty))
            {
                Uri resultURI = null;
                if (Uri.TryCreate(m_transferSettings.FtpHostname, UriKind.RelativeOrAbsolute, out resultURI))
                {
                    if (resultURI.IsAbsoluteUri)
                    {
                        Uri uriFtp = new Uri(m_transferSettings.FtpHostname);
                        int port = uriFtp.Port;
                        m_ftp.Port = port;
                        hostname = uriFtp.Host;
                    }
                }
            }

            // The session log is cleared and kept for this connection. A debug log is also written
            // to DebugLog.txt in the application folder.
            m_ftp.ClearSessionLog();
            m_ftp.KeepSessionLog = true;

            m_ftp.Hostname = hostname;
            // An empty username logs in as anonymous.
            m_ftp.Username = m_transferSettings.FtpUsername.Equals("") ? "anonymous" : m_transferSettings.FtpUsername;
            m_ftp.Password = m_transferSettings.FtpPassword;
            m_ftp.EnableEvents = true;
            m_ftp.ConnectTimeout = 30;
            // HeartbeatMs sets how often the client raises AbortCheck during long operations, here
            // every 10 ms. That is how a cancel reaches a transfer that is already running.
            m_ftp.HeartbeatMs = 10;
            m_ftp.DirListingCharset = "utf-8";

            //Event handling
            m_ftp.OnBeginUploadFile -= m_ftp_OnBeginUploadFile;
            // Each handler is removed before it is added, so repeated initialization leaves one
            // subscription per event.
            m_ftp.OnBeginUploadFile += m_ftp_OnBeginUploadFile;
            m_ftp.OnEndUploadFile -= m_ftp_OnEndUploadFile;
            m_ftp.OnEndUploadFile += m_ftp_OnEndUploadFile;

            m_ftp.OnBeginDownloadFile -= m_ftp_OnBeginDownloadFile;
            m_ftp.OnBeginDownloadFile += new Ftp2.BeginDownloadFileEventHandler(m_ftp_OnBeginDownloadFile);
            m_ftp.OnEndDownloadFile -= m_ftp_OnEndDownloadFile;
            m_ftp.OnEndDownloadFile += new Ftp2.EndDownloadFileEventHandler(m_ftp_OnEndDownloadFile);
            m_ftp.OnAbortCheck -= m_ftp_OnAbortCheck;
            m_ftp.OnAbortCheck += new Ftp2.AbortCheckEventHandler(m_ftp_OnAbortCheck);

            m_ftp.OnVerifyUploadDir -= m_ftp_OnVerifyUploadDir;
            m_ftp.OnVerifyUploadDir += m_ftp_OnVerifyUploadDir;
            m_ftp.OnVerifyDownloadDir -= m_ftp_OnVerifyDownloadDir;
            m_ftp.OnVerifyDownloadDir += new Ftp2.VerifyDownloadDirEventHandler(m_ftp_OnVerifyDownloadDir);

            m_ftp.OnProgressInfo -= m_ftp_OnProgressInfo;
            m_ftp.OnProgressInfo += new Ftp2.ProgressInfoEventHandler(m_ftp_OnProgressInfo);
            m_ftp.DebugLogFilePath = Path.Combine(Application.StartupPath, "DebugLog.txt");
            return true;
        }

        /// <summary>
        /// Returns 0 when connected or already connected, 1 without a hostname, and otherwise the
        /// client's ConnectFailReason. It tries up to 20 times, one second apart, but stops at once
        /// on reason 1, logged as an empty hostname, or 301, logged as a failed login. After
        /// connecting it sends PASV and uses passive mode only when that command gets a reply. An
        /// exception returns the current fail reason.
        /// </summary>
        private int ConnectFTP()
        {
            try
            {
                bool connected = false;
                int retVal = 0;

                if (!m_ftp.IsConnected)
                {
                    int rtryCount = 0;

                    // Checks the settings value, not the parsed host, so a hostname in URI form
                    // passes here as well.
                    if (string.IsNullOrEmpty(m_transferSettings.FtpHostname))
                    {
                        retVal = 1;
                        return retVal;
                    }
                    while (!connected && rtryCount < 20)
                    {
                        connected = m_ftp.Connect();
                        if (!connected)
                        {
                            rtryCount++;

                            if (m_ftp.ConnectFailReason == 1)
                            {
                                WriteLogFile(m_logEmptyHostname, 2, m_transferLogFile);
                                ProgressBarEvent(0, 0, m_logEmptyHostname);
                                retVal = m_ftp.ConnectFailReason;
                                break;
                            }
                            else if (m_ftp.ConnectFailReason == 301)
                            {
                                WriteLogFile(m_logLoginFailed, 2, m_transferLogFile);
                                ProgressBarEvent(0, 0, m_logLoginFailed);
                                retVal = m_ftp.ConnectFailReason;
                                break;
                            }
                            m_ftp.SleepMs(1000);
                        }
                        else
                        {
                            if (m_ftp.SendCommand("PASV") == null)
                            {
                                // With no reply to PASV, active mode is used for the data
                                // transfers.
                                m_ftp.Passive = false;
                            }
                            else { m_ftp.Passive = true; }
                            WriteLogFile(m_logServerConnected, 1, m_transferLogFile);
                            break;
                        }
                    }
                    // Reached after 20 failures or a break on reason 1 or 301. The fail reason
                    // then becomes the return value.
                    if (!connected)
                    {
                        retVal = m_ftp.ConnectFailReason;
                        WriteLogFile(m_logServerNotConnected, 2, m_transferLogFile);
                    }
                    return retVal;
                }
                else
                {
                    return retVal;
                }
            }
            catch (Exception)
            {
                return m_ftp.ConnectFailReason;
            }
        }

        private bool ReconnectFTP()
        {
                // Logs the attempt to the session log and returns true only when ConnectFTP
                // reports 0. It does not change directory; that is left to the caller.
                WriteLogFile(m_logServerReconnect, 1, m_transferLogFile);
                if (ConnectFTP() != 0)
                {
                    return false;
                }
            
            return true;
        }

        /// <summary>
        /// change ftp remote directory (to home directory if empty)
        /// </summary>
        /// <param name="sDir"></param>
        public bool ChangeRemoteDir(String sDir)
        {
            // A relative name is taken from the current remote directory. A failure is written to
            // the session log as an error and returns false.
            m_ftp.GetCurrentRemoteDir();
            bool practVar;
            if (!sDir.Equals(""))
                practVar = m_ftp.ChangeRemoteDir(sDir);
            else practVar = m_ftp.ChangeRemoteDir(@"/");
            if (!practVar)
            {
                WriteLogFile(m_logRemoteDirNotFound, 2, m_transferLogFile);
                return false;
            }
            return true;
        }
        #endregion FTP methods

        #region Log File methods
        /// <summary>
        /// Create transfer item log file
        /// </summary>
        /// <param name="logFileName"></param>
        /// <param name="tItem"></param>
        private void CreateTransferItemLogFile(String logFileName, TransferItem tItem)
        {
            // Starts a fresh item log. An old file of the same name is deleted, the start time
            // field is reset, and the header (start time, item label and name, vehicle, city) is
            // written before a ready status line. Any Type other than PRJ, FILE and DIR uses the
            // generic item label. Exceptions are swallowed, which can leave the log missing or
            // partial.
            try
            {
                if (File.Exists(logFileName))
                {
                    File.Delete(logFileName);
                }

                using (StreamWriter sw = File.CreateText(logFileName))
                {
                    #region Items to write into log file
                    m_transferItemStartDateTime = DateTime.Now;

                    sw.WriteLine(m_logStartTime + " \t" + m_transferItemStartDateTime.ToShortDateString() + " / " + m_transferItemStartDateTime.ToLongTimeString());
                    switch (tItem.Type)
                    {
                        case "PRJ":
                            sw.WriteLine(m_logProject + " \t" + tItem.Name);
                            break;
                        case "FILE":
                            sw.WriteLine(m_logFile + " \t" + tItem.Name);
                            break;
                        case "DIR":
                            sw.WriteLine(m_logDirectory + " \t" + tItem.Name);
                            break;
                        default:
                            sw.WriteLine(m_logItem + " \t" + tItem.Name);
                            break;
                    }
                    sw.WriteLine(m_logVehicle + " \t" + m_transferSettings.Vehicle);
                    sw.WriteLine(m_logCity + " \t" + m_transferSettings.City);
                    // Writes a newline plus the line terminator, which leaves blank lines before
                    // the status entries.
                    sw.WriteLine("\n");
                    #endregion Items to write into log file	
                    sw.Flush();
                    sw.Close();
                }

                WriteLogFile(m_logTransferReady, 1, logFileName);
            }
            catch (Exception ex)
            {

            }
        }

        private void CreateRMImportSettingFile(TransferItem tItem)
        {
            // Writes RM_import_settings.xml into the item's local folder with the e-mail
            // recipients, the company id (empty when null) and the operator id (empty when blank).
            // An existing file is replaced. Errors are swallowed, so the upload goes on without
            // the file.
            var fileName = tItem.Path + @"\RM_import_settings.xml";
            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                using (var w = new XmlTextWriter(fileName, Encoding.UTF8))
                {
                    w.Formatting = Formatting.Indented;
                    w.WriteStartDocument();

                    w.WriteStartElement("ImportSettings");

                    w.WriteStartElement("EmailRecipients");
                    w.WriteString(m_transferSettings.EmailRecipients);
                    w.WriteEndElement();
                    
                    w.WriteStartElement("CompanyId");
                    w.WriteString(m_transferSettings.CompanyId != null ? m_transferSettings.CompanyId.Value.ToString() : String.Empty);
                    w.WriteEndElement();
                    
                    w.WriteStartElement("OperatorId");
                    w.WriteString(!string.IsNullOrWhiteSpace(m_transferSettings.OperatorId) ? m_transferSettings.OperatorId : String.Empty);
                    w.WriteEndElement();

                    w.WriteEndElement();

                    w.Flush();
                    w.Close();
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void CreatePlanFile(string fileName)
        {
            try
            {
                // Replaces the file with UTF-8 text holding 0. Errors are ignored, and the caller
                // uploads whatever is there.
                CoreLib.DeleteFile(fileName);
                File.WriteAllText(fileName, "0", Encoding.UTF8); //zero based
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Create transfer log file
        /// </summary>
        /// <param name="logFileName"></param>
        private void CreateTransferLogFile(String logFileName)
        {
            try
            {
                // Empties the session log by deleting and recreating it, then writes two status
                // lines. Errors are ignored; later WriteLogFile calls then create the file or
                // throw.
                if (File.Exists(logFileName))
                {
                    File.Delete(logFileName);
                }

                using (StreamWriter sw = File.CreateText(logFileName))
                {
                }

                WriteLogFile(m_logTransferBegin, 1, logFileName);
                WriteLogFile(m_logTransferCheckSettings, 1, logFileName);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Finish transfer item log file - write end time and duration
        /// </summary>
        /// <param name="logFileName"></param>
        private void FinishTransferItemLogFile(String logFileName)
        {
            // Does nothing when the log is missing. The duration uses hh:mm:ss, so whole days are
            // not shown. The size is in MB with two decimals in invariant culture, so 5,242,880
            // bytes gives 5.00. File errors are not caught here and reach the caller.
            if (File.Exists(logFileName))
            {
                WriteLogFile(m_logTransferFinished, 1, logFileName);
                using (StreamWriter sw = File.AppendText(logFileName))
                {
                    m_transferItemEndDateTime = DateTime.Now;

                    TimeSpan finishTime = m_transferItemEndDateTime.Subtract(m_transferItemStartDateTime);

                    sw.WriteLine("\n");
                    sw.WriteLine(m_logEndTime + " \t" + m_transferItemEndDateTime.ToShortDateString() + " / " + m_transferItemEndDateTime.ToLongTimeString());
                    sw.WriteLine(m_logDuration + " \t" + (finishTime.ToString(@"hh\:mm\:ss")));
                    sw.WriteLine(m_logSizeTransferred + " \t" + ((m_transferItemSize / 1024.0 / 1024.0).ToString("0.00", CultureInfo.InvariantCulture)));
                    sw.WriteLine("\n");
                    sw.Flush();
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Delete file on server
        /// </summary>
        /// <param name="deleteFile"></param>
        /// <returns></returns>
        private bool DeleteFileOnServer(String deleteFile)
        {
            // Deletes a file in the current remote directory if it is there. It returns true when
            // the file was absent or has been deleted, and false with no client or when the delete
            // fails, so callers read true as the name being free.
            if (m_ftp is null)
                return false;

            // A size of -1 means the server has no such file; 0 or more means it exists.
            if (m_ftp.GetSizeByName(deleteFile) >= 0) //!=-1
            {
                if (!m_ftp.DeleteRemoteFile(deleteFile))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Deletes files with given extensions on server
        /// </summary>
        /// <param name="extPaterns"></param>
        private void DeletePatternOnServer(string folder, params string[] extPaterns)
        {
            // Appends each extension to the same base path and deletes that file. Results are
            // ignored, so a leftover file does not stop the upload.
            foreach (var ext in extPaterns)
            {
                DeleteFileOnServer(folder + ext);
            }
        }

        private String CreateGetPlan()
        {
            return "";
        }

        #endregion Log file

        #region Transfer methods

        #region Download
        /// <summary>
        /// Download Transfer Item (Project, Directory, File)
        /// </summary>
        /// <param name="tItem"></param>
        /// <returns></returns>
        private bool DownloadTransferItem(TransferItem tItem)
        {
            // Downloads one item from the current remote directory. A PRJ or DIR item is entered
            // as a remote folder and fetched as a tree into FtpDownloadDestDir\Name. A FILE item
            // is fetched with GetFile to that same path. A missing remote item is logged and
            // counts as success so the session goes on; only failed downloads or exceptions return
            // false.
            bool downloaded = false;

            try
            {
                #region Project or Directory
                String transferLog = tItem.Name + "_Log.txt";
                // Removes an older per-item log left in the application folder before this item
                // starts.
                if (File.Exists(Path.Combine(Application.StartupPath, transferLog)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, transferLog));
                }

                if (tItem.Type != "FILE") //projekt ili direktorij
                {
                    if (!ChangeRemoteDir(tItem.Name))
                    {
                        // After a failed change while disconnected, the client reconnects and
                        // walks back through FtpRemoteDir to the item folder.
                        if (!m_ftp.IsConnected)
                        {
                            if (!ReconnectFTP())
                            {                                
                                return false;
                            }
                            ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                            ChangeRemoteDir(tItem.Name);
                        }
                        else
                        {
                            // If the change fails while still connected, the folder is taken to be
                            // absent. The item's full 20000 share is reported, and true lets the
                            // next item run.
                            WriteLogFile(m_logTransferNotFound + " " + tItem.Name, 2, m_transferItemLogFile);
                            if (ProgressBarEvent != null)
                            {
                                ProgressBarEvent(20000, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferNotFound + " " + tItem.Name);
                            }
                            return true;
                        }
                    }

                    // kreiranje download direktorija
                    string downloadDestDir = Path.Combine(m_transferSettings.FtpDownloadDestDir, tItem.Name);
                    if (!Directory.Exists(downloadDestDir))
                    {
                        Directory.CreateDirectory(downloadDestDir);
                        if (ProgressBarEvent != null)
                        {
                            // The folder creation notice is sent with a step of 0.
                            ProgressBarEvent(0, m_transferSettings.ListOfTransferItems.Count * 20000, m_logCreated + " " + downloadDestDir);
                        }
                    }

                    // provjera broja datoteka za downloadati iz direktorija na serveru 
                    m_noOfFilesPerTransferItem = CalculateNumberOfFilesOnFTP();

                    // An empty remote folder gets its full share in one step and no download. This
                    // also keeps the per-file division in the event handlers from running with a
                    // count of 0.
                    if(m_noOfFilesPerTransferItem == 0)
                    { 
                        if(ProgressBarEvent!=null)
                        {
                            ProgressBarEvent(20000, m_transferSettings.ListOfTransferItems.Count * 20000, m_logDownloaded + " " + m_ftp.GetCurrentRemoteDir()); // download of empty directory
                        }
                    }
                    else
                    { 
                        //download tree from remote directory
                        downloaded = FTPGetTree(tItem.Name, downloadDestDir);

                        if(!downloaded)
                        {
                            return false;
                        }
                    }

                    return true;

                }
                #endregion Project or Directory
                #region File
                else //korisnik je naveo ime datoteke
                {

                    // A single file owns the whole 20000 share. m_getFileStarted lets the
                    // begin-download handler flag a skip for this call.
                    m_noOfFilesPerTransferItem = 1;
                    m_getFileStarted = true;
                    string downloadDestDir = Path.Combine(m_transferSettings.FtpDownloadDestDir, tItem.Name);

                    // GetSizeByName64 returns -1 when the file is not on the server.
                    if (m_ftp.GetSizeByName64(tItem.Name) != -1)
                    {
                        downloaded = m_ftp.GetFile(tItem.Name, downloadDestDir);

                        // When the local copy was already complete, the handler set m_skipFile and
                        // skipped the transfer. GetFile's result is then not used, and both flags
                        // are cleared.
                        if (m_skipFile)
                        {
                            m_skipFile = false;
                            m_getFileStarted = false;
                            return true;
                        }

                        if (!downloaded)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // A missing file is logged as an error in the item log, but the item still
                        // counts as done.
                        WriteLogFile(m_logTransferNotFound + " " + tItem.Name, 2, m_transferItemLogFile);
                        m_getFileStarted = false;
                        return true;
                    }
                    m_getFileStarted = false;

                    return true;
                }
                #endregion File
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion Download|

        #region Upload
        /// <summary>
        /// Upload Transfer Item (Project, Directory, File)
        /// </summary>
        /// <param name="tItem"></param>
        /// <returns></returns>
        private bool UploadTransferItem(TransferItem tItem)
        {
            // Uploads one item from its local Path into the current remote directory. PRJ and DIR
            // items get a remote folder of the item's name, filled by a Chilkat upload plan with
            // retries; a FILE item is a single PutFile of Path\Name. A missing local source is
            // logged, reported with the full progress share and counted as success. Only failed
            // uploads, a null plan or exceptions return false.
            try
            {
                m_forceDbUpload = tItem.ForceDbUpload;

                //azuriranje log file-a za svaki projekt pojedinacno
                String transferLog = tItem.Name + "_Log.txt";

                #region deprecated
                if (File.Exists(Path.Combine(Application.StartupPath, transferLog)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, transferLog));
                }
                #endregion

                // Checked once before any server work for this item.
                if(IsMarkedForCancel())
                    return false;

                #region Project Or Directory
                if (tItem.Type != "FILE")
                {
                    if (System.IO.Directory.Exists(tItem.Path))
                    {
                        // A failed create while still connected is ignored, since the folder may
                        // already exist. Only a lost connection triggers a reconnect.
                        if (!m_ftp.CreateRemoteDir(tItem.Name) && !m_ftp.IsConnected)
                        {
                            if (!ReconnectFTP())
                            {
                                return false;
                            }
                        }

                        if (!ChangeRemoteDir(tItem.Name))
                        {
                            if(IsMarkedForCancel())
                            {
                                return false;
                            }
                            if (!m_ftp.IsConnected)
                            {
                                if (!ReconnectFTP())
                                    return false;
                            }
                        }

                        // provjera broja datoteka za uploadati u odabrani direktorij
                        m_noOfFilesPerTransferItem = CalculateNumberOfFilesInDirectory(tItem.Path);


                        // PlanAttached is tested here as a path on its own, not joined to the item
                        // Path. It adds one to the file count when that file exists.
                        if ((!tItem.PlanAttached.Equals(""))&&(System.IO.File.Exists(tItem.PlanAttached)))
                        {
                            m_noOfFilesPerTransferItem++;
                        }

                        // kreiranje plan
                        var fPlan = m_ftp.CreatePlan(tItem.Path);

                        if (m_transferSettings.FilterPlan != null)
                        {
                            fPlan = m_transferSettings.FilterPlan(fPlan);
                        }

                        if (fPlan != null)
                        {
                            // slanje plan i pripadajucih datoteka
                            m_putPlanFailedCount = 0; //novi plan - resetira failed count

                            #region FtpPutPlan
                            // transferLog, ItemName_Log.txt, is given to PutPlan as its log of
                            // finished steps.
                            if (!FTPPutPlan(fPlan, tItem.Name, tItem.Path, transferLog))
                            {
                                return false;
                            }
                            #endregion FtpPutPlan

                            if ((!tItem.PlanAttached.Equals(""))&&(System.IO.File.Exists(tItem.PlanAttached)))
                            {
                                // After the plan, the client is walked back to the item folder and
                                // the attached file is uploaded under its own file name. If that
                                // upload fails, the item fails.
                                FileInfo fileInfo = new FileInfo(tItem.PlanAttached);
                                ChangeRemoteDir(@"/");
                                ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                                ChangeRemoteDir(tItem.Name);

                                if (!m_ftp.PutFile(tItem.PlanAttached, fileInfo.Name))
                                    return false;

                                return true;
                            }

                            return true;

                        }
                        return false;
                    }
                    else
                    {
                        m_noOfFilesPerTransferItem = 1;
                        // A missing folder still counts as one file so that the progress division
                        // is valid, and the full 20000 share is reported.
                        WriteLogFile(m_logTransferNotFound + " " + tItem.Path, 2, m_transferItemLogFile);

                        if (ProgressBarEvent != null)
                        {
                            ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferNotFound + " " + Path.Combine(m_transferSettings.NetworkDestDir, tItem.Name));
                        }

                        return true;
                    }
                }
                #endregion Project Or Directory

                #region File
                else
                {
                    m_noOfFilesPerTransferItem = 1;
                    // FILE items look for Path\Name locally and upload it as Name into the current
                    // remote directory. No remote folder is created.
                    if (System.IO.File.Exists(Path.Combine(tItem.Path, tItem.Name)))
                    {
                        if (!m_ftp.PutFile(Path.Combine(tItem.Path, tItem.Name), tItem.Name))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        WriteLogFile(m_logTransferNotFound + " " + Path.Combine(tItem.Path, tItem.Name), 2, m_transferItemLogFile);

                        if (ProgressBarEvent != null)
                        {
                            ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferNotFound + " " + Path.Combine(m_transferSettings.NetworkDestDir, tItem.Name));
                        }
                    }
                }
                #endregion File

                return true;

            }
            catch (System.Exception)
            {
                return false;
            }

        }

        #endregion Upload

        #region FTP methods
        /// <summary>
        /// Upload Plan via FTP - with handling of occured failures during upload process
        /// </summary>
        /// <param name="plan"></param>
        /// <param name="tItemName"></param>
        /// <param name="tItemPath"></param>
        /// <param name="planLogName"></param>
        /// <returns></returns>
        private bool FTPPutPlan(String plan, String tItemName, String tItemPath, String planLogName)
        {
            // Runs the plan until it succeeds, retrying after each failure with a reconnect if
            // needed and a walk back to /, FtpRemoteDir and the item folder. The shared failure
            // counter allows 10 retries. The 11th failure shows a notification and returns false,
            // and so do a cancel and a failed reconnect. On success the plan log in the
            // application folder is deleted, so the next plan starts with no recorded steps.
            // Exceptions return false.
            try
            {
                // Passing the same planLogName on each attempt lets PutPlan skip the operations
                // its log records as done, so a retry resumes instead of starting over.
                while (!m_ftp.PutPlan(plan, planLogName))
                {
                    if (++m_putPlanFailedCount > 10)
                    {
                        ProgressNotification.ProgressSimple(this, 0, Translation.Txt(CLASS_NAME, "FailedUploadingFiles", "Failed to upload files. Please contact with administrator"));
                        return false;
                    }
                    else
                    {
                        if (IsMarkedForCancel())
                        {
                            return false;
                        }
                        if (!m_ftp.IsConnected)
                        {
                            WriteLogFile(m_logServerReconnect, 1, m_transferLogFile);
                            if (ConnectFTP() == 0)
                            {
                                // vrati se u roditeljsku odatkiju
                                //pic - parent/home - transfer_item - _plan.txt             
                                m_ftp.ChangeRemoteDir("/");
                                m_ftp.ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                                ChangeRemoteDir(tItemName);//nakon prekida veze, vraca se direktno u odabran projekt                        
                            }
                            else { return false; }
                        }
                        else
                        {
                            // vrati se u roditeljsku odatkiju
                            //pic - parent/home - transfer_item - _plan.txt             
                            m_ftp.ChangeRemoteDir("/");
                            m_ftp.ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                            ChangeRemoteDir(tItemName);
                        }
                    }
                }

                if (File.Exists(Path.Combine(Application.StartupPath, planLogName)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, planLogName));
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        ///  faster download from tree with handling of occured failures during download process
        /// </summary>
        /// <param name="tItemName"></param>
        /// <param name="tItemPath"></param>
        /// <returns></returns>
        private bool FTPGetTree(String tItemName, String tItemPath)
        {
            // Retries the download tree until it succeeds, has failed 10 more times or the
            // transfer is cancelled. Each retry goes back to the item folder first. Files already
            // complete are skipped, and partial ones are resumed, by the begin-download handler.
            try
            {
                bool downloaded = false;
                int failedCount = 0;

                // DownloadTree copies the current remote directory and its subfolders into the
                // local path, so the caller must already be inside the item's remote folder.
                downloaded = m_ftp.DownloadTree(tItemPath);

                while (!downloaded)
                {
                    // The counter is local to this call, so each item gets its own retry budget.
                    if(++failedCount > 10 || IsMarkedForCancel())
                    {
                        return false;
                    }
                    if (!m_ftp.IsConnected)
                    {
                        WriteLogFile(m_logServerReconnect, 1, m_transferLogFile);
                        if (ConnectFTP() == 0)
                        {
                            // After a reconnect the client is back at its login directory, so it
                            // walks to /, FtpRemoteDir and the item folder before trying again.
                            m_ftp.ChangeRemoteDir("/");
                            m_ftp.ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                            ChangeRemoteDir(tItemName);

                            downloaded = m_ftp.DownloadTree(tItemPath);
                        }
                        else { return false; }
                    }
                    else
                    {
                        // vrati se u roditeljsku odatkiju
                        //pic - parent/home - transfer_item             
                        m_ftp.ChangeRemoteDir("/");
                        m_ftp.ChangeRemoteDir(m_transferSettings.FtpRemoteDir);
                        ChangeRemoteDir(tItemName);

                        downloaded = m_ftp.DownloadTree(tItemPath);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion FTP methods

        #endregion Transfer methods
        #endregion FTP transfer

        #region Network transfer

        #region Private methods
        /// <summary>
        /// Copies items between two folders on the file system. For UploadNetwork the source is
        /// NetworkSourceDir and the destination is NetworkDestDir; DownloadNetwork swaps them. Each
        /// item's own Path is where the copy comes from, and the chosen source folder is only
        /// checked for existence. For each item it writes .start and .end markers, copies a file or
        /// folder tree into the destination, and for a plan-attached item resets PlanAttached.* and
        /// writes a fresh .start holding 0. It returns false only when the source is missing or the
        /// destination cannot be made.
        /// </summary>
        private bool StartNetworkTransfer()
        {
            string sourceDir = (m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork) ? m_transferSettings.NetworkSourceDir : m_transferSettings.NetworkDestDir;
            string destDir = (m_transferSettings.TransferMode == ValvaRiaTransferSettings.TransferModeEnum.UploadNetwork) ? m_transferSettings.NetworkDestDir : m_transferSettings.NetworkSourceDir;


            // provjera postojanja source direktorija
            if (!Directory.Exists(sourceDir))
            {
                return false;
            }
            // provjera postojanja destination direktorija
            if (!Directory.Exists(destDir))
            {
                // CreateDirectory also creates any missing parent folders of the destination.
                Directory.CreateDirectory(destDir);
                //ako ne mogu napraviti direktorij
                if (!Directory.Exists(destDir))
                {
                    return false;
                }
            }


            for (int tfItemIdx = 0; tfItemIdx < m_transferSettings.ListOfTransferItems.Count; ++tfItemIdx)
            {
                TransferItem tItem = m_transferSettings.ListOfTransferItems[tfItemIdx];

                m_transferItemSize = 0;
                m_transferItemStartDateTime = DateTime.Now;
                m_transferItemEndDateTime = DateTime.Now;

                #region Transfer Item Log file

                if (tItem.Type == "PRJ")
                {
                    m_transferItemName = tItem.Name + "_PRJ";
                }
                else if (tItem.Type == "DIR")
                {
                    m_transferItemName = tItem.Name + "_DIR";
                }
                else if (tItem.Type == "FILE")
                {
                    if (tItem.Name.Length >= 4 && tItem.Name.Substring(tItem.Name.Length - 4, 1) == ".")
                        m_transferItemName = tItem.Name.Substring(0, (tItem.Name.Length - 4)) + "_FILE";
                    else
                        m_transferItemName = tItem.Name + "_FILE";
                }

                String transferItemLogFileName = m_transferItemName + ".log";
                m_transferItemLogFile = Path.Combine(m_transferSettings.LogDir, transferItemLogFileName);
                CreateTransferItemLogFile(m_transferItemLogFile, tItem);
                WriteLogFile(m_logTransferStarted, 1, m_transferItemLogFile);

                //slanje .start file - koji označava početak transfera tranfer item
                String startFile = Path.Combine(destDir, transferItemLogFileName.Replace(".log", ".start"));
                File.Copy(m_transferItemLogFile, startFile, true);

                #endregion Transfer Item LogFile

                #region Transfer
                if (tItem.Type == "FILE")
                {
                    m_noOfFilesPerTransferItem = 1;
                    // sourceFile holds the path inside destDir and destFile the path under the
                    // item's Path; the copy runs from destFile to sourceFile.
                    string sourceFile = Path.Combine(destDir, tItem.Name);
                    string destFile = Path.Combine(tItem.Path, tItem.Name);
                    if (File.Exists(destFile))
                    {
                        if (File.Exists(sourceFile))
                        {
                            FileInfo sourceFileInfo = new FileInfo(sourceFile);
                            FileInfo destFileInfo = new FileInfo(destFile);

                            // An existing target is overwritten only when the original is larger,
                            // for example 2,048 bytes over 1,024. An equal or smaller original
                            // leaves the target alone and adds nothing to the size.
                            if (destFileInfo.Length > sourceFileInfo.Length)
                            {
                                File.Copy(Path.Combine(tItem.Path, tItem.Name), Path.Combine(destDir, tItem.Name), true);

                                m_transferItemSize = destFileInfo.Length;
                            }
                        }
                        else
                        {
                            // With no target yet, the file is copied fresh. Overwrite is false, so
                            // a file that appears in the meantime makes File.Copy throw.
                            File.Copy(Path.Combine(tItem.Path, tItem.Name), Path.Combine(destDir, tItem.Name), false);
                            FileInfo destFileInfo = new FileInfo(Path.Combine(destDir, tItem.Name));
                            m_transferItemSize = destFileInfo.Length;
                        }

                        //progress bar
                        if (ProgressBarEvent != null)
                        {
                            ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferred + " " + Path.Combine(destDir, tItem.Name));
                        }
                    }
                    else
                    {
                        WriteLogFile(m_logTransferNotFound + " " + destFile, 2, m_transferItemLogFile);

                        if (ProgressBarEvent != null)
                        {
                            ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferNotFound + " " + Path.Combine(destDir, tItem.Name));
                        }
                    }
                }
                else
                {
                    // A missing folder gives a count of 0, which the final progress call checks
                    // before dividing.
                    m_noOfFilesPerTransferItem = Directory.Exists(tItem.Path) ? CalculateNumberOfFilesInDirectory(tItem.Path) : 0;

                    if (Directory.Exists(tItem.Path))
                    {
                        // Copies the item folder recursively into destDir\Name and adds the copied
                        // bytes to the item size.
                        DirectoryCopy(tItem.Path, Path.Combine(destDir, tItem.Name), true);
                    }
                    else
                    {
                        WriteLogFile(m_logTransferNotFound + " " + tItem.Path, 2, m_transferItemLogFile);
                    }
                }
                #endregion Transfer

                #region Finish Transfer Item Log file
                //finiš transfera tranfer item
                FinishTransferItemLogFile(m_transferItemLogFile);

                //slanje .end file
                String endFile = Path.Combine(destDir, transferItemLogFileName.Replace(".log", ".end"));
                // The .end marker is a copy of the finished item log, with its totals.
                File.Copy(m_transferItemLogFile, endFile, true);

                //delete .start file
                String deleteFileName = Path.Combine(destDir, transferItemLogFileName.Replace(".log", ".start"));
                if (File.Exists(deleteFileName))
                {
                    File.Delete(deleteFileName);
                }


                if (!string.IsNullOrEmpty(m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached))
                {
                    // A plan-attached item gets PlanAttached.* removed inside destDir\Name, then a
                    // new PlanAttached.start holding 0, written after the item's .end marker.
                    var planAttachedPathStart = Path.Combine(destDir, m_transferSettings.ListOfTransferItems[tfItemIdx].Name + @"\" + m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached + ".start");

                    //delete on target path
                    CoreLib.DeleteDirectoryFiles(destDir, m_transferSettings.ListOfTransferItems[tfItemIdx].Name + @"\" + m_transferSettings.ListOfTransferItems[tfItemIdx].PlanAttached + ".*");
                    //create start file
                    System.IO.File.WriteAllText(planAttachedPathStart, "0", Encoding.UTF8);
                }

                //delete log file
                if (File.Exists(m_transferItemLogFile))
                {
                    File.Delete(m_transferItemLogFile);
                }
                if (ProgressBarEvent != null && m_noOfFilesPerTransferItem > 0)
                {
                    // Sends the same rounding remainder as the FTP loops, so the item's steps add
                    // up to 20000.
                    ProgressBarEvent(20000 - (m_noOfFilesPerTransferItem * (20000 / m_noOfFilesPerTransferItem)), m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferFinished + " " + tItem.Name);
                }

                #endregion Finish Transfer Item LogFile
            }
            return true;
        }

        #endregion Private methods

        #region Transfer internal methods
        /// <summary>
        /// add file size transferred via FTP
        /// </summary>
        /// <param name="fileSize"></param>
        private void CalculateTransferredProjectSize(Int64 fileSize)
        {
            try
            {
                // Adds to the current item's byte total. That total is reset for each item and
                // written in MB when the item log is finished.
                m_transferItemSize += fileSize;
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Calculate number of files in given directory
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        private int CalculateNumberOfFilesInDirectory(string dirPath)
        {
            // Counts every file in the folder and all its subfolders; folders themselves are not
            // counted.
            return Directory.EnumerateFiles(dirPath, "*.*", SearchOption.AllDirectories).Count();
        }

        /// <summary>
        /// Calculate number of files on FTP Server
        /// </summary>
        /// <returns></returns>
        private int CalculateNumberOfFilesOnFTP()
        {
            // Asks the server for an XML tree of the current remote directory and counts its file
            // elements at any depth, so the caller must be inside the item's folder. A listing
            // that is not valid XML makes LoadXml throw, and DownloadTransferItem's catch then
            // returns false.
            String cTreeXml = m_ftp.DirTreeXml();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(cTreeXml);
            XmlNodeList lst = xmldoc.GetElementsByTagName("file");
            return lst.Count;
        }

        /// <summary>
        /// For copying files via Network transfer
        /// </summary>
        /// <param name="sourceDirName"></param>
        /// <param name="destDirName"></param>
        /// <param name="copySubDirs"></param>
        private void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            // Copies the files of one folder and, with copySubDirs, recurses into each subfolder,
            // creating target folders as needed. An existing target is overwritten when the source
            // is at least as large: 500 bytes over 400 is copied, 300 over 400 is not, and an
            // equal size is copied again. Progress is raised for every file, whether it was copied
            // or not.
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists) //provjera postojanja source direktorija - već se provjerava gore
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!Directory.Exists(destDirName)) //provjera postojanja destination direktorija
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles(); //files in working directory
            foreach (FileInfo file in files)
            {
                string copyFile = Path.Combine(destDirName, file.Name);

                FileInfo fileExists = new FileInfo(copyFile);
                if (fileExists.Exists)
                {
                    if (file.Length >= fileExists.Length)
                    {
                        file.CopyTo(copyFile, true); //zapisuje preko postojeće datoteke ako se promjeni veličina
                        m_transferItemSize += file.Length;
                    }
                }
                else
                {
                    file.CopyTo(copyFile, false);
                    m_transferItemSize += file.Length;
                }

                //progress bar
                if (ProgressBarEvent != null)
                {
                    ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logTransferred + " " + copyFile);
                }
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string copySubDir = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, copySubDir, copySubDirs);
                }
            }

        }
        #endregion Transfer internal methods

        #region General internal methods

        /// <summary>
        /// Write log messages
        /// </summary>
        /// <param name="logMessage"></param>
        /// <param name="msgType"></param>
        /// <param name="logFile"></param>
        private void WriteLogFile(string logMessage, int msgType, string logFile)
        {
            // Appends one line of the form date / time Type: message. A msgType of 1 gives Status,
            // 2 gives Error, and any other value leaves the type empty. The file is created if
            // absent, and I/O errors reach the caller.
            using (StreamWriter sw = File.AppendText(logFile)) /* 
                                                                * StreamWriter - impl TextWriter - writes characters to a stream in specific encoding
                                                                *
                                                                * sw.WriteLine("{0} {1}", args)
                                                                * {0} {1}" - Composite format string
                                                                * args - An Object array containing zero 
                                                                *        or more objects to format. 
                                                                * If there are more args than format items, 
                                                                *        the extra args are ignored. 
                                                                *    
                                                                *  !!! Actions on the TextWriter cannot be undone! !!!
                                                            */
            {
                String msgTypeValue = "";

                switch (msgType)
                {
                    case 1:
                        msgTypeValue = Translation.Alt(CLASS_NAME, "logStatus", "Status");
                        break;
                    case 2:
                        msgTypeValue = Translation.Alt(CLASS_NAME, "logError", "Error");
                        break;
                    default:
                        msgTypeValue = "";
                        break;
                }
                sw.WriteLine("{0} / {1} {2}", System.DateTime.Now.ToShortDateString(), System.DateTime.Now.ToLongTimeString(), msgTypeValue + ": " + logMessage);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// returns true if the pending work in the background should be canceled
        /// or if it is no longer needed 
        /// </summary>
        /// <returns></returns>
        private Boolean IsMarkedForCancel()
        {
            // Either the worker's CancellationPending or the optional CheckCancelFlag callback
            // from the settings is enough to cancel.
            return (this.m_bWorker != null && this.m_bWorker.CancellationPending) ||
               (this.m_transferSettings.CheckCancelFlag != null && this.m_transferSettings.CheckCancelFlag());
        }

        #endregion General internal methods

        #endregion

        #region FTP Events
        void m_ftp_OnVerifyUploadDir(object sender, FtpTreeEventArgs args)
        {
        }
        void m_ftp_OnVerifyDownloadDir(object sender, FtpTreeEventArgs args)
        {
        }
        void m_ftp_OnAbortCheck(object sender, AbortCheckEventArgs args)
        {
            // Runs on every heartbeat. On a cancel it sets Abort and also asks the client to abort
            // its running async operation.
            if (IsMarkedForCancel())
            {
                args.Abort = true;
                m_ftp.AsyncAbort();
            }
        }

        /// <summary>
        /// Decides for each file whether to send it, resume it or skip it, by comparing the local
        /// size with the server file of the same name in the current remote directory. A larger
        /// local file resumes with RestartNext, an equal one is skipped and counted in progress,
        /// and a smaller one or a missing server file is sent whole. With m_forceDbUpload, .sdf
        /// files are always sent whole. The item log itself is left alone. Errors are swallowed, so
        /// a failed check sends the file normally.
        /// </summary>
        void m_ftp_OnBeginUploadFile(object sender, FtpTreeEventArgs args)
        {
            try
            {
                m_currentFileTransferred = args.Path;

                //For FILE: c:\Temp                
                //For Dir: Road1
                if (args.Path != this.m_transferItemLogFile)
                {
                    string fileName;
                    int temp = args.Path.LastIndexOf(@"/");

                    if (temp == -1)
                    {
                        temp = args.Path.LastIndexOf(@"\");
                    }
                    // The name is cut after the last slash or, if there is none, after the last
                    // backslash.
                    fileName = args.Path.Substring(temp + 1);

                    // file info - za potrebe filtriranja datoteka pri (FTP)restartu uplpoad-a, a ne preuzima datoteku koja je već uploadana
                    FileInfo fileInfo = new FileInfo(args.Path);
                    
                    //local file size
                    Int64 fileLength = fileInfo.Length;

                    //remote file size
                    Int64 srvFileSize = m_ftp.GetSizeByName64(fileName);

                    //remote file exist
                    //0 = no failed upload or restart happened
                    //-1 = remote file does not exist (server level)
                    if (srvFileSize != -1)
                    {
                        if(fileName.ToLowerInvariant().EndsWith(".sdf") && m_forceDbUpload)
                        {
                            //Re-upload
                            return;
                        }
                        if (fileLength > srvFileSize)
                        {
                            m_ftp.RestartNext = true;
                        }
                        else if (fileLength == srvFileSize)
                        {
                            // Skipped files still get their progress step here.
                            args.Skip = true;

                            //progress bar
                            if (ProgressBarEvent != null)
                            {
                                ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logToUpload + " " + args.Path);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        void m_ftp_OnEndUploadFile(object sender, FtpTreeEventArgs args)
        {
            try
            {
                // Adds the sent bytes to the item size and raises one per-file progress step; the
                // item log itself is left out.
                if (args.Path != this.m_transferItemLogFile)
                {
                    CalculateTransferredProjectSize(Convert.ToInt64(args.NumBytes));
                    if (ProgressBarEvent != null)
                    {
                        ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logUploaded + " " + args.Path);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void m_ftp_OnBeginDownloadFile(object sender, FtpTreeEventArgs args)
        {
            // Rebuilds the local target of the file from the current remote directory relative to
            // FtpRemoteDir and records .sdf paths for project attaching. It then chooses resume or
            // skip like the upload handler, with local and remote swapped: a remote file larger
            // than the local one resumes, and an equal one is skipped. A larger local file, or one
            // not on disk, sets no flag. Errors are swallowed.
            try
            {
                string fileName;
                string relPath = "";
                int lastIndex = args.Path.LastIndexOf(@"/");

                if (lastIndex == -1)
                {
                    lastIndex = args.Path.LastIndexOf(@"\");
                }
                fileName = args.Path.Substring(lastIndex + 1);

                //provjera diretorija za download
                string rmPath = m_ftp.GetCurrentRemoteDir();
                // With FtpRemoteDir data and current directory /data/Road1/sub, remoteDir becomes
                // /data and relPath becomes /Road1/sub and then Road1\sub. The file then goes to
                // FtpDownloadDestDir\Road1\sub\name. With FtpRemoteDir /, the whole current path
                // is used.
                string remoteDir = m_transferSettings.FtpRemoteDir;
                if (!remoteDir.StartsWith("/"))
                {
                    remoteDir = "/" + remoteDir;
                }

                if (rmPath != remoteDir)
                {
                    relPath = remoteDir == "/" ? rmPath : rmPath.Replace(remoteDir, "");
                    if (relPath.Substring(0, 1) == "/")
                    {
                        relPath = relPath.Substring(1).Replace(@"/", @"\");
                    }
                    else
                    {
                        relPath = relPath.Replace(@"/", @"\");
                    }
                }

                String localPath = Path.Combine(m_transferSettings.FtpDownloadDestDir, relPath, fileName);
                // Any local path containing .sdf anywhere is collected, and the set ignores
                // repeats.
                if (localPath.Contains(".sdf"))
                {
                    m_listOfDownloadedSdfFilesOnDisc.Add(localPath);
                }



                FileInfo fileInfo = new FileInfo(localPath);
                if (fileInfo.Exists) //postoji već datoteka na disku
                {
                    long fileLengthLocal = fileInfo.Length; //size of local file

                    long srvFileSize = m_ftp.GetSizeByName64(fileName);

                    if (srvFileSize != -1)
                    {
                        if (fileLengthLocal < srvFileSize)
                        {
                            m_ftp.RestartNext = true;
                        }
                        else if (fileLengthLocal == srvFileSize)
                        {                            
                            args.Skip = true;
                            // During a single-file GetFile, this also tells DownloadTransferItem
                            // that nothing was transferred.
                            if (m_getFileStarted)
                            {
                                m_skipFile = true;
                            }

                            // The list holds remote paths already reported, so a file skipped on
                            // every tree retry advances progress only once.
                            if (args.Skip && !m_listOfDownloadedFiles.Contains(m_ftp.GetCurrentRemoteDir() + "/" + fileName))
                            {
                                if(ProgressBarEvent !=null)
                                {
                                    ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logDownloaded + " " + m_ftp.GetCurrentRemoteDir() + "/" + fileName);
                                }
                                m_listOfDownloadedFiles.Add(m_ftp.GetCurrentRemoteDir() + "/" + fileName);
                            }
                        }
                    }
                  
                }
            }
            catch (Exception ex)
            {

            }
        }

        void m_ftp_OnEndDownloadFile(object sender, FtpTreeEventArgs args)
        {
            try
            {
                // Adds the received bytes to the item size, records the remote path as reported
                // and raises one per-file progress step.
                if (args.Path != this.m_transferItemLogFile)
                {

                    CalculateTransferredProjectSize(Convert.ToInt64(args.NumBytes));

                    string fileName;
                    int lastIndex = args.Path.LastIndexOf(@"/");

                    if (lastIndex == -1)
                    {
                        lastIndex = args.Path.LastIndexOf(@"\");
                    }
                    fileName = args.Path.Substring(lastIndex + 1);

                    m_listOfDownloadedFiles.Add(m_ftp.GetCurrentRemoteDir() + "/" + fileName);

                    if (ProgressBarEvent != null)
                    {
                        ProgressBarEvent(20000 / m_noOfFilesPerTransferItem, m_transferSettings.ListOfTransferItems.Count * 20000, m_logDownloaded + " " + m_ftp.GetCurrentRemoteDir() + "/" + fileName);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        void m_ftp_OnProgressInfo(object sender, ProgressInfoEventArgs args)
        {
            // Feeds the settings' FileUploaded callback, only when it is set, with the current
            // file path and the session's total sent bytes. Only SendOnSocketFromSource info is
            // used. Its async byte count is the running count for the current file, and on
            // Finished, success=1 that count moves into the finished total. For example, after a
            // 1,000-byte file completes and 300 bytes of the next are sent, the callback gets
            // 1,300.
            if(m_transferSettings.FileUploaded != null)
            {
                if(args.Name == "SendOnSocketFromSource")
                {
                    var ftp = (Ftp2)sender;
                    m_currentFileBytesTransferred = ftp.AsyncBytesSent64;
                    if (args.Value == "Finished, success=1")
                    {
                        m_bytesTransferred += m_currentFileBytesTransferred;
                        m_currentFileBytesTransferred = 0;
                    }

                    m_transferSettings.FileUploaded(m_currentFileTransferred, m_bytesTransferred + m_currentFileBytesTransferred);
                }
            }
        }

        #endregion FTP Events

        #region events
        /// <summary>
        /// The values passed are per-step amounts, not a running position: 20000 / n per file, the
        /// rounding remainder at item end, and 0 for plain messages. totalState is the item count
        /// times 20000.
        /// </summary>
        public delegate void ProgressBarEventHandler(int currentState, int totalState, string message);
        public event ProgressBarEventHandler ProgressBarEvent;
        #endregion events
    }
}
