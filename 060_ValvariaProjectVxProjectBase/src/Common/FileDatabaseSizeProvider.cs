/*
 * Reports a database's size in megabytes from the length of its file; only LocalDatabaseAddress is
 * measured, and other addresses or a missing file give 0.
 */
using Valvaria.Project.Connection;
using Valvaria.Project.Database;
using System.IO;

namespace Valvaria.Project.VxProjectBase.Common;

public class FileDatabaseSizeProvider : IDatabaseSizeProvider
{
    public double GetDatabaseSizeInMegabytes(IDatabaseAddress address)
    {
        if(address is LocalDatabaseAddress localDatabaseAddress)
        {
            var databasePath = localDatabaseAddress.DatabasePath;
            if(!File.Exists(databasePath))
                return 0;

            var fileInfo = new FileInfo(databasePath);
            if(!fileInfo.Exists)
                return 0;

            // 1048576 is 1024 squared, so a file of 5,242,880 bytes gives 5.0.
            return fileInfo.Length / 1048576.0;
        }

        return 0;
    }
}
