/*
 * Holds the translated captions and tooltips for choosing source and target projects. Each field
 * is resolved once, when the type is first used, through Translation.Txt with this class's full
 * name, a key and English text.
 */
using TORLATIX.Core;

namespace Valvaria.Merger.App.Features.MergeConfigurator
{
    public class SourceProjectSelectionResourcesTranslations
    {
        private const string CLASS_NAME = "Valvaria.Merger.App.Features.MergeConfigurator.SourceProjectSelectionResourcesTranslations";
        public static readonly string SelectTargetFileText = Translation.Txt(CLASS_NAME, "SelectTargetFileText", "Select Target File");
        /// <summary>
        /// This tooltip and the one two lines below split projects into files (Sql CE, SQLite) and
        /// remote databases (SqlServer).
        /// </summary>
        public static readonly string AddProjectFromFileToolTip = Translation.Txt(CLASS_NAME, "AddProjectFromFileToolTip", "Add project from file (Sql CE, SqLite)");
        public static readonly string SelectTargetDatabaseText = Translation.Txt(CLASS_NAME, "SelectTargetDatabaseText", "Select Target Database");
        public static readonly string AddProjectFromRemoteDatabaseToolTip = Translation.Txt(CLASS_NAME, "AddProjectFromRemoteDatabaseToolTip", "Add project from remote database (SqlServer)");
        public static readonly string AddSourceFileText = Translation.Txt(CLASS_NAME, "AddSourceFileText", "Add Source File");
        /// <summary>
        /// The key is spelled with a lowercase final "text", and a translation entry must match it
        /// exactly.
        /// </summary>
        public static readonly string AddSourceDatabasetext = Translation.Txt(CLASS_NAME, "AddSourceDatabasetext", "Add Source Database");

    }
}
