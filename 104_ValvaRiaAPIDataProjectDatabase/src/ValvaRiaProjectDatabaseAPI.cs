using ValvaRia.API.Data.ProjectDatabase.Helpers;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.ProjectDatabase
{
    public class ValvaRiaProjectDatabaseAPI
    {
        internal ValvaRiaProjectDatabaseAPI(ValvaRiaDbConnectionInfo connectionInfo)
        {
            ConnectionInfo = connectionInfo;
        }

        public ValvaRiaDbConnectionInfo ConnectionInfo { get; private set; }

        /// <summary>
        /// Gets the connection information for the 
        /// meta database of the current project database.
        /// </summary>
        /// <returns></returns>
        public APICallResult<ValvaRiaDbConnectionInfo> GetMetaConnectionInfo()
        {
            // Reads the stored meta settings from the project database itself; returns a failure
            // result when no settings row could be read.
            ValvaRiaDbConnectionInfo connInfo = ConnectionExecutionHelper.GetProjectMetaInfo(ConnectionInfo.ValvaRiaDataProvider);
            if (connInfo != null)
            {
                return new APICallResult<ValvaRiaDbConnectionInfo>(true, connInfo);
            }

            return new APICallResult<ValvaRiaDbConnectionInfo>(false, "Unknown error, trying to get meta database connection info");
        }

        /// <summary>
        /// Tries to find the right meta database for the current project database
        /// and will update the meta infos accordingly.
        /// </summary>
        /// <returns></returns>
        public APICallResult<ValvaRiaDbConnectionInfo> TryToFindAndUpdateValidMetaConnectionInfo()
        {
            // Searches for a meta database next to the project database and, if one is found,
            // writes its location back into the project settings.
            ValvaRiaDbConnectionInfo connInfo = MetaFinder.FindAndUpdateClosestMetaDatabase(ConnectionInfo);
            if (connInfo != null)
            {
                return new APICallResult<ValvaRiaDbConnectionInfo>(true, connInfo);
            }

            return new APICallResult<ValvaRiaDbConnectionInfo>(false, "Unknown error, trying to get meta database connection info");

        }
    }
}
