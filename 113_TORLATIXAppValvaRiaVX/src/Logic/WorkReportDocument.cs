/*
 * Represents a work-report document file and resolves database records related to it. FromTemplate
 * copies a template into the project's misc document folder under a unique name, while FromDOCU
 * wraps an existing file with its DOCU key. GetRelatedEntityObject starts from the job position in
 * JobPosPk and follows its keys to the record that a table name selects.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.WCProject;
using System.Data.Entity;
using System;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class WorkReportDocument
    {
        public static WorkReportDocument FromTemplate(string templateFile, string mainObjectKey)
        {
            // For key K1 and a .docx template this gives "EP_K1_<new guid>.docx"; the fresh GUID
            // keeps each copy of the same template distinct.
            string docuFileName = string.Format("EP_{0}_{1}{2}", mainObjectKey, Guid.NewGuid(),
                Path.GetExtension(templateFile));
            WorkReportDocument doc = new WorkReportDocument();
            doc.TemplateFile = templateFile;
            doc.File = Path.Combine(CurrentProject.Directory.MiscDocuPath, docuFileName);
            // Overwrite is allowed, so an existing file at the target path is replaced.
            System.IO.File.Copy(doc.TemplateFile, doc.File, true);

            return doc;
        }

        /// <summary>
        /// TemplateFile stays null for documents created this way.
        /// </summary>
        public static WorkReportDocument FromDOCU(Guid docuPk, string file)
        {
            return new WorkReportDocument()
            {
                DocuPk = docuPk,
                File = file,
            };
        }

        private WorkReportDocument()
        {

        }

        public string TemplateFile { get; private set; }

        public string File { get; private set; }

        /// <summary>
        /// Same folder and base name with an .html extension, for example C:\d\a.docx becomes
        /// C:\d\a.html.
        /// </summary>
        public string HtmlFile { get { return Path.Combine(Path.GetDirectoryName(File), Path.GetFileNameWithoutExtension(File) + ".html"); } }

        public string TransferFile { get; set; }

        //Just a reference
        public Guid JobPosPk { get; set; }
        //Just a reference
        public Guid DocuPk { get; set; }

        /// <summary>
        /// Each call first loads the JOBPOS row for JobPosPk, then queries by the requested name,
        /// each lookup in its own ExecuteFunc call. Unrecognised names return null.
        /// </summary>
        public EntityObject GetRelatedEntityObject(string tableName)
        {
            var jobPos = CurrentProject.UserDatabase.ExecuteFunc(ctx =>
               ctx.JOBPOS.FirstOrDefault(t => t.POS_PK == JobPosPk));

            if (tableName == "JOBPOS")
            {
                return jobPos;
            }
            // Without a job position, every name except PROJECT returns null, since those lookups
            // use jobPos keys.
            if (jobPos == null && tableName != "PROJECT") return null;
            if (tableName == "SECTION")
            {
                return CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                           ctx.SECTION.FirstOrDefault(t => t.OBJ_PK == jobPos.POS_Object_REF)) as SECTION;
            }
            if (tableName == "JOB")
            {
                return CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                           ctx.JOB.FirstOrDefault(t => t.JOB_PK == jobPos.POS_Job_FK)) as JOB;
            }
            if (tableName == "JOBVAR")
            {
                return CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                           ctx.JOBVAR.FirstOrDefault(t => t.JV_PK == jobPos.POS_JobVariant_FK)) as JOBVAR;
            }
            // WORKGROUP and WORKPROC rows come from the meta database, not the user database.
            if (tableName == "WORKGROUP")
            {
                return CurrentProject.UserDatabase.MetaDatabase.ExecuteFunc(ctx =>
                           ctx.WORKGROUP.FirstOrDefault(t => t.WG_PK == jobPos.POS_WorkGroup_REF));
            }
            if (tableName == "WORKPROC")
            {
                return CurrentProject.UserDatabase.MetaDatabase.ExecuteFunc(ctx =>
                           ctx.WORKPROC.FirstOrDefault(t => t.WP_PK == jobPos.POS_WorkProc_REF));
            }
            if (tableName == "PROJECT")
            {
                return CurrentProject.ThisProject;
            }
            // Both node lookups first resolve the section by recursing with "SECTION", then use
            // its from-node or to-node reference.
            if (tableName == "UPPERNODE" || tableName == "LOWERNODE")
            {
                var section = this.GetRelatedEntityObject("SECTION") as SECTION;
                if (section == null) return null;
                if (tableName == "UPPERNODE")
                {
                    return CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                               ctx.NODE.FirstOrDefault(t => t.OBJ_PK == section.OBJ_FromNode_REF)) as NODE;
                }
                else
                {
                    return CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                               ctx.NODE.FirstOrDefault(t => t.OBJ_PK == section.OBJ_ToNode_REF)) as NODE;
                }
            }
            if (tableName == "CLIENT" || tableName == "CONTRACTOR" || tableName == "MANAGER")
            {
                // CLIENT maps to CLI and CONTRACTOR to CON; MANAGER falls through to MAN.
                string pType = (tableName == "CLIENT" ? "CLI" : (tableName == "CONTRACTOR" ? "CON" : "MAN"));
                Guid? insPk =
                    CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                        ctx.SECINSP.FirstOrDefault(t => t.INS_PK == jobPos.POS_Inspection_REF))?.INS_Job_FK;
                // The job of the position's inspection is preferred; if that inspection row or its
                // job key is missing, the position's own job is used.
                Guid jobPk = insPk ?? jobPos.POS_Job_FK;
                var job = CurrentProject.UserDatabase.ExecuteFunc(ctx => ctx.JOB.FirstOrDefault(t => t.JOB_PK == jobPk));
                if (job == null) return null;
                // Takes the first participant of the mapped type on that job, then loads the
                // PARTICIPANT row from the meta database.
                var participantPk = CurrentProject.UserDatabase.ExecuteFunc(ctx =>
                        ctx.JOBPX.FirstOrDefault(t => t.JPX_Job_FK == job.JOB_PK && t.JPX_Type == pType))?.JPX_Participant_REF;
                return CurrentProject.UserDatabase.MetaDatabase.ExecuteFunc(ctx =>
                        ctx.PARTICIPANT.FirstOrDefault(t => t.P_PK == participantPk));

            }
            return null;
        }
    }
}
