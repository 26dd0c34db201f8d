/*
 * Holds the user-facing strings shared by common views as static readonly fields. Each field is
 * set once, when the class is first used, by a call to Txt with the class's full name, a key and
 * an English default text.
 */
using static TORLATIX.Core.Translation;

namespace Valvaria.Merger.App.Features.Common
{
    public static class CommonViewsTranslations
    {
        /// <summary>
        /// Passed first to every Txt call below; it is a literal string, so renaming or moving the
        /// class leaves it unchanged unless it is edited too.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.Common.CommonViewsTranslations";
        public static readonly string AddRemoteDatabaseProjectText = Txt(CLASS_NAME, "AddRemoteDatabaseProjectText", "Add remote database project");
        public static readonly string AddPresentTooltip = Txt(CLASS_NAME, "AddPresentTooltip", "Add present");
        public static readonly string SavePresentTooltip = Txt(CLASS_NAME, "SavePresentTooltip", "Save present");
        public static readonly string DeletePresentTooltip = Txt(CLASS_NAME, "DeletePresentTooltip", "Delete present");
        public static readonly string TestConnectionText = Txt(CLASS_NAME, "TestConnectionText", "Test connection");
        public static readonly string FailedConnectDatabaseText = Txt(CLASS_NAME, "FailedConnectDatabaseText", "Failed to connect to database server:");
        public static readonly string CommonViewsPresetText = Txt(CLASS_NAME, "CommonViewsPresetText", "Preset:");
        /// <summary>
        /// Here and in the next three fields the key passed to Txt differs from the field name; the
        /// key string is what Txt receives, so renaming a field alone does not change it.
        /// </summary>
        public static readonly string ServerAddressHint = Txt(CLASS_NAME, "ServerAddressHintNew2", "Server name, for example: localhost");
        public static readonly string ServiceNameHint = Txt(CLASS_NAME, "ServiceNameHint", "Service/Server instance name, for example: SQLEXPRESS");
        public static readonly string DatabaseHint = Txt(CLASS_NAME, "DatabaseHintNew", "Project's database name");
        public static readonly string UserNameHint = Txt(CLASS_NAME, "UserNameHintNew", "Username (optional)");
        public static readonly string PasswordHint = Txt(CLASS_NAME, "PasswordHintNew", "Password (optional)");
        public static readonly string DatabaseText = Txt(CLASS_NAME, "DatabaseText", "Database:");
        public static readonly string OKText = Txt(CLASS_NAME, "OKText", "OK");
        public static readonly string ItemsPerPageText = Txt(CLASS_NAME, "ItemsPerPageText", "Rows per page");
    }
}
