/*
 * Maps local database file extensions to database types and back. Supported extensions sit in one
 * dictionary and retired ones in another. This lets a retired extension raise a specific
 * out-of-support error instead of the generic unknown-extension one. GetDatabaseFileExtension
 * searches only the supported map.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.ErrorHandling;
using System;
using System.Collections.Generic;
using System.IO;

namespace Valvaria.Project.Helpers
{
    public static class ValvariaProjectHelpers
    {
        private static Dictionary<string, DatabaseType> FileExtensionToDatabaseType = 
            new Dictionary<string, DatabaseType>()
            {
                {".db3", DatabaseType.SqLite}
            };

        private static Dictionary<string, DatabaseType> FileExtensionToDatabaseTypeOutOfSupport =
            new Dictionary<string, DatabaseType>()
            {
                {".sdf", DatabaseType.SqlCe}
            };

        /// <summary>
        /// Gets the project type based on the filename.
        /// Throws an exception if project type is not specified.
        /// </summary>
        /// <param name="path">A full path to the project.</param>
        /// <returns>The project type based on the filename.</returns>
        public static DatabaseType GetLocalProjectTypeFromFilename(string path)
        {
            // Lower-casing makes the lookup case-insensitive, e.g. Project.DB3 gives .db3. A path
            // with no extension gives an empty string, which falls through to the final throw.
            string extension = Path.GetExtension(path).ToLower();
            if (FileExtensionToDatabaseType.TryGetValue(extension, out DatabaseType type))
            {
                return type;
            }

            // Checked only after the supported map fails. A retired extension such as .sdf raises
            // ValvariaProjectException with OutOfSupport and names SqlCe.
            if (FileExtensionToDatabaseTypeOutOfSupport.TryGetValue(extension, out type))
            {
                throw new ValvariaProjectException(
                    $"Databases of type {type} are no longer supported\r\nTry to open them in ValvaRia VX first",
                    ValvariaProjectError.OutOfSupport);
            }

            throw new InvalidOperationException($"Unknown extension for database file: {extension}");
        }

        public static string GetDatabaseFileExtension(DatabaseType type)
        {
            // Reverse lookup by value, where the first matching key wins. SqlCe is never found
            // here because it exists only in the retired map.
            foreach (var kv in FileExtensionToDatabaseType)
            {
                if (kv.Value == type)
                {
                    return kv.Key;
                }
            }

            throw new InvalidOperationException($"Failed to get file extension for database type : {type}");
        }
    }
}
