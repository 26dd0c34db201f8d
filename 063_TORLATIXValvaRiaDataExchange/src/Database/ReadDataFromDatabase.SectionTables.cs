/*
 * Gathers section-related rows from the user database into DataTables and adds them to the export
 * DataSet. A filtered export runs the section or the lateral query pair through the
 * processSections lambda, which writes its results into the local lists and tables declared at the
 * top of ReadSectionsData. Otherwise the else-branch reads every non-deleted row. After the four
 * core tables are added, a filtered run also loads statistics (when enabled), history, sockets,
 * reports, measurements and measurement points by the keys gathered earlier. All key-based child
 * loads query the database in chunks of _takeLimit keys.
 */
using TORLATIX.Tech.CS;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Base;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.DataExchange.Interface;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        /// <summary>
        /// Adds SECTION, SECINSP, SECOBS and SECOBSMM tables on every call, then statistics and
        /// further child tables depending on the branch taken. Deleted rows are skipped by testing
        /// each table's nullable deleted column for no value.
        /// </summary>
        private void ReadSectionsData(ConfigInfo configInfo, DataSet userDbDataSet, VxFilterExportQueries exportQueries, UserDatabase userDb)
        {
            // sectionList and sectionInspectionList stay null unless processSections runs, and the
            // filtered follow-up block further down depends on that.
            List<SECTION> sectionList = null;
            List<SECINSP> sectionInspectionList = null;
            DataTable sectionTable = null;
            DataTable sectionInspectionTable = null;
            // Both branches below overwrite these two tables, so these empty instances are never
            // what gets added.
            DataTable sectionObservationTable = new DataTable();
            DataTable sectionObservationMediaTable = new DataTable();

            // The lambda closes over the locals above and assigns them rather than returning
            // values. Sections and laterals share it, so both query pairs must produce SECTION and
            // SECINSP entities.
            Action<VxFilterQuery<SECTION>, VxFilterQuery<SECINSP>> processSections = (objQuery, insQuery) =>
            {
                sectionList = objQuery.ExecuteQuery();
                sectionTable = sectionList.CopyEntityObjectToDataTable2("SECTION", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);

                sectionInspectionList = insQuery.ExecuteQuery();

                sectionInspectionTable = sectionInspectionList.CopyEntityObjectToDataTable2("SECINSP", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);

                // Load observations explicitly by inspection foreign keys.
                List<SECOBS> observations = new List<SECOBS>();
                // Observations are loaded by their inspection foreign key from the inspections
                // just read, not through navigation properties.
                List<Guid> sectionInspectionsPks = sectionInspectionList.Select(i => i.INS_PK).ToList();
                // Keys are sent in slices so that each database query gets a bounded key list. For
                // example, 1200 keys and a _takeLimit of 500 give skip values 0, 500 and 1000,
                // with slices of 500, 500 and 200. With no keys the loop never runs and the table
                // is built from an empty list. The loop relies on _takeLimit being positive.
                for (int skip = 0; skip < sectionInspectionsPks.Count; skip += _takeLimit)
                {
                    // Skip and Take work on the in-memory key list, and the slice is consumed by
                    // Contains when ToList runs in this same iteration.
                    var sectionInspectionsPkPart = sectionInspectionsPks.Skip(skip).Take(_takeLimit);
                    List<SECOBS> obsListPart = userDb.Entity.SECOBS
                                                .Where(o => !o.OBS_Deleted.HasValue)
                                                .Where(o => sectionInspectionsPkPart.Contains(o.OBS_Inspection_FK))
                                                .ToList();
                    observations.AddRange(obsListPart);
                }

                // The observation keys collected here are the input for the media query below, so
                // the media step must follow this one.
                sectionObservationTable = observations.ToList().CopyEntityObjectToDataTable2("SECOBS", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);

                List<SECOBSMM> observationsMediaList = null;
                // In metadata-only mode no media rows are queried, but an empty SECOBSMM table is
                // still built so the DataSet gets the same four tables either way.
                if (configInfo.MediaFilesSettings == MediaFilesOptions.OnlyMetaData) // This case is especially treated be keep it fast
                {
                    observationsMediaList = new List<SECOBSMM>();
                }
                else
                {
                    // Media rows are matched through OMM_Observation_FK against the observations
                    // loaded above, in the same slice pattern.
                    List<Guid> sectionObservationsPks = observations.Select(s => s.OBS_PK).ToList();
                    observationsMediaList = new List<SECOBSMM>();
                    for (int skip = 0; skip < sectionObservationsPks.Count; skip += _takeLimit)
                    {
                        var sectionObservationsPkPart = sectionObservationsPks.Skip(skip).Take(_takeLimit);
                        List<SECOBSMM> obsMMListPart = userDb.Entity.SECOBSMM
                                                    .Where(o => !o.OMM_Deleted.HasValue)
                                                    .Where(o => sectionObservationsPkPart.Contains(o.OMM_Observation_FK))
                                                    .ToList();
                        observationsMediaList.AddRange(obsMMListPart);
                    }
                }
                sectionObservationMediaTable = observationsMediaList.CopyEntityObjectToDataTable2("SECOBSMM", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
            };

            // The section pair takes precedence over the lateral pair, and each pair is used only
            // when both of its queries are non-null. The null-conditional lets a null
            // exportQueries fall through to the unfiltered branch.
            if (exportQueries?.SectionQuery != null && exportQueries.SectionInspectionQuery != null)
            {
                processSections(exportQueries.SectionQuery, exportQueries.SectionInspectionQuery);
            }
            else if (exportQueries?.LateralQuery != null && exportQueries.LateralInspectionQuery != null)
            {
                processSections(exportQueries.LateralQuery, exportQueries.LateralInspectionQuery);
            }
            else
            {
                // The unfiltered read takes every non-deleted section ordered by OBJ_SortOrder. It
                // passes rows wrapped in anonymous objects to CopyEntityObjectToDataTable2,
                // whereas the filtered path passes entity lists directly.
                var fullSectionQuery = userDb.Entity.SECTION.Where(sections => sections.OBJ_Deleted == null).OrderBy(sections => sections.OBJ_SortOrder);
                var sectionQuery = from sections in fullSectionQuery select new { sections };
                sectionTable = sectionQuery.ToList().CopyEntityObjectToDataTable2("SECTION", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                // Inspections are read without any ordering, and sectionList and
                // sectionInspectionList remain null in this branch.
                var inspectionQuery = from secInspTable in userDb.Entity.SECINSP where secInspTable.INS_Deleted == null select new { secInspTable };
                sectionInspectionTable = inspectionQuery.ToList().CopyEntityObjectToDataTable2("SECINSP", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);

                // Observations are ordered by inspection key, then OBJ-independent distance along
                // the section, then sort order, so each inspection's observations come out grouped
                // and in sequence.
                var fullObservationQuery = userDb.Entity.SECOBS.Where(secobs => secobs.OBS_Deleted == null).OrderBy(secobs => secobs.OBS_Inspection_FK).ThenBy(secobs => secobs.OBS_Distance).ThenBy(secobs => secobs.OBS_SortOrder);
                var observationQuery = from secobs in fullObservationQuery select new { secobs };
                sectionObservationTable = observationQuery.ToList().CopyEntityObjectToDataTable2("SECOBS", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);

                List<SECOBSMM> observationsMediaList = null;
                if (configInfo.MediaFilesSettings == MediaFilesOptions.OnlyMetaData)// This case is especially treated be keep it fast
                {
                    observationsMediaList = new List<SECOBSMM>();
                }
                else
                {
                    // Without a key filter, every non-deleted media row in the database is read.
                    observationsMediaList = userDb.Entity.SECOBSMM
                                                .Where(o => !o.OMM_Deleted.HasValue)
                                                .ToList();
                }
                sectionObservationMediaTable = observationsMediaList.CopyEntityObjectToDataTable2("SECOBSMM", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
            }

            // Both paths reach this point with all four tables assigned, and they are added in the
            // fixed order section, inspection, observation, media.
            userDbDataSet.Tables.Add(sectionTable);
            userDbDataSet.Tables.Add(sectionInspectionTable);
            userDbDataSet.Tables.Add(sectionObservationTable);
            userDbDataSet.Tables.Add(sectionObservationMediaTable);

            //Unfiltered exports get all section statistics added to the dataset
            if (exportQueries == null && sectionInspectionTable != null && sectionTable != null)
            {
                // Statistics are added here only when exportQueries itself is null, regardless of
                // IncludeStatistics. If exportQueries is non-null but neither query pair was
                // complete, the else-branch ran and this condition fails. sectionList is also
                // still null then, so no statistics or follow-up tables are added at all.
                var statisticQuery = userDb.Entity.SECSTAT.Where(t => t.STA_Deleted == null);
                var statistictableQuery = from sectstat in statisticQuery select new { sectstat };
                var statisticTable = statistictableQuery.ToList().CopyEntityObjectToDataTable2("SECSTAT", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                userDbDataSet.Tables.Add(statisticTable);
            }
            // This block runs only after processSections, because only the lambda assigns
            // sectionList and sectionInspectionList.
            if (exportQueries != null && sectionList != null && sectionInspectionList != null && sectionInspectionTable != null && sectionTable != null)
            {
                // The two key lists drive all of the chunked child loads below: section keys for
                // history, sockets and reports, and inspection keys for statistics and
                // measurements.
                List<Guid> sectionPks = sectionList.Select(s => s.OBJ_PK).ToList();
                List<Guid> sectionInspectionsPks = sectionInspectionList.Select(s => s.INS_PK).ToList();

                // Load statistics explicitly by section inspection foreign keys
                if (configInfo.DataLimitConfig.IncludeStatistics)
                {
                    // Statistics are matched through STA_Inspection_FK against the filtered
                    // inspections, using the same slicing as the observation load.
                    List<SECSTAT> statisticsList = new List<SECSTAT>();
                    for (int skip = 0; skip < sectionInspectionsPks.Count; skip += _takeLimit)
                    {
                        var secInspPksPart = sectionInspectionsPks.Skip(skip).Take(_takeLimit);
                        List<SECSTAT> statListPart = userDb.Entity.SECSTAT
                                                    .Where(s => !s.STA_Deleted.HasValue)
                                                    .Where(s => secInspPksPart.Contains(s.STA_Inspection_FK))
                                                    .ToList();
                        statisticsList.AddRange(statListPart);
                    }

                    DataTable statisticTable = statisticsList.CopyEntityObjectToDataTable2("SECSTAT", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(statisticTable);
                }

                // Update the dataset of the export on need basis
                // (this version's ExportContext has no basic import/export, which read only the inspection tables)
                {

                    // Load history details explicitly by section foreign keys
                    List<SECHIST> list = new List<SECHIST>();
                    // History rows are selected by H_Section_FK against the filtered section keys.
                    for (int skip = 0; skip < sectionPks.Count; skip += _takeLimit)
                    {
                        var secPksPart = sectionPks.Skip(skip).Take(_takeLimit);
                        List<SECHIST> secHistListPart = userDb.Entity.SECHIST
                                                    .Where(s => !s.H_Deleted.HasValue)
                                                    .Where(s => secPksPart.Contains(s.H_Section_FK))
                                                    .ToList();
                        list.AddRange(secHistListPart);
                    }
                    DataTable historyTable = list.CopyEntityObjectToDataTable2("SECHIST", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(historyTable);

                    // Load section sockets explicitly by section foreign keys
                    List<SECSOC> sectionSocketsList = new List<SECSOC>();
                    // Socket rows are selected by SOC_Section_FK in the same way as history.
                    for (int skip = 0; skip < sectionPks.Count; skip += _takeLimit)
                    {
                        var secPksPart = sectionPks.Skip(skip).Take(_takeLimit);
                        List<SECSOC> secSocListPart = userDb.Entity.SECSOC
                                                    .Where(s => !s.SOC_Deleted.HasValue)
                                                    .Where(s => secPksPart.Contains(s.SOC_Section_FK))
                                                    .ToList();
                        sectionSocketsList.AddRange(secSocListPart);
                    }
                    DataTable sectionSocketsTable = sectionSocketsList.CopyEntityObjectToDataTable2("SECSOC", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(sectionSocketsTable);

                    // Load section report details explicitly by section foreign keys
                    List<SECREP> reportsList = new List<SECREP>();
                    for (int skip = 0; skip < sectionPks.Count; skip += _takeLimit)
                    {
                        var secPksPart = sectionPks.Skip(skip).Take(_takeLimit);
                        // REP_Section_REF is nullable, so reports with no section reference are
                        // excluded before the key match.
                        List<SECREP> secRepListPart = userDb.Entity.SECREP
                                                    .Where(s => !s.REP_Deleted.HasValue)
                                                    .Where(s => s.REP_Section_REF.HasValue && secPksPart.Contains(s.REP_Section_REF.Value))
                                                    .ToList();
                        reportsList.AddRange(secRepListPart);
                    }
                    DataTable reportsTable = reportsList.CopyEntityObjectToDataTable2("SECREP", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(reportsTable);

                    // Load measurements explicitly by section inspection foreign keys
                    List<SECMES> measurementsList = new List<SECMES>();
                    for (int skip = 0; skip < sectionInspectionsPks.Count; skip += _takeLimit)
                    {
                        var secInspPksPart = sectionInspectionsPks.Skip(skip).Take(_takeLimit);
                        // MES_Inspection_FK is nullable, so measurements with no inspection key
                        // never match.
                        List<SECMES> secMesListPart = userDb.Entity.SECMES
                                                    .Where(s => !s.MES_Deleted.HasValue)
                                                    .Where(s => s.MES_Inspection_FK.HasValue && secInspPksPart.Contains(s.MES_Inspection_FK.Value))
                                                    .ToList();
                        measurementsList.AddRange(secMesListPart);
                    }
                    DataTable measurementsTable = measurementsList.CopyEntityObjectToDataTable2("SECMES", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(measurementsTable);

                    // Load measurements point explicitly by measurements foreign keys
                    List<SECMP> measurementsPointList = new List<SECMP>();
                    // Measurement points are keyed on the measurements loaded just above, so this
                    // step must follow the measurement load. If no measurements were found, the
                    // loop does not run and SECMP is added empty.
                    List<Guid> measurementsPks = measurementsList.Select(s => s.MES_PK).ToList();
                    for (int skip = 0; skip < measurementsPks.Count; skip += _takeLimit)
                    {
                        var secMesPksPart = measurementsPks.Skip(skip).Take(_takeLimit);
                        List<SECMP> secMpListPart = userDb.Entity.SECMP
                                                    .Where(s => !s.MP_Deleted.HasValue)
                                                    .Where(s => secMesPksPart.Contains(s.MP_Measurement_FK))
                                                    .ToList();
                        measurementsPointList.AddRange(secMpListPart);
                    }
                    // Like every table in this block, SECMP is added even when it has no rows.
                    DataTable measurementsPointTable = measurementsPointList.CopyEntityObjectToDataTable2("SECMP", configInfo.DataLimitConfig.PropertiesExpectedInResultSet, configInfo.DataLimitConfig.ExportContext);
                    userDbDataSet.Tables.Add(measurementsPointTable);
                }
            }
        }
    }
}
