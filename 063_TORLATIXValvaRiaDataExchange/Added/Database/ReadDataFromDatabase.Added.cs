using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TatukGIS.NDK;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.DataExchange.Interface;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    // The parts of the reader that its other files call and no file holds: the node read of the
    // export (the counterpart of ReadSectionsData), the section list of the export wizard and the
    // point of a node's shape.
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        /// <summary>
        /// Fills userDbDataSet with the NODE, NODINSP, NODOBS and NODOBSMM tables (and NODSTAT),
        /// by the node queries of the export filter when it has them, else every node that is not
        /// deleted. Child rows are loaded in key batches of _takeLimit.
        /// </summary>
        private void ReadNodesData(FileName fileName, ConfigInfo configInfo, DataSet userDbDataSet, VxFilterExportQueries exportQueries, UserDatabase userDb)
        {
            var limits = configInfo.DataLimitConfig;
            List<NODE> nodes;
            List<NODINSP> inspections;
            if (exportQueries?.NodeQuery != null && exportQueries.NodeInspectionQuery != null)
            {
                nodes = exportQueries.NodeQuery.ExecuteQuery();
                inspections = exportQueries.NodeInspectionQuery.ExecuteQuery();
            }
            else
            {
                nodes = userDb.Entity.NODE.Where(n => n.OBJ_Deleted == null).OrderBy(n => n.OBJ_SortOrder).ToList();
                inspections = userDb.Entity.NODINSP.Where(i => i.INS_Deleted == null).ToList();
            }

            var inspectionPks = inspections.Select(i => i.INS_PK).ToList();
            var observations = InBatches(inspectionPks, part => userDb.Entity.NODOBS.Where(o => o.OBS_Deleted == null && part.Contains(o.OBS_Inspection_FK)))
                .OrderBy(o => o.OBS_Inspection_FK).ThenBy(o => o.OBS_SortOrder).ToList();
            var media = configInfo.MediaFilesSettings == MediaFilesOptions.OnlyMetaData
                ? new List<NODOBSMM>()
                : InBatches(observations.Select(o => o.OBS_PK).ToList(), part => userDb.Entity.NODOBSMM.Where(m => m.OMM_Deleted == null && part.Contains(m.OMM_Observation_FK)));

            userDbDataSet.Tables.Add(nodes.CopyEntityObjectToDataTable2("NODE", limits.PropertiesExpectedInResultSet, limits.ExportContext));
            userDbDataSet.Tables.Add(inspections.CopyEntityObjectToDataTable2("NODINSP", limits.PropertiesExpectedInResultSet, limits.ExportContext));
            userDbDataSet.Tables.Add(observations.CopyEntityObjectToDataTable2("NODOBS", limits.PropertiesExpectedInResultSet, limits.ExportContext));
            userDbDataSet.Tables.Add(media.CopyEntityObjectToDataTable2("NODOBSMM", limits.PropertiesExpectedInResultSet, limits.ExportContext));

            // As for sections: unfiltered exports get all statistics, filtered ones those of their inspections when asked
            if (exportQueries == null || limits.IncludeStatistics)
            {
                var statistics = InBatches(inspectionPks, part => userDb.Entity.NODSTAT.Where(s => s.STA_Deleted == null && part.Contains(s.STA_Inspection_FK)));
                userDbDataSet.Tables.Add(statistics.CopyEntityObjectToDataTable2("NODSTAT", limits.PropertiesExpectedInResultSet, limits.ExportContext));
            }
        }

        private List<T> InBatches<T>(List<Guid> keys, Func<IEnumerable<Guid>, IQueryable<T>> query)
        {
            var result = new List<T>();
            for (int skip = 0; skip < keys.Count; skip += _takeLimit)
            {
                result.AddRange(query(keys.Skip(skip).Take(_takeLimit).ToList()).ToList());
            }
            return result;
        }

        /// <summary>The sections of every job, one row per inspection (see GetAllSections).</summary>
        private DataTable GetAllSectionsForJobs(DbConnectionProperties dbConnectionProperties, DataRow[] jobs)
        {
            return GetAllSections(dbConnectionProperties, jobs.Select(job => (Guid)job["JOB_PK"]).ToList());
        }

        /// <summary>
        /// The section inspections the export wizard lists, of the given jobs (null: of all): one row
        /// per inspection that is not deleted, with its keys (INS_PK, INS_Job_FK), its job (JOB_Key,
        /// JOB_Operator_REF), its section (OBJ_Key, the keys of its manholes Up and Down), its operator
        /// (OP_Key), INS_StartDate, V_INS_Completed (an observation with the end flag) and the
        /// unchecked selection column "check".
        /// </summary>
        private DataTable GetAllSections(DbConnectionProperties dbConnectionProperties, List<Guid> jobKeys)
        {
            var table = new DataTable("SECINSP");
            foreach (var column in new[] { "INS_PK", "INS_Job_FK", "JOB_Key", "JOB_Operator_REF", "OBJ_Key", "OP_Key", "Up", "Down", "INS_StartDate", "V_INS_Completed", "check" })
            {
                table.Columns.Add(column, column == "V_INS_Completed" || column == "check" ? typeof(bool)
                    : column == "INS_StartDate" ? typeof(DateTime) : column.EndsWith("_PK") || column.EndsWith("_FK") || column.EndsWith("_REF") ? typeof(Guid) : typeof(string));
            }

            Dictionary<Guid, string> operators;
            using (var metaDatabase = new MetaDatabase(new DataConnector(new DataConnector(new CreateDatabase().SetMetaDataConnectorInfo(new ConnectionInfo(), dbConnectionProperties)), "WCMETA", true), false))
            {
                operators = metaDatabase.Entity.OPERATOR.Where(op => op.OP_Deleted == null).ToDictionary(op => op.OP_PK, op => op.OP_Key);
            }

            using (var userDatabase = GetUserDatabase(dbConnectionProperties))
            {
                var entity = userDatabase.Entity;
                var inspections = (from insp in entity.SECINSP
                                   join section in entity.SECTION on insp.INS_Section_FK equals section.OBJ_PK
                                   where insp.INS_Deleted == null && section.OBJ_Deleted == null
                                   orderby section.OBJ_SortOrder
                                   select new { insp.INS_PK, insp.INS_Job_FK, insp.INS_Operator_REF, insp.INS_StartDate, section.OBJ_Key, section.OBJ_FromNode_REF, section.OBJ_ToNode_REF })
                                  .ToList()
                                  .Where(i => jobKeys == null || (i.INS_Job_FK.HasValue && jobKeys.Contains(i.INS_Job_FK.Value)))
                                  .ToList();
                var jobs = entity.JOB.ToDictionary(job => job.JOB_PK);
                var nodeKeys = entity.NODE.ToDictionary(node => node.OBJ_PK, node => node.OBJ_Key);
                const long end = 4;
                var inspectionPks = inspections.Select(i => i.INS_PK).ToList();
                var completed = new HashSet<Guid>(InBatches(inspectionPks, part => entity.SECOBS
                    .Where(o => o.OBS_Deleted == null && part.Contains(o.OBS_Inspection_FK) && (o.OBS_CodeTypeFlags & end) == end)
                    .Select(o => o.OBS_Inspection_FK)));

                foreach (var i in inspections)
                {
                    JOB job = i.INS_Job_FK.HasValue && jobs.ContainsKey(i.INS_Job_FK.Value) ? jobs[i.INS_Job_FK.Value] : null;
                    table.Rows.Add(i.INS_PK, (object)i.INS_Job_FK ?? DBNull.Value, (object)job?.JOB_Key ?? DBNull.Value, (object)job?.JOB_Operator_REF ?? DBNull.Value,
                        i.OBJ_Key, Lookup(operators, i.INS_Operator_REF), Lookup(nodeKeys, i.OBJ_FromNode_REF), Lookup(nodeKeys, i.OBJ_ToNode_REF),
                        (object)i.INS_StartDate ?? DBNull.Value, completed.Contains(i.INS_PK), false);
                }
            }

            return table;
        }

        private static object Lookup(Dictionary<Guid, string> keys, Guid? pk)
        {
            return pk.HasValue && keys.ContainsKey(pk.Value) ? (object)keys[pk.Value] : DBNull.Value;
        }

        /// <summary>The first vertex of a shape's well-known text; null when the text holds none.</summary>
        private static TGIS_Point3D? GetPointFromShape(string wkt)
        {
            var point = ShapeWKTHelper.GetPoints(wkt).FirstOrDefault();
            if (point == null || !point.X.HasValue || !point.Y.HasValue)
            {
                return null;
            }
            return new TGIS_Point3D((double)point.X.Value, (double)point.Y.Value, (double)(point.Z ?? 0), (double)(point.M ?? 0));
        }
    }
}
