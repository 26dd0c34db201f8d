/*
 * Narrows a node or section filter query to the objects inspected in one job: each queried object
 * is joined to the given inspections on its key and kept only where the inspection's job key
 * equals jobId.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public static class FilterExtensions
    {
        public static VxFilterQuery<NODE> AddJobCondition(this VxFilterQuery<NODE> query, IQueryable<NODINSP> inspections, Guid jobId)
        {
            // There is no distinct step, so an object inspected several times in the job comes
            // back once for each such inspection.
            return query.AppendQuery(q => (
                from node in q
                join inspection in inspections on node.OBJ_PK equals inspection.INS_Node_FK
                where inspection.INS_Job_FK == jobId
                select node));
        }

        public static VxFilterQuery<SECTION> AddJobCondition(this VxFilterQuery<SECTION> query, IQueryable<SECINSP> inspections, Guid jobId)
        {
            return query.AppendQuery(q => (
                        from node in q
                        join inspection in inspections on node.OBJ_PK equals inspection.INS_Section_FK
                        where inspection.INS_Job_FK == jobId
                        select node));
        }
    }
}
