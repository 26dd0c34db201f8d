/*
 * Exposes the IActionOnDatabase operations as thin wrappers. Each method builds a new
 * CreateDatabase, or a new RunOnDatabase for scoring, and forwards its arguments to one method on
 * it. No state is kept between calls, because every call works on its own fresh helper instance.
 * Loggers and the progress callback are passed straight through.
 */
using TORLATIX.ValvaRia.DataExchange.Base.BLL;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public class ActionOnDatabase : IActionOnDatabase
    {
        /// <summary>
        /// Creates the user database from the configuration. The meta database has its own entry
        /// point on the next method.
        /// </summary>
        public void RunCreateUserDatabase(ConfigInfo configInfo, DbConnectionProperties dbSettings) => (new CreateDatabase()).CreateUserDatabase(configInfo, dbSettings);

        public void RunCreateMetaDatabase(ConfigInfo configInfo, DbConnectionProperties dbSettings) => (new CreateDatabase()).CreateMetaDatabase(configInfo, dbSettings);

        public void RunDistributeUserFields(DbConnectionProperties dbSettings) => (new CreateDatabase()).DistributeUserFields(dbSettings);

        /// <summary>
        /// Forwards to ConnectNewDatabaseToWcsys, which receives the file name together with the
        /// configuration and connection settings.
        /// </summary>
        public void RunAddConnectDatabase(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbSettings) => (new CreateDatabase()).ConnectNewDatabaseToWcsys(configInfo, fileName, dbSettings);

        public void RunUpdateVirtualFields(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbSettings) => (new CreateDatabase()).UpdateVirtualFields(configInfo, fileName, dbSettings);

        /// <summary>
        /// Runs the CreateDatabase.UpdateObservationText method.
        /// </summary>
        /// <param name="configInfo">Configuration Info</param>
        /// <param name="fileName">File Name</param>
        /// <param name="dbSettings">Database Connection parameters</param>
        /// <param name="overwriteExistingObservationText">If this is true, every observation is updated regardless of whether the observation text already exists or not.</param>
        /// <param name="errorLogger">Errors logger (items that could not be <b>updated</b> are written here).</param>
        /// <param name="processLogger">Processed (updated) items logger</param>
        public void RunUpdateObservationText(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbSettings, bool overwriteExistingObservationText, ErrorLogger errorLogger, ErrorLogger processLogger)
        {
            // The CatalogHelperRelation is created here and handed in, so each observation text
            // update run gets its own instance rather than sharing one.
            CreateDatabase createDatabase = new CreateDatabase();
            CatalogHelperRelation catalogHelperRelation = new CatalogHelperRelation();
            // The same errorLogger and processLogger references the caller passed are used, so the
            // caller can inspect both logs after the call returns.
            createDatabase.UpdatObservationText(configInfo, fileName, dbSettings, overwriteExistingObservationText, errorLogger, processLogger, catalogHelperRelation);
        }

        public void RunUpdateProfile(ConfigInfo configInfo, FileName fileName, DbConnectionProperties dbSettings) => (new CreateDatabase()).RunUpdateProfile(configInfo, dbSettings);

        public void DeleteUserDatabase(DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger) => (new CreateDatabase()).DeleteDatabase(dbConnectionProperties, errorLogger);

        public void WriteMessageIntoProjectHistory(ConfigInfo configInfo, DbConnectionProperties dbProperties) => (new CreateDatabase()).WriteProjectHistory(configInfo, dbProperties);

        /// <summary>
        /// When no onProgress callback is given, RunOnDatabase.RunScoring receives null.
        /// </summary>
        public void RunScoring(ConfigInfo configInfo, DbConnectionProperties dbConnectionProperties, ErrorLogger errorLogger, Action<string> onProgress = null)
        {
            RunOnDatabase runOnDatabase = new RunOnDatabase();
            runOnDatabase.RunScoring(configInfo, dbConnectionProperties, errorLogger, onProgress);
        }
    }
}
