// The choices the web models carry, as the web integration's code sets and reads them, each in the
// namespace its readers import.

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>Why a web project's download stopped.</summary>
    public enum DownloadError
    {
        None,
        ConnectionFailed,
        ConnectionToDatabaseFailed,
        MoveTemporaryDataFailed,
        BackupFailed,
        BackupRestoreFailed,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    /// <summary>Which web projects a search returns, by whether this program has them too.</summary>
    public enum VXFilterOption
    {
        ProjectsNotExists,
        ProjectsExist,
    }

    /// <summary>What a local project file is, by its folder and extension.</summary>
    public enum FileType
    {
        Other,
        PictureFile,
        VideoFile,
        DatabaseFile,
        XmlFile,
        /// <summary>
        /// A file that goes to the web's file storage every time, as it is; LocalFile gives no project file this type (an
        /// other file is compared with the web's copy by its key and size).
        /// </summary>
        S3File,
    }

    /// <summary>Where a web notification is shown.</summary>
    public enum NotificationDeviceType
    {
        Web,
        VX,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.WebApi
{
    /// <summary>What a company's setting makes of a project that fails its validation before upload.</summary>
    public enum ValidationPolicy
    {
        Disabled,
        AllowOnFailure,
        DenyOnFailure,
    }
}

namespace TORLATIX.Net.Const
{
    /// <summary>The kind of a web licence.</summary>
    public enum LicenseType
    {
        Basic,
        Trial,
    }
}

namespace TORLATIX.Net.Attributes
{
    /// <summary>Names the translation (class and key) of a model's text property.</summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class LocalizationAttribute : System.Attribute
    {
        public LocalizationAttribute(string className, string key)
        {
            ClassName = className;
            Key = key;
        }

        public string ClassName { get; }
        public string Key { get; }
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.WebPublish
{
    /// <summary>What an upload sends: the whole project or its database alone.</summary>
    public enum UploadFiles
    {
        All,
        OnlyDb,
    }
}

namespace TORLATIX.ValvaRia.WebIntegration.Enterprise.EnterpriseApi.Model
{
    /// <summary>Where an enterprise work order was changed.</summary>
    public enum EnterpriseSource
    {
        Web,
        VXDesktop,
    }

    /// <summary>How a work order status change ended on the web.</summary>
    public enum ChangeProjectStatusResult
    {
        Ok,
        AlreadyInStatus,
        Exception,
    }

    /// <summary>How assigning a work order to this truck (licence alias and hardware) ended.</summary>
    public enum AssignTruckResult
    {
        Success,
        HardwareIdIsEmpty,
        WorkOrderDoesNotExist,
        AliasIsEmpty,
    }

    /// <summary>The server job a work order's creation is at.</summary>
    public enum ProjectJobType
    {
    }
}
