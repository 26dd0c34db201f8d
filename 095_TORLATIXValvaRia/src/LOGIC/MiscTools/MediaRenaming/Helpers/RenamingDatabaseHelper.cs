/*
 * Reads inspection and observation data for media renaming from the entity context and writes a
 * project history entry. The inspection methods load non-deleted rows ordered by object sort order
 * and copy only a fixed set of columns, plus those the naming patterns require, into dictionaries.
 * They then rebuild new entity objects from those dictionaries. When a SimulationStatistics object
 * is passed, they also count objects and tally, per field, how many rows had a non-empty value.
 * The observation methods fetch by explicit id lists and order by inspection, then by sort order.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;
using TORLATIX.ValvaRia.MediaRenaming;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers
{
    internal class RenamingDatabaseHelper
    {
        /// <summary>
        /// These base columns are always copied. The prefix (INS_, OBJ_, JOB_) decides whether a
        /// name is read from the inspection, its object or its job.
        /// </summary>
        private List<string> _fields = new List<string>
                                          {
                                              "INS_PK",
                                              "INS_SortOrder",
                                              "INS_InspectionDir",
                                              "INS_VideoRef",
                                              "INS_StartDate",
                                              "INS_StartTime",
                                              "INS_Operator_REF",
                                              "OBJ_PK",
                                              "OBJ_Street",
                                              "OBJ_City",
                                              "OBJ_Key",
                                              "OBJ_SortOrder",
                                              "OBJ_AssetNumber",
                                              "OBJ_Group",
                                              "JOB_Number"
                                          };

        /// <summary>
        /// Union merges the pattern fields for all six media types and drops duplicates, so each
        /// name appears once and the Add calls below never receive the same key twice from this
        /// list.
        /// </summary>
        public RenamingDatabaseHelper(MediaNameProvider mediaNameProvider)
        {
            // add fields from pattern config
            _fields = _fields
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.SectionPhoto))
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.SectionVideo))
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.LateralPhoto))
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.LateralVideo))
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.NodePhoto))
                     .Union(mediaNameProvider.GetPatternRequiredFieldsForType(MediaType.NodeVideo))
                     .ToList();
        }

        /// <summary>
        /// Returns one new NODINSP per non-deleted inspection whose node is not deleted, ordered by
        /// node sort order. Each carries new NODE and JOB instances holding only the copied fields,
        /// and none of these objects is added to the context.
        /// </summary>
        public List<NODINSP> GetNodeInspectionsToProceed(WCUSEREntities entities, SimulationStatistics simulationStats)
        {
            var nodeInspectionList = new List<NODINSP>();

            var queryResult = entities.NODINSP
                                      .Include("NODE")
                                      .Include("JOB")
                                      .Where(x => !x.INS_Deleted.HasValue &&
                                                  !x.NODE.OBJ_Deleted.HasValue)
                                      .OrderBy(o => o.NODE.OBJ_SortOrder);

            // In the first pass, every row is read into a name-to-value dictionary before any
            // result object is built.
            var dataList = new List<Dictionary<string, object>>();

            foreach (var dataItem in queryResult)
            {
                // Loads the node and job references if Include has not already filled them, so the
                // property reads below see data.
                EnsureLoaded(dataItem.NODEReference);
                EnsureLoaded(dataItem.JOBReference);

                var dataRow = new Dictionary<string, object>();
                
                dataRow.Add("INS_Node_FK", dataItem.INS_Node_FK);

                // A field whose prefix matches none of the three, or that is not a property of the
                // matching entity, is skipped silently.
                foreach (var filed in _fields)
                {
                    if (filed.StartsWith("INS_") && dataItem.IsValidPropertyName(filed))
                    {
                        object value = dataItem.GetValue(filed);

                        dataRow.Add(filed, value);
                    }

                    if (filed.StartsWith("OBJ_") && dataItem.NODE.IsValidPropertyName(filed))
                    {
                        object value = dataItem.NODE.GetValue(filed);

                        dataRow.Add(filed, value);
                    }

                    if (filed.StartsWith("JOB_") && dataItem.JOB.IsValidPropertyName(filed))
                    {
                        object value = dataItem.JOB.GetValue(filed);

                        dataRow.Add(filed, value);
                    }
                }

                dataList.Add(dataRow);
            }

            // In the second pass, each dictionary becomes a new inspection, and keys are routed to
            // the inspection, node or job by the same prefixes used when reading.
            foreach (var dataRow in dataList)
            {
                var nodeInspection = new NODINSP();

                nodeInspection.NODE = new NODE();
                nodeInspection.JOB = new JOB();
                
                foreach (var key in dataRow.Keys)
                {
                    if (key.StartsWith("INS_"))
                    {
                        nodeInspection.SetValue(key, dataRow[key]);

                        // Statistic keys get a NOD_ prefix, so OBJ_City becomes NOD_OBJ_City and
                        // stays apart from the section key built from the same field name.
                        AddSimulationStatistics(simulationStats, "NOD_" + key, dataRow[key]);
                    }

                    if (key.StartsWith("OBJ_"))
                    {
                        nodeInspection.NODE.SetValue(key, dataRow[key]);

                        AddSimulationStatistics(simulationStats, "NOD_" + key, dataRow[key]);
                    }

                    if (key.StartsWith("JOB_"))
                    {
                        nodeInspection.JOB.SetValue(key, dataRow[key]);

                        AddSimulationStatistics(simulationStats, "NOD_" + key, dataRow[key]);
                    }
                }

                // This is counted once per inspection, however many fields were filled.
                if (simulationStats != null)
                {
                    simulationStats.NodeObjectsCount++;
                }

                nodeInspectionList.Add(nodeInspection);
            }

            return nodeInspectionList;
        }

        private void EnsureLoaded<T>(System.Data.Entity.Core.Objects.DataClasses.EntityReference<T> reference)
            where T : System.Data.Entity.Core.Objects.DataClasses.EntityObject
        {
            if (!reference.IsLoaded)
            {
                reference.Load();
            }
        }

        /// <summary>
        /// Uses the same two-pass copy as the node method, but over section inspections, with an
        /// optional filter by object type and SEC_-prefixed statistic keys.
        /// </summary>
        public List<SECINSP> GetSectionInspectionsToProceed(WCUSEREntities entities, RenamingAction launchFor, SimulationStatistics simulationStats)
        {
            var sectionInspectionList = new List<SECINSP>();

            var inspections = entities.SECINSP
                                       .Include("SECTION")
                                       .Include("JOB")
                                       .Where(x => !x.INS_Deleted.HasValue &&
                                                   !x.SECTION.OBJ_Deleted.HasValue);

            // Section keeps only OBJ_Type "SEC" and Lateral only "LAT"; any other action value
            // leaves every type in the result.
            switch (launchFor)
            {
                case RenamingAction.Section:
                    inspections = inspections.Where(x => x.SECTION.OBJ_Type == "SEC");
                    break;
                case RenamingAction.Lateral:
                    inspections = inspections.Where(x => x.SECTION.OBJ_Type == "LAT");
                    break;
            }

            // Sorting is applied after the optional type filter, so every path shares one ordering
            // by section sort order.
            var queryResult = inspections.OrderBy(o => o.SECTION.OBJ_SortOrder);

            var dataList = new List<Dictionary<string, object>>();

            foreach (var dataItem in queryResult)
            {
                EnsureLoaded(dataItem.SECTIONReference);
                EnsureLoaded(dataItem.JOBReference);

                var dataRow = new Dictionary<string, object>();

                // These three are always copied, whatever the pattern requires; a configured
                // INS_Section_FK field would make Add throw.
                dataRow.Add("INS_Section_FK", dataItem.INS_Section_FK);
                dataRow.Add("OBJ_ToNode_REF", dataItem.SECTION.OBJ_ToNode_REF);
                dataRow.Add("OBJ_FromNode_REF", dataItem.SECTION.OBJ_FromNode_REF);

                foreach (var filed in _fields)
                {
                    if (filed.StartsWith("INS_") && dataItem.IsValidPropertyName(filed))
                    {
                        object value = dataItem.GetValue(filed);

                        dataRow.Add(filed, value);
                    }

                    if (filed.StartsWith("OBJ_") && dataItem.SECTION.IsValidPropertyName(filed))
                    {
                        object value = dataItem.SECTION.GetValue(filed);

                        // The indexer is used instead of Add because OBJ_ToNode_REF and
                        // OBJ_FromNode_REF are already in the row. If a pattern requires either
                        // one, its value is overwritten rather than causing a duplicate-key
                        // exception.
                        dataRow[filed] = value;
                    }

                    if (filed.StartsWith("JOB_") && dataItem.JOB.IsValidPropertyName(filed))
                    {
                        object value = dataItem.JOB.GetValue(filed);

                        dataRow.Add(filed, value);
                    }
                }

                dataList.Add(dataRow);
            }

            foreach (var dataRow in dataList)
            {
                var sectionInspection = new SECINSP();

                sectionInspection.SECTION = new SECTION();
                sectionInspection.JOB = new JOB();
                
                foreach (var key in dataRow.Keys)
                {
                    if (key.StartsWith("INS_"))
                    {
                        sectionInspection.SetValue(key, dataRow[key]);

                        AddSimulationStatistics(simulationStats, "SEC_" + key, dataRow[key]);
                    }

                    if (key.StartsWith("OBJ_"))
                    {
                        sectionInspection.SECTION.SetValue(key, dataRow[key]);

                        AddSimulationStatistics(simulationStats, "SEC_" + key, dataRow[key]);
                    }

                    if (key.StartsWith("JOB_"))
                    {
                        sectionInspection.JOB.SetValue(key, dataRow[key]);

                        AddSimulationStatistics(simulationStats, "SEC_" + key, dataRow[key]);
                    }
                }

                if (simulationStats != null)
                {
                    simulationStats.SectionObjectsCount++;
                }

                sectionInspectionList.Add(sectionInspection);
            }

            return sectionInspectionList;
        }

        /// <summary>
        /// Returns the non-deleted observations whose primary key is in the given list, with their
        /// media rows included; an empty list yields an empty result.
        /// </summary>
        public List<SECOBS> GetSectionObservationsToProceed(WCUSEREntities entities, List<Guid> sectionObservationIdList)
        {
            // The first ToList runs the query in the database, and the ordering by inspection and
            // then sort order happens in memory on the loaded list.
            var querySectionObs = entities.SECOBS
                       .Include("SECOBSMM")
                       .Where(Gt => Gt.OBS_Deleted == null && sectionObservationIdList.Contains(Gt.OBS_PK)).ToList()

                       .OrderBy(Gt => Gt.OBS_Inspection_FK).ThenBy(Gt => Gt.OBS_SortOrder)
                       .ToList();
            return querySectionObs;
        }

        /// <summary>
        /// This is the node counterpart of GetSectionObservationsToProceed, with the same filtering
        /// and in-memory ordering.
        /// </summary>
        public List<NODOBS> GetNodeObservationsToProceed(WCUSEREntities entities, List<Guid> nodeObservationIdList)
        {
            var queryNODOBS = entities.NODOBS
                        .Include("NODOBSMM")
                        .Where(Gt => Gt.OBS_Deleted == null && nodeObservationIdList.Contains(Gt.OBS_PK)).ToList()

                        .OrderBy(Gt => Gt.OBS_Inspection_FK).ThenBy(Gt => Gt.OBS_SortOrder)
                        .ToList();
            return queryNODOBS;
        }

        /// <summary>
        /// Adds one project history entry of type "MEM" recording when, on which machine and by
        /// which Windows user the renaming ran, then saves it at once.
        /// </summary>
        public void LogRenamingEventInformation(WCUSEREntities entities, Guid projectId)
        {
            var log = PROJHIST.CreatePROJHIST(Guid.NewGuid(), projectId, "MEM");
            log.H_ShortText = "Project media files renaming";
            // The local time is written as day-month-year with a 24-hour clock, and the user as
            // domain\name.
            log.H_Memo = string.Format("Project media files renaming has been executed {0:dd-MM-yyyy HH:mm} on '{1}', windows user '{2}\\{3}",
                                         DateTime.Now,
                                         Environment.MachineName,
                                         Environment.UserDomainName,
                                         Environment.UserName);

            entities.PROJHIST.AddObject(log);
            // Passing false to this ObjectContext overload saves without accepting the context's
            // changes automatically afterwards.
            entities.SaveChanges(false);
        }

        /// <summary>
        /// Tallies, per statistic key, how many rows had a non-empty value: for three rows with
        /// "A", null and "B", the key ends at 2. A key whose rows are all null or empty is still
        /// added with 0, so it appears in the results.
        /// </summary>
        private void AddSimulationStatistics(SimulationStatistics simulationStats, string field, object value)
        {
            if (simulationStats == null)
            {
                return;
            }

            if (value != null && !string.IsNullOrEmpty(value.ToString()))
            {
                if (simulationStats.FieldsStats.ContainsKey(field))
                {
                    simulationStats.FieldsStats[field] = simulationStats.FieldsStats[field] + 1;
                }
                else
                {
                    simulationStats.FieldsStats.Add(field, 1);
                }
            }
            else
            {
                if (!simulationStats.FieldsStats.ContainsKey(field))
                {
                    simulationStats.FieldsStats.Add(field, 0);
                }
            }
        }

        /// <summary>
        /// Counts every non-deleted section observation in the context, not only those chosen for
        /// renaming.
        /// </summary>
        public int CalculateSectionObservationsCount(WCUSEREntities entities)
        {
            return entities.SECOBS.Include("SECOBSMM").Count(x => x.OBS_Deleted == null);
        }

        /// <summary>
        /// Counts every non-deleted node observation in the context.
        /// </summary>
        public int CalculateNodeObservationsCount(WCUSEREntities entities)
        {
            return entities.NODOBS.Include("NODOBSMM").Count(x => x.OBS_Deleted == null);
        }
    }
}
