/*
 * Hands out the project database API only for a non-null connection whose schema is the WCUser
 * project schema. Other inputs come back as a failed call result carrying an exception or a
 * message; nothing is thrown.
 */
using System;
using ValvaRia.API.Data.ProjectDatabase.Helpers;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.ProjectDatabase
{
    public class ValvaRiaAPIDataProjectDatabase
    {
        public static APICallResult<ValvaRiaProjectDatabaseAPI> GetApi(ValvaRiaDbConnectionInfo connectionInfo)
        {
            if (connectionInfo == null)
            {
                return new APICallResult<ValvaRiaProjectDatabaseAPI>(false, ValvaRiaAPIException.New(new ArgumentNullException(nameof(connectionInfo))));
            }
            if (connectionInfo.SchemaType != DataSchemaTypes.WCUser)
            {
                return new APICallResult<ValvaRiaProjectDatabaseAPI>(false, "Api is only available for project databases (database with schema 'WCUSER')");
            }

            return new APICallResult<ValvaRiaProjectDatabaseAPI>(true, new ValvaRiaProjectDatabaseAPI(connectionInfo));
        }
    }
}
