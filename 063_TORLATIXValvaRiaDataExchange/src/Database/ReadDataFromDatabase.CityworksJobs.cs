/*
 * Copies the rows of the WCUSER user database that belong to a given set of section inspections
 * into one DataSet, with one DataTable per entity set, and stores the result in m_dataSet. The job
 * and inspection keys come from the passed section rows. Sections, statuses, observations,
 * observation media and nodes are then reached through joins on those inspections. Documents,
 * projects, node media and the user column, list, trash, variant and version sets are read with no
 * link to the selected sections, and some of them skip rows marked deleted.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
  public partial class ReadDataFromDatabase : IReadDataFromDatabase
  {
    /// <summary>
    /// Each row of sectionList must carry an INS_PK Guid and may carry a nullable INS_Job_FK; a row
    /// whose INS_PK is DBNull makes Field&lt;Guid&gt; throw. An empty array yields empty job,
    /// participant, inspection, section, status, observation, node and observation media tables,
    /// while the unrelated tables are still filled.
    /// </summary>
    private void GetDataFromDatabaseForCityWorksBasedOnSectionsAndJobs(
      DbConnectionProperties dbConnectionProperties,
      DataRow[] sectionList)
    {
      CreateDatabase createDatabase = new CreateDatabase();
      TORLATIX.Data.ConnectionInfo connectionInfo = new TORLATIX.Data.ConnectionInfo();
      // SetUserDataConnectorInfo returns the filled connection info, and the connectors below use
      // that returned object.
      connectionInfo = createDatabase.SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);
      DataSet dataSet = new DataSet() { DataSetName = "WCUSER" };
      // Every query below runs against this context, so each table has to be copied before the
      // using block ends and disposes the database.
      using (UserDatabase userDatabase = new UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(connectionInfo), "WCUSER", true), false))
      {
        IQueryable<DOCU> docus = userDatabase.Entity.DOCU.Where(docu => docu.DOC_Deleted == null);
        DataTable docuTable = docus.Select(docu => new
        {
          docu = docu
        }).CopyEntityObjectToDataTable();
        docuTable.TableName = "DOCU";
        dataSet.Tables.Add(docuTable);
        // DOCUX and PROJECTPX are copied in full, with no deleted filter and no link to the
        // selected sections.
        ObjectSet<DOCUX> docuxSet = userDatabase.Entity.DOCUX;
        DataTable docuxTable = docuxSet.Select(docux => new
        {
          docux = docux
        }).CopyEntityObjectToDataTable();
        // Table names are upper-cased, so this one becomes DOCUX, which matches the literal names
        // used for DOCU and SECSTAT.
        docuxTable.TableName = "docux".ToUpperInvariant();
        dataSet.Tables.Add(docuxTable);
        // The keys are taken from the in-memory rows. A null INS_Job_FK stays null in Job_Keys and
        // matches no job. For rows with job keys J1, null and J1, the JOB query returns J1 once,
        // because each job row is tested against the array rather than joined to it.
        Guid?[] Job_Keys = sectionList.AsEnumerable().Select(r => r.Field<Guid?>("INS_Job_FK")).ToArray();
        Guid[] SecINSP_Keys = sectionList.AsEnumerable().Select(r => r.Field<Guid>("INS_PK")).ToArray();
        IQueryable<PROJECT> projects = userDatabase.Entity.PROJECT.Where(project => project.PRJ_Deleted == null);
        DataTable projectTable = projects.Select(project => new
        {
          project = project
        }).CopyEntityObjectToDataTable();
        projectTable.TableName = "project".ToUpperInvariant();
        dataSet.Tables.Add(projectTable);
        ObjectSet<PROJECTPX> projectpxSet = userDatabase.Entity.PROJECTPX;
        DataTable projectPxTable = projectpxSet.Select(projectpx => new
        {
          projectpx = projectpx
        }).CopyEntityObjectToDataTable();
        projectPxTable.TableName = "projectpx".ToUpperInvariant();
        dataSet.Tables.Add(projectPxTable);
        // The cast to Guid? lets the non-nullable JOB_PK be looked up in the nullable key array.
        IQueryable<JOB> jobs = userDatabase.Entity.JOB.Where(job => Job_Keys.Contains((Guid?) job.JOB_PK) && job.JOB_Deleted == null);
        DataTable jobTable = jobs.Select(job => new { job = job }).CopyEntityObjectToDataTable();
        jobTable.TableName = "job".ToUpperInvariant();
        dataSet.Tables.Add(jobTable);
        // Participants are selected by job key alone, with no deleted filter on either the
        // participant or its job.
        IQueryable<JOBPX> jobParticipants = userDatabase.Entity.JOBPX.Where(jobpx => Job_Keys.Contains((Guid?) jobpx.JPX_Job_FK));
        DataTable jobPxTable = jobParticipants.Select(jobpx => new
        {
          jobpx = jobpx
        }).CopyEntityObjectToDataTable();
        jobPxTable.TableName = "jobpx".ToUpperInvariant();
        dataSet.Tables.Add(jobPxTable);
        IQueryable<SECINSP> secInspQuery = userDatabase.Entity.SECINSP.Where(x => SecINSP_Keys.Contains(x.INS_PK)).Where(secInspTable => secInspTable.INS_Deleted == null);
        // This query stays unmaterialized because the section, status and observation queries join
        // on it, so each of them only sees inspections that are listed in sectionList and not
        // marked deleted.
        var secInspections = secInspQuery.Select(secInspTable => new
        {
          secInspTable = secInspTable
        });
        DataTable secInspDataTable = secInspections.CopyEntityObjectToDataTable();
        secInspDataTable.TableName = "secInsp".ToUpperInvariant();
        dataSet.Tables.Add(secInspDataTable);
        // A section matches once for each inspection that references it, so a section with two
        // selected inspections comes out of this join twice.
        var sections = from sectionTable in userDatabase.Entity.SECTION
                       join insp in secInspections on sectionTable.OBJ_PK equals insp.secInspTable.INS_Section_FK
                       where sectionTable.OBJ_Deleted == null
                       orderby sectionTable.OBJ_SortOrder
                       select new
                       {
                         sectionTable = sectionTable
                       };
        // AsEnumerable runs the join and moves the rest into memory, where Distinct drops those
        // repeats before the copy; the sections query itself is still reused below as a subquery
        // for the node lookups.
        DataTable sectionDataTable = sections.AsEnumerable().Select(x => x.sectionTable).Distinct().Select(identity => identity).CopyEntityObjectToDataTable();
        sectionDataTable.TableName = "section".ToUpperInvariant();
        dataSet.Tables.Add(sectionDataTable);
        var secStats = from secStat in userDatabase.Entity.SECSTAT
                       join inspection in secInspections on secStat.STA_Inspection_FK equals inspection.secInspTable.INS_PK
                       where secStat.STA_Deleted == null
                       orderby secStat.STA_SortOrder
                       select new
                       {
                         secStat = secStat
                       };
        DataTable secStatTable = secStats.CopyEntityObjectToDataTable();
        secStatTable.TableName = "SECSTAT";
        dataSet.Tables.Add(secStatTable);
        // Observations are ordered by inspection, then distance, then sort order, so the
        // observations of one inspection stay together in ascending distance.
        var secObservations = from secobs in userDatabase.Entity.SECOBS
                              join inspection in secInspections on secobs.OBS_Inspection_FK equals inspection.secInspTable.INS_PK
                              where secobs.OBS_Deleted == null
                              orderby secobs.OBS_Inspection_FK, secobs.OBS_Distance, secobs.OBS_SortOrder
                              select new
                              {
                                secobs = secobs
                              };
        DataTable secObsTable = secObservations.CopyEntityObjectToDataTable();
        secObsTable.TableName = "secobs".ToUpperInvariant();
        dataSet.Tables.Add(secObsTable);
        // Finds the node at each section's start reference; toNodes does the same for the end
        // reference.
        IQueryable<NODE> fromNodes = from node in userDatabase.Entity.NODE
                                     join section in sections on (Guid?) node.OBJ_PK equals section.sectionTable.OBJ_FromNode_REF
                                     where node.OBJ_Deleted == null
                                     orderby node.OBJ_SortOrder
                                     select node;
        IQueryable<NODE> toNodes = from node in userDatabase.Entity.NODE
                                   join section in sections on (Guid?) node.OBJ_PK equals section.sectionTable.OBJ_ToNode_REF
                                   where node.OBJ_Deleted == null
                                   orderby node.OBJ_SortOrder
                                   select node;
        // Concat keeps duplicates: sections N1 to N2 and N2 to N3 give N1, N2, N2, N3.
        IQueryable<NODE> allNodes = fromNodes.Concat(toNodes);
        // Only the keys are pulled into memory. The next query tests each NODE row against this
        // array, so N2 is copied once, and that query has no ordering of its own.
        Guid[] nodePKList = allNodes.OrderBy(x => x.OBJ_PK).Select(x => x.OBJ_PK).ToArray();
        DataTable nodeTable = userDatabase.Entity.NODE.Where(x => nodePKList.Contains(x.OBJ_PK)).Where(node => node.OBJ_Deleted == null).CopyEntityObjectToDataTable();
        nodeTable.TableName = "node".ToUpperInvariant();
        dataSet.Tables.Add(nodeTable);
        // Node observation media are read for all nodes, not only the nodes copied above, skipping
        // rows marked deleted.
        IQueryable<NODOBSMM> nodeMedia = userDatabase.Entity.NODOBSMM.Where(nodobsmm => nodobsmm.OMM_Deleted == null);
        DataTable nodObsMmTable = nodeMedia.Select(nodobsmm => new
        {
          nodobsmm = nodobsmm
        }).CopyEntityObjectToDataTable();
        nodObsMmTable.TableName = "nodobsmm".ToUpperInvariant();
        dataSet.Tables.Add(nodObsMmTable);
        // Joining on the observation query limits the media to observations of the selected
        // inspections that are not marked deleted.
        var secObservationMedia = from secobsmm in userDatabase.Entity.SECOBSMM
                                  join observation in secObservations on secobsmm.OMM_Observation_FK equals observation.secobs.OBS_PK
                                  where secobsmm.OMM_Deleted == null
                                  select new
                                  {
                                    secobsmm = secobsmm
                                  };
        DataTable secObsMmTable = secObservationMedia.CopyEntityObjectToDataTable();
        secObsMmTable.TableName = "secobsmm".ToUpperInvariant();
        dataSet.Tables.Add(secObsMmTable);
        IQueryable<USRCOL> userColumns = userDatabase.Entity.USRCOL.Where(usercol => usercol.COL_Deleted == null);
        DataTable userColTable = userColumns.Select(usercol => new
        {
          usercol = usercol
        }).CopyEntityObjectToDataTable();
        userColTable.TableName = "usercol".ToUpperInvariant();
        dataSet.Tables.Add(userColTable);
        IQueryable<USRLIST> userLists = userDatabase.Entity.USRLIST.Where(userlist => userlist.LIST_Deleted == null);
        DataTable userListTable = userLists.Select(userlist => new
        {
          userlist = userlist
        }).CopyEntityObjectToDataTable();
        // This table takes its name from USER_LIST_TABLE_NAME instead of an upper-cased literal.
        userListTable.TableName = USER_LIST_TABLE_NAME;
        dataSet.Tables.Add(userListTable);
        // Trash and version rows are copied in full, with no deleted filter.
        ObjectSet<USRTRASH> usrtrash = userDatabase.Entity.USRTRASH;
        DataTable userTrashTable = usrtrash.Select(usertrash => new
        {
          usertrash = usertrash
        }).CopyEntityObjectToDataTable();
        userTrashTable.TableName = "usertrash".ToUpperInvariant();
        dataSet.Tables.Add(userTrashTable);
        IQueryable<USRVAR> userVariants = userDatabase.Entity.USRVAR.Where(uservar => uservar.VAR_Deleted == null);
        DataTable userVarTable = userVariants.Select(uservar => new
        {
          uservar = uservar
        }).CopyEntityObjectToDataTable();
        userVarTable.TableName = "uservar".ToUpperInvariant();
        dataSet.Tables.Add(userVarTable);
        ObjectSet<USRVER> usrver = userDatabase.Entity.USRVER;
        DataTable userVerTable = usrver.Select(userver => new
        {
          userver = userver
        }).CopyEntityObjectToDataTable();
        userVerTable.TableName = "userver".ToUpperInvariant();
        dataSet.Tables.Add(userVerTable);
      }
      // This runs after the database is disposed, on the in-memory DataSet, and m_dataSet receives
      // the returned set rather than dataSet itself.
      this.m_dataSet = RemoveNotNecessaryColumns(dataSet);
    }
  }
}
