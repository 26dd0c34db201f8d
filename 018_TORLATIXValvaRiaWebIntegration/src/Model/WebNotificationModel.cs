/*
 * Holds one web notification with its validity window and target device type, and shares one
 * translated title across all notifications.
 */
using System;
using TORLATIX.Core;
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebNotificationModel
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.WebIntegration.Model.WebNotificationModel";

        /// <summary>
        /// Static, so the translated title is fetched once when the type initializes and is shared
        /// by every instance.
        /// </summary>
        public static string Title = Translation.Txt(CLASS_NAME, "WebNotificationTitle", "WEB notification");
        public Guid Id { get; set; }
        public NotificationDeviceType DeviceType { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }

        string _content;

        /// <summary>
        /// Contains content for web notification. Line breaks are converted into HTML line breaks.
        /// </summary>
        public string Content
        {
            get => _content;
            // Example: "a\nb" is stored and read back as "a<br />b"; the original line breaks are
            // not kept.
            set => _content = value.Replace("\n", "<br />");
        }
    }
}
