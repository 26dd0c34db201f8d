/*
 * Finds attached PDF documents for one main object, a node or a section, and for its inspections,
 * observations, jobs and job positions, and passes each one to the caller-supplied
 * PrintReportMethod. Print runs only the categories switched on in the OptionDocuments flags. Each
 * category method gathers record ids, and GetAssociatedDocuments loads the matching non-deleted
 * DOCU rows in sort order and keeps only .pdf files. The shared Print loop then hands each
 * document to the delegate with a factory that builds an AdditionalPDF. PrintReportMethod has to
 * be assigned before Print is called, and the progress counter is passed by reference through
 * every call.
 */
using TORLATIX.ValvaRia.CommonBase.Helpers;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Descriptor;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    public class DocumentsPrinter
    {
        /// <summary>
        /// Signature the caller implements to render one report part. Progress is passed by
        /// reference so each call can advance a counter that carries over from one document to the
        /// next, and reportFactory turns a string argument into the report to render.
        /// </summary>
        public delegate bool PrintReportDelegate(bool makeReport, bool tocItem, BackgroundWorker worker, DoWorkEventArgs e, string reportFile,
            Func<string, BaseReport> reportFactory, ref int progress, int partProgress, params string[] progressReportParts);

        private MainObjectType ObjectType { get; }
        private PrintSettings.OptionDocuments OptDocuments { get; }
        private ReportObjectAndInspection ObjectAndInspection { get; }

        /// <summary>
        /// If this is left null, every category prints nothing and Print returns false, because the
        /// document loop exits before resolving any path.
        /// </summary>
        public PrintReportDelegate PrintReportMethod;

        public DocumentsPrinter(MainObjectType objectType, PrintSettings.OptionDocuments optDocuments, ReportObjectAndInspection objectAndInspection)
        {
            ObjectType = objectType;
            OptDocuments = optDocuments;
            ObjectAndInspection = objectAndInspection;
        }

        /// <summary>
        /// Returns true when at least one PrintReportMethod call returned true. tableName is
        /// compared with "NODE" and "SECTION" further down to choose between node and section
        /// tables.
        /// </summary>
        public bool Print(BackgroundWorker worker, DoWorkEventArgs e, int objectNo, ref int progress, int partProgress, Guid objectId,
            string tableName, PrintSettings ps, string reportFile, params string[] progressReportParts)
        {
            // The non-short-circuiting |= keeps running later categories after an earlier one
            // succeeds. For example, false from main documents and true from inspections gives
            // true, and job documents are still printed.
            bool res = false;
            if (OptDocuments.MainObjDocuments)  //a fő objektum csatolt dokumentumai
            {
                res |= PrintMainDocuments(worker, e, objectNo, ref progress, partProgress, objectId, tableName, ps, reportFile, progressReportParts);
            }
            if (OptDocuments.InspectionDocuments)  //a vizsgálatok csatolt dokumentumai
            {
                res |= PrintInspectionDocuments(worker, e, objectNo, ref progress, partProgress, objectId, tableName, ps, reportFile, progressReportParts);
            }
            if (OptDocuments.ObservationsDocuments)  //a megfigyelések csatolt dokumentumai
            {
                res |= PrintObservationDocuments(worker, e, objectNo, ref progress, partProgress, objectId, tableName, ps, reportFile, progressReportParts);
            }
            if (OptDocuments.JobDocuments) //a főobjektum job csatolt dokumentumai
            {
                res |= PrintJobDocuments(worker, e, objectNo, ref progress, partProgress, objectId, tableName, ps, reportFile, progressReportParts);
            }
            if (OptDocuments.JobPosDocuments)  //a főobjektum joghoz kapcsolt pozícióinak csatolt dokumentumai
            {
                res |= PrintJobPosDocuments(worker, e, objectNo, ref progress, partProgress, objectId, tableName, ps, reportFile, progressReportParts);
            }
            return res;
        }

        private bool PrintMainDocuments(BackgroundWorker worker, DoWorkEventArgs e,
            int objectNo, ref int progress, int partProgress, Guid objectId, string tableName, PrintSettings ps, string reportFile,
            string[] progressReportParts)
        {
            // Documents attached directly to the main object's own record.
            var docList = GetAssociatedDocuments(tableName, objectId, ps.ProjectDatabase);
            return Print(docList, worker, e, reportFile, ref progress, partProgress, progressReportParts, ps);
        }

        private bool PrintInspectionDocuments(BackgroundWorker worker, DoWorkEventArgs e,
        int objectNo, ref int progress, int partProgress, Guid objectId, string tableName, PrintSettings ps, string reportFile,
            string[] progressReportParts)
        {
            // "SECTION" picks the section inspection table for the document lookup; any other name
            // picks the node one.
            var inspectionTableName = tableName == "SECTION" ? "SECINSP" : "NODINSP";
            var inspectionPks = GetInspectionPks(objectId, tableName, ps.ProjectDatabase);
            var docList = GetAssociatedDocuments(inspectionTableName, inspectionPks, ps.ProjectDatabase);
            return Print(docList, worker, e, reportFile, ref progress, partProgress, progressReportParts, ps);
        }

        private bool PrintObservationDocuments(BackgroundWorker worker, DoWorkEventArgs e,
        int objectNo, ref int progress, int partProgress, Guid objectId, string tableName, PrintSettings ps, string reportFile,
            string[] progressReportParts)
        {
            var observationTableName = tableName == "SECTION" ? "SECOBS" : "NODOBS";
            // Observation ids come only from the object's non-deleted inspections, so observations
            // of deleted inspections contribute no documents.
            var observationPks = GetObservationPks(objectId, tableName, ps.ProjectDatabase);
            var docList = GetAssociatedDocuments(observationTableName, observationPks, ps.ProjectDatabase);
            return Print(docList, worker, e, reportFile, ref progress, partProgress, progressReportParts, ps);
        }

        private bool PrintJobDocuments(BackgroundWorker worker, DoWorkEventArgs e,
        int objectNo, ref int progress, int partProgress, Guid objectId, string tableName, PrintSettings ps, string reportFile,
            string[] progressReportParts)
        {
            // Documents are looked up on the JOB table by the job ids from GetJobPks.
            var jobPks = GetJobPks(objectId, tableName, ps.ProjectDatabase);
            var docList = GetAssociatedDocuments("JOB", jobPks, ps.ProjectDatabase);
            return Print(docList, worker, e, reportFile, ref progress, partProgress, progressReportParts, ps);
        }

        private bool PrintJobPosDocuments(BackgroundWorker worker, DoWorkEventArgs e,
        int objectNo, ref int progress, int partProgress, Guid objectId, string tableName, PrintSettings ps, string reportFile,
            string[] progressReportParts)
        {
            // Documents are looked up on the JOBPOS table by the position ids from GetJobPosPks.
            var jobPosPks = GetJobPosPks(objectId, tableName, ps.ProjectDatabase);
            var docList = GetAssociatedDocuments("JOBPOS", jobPosPks, ps.ProjectDatabase);
            return Print(docList, worker, e, reportFile, ref progress, partProgress, progressReportParts, ps);
        }

        private IEnumerable<DOCU> GetAssociatedDocuments(string tableName, Guid objectId, UserDatabase userDb)
        {
            // Wraps the single id in a list so both overloads share one query.
            return GetAssociatedDocuments(tableName, new List<Guid> { objectId }, userDb);
        }

        private IEnumerable<DOCU> GetAssociatedDocuments(string tableName, IEnumerable<Guid> objectIds, UserDatabase userDb)
        {
            // DOCU rows store this table id in DOC_TableDir_REF to say which table their record id
            // belongs to.
            var tablePk = DataDescriptor.Instance.GetTableId(tableName);
            // ToList runs the query inside ExecuteFunc. Rows without a record reference and
            // soft-deleted rows (DOC_Deleted set) are excluded, and DOC_SortOrder fixes the print
            // order.
            var docs = userDb.ExecuteFunc(context => context.DOCU.Where(t => t.DOC_TableDir_REF == tablePk
                                     && t.DOC_Record_REF != null && objectIds.Contains(t.DOC_Record_REF.Value) && t.DOC_Deleted == null).OrderBy(t => t.DOC_SortOrder).ToList());
            // The extension check runs in memory on the loaded rows and ignores case: "scan.PDF"
            // is kept and "photo.jpg" is dropped.
            return docs.Where(t => Path.GetExtension(t.DOC_FileName).ToLower().Equals(".pdf"));
        }

        private bool Print(IEnumerable<DOCU> docList, BackgroundWorker worker, DoWorkEventArgs e,
            string reportFile, ref int progress, int partProgress, string[] progressReportParts, PrintSettings ps)
        {
            // Without a delegate there is nothing to render, so no document counts as printed.
            if (PrintReportMethod == null)
            {
                return false;
            }

            var res = false;
            var docPath = string.Empty;
            foreach (var item in docList)
            {
                // Turns the stored DOCU row into a full file path using the file structure from
                // the print settings.
                docPath = VxDocumentHelpers.GetAbsoluteDocumentPath(item, ps.FileStructure);
                // Every attached PDF is passed with makeReport true and tocItem false. The factory
                // wraps the resolved path, the string the delegate supplies and
                // ObjectAndInspection in an AdditionalPDF.
                res |= PrintReportMethod(true, false, worker, e, reportFile,
                    a => new AdditionalPDF(docPath, a, ObjectAndInspection), ref progress, partProgress, progressReportParts);
            }

            return res;
        }

        private IEnumerable<Guid> GetInspectionPks(Guid objectId, string tableName, UserDatabase userDb)
        {
            // Only inspections whose INS_Deleted is null are returned. "NODE" selects node
            // inspections, and any other name selects section inspections.
            if (tableName.Equals("NODE"))
            {
                return userDb.ExecuteFunc(context =>
                    context.NODINSP.Where(insp => insp.INS_Node_FK == objectId && insp.INS_Deleted == null).Select(insp => insp.INS_PK).ToList());
            }
            else
            {
                return userDb.ExecuteFunc(context =>
                    context.SECINSP.Where(insp => insp.INS_Section_FK == objectId && insp.INS_Deleted == null).Select(insp => insp.INS_PK).ToList());
            }
        }

        private IEnumerable<Guid> GetObservationPks(Guid objectId, string tableName, UserDatabase userDb)
        {
            // The inspection ids are loaded into a list first, so the observation query can check
            // membership against that fixed list.
            var inspectionPks = GetInspectionPks(objectId, tableName, userDb).ToList();
            if (tableName.Equals("NODE"))
            {
                return userDb.ExecuteFunc(context =>
                    context.NODOBS.Where(obs => inspectionPks.Contains(obs.OBS_Inspection_FK)
                    && obs.OBS_Deleted == null).Select(obs => obs.OBS_PK).ToList());
            }
            else
            {
                return userDb.ExecuteFunc(context =>
                    context.SECOBS.Where(obs => inspectionPks.Contains(obs.OBS_Inspection_FK)
                    && obs.OBS_Deleted == null).Select(obs => obs.OBS_PK).ToList());
            }
        }

        /// <summary>
        /// Unlike the other lookups, this does not exclude deleted inspections. Inspections without
        /// a job are skipped.
        /// </summary>
        private IEnumerable<Guid> GetJobPks(Guid objectId, string tableName, UserDatabase userDb)
        {
            if (tableName.Equals("NODE"))
            {
                // Distinct keeps a job shared by several inspections from being listed twice.
                // Inspections with jobs A, A and B yield A and B, so each job's documents print
                // once.
                return userDb.ExecuteFunc(context =>
                    context.NODINSP.Where(insp => insp.INS_Node_FK == objectId && insp.INS_Job_FK != null).Select(ins => ins.INS_Job_FK.Value).Distinct().ToList());
            }
            else
            {
                return userDb.ExecuteFunc(context =>
                    context.SECINSP.Where(insp => insp.INS_Section_FK == objectId && insp.INS_Job_FK != null).Select(ins => ins.INS_Job_FK.Value).Distinct().ToList());
            }
        }

        private IEnumerable<Guid> GetJobPosPks(Guid objectId, string tableName, UserDatabase userDb)
        {
            var jobPks = GetJobPks(objectId, tableName, userDb);
            // Positions are matched by POS_Object_REF pointing at the main object itself, and
            // soft-deleted positions are excluded.
            return userDb.ExecuteFunc(context =>
               context.JOBPOS.Where(jobPos => jobPos.POS_Object_REF != null &&
                jobPos.POS_Object_REF == objectId && jobPos.POS_Deleted == null).Select(jobPos => jobPos.POS_PK).ToList());
        }
    }
}
