/*
 * Read-only query helpers that fetch report data from two entity contexts reached through
 * PrintSettings: ProjectDatabase and MetaDatabase. Each lookup builds an IQueryable inside a
 * lambda, and the query is run to a list or array inside that database's ExecuteFunc or
 * ExecuteAction call. Most lookups drop soft-deleted rows by requiring their deletion column to be
 * null. The higher-level methods combine these lookups: GetJobVariants merges variants with their
 * jobs into one sorted list, and the observation and media getters return ordered or combined
 * results.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.InteropServices;
using EFOBSMEDIA = TORLATIX.ValvaRia.Data.Interfaces.IObservationMedia;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    public class PrintingQueriesHelper
    {
        /// <summary>
        /// The query is run with ToArray inside the delegate, so the database call happens during
        /// ExecuteFunc and not later, when the caller enumerates the result.
        /// </summary>
        public static IEnumerable<T> ExecuteFuncOnCtx<T>(Func<WCUSEREntities, IQueryable<T>> func, PrintSettings ps)
        {
           return ps.ProjectDatabase.ExecuteFunc((ctx) => { return func(ctx).ToArray(); } );
        }
        /// <summary>
        /// Overload for work that returns nothing directly; callers such as
        /// HasSectionInspectionObservations capture their result in a local variable from inside
        /// the lambda.
        /// </summary>
        public static void ExecuteFuncOnCtx(Action<WCUSEREntities> func, PrintSettings ps)
        {
            ps.ProjectDatabase.ExecuteAction(func);
        }

        /// <summary>
        /// Same pattern against MetaDatabase; QueryEquipment and QueryOperator use it.
        /// </summary>
        public static IEnumerable<T> ExecuteFuncOnMetaCtx<T>(Func<WCMETAEntities, IQueryable<T>> func, PrintSettings ps)
        {
            return ps.MetaDatabase.ExecuteFunc((ctx) => { return func(ctx).ToArray(); });
        }
        public static void ExecuteFuncOnMetaCtx(Action<WCMETAEntities> func, PrintSettings ps)
        {
            ps.MetaDatabase.ExecuteAction(func);
        }
        
        /// <summary>
        /// Unlike QuerySection_ReportByPK, this lookup applies no OBJ_Deleted filter, so a
        /// soft-deleted section is still returned.
        /// </summary>
        public static IEnumerable<SECTION> QuerySection(Guid guid, PrintSettings ps)
        {
           return ExecuteFuncOnCtx<SECTION>((ctx)=> ctx.SECTION.Where(sec=>sec.OBJ_PK == guid), ps);
        }
        /// <summary>
        /// Skips soft-deleted inspections and those of type "CLN"; QueryCleaningInsp returns
        /// exactly the non-deleted "CLN" ones for the same section.
        /// </summary>
        public static IEnumerable<SECINSP> QuerySecInsp(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECINSP.Where(ins => ins.INS_Section_FK == guid && ins.INS_Deleted == null && ins.INS_Type != "CLN"), ps);
        }
        public static IEnumerable<SECINSP> QueryCleaningInsp(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECINSP.Where(ins => ins.INS_Section_FK == guid && ins.INS_Deleted == null && ins.INS_Type == "CLN"), ps);
        }
        public static IEnumerable<SECINSP> QuerySectionInspByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECINSP.Where(ins => ins.INS_PK == guid && ins.INS_Deleted == null), ps);
        }
        /// <summary>
        /// Returns only the keys of non-deleted "LAT" sections whose OBJ_Section_REF is the given
        /// section, ordered by OBJ_SortOrder.
        /// </summary>
        public static IEnumerable<Guid> QuerySecLateralIDs(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECTION.Where(sec=>sec.OBJ_Section_REF == guid && sec.OBJ_Deleted == null && sec.OBJ_Type == "LAT").OrderBy(sec=>sec.OBJ_SortOrder).Select(sec=>sec.OBJ_PK), ps);
        }

        public static IEnumerable<NODE> QueryNode(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODE.Where(nod => nod.OBJ_PK == guid), ps);
        }

       
        public static IEnumerable<NODINSP> QueryNodeInsp(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODINSP.Where(nod => nod.INS_Node_FK== guid && nod.INS_Deleted == null && nod.INS_Type != "CLN"), ps);
        }

        public static IEnumerable<NODINSP> QueryNodeInspByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODINSP.Where(nod => nod.INS_PK == guid && nod.INS_Deleted == null), ps);
        }

        /// <summary>
        /// Matches sections that have the node at either end, either OBJ_FromNode_REF or
        /// OBJ_ToNode_REF, and wraps each one through SectionReport.Init.
        /// </summary>
        public static IEnumerable<SectionReport> QueryNodeConnectedSection(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECTION.Where(sec => (sec.OBJ_FromNode_REF == guid || sec.OBJ_ToNode_REF == guid) && sec.OBJ_Deleted == null).Select(sec => new SectionReport() { Init = sec }), ps);
        }
      

        public static IEnumerable<SectionReport> QuerySection_Report(PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECTION.Where(sec => sec.OBJ_Deleted == null).Select(sec => new SectionReport() { Init = sec }), ps);
        }
        
        public static IEnumerable<SectionReport> QuerySection_ReportByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECTION.Where(sec => sec.OBJ_PK == guid && sec.OBJ_Deleted == null).Select(sec => new SectionReport() { Init = sec }), ps);
        }

        public static IEnumerable<JOBVAR> QueryJobVariants(PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.JOBVAR.Where(job => job.JV_Deleted == null), ps);
        }
        /// <summary>
        /// Only positions with a POS_SingleMethod_REF set are returned; positions without a method
        /// are left out.
        /// </summary>
        public static IEnumerable<JOBPOS> QueryJobPositionsForInspPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.JOBPOS.Where(job => job.POS_Inspection_REF == guid && job.POS_SingleMethod_REF != null && job.POS_Deleted == null), ps);
        }
        public static IEnumerable<JOBPOS> QueryJobPositionsVariant(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.JOBPOS.Where(job => job.POS_JobVariant_FK == guid && job.POS_SingleMethod_REF != null && job.POS_Deleted == null), ps);
        }

        public static IEnumerable<JOB> QueryJobs(PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.JOB.Where(job => job.JOB_Deleted == null), ps);
        }

        public static IEnumerable<SECMES> QuerySecMes(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECMES.Where(sec => sec.MES_Inspection_FK == guid && sec.MES_Deleted == null), ps);
        }
        /// <summary>
        /// staType must match STA_Type exactly, and only non-deleted rows of that inspection are
        /// returned.
        /// </summary>
        public static IEnumerable<SECSTAT> QuerySecStatType(Guid guid, string staType, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECSTAT.Where(sec => sec.STA_Inspection_FK == guid && sec.STA_Type == staType && sec.STA_Deleted == null), ps);
        }
        public static IEnumerable<DOCU> QueryDocu(Guid guid, PrintSettings ps)
        {
           return ExecuteFuncOnCtx((ctx) => ctx.DOCU.Where(docu=> docu.DOC_PK == guid), ps);
        }
        public static IEnumerable<EQUIPMENT> QueryEquipment(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnMetaCtx((ctx) => ctx.EQUIPMENT.Where(equip => equip.EQ_PK == guid), ps);
        }

        public static IEnumerable<JOB> QueryJob(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.JOB.Where(job => job.JOB_PK == guid), ps);
        }

        public static IEnumerable<NODOBS> QueryNodeObsByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODOBS.Where(nodObs => nodObs.OBS_PK == guid), ps);
        }
        public static IEnumerable<NODOBSMM> QueryNodeObsMMByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODOBSMM.Where(nodObsMM => nodObsMM.OMM_PK == guid), ps);
        }
        
        public static IEnumerable<NODENTRY> QueryNodeEntryByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODENTRY.Where(nodEntry => nodEntry.NOE_PK == guid), ps);
        }

        public static IEnumerable<NODPART> QueryNodePartByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.NODPART.Where(nodPart => nodPart.NOP_PK == guid), ps);
        }

        public static IEnumerable<SECOBS> QuerySecObsByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECOBS.Where(secObs => secObs.OBS_PK == guid), ps);
        }

        public static IEnumerable<SECOBSMM> QuerySecObsMMByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECOBSMM.Where(secObsMM => secObsMM.OMM_PK == guid), ps);
        }
        public static IEnumerable<SECMP> QuerySecMPByPK(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.SECMP.Where(secMp => secMp.MP_PK == guid), ps);
        }
        public static IEnumerable<OPERATOR> QueryOperator(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnMetaCtx((ctx) => ctx.OPERATOR.Where(oper=> oper.OP_PK == guid), ps);
        }
        public static IEnumerable<PROJECT> QueryProject(Guid guid, PrintSettings ps)
        {
            return ExecuteFuncOnCtx((ctx) => ctx.PROJECT.Where(project => project.PRJ_PK == guid), ps);
        }

        /// <summary>
        /// Returns null when no section has this key.
        /// </summary>
        public static SECTION GetSectionByPK(Guid pk, PrintSettings ps)
        {
            return QuerySection(pk, ps).FirstOrDefault();
        }

        public static NODE GetNodeByPK(Guid nodeId, PrintSettings ps)
        {
            return QueryNode(nodeId, ps).FirstOrDefault();
        }

        /// <summary>
        /// Builds one JobVariant per non-deleted variant and copies fields from the job it belongs
        /// to. It then computes SortNr so that sorting groups variants by job.
        /// </summary>
        public static List<JobVariant> GetJobVariants(PrintSettings ps)
        {
            int seqNr = 0;
            // seqNr is captured by the lambda and incremented while ToList enumerates, so variants
            // get 0, 1, 2, … in the order the database returns them.
            List<JobVariant> jobVariants = QueryJobVariants(ps).ToList().Select(job => new JobVariant(job, seqNr++)).ToList();
           
            // The counter is reset and reused to number the jobs. It advances once per variant
            // that has a matching job, not once per distinct job.
            seqNr = 0;
            // QueryJobs returns an array that is already loaded, so the repeated FirstOrDefault
            // calls below search memory rather than the database.
            IEnumerable<JOB> jobs = QueryJobs(ps);
            foreach (JobVariant jv in jobVariants)
            {
                JOB jobMatch = jobs.FirstOrDefault(job1 => job1.JOB_PK == jv.JV_Job_FK);
                // Variants whose JV_Job_FK matches no non-deleted job keep their fields and SortNr
                // unchanged.
                if (jobMatch != null)
                {
                    JobVariant findListItem = new JobVariant(jobMatch, seqNr++);
                    jv.CopyJobFields(findListItem);
                    // JobVariant.JobSeqNr selbst == 0, JobVariant.JobVariantSeqNr aber selbst die ausagekräftige Id -> deshalb JobSeqNr hochzählen!
                    jv.SortNr = (findListItem.JobSeqNr * jobVariants.Count) + jv.JobVariantSeqNr;
                }
            }
            // The order comes from JobVariant's own comparison, not from anything set in this
            // method other than SortNr.
            jobVariants.Sort();
            return jobVariants;
        }

        /// <summary>
        /// The filter runs in memory on the loaded inspections. It keeps those with at least one
        /// observation whose OBS_Deleted has no value.
        /// </summary>
        public static IEnumerable<SECINSP> QuerySectionInspectiosWithObservations(Guid sectionPk, PrintSettings ps)
        {
            return QuerySecInsp(sectionPk, ps).Where(i=>i.SECOBS.Any(obs=>!obs.OBS_Deleted.HasValue));
        }

        /// <summary>
        /// Despite the parameter name, the key is matched against INS_Node_FK through
        /// QueryNodeInsp.
        /// </summary>
        public static IEnumerable<NODINSP> QueryNodeInspectiosWithObservations(Guid sectionPk, PrintSettings ps)
        {
            return QueryNodeInsp(sectionPk, ps).Where(i => i.NODOBS.Any(obs => !obs.OBS_Deleted.HasValue));
        }
        public static bool HasSectionInspectionObservations(Guid inspectionID, PrintSettings ps)
        {
            // ret starts false and is assigned inside the lambda passed to ExecuteFuncOnCtx. It is
            // read only after that call returns.
            bool ret = false;
            ExecuteFuncOnCtx((ctx)=> ret = ctx.SECOBS.Any(t=>t.OBS_Inspection_FK == inspectionID && t.OBS_Deleted == null), ps);
            return ret;
        }

        public static SECOBS[] GetSectionInspectionObservations(Guid inspectionID, PrintSettings ps)
        {
            // Orders observations by OBS_Distance, then breaks ties with OBS_SortOrder. Two
            // observations at the same distance keep their entry order.
            IEnumerable<SECOBS> sectionObs = ExecuteFuncOnCtx<SECOBS>((ctx) => ctx.SECOBS.Where(obs=>obs.OBS_Inspection_FK.Equals( inspectionID )                       
                                                                                                   && obs.OBS_Deleted == null)
                                                                                         .OrderBy(obs=>obs.OBS_Distance).ThenBy(obs=>obs.OBS_SortOrder) 
                                                                   , ps);
            // The null-coalescing turns a null result from ExecuteFuncOnCtx into an empty array,
            // so callers never get null.
            return sectionObs?.ToArray() ?? Array.Empty<SECOBS>(); ;
        }

        public static bool HasNodeInspectionObservations(Guid inspectionID, PrintSettings ps)
        {
            // Same captured-variable pattern as the section version, querying NODOBS instead.
            bool ret = false;
            ExecuteFuncOnCtx((ctx) => ret = ctx.NODOBS.Any(t => t.OBS_Inspection_FK == inspectionID && t.OBS_Deleted == null), ps);
            return ret;
        }

        public static NODOBS[] GetNodeInspectionObservations(Guid inspectionID, PrintSettings ps)
        {
            // Node observations are ordered by OBS_Depth rather than distance, with OBS_SortOrder
            // breaking ties.
            IEnumerable<NODOBS> nodeObs = ExecuteFuncOnCtx<NODOBS>((ctx) => ctx.NODOBS.Where(obs=>obs.OBS_Inspection_FK.Equals(inspectionID) 
                                                                                                           && obs.OBS_Deleted == null)
                                                                                     .OrderBy(obs=>obs.OBS_Depth).ThenBy(obs => obs.OBS_SortOrder)
                                                                 , ps);
            return nodeObs?.ToArray() ?? Array.Empty<NODOBS>(); ;
        }

        /// <summary>
        /// The same key is looked up in both the section and the node media tables as two separate
        /// queries. Section media come first in the combined sequence.
        /// </summary>
        public static IEnumerable<EFOBSMEDIA> GetMediaFilesForObservation(Guid obsPks, PrintSettings ps)
        {
            return GetSectionMediaFilesForObservation(obsPks, ps).Cast<EFOBSMEDIA>().Concat(GetNodeMediaFilesForObservation(obsPks, ps).Cast<EFOBSMEDIA>());
        }
        public static IEnumerable<SECOBSMM> GetSectionMediaFilesForObservation(Guid obsPk, PrintSettings ps)
        { 
            // Keeps non-deleted media whose OMM_Type starts with "PI" or is exactly "CLI" or
            // "SCA". The list is built inside ExecuteFunc, and a null result becomes an empty
            // list.
            return ps.ProjectDatabase.ExecuteFunc((ctx) => ctx.SECOBSMM.Where(mm => mm.OMM_Deleted == null && obsPk == mm.OMM_Observation_FK && (mm.OMM_Type.StartsWith("PI") || mm.OMM_Type == "CLI" || mm.OMM_Type =="SCA")).ToList()) ??
                     new List<SECOBSMM>();
        }

        public static IEnumerable<NODOBSMM> GetNodeMediaFilesForObservation(Guid obsPk, PrintSettings ps)
        { 
            // Same type filter and null fallback as the section version, applied to NODOBSMM.
            return ps.ProjectDatabase.ExecuteFunc((ctx) => ctx.NODOBSMM.Where(mm => mm.OMM_Deleted == null && obsPk == mm.OMM_Observation_FK && (mm.OMM_Type.StartsWith("PI") || mm.OMM_Type == "CLI" || mm.OMM_Type =="SCA")).ToList()) ?? 
                     new List<NODOBSMM>();
        }
    }
}
