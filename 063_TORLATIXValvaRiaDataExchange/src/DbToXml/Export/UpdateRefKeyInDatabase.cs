/*
 * Writes the reference ids assigned during a CityWorks export back into the ValvaRia user
 * database. UpdateKeys connects as WCUSER and splits the collected keys by table. It then updates
 * JOB, SECINSP and SECOBS rows in that order inside one transaction, which commits only if every
 * update succeeds. On failure it logs, rolls back and rethrows, and the connection is closed in
 * every case.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TORLATIX.ValvaRia.DataExchange;
using TORLATIX.ValvaRia.DataExchange.Base.Database;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public class UpdateRefKeyInDatabase
    {
        private ErrorLogger m_errorLogger;
        private ConfigInfo m_configInfo;
        private DbConnectionProperties m_dbSettings;

        public UpdateRefKeyInDatabase(DbConnectionProperties dbSettings, ErrorLogger errorLogger, ConfigInfo cInfo)
        {
            m_errorLogger = errorLogger;
            m_configInfo = cInfo;
            m_dbSettings = dbSettings;
        }
        public void UpdateKeys(KeysFromExportDatabase keys)
        {
            CreateDatabase createDatabase = new CreateDatabase();

            var connection = new ConnectionInfo();

            connection = createDatabase.SetUserDataConnectorInfo(connection, m_dbSettings);

            var userDataConnector = new UserDatabase(new DataConnector(new DataConnector(connection), "WCUSER", true), false);
            
            // These LINQ filters are lazy: each runs when its Update method enumerates it, after
            // the connection is open. Keys with any other KeyTable value are ignored.
            var jobsKeys = keys.Keys.Where(x => x.KeyTable == KeyToUpdateTable.Job);
            var inspectionKeys = keys.Keys.Where(x => x.KeyTable == KeyToUpdateTable.SecInsp);
            var obsKeys = keys.Keys.Where(x => x.KeyTable == KeyToUpdateTable.SecObs);
            userDataConnector.Entity.Connection.Open();
            var userTransAction = userDataConnector.Entity.Connection.BeginTransaction();
            try
            {
                UpdateJobs(jobsKeys, userDataConnector);
                UpdateInspections(inspectionKeys, userDataConnector);
                UpdateObservations(obsKeys, userDataConnector);
                userTransAction.Commit();
            }
            catch (Exception ex)
            {
                m_configInfo.ErrorMessage = string.Format("Cannot update ValvaRia database. Cannot update ValvaRia refId {0}", ex.Message);
                ErrorLoggHelper.WriteTextLineInErrorLogger(m_errorLogger, m_configInfo.ErrorMessage);
                userTransAction.Rollback();
                // Rethrowing after rollback lets the exporter's catch block roll back its
                // CityWorks transaction as well.
                throw;
            }
            finally
            {
                userDataConnector.Entity.Connection.Close();
            }
        }

        private void UpdateJobs(IEnumerable<KeyToUpdate> jobs, UserDatabase userDb)
        {
            // ExecuteStoreCommand turns {0} and {1} into parameters in argument order, so the PK
            // goes to the WHERE clause and the reference id to the SET clause. For example,
            // ValvaRiaPK 17 with RefKeyId 4052 runs update JOB set JOB_JobId=4052 where JOB_PK=17,
            // with both values passed as strings.
            var pattern = "update JOB set JOB_JobId={1} where JOB_PK={0}";
            foreach (var jobsKey in jobs)
            {
                userDb.Entity.ExecuteStoreCommand(pattern, $"{jobsKey.ValvaRiaPK}", $"{jobsKey.RefKeyId}");
            }
        }
        private void UpdateInspections(IEnumerable<KeyToUpdate> secInsp, UserDatabase userDb)
        {
            // Uses the same pattern as UpdateJobs: INS_Foreign_REF receives the exported id for
            // the row whose INS_PK matches.
            var pattern = "update SECINSP set INS_Foreign_REF={1} where INS_PK={0}";
            foreach (var inspSecKey in secInsp)
            {
                userDb.Entity.ExecuteStoreCommand(pattern, $"{inspSecKey.ValvaRiaPK}", $"{inspSecKey.RefKeyId}");
            }
        }

        private void UpdateObservations(IEnumerable<KeyToUpdate> secObs, UserDatabase userDb)
        {
            // Observations get the same treatment through OBS_Foreign_REF, keyed by OBS_PK; when
            // there are no keys of this type, no statement runs.
            var pattern = "update SECOBS set OBS_Foreign_REF={1} where OBS_PK={0}";

            foreach (var obsKey in secObs)
            {
                userDb.Entity.ExecuteStoreCommand(pattern, $"{obsKey.ValvaRiaPK}", $"{obsKey.RefKeyId}");
            }
        }
    }
}
