/*
 * Holds the row state of one project in a list that covers both local VX storage and the web, and
 * turns upload and download status, errors and progress into translated display texts. Change
 * notices go out on two channels. FirePropertyChanged calls a per-row callback, but only after
 * AssignPropertyChangedAction has set a row index. SetProperty raises the standard PropertyChanged
 * event, and posts it through BeginInvoke when the target from SetInvokedItem reports
 * InvokeRequired. Of the notifying setters, only DownloadStatus and Progress use both channels;
 * the rest use only the row callback. Location, ProgressStatusText and ProgressErrorText are
 * worked out again on each read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.ValvaRia.WebIntegration.WebPublish;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectInfo : INotifyPropertyChanged
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Model.ProjectInfo";

        /// <summary>
        /// These three labels are translated once, when the type is first initialized. A later
        /// change of language does not update them.
        /// </summary>
        public static readonly string LOCATION_WEB = Translation.Txt(CLASS_NAME, "ProjectLocationNameWeb", "ValvaRia Web");
        public static readonly string LOCATION_VX = Translation.Txt(CLASS_NAME, "ProjectLocationNameVX", "ValvaRia VX");
        public static readonly string LOCATION_BOTH = Translation.Txt(CLASS_NAME, "ProjectLocationNameWebAndVX", "Both");

        /// <summary>
        /// -1 means no grid row is assigned. FirePropertyChanged stays silent until
        /// AssignPropertyChangedAction supplies a real index.
        /// </summary>
        private int _rowIndex = -1;
        /// <summary>
        /// Connection to PROJDIR.PDIR_PK
        /// </summary>
        public Guid ProjectId { get; set; }

        public Guid CompanyId { get; set; }

        public Guid WebProjectId { get; set; }

        public string ProjectName { get; set; }

        public string CompanyName { get; set; }

        public string ProjectFolderName { get; set; }

        public string ProjectHistory { get; set; }

        public DateTime? ProjectDate { get; set; }

        public DateTime? ProjectImportDate { get; set; }

        public DateTime? ProjectUpdateDate { get; set; }

        /// <summary>
        /// Without a local modification date this returns an empty string.
        /// </summary>
        public string ProjectLastModifiedDate { 
            // Derived from ProjectLastLocalModifiedDateTime and formatted with the current
            // culture's short date pattern.
            get {
                if (!ProjectLastLocalModifiedDateTime.HasValue)
                {
                    return string.Empty;
                }

                return ProjectLastLocalModifiedDateTime.Value.ToShortDateString();
            }
        }
        /// <summary>
        /// Last local modification date
        /// </summary>
        [Browsable(false)]
        public DateTime? ProjectLastLocalModifiedDateTime { get; set; }
        /// <summary>
        /// Last modification date set in Web
        /// </summary>
        [Browsable(false)]
        public DateTime? ProjectLastWebModifiedDateTime { get; set; }


        [Browsable(false)]
        [Obsolete("This is only for tests - to be removed later and all related Miraculix stuff")]
        public bool MiraculixUpload { get; set; }
        [Browsable(false)]
        public bool IsEnterprise { get; set; }
        /// <summary>
        /// In MBs or GBs, only for display
        /// </summary>
        public string ProjectSize {
            get {
                // Sizes use binary units. 1,610,612,736 bytes gives 1.5 GB. Exactly 1,073,741,824
                // bytes gives 1, which is not above 1, so it is shown as 1024 MB.
                var megabyteSize = DiskUsage / (1024.0 * 1024.0);
                var gigabyteSize = DiskUsage / (1024.0 * 1024.0 * 1024.0);

                if (gigabyteSize > 1)
                {
                    // Rounded to two places and formatted with the current culture, so the decimal
                    // separator can vary.
                    return Math.Round(gigabyteSize, 2).ToString() + " GB";
                }

                megabyteSize = DiskUsage / (1024.0 * 1024.0);
                return Math.Round(megabyteSize, 2).ToString() + " MB";
            }
        }
        /// <summary>
        /// Calculated project usage
        /// </summary>
        public long DiskUsage { get; set; }

        public long WebDiskUsage { get; set; }

        public string ProjectDatabaseType { get; set; }
        /// <summary>
        /// Contains true, if the project is stored also in Web.
        /// </summary>
        public bool IsOnWeb
        {
            get
            {
                return m_isOnWeb;
            }
            set
            {
                // Fires the row callback on every assignment, even when the value has not changed.
                // Location depends on this flag but gets no notice of its own.
                m_isOnWeb = value;
                FirePropertyChanged(nameof(IsOnWeb));
            }
        }
        /// <summary>
        /// Contains true, if the project is stored also locally
        /// </summary>
        public bool IsOnVX
        {
            get
            {
                return m_isOnVX;
            }
            set
            {
                m_isOnVX = value;
                FirePropertyChanged(nameof(IsOnVX));
            }
        }
        public string Location
        {
            get
            {
                // When both flags are false, the last branch is taken, so a project found in
                // neither place still gets the VX label.
                if (IsOnWeb && IsOnVX)
                {
                    return LOCATION_BOTH;
                }
                else if (IsOnWeb)
                {
                    return LOCATION_WEB;
                }
                else
                {
                    return LOCATION_VX;
                }
            }
        }
        /// <summary>
        /// UploadStatus for Upload procedure
        /// </summary>
        public UploadStatus UploadStatus
        {
            get
            {
                return m_uploadStatus;
            }
            set
            {
                // OnWeb writes the backing field directly, so no IsOnWeb notice is sent. This
                // happens even when the status is already OnWeb.
                if(value == UploadStatus.OnWeb)
                {
                    m_isOnWeb = true;
                }
                if (value != m_uploadStatus)
                {
                    // Clearing UploadingText first sends UploadingText and ProgressStatusText
                    // notices while the old status is still set. The two notices after the
                    // assignment then carry the new status. Setting the same status again leaves
                    // the text as it was.
                    this.UploadingText = string.Empty;
                    m_uploadStatus = value;
                    FirePropertyChanged(nameof(UploadStatus));
                    FirePropertyChanged(nameof(ProgressStatusText));
                }
            }
        }
        /// <summary>
        /// DownloadStatus for Download procedure
        /// </summary>
        public DownloadStatus DownloadStatus
        {
            get
            {
                return m_downloadStatus;
            }
            set
            {
                
                // SetProperty assigns the field and raises PropertyChanged, posting it to the UI
                // thread if needed. Only a real change also reaches the row callback.
                if (SetProperty(ref m_downloadStatus, value))
                {
                    FirePropertyChanged(nameof(DownloadStatus));
                }
            }
        }
        public string UploadingText
        {
            get
            {
                return m_uploadingText;
            }
            set
            {
                // There is no equality check, so every assignment sends both notices.
                // ProgressStatusText is included because several status texts embed this value.
                m_uploadingText = value;
                FirePropertyChanged(nameof(UploadingText));
                FirePropertyChanged(nameof(ProgressStatusText));
            }
        }

        public string ProgressStatusText
        {
            get
            {
                // A provider can replace the whole text. If it returns null, the built-in texts
                // below are used.
                if (ProgressStatusTextProvider != null)
                {
                    var teExt = ProgressStatusTextProvider(this);
                    if (teExt != null)
                    {
                        return teExt;
                    }
                }
                // Upload states are tested first. A download text appears only when UploadStatus
                // matches none of the upload cases.
                if(UploadStatus == UploadStatus.AddedToQueue)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_AddedToQueue", "Added to Queue");
                }
                else if(UploadStatus == UploadStatus.Failed)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Failed", "Import failed");
                }
                else if (UploadStatus == UploadStatus.PreparingDataForUpload)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_PreparingDataForUpload", "Preparing data");
                }
                else if (UploadStatus == UploadStatus.Importing)
                {
                    if (!string.IsNullOrEmpty(UploadingText))
                    {
                        // UploadingText is passed as the argument for the {0} slot in the default
                        // text.
                        return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Importing_New", "Importing...{0}", UploadingText);
                    }
                    else
                    {
                        return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Importing_Empty", "Importing");
                    }
                }
                else if (UploadStatus == UploadStatus.Cancelling)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Cancelling", "Cancelling");
                }
                else if (m_uploadStatus == UploadStatus.OnWeb)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Submitted", "Submitted");
                }

                else if (UploadStatus == UploadStatus.Uploading)
                {
                    // A null or empty UploadingText, as left by a status change, falls back to the
                    // default text.
                    return !string.IsNullOrEmpty(UploadingText) ? UploadingText : Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Uploading", "Uploading files");
                }
                else if (UploadStatus == UploadStatus.Cancelled)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectsStatus_Canceled", "Canceled");
                }
                else if (UploadStatus == UploadStatus.WaitingForImport)
                {
                    // UploadingText follows on a new line. When it is empty, the result ends with
                    // a bare line break.
                    return
                        Translation.Txt(CLASS_NAME, "UploadProjectsStatus_WaitingForImport", "Waiting for import") 
                        + Environment.NewLine 
                        + UploadingText;
                }
                else if (UploadStatus == UploadStatus.WebValidationFailed)
                {
                    return Translation.Txt(CLASS_NAME, "UploadProjectStatus_WebValiationFailed", "Web validation failed");
                }
                else if (DownloadStatus == DownloadStatus.AddedToQueue)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_AddedToQueue", "Added to Queue");
                }
                else if (DownloadStatus == DownloadStatus.Failed)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_Failed", "Download Failed");
                }
                else if (DownloadStatus == DownloadStatus.PreparingDataForDownload)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_PreparingDataForUpload", "Preparing data");
                }
                else if (DownloadStatus == DownloadStatus.DbPreparation)
                {
                    // DbPreparation uses the same key and text as PreparingDataForDownload, so
                    // both states show the same label.
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_PreparingDataForUpload", "Preparing data");
                }
                else if (DownloadStatus == DownloadStatus.Cancelling)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_Cancelling", "Cancelling");
                }
                else if (DownloadStatus == DownloadStatus.OnVx)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_OnVx", "OnVX");
                }
                else if (DownloadStatus == DownloadStatus.Downloading)
                {
                    // Unlike the Uploading case, only null falls back here. The empty string that
                    // an UploadStatus change leaves in UploadingText is returned as an empty
                    // label.
                    return UploadingText ?? Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_Downloading", "Downloading");
                }
                else if (DownloadStatus == DownloadStatus.Canceled)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_Canceled", "Canceled");
                }
                else if (DownloadStatus == DownloadStatus.Attaching)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadProjectsStatus_Attaching", "Attaching");
                }

                // Reached when neither status matches any case above.
                return string.Empty;
            }
        }
        [Browsable(false)]
        public Func<ProjectInfo, string> ProgressStatusTextProvider { get; set; }

        public UploadError UploadError
        {
            get
            {
                // While UploadStatus holds its default value, the stored error reads as None. The
                // error is kept, not cleared, and shows again once the status changes.
                if(UploadStatus != default(UploadStatus))
                {
                    return m_uploadError;
                }
                else
                {
                    return UploadError.None;
                }
            }
            set
            {
                m_uploadError = value;
                // Sends no notice for ProgressErrorText, even though that property reads this
                // value.
                FirePropertyChanged(nameof(UploadError));
            }
        }
        public string UploadErrorCustomText { get; set; }

        public DownloadError DownloadError
        {
            get
            {
                if (DownloadStatus != default(DownloadStatus))
                {
                    return m_downloadError;
                }
                else
                {
                    return DownloadError.None;
                }
            }
            set
            {
                m_downloadError = value;
                FirePropertyChanged(nameof(DownloadError));
            }
        }

        public string ProgressErrorText
        {
            get
            {
                // Upload errors come first. A download error is reported only when UploadError,
                // after the masking in its getter, is none of the four upload cases handled here.
                if (UploadError == UploadError.ConnectionFailed)
                {
                    return Translation.Txt(CLASS_NAME, "UploadFailedError_FtpConnectionFailed", "Can't connect to server");
                }
                else if (UploadError == UploadError.DbIntegrityCheckFailed)
                {
                    return Translation.Txt(CLASS_NAME, "UploadFailedError_DbIntegrityCheckFailed", "Database integrity check failed");
                }
                
                else if (UploadError == UploadError.DbPreparationFailed)
                {
                    return Translation.Txt(CLASS_NAME, "UploadFailedError_DbPreparationFailed", "Preparation project database for upload failed");
                }
                else if (UploadError == UploadError.NotEnoughSpace)
                {
                    return Translation.Txt(CLASS_NAME, "UploadFailedError_NotEnoughSpace", "Not enough space, please upgrade account");
                }

                else if (DownloadError == DownloadError.ConnectionFailed)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadError_ConnectionFailed", "Can't connect to server");
                }
                else if (DownloadError == DownloadError.ConnectionToDatabaseFailed)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadError_ConnectionToDatabaseFailed", "Can't connect to the database");
                }
                else if (DownloadError == DownloadError.MoveTemporaryDataFailed)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadError_MoveTemporaryDataFailed", "Can't copy data to target folder");
                }
                else if (DownloadError == DownloadError.BackupFailed)
                {
                    return Translation.Txt(CLASS_NAME, "DownloadError_BackupFailed", "Can't backup database folder");
                }
                else if (DownloadError == DownloadError.BackupRestoreFailed)
                {
                    // Uses its own translation key, separate from BackupFailed.
                    return Translation.Txt(CLASS_NAME, "DownloadError_BackupRestoreFailed", "Can't restore database folder. Please try to restore database manualy");
                }

                // Any error without a case here, including None, gives an empty string.
                return string.Empty;
            }
        }


        public double Progress
        {
            get
            {
                // The getter writes m_progress as a side effect and sends no notice. The zero
                // check runs second, so it wins. Example: with UploadStatus OnWeb and
                // DownloadStatus Failed, the result is 0, and m_progress stays 0 afterwards.
                if(UploadStatus == UploadStatus.OnWeb || 
                   DownloadStatus == DownloadStatus.OnVx)
                {
                    m_progress = 100;
                }

                if (new[] { UploadStatus.Cancelled, UploadStatus.Failed, UploadStatus.WaitingForImport }.Contains(UploadStatus) ||
                    new[] { DownloadStatus.Canceled, DownloadStatus.Failed}.Contains(DownloadStatus))
                {
                    m_progress = 0;
                }

                return m_progress;
            }
            set
            {
                
                // Only a positive value moves a Preparing status forward, through the status
                // setters and their notices, and stamps ProgressLastUpdate with local time. A
                // value of 0 or less changes neither.
                if (value > 0) //We have value, so definetely the progress is in progress...
                {
                    if(UploadStatus == UploadStatus.PreparingDataForUpload)
                    {
                        UploadStatus = UploadStatus.Uploading;
                    }
                    if(DownloadStatus == DownloadStatus.PreparingDataForDownload)
                    {
                        DownloadStatus = DownloadStatus.Downloading;
                    }

                    ProgressLastUpdate = DateTime.Now;
                }
                
                // Compared with the field as last written, which may be the 100 or 0 forced by an
                // earlier getter read.
                if (SetProperty(ref m_progress, value))
                {
                    FirePropertyChanged(nameof(Progress));
                }
            }
        }

        /// <summary>
        /// Keeps DateTime's default value until the first positive Progress assignment.
        /// </summary>
        internal DateTime ProgressLastUpdate { get; private set; }

        /// <summary>
        /// Runs the row callback at once on the calling thread, without the marshalling that
        /// SetProperty applies.
        /// </summary>
        private void FirePropertyChanged(string name)
        {
            if (PropertyChangedAction != null && _rowIndex != -1)
            {
                PropertyChangedAction(name, _rowIndex);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal string InternalKey {
            get { 
                // Both GUIDs print in the default 36-character form with no separator. The key is
                // therefore always 72 characters, and each part can be read back by position.
                return $"{ProjectId}{CompanyId}";
            }
        }

        public override string ToString()
        {
            return $"Id :{ProjectId}, Project: {ProjectName}";
        }

        private ISynchronizeInvoke _invokeOnUi;
        private Action<string, int> PropertyChangedAction;

        /// <summary>
        /// Until this is called, every FirePropertyChanged notice is dropped. The callback receives
        /// the property name and this row index.
        /// </summary>
        public void AssignPropertyChangedAction(Action<string, int> updateCell, int index)
        {
            this.PropertyChangedAction = updateCell;
            this._rowIndex = index;
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value equals the field under the default
        /// comparer. CallerMemberName makes the event carry the name of the calling property, for
        /// example Progress.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            
            field = value;

            if (_invokeOnUi != null && _invokeOnUi.InvokeRequired)
            {
                // BeginInvoke does not wait, so a handler may run after later assignments. It
                // should read the current value rather than assume the one that triggered it.
                _invokeOnUi.BeginInvoke(new MethodInvoker(() => OnPropertyChanged(propertyName)), null);
            }
            else
            {
                OnPropertyChanged(propertyName);
            }
            return true;
        }

        internal void SetInvokedItem(ISynchronizeInvoke invoke)
        {
            // BindingListInvoked.SetInvokedItem sets this for items already in its list. Without
            // it, SetProperty raises PropertyChanged on whatever thread made the assignment.
            this._invokeOnUi = invoke;
        }


        private bool m_isOnWeb;
        private bool m_isOnVX;
        
        private UploadStatus m_uploadStatus;
        private DownloadStatus m_downloadStatus;
        private string m_uploadingText;
        
        private UploadError m_uploadError;
        private DownloadError m_downloadError;
        
        /// <summary>
        /// Also written by the Progress getter.
        /// </summary>
        private double m_progress;
    }
}
