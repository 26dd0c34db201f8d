/*
 * Makes sure the folders for local database files exist before a database is created there. Any
 * address that is not a LocalDatabaseAddress is ignored.
 */
using Valvaria.Project.Connection;

namespace Valvaria.Project.VxProjectBase;

internal class ProjectDirectoryManager
{
    public static void CreateDirectoryForProject(
        IDatabaseAddress userDbAddress,
        IDatabaseAddress metaDbAddress
    )
    {
        if (userDbAddress is LocalDatabaseAddress localUserAddress)
        {
            CreateDirectories(localUserAddress.DatabasePath);
        }
        
        if (metaDbAddress is LocalDatabaseAddress localMetaAddress)
        {
            CreateDirectories(localMetaAddress.DatabasePath);
        }
    }

    public static void CreateDirectoryForProject(
        IDatabaseAddress dbAddress
    )
    {
        if (dbAddress is LocalDatabaseAddress localAddress)
        {
            CreateDirectories(localAddress.DatabasePath);
        }
    }

    /// <summary>
    /// Creates the grandparent folder first and then the parent folder. For C:\p\meta\db.sqlite
    /// that means C:\p, then C:\p\meta.
    /// </summary>
    private static void CreateDirectories(string databasePath)
    {
        var parentDirectory = Directory.GetParent(databasePath)?.Parent;
        if (parentDirectory is { Exists: false })
        {
            parentDirectory.Create();
        }

        var directoryForMetadata = Directory.GetParent(databasePath);
        if (directoryForMetadata is { Exists: false })
        {
            directoryForMetadata.Create();
        }
    }
}
