/*
 * Writes a DataSet of work orders, work order entities, inspections and observations into a SQL
 * Server database inside one transaction. ExportDataToDatabase first turns entity WKT into
 * centroid coordinates with TatukGIS and averages them onto the work orders. It then walks each
 * work order row, inserts or updates it, and continues into its inspections and then their
 * observations, each matched by the source id that the parent held before it was replaced with the
 * database id. New ids come from a counter table, or from max+1 for observations. Each insert is
 * recorded in m_KeysToUpdate, which m_keyUpdater receives before the commit. Any failure is logged
 * and rolls the whole export back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using TatukGIS.NDK;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.DataExchange.DbToXml.Export
{
  public abstract class DatabaseExport
  {
    /// <summary>
    /// Each table name serves both as the DataSet table name and, after DatabasePrefix, as the
    /// database table name.
    /// </summary>
    protected const string WorkOrderTableName = "WORKORDER";
    protected const string WorkOrderIdentityTableName = "WORKORDERENTITY";
    protected const string InspectionsTable = "STVINSPECTION";
    protected const string ConditionsTable = "STVOBSERVATION";

    /// <summary>
    /// Includes the trailing dot, so SQL text is built as DatabasePrefix + table name with nothing
    /// in between.
    /// </summary>
    protected const string DatabasePrefix = "azteca.";

    protected const string PictureFolder = "Picture";
    protected const string VideoFolder = "Video";

    /// <summary>
    /// Receives the text of the last failure in ErrorMessage. It must be assigned before an export
    /// runs, because every error path writes to it.
    /// </summary>
    protected TORLATIX.ValvaRia.Database.Model.ConfigInfo m_cofig;
    /// <summary>
    /// Decrypts the configured connection string in ExportDataToDatabase.
    /// </summary>
    protected CryptoCoder m_cryptoLib = new CryptoCoder();

    /// <summary>
    /// Columns that belong to the source data only. They are skipped when building insert and
    /// update column lists and their values, so they never reach the database tables.
    /// </summary>
    protected static readonly List<string> ValvaRiaColumns = new List<string> { "InspectionID", "JOB_PK", "JOB_Key", 
                                                        "OBS_PK", "JOB_JobId", "INS_PK", "INS_Foreign_REF", 
                                                       "OBS_Foreign_REF", "OBS_PK", "OBJ_Shape_WKT" };

    protected string m_exportFileName;
    /// <summary>
    /// Rows with JOB_PK and closeOrder fields read by CloseOrder. When null, no work order is
    /// closed.
    /// </summary>
    protected DataRow[] m_jobList;

    /// <summary>
    /// Used by every error path through WriteTextLineInErrorLogger. It is not set by the
    /// constructor and must be assigned before exporting.
    /// </summary>
    protected TORLATIX.ValvaRia.Database.ErrorLogger m_errorLogger;

    protected const string ERROR = "ERROR";
    protected const string INFO = "INFO";


    /// <summary>
    /// Receives every collected key mapping after all rows are written and before the commit.
    /// </summary>
    protected UpdateRefKeyInDatabase m_keyUpdater;
    /// <summary>
    /// Recreated at the start of each export. Each inserted work order, inspection and observation
    /// adds one mapping from its source key to its new database id.
    /// </summary>
    protected KeysFromExportDatabase m_KeysToUpdate;

    /// <summary>
    /// Gets progress lines during the export and writes the summary after a successful commit.
    /// </summary>
    private readonly ExportInformationLogger m_informationLogger;

    /// <summary>
    /// Holds one entity centroid. Centroids are grouped per work order and averaged into its
    /// coordinates.
    /// </summary>
    private class CoordinatesFromWorkOrderEntity
    {
      public decimal X { get; set; }
      public decimal Y { get; set; }
    }

    /// <summary>
    /// Only the information logger is built here from the given logger. m_errorLogger, m_cofig,
    /// m_keyUpdater and m_jobList stay unassigned by this class.
    /// </summary>
    protected DatabaseExport(TORLATIX.ValvaRia.Database.ErrorLogger logger)
    {
      m_informationLogger = new ExportInformationLogger(logger);
    }
	  #region ExportData
    /// <summary>
    /// Exceptions are not rethrown. A failure is logged and rolled back, and the caller can see it
    /// only in m_cofig.ErrorMessage and the error log.
    /// </summary>
    protected virtual void ExportDataToDatabase(DataSet exportedData)
    {
      // A fresh list per call keeps mappings from an earlier export from being passed to the key
      // updater again.
      m_KeysToUpdate = new KeysFromExportDatabase();

      // Without a WORKORDER table nothing is exported, and the connection string is not even read.
      if (exportedData.Tables[WorkOrderTableName] == null) return;
      // The stored setting is encrypted and empty by default. It is decrypted before being used as
      // the connection string.
      var connectionString = TORLATIXCommon.Application.Configuration.GetFirstSettingString("CityWorksConnection", string.Empty);
      var connectionStringDecripted = m_cryptoLib.DecryptString(connectionString, null);

      // Runs before any SQL so that WOXCOORDINATE and WOYCOORDINATE already sit in the work order
      // rows when they are inserted or updated.
      AssignXandYPointsInWorkorderEntityUsingTatuk(exportedData);

      using (var connection = new SqlConnection(connectionStringDecripted))
      {
        // Open the connection.
        connection.Open();
        // Every command below is bound to this transaction, so all inserts, updates, counter
        // increments and closures commit or roll back together.
        var transaction = connection.BeginTransaction("ExportFromValvaRiaTransaction");

        try
        {
          // For each work order, its inspections and observations are written first, and the order
          // is closed afterwards.
          foreach (DataRow row in exportedData.Tables[WorkOrderTableName].Rows)
          {
            ExportDataForWorkOrder(row, exportedData, connection, transaction);
            CloseOrder(row, connection, transaction);
          }

		  // Runs after all rows are written but before the commit. If it throws, the catch below
		  // rolls back everything written.
		  m_keyUpdater.UpdateKeys(m_KeysToUpdate);

          transaction.Commit();

          // The summary is written only after a successful commit.
          WriteSummary();

        }
        catch (Exception e)
        {
          m_cofig.ErrorMessage = string.Format("Export fail. Error: {0}", e.Message);
          WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
          try
          {
            // If the rollback itself fails, its message overwrites ErrorMessage and is logged as a
            // second line.
            transaction.Rollback();
          }
          catch (Exception ex)
          {
            m_cofig.ErrorMessage = string.Format("Rollback Exception Type: {0}", ex.Message);
            WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
          }
        }
      }
    }

    #region Export Exacutions

    /// <summary>
    /// The id is read from the counter table and written into the row before the values are
    /// collected, so the inserted WORKORDERID column carries it. The counter is advanced only after
    /// the insert succeeds.
    /// </summary>
    protected virtual string InsertNewWorkOrder(DataSet exportData, DataRow workOrder, SqlConnection connection, SqlTransaction transaction)
    {
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var insertData = new StringBuilder();

      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
      var id = GetIdForInsert(WorkOrderTableName, cmd);
      workOrder["WORKORDERID"] = id;

      CollectColumnsForInsert(exportData, WorkOrderTableName, columnsList, insertString, insertParam);
      // Must come before CollectToImportData for two reasons. It fills DESCRIPTION, WOTEMPLATEID,
      // DOMAINID and INITIATEDBY in the row, and it clears cmd.Parameters, which would otherwise
      // drop value parameters already added.
      AssignSpecialValuesForWorkOrder(workOrder, cmd);
      CollectToImportData(workOrder, WorkOrderTableName, insertData, cmd);
      InsertCommand(WorkOrderTableName, m_errorLogger, insertString, insertData, cmd);
      insertData.Clear();
      UpdateSysIdTable(WorkOrderTableName, cmd);

      // Maps the source JOB_PK to the new database work order id.
      m_KeysToUpdate.Keys.Add(new KeyToUpdate() { KeyTable = KeyToUpdateTable.Job, ValvaRiaPK = workOrder["JOB_PK"].ToString(), RefKeyId = id });
      return id;
    }

    /// <summary>
    /// TVID receives the counter id before the values are read. PIPE_TYPE is appended as an extra
    /// column whose value is written inline from the configured geo entity type.
    /// </summary>
    protected virtual string InsertInspection(DataSet exportData, DataRow recordToInsert, string tableName, SqlConnection connection, SqlTransaction transaction)
    {
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var insertData = new StringBuilder();

      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
      var id = GetIdForInsert(InspectionsTable, cmd);
      recordToInsert["TVID"] = id;

      var mainEntityType = GeoDatabaseHelper.GetEntityGeoTypeForExport();

      CollectColumnsForInsert(exportData, InspectionsTable, columnsList, insertString, insertParam);
      CollectAdditionalColumnsForInsert(columnsList, insertString, insertParam, new Dictionary<string, string> { { "PIPE_TYPE", mainEntityType } });
      // The values come from the row's own table, which must have the same column order as the
      // STVINSPECTION table used for the column list.
      CollectToImportData(recordToInsert, tableName, insertData, cmd);
      CollectAdditionalDataToImportData(insertData, new Dictionary<string, string> { { "PIPE_TYPE", mainEntityType } });
      InsertCommand(InspectionsTable, m_errorLogger, insertString, insertData, cmd);
      insertData.Clear();
      UpdateSysIdTable(InspectionsTable, cmd);
      // Maps the source InspectionID, which is kept out of the insert by ValvaRiaColumns, to the
      // new TVID.
      m_KeysToUpdate.Keys.Add(new KeyToUpdate() { KeyTable = KeyToUpdateTable.SecInsp, ValvaRiaPK = recordToInsert["InspectionID"].ToString(), RefKeyId = id });

      return id;
    }

    /// <summary>
    /// OBSERVATIONID is the highest id within this TVID plus one, so observation ids restart per
    /// inspection and no counter row is advanced. TVID must already hold the database inspection
    /// id.
    /// </summary>
    protected virtual string InsertObservation(DataSet exportData, DataRow recordToInsert, string tableName, SqlConnection connection, SqlTransaction transaction)
    {
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var insertData = new StringBuilder();

      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
      var id = FidNewIdForObs(recordToInsert["TVID"].ToString(), cmd);
      recordToInsert["OBSERVATIONID"] = id;

      // Looked up before the column list is built, because its keys become extra columns such as
      // CAUSE, and its values are appended in the same order.
      var additionalColumns = FindAdditionalInformationForObservation(recordToInsert, cmd);

      CollectColumnsForInsert(exportData, ConditionsTable, columnsList, insertString, insertParam);
      CollectAdditionalColumnsForInsert(columnsList, insertString, insertParam, additionalColumns);
      CollectToImportData(recordToInsert, tableName, insertData, cmd);
      CollectAdditionalDataToImportData(insertData, additionalColumns);
      InsertCommand(ConditionsTable, m_errorLogger, insertString, insertData, cmd);
      insertData.Clear();
	  m_KeysToUpdate.Keys.Add(new KeyToUpdate() { KeyTable = KeyToUpdateTable.SecObs, ValvaRiaPK = recordToInsert["OBS_PK"].ToString(), RefKeyId = id });

      return id;
    }

    /// <summary>
    /// Builds a map from JOB_Key to the WORKORDERID text before its first '.', for example "1500.0"
    /// becomes "1500". It then rewrites each inspection's WORKORDERID through that map. Every
    /// WORKORDERID needs a '.', since IndexOf returning -1 makes Substring throw. Every
    /// inspection's WORKORDERID must be a key in the map. For duplicate job keys, the first wins.
    /// </summary>
    protected virtual void ReplaceIds(DataSet data)
    {
      if (!data.Tables.Contains(InspectionsTable)) return;
      var numberOfRows = data.Tables[WorkOrderTableName].Rows.Count;
      var dictionaryMap = new Dictionary<string, string>();
      for (var i = 0; i < numberOfRows; i++)
      {
        var row = data.Tables[WorkOrderTableName].Rows[i];
        var id = row["WORKORDERID"].ToString().Substring(0, row["WORKORDERID"].ToString().IndexOf('.'));
        var jobkey = row["JOB_Key"].ToString();
        if (!dictionaryMap.ContainsKey(jobkey)) dictionaryMap.Add(jobkey, id);
      }
      numberOfRows = data.Tables[InspectionsTable].Rows.Count;
      for (var i = 0; i < numberOfRows; i++)
      {
        data.Tables[InspectionsTable].Rows[i]["WORKORDERID"] = dictionaryMap[data.Tables[InspectionsTable].Rows[i]["WORKORDERID"].ToString()];
      }
    }

    /// <summary>
    /// Writes the same value into one column of every row of the given table. Nothing happens if
    /// the table is absent.
    /// </summary>
    protected virtual void ReplaceIds(DataSet data, string tableToChange, string column, string value)
    {
      if (!data.Tables.Contains(tableToChange)) return;
      var numberOfRows = data.Tables[tableToChange].Rows.Count;
      for (var i = 0; i < numberOfRows; i++)
      {
        data.Tables[tableToChange].Rows[i][column] = value;
      }
    }

    /// <summary>
    /// Closes a work order only when m_jobList has a job with the same JOB_PK GUID and closeOrder
    /// set. By now WORKORDERID already holds the database id set by ExportDataForWorkOrder.
    /// </summary>
    protected virtual void CloseOrder(DataRow workOrder, SqlConnection connection, SqlTransaction transaction)
    {
      if (m_jobList == null) return;
      var jobForClose = m_jobList.Where(job => job.Field<Guid>("JOB_PK") == workOrder["JOB_PK"].ToGuid() && job.Field<bool>("closeOrder")).FirstOrDefault();
      if (jobForClose == null) return;
      try
      {
        var cmd = new SqlCommand
        {
          Connection = connection,
          Transaction = transaction,
          CommandText = "UPDATE [azteca].[WORKORDER] SET [DATEWOCLOSED] =@date where WORKORDERID =@Id"
        };
        // The close date is the local time of the exporting machine.
        cmd.Parameters.AddWithValue("@date", DateTime.Now);
        cmd.Parameters.AddWithValue("@Id", workOrder["WORKORDERID"]);
        cmd.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot close workorder {0}", e.Message);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        // Rethrown so that ExportDataToDatabase rolls back the whole export.
        throw;
      }
    }

    protected virtual void ExportDataForWorkOrder(DataRow workOrder, DataSet exportData, SqlConnection connection, SqlTransaction transaction)
    {
        // RecordExists also trims WORKORDERID at its first '.', for example "1500.0" becomes
        // "1500", so the update and later steps use the trimmed id.
        if (!RecordExists(WorkOrderTableName, workOrder, connection, transaction))
        {
          InsertNewWorkOrder(exportData, workOrder, connection, transaction);
          WriteExportInformation("Inserted WorkOrder: " + workOrder["WORKORDERID"] + " " + DateTime.Now);
        }
        else
        {
          UpdateWorkOrderData(workOrder, exportData, connection, transaction);
          WriteExportInformation("Updated WorkOrder: " + workOrder["WORKORDERID"] + " " + DateTime.Now);
        }
      // Inspections are found by the source JOB_Key and then given the work order's database id.
      ExportDataForInspections(workOrder["JOB_Key"].ToString(), workOrder["WORKORDERID"].ToString(), exportData, connection, transaction);
    }

    /// <summary>
    /// Inspections belong to this work order when their WORKORDERID string equals the source
    /// JOB_Key. The column must be typed as string for Field&lt;string&gt; to read it.
    /// </summary>
    protected virtual void ExportDataForInspections(string workOrderValvaRiaId, string workOrderCityworksId, DataSet exportData, SqlConnection connection, SqlTransaction transaction)
    {
      if (exportData.Tables[InspectionsTable] == null) return;
      foreach (var inspection in exportData.Tables[InspectionsTable].AsEnumerable()
        .Where(ins => ins.Field<string>("WORKORDERID") == workOrderValvaRiaId))
      {
        // Saved before anything changes, because the observations are linked to the inspection by
        // this source id.
        var oldInspectionId = inspection["InspectionID"].ToString();
        // Overwriting the link here means the same inspection no longer matches a later work
        // order's JOB_Key.
        inspection["WORKORDERID"] = workOrderCityworksId;
        // A missing value is DBNull, whose text is empty, so only real values are trimmed. For
        // example, "CONCRETE PIPE" is cut to its first 8 characters, "CONCRETE".
        if (inspection["MATERIAL"] != null && !string.IsNullOrWhiteSpace(inspection["MATERIAL"].ToString()))
        {
          inspection["MATERIAL"] = inspection["MATERIAL"].ToString().Substring(0, Math.Min(8, inspection["MATERIAL"].ToString().Length));
        }

        // Existence is decided by TVID. An inspection without TVID is always inserted.
        if (RecordExists(InspectionsTable, inspection, connection, transaction))
        {
          UpdateInspection(exportData, inspection, InspectionsTable, connection, transaction);
          WriteExportInformation("  Updated Inspection: " + inspection["TVID"]);
        }
        else
        {
          var id = InsertInspection(exportData, inspection, InspectionsTable, connection, transaction);
          inspection["TVID"] = id;
          WriteExportInformation("  Inserted Inspection: " + inspection["TVID"]);

          // Only newly inserted inspections get a work order entity check; updated inspections
          // leave entities untouched.
          CheckWorkOrderIdentity(exportData, workOrderValvaRiaId, workOrderCityworksId, inspection["PIPE_ID"].ToString(), connection, transaction);

        }
        // Observations are selected by the saved source inspection id and relinked to the current
        // database TVID.
        ExportDataForObservations(oldInspectionId, inspection["TVID"].ToString(), exportData, connection, transaction);
      }
    }

    protected virtual void CheckWorkOrderIdentity(DataSet exportData, string workOrderValvaRiaId, string workOrderCityworksId, string pipeId, SqlConnection connection, SqlTransaction transaction)
    {
      // WORKORDERENTITY must be in the dataset. Rows match on the pipe id and the JOB_Key or the
      // database work order id, and only the first match is used.
      var rows = exportData.Tables[WorkOrderIdentityTableName].AsEnumerable()
        .Where(ins => ins.Field<string>("ENTITYUID") == pipeId && (ins.Field<string>("WORKORDERID") == workOrderValvaRiaId || ins.Field<string>("WORKORDERID") == workOrderCityworksId));
      // A missing entity row throws, which aborts and rolls back the whole export.
      if (!rows.Any())
      {
        throw new Exception(string.Format("Cannot find pipe: {0} for workorder: {1}", pipeId, workOrderValvaRiaId));
      }
      var row = rows.First();
      // Rewritten to the database id so that both the existence check and a possible insert use
      // it. An existing entity row is left as it is.
      row["WORKORDERID"] = workOrderCityworksId;
      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };

      if (!RecordExists(WorkOrderIdentityTableName, row, connection, transaction))
      {
        InsertWorkOrderIdentity(exportData, row, cmd);
        WriteExportInformation("  Inserted WorkOrderIdentity: " + row["OBJECTID"]);


      }

    }
    /// <summary>
    /// An empty ENTITYUID is stored as "-". OBJECTID comes from the counter table and is written
    /// into the row before the values are read. ENTITYTYPE and FEATURE_TYPE are added from the geo
    /// entity type. The X and Y columns carry the centroid computed at the start of the export.
    /// </summary>
    protected virtual void InsertWorkOrderIdentity(DataSet exportData, DataRow recordToInsert, SqlCommand cmd)
    {
      if (recordToInsert["ENTITYUID"] == null || string.IsNullOrWhiteSpace(recordToInsert["ENTITYUID"].ToString()))
      {
        recordToInsert["ENTITYUID"] = "-";
      }
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var insertData = new StringBuilder();

      var id = GetIdForInsert(WorkOrderIdentityTableName, cmd);
      recordToInsert["OBJECTID"] = id;

      var additionalColumns = FindAdditionalInformationForWorkOrderIdentityWhenInsert(recordToInsert, cmd);

      CollectColumnsForInsert(exportData, WorkOrderIdentityTableName, columnsList, insertString, insertParam);
      CollectAdditionalColumnsForInsert(columnsList, insertString, insertParam, additionalColumns);
      CollectToImportData(recordToInsert, WorkOrderIdentityTableName, insertData, cmd);
      CollectAdditionalDataToImportData(insertData, additionalColumns);
      InsertCommand(WorkOrderIdentityTableName, m_errorLogger, insertString, insertData, cmd);
      insertData.Clear();
      UpdateSysIdTable(WorkOrderIdentityTableName, cmd);

    }

    /// <summary>
    /// Does nothing in this class. Derived classes may override it.
    /// </summary>
    protected virtual void AssignSpecialValuesForWorkOrderIdentity(DataRow wokrOrderIdentity)
    {
    }


    /// <summary>
    /// Observations belong to the inspection whose source id matches their TVID. TVID is replaced
    /// before the existence check, so the check uses the database TVID together with the row's
    /// OBSERVATIONID.
    /// </summary>
    protected virtual void ExportDataForObservations(string inspectionWiniCanId, string inspectionCityWorksId, DataSet exportData, SqlConnection connection, SqlTransaction transaction)
    {
      if (exportData.Tables[ConditionsTable] == null) return;

      foreach (var observation in exportData.Tables[ConditionsTable].AsEnumerable()
        .Where(ins => ins.Field<string>("TVID") == inspectionWiniCanId))
      {
        observation["TVID"] = inspectionCityWorksId;
        if (RecordExists(ConditionsTable, observation, connection, transaction))
        {
          // The InspectionsTable argument does not choose the target of either callee. Both write
          // to STVOBSERVATION.
          UpdateObservation(exportData, observation, InspectionsTable, connection, transaction);
          WriteExportInformation("    Updated Observation. OBSERVATIONID: " + observation["OBSERVATIONID"] + " TVID: " + observation["TVID"]);

        }
        else
        {
          var id = InsertObservation(exportData, observation, InspectionsTable, connection, transaction);
          WriteExportInformation("    Inserted Observation. OBSERVATIONID: " + id + " TVID: " + observation["TVID"]);

        }
      }


    }


    /// <summary>
    /// Runs a SELECT TOP 1 on the table's key columns. An empty key, including DBNull whose text is
    /// empty, returns false, so the row is treated as new. For WORKORDER it also trims the row's id
    /// at its first '.' when the dot is past position 0. Unknown tables throw
    /// NotImplementedException.
    /// </summary>
    protected virtual bool RecordExists(string tableName, DataRow row, SqlConnection connection, SqlTransaction transaction)
    {
      SqlCommand selectCommand;
      switch (tableName)
      {
        case WorkOrderTableName:
          {
            if (row["WORKORDERID"] == null || row["WORKORDERID"].ToString() == "") return false;
            if (row["WORKORDERID"].ToString().IndexOf('.') > 0) row["WORKORDERID"] = row["WORKORDERID"].ToString().Substring(0, row["WORKORDERID"].ToString().IndexOf('.'));
            selectCommand = new SqlCommand(string.Format(" select top 1 WORKORDERID from azteca." + tableName + " where  WORKORDERID=@WORKORDERID"));
            selectCommand.Parameters.AddWithValue("@WORKORDERID", row["WORKORDERID"].ToString());
            break;
          }
        case InspectionsTable:
          {
            if (row["TVID"] == null || row["TVID"].ToString() == "") return false;
            selectCommand = new SqlCommand(string.Format(" select top 1 TVID from azteca." + tableName + " where  TVID=@TVID"));
            selectCommand.Parameters.AddWithValue("@TVID", row["TVID"]);
            break;
          }
        case ConditionsTable:
          {
            if (row["TVID"] == null || row["OBSERVATIONID"] == null || row["TVID"].ToString() == "" || row["OBSERVATIONID"].ToString() == "") return false;
            selectCommand = new SqlCommand(string.Format(" select top 1 TVID from azteca." + tableName + " where  TVID=@TVID and OBSERVATIONID=@OBSERVATIONID"));
            selectCommand.Parameters.AddWithValue("@TVID", row["TVID"]);
            selectCommand.Parameters.AddWithValue("@OBSERVATIONID", row["OBSERVATIONID"]);
            break;
          }
        case WorkOrderIdentityTableName:
          {
            if (row["WORKORDERID"] == null || row["WORKORDERID"].ToString() == ""
              || row["ENTITYUID"] == null || row["ENTITYUID"].ToString() == "") return false;
            selectCommand = new SqlCommand(string.Format(" select top 1 ENTITYUID from azteca.WORKORDERENTITY where  WORKORDERID=@WORKORDERID and ENTITYUID=@ENTITYUID"));
            selectCommand.Parameters.AddWithValue("@WORKORDERID", row["WORKORDERID"]);
            selectCommand.Parameters.AddWithValue("@ENTITYUID", row["ENTITYUID"]);
            break;
          }
        default:
          {
            throw new NotImplementedException(string.Format("Table existence check has not been implemented! Table: {0}", tableName));
          }
      }
      try
      {
        selectCommand.Connection = connection;
        selectCommand.Transaction = transaction;
        // ExecuteScalar returns null when no row matches, which leads to the false result below.
        var selectReader = selectCommand.ExecuteScalar();
        if (selectReader != null) return true;
      }
      catch (Exception exception)
      {
        m_cofig.ErrorMessage = string.Format("Cannot selet data fro new id {0} Query: {1}", exception.Message, selectCommand.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        // Query errors are logged and rethrown, which ends in the export's rollback.
        throw;
      }

      return false;
    }

    /// <summary>
    /// Fills the work order row from two lookups and a setting. DESCRIPTION comes from the STVI
    /// test type of the geo entity type, WOTEMPLATEID and DOMAINID come from the template whose
    /// description equals a configured value, and INITIATEDBY is a configured operator name.
    /// </summary>
    protected virtual void AssignSpecialValuesForWorkOrder(DataRow wokrOrder, SqlCommand cmd)
    {
      SqlDataReader reader = null;
      try
      {
        var siowrLayerName = GeoDatabaseHelper.GetEntityGeoTypeForExport();
        var descQuerry = "Select top 1 DESCRIPTION from azteca.TESTTYPE_DCT  where ENTITY =@entity and CODE ='STVI'";
        cmd.Parameters.AddWithValue("@entity", (object)siowrLayerName ?? DBNull.Value);
        cmd.CommandText = descQuerry;
        reader = cmd.ExecuteReader();
        // The result of Read is not checked. If no row matches, reading reader[0] throws and the
        // catch aborts the export.
        reader.Read();
        wokrOrder["DESCRIPTION"] = reader[0].ToString();
        reader.Close();

        var idQuerry = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_ExportTemplate", string.Empty);
        // The format string has no placeholder, so the text is unchanged. The configured
        // description is passed as @desc.
        descQuerry = string.Format("SELECT  top 1 WOTEMPLATEID,DOMAINID  from azteca.WOTEMPLATE where DESCRIPTION=@desc", idQuerry);
        // Cleared because @entity from the first query is still on the command.
        cmd.Parameters.Clear();
        cmd.Parameters.AddWithValue("@desc", idQuerry);
        cmd.CommandText = descQuerry;
        reader = cmd.ExecuteReader();
        reader.Read();
        wokrOrder["WOTEMPLATEID"] = reader[0].ToString();
        wokrOrder["DOMAINID"] = reader[1].ToString();
        reader.Close();
        // Leaves the command without parameters so the caller's value parameters start from @p0.
        cmd.Parameters.Clear();

		var userName = TORLATIXCommon.Application.Configuration.GetFirstSettingString("DatabaseConnectionCityWorks_ExportOperator", string.Empty);
		  wokrOrder["INITIATEDBY"] = userName;
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find correct deswcription for WorkOrder {0} Query: {1}", e.Message, cmd.CommandText);
        // Closed here because an open reader would block further commands on the same connection.
        if (reader != null) reader.Close();
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }

    }

    /// <summary>
    /// Only the coordinates of an existing work order are updated, and only when both have text.
    /// DBNull values have empty text and are skipped. No other work order column is changed.
    /// </summary>
    protected virtual void UpdateWorkOrderData(DataRow workOrder, DataSet exportData, SqlConnection connection, SqlTransaction transaction)
    {
      if (workOrder["WOXCOORDINATE"] != null && workOrder["WOYCOORDINATE"] != null
          && !string.IsNullOrWhiteSpace(workOrder["WOXCOORDINATE"].ToString())
          && !string.IsNullOrWhiteSpace(workOrder["WOYCOORDINATE"].ToString()))
      {
        var updateString = " [WOXCOORDINATE] =@WOXCOORDINATE ,[WOYCOORDINATE] =@WOYCOORDINATE where [WORKORDERID] =@WORKORDERID";
        var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
        cmd.Parameters.AddWithValue("@WOXCOORDINATE", workOrder["WOXCOORDINATE"]);
        cmd.Parameters.AddWithValue("@WOYCOORDINATE", workOrder["WOYCOORDINATE"]);
        cmd.Parameters.AddWithValue("@WORKORDERID", workOrder["WORKORDERID"].ToString());
        UpdateCommand(WorkOrderTableName, m_errorLogger, updateString, cmd);
      }
     
    }
    protected virtual void UpdateInspection(DataSet exportData, DataRow recordToUpdate, string tableName, SqlConnection connection, SqlTransaction transaction)
    {
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
      CollectColumnsForUpdate(exportData, InspectionsTable, columnsList, insertString, insertParam);
      insertString.Append(" where ");
      // TVID is already in the SET list, so AppendKeyCondition adds only the WHERE text and no
      // second parameter name.
      AppendKeyCondition(recordToUpdate, "TVID", columnsList, insertString, insertParam);

      UpdateCommand(InspectionsTable, recordToUpdate, m_errorLogger, insertString, insertParam, cmd);
    }
    /// <summary>
    /// Same scheme as UpdateInspection. It adds the CCTV code lookup values to the SET list and
    /// matches on both TVID and OBSERVATIONID.
    /// </summary>
    protected virtual void UpdateObservation(DataSet exportData, DataRow recordToUpdate, string tableName, SqlConnection connection, SqlTransaction transaction)
    {
      var columnsList = new List<string>();
      var insertString = new StringBuilder();
      var insertParam = new StringBuilder();
      var cmd = new SqlCommand { Connection = connection, Transaction = transaction };
      var additionalColumns = FindAdditionalInformationForObservation(recordToUpdate, cmd);
      CollectColumnsForUpdate(exportData, ConditionsTable, columnsList, insertString, insertParam);
      CollectAdditionalColumnsForUpdate(columnsList, insertString, insertParam, additionalColumns);
      insertString.Append(" where ");
      AppendKeyCondition(recordToUpdate, "TVID", columnsList, insertString, insertParam);
      insertString.Append(" and ");
      AppendKeyCondition(recordToUpdate, "OBSERVATIONID", columnsList, insertString, insertParam);
      UpdateCommand(ConditionsTable, recordToUpdate, m_errorLogger, insertString, insertParam, cmd, additionalColumns);
    }

    private static void AppendKeyCondition(DataRow record, string columnName, List<string> columnsList, StringBuilder insertString, StringBuilder insertParam)
    {
      var name = record.Table.Columns[columnName].ColumnName;
      insertString.Append(name + " =@" + name + " ");
      if (columnsList.Contains(name)) return;
      columnsList.Add(name);
      insertParam.Append(",@" + name);
    }

    private static string AddTextParameter(SqlCommand cmd, string value)
    {
      var index = cmd.Parameters.Count;
      string parameterName;
      do
      {
        parameterName = "@p" + index.ToString(CultureInfo.InvariantCulture);
        index++;
      } while (cmd.Parameters.Contains(parameterName));
      cmd.Parameters.AddWithValue(parameterName, value);
      return parameterName;
    }

    /// <summary>
    /// An empty CCTVCODE, or a code not found in CCTVCODES, yields only CAUSE "O". A found code
    /// yields CAUSE, OBSERV_TYPE, OBSERVDESC and OBSERVDESCSCORE, with NULLs turned into "O" or
    /// empty text.
    /// </summary>
    protected virtual Dictionary<string, string> FindAdditionalInformationForObservation(DataRow observationToInsert, SqlCommand cmd)
    {
      var result = new Dictionary<string, string>();
      var observationCode = observationToInsert["CCTVCODE"];
      if (string.IsNullOrWhiteSpace(observationCode.ToString()))
      {
        result.Add("CAUSE",
                   "O");
        return result;
      }
      try
      {
        var descQuerry = "SELECT COALESCE([CAUSE],'O'),COALESCE(CODEGROUP,''),COALESCE(DESCRIPTION,''),COALESCE(GRADE,'') FROM [azteca].[CCTVCODES] where [CODE]=@observationCode";
        cmd.CommandText = descQuerry;
        var codeParameter = cmd.Parameters.AddWithValue("@observationCode", observationCode.ToString());
        var reader = cmd.ExecuteReader();
        // Removed right after execution so the command can be reused for the insert or update
        // parameters without a stray @observationCode.
        cmd.Parameters.Remove(codeParameter);
        if (!reader.Read())
        {
          reader.Close();
          result.Add("CAUSE",
                   "O");
          return result;
        }
        result.Add("CAUSE", reader[0].ToString());
        result.Add("OBSERV_TYPE", reader[1].ToString());
        result.Add("OBSERVDESC", reader[2].ToString());
        result.Add("OBSERVDESCSCORE", reader[3].ToString());
        reader.Close();
      }
      catch (Exception ex)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find correct code for observation {0} Query: {1}", ex.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }

      return result;
    }

    /// <summary>
    /// Returns ENTITYTYPE and FEATURE_TYPE, both set to the configured geo entity type. The row
    /// argument is not read.
    /// </summary>
    protected virtual Dictionary<string, string> FindAdditionalInformationForWorkOrderIdentityWhenInsert(DataRow observationToInsert, SqlCommand cmd)
    {
      var result = new Dictionary<string, string>();
      try
      {
        var entityType = GeoDatabaseHelper.GetEntityGeoTypeForExport();
        result.Add("ENTITYTYPE", entityType);
        result.Add("FEATURE_TYPE", entityType);
      }
      catch (Exception ex)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find correct code for worOrderIdentity from GeoDatabase configuration {0}", ex.Message); 
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }


      return result;
    }
    #endregion

    #region ColumnCollectInsert
    /// <summary>
    /// For example, columns WORKORDERID, JOB_PK and DESCRIPTION give "[WORKORDERID], [DESCRIPTION]"
    /// and add both names to columnsList, since JOB_PK is in ValvaRiaColumns. A separator follows
    /// each kept column except one at the table's final index.
    /// </summary>
    protected virtual void CollectColumnsForInsert(DataSet exportedData, string tableName, List<string> columnsList, StringBuilder insertString, StringBuilder insertParam)
    {
      var comaOrNothing = ", ";
      for (var i = 0; i < exportedData.Tables[tableName].Columns.Count; i++)
      {
        var columnName = exportedData.Tables[tableName].Columns[i].ToString();
        if (!ValvaRiaColumns.Contains(columnName))
        {
          columnsList.Add(columnName);
          insertString.Append("[" + columnName + "]");
          if (i == exportedData.Tables[tableName].Columns.Count - 1) comaOrNothing = string.Empty;
          insertString.Append(comaOrNothing);
          insertParam.Append("@" + columnName + " ");
          insertParam.Append(comaOrNothing);
        }

      }
    }
    /// <summary>
    /// Adds a leading ", " when there are extra columns, so they continue the list built from the
    /// table, for example ", [PIPE_TYPE]". CollectAdditionalDataToImportData must emit the values
    /// in the same key order.
    /// </summary>
    protected virtual void CollectAdditionalColumnsForInsert(List<string> columnsList, StringBuilder insertString, StringBuilder insertParam, Dictionary<string, string> additionalValues)
    {
      var comaOrNothing = ", ";
      if (additionalValues.Count > 0)
      {
        insertString.Append(comaOrNothing);
        insertParam.Append(comaOrNothing);
      }
      for (var i = 0; i < additionalValues.Count; i++)
      {
        var column = additionalValues.ElementAt(i);
        columnsList.Add(column.Key);
        insertString.Append("[" + column.Key + "]");
        if (i == additionalValues.Count - 1) comaOrNothing = string.Empty;
        insertString.Append(comaOrNothing);
        insertParam.Append("@" + column.Key + " ");
        insertParam.Append(comaOrNothing);
      }
    }
    /// <summary>
    /// Emits one value per kept column, in the same order and with the same comma rule as
    /// CollectColumnsForInsert, so values line up with columns. The tableName argument is not used;
    /// the row's own table decides the columns.
    /// </summary>
    protected virtual void CollectToImportData(DataRow recordToInsert, string tableName, StringBuilder insertData, SqlCommand cmd)
    {
      var stringFilds = new List<string> { "PO_Number", "PIPE_ID", "UP_MH", "DOWN_MH", "UP MH", "DOWN MH" };
      for (var i = 0; i < recordToInsert.Table.Columns.Count; i++)
      {
        if (!ValvaRiaColumns.Contains(recordToInsert.Table.Columns[i].ColumnName))
        {

          var comaOrNothing = ", ";
          var dataToInsert = recordToInsert[i].ToString();
          // Only the exact lowercase strings match. A bool column's value prints as "True" and
          // falls through to a text parameter.
          if (dataToInsert.Equals("true") || dataToInsert.Equals("false"))
          {
            insertData.Append(dataToInsert);
          }
          else if (stringFilds.Contains(recordToInsert.Table.Columns[i].ColumnName))
          {
            insertData.Append(AddTextParameter(cmd, dataToInsert));
          }
          else
          {
            double number;
            DateTime date;
            // Values that parse as numbers in the current culture are inlined in invariant form, or
            // sent as text parameters for text columns; empty values become null, dates become
            // DateTime parameters, and everything else becomes a text parameter.
            if (double.TryParse(dataToInsert, out number))
            {
              // Parsing uses the current culture, but non-text columns are inlined in invariant
              // form. For example, 12,5 in a comma-decimal culture is written as 12.5.
              // Numeric-looking text in string columns stays a string parameter.
              insertData.Append(recordToInsert.Table.Columns[i].DataType == typeof(string)
                ? AddTextParameter(cmd, dataToInsert)
                : Convert.ToString(recordToInsert[i], CultureInfo.InvariantCulture));
            }
            else if (string.IsNullOrEmpty(dataToInsert))
            {
              insertData.Append("null");
            }
            else if (DateTime.TryParse(dataToInsert, CultureInfo.CurrentCulture, DateTimeStyles.None,
              out date))
            {
              // Dates are sent as a DateTime parameter named after the column, and the placeholder
              // "@" + column refers to it.
              cmd.Parameters.Add(new SqlParameter
              {
                Value = date,
                SqlDbType = SqlDbType.DateTime,
                ParameterName = recordToInsert.Table.Columns[i].ColumnName
              });
              insertData.Append(string.Format("@" + recordToInsert.Table.Columns[i].ColumnName));
            }
            else
            {
              insertData.Append(AddTextParameter(cmd, dataToInsert));
            }
          }
          if (i == recordToInsert.Table.Columns.Count - 1) comaOrNothing = string.Empty;
          insertData.Append(comaOrNothing);
        }
      }
    }
    /// <summary>
    /// Extra values are written inline as SQL literals, with a leading ", " to follow the row's
    /// values. Text is quoted with single quotes doubled, so O'Brien becomes 'O''Brien'. Numeric
    /// text is copied as given, and empty text becomes null. For example, {CAUSE: "O", OBSERV_TYPE:
    /// ""} appends ", 'O', null".
    /// </summary>
    protected virtual void CollectAdditionalDataToImportData(StringBuilder insertData, Dictionary<string, string> additionalValues)
    {
      var stringFilds = new List<string> { "PO_Number", "PIPE_ID", "UP_MH", "DOWN_MH", "UP MH", "DOWN MH" };
      var comaOrNothing = ", ";
      if (additionalValues.Count > 0)
      {
        insertData.Append(comaOrNothing);
      }
      for (var i = 0; i < additionalValues.Count; i++)
      {
        var dataPair = additionalValues.ElementAt(i);
        var dataToInsert = dataPair.Value;
        if (dataToInsert.Equals("true") || dataToInsert.Equals("false"))
        {
          insertData.Append(dataToInsert);
        }
        else if (stringFilds.Contains(dataPair.Value))
        {
          insertData.Append("'");
          insertData.Append(dataToInsert.Replace("'", "''"));
          insertData.Append("'");
        }
        else
        {
          double number;
          if (double.TryParse(dataToInsert, out number))
          {
            insertData.Append(dataToInsert);
          }
          else if (string.IsNullOrEmpty(dataToInsert))
          {
            insertData.Append("null");
          }
          else
          {
            insertData.Append("'");
            insertData.Append(dataToInsert.Replace("'", "''"));
            insertData.Append("'");
          }
        }
        if (i == additionalValues.Count - 1) comaOrNothing = string.Empty;
        insertData.Append(comaOrNothing);
      }
    }
    #endregion
    #region ColumnCollectUpdate
    protected virtual void CollectColumnsForUpdate(DataSet exportedData, string tableName, List<string> columnsList,
      StringBuilder insertString, StringBuilder insertParam)
    {
      var notToUpdateColumns = new List<string> { "OBSERVATIONID", "ENTITYUID", "ENTITYTYPE", "PIPE_ID", "PIPE_TYPE" };
      var comaOrNothing = ", ";
      for (var i = 0; i < exportedData.Tables[tableName].Columns.Count; i++)
      {
        var columnName = exportedData.Tables[tableName].Columns[i].ToString();
        if (!ValvaRiaColumns.Contains(columnName) && !notToUpdateColumns.Contains(columnName))
        {
          columnsList.Add(columnName);
          insertString.Append("[" + columnName + "]= @" + columnName + " ");
          if (i == exportedData.Tables[tableName].Columns.Count - 1) comaOrNothing = string.Empty;
          insertString.Append(comaOrNothing);
          insertParam.Append("@" + columnName);
          insertParam.Append(comaOrNothing);
        }

      }
    }
    protected virtual void CollectAdditionalColumnsForUpdate(List<string> columnsList, StringBuilder insertString, StringBuilder insertParam, Dictionary<string, string> additionalValues)
    {
      var comaOrNothing = ", ";
      if (additionalValues.Count > 0)
      {
        insertString.Append(comaOrNothing);
        insertParam.Append(comaOrNothing);
      }
      for (var i = 0; i < additionalValues.Count; i++)
      {
        var columnName = additionalValues.ElementAt(i).Key;
        columnsList.Add(columnName);
        insertString.Append("[" + columnName + "]= @" + columnName + " ");
        if (i == additionalValues.Count - 1) comaOrNothing = string.Empty;
        insertString.Append(comaOrNothing);
        insertParam.Append("@" + columnName);
        insertParam.Append(comaOrNothing);

      }
    }
    #endregion

    protected virtual void InsertCommand(string tableName, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger, StringBuilder insertString, StringBuilder insertData, SqlCommand cmd)
    {
      try
      {
        // For example: INSERT INTO DatabasePrefix + WORKORDER ([WORKORDERID], [DESCRIPTION])
        // VALUES(1500, @p0). Parameters added while collecting values are already on cmd.
        var insertCommand = string.Format("INSERT INTO {0}{1} ({2}) VALUES({3})", DatabasePrefix, tableName, insertString, insertData);
        cmd.CommandText = insertCommand;
        cmd.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot insert data into database {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }

    /// <summary>
    /// Returns the column's maximum plus one, or 1 for an empty table. The result must fit a long.
    /// </summary>
    protected virtual string FidNewId(string tableName, string columnName, SqlCommand cmd)
    {
      try
      {
        var insertCommand = string.Format("select COALESCE(max({2}),0) from {0}{1} ", DatabasePrefix, tableName, columnName);
        cmd.CommandText = insertCommand;
        var maxId = long.Parse(cmd.ExecuteScalar().ToString()) + 1;
        return maxId.ToString();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find new Id error: {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }
    /// <summary>
    /// Reads the current counter for the table from PWSYSID and uses it unchanged as the new id.
    /// UpdateSysIdTable advances the counter after the insert. A missing counter row makes id null,
    /// and the parse throws into the catch.
    /// </summary>
    protected virtual string GetIdForInsert(string tableName, SqlCommand cmd)
    {
      try
      {
        var insertCommand = string.Format("SELECT [ID]  FROM {0}[PWSYSID] where [SYSTYPE]='{1}'", DatabasePrefix, tableName);
        cmd.CommandText = insertCommand;
        var id = cmd.ExecuteScalar();

        var result = decimal.Parse(id.ToString());
        return result.ToString();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find new Id error: {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }
    protected virtual void UpdateSysIdTable(string tableName, SqlCommand cmd)
    {
      try
      {
        // Advances the counter by one. Because it runs inside the export transaction, a rollback
        // restores it.
        var insertCommand = string.Format("UPDATE {0}[PWSYSID]  SET [ID] = [ID]+1 WHERE [SYSTYPE] = '{1}'", DatabasePrefix, tableName);
        cmd.CommandText = insertCommand;
        cmd.ExecuteScalar();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find new Id error: {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }

    /// <summary>
    /// Returns the highest OBSERVATIONID for this TVID plus one. The first observation of an
    /// inspection gets 1.
    /// </summary>
    protected virtual string FidNewIdForObs(string tvId, SqlCommand cmd)
    {
      try
      {
        var insertCommand = string.Format("select COALESCE(max({2}),0) from {0}{1} where [TVID]=@tvId",
          DatabasePrefix, ConditionsTable, "OBSERVATIONID");
        cmd.CommandText = insertCommand;
        var tvIdParameter = cmd.Parameters.AddWithValue("@tvId", (object)tvId ?? DBNull.Value);
        var maxId = long.Parse(cmd.ExecuteScalar().ToString()) + 1;
        // Removed so the reused command does not carry @tvId into the insert, and so later "@p"
        // names start from the remaining count.
        cmd.Parameters.Remove(tvIdParameter);
        return maxId.ToString();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot find new Id error: {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(m_errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }
    protected virtual void UpdateCommand(string tableName, DataRow recordToUpdate, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger, StringBuilder insertString, StringBuilder insertParams, SqlCommand cmd, Dictionary<string, string> additionalValues = null)
    {
      try
      {
        cmd.Parameters.Clear();
        var paramsArray = insertParams.ToString().Split(',');
        foreach (var param in paramsArray)
        {
          // The trailing space in the searched token keeps "@TVID " from matching inside a longer
          // name such as "@TVIDX".
          var columnName = param.Replace("@", "").Trim();
          if (recordToUpdate.Table.Columns.Contains(columnName))
          {
            insertString.Replace(param.Trim() + " ", GetValueForUpdate(recordToUpdate[columnName].ToString(), columnName, cmd));
          }
        }
        if (additionalValues != null)
        {
          foreach (var item in additionalValues)
          {
            // Extra values are matched by key, because their names are not columns of the row's
            // table.
            insertString.Replace("@" + item.Key + " ", GetValueForUpdate(item.Value, item.Key, cmd));
          }
        }
        var updateCommand = string.Format("UPDATE {0}{1} Set {2}", DatabasePrefix, tableName, insertString);
        cmd.CommandText = updateCommand;
        cmd.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot update data in database {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }
    /// <summary>
    /// Runs a SET clause that already carries its own parameters on cmd.
    /// </summary>
    protected virtual void UpdateCommand(string tableName, TORLATIX.ValvaRia.Database.ErrorLogger errorLogger, string updateCommand, SqlCommand cmd)
    {
      try
      {
        var query = string.Format("UPDATE {0}{1} Set {2}", DatabasePrefix, tableName, updateCommand);
        cmd.CommandText = query;
        cmd.ExecuteNonQuery();
      }
      catch (Exception e)
      {
        m_cofig.ErrorMessage = string.Format("Cannot update data in database {0} Query: {1}", e.Message, cmd.CommandText);
        WriteTextLineInErrorLogger(errorLogger, ERROR, m_cofig.ErrorMessage);
        throw;
      }
    }
    protected virtual string GetValueForUpdate(string valueString, string columnName, SqlCommand cmd)
    {
      var textStringFilds = new List<string> { "PO_Number", "PIPE_ID", "UP_MH", "DOWN_MH", "UP MH", "DOWN MH" };
      var dataToInsert = valueString;

      if (dataToInsert.Equals("true") || dataToInsert.Equals("false"))
      {
        return dataToInsert;
      }
      if (textStringFilds.Contains(columnName))
      {
        return AddTextParameter(cmd, dataToInsert);
      }
      double number;
      if (double.TryParse(dataToInsert, out number))
      {
        return AddTextParameter(cmd, dataToInsert);
      }
      DateTime date;
      if (DateTime.TryParse(dataToInsert, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
      {
        cmd.Parameters.Add(new SqlParameter
        {
          Value = date,
          SqlDbType = SqlDbType.DateTime,
          ParameterName = columnName
        });
        return string.Format("@" + columnName);
      }

      return string.IsNullOrEmpty(dataToInsert) ? "null" : AddTextParameter(cmd, dataToInsert);
    }

    protected virtual void WriteTextLineInErrorLogger(TORLATIX.ValvaRia.Database.ErrorLogger errorLogger, string type, string message)
    {
      // Each line is timestamped to seven fractional digits and flushed at once, so the log holds
      // everything up to a failure.
      errorLogger.WriteTextLine(string.Format("{0} {1} {2}", DateTime.Now.ToString("yyyy-MM-dd HH\\:mm\\:ss\\:fffffff"), type, message));
      errorLogger.Flush();
    }

    /// <summary>
    /// Entity groups are keyed by the entity rows' WORKORDERID, which at this point still holds the
    /// source job key, so they are matched against JOB_Key. For example, centroids (10, 20) and
    /// (14, 26) give 12 and 23. Work orders with no group keep their existing coordinates.
    /// </summary>
    private void AssignXandYAveragePointsInWorkOrder(Dictionary<string, List<CoordinatesFromWorkOrderEntity>> coordinates, DataSet exportData)
    {
      if (!coordinates.Any()) return;

      foreach (var workOrder in exportData.Tables[WorkOrderTableName].Rows.Cast<DataRow>())
      {
        if (!coordinates.ContainsKey(workOrder["JOB_Key"].ToString())) continue;
        var averageX = coordinates[workOrder["JOB_Key"].ToString()].Average(x => x.X);
        var averageY = coordinates[workOrder["JOB_Key"].ToString()].Average(y => y.Y);
        workOrder["WOXCOORDINATE"] = averageX;
        workOrder["WOYCOORDINATE"] = averageY;
      }
    }

    /// <summary>
    /// Assign X and Y coordinates in format POINT(X Y) to x and y in WorkOrderEntity
    /// for using tatuk format WKT 
    /// </summary>
    /// <param name="exportedData"></param>
    protected virtual void AssignXandYPointsInWorkorderEntityUsingTatuk(DataSet exportedData)
    {
      if (exportedData == null || !exportedData.Tables.Contains(WorkOrderIdentityTableName)) return;
      var workOrderCoordinates = new Dictionary<string, List<CoordinatesFromWorkOrderEntity>>();
      foreach (DataRow row in exportedData.Tables[WorkOrderIdentityTableName].Rows)
      {
        // The X column arrives holding WKT text. It is cleared first so a row without a usable
        // shape keeps no WKT in X.
        var outWkt = row["X"];
        row["X"] = null;
        if (outWkt == null || string.IsNullOrWhiteSpace(outWkt.ToString())) continue;
        var shape = TGIS_Utils.GisCreateShapeFromWKT(outWkt.ToString());
        if (shape.IsEmpty) continue;
        // The centroid is stored as current-culture text and parsed back to decimal below. Only
        // rows that parse join their work order's group.
        row["X"] = shape.Centroid().X.ToString();
        row["Y"] = shape.Centroid().Y.ToString();
        decimal a, b;
        if (row["WORKORDERID"] != null &&
                decimal.TryParse(row["X"].ToString(), out a) &&
                decimal.TryParse(row["Y"].ToString(), out b))
        {
          if (!workOrderCoordinates.ContainsKey(row["WORKORDERID"].ToString()))
            workOrderCoordinates.Add(row["WORKORDERID"].ToString(),
                                     new List<CoordinatesFromWorkOrderEntity>());
          workOrderCoordinates[row["WORKORDERID"].ToString()].Add(new CoordinatesFromWorkOrderEntity { X = a, Y = b });
        }
      }
      // Averages are written into the work order rows before any SQL runs.
      AssignXandYAveragePointsInWorkOrder(workOrderCoordinates, exportedData);
    }
    protected virtual void WriteExportInformation(string message)
    {
      // Forwards each progress line to the information logger.
      m_informationLogger.GeMessage(message);
    }

    protected virtual void WriteSummary()
    {
      // Called only after a successful commit.
      m_informationLogger.WriteSummary();
    }
    #endregion

  }
}
