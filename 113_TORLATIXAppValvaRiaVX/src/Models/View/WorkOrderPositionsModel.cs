/*
 * Loads the job positions of one inspection, optionally narrowed by the active filter and by a
 * selected job variant or job. It keeps at most one cached JOBPOS result, keyed by the inspection,
 * so a repeat call for the same inspection can skip the database.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.CompilerServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using Infragistics.Win.UltraWinDataSource;

namespace TORLATIX.App.ValvaRia.VX.Models.View
{
    public class WorkOrderPositionsModel
    {
        /// <summary>
        /// Read on every access, so queries follow whichever project is current at the time.
        /// </summary>
        private WCProject _wcProject => WCProject.CurrentProject;

        private List<Guid?> _filterValue = new List<Guid?>();

        private List<CachedItem> _cache = new List<CachedItem>();
        private VxFilter filter = (VxFilter)VxFilterProvider.VxFilter;

        /// <summary>
        /// Returns false and a null array when no entry matches both type and key.
        /// </summary>
        private bool GetCachedItems(Type type, Guid key, out EntityObject[] entityObjects)
        {
            entityObjects = _cache.FirstOrDefault(o => o.Type == type && o.Key == key)?.EntityObjects;
            return entityObjects != null;
        }

        public JOBPOS[] GetJobPositions(Guid currentInspectionPk, Guid? selectedJobVariantPk, Guid? selectedJobPk, bool useCachedData = false)
        {
            // A cache hit returns the stored array as is, without applying the job or variant
            // arguments; the cast works because the stored array is a JOBPOS[].
            if (useCachedData && GetCachedItems(typeof(JOBPOS), currentInspectionPk, out var entityObjects))
                return (JOBPOS[])entityObjects;

            var query = _wcProject.UserDatabase.Entity.JOBPOS.Where(o => o.POS_Inspection_REF == currentInspectionPk 
                                                                         && o.POS_Deleted == null);

            if (filter.IsFilterActive)
            {
                // The filtered set replaces the original query, so the inspection and deletion
                // conditions are applied again on top of it.
                query = FilterThisGrid(query).Where(t => t.POS_Inspection_REF == currentInspectionPk
                                                             && t.POS_Deleted == null);
            }

            // A selected variant takes precedence; the job key is used only when no variant is
            // given.
            if (selectedJobVariantPk.HasValue)
                query = query.Where(t => t.POS_JobVariant_FK == selectedJobVariantPk);
            else if(selectedJobPk.HasValue)
                query = query.Where(t => t.POS_Job_FK == selectedJobPk);

            var jobPositions = query.RehabSortOrder().ToArray();

            // Old JOBPOS entries are removed first, so the cache never holds more than one result
            // for this type.
            _cache.RemoveAll(o => o.Type == typeof(JOBPOS));

            _cache.Add(new CachedItem(typeof(JOBPOS), currentInspectionPk, jobPositions));

            return jobPositions;
        }

        private IQueryable<JOBPOS> FilterThisGrid(IQueryable<JOBPOS> jobpos)
        {
            
            VXFilterQueryDefinition query = 
                this.filter.ActiveTabQuery?.GetJobPosQueryDefinition();

            if (query != null)
            {
                // When the active tab has no job position query definition, the query passed in
                // comes back unchanged.
                jobpos = filter.PrepareQuery<JOBPOS>("JOBPOS", query).ExecuteQuery().AsQueryable();
            }

            return jobpos;
        }
    }
}
