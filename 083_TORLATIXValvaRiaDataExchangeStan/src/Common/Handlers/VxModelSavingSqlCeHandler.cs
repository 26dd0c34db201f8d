/*
 * When the import targets a SqlCe user database, this handler writes the imported model's entity
 * collections into the user and meta databases by bulk copy. HandleRequestInternal clears the
 * standard model and runs AddImportedObjects on a user-database bulk copy. It then runs
 * AddImportedMetaObjects on a meta-database bulk copy. Each of those loads an XML schema into a
 * DataSet, turns every collection into a DataTable named after its destination table and writes
 * it. It finishes by writing the schema DataSet's own tables through InsertRowsFromDataTable. Any
 * failure is rethrown as a DataException that names the table the bulk copy was set to at that
 * moment.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using ErikEJ.SqlCe;
using System;
using System.Data;
using static TORLATIX.ValvaRia.Business.BaseObjects<TORLATIX.ValvaRia.Business.Job, TORLATIX.ValvaRia.Data.EF.JOB>;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers
{
  public class VxModelSavingSqlCeHandler : DataExchangeHandler
  {
    /// <summary>
    /// Scope key passed to Translation.Txt so the status text is looked up under this class.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.VxModelSavingSqlCeHandler";
    /// <summary>
    /// Source of the SqlCe bulk copies for both the user and the meta database, set once in the
    /// constructor.
    /// </summary>
    private readonly ImportDatabaseProvider m_importDatabaseProvider;

    /// <summary>
    /// Schema DataSets are rebuilt on every request by the Add methods, so nothing carries over
    /// between imports.
    /// </summary>
    private DataSet m_dataSetUserSchema;
    private DataSet m_dataSetMetaSchema;

    protected override string StatusText => Translation.Txt(CLASS_NAME, "VxModelSavingSqlCeHandler_StatusText", "Saving sqlce data", new object[0]);

    public VxModelSavingSqlCeHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
      : base(successor)
    {
      // Rejecting a null provider here makes the handler fail when it is built, not in the middle
      // of an import.
      if (importDatabaseProvider == null)
      {
        throw new ArgumentNullException("importDatabaseProvider");
      }

      m_importDatabaseProvider = importDatabaseProvider;
    }

    protected override void HandleRequestInternal(DataExchangeContext context)
    {
      DataExchangeImportConfig config = context.GetConfig<DataExchangeImportConfig>();
      // Only SqlCe user databases are handled; for any other database type this method returns
      // without writing anything.
      if (config.DatabaseConnection.WcuserDbType != DatabaseType.SqlCe)
      {
        return;
      }

      // The standard model is cleared before any rows are written to the databases.
      context.ClearStandardModel();

      // The using block disposes the bulk copy after the user tables are written, including when a
      // write throws.
      using (var bulkCopyObj = m_importDatabaseProvider.GetBulkCopyForUserDatabase(config.DatabaseConnection))
      {
        try
        {
          AddImportedObjects(context, bulkCopyObj);
        }
        catch (Exception ex)
        {
          // Each step sets DestinationTableName before it writes, so the message names the table
          // being written when the failure happened. For example, a failure on the node step
          // reports the node table.
          throw new DataException("There is an issue with data in table " + bulkCopyObj.DestinationTableName + " - " + ex.Message, ex);
        }
      }

      // The meta database is written only after every user table has succeeded; a failure above
      // throws before this point.
      using (var metaBulkCopy = m_importDatabaseProvider.GetBulkCopyForMetaDatabase(config.DatabaseConnection))
      {
        try
        {
          AddImportedMetaObjects(context, metaBulkCopy);
        }
        catch (Exception ex)
        {
          throw new DataException("There is an issue with data in table " + metaBulkCopy.DestinationTableName + " - " + ex.Message, ex);
        }
      }
    }

    private void AddImportedMetaObjects(DataExchangeContext context, SqlCeBulkCopy metaBulkCopy)
    {
      m_dataSetMetaSchema = new DataSet();
      // The meta schema path is the user schema path with "ValvaRiaImportUser" replaced, so
      // "…ValvaRiaImportUser.xsd" becomes "…ValvaRiaImportMeta.xsd". If the substring is absent,
      // the user schema file is read again.
      m_dataSetMetaSchema.ReadXmlSchema(context.GetConfig<DataExchangeImportConfig>().ImportSchemaFile.Replace("ValvaRiaImportUser", "ValvaRiaImportMeta"));

      var valvariaModelImport = context.GetValvariaModel<ValvariaModelImport>();

      // Three meta collections are written: operators, participants and equipments. Unlike the
      // user collections, they are not cleared from the model after writing.
      metaBulkCopy.DestinationTableName = BaseObjects<_Operator, OPERATOR>.TABLE_NAME;
      metaBulkCopy.WriteToServer(valvariaModelImport.Operators.CopyEntityObjectToDataTable(metaBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange));

      metaBulkCopy.DestinationTableName = BaseObjects<Participant, PARTICIPANT>.TABLE_NAME;
      metaBulkCopy.WriteToServer(valvariaModelImport.Participants.CopyEntityObjectToDataTable(metaBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange));

      metaBulkCopy.DestinationTableName = BaseObjects<Equipment, EQUIPMENT>.TABLE_NAME;
      metaBulkCopy.WriteToServer(valvariaModelImport.Equipments.CopyEntityObjectToDataTable(metaBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange));

      // The meta schema tables are written after the entity tables, through the same bulk copy.
      InsertRowsFromDataTable(metaBulkCopy, m_dataSetMetaSchema);
    }

    /// <summary>
    /// Each user collection follows the same order: set the destination table, copy the collection
    /// into a DataTable, clear the collection, write, then clear the DataTable's rows. If a write
    /// fails partway, the collections handled before it are already empty in the model.
    /// </summary>
    private void AddImportedObjects(DataExchangeContext context, SqlCeBulkCopy userBulkCopy)
    {
      m_dataSetUserSchema = new DataSet();
      m_dataSetUserSchema.ReadXmlSchema(context.GetConfig<DataExchangeImportConfig>().ImportSchemaFile);

      var valvariaModelImport = context.GetValvariaModel<ValvariaModelImport>();

      // The unqualified TABLE_NAME comes from the static using of BaseObjects<Job, JOB>, so this
      // is the job table.
      userBulkCopy.DestinationTableName = TABLE_NAME;
      var dataTable = valvariaModelImport.Jobs.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      // The collection is emptied only after its rows have been copied into dataTable, so the
      // write below still has them.
      valvariaModelImport.Jobs.Clear();
      userBulkCopy.WriteToServer(dataTable);

      // The written rows are dropped before dataTable is replaced by the next collection's table.
      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<JobPX, JOBPX>.TABLE_NAME;
      dataTable = valvariaModelImport.Jobpxs.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Jobpxs.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<Project, PROJECT>.TABLE_NAME;
      dataTable = valvariaModelImport.Projects.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Projects.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<_Location, LOCATION>.TABLE_NAME;
      dataTable = valvariaModelImport.Locations.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Locations.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseVersionObjects<UserVers, USRVER>.TABLE_NAME;
      dataTable = valvariaModelImport.UserVersions.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.UserVersions.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<Node, NODE>.TABLE_NAME;
      dataTable = valvariaModelImport.Nodes.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Nodes.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeInspection, NODINSP>.TABLE_NAME;

      // Node inspections pass the type's TABLE_PREFIX as an extra argument; section inspections
      // are the only other collection that does so.
      dataTable = valvariaModelImport.NodeInspections.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange, BaseObjects<NodeInspection, NODINSP>.TABLE_PREFIX);
      valvariaModelImport.NodeInspections.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeObservation, NODOBS>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeObservations.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeObservations.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeObsMM, NODOBSMM>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeObservationMedias.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeObservationMedias.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeStatistics, NODSTAT>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeStat.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeStat.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodePart, NODPART>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeParts.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeParts.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeEntry, NODENTRY>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeEntries.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeEntries.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeBuilding, NODBLDG>.TABLE_NAME;
      dataTable = valvariaModelImport.NodeBuildings.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.NodeBuildings.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<Section, SECTION>.TABLE_NAME;
      dataTable = valvariaModelImport.Sections.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Sections.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecInspection, SECINSP>.TABLE_NAME;
      // Same extra TABLE_PREFIX argument as the node inspections.
      dataTable = valvariaModelImport.SectionInspections.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange, BaseObjects<SecInspection, SECINSP>.TABLE_PREFIX);
      valvariaModelImport.SectionInspections.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecObservation, SECOBS>.TABLE_NAME;
      dataTable = valvariaModelImport.SectionObservations.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.SectionObservations.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecObsMM, SECOBSMM>.TABLE_NAME;
      dataTable = valvariaModelImport.SectionMedias.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.SectionMedias.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecStatistics, SECSTAT>.TABLE_NAME;
      dataTable = valvariaModelImport.SectionStat.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.SectionStat.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<TechAsset, TECHASST>.TABLE_NAME;
      dataTable = valvariaModelImport.TechnicalAssets.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.TechnicalAssets.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<Docu, DOCU>.TABLE_NAME;
      dataTable = valvariaModelImport.Documents.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.Documents.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecMes, SECMES>.TABLE_NAME;
      dataTable = valvariaModelImport.MeasurementSections.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.MeasurementSections.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<SecMesPoint, SECMP>.TABLE_NAME;
      dataTable = valvariaModelImport.MeasurementSectionPoints.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.MeasurementSectionPoints.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeMes, NODMES>.TABLE_NAME;
      dataTable = valvariaModelImport.MeasurementNodes.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.MeasurementNodes.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      userBulkCopy.DestinationTableName = BaseObjects<NodeMesPoint, NODMP>.TABLE_NAME;
      dataTable = valvariaModelImport.MeasurementNodePoints.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.MeasurementNodePoints.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      // Unlike the other destinations, this table name is a literal rather than a BaseObjects
      // constant.
      userBulkCopy.DestinationTableName = "USRLIST";
      dataTable = valvariaModelImport.UsrLists.CopyEntityObjectToDataTable(userBulkCopy.DestinationTableName, ValvaRiaExtensions.ExportContext.DataExchange);
      valvariaModelImport.UsrLists.Clear();
      userBulkCopy.WriteToServer(dataTable);

      dataTable.Clear();

      // The user schema tables are written after all entity collections, through the same bulk
      // copy.
      InsertRowsFromDataTable(userBulkCopy, m_dataSetUserSchema);
    }

    /// <summary>
    /// Writes every table in dataSetSchema to the destination table with the same name, then
    /// empties that table's rows. A failure leaves DestinationTableName on the failing table for
    /// the caller's error message.
    /// </summary>
    private void InsertRowsFromDataTable(SqlCeBulkCopy bulkCopy, DataSet dataSetSchema)
    {
      foreach (DataTable table in dataSetSchema.Tables)
      {
        bulkCopy.DestinationTableName = table.TableName;
        bulkCopy.WriteToServer(table);
        // Rows are removed once written, so writing the same DataSet again would not repeat them.
        table.Rows.Clear();
      }
    }
  }
}
