/*
 * Base class for chained import handlers that need a new PROJECT record. CreateProject fills the
 * record from the import config's connection settings and defaults and from the Valvaria model's
 * default section template. It then stores the new project key on the context so later handlers
 * can find the imported project.
 */
using System;
using TORLATIX.Core;
using TORLATIX.Data.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    public abstract class DORVOLIOVxModelMappingHandler : DataExchangeHandler
    {
        public DORVOLIOVxModelMappingHandler(DataExchangeHandler successor) : base(successor)
        { }

        protected PROJECT CreateProject(DataExchangeContext context, string description)
        {
            DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
            ValvariaModelImport valvariaModel = context.GetValvariaModel<ValvariaModelImport>();

            PROJECT project = new PROJECT();
            // A configured ProjectId is reused, while Guid.Empty means none was given and a fresh
            // key is made.
            project.PRJ_PK = config.ProjectId != Guid.Empty ? config.ProjectId : Guid.NewGuid();
            // The key is cut to at most 100 characters: a 150-character WcuserKey keeps its first
            // 100, and a shorter one is kept whole.
            project.PRJ_Key = config.DatabaseConnection.WcuserKey.Substring(0, Math.Min(100, config.DatabaseConnection.WcuserKey.Length));
            project.PRJ_Type = "";
            project.PRJ_Owner = config.DefaultProjectOwner;
            project.PRJ_Description = description;
            project.PRJ_MetaDatabaseType = config.DatabaseConnection.WcmetaDbType.ToString();
            project.PRJ_MetaAuthentication = TypeConverter.GetAuthenticationType(config.DatabaseConnection.WcmetaAutentication);
            project.PRJ_MetaDatabase = config.DatabaseConnection.WcmetaDatabase;
            project.PRJ_MetaUser = config.DatabaseConnection.WcmetaUsername;
            project.PRJ_MetaPassword = config.DatabaseConnection.WcmetaPassword;
            project.PRJ_MetaDatabaseOption = config.DatabaseConnection.WcmetaOptions;
            if (config.DatabaseConnection.WcmetaDbType == TORLATIX.Data.DatabaseType.MSqlServer || config.DatabaseConnection.WcmetaDbType == TORLATIX.Data.DatabaseType.SqlAzure)
            {
                project.PRJ_MetaServerOrPath = config.DatabaseConnection.WcmetaServer;
            }
            else
            {
                // For other database types the server string is split on a backslash, so "SRV\SVC"
                // gives server "SRV" and service "SVC"; without a backslash only the server is
                // set.
                string[] sqlConnectionParts = config.DatabaseConnection.WcmetaServer.Split(new char[] { '\\' });

                if (sqlConnectionParts.Length > 1)
                {
                    project.PRJ_MetaService = sqlConnectionParts[1];
                }

                if (sqlConnectionParts.Length > 0)
                {
                    project.PRJ_MetaServerOrPath = sqlConnectionParts[0];
                }
            }

            // For Oracle the user becomes the database name. The password is the configured
            // new-project password, or the lowercased user name when that is blank, and it is
            // stored encrypted by CryptoCoder.
            if (config.DatabaseConnection.WcmetaDbType == TORLATIX.Data.DatabaseType.Oracle)
            {
                project.PRJ_MetaUser = config.DatabaseConnection.WcmetaDatabase;
                var password = string.IsNullOrWhiteSpace(config.OracleNewProjectPassword) ?
                    project.PRJ_MetaUser.ToLowerInvariant() :
                    config.OracleNewProjectPassword;

                CryptoCoder crypto = new CryptoCoder();
                project.PRJ_MetaPassword = crypto.EncryptString(password);
            }

            project.PRJ_MetaEncrypted = false;
            project.PRJ_Path = config.ProjectPath;
            project.PRJ_Date = DateTime.Now;
            project.PRJ_Usage = Convert.ToInt32(config.DefaultProjectUsage);
            project.PRJ_Status = Convert.ToInt32(config.DefaultProjectStatus);
            project.PRJ_DefTemplate_REF = valvariaModel.DefaultSecTemplateId;
            project.PRJ_Country = "USA";
            project.PRJ_Language = "ENG";

            context.ImportedProjectId = project.PRJ_PK;
            return project;
        }
    }
}
