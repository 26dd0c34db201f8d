// The states of the web projects' transfers and records, as the web integration's code sets and
// reads them, each in the namespace its readers import.

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>Where a project stands on its way to the web.</summary>
    public enum UploadStatus
    {
        None,
        NotExist,
        AddedToQueue,
        PreparingDataForUpload,
        Uploading,
        WaitingForImport,
        Importing,
        OnWeb,
        WebValidationFailed,
        Failed,
        Cancelling,
        Cancelled,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>Why a project's upload stopped.</summary>
    public enum UploadError
    {
        None,
        ConnectionFailed,
        NotEnoughSpace,
        DbPreparationFailed,
        DbIntegrityCheckFailed,
    }

    /// <summary>What happened to a web project, as its log lists it.</summary>
    public enum WebProjectLogType
    {
        ProjectAssigned,
        ProjectDownloaded,
        ProjectGuestView,
        ProjectUserView,
        ProjectLinkSent,
        ProjectToolDownload,
    }

    /// <summary>How far the web has got with a project's upload.</summary>
    public enum ProjectUploadProgressStatus
    {
        Waiting,
        Processing,
        Success,
        Fail,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>Where a web project stands on its way to this program.</summary>
    public enum DownloadStatus
    {
        None,
        AddedToQueue,
        PreparingDataForDownload,
        Downloading,
        DbPreparation,
        Attaching,
        OnVx,
        Failed,
        Cancelling,
        Canceled,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish.Models
{
    /// <summary>How an upload of a project's files ended.</summary>
    public enum UploadProjectStatus
    {
        Succeeded,
        Failed,
        Cancelled,
    }

    /// <summary>How a download of a project's files ended.</summary>
    public enum DownloadProjectStatus
    {
        Unknown,
        Succeeded,
        Failed,
        Cancelled,
    }

    /// <summary>What a transfer progress report asks of the progress display.</summary>
    public enum ProgressType
    {
        Progress,
        ClearAllProgress,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    /// <summary>Where an enterprise work order stands between office and field.</summary>
    public enum EnterpriseProjectStatus
    {
        Draft,
        InProgress,
        ReturnedFromField,
        Submitted,
        ReadyToReview,
    }

    /// <summary>Where an enterprise master project stands.</summary>
    public enum MasterProjectStatus
    {
        Unknown,
        InProgress,
    }

    /// <summary>What an enterprise work order's upload carries.</summary>
    public enum UploadType
    {
        Full,
        WithoutMedia,
    }
}
