/*
 * Supplies the user-facing CleverScan texts for the services in this folder. Each text is fetched
 * from Translation using a class key, a message key and an English default. Every member is
 * evaluated on each read, so nothing is cached and the text comes from Translation at the moment
 * it is used. Members with parameters hand their values to Translation along with a default that
 * contains placeholders such as {0}.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan
{
    internal static class CsTranslations
    {
        /// <summary>
        /// Class key shared by most entries. Entries that pass 'AttachScanService' instead are
        /// looked up under that key.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.CleverscanInteraction";
        public static string CleverScanIsLoading => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanLoaded", "CleverScan is loading");
        public static string CleverScanNotInstalled => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanNotFound", "CleverScan is not installed");
        public static string FailedToStartCleverscan => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanError", "Failed to start CleverScan");
        public static string CleverScanStartCancelledByUser => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanStartCancel", "CleverScan start was cancelled by user");
        public static string TimedOutWaitingForCsInitialization => Translation.Msg(CLASS_NAME, "StartInterface_TimeoutOutInitialization", "Timed out waiting for CleverScan initialization");
        /// <summary>
        /// Shown by StopCleverScan only when a CleverScan process was found and asked to close.
        /// </summary>
        public static string CleverScanStopped => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanStopped", "CleverScan stopped");
        /// <summary>
        /// CleverScanRunning and CleverScanNotRunning are the notices EnsureCleverScanIsRunning
        /// shows for its two simple cases.
        /// </summary>
        public static string CleverScanRunning => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanRunning", "CleverScan running");
        public static string CleverScanNotRunning => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanNotRunning", "CleverScan not running");
        public static string ScanCouldNotBeLoaded => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ScanNotLoadable", "Scan could not be loaded");
        public static string TimedOutWaitingForProjectLoad => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_TimedOutForScanLoad", "Timed out waiting for CleverScan to load project");
        /// <summary>
        /// The disc number fills {0}, and the \n in the default splits the message over two lines.
        /// </summary>
        public static string PleaseInsertDisc(string targetDiskNumber) => Translation.Msg(CLASS_NAME, "GetMediaFile_ViewerRequireDisk", "The required media file is on {0}.\nPlease insert the correct DISK and try again.", targetDiskNumber);
        public static string NoFolderFoundForCsProject => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ProjectFolderNotFound", "No project folder found for CleverScan");
        public static string WaitingForCsToLoad => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_CleverScanWaitingLoad", "Waiting for CleverScan to load");
        /// <summary>
        /// Shown by EnsureCleverScanIsRunning when a CleverScan exists but none was started by this
        /// process, just before the restart.
        /// </summary>
        public static string NoRunningCsFoundRestart => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_CleverScanNoRunning", "No CleverScan found running. Restart.");
        /// <summary>
        /// Only the fixed phrase goes through Translation. The ': ' and the folder are appended
        /// afterwards, so with the default text the result reads 'Loading scan in CleverScan: '
        /// followed by the folder.
        /// </summary>
        public static string LoadingScanInSc(string scanProjectFolder) => Translation.Msg(CLASS_NAME, "LoadCurrentManhole_ManholeFolder", "Loading scan in CleverScan") + ": " + scanProjectFolder;
        public static string CsProjectLoaded => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanProjectLoaded", "CleverScan project loaded");
        /// <summary>
        /// CsOpened and CsInitialized are shown by CleverScanRunnerService after the opened and
        /// initialized stages of its start handshake.
        /// </summary>
        public static string CsOpened => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanOpened", "CleverScan opened");
        public static string CsInitialized => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanInitialized", "CleverScan initialized");
        public static string CsClosed => Translation.Msg(CLASS_NAME, "StartInterface_CleverScanClosed", "CleverScan closed");
        public static string NewScanAttached => Translation.Msg(CLASS_NAME, "AttachScan_NewCSScan", "New scan has been attached");

        public static string ScanForNodeUpdated => Translation.Msg(CLASS_NAME, "AttachScan_UpdateCSScan", "Scan has been updated for the node");
        public static string FailedToAttachScan => Translation.Msg(CLASS_NAME, "AttachScan_Failed", "Failed to attach scan");
        public static string UserAbortedAddingScan => Translation.Msg(CLASS_NAME, "AttachScan_UserCancelled", "User aborted adding scan");
        public static string NoCatalogHelperFound => Translation.Msg(CLASS_NAME, "CleverScanInterface_UpdateObservation", "No catalog helper object found");
        public static string ScanAlreadyAttached => Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Caption", "Scan already attached");
        public static string ScanAlreadyAttachedQuestion(string name) => Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Message", "Scan '{0}' is already attached. Do you want to overwrite it?", name);
        public static string CopyFileProgress(string fileName) => Translation.Alt(CLASS_NAME, "SelectExternalMediaFile_CopyFileProgress", "Import file '{0}'", fileName);

        public static string OverwriteVideoQuestion =>
                Translation.Txt(CLASS_NAME, "MsgConfirmOverwriteVideo", "Replace existing observation video with scan video?");

        /// <summary>
        /// Matches the LoadScanService check that refuses to load when two or more undeleted
        /// CleverScan observations belong to one inspection.
        /// </summary>
        public static string MoreThanOneScanIsAttachedToInspection =>
                Translation.Msg(CLASS_NAME, "LoadCurrentManhole_MoreThanOneScanAttached", "There is more than one scan attached to inspection, please remove other CleverScan projects");

        public static string ScanAlreadyAttachedToInspection =>
                Translation.Txt("AttachScanService", "AlreadyAttachedPopup_Caption", "Scan is already attached to inspection");

        public static string CreateNewInspection =>
                Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_CreateNewInspection", "Create new inspection");

        public static string ReplaceScanKeepObservations =>
                Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_ReplaceScanKeepObs", "Replace existing scan but keep observations/node parts");

        public static string ReplaceScanRemoveObservations =>
                Translation.Txt(CLASS_NAME, "AlreadyAttachedPopup_ReplaceScanRemoveObs", "Replace existing scan and remove existing observations/node parts");

        /// <summary>
        /// The default text states the layout expected inside the zip: scans, then a project
        /// folder, then export.x3d.
        /// </summary>
        public static string ZipDoesNotContainCsProject =>
                Translation.Msg(CLASS_NAME, "AttachScan_ZipDoesNotContainCsProject",
                "Zip does not contain clever scan project\nProject should be located in scans / some_project_name / export.x3d in zip file");

        public static string ExtractingCsProjectFromArchive =>
                Translation.Msg(CLASS_NAME, "AttachScan_ExtractingScanFromArchive", "Extracting CleverScan project from archive");

        public static string EnterStrangGroupTitle =>
                Translation.Txt(CLASS_NAME, "EnterStrangGroupTitle", "Enter strang group");

        public static string EnterStrangGroupMessage =>
                Translation.Txt(CLASS_NAME, "EnterStrangGroupMessage", "Please enter value that will be used for Group field.");

        /// <summary>
        /// Shown by CleverScanRunnerService in a warning box when the process start fails with one
        /// of the two native error codes it checks.
        /// </summary>
        public static string CantStartCSAsAdmin => Translation.Tip(CLASS_NAME, "FailedToStartCSAsAdmin", "CleverScan was marked to be run as Administrator. It's not allowed with current user permissions.");

        public static string OverwriteCoordinatesMessageCaption() => Translation.Txt(CLASS_NAME, "OverwriteCoordinatesMessageCaption", "Overwriting node position");

        /// <summary>
        /// Formats both points itself with at most two decimals before passing them on; for
        /// example, X of 7.123 becomes 'x:7.12' and X of 4 becomes 'x:4'. The node key and the two
        /// strings fill {0}, {1} and {2}.
        /// </summary>
        public static string OverwriteCoordinatesMessageText(string nodeKey, Point3D oldPoint, Point3D newPoint)
        {
            var oldPointString = $"x:{oldPoint.X:0.##} y:{oldPoint.Y:0.##} Z:{oldPoint.Z:0.##}";
            var newPointString = $"x:{newPoint.X:0.##} y:{newPoint.Y:0.##} Z:{newPoint.Z:0.##}";

            return Translation.Msg(CLASS_NAME, "OverwriteCoordinatesMessageText", "Do you want to overwrite '{0}' node position?\nOld position {1}\nNew position {2}", nodeKey, oldPointString, newPointString);
        }

        public static string UpdateCoordiantesReceived(string coordinates) =>
            Translation.Msg(CLASS_NAME, "CleverScanInterface_UpdateCoordinates", "Received and updated coordinates from {0}.", coordinates);

        /// <summary>
        /// Passes the Version object itself as the {0} argument.
        /// </summary>
        internal static string CleverScanVersionTooOld(System.Version version) => Translation.Txt(CLASS_NAME, "StartInterface_CleverScanVersionTooOld", "CleverScan version '{0}' is not longer supported by Valvaria VX. Please Update CleverScan", version);
    }
}
