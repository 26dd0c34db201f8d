using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.RpcImplementation;
using TORLATIX.ValvaRia.MediaDistribution;

namespace TORLATIX.App.ValvaRia.VX
{
    public static class CallBackDispatcher
    {
        public static Core_ShowProgress CallBackDispatcher_ShowProgress;

        public static void Init()
        {
            MediaDistribution.OnDispatcher += OnDistributeLightViewer;
            Database.OnDispatcher += OnCreateDatabase;
        }

        /// <summary>
        /// Creates the database that Database.Create asks for ("DATABASE.CREATE", arguments schema,
        /// connection and root) through the API over RPC. Answers null on success, as the callers of
        /// Database.Create read it, else an error text; other dispatcher names answer null.
        /// </summary>
        private static object OnCreateDatabase(object sender, string type, int mode, params object[] paramArray)
        {
            if (type != "DATABASE.CREATE")
            {
                return null;
            }

            var info = (ConnectionInfo)paramArray[1];
            // a database file's folder (a project copy names its project's DB folder, which nothing has made yet), as this
            // machine spells it for the API's process
            if (info.DatabaseType == DatabaseType.SQLite)
            {
                info = new ConnectionInfo(info) { DataSource = info.DataSource.Replace('\\', System.IO.Path.DirectorySeparatorChar) };
                System.IO.Directory.CreateDirectory(info.DataSource);
            }
            return new RpcFeatures().TryCreateDatabase((WCSchemaType)paramArray[0], info)
                ? null
                : "The database could not be created.";
        }

        /// <summary>
        /// Declines with false for any other event type, or when the arguments are not exactly one
        /// item, so other dispatch requests pass through untouched.
        /// </summary>
        private static object OnDistributeLightViewer(object sender, string type, int mode, params object[] paramArray)
        {
            if (!type.StartsWith("DISTRIBUTE_LIGHT_VIEWER") || paramArray.Length != 1)
            {
                return false;
            }

            // The single argument must be a UserDatabase; anything else throws here.
            UserDatabase userDB = (UserDatabase)paramArray[0];
            using (LuceneDataCreator ldc = new LuceneDataCreator(sender as MediaDistribution, userDB)) {

                bool ok = ldc.Run();
                return ok;
            }
        }
    }      
}
