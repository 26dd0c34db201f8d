/*
 * Opens a SQLite connection to the first *.DB3 file in the DB folder of the first subdirectory
 * under ..\Projects. An empty Projects or DB folder makes the [0] index throw, and the file-system
 * order that decides "first" is not guaranteed. GetDataPath returns the chosen project folder.
 */
using System;
using System.IO;
using SQLite;
using static TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture.WellKnownConst;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Infrastracture
{
    internal class SqliteContext:IDisposable
    {
        private readonly string dataPath;
        public readonly SQLiteConnection Connection;

        public static SqliteContext Create() => new SqliteContext(Directory.GetDirectories(@"..\Projects")[0]);

        private SqliteContext(string dataPath)
        {
            this.dataPath = dataPath;
            Connection = new SQLiteConnection(Directory.GetFiles(Path.Combine(this.dataPath, "DB"), "*.DB3")[0]);
        }

        public void Dispose()
        {
            Connection.Dispose();
        }

        public string GetDataPath() => dataPath;
    }
}
