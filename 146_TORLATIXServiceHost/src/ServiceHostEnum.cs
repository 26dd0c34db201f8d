namespace TORLATIX.ServiceHost {
    /// <summary>
    /// Data type of the JobIntervall, use for comparison and link to running thread tasks.
    /// </summary>
    public enum ServiceHostJobIntervall {
        /// <summary>
        /// Undefined is 0, the default for a field that was never assigned.
        /// </summary>
        Undefined, OnlyOnce, EveryHour, EveryDay, EveryWeek, EveryMonth, EveryYear
    }
    
    
    /// <summary>
    /// Data type of the JobType, use for comparison and link to running thread 
    /// tasks.
    /// </summary>
    public enum ServiceHostJobType {
        Undefined, Internal, Single, Timed, Auto
    }
    
    /// <summary>
    /// ServiceHostMaintenance by Transfer, used for JobParam MaintenanceMode.
    /// </summary>
    public enum ServiceHostMaintenance {
        Undefined, FolderBrowser, FileBrowser, ServerBrowser, FolderCopy, FileCopy,
        FolderDelete, FileDelete, TriggerPath
    }
    
    /// <summary>
    /// ServiceHostTransferType by Transfer, used for JobParam TransferMode.
    /// </summary>
    public enum ServiceHostTransferType {
        /// <summary>
        /// Undefined and FileTransfer both have the value 0, so they compare equal, and a default
        /// or unset TransferMode reads as FileTransfer. The later members follow on as 1, 2 and 3.
        /// </summary>
        Undefined, FileTransfer=0, NetTransfer, FTPTransfer, SFTPTransfer
    }
    
    /// <summary>
    /// ServiceJobParamTrigger by Notification, used for JobParam MessageMode.
    /// </summary>
    public enum ServiceJobParamTrigger {
        Undefined, Start, Done, Wait, Failed, Error
    }
    
    /// <summary>
    /// Real JobTask use type, discovered by all tasks in workflow. 
    /// Define is needed for jobparam load.
    /// </summary>
    public enum ServiceJobParamType {
        /// <summary>
        /// Values are implicit ordinals, so inserting or reordering members shifts the numbers of
        /// every member after that point.
        /// </summary>
        Undefined, Transfer, Converter, Merger, Distribution, Import, Export, 
        Maintenance, UploadMediaFiles, CityworksExport
    }
}
