/*
 * Exports one work order, read from an XML file into a DataSet, into a CityWorks SQL Server
 * database as a new record, overriding steps of the shared DatabaseExport pipeline. Export loads
 * the file and hands the DataSet to ExportDataToDatabase. That method adds coordinates, clears the
 * work order's WORKORDERID and points the child inspection and identity rows at the job key. It
 * then runs the base insert routine inside one SQL transaction. InsertNewWorkOrder supplies a
 * fresh id for the work-order row, and RecordExists makes every table except work-order identities
 * insert without a lookup. Collected key pairs are written back to the ValvaRia database before
 * the CityWorks transaction commits.
 */
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.SDK.GIS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Data.Entity;
using System.Data.Common;
using System.Text;
using TORLATIX.Core;
using TatukGIS.NDK;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
    public class DatabaseExportToCityWorksNewOrder : DatabaseExport, IDatabaseExporter
    {

        /// <summary>
        /// dbSettings is used only to build the key updater, which later writes the new reference
        /// ids back into the ValvaRia database.
        /// </summary>
        public DatabaseExportToCityWorksNewOrder(ConfigInfo config, string exportFileName, ErrorLogger errorLogger, DbConnectionProperties dbSettings) : base(errorLogger)
        {
            m_cofig = config;
            m_exportFileName = exportFileName;
            m_errorLogger = errorLogger;
            m_keyUpdater = new UpdateRefKeyInDatabase(dbSettings, m_errorLogger, m_cofig);
        }

        public void Export()
        {
            var fileContent = new DataSet();
            // ReadXml builds the tables from the elements present in the file, so a later lookup
            // of a table the file lacks returns null rather than throwing.
            fileContent.ReadXml(m_exportFileName);
            ExportDataToDatabase(fileContent);
        }

        protected override void ExportDataToDatabase(DataSet exportedData)
        {
            // A new key collection is created on every run, so keys gathered in an earlier run are
            // not written back again.
            m_KeysToUpdate = new KeysFromExportDatabase();

            // A file without a work-order table is not treated as an error: the method returns
            // before any connection is opened, and nothing is logged.
            if (exportedData.Tables[WorkOrderTableName] == null)
            {
                return;
            }

            // The CityWorks connection string is stored encrypted under the CityWorksConnection
            // setting; an absent setting yields an empty string, which is still passed to
            // DecryptString.
            string citypWorkConnectionString = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingString("CityWorksConnection", string.Empty);
            var connectionString = m_cryptoLib.DecryptString(citypWorkConnectionString, null);

            //Add coordinates per inspection...
            AssignXandYPointsInWorkorderEntityUsingTatuk(exportedData);

            using (var connection = new SqlConnection(connectionString))
            {
                connection.Open();

                // Every CityWorks write for this work order goes through this one named
                // transaction, so the catch block below can undo all of them together.
                var transaction = connection.BeginTransaction("ExportFromValvaRiaTransaction");

                try
                {
                    // Only one work order per file is allowed. With zero rows, the Rows[0] access
                    // below throws instead, and both cases end in the catch block.
                    if (exportedData.Tables[WorkOrderTableName].Rows.Count > 1)
                    {
                        throw new Exception("Data contains more than one work order. It's not allowed for this type of export!");
                    }

                    // The ValvaRia job key serves as the link between the work order and its child
                    // rows. For example, a JOB_Key of 42 is copied into the WORKORDERID of every
                    // inspection row and identity row.
                    var workOrderPkValue = exportedData.Tables[WorkOrderTableName].Rows[0]["JOB_Key"];

                    //note: Property WORKORDERID of workorder, inspections, workorderidentity (feature) will be NULL (as we assume)
                    //      or will be "something" and the records have to be created new. We reset it here...
                    exportedData.Tables[WorkOrderTableName].Rows[0]["WORKORDERID"] = null;


                    if (exportedData.Tables[InspectionsTable] != null)
                    {
                        foreach (DataRow inspectionRow in exportedData.Tables[InspectionsTable].Rows)
                        {
                            inspectionRow["WORKORDERID"] = workOrderPkValue;
                        }
                    }
                    if (exportedData.Tables[WorkOrderIdentityTableName] != null)
                    {
                        foreach (DataRow workOrderIdentityRow in exportedData.Tables[WorkOrderIdentityTableName].Rows)
                        {
                            workOrderIdentityRow["WORKORDERID"] = workOrderPkValue;
                        }
                    }

                    // The base pipeline performs the inserts, and InsertNewWorkOrder and
                    // RecordExists below override its steps for this export.
                    ExportDataForWorkOrder(exportedData.Tables[WorkOrderTableName].Rows[0], exportedData, connection, transaction);

                    // The ValvaRia write-back commits in its own transaction before the CityWorks
                    // commit. If it throws, control jumps to the catch block and the CityWorks
                    // transaction is rolled back.
                    m_keyUpdater.UpdateKeys(m_KeysToUpdate);

                    transaction.Commit();

                    WriteSummary();
                }
                catch (Exception ex)
                {
                    // Failures are not rethrown. The message is stored on the config and logged,
                    // so callers see a failed export only through ErrorMessage and the log.
                    m_cofig.ErrorMessage = string.Format("Export fail. Error: {0}", ex.Message);
                    WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
                    // Rollback gets its own try block because it can throw too, for example on a
                    // broken connection. Its message then replaces the export message in
                    // ErrorMessage.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception exRollback)
                    {
                        m_cofig.ErrorMessage = string.Format("Rollback Exception Type: {0}", exRollback.Message);
                        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts the work-order row under a newly allocated id and returns that id. The id is
        /// written into the row before the row's values are collected for the insert.
        /// UpdateSysIdTable runs afterwards, on the same command and therefore the same
        /// transaction.
        /// </summary>
        protected override string InsertNewWorkOrder(DataSet exportData, DataRow workOrder, SqlConnection connection, SqlTransaction transaction)
        {
            var columnsToImport = new List<string>();
            var paramColumns = new StringBuilder();
            var values = new StringBuilder();
            var pairColumns = new StringBuilder();

            var command = new SqlCommand();
            command.Connection = connection;
            command.Transaction = transaction;

            var PK_Value = GetIdForInsert(WorkOrderTableName, command);
            workOrder["WORKORDERID"] = PK_Value;


            CollectColumnsForInsert(exportData, WorkOrderTableName, columnsToImport, paramColumns, values);

            AssignSpecialValuesForWorkOrder(workOrder, command);
            CollectToImportData(workOrder, WorkOrderTableName, pairColumns, command);
            InsertCommand(WorkOrderTableName, m_errorLogger, paramColumns, pairColumns, command);
            pairColumns.Clear();
            UpdateSysIdTable(WorkOrderTableName, command);

            return PK_Value;
        }

        /// <summary>
        /// Decides per table whether a row already exists in CityWorks. Work orders, inspections
        /// and conditions always count as new. Work-order identities are looked up by WORKORDERID
        /// and ENTITYUID in azteca.WORKORDERENTITY, and any other table throws
        /// NotImplementedException.
        /// </summary>
        protected override bool RecordExists(string tableName, DataRow row, SqlConnection connection, SqlTransaction transaction)
        {
            switch (tableName)
            {
                case WorkOrderTableName:
                    return false;

                case InspectionsTable:
                    return false;

                case ConditionsTable:
                    return false;

                case WorkOrderIdentityTableName:
                    break;

                default:
                    throw new NotImplementedException($"Table existence check has not been implemented! Table: {tableName}");
            }
            //check ENTITYUID and WORKORDERID. DO not check TYPE - there is no need for the identity type - as the record exists already. Also no WORKORDERIDENTRY needed.
            if (row["WORKORDERID"] == null || row["WORKORDERID"].ToString() == "" || row["ENTITYUID"] == null || row["ENTITYUID"].ToString() == "")
            {
                // Without both keys there is nothing to match, so the row counts as new. A DataRow
                // returns DBNull for an empty cell, which passes the null tests, but its ToString
                // is empty, so the string tests catch it.
                return false;
            }

            var sqlExistsCommand = new SqlCommand(" select top 1 ENTITYUID from azteca.WORKORDERENTITY where  WORKORDERID=@WORKORDERID and ENTITYUID=@ENTITYUID");

            sqlExistsCommand.Parameters.AddWithValue("@WORKORDERID", row["WORKORDERID"]);
            sqlExistsCommand.Parameters.AddWithValue("@ENTITYUID", row["ENTITYUID"]);
            try
            {
                sqlExistsCommand.Connection = connection; sqlExistsCommand.Transaction = transaction;
                // ExecuteScalar returns null when no row matches, so any returned ENTITYUID means
                // the pair is already stored.
                var id = sqlExistsCommand.ExecuteScalar();

                if (id != null)
                    return true;
            }
            catch (Exception ex)
            {
                m_cofig.ErrorMessage = string.Format("Cannot selet data fro new id {0} Query: {1}", ex.Message, sqlExistsCommand.CommandText);
                WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
                // A query failure is logged here and then rethrown to the caller instead of being
                // reported as a missing record.
                throw;
            }

            return false;
        }

    }
}
