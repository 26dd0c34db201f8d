/*
 * Supplies the data exchange app's filter service, where only export-query preparation does real
 * work: it builds LINQ queries over the current project's user database that select sections,
 * laterals, nodes and their inspections whose deletion markers are null. The overload taking
 * export query definitions checks its two entity arguments, then hands off to the tab-based
 * overload, which builds the same six queries whatever its arguments. Filter flags report
 * inactive, option lists and SQL fragments come back empty, and the remaining filter operations
 * throw NotSupportedException.
 */
using TatukGIS.NDK;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;

namespace ValvaRia.DataExchange.App.Features
{
    public class VxFilter : IVxFilter
    {
        /// <summary>
        /// These codes are compared with OBJ_Type to sort records: SEC and SUR count as sections,
        /// LAT as laterals, and NOD, REG and CON as nodes.
        /// </summary>
        public const string SECTION = "SEC";
        public const string SURFACE = "SUR";
        public const string LATERAL = "LAT";
        public const string NODE = "NOD";
        public const string REGION = "REG";
        public const string CONNECTION = "CON";

        /// <summary>
        /// Evaluated on every access, so each query binds to the user database of whichever project
        /// is current when the queries are prepared.
        /// </summary>
        private WCUSEREntities UserEntity => WCProject.CurrentProject.UserDatabase.Entity;
        /// <summary>
        /// Returns a new empty list for every query and database type, so callers get no options.
        /// </summary>
        public List<string> GetAvaliableFilterOptions(string query, VXFilterDatabaseType databaseType)
        {
            var list = new List<string>();

            return list;
        }

        public VXFilterQueryDefinition SectionActiveFilter { get; }
        public VXFilterQueryDefinition LateralActiveFilter { get; }
        public VXFilterQueryDefinition NodeActiveFilter { get; }
        public VXFilterQueryDefinition ActiveTabQuery { get; }

        public object PrepareExportQueries(SewerItemType tab, object userEntities, object metaEntities, VXFilterQueryDefinition queryDef = null)
        {
            // Each query starts from the whole entity set and appends a Where clause; they stay
            // deferred until the caller enumerates them. Inspection queries also need the parent's
            // OBJ_Deleted to be null, so an inspection of a deleted section is left out even when
            // its own INS_Deleted is null. Node inspections are limited by deletion markers only,
            // not by node type.
            return new VxFilterExportQueries
            {
                SectionQuery = new VxFilterQuery<SECTION>(UserEntity.SECTION.AsQueryable(), "").AppendQuery(query => query.Where(sec => sec.OBJ_Deleted == null && (sec.OBJ_Type == SECTION || sec.OBJ_Type == SURFACE))),
                SectionInspectionQuery = new VxFilterQuery<SECINSP>(UserEntity.SECINSP.AsQueryable(), "").AppendQuery(query => query.Where(insp => insp.SECTION.OBJ_Deleted == null && (insp.SECTION.OBJ_Type == SECTION || insp.SECTION.OBJ_Type == SURFACE) && insp.INS_Deleted == null)),
                LateralQuery = new VxFilterQuery<SECTION>(UserEntity.SECTION.AsQueryable(), "").AppendQuery(query => query.Where(sec => sec.OBJ_Deleted == null && sec.OBJ_Type == LATERAL)),
                LateralInspectionQuery = new VxFilterQuery<SECINSP>(UserEntity.SECINSP.AsQueryable(), "").AppendQuery(query => query.Where(insp => insp.SECTION.OBJ_Deleted == null && insp.SECTION.OBJ_Type == LATERAL && insp.INS_Deleted == null)),
                NodeQuery = new VxFilterQuery<NODE>(UserEntity.NODE.AsQueryable(), "").AppendQuery(query => query.Where(nod => nod.OBJ_Deleted == null && (nod.OBJ_Type == NODE || nod.OBJ_Type == REGION || nod.OBJ_Type == CONNECTION))),
                NodeInspectionQuery = new VxFilterQuery<NODINSP>(UserEntity.NODINSP.AsQueryable(), "").AppendQuery(query => query.Where(insp => insp.NODE.OBJ_Deleted == null && insp.INS_Deleted == null)),
            };
        }

        public object PrepareInspectedObjectExportQueries(object configInfo, object exportQueries, object userEntities)
        {
            return null;
        }

        public object ApplyExportConditionsToQueries(object configInfo, object exportQueries, object userEntities, object metaEntities)
        {
            return null;
        }

        /// <summary>
        /// Both outputs are set to empty strings to meet the out contract, so callers add no joins
        /// or conditions to their SQL.
        /// </summary>
        public void PrepareSqlQuery(string rootTable, VXFilterQueryDefinition vxQuery, out string joins, out string conditions)
        {
            joins = string.Empty;
            conditions = string.Empty;
        }

        /// <summary>
        /// All five flags are constantly false, so callers that branch on them treat the data as
        /// unfiltered.
        /// </summary>
        public bool IsFilterActive => false;
        public bool IsSectionFilterActive => false;
        public bool IsLateralFilterActive => false;
        public bool IsNodeFilterActive => false;
        public bool IsActiveTabFilterActive => false;
        public VXFilterQueryDefinition EmptyQuery { get; }
        public List<VXFilterQueryDefinition> Queries => throw new System.NotSupportedException();
        public VXFilterConfiguration Config { get => throw new System.NotSupportedException(); set => throw new System.NotSupportedException(); }

        public void ApplyFilterToActiveTab(VXFilterQueryDefinition query)
        {
            throw new System.NotSupportedException();
        }

        public void AddCustomQueryDefinition(VXFilterQueryDefinition definition)
        {
            throw new System.NotSupportedException();
        }

        public void UpdateFilter(VXFilterQueryDefinition query, int selectedOption, string value = "")
        {
            throw new System.NotSupportedException();
        }

        public VxFilterQuery<T> PrepareQuery<T>(string rootTable, VXFilterQueryDefinition queryDef, WCUSEREntities customEntity = null)
        {
            throw new System.NotSupportedException();
        }

        public void SetTabFilter(SewerItemType tab, VXFilterQueryDefinition filter)
        {
            throw new NotSupportedException();
        }

        public object PrepareExportQueries(IEnumerable<Guid> ids, SewerItemType tab, object userEntities, object metaEntities)
        {
            throw new NotSupportedException();
        }

        public VXFilterQueryDefinition PrepareQueryForSelected()
        {
            // Yields null rather than a query definition, so callers must handle a null result.
            return null;
        }

        public object PrepareExportQueries(VxFilterExportQueriesDefinition filterQueryDefinitions, object userEntities, object metaEntities)
        {

            // The is test fails for null as well as for a wrong type, so both cases throw with the
            // same message before any query is built.
            if (!(userEntities is TORLATIX.ValvaRia.Data.EF.WCUSEREntities))
            {
                throw new Exception("WCUSEREntities object is not set or it's wrong type");
            }
            if (!(metaEntities is TORLATIX.ValvaRia.Data.EF.WCMETAEntities))
            {
                throw new Exception("WCMETAEntities object is not set or it's wrong type");
            }
            // Passes NotDefined as the tab; the called overload builds its queries from the
            // current project's user database through UserEntity, not from the entity objects
            // checked above.
            return this.PrepareExportQueries(TORLATIX.Core.SewerItemType.NotDefined, userEntities as TORLATIX.ValvaRia.Data.EF.WCUSEREntities, metaEntities as TORLATIX.ValvaRia.Data.EF.WCMETAEntities);
        }

        public bool IsAnyConnectedFilterActive()
        {
            throw new System.NotSupportedException();
        }
    }
}
