/*
 * Holds the project layer's log and message text as public static strings. Entries containing {0},
 * {1} or {2} are composite format strings for string.Format, so callers must pass at least that
 * many arguments.
 */
namespace Valvaria.Project.Shared
{
    public static class ValvaRiaProjectTranslations
    {
        /// <summary>
        /// These fields are static but neither const nor readonly, so any code can replace the text
        /// at run time.
        /// </summary>
        public static string CreatingDbContextLog        = "Creating DbContext for User dbs";
        public static string CreatingUserDbLog           = "Creating User db [{0}]";
        public static string CreatingDbContextMetaLog    = "Creating DbContext for Meta db";
        /// <summary>
        /// Ends in a newline so that further text starts on its own line.
        /// </summary>
        public static string BrokenConstraintsMessage    = "Broken constraints found:\n";
        public static string IntegrityFailedMessage      = "Integrity check Failed";
        public static string DatabaseNameMessage         = "{0} database: ";
        public static string CreatingMetaDbLog           = "Creating Meta db [{0}]";
        public static string FailGetTemplateLog          = "Failed to get template id:";
        public static string FailGetSchemaVersionLog     = "Failed to get schema version:";
        public static string FailGetShortNameLog         = "Failed to get short name:";
        public static string FailGetProjectPathLog       = "Failed to get project path:";
        /// <summary>
        /// Needs three format arguments. The adjacent literals are joined into one string at
        /// compile time.
        /// </summary>
        public static       string CheckReturnCodeFailedMessage      = "SQLite statement failed on check.\n" +
                                                                       "Please contact support to fix database.\n"+
                                                                       "{0} code: {1} {2}";
        /// <summary>
        /// Takes one argument, the type that could not be mapped.
        /// </summary>
        public static       string BindParameterFailedMessage        = "Error while trying to bind parameter to SQLite statment.\n"+
                                                                       "Cannot map object of type {0}";
        public static       string RemovingTemporaryDB               = "Removing temporary databse: {0}";
        public static       string RemovingTemporaryDBError          = "Error removing temporary databse: {0}";
    }
}
