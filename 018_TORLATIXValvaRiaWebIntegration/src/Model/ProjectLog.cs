/*
 * Holds one web log entry for a project. It builds the display line from the entry type, the user
 * name and, for sent links, the Data value.
 */
using System;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class ProjectLog
    {
        public DateTimeOffset DownloadDate { get; set; }
        public string UserName { get; set; }
        public string Text
        {
            get
            {
                var logMessage = string.Empty;
                // Each case uses its own translation key, with the default text shown when no
                // translated value exists for it.
                switch (Type)
                {                  
                    // Every case except ProjectLinkSent breaks to the shared ending, which adds
                    // the user name. A type with no case leaves the message empty, which gives
                    // just ": " followed by the name.
                    case WebProjectLogType.ProjectDownloaded:
                        logMessage = Translation.Txt("ProjectModel", "HomeDownloadProjectLog", "Download Project");
                        break;
                    case WebProjectLogType.ProjectToolDownload:
                        logMessage = Translation.Txt("ProjectModel", "HomeDownloadToolLog", "Download Tool");
                        break;
                    case WebProjectLogType.ProjectUserView:
                        logMessage = Translation.Txt("ProjectModel", "HomeSubUserViewLog", "Sub-User View");
                        break;
                    case WebProjectLogType.ProjectGuestView:
                        logMessage = Translation.Txt("ProjectModel", "HomeGuestLinkViewLog", "Guest Link View");
                        break;
                    case WebProjectLogType.ProjectLinkSent:
                        logMessage = Translation.Txt("ProjectModel", "HomeGuestLinkSentLog", "Guest Link Sent");
                        // Data takes the place of the user name here. Data abc gives "Guest Link
                        // Sent: abc", and null Data gives "Guest Link Sent" alone.
                        logMessage += Data != null ? ": " + Data : string.Empty;
                            return logMessage;
                    case WebProjectLogType.ProjectAssigned:
                        logMessage = Translation.Txt("ProjectModel", "HomeSharedWithSubUserLog", "Shared With Sub-User");
                        break;
                }

                // Example: ProjectDownloaded with user name X gives "Download Project: X" with the
                // default text.
                return logMessage + ": " + UserName;
            }
        }
        public WebProjectLogType Type { get; set; }
        public string Data { get; set; }
    }
}
