/*
 * Translated section labels for the database info window, looked up once under this class's full
 * name with English defaults.
 */
namespace Valvaria.Merger.App.Features.DatabaseInfo
{
    using TORLATIX.Core;
    using System.Resources;


    public class DatabaseInfoWindowTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.DatabaseInfo.DatabaseInfoWindowTranslations";

        public static readonly string UserDatabaseText = Translation.Txt(CLASS_NAME, "UserDatabaseText", "User database:");
        public static readonly string MetaDatabaseText = Translation.Txt(CLASS_NAME, "MetaDatabaseText", "Meta database:");
    }
}
