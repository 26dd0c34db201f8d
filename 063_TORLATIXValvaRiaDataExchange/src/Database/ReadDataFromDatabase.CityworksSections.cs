/*
 * Loads, for the inspections listed in sectionList, a snapshot of the user database into a DataSet
 * named "WCUSER" and stores it in m_dataSet after RemoveNotNecessaryColumns has trimmed it. Some
 * tables are copied whole, filtered only by their deletion column. The job tables are filtered by
 * the job key taken from the first row of sectionList. Inspection, condition and observation
 * tables are filtered through one inspection query, which is reused in later joins. Section and
 * node tables are reached by joining from those inspections. Every query must run inside the using
 * block, because the database is disposed when the block ends.
 */
using TORLATIX.Core;
using TORLATIX.Core.Exceptions;
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Interface;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.MQ;
using System;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        private void GetDataFromDatabaseForCityWorksBasedOnSections(
            DbConnectionProperties dbConnectionProperties,
            DataRow[] sectionList
        )
        {
            CreateDatabase createDatabase = new CreateDatabase();
            var connectionInfo = new TORLATIX.Data.ConnectionInfo();
            // SetUserDataConnectorInfo returns the filled connection info, so its result replaces
            // the empty instance created just above.
            connectionInfo = createDatabase.SetUserDataConnectorInfo(connectionInfo, dbConnectionProperties);

            DataSet dataSet = new DataSet() { DataSetName = "WCUSER" };

            using (UserDatabase userDatabase = new UserDatabase(new TORLATIX.Data.DataConnector(new TORLATIX.Data.DataConnector(connectionInfo), "WCUSER", true), false))
            {
                // Rows whose DOC_Deleted is set are left out. The table name passed here is the
                // entity set name, so later code can look tables up by that name.
                DataTable docuSource = userDatabase.Entity.DOCU.Where(docu => docu.DOC_Deleted == null).Select(docu => new { docu }).CopyEntityObjectToDataTable(nameof(DOCU));
                dataSet.Tables.Add(docuSource);

                DataTable docuXSource = userDatabase.Entity.DOCUX.Select(docux => new { docux })
                    .CopyEntityObjectToDataTable(nameof(DOCUX).ToUpperInvariant());
                dataSet.Tables.Add(docuXSource);

                // The job key is read only from the first row, so all rows are expected to belong
                // to one job. An empty sectionList throws IndexOutOfRangeException here.
                Guid? PK_Keys = sectionList[0]["INS_Job_FK"].ToGuid();
                // Field<Guid> throws if any row holds DBNull in INS_PK, because Guid cannot be
                // null.
                var SecINSP_Keys = sectionList.AsEnumerable().Select(r => r.Field<Guid>("INS_PK")).ToArray();
                DataTable projectsSource = userDatabase.Entity.PROJECT.Where(project => project.PRJ_Deleted == null)
                    .Select(project => new { project }).CopyEntityObjectToDataTable(nameof(PROJECT).ToUpperInvariant());
                dataSet.Tables.Add(projectsSource);

                DataTable projectpxSource = userDatabase.Entity.PROJECTPX.Select(projectpx => new { projectpx })
                    .CopyEntityObjectToDataTable(nameof(PROJECTPX).ToUpperInvariant());
                dataSet.Tables.Add(projectpxSource);

                // JOB and JOBPX are limited to the single job found above, unlike DOCU and
                // PROJECT, which are loaded whole.
                DataTable jobSource =
                    userDatabase.Entity.JOB.Where(job => job.JOB_PK == PK_Keys.Value && job.JOB_Deleted == null).Select(job => new { job })
                        .CopyEntityObjectToDataTable();
                jobSource.TableName = nameof(JOB).ToUpperInvariant();
                dataSet.Tables.Add(jobSource);

                DataTable jobpxSource = userDatabase.Entity.JOBPX.Where(jobpx => jobpx.JPX_Job_FK == PK_Keys.Value).Select(jobpx => new { jobpx })
                    .CopyEntityObjectToDataTable();
                jobpxSource.TableName = nameof(JOBPX).ToUpperInvariant();
                dataSet.Tables.Add(jobpxSource);

                // This query is not run here. The SECINSP table is filled from it below, and the
                // SECTION, SECSTAT and SECOBS joins reuse it as a filter, so all of them follow
                // the same inspection keys.
                var SecInspQuery = userDatabase.Entity
                    .SECINSP
                    .Where(x => SecINSP_Keys.Contains(x.INS_PK))
                    .Where(secInspTable => secInspTable.INS_Deleted == null)
                    .Select(secInspTable => new { secInspTable });
                DataTable secInspSource = SecInspQuery
                    .CopyEntityObjectToDataTable();
                secInspSource.TableName = nameof(SECINSP).ToUpperInvariant();
                dataSet.Tables.Add(secInspSource);

                // The join gives one row per section and inspection pair. A section with two
                // selected inspections therefore comes back twice.
                var sectionQuery = userDatabase.Entity.SECTION.Join(SecInspQuery, sectionTable => sectionTable.OBJ_PK, insp => insp.secInspTable.INS_Section_FK,
                    (sectionTable, insp) => new { sectionTable, insp })
                    .Where(sectionTable => sectionTable.sectionTable.OBJ_Deleted == null)
                    .OrderBy(sectionTable => sectionTable.sectionTable.OBJ_SortOrder)
                    .Select(sectionTable => new { sectionTable.sectionTable });
                // Distinct runs in memory after AsEnumerable and folds the repeated section
                // entities from the join into one row each.
                DataTable sectionSource = sectionQuery.AsEnumerable().Select(x => x.sectionTable).Distinct().CopyEntityObjectToDataTable();
                sectionSource.TableName = nameof(SECTION).ToUpperInvariant();
                
                dataSet.Tables.Add(sectionSource);

                // Condition rows are matched to the selected inspections through STA_Inspection_FK
                // and kept in their STA_SortOrder order.
                DataTable secStatSource = userDatabase.Entity.SECSTAT.Join(SecInspQuery, secStat => secStat.STA_Inspection_FK,
                    inspection => inspection.secInspTable.INS_PK, (secStat, inspection) => new { secStat, inspection })
                    .Where(secStat => secStat.secStat.STA_Deleted == null)
                    .OrderBy(secStat => secStat.secStat.STA_SortOrder).Select(secStat => new { secStat.secStat }).CopyEntityObjectToDataTable();
                secStatSource.TableName = nameof(SECSTAT).ToUpperInvariant();
                dataSet.Tables.Add(secStatSource);

                // Observations are sorted by inspection, then by distance, then by sort order. The
                // query is kept so the SECOBSMM join below uses the same filtered observations.
                var secObsQuery = userDatabase.Entity.SECOBS.Join(SecInspQuery, secobs => secobs.OBS_Inspection_FK, inspection => inspection.secInspTable.INS_PK,
                    (secobs, inspection) => new { secobs, inspection })
                    .Where(secobs => secobs.secobs.OBS_Deleted == null)
                    .OrderBy(secobs => secobs.secobs.OBS_Inspection_FK).ThenBy(secobs => secobs.secobs.OBS_Distance)
                    .ThenBy(secobs => secobs.secobs.OBS_SortOrder)
                    .Select(secobs => new { secobs.secobs });
                DataTable secObsSource = secObsQuery
                    .CopyEntityObjectToDataTable();
                
                secObsSource.TableName = nameof(SECOBS).ToUpperInvariant();
                dataSet.Tables.Add(secObsSource);

                // These are the nodes at the start of each selected section. The next query gets
                // the nodes at the end.
                var nodesFromQuery = userDatabase.Entity.NODE.Join(sectionQuery, node => node.OBJ_PK, section => section.sectionTable.OBJ_FromNode_REF,
                    (node, section) => new { node, section })
                    .Where(node => node.node.OBJ_Deleted == null).OrderBy(node => node.node.OBJ_SortOrder).Select(node => node.node);

                var nodesToQuery = userDatabase.Entity.NODE.Join(sectionQuery, node => node.OBJ_PK, section => section.sectionTable.OBJ_ToNode_REF,
                    (node, section) => new { node, section })
                    .Where(node => node.node.OBJ_Deleted == null).OrderBy(node => node.node.OBJ_SortOrder).Select(node => node.node);

                // The list can repeat a node shared by two sections. For sections A→B and B→C it
                // holds A, B, B, C.
                Guid[] nodePKList = nodesFromQuery.Concat(nodesToQuery).OrderBy(x => x.OBJ_PK).Select(x => x.OBJ_PK).ToArray();

                // Filtering with Contains keeps each node only once. The example list A, B, B, C
                // yields the three nodes A, B and C.
                DataTable nodeSource = userDatabase.Entity.NODE.Where(x => nodePKList.Contains(x.OBJ_PK)).Where(node => node.OBJ_Deleted == null)
                    .CopyEntityObjectToDataTable();
                nodeSource.TableName = nameof(NODE).ToUpperInvariant();
                dataSet.Tables.Add(nodeSource);

                // NODOBSMM is not limited to the selected nodes; every row not marked deleted is
                // copied.
                DataTable nodobsmmSource = userDatabase.Entity.NODOBSMM.Where(nodobsmm => nodobsmm.OMM_Deleted == null).Select(nodobsmm => new { nodobsmm })
                    .CopyEntityObjectToDataTable();
                nodobsmmSource.TableName = nameof(NODOBSMM).ToUpperInvariant();
                dataSet.Tables.Add(nodobsmmSource);

                // Only rows linked to the observations chosen in secObsQuery are kept, matched
                // through OMM_Observation_FK.
                DataTable secobsmmSource = userDatabase.Entity
                    .SECOBSMM
                    .Join(secObsQuery, secobsmm => secobsmm.OMM_Observation_FK
                         , observation => observation.secobs.OBS_PK,
                          (secobsmm, observation) => new { secobsmm, observation })
                    .Where(secobsmm => secobsmm.secobsmm.OMM_Deleted == null)
                    .Select(secobsmm => new { secobsmm.secobsmm })
                    .CopyEntityObjectToDataTable();

                secobsmmSource.TableName = nameof(SECOBSMM).ToUpperInvariant();
                dataSet.Tables.Add(secobsmmSource);

                DataTable usercolSource = userDatabase.Entity.USRCOL.Where(usercol => usercol.COL_Deleted == null).Select(usercol => new { usercol })
                    .CopyEntityObjectToDataTable();
                // The table name here differs from the entity set name USRCOL, so it is set
                // explicitly rather than taken from nameof.
                usercolSource.TableName = "USERCOL";
                dataSet.Tables.Add(usercolSource);

                DataTable userlistSource = userDatabase.Entity.USRLIST.Where(userlist => userlist.LIST_Deleted == null).Select(userlist => new { userlist })
                    .CopyEntityObjectToDataTable();
                // The name of this table comes from the USER_LIST_TABLE_NAME constant instead of a
                // literal.
                userlistSource.TableName = USER_LIST_TABLE_NAME;
                dataSet.Tables.Add(userlistSource);

                // USRTRASH has no deletion filter, so all of its rows are copied.
                DataTable usertrashSource =
                    userDatabase.Entity.USRTRASH.Select(usertrash => new { usertrash })
                        .CopyEntityObjectToDataTable();
                usertrashSource.TableName = "USERTRASH";
                dataSet.Tables.Add(usertrashSource);

                DataTable uservarSource = userDatabase.Entity.USRVAR.Where(uservar => uservar.VAR_Deleted == null).Select(uservar => new { uservar })
                    .CopyEntityObjectToDataTable();
                uservarSource.TableName = "USERVAR";
                dataSet.Tables.Add(uservarSource);

                // USRVER is also copied without any filter.
                DataTable userverSource =
                    userDatabase.Entity.USRVER.Select(userver => new { userver }).CopyEntityObjectToDataTable();
                userverSource.TableName = "USERVER";
                dataSet.Tables.Add(userverSource);
            }
            // This runs after the database has been disposed and works only on the DataSet already
            // in memory. m_dataSet is replaced on each call.
            m_dataSet = RemoveNotNecessaryColumns(dataSet);
        }
    }
}
