/*
 * Builds SQL text that switches constraint checking off or on for a table, matched to the database
 * type. The two methods mirror each other.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.Database;

namespace Valvaria.Project.Helpers
{
    public static class SqlQueryHelper
    {
        // See https://msdn.microsoft.com/en-us/library/cc645614.aspx for more information on disable.
        public static string DisableConstraintQuery(DatabaseType databaseType, TableModel tableModel, string constraintName = "ALL")
        {
            switch (databaseType)
            {
                case DatabaseType.SqLite:
                    return $"PRAGMA foreign_keys = OFF;";
                case DatabaseType.SqlServer:
                    // The table name is bracket-quoted, while constraintName is inserted as given.
                    // The default ALL covers every constraint on the table.
                    return $"ALTER TABLE [{tableModel.Name}] NOCHECK CONSTRAINT {constraintName}; ";
                default:
                    // Any other database type yields an empty string rather than an error.
                    return string.Empty;
            }
        }

        // See https://msdn.microsoft.com/en-us/library/cc645614.aspx for more information on enable.
        public static string EnableConstraintQuery(DatabaseType databaseType, TableModel tableModel, string constraintName = "ALL")
        {
            switch (databaseType)
            {
                case DatabaseType.SqLite:
                    return $"PRAGMA foreign_keys = ON;";
                case DatabaseType.SqlServer:
                    // WITH CHECK makes SQL Server validate existing rows as the constraints are
                    // re-enabled. The statement fails if rows written while checking was off break
                    // them.
                    return $"ALTER TABLE [{tableModel.Name}] WITH CHECK CHECK CONSTRAINT {constraintName}; ";
                default:
                    return string.Empty;
            }
        }
    }
}
