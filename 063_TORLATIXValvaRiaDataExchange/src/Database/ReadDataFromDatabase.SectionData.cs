/*
 * Loads the section hierarchy for export: sections, their inspections, the inspections'
 * observations and, if media export is enabled, the observations' media records. Each level is
 * read with the keys of the level above, so the steps must run in this order. Rows with a deletion
 * mark are left out at every level. Each list is copied into a DataTable field using the same
 * configured property limit and export context.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Database.Model;
using TORLATIX.ValvaRia.DataExchange.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public partial class ReadDataFromDatabase : IReadDataFromDatabase
    {
        private void ReadSectionData(VxFilterQuery<SECTION> objQuery, VxFilterQuery<SECINSP> insQuery)
        {
            // Drops deleted sections and sorts by OBJ_SortOrder before the query runs.
            objQuery = objQuery.AppendQuery(query =>
            query.Where(s => !s.OBJ_Deleted.HasValue)).AppendQuery(query =>
            query.OrderBy(x => x.OBJ_SortOrder));
            this.sectionList = objQuery.ExecuteQuery();
            this.sectionTable = sectionList.CopyEntityObjectToDataTable2("SECTION",
                    _configInfo.DataLimitConfig.PropertiesExpectedInResultSet,
                    _configInfo.DataLimitConfig.ExportContext);

            if (_configInfo.IgnoreCombinedInspections)
            {
                // When combined inspections are ignored, only the METADATA and INSPECTION subtypes
                // are kept.
                insQuery = insQuery.AppendQuery(q => q.Where(o => o.INS_Deleted == null && (o.OBJ_SUBTYPE == "METADATA" || o.OBJ_SUBTYPE == "INSPECTION")));
            }
            else
            {
                insQuery = insQuery.AppendQuery(q => q.Where(o => o.INS_Deleted == null));
            }
            this.sectionInspectionList = insQuery.ExecuteQuery();
            this.sectionInspectionTable = sectionInspectionList.CopyEntityObjectToDataTable2("SECINSP",
                _configInfo.DataLimitConfig.PropertiesExpectedInResultSet,
                _configInfo.DataLimitConfig.ExportContext);

            List<SECOBS> sectionObservationList = new List<SECOBS>();

            // Inspection keys are sent to the database in batches of _takeLimit, so each query's
            // key list stays bounded. For example, 250 keys with a limit of 100 give three queries
            // of 100, 100 and 50 keys. An empty key list runs no query and leaves an empty
            // observation list.
            List<Guid> lstInsPK = sectionInspectionList.Select(o => o.INS_PK).ToList();
            int SKipThese = 0;
            while (SKipThese < lstInsPK.Count)
            {
                var sectionInspectionsPkPart = lstInsPK.Skip(SKipThese).Take(_takeLimit);

                // ToList runs the query while the current batch is still selected, before the skip
                // count moves on.
                var partialObsList = userDb.Entity.SECOBS.Where(o => o.OBS_Deleted == null && sectionInspectionsPkPart.Contains(o.OBS_Inspection_FK)).ToList();
                sectionObservationList.AddRange(partialObsList);

                SKipThese += _takeLimit;
            }

            this.sectionObservationTable = sectionObservationList.
                CopyEntityObjectToDataTable2("SECOBS",
                _configInfo.DataLimitConfig.PropertiesExpectedInResultSet,
                _configInfo.DataLimitConfig.ExportContext);

            List<SECOBSMM> sectionObservationMediaList = null;

            if (_configInfo.MediaFilesSettings == MediaFilesOptions.None)
            {
                // With media export off, an empty list still yields an empty SECOBSMM table, so
                // the table field is always set.
                sectionObservationMediaList = new List<SECOBSMM>();
            }
            else
            {
                List<Guid> sectionObservationPK = sectionObservationList.Select(o => o.OBS_PK).ToList();


                // Media rows are batched by observation key in the same way as the observations.
                sectionObservationMediaList = new List<SECOBSMM>();
                int Skip = 0;
                while (Skip < sectionObservationPK.Count)
                {
                    var sectionObservationsPkPart = sectionObservationPK.Skip(Skip).Take(_takeLimit);

                    var partialObsMedList = userDb.Entity.SECOBSMM.Where(o => o.OMM_Deleted == null && sectionObservationsPkPart.Contains(o.OMM_Observation_FK)).ToList();
                    sectionObservationMediaList.AddRange(partialObsMedList);

                    Skip += _takeLimit;
                }
            }

            this.sectionObservationMediaTable = sectionObservationMediaList.
                CopyEntityObjectToDataTable2("SECOBSMM",
                _configInfo.DataLimitConfig.PropertiesExpectedInResultSet,
                _configInfo.DataLimitConfig.ExportContext);
        }
    }
}
