/*
 * Builds a section inspection report with List & Label 18. It loads the project, section,
 * inspection and observation records into a DataSet with a parent-child relation, sets report
 * variables for contacts and settings, and then opens the designer, prints, or writes a preview
 * file. GenerateReport is the entry point. It runs SetPrintingOptions and PrepareDataSet, creates
 * the ListLabel instance in m_LL, and only then calls PrepareContacts and AddVariables, because
 * both write into m_LL. Outside design mode, the template is copied to the output folder under a
 * random name; that copy is adjusted, printed and then deleted.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Globalization;
using System.Runtime.CompilerServices;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Report generator for one section inspection, chosen by the inspection key passed to the
    /// constructor; the base class supplies GeneralPrintSettings and ReportTemplateFullPath.
    /// </summary>
    public class SectionInspectionWRC3 : SectionInspectionReport
    {
        /// <summary>
        /// Holds the paper choice; SetPrintingOptions fills it from the general settings before
        /// anything reads it.
        /// </summary>
        private SectionInspectionReport.PrintOptions m_printOptions;

        /// <summary>
        /// Set by PrepareDataSet from the inspection's section foreign key; it is the empty Guid
        /// when no inspection is found.
        /// </summary>
        private Guid m_secID;
        /// <summary>
        /// Inspection key used in every query; in design mode an empty value is replaced by a new
        /// Guid.
        /// </summary>
        private Guid m_inspID;

        /// <summary>
        /// File name part that is appended after ".lst" when both the source and the temporary
        /// template paths are built.
        /// </summary>
        private string m_reportFile;
        private string m_URL;

        LLMain m_LLMain;

        /// <summary>
        /// Created anew on each GenerateReport call and disposed on every exit path, so it cannot
        /// be reused after a run.
        /// </summary>
        combit.ListLabel18.ListLabel m_LL;

        private DataTable m_tblSectionInspection;
        private DataTable m_tblObservations;

        /// <summary>
        /// Holds SectionData as the parent table and Observations as the child table; it is bound
        /// to m_LL as the data source.
        /// </summary>
        private DataSet m_dsSECINSP;

        private CultureInfo m_ci;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SectionInspectionWRC3(System.Guid inspID, string reportFile, string sURL, ValvaRia.Database.ICache cache)
        {
            m_inspID = inspID;

            m_reportFile = reportFile;
            m_URL = sURL;

            // Fixed en-US culture, so formatting with it does not depend on the machine's regional
            // settings.
            m_ci = new CultureInfo("en-US");
        }

        /// <summary>
        /// Builds m_dsSECINSP. It queries the project, section and inspection, joins them into one
        /// row, attaches observations with picture references, and relates the two tables on the
        /// inspection key. In design mode an empty inspection key yields a made-up section and
        /// inspection, so the designer still has a row to show.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareDataSet(bool designTemplate = false)
        {
            #region Select Project and Section Data

            ValvaRia.Data.EF.PROJECT[] projects = GeneralPrintSettings.CommonUserDatabase.PROJECTS("PRJ_PK ='" + GeneralPrintSettings.ProjectID + "'", "", 0, 0);
            if (projects == null)
            {
                projects = new ValvaRia.Data.EF.PROJECT[0];
            }
            ValvaRia.Data.EF.SECINSP[] inspections = new ValvaRia.Data.EF.SECINSP[0];
            ValvaRia.Data.EF.SECTION[] sections = new ValvaRia.Data.EF.SECTION[0];

            // The design branch differs from the print branch only when m_inspID is empty;
            // otherwise both query the same way.
            if (designTemplate)
            {

                Guid ID = this.m_inspID;
                // new Guid() is the all-zero Guid, meaning no inspection was given; the fake
                // section points at the current project so the join below still matches it.
                if (ID == new Guid())
                {
                    this.m_inspID = System.Guid.NewGuid();
                    this.m_secID = System.Guid.NewGuid();

                    var section = new ValvaRia.Data.EF.SECTION();
                    section.OBJ_PK = m_secID;
                    section.OBJ_Project_FK = GeneralPrintSettings.ProjectID;
                    sections = new ValvaRia.Data.EF.SECTION[] { section };

                    var insp = new ValvaRia.Data.EF.SECINSP();
                    insp.INS_PK = m_inspID;
                    insp.INS_Section_FK = m_secID;
                    // The first job record, if any, supplies the default section template
                    // reference for the fake inspection.
                    var job = GeneralPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                    if (job != null)
                    {
                        insp.INS_Template_REF = job.JOB_DefSectionTpl_REF;
                    }
                    inspections = new ValvaRia.Data.EF.SECINSP[] { insp };
                }
                else
                {
                    // When no inspection matches, m_secID falls back to the empty Guid, and the
                    // section query then finds no section, so SectionData ends up with no rows.
                    inspections = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK ='" + this.m_inspID + "'", "", 0, 0);
                    if (inspections.Length == 0)
                    {
                        this.m_secID = new System.Guid();
                        inspections = new ValvaRia.Data.EF.SECINSP[0];
                    }
                    else
                    {
                        // The foreign key is round-tripped through its string form to build the
                        // Guid used in the section query.
                        this.m_secID = new System.Guid(inspections[0].INS_Section_FK.ToString());
                    }

                    sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK ='" + m_secID + "'", null, 0, 0);
                    if (sections.Length == 0)
                    {
                        sections = new ValvaRia.Data.EF.SECTION[0];
                    }
                }
            }
            else
            {
                inspections = GeneralPrintSettings.CommonUserDatabase.SECINSPS("INS_PK ='" + this.m_inspID + "'", "", 0, 0);
                if (inspections.Length == 0)
                {
                    this.m_secID = new System.Guid();
                    inspections = new ValvaRia.Data.EF.SECINSP[0];
                }
                else
                {
                    this.m_secID = new System.Guid(inspections[0].INS_Section_FK.ToString());
                }

                sections = GeneralPrintSettings.Project.SECTIONS("OBJ_PK ='" + m_secID + "'", null, 0, 0);
                if (sections.Length == 0)
                {
                    sections = new ValvaRia.Data.EF.SECTION[0];
                }
            }
            var projInsps = from proj in projects
                            join sec in sections on proj.PRJ_PK equals sec.OBJ_Project_FK
                            select new { proj, sec } into c
                            join insp in inspections on c.sec.OBJ_PK equals insp.INS_Section_FK
                            select new { c, insp } into d
                            where d.insp.INS_PK == this.m_inspID
                            select new { d.c.proj, d.c.sec, d.insp };

            m_tblSectionInspection = projInsps.CopyEntityObjectToDataTable("SectionData", null, "INS_INS_Observation_REF", "OBJ_OBJ_CodeGroup_REF", "INS_INS_CodeGroup_REF");

            #endregion

            #region Select Observations

            // Observations are sorted by SOB_Key ascending, so report rows follow key order.
            ValvaRia.Data.EF.SECOBS[] obsSections = GeneralPrintSettings.CommonUserDatabase.SECOBSS("SOB_SECINSP_FK ='" + this.m_inspID + "'", "SOB_Key ASC", 0, 0);
            if (obsSections == null)
            {
                obsSections = new ValvaRia.Data.EF.SECOBS[0];
            }

            m_tblObservations = obsSections.CopyEntityObjectToDataTable("Observations", "SOB_Key");

            // Four string columns are added for picture references; they stay DBNull when an
            // observation has no matching picture.
            var col1 = new System.Data.DataColumn();
            col1.ColumnName = "FileName1";
            col1.DataType = System.Type.GetType("System.String");
            m_tblObservations.Columns.Add(col1);
            var col2 = new System.Data.DataColumn();
            col2.ColumnName = "FileName2";
            col2.DataType = System.Type.GetType("System.String");
            m_tblObservations.Columns.Add(col2);
            var col3 = new System.Data.DataColumn();
            col3.ColumnName = "OMM_FileName1";
            col3.DataType = System.Type.GetType("System.String");
            m_tblObservations.Columns.Add(col3);
            var col4 = new System.Data.DataColumn();
            col4.ColumnName = "OMM_FileName2";
            col4.DataType = System.Type.GetType("System.String");
            m_tblObservations.Columns.Add(col4);

            // For each observation, two separate queries fetch the first multimedia record that
            // has Picture1 or Picture2 set. That costs two database round trips per row.
            for (int i = 0; i < m_tblObservations.Rows.Count; i++)
            {
                Guid sobPk = new System.Guid(m_tblObservations.Rows[i]["SOB_PK"].ToString());
                var observationsmm = new ValvaRia.Data.EF.SECOBSMM[0];

                observationsmm = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_SOB_FK = '" + sobPk + "' AND OMM_Picture1 IS NOT NULL", "", 0, 0);
                if (observationsmm.Length > 0)
                {
                    // The column names differ in case from the ones just added; DataTable column
                    // lookup falls back to a case-insensitive match, so these writes land in
                    // FileName1 and OMM_FileName1.
                    m_tblObservations.Rows[i]["Filename1"] = observationsmm[0].OMM_Key ?? "";
                    m_tblObservations.Rows[i]["OMM_Filename1"] = observationsmm[0].OMM_FileName ?? "";
                }
                observationsmm = GeneralPrintSettings.CommonUserDatabase.SECOBSMMS("OMM_SOB_FK = '" + sobPk + "' AND OMM_Picture2 IS NOT NULL", "", 0, 0);
                if (observationsmm.Length > 0)
                {
                    m_tblObservations.Rows[i]["Filename2"] = observationsmm[0].OMM_Key ?? "";
                    m_tblObservations.Rows[i]["OMM_Filename2"] = observationsmm[0].OMM_FileName ?? "";
                }
            }

            #endregion

            #region Create Relation between Ojects & Observations

            // Adding the tables to a new DataSet is needed before the relation can be created,
            // because DataRelation requires both tables in the same set.
            this.m_dsSECINSP = new System.Data.DataSet();
            m_dsSECINSP.Tables.Add(m_tblSectionInspection);
            m_dsSECINSP.Tables.Add(m_tblObservations);

            // With createConstraints false, no unique or foreign-key constraint is created, so
            // observation rows whose SOB_SECINSP_FK has no parent do not raise an error.
            m_dsSECINSP.Relations.Add(new System.Data.DataRelation(
                "Observations",
                m_tblSectionInspection.Columns["INS_PK"],
                m_tblObservations.Columns["SOB_SECINSP_FK"],
                false));

            #endregion

            //9. Templates
            GeneralPrintSettings.SectionTemplateColumns = GeneralPrintSettings.GetTemplatePerObjectType(m_inspID, "CDWingECSection");
        }

        /// <summary>
        /// Adds one block of report variables for each of three contact roles (inspector, client,
        /// cleaner), named caption + "_" + column, for example Insp_PAR_LastName. The values come
        /// from the first row of the header table, or are empty strings when that table has no
        /// rows. m_LL must already exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool PrepareContacts()
        {
            System.Data.DataTable tbl = new System.Data.DataTable();
            ValvaRia.Data.EF.PARTICIPANT[] prt = new ValvaRia.Data.EF.PARTICIPANT[0];

            string contactType = "";
            string strCaption = "";

            // prt is reset on each pass, so a role without a linked participant is not given the
            // previous role's participant.
            for (int j = 0; j < 3; j++)
            {
                prt = new ValvaRia.Data.EF.PARTICIPANT[0];

                switch (j)
                {
                    case 0: contactType = "CNT_TYP_INSPECTOR"; strCaption = "Insp"; break;
                    case 1: contactType = "CNT_TYP_CLIENT"; strCaption = "Client"; break;
                    case 2: contactType = "CNT_TYP_CLEANER"; strCaption = "Cleaner"; break;
                }

                //1 Suche den Contact nach Type
                ValvaRia.Data.EF.SECPX[] secpxs = GeneralPrintSettings.CommonUserDatabase.SECPXS("OPX_Section_REF ='" + m_inspID + "' AND OPX_Folder_REF='" + contactType + "'", "", 0, 1);
                // At most one link record is requested (the last argument is 1), and only the
                // first is used.
                if (secpxs.Length > 0)
                {
                    //2 Suche insp Inspektor
                    var secpx = secpxs[0];
                    // Participants are ordered by last name, then first name, and at most one is
                    // returned.
                    prt = GeneralPrintSettings.CommonUserDatabase.PARTICIPANTS("PAR_PK ='" + secpx.OPX_Participant_REF + "'", "PAR_LastName, PAR_FirstName", 0, 1);
                }
                // The header table is built even when prt is empty, so column names are known and
                // the empty-string branch can still declare each variable.
                tbl = GeneralPrintSettings.GetContactHeader(contactType, strCaption, prt);

                if (tbl != null)
                {
                    if (tbl.Rows.Count > 0)
                    {
                        for (int i = 0; i < tbl.Columns.Count; i++)
                        {
                            m_LL.Variables.Add(strCaption + "_" + tbl.Columns[i].ColumnName, tbl.Rows[0][i].ToString());
                        }
                    }
                    else
                    {
                        for (int i = 0; i < tbl.Columns.Count; i++)
                        {
                            m_LL.Variables.Add(strCaption + "_" + tbl.Columns[i].ColumnName, "");
                        }
                    }
                }
                else
                {
                    tbl = new System.Data.DataTable();
                    for (int i = 0; i < tbl.Columns.Count; i++)
                    {
                        m_LL.Variables.Add(strCaption + "_" + tbl.Columns[i].ColumnName, "");
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// Sets layout and environment variables: the A5 flag, the two folder paths and the
        /// demo-license flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddVariables()
        {
            // PrintA5Format is the inverse of printA4, so the template sees true exactly when A4
            // is off.
            if (!m_printOptions.printA4)
            {
                m_LL.Variables.Add("PrintA5Format", true);
            }
            else
            {
                m_LL.Variables.Add("PrintA5Format", false);
            }

            m_LL.Variables.Add("CommonFilesFolder", Path.Combine(GeneralPrintSettings.CommonDataRoot, @"Organization", @"Indiv"));

            m_LL.Variables.Add("ProjectFilesFolder", Path.Combine(GeneralPrintSettings.ProjectRootFolder, @"Company", @"Indiv"));


            m_LL.Variables.Add("IsDemoLicense", GeneralPrintSettings.IsDemoMode);
        }

        /// <summary>
        /// Must run before PrepareDataSet and AddVariables, since AddVariables and the region setup
        /// read m_printOptions.printA4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrintingOptions()
        {
            m_printOptions.printA4 = GeneralPrintSettings.PaperA4;
        }

        /// <summary>
        /// Runs the full report: data, variables, template preparation, then design, direct print
        /// or preview. It returns false when the source template is missing or direct printing
        /// throws a ListLabelException; preview errors are rethrown; otherwise it returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {
            SetPrintingOptions();

            // The data set must exist before SetDataBinding below, which binds SectionData as the
            // root table.
            PrepareDataSet(designTemplate);

            m_LLMain = new LLMain(GeneralPrintSettings);
            m_LL = m_LLMain.LL;

            // Binding with SectionData as the data member makes the inspection row the master and
            // reaches observations through the "Observations" relation.
            m_LL.SetDataBinding(m_dsSECINSP, "SectionData");
            m_LL.AutoMasterMode = combit.ListLabel18.LlAutoMasterMode.AsFields;

            PrepareContacts();
            AddVariables();

            m_LL.Variables.Add("ReportTitle", reportTitle);

            string strReportFullPath;
            string strReportFullPath2;

            //Aus Zufallsgenerator ein zufälliger Name für den Report... damit kann auch mehrmals gedruckt werden ohne dass eine Sperrung im Dateisystem mehr vorhanden sein kann.
            int rndReportName = PrintSettings.rand.Next();

            // The DOM ProjectList edits the template file before printing; it is disposed at the
            // end of this block, before Design or Print runs.
            using (combit.ListLabel18.Dom.ProjectList pro = new combit.ListLabel18.Dom.ProjectList(m_LL))
            {
                //Bei Template editieren muss man auf jeden Fall das original Template öffnen... sonst Editierung sinnlos
                if (designTemplate)
                {
                    // The design branch opens the source template directly, so changes are saved
                    // to the real template; strReportFullPath2 is built here but is not opened in
                    // this branch.
                    strReportFullPath = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, m_reportFile);
                    strReportFullPath2 = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, rndReportName + ".lst" + m_reportFile); //Kopiere beim edit ins output Path wegen Schreibberechtigungen..
                }
                else
                {

                    // The standard name chooses the template. For example, standard "S" and report
                    // file "R" give SourceReportPath\S.lstR as the source and
                    // OutputReportPath\<random>.lstR as the working copy.
                    string sStandard = this.GeneralPrintSettings.GetStandardName(m_inspID, "CDWingECSection");
                    if (sStandard.Equals(""))
                    {
                        sStandard = this.GeneralPrintSettings.GetDefaultSECStandard();
                    }

                    strReportFullPath = System.IO.Path.Combine(GeneralPrintSettings.SourceReportPath, sStandard + ".lst" + m_reportFile);
                    strReportFullPath2 = System.IO.Path.Combine(GeneralPrintSettings.OutputReportPath, rndReportName + ".lst" + m_reportFile); //Kopiere beim edit ins output Path wegen Schreibberechtigungen..
                }

                // Only the file name without its folder is stored in ReportTemplateFullPath.
                System.IO.FileInfo fi = new FileInfo(strReportFullPath);
                ReportTemplateFullPath = fi.Name;

                {
                    if (designTemplate)
                    {
                        // XOR runs only when ReadOnly is set, so the net effect is to clear that
                        // flag; opening with ReadWrite and the later Save need a writable file.
                        System.IO.FileAttributes fileAttributesSource = System.IO.File.GetAttributes(strReportFullPath);
                        if ((fileAttributesSource & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            fileAttributesSource ^= FileAttributes.ReadOnly;
                        }

                        System.IO.File.SetAttributes(strReportFullPath, fileAttributesSource);

                        // AutoProjectFile is set to the same file, so the designer edits the
                        // template the DOM just saved.
                        pro.Open(strReportFullPath, combit.ListLabel18.Dom.LlDomFileMode.Open, combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);
                        m_LL.AutoProjectFile = strReportFullPath;
                    }
                    else
                    {
                        //Immer von Source in Dest mit rndName... Dann dort sperren.
                        if (System.IO.File.Exists(strReportFullPath))
                        {
                            //Zielverzeichnis existiert nicht.... 
                            if (!System.IO.Directory.Exists(this.GeneralPrintSettings.OutputReportPath))
                            {
                                System.IO.Directory.CreateDirectory(this.GeneralPrintSettings.OutputReportPath);
                            }

                            // Overwrite is allowed; the random name makes a collision unlikely, so
                            // separate runs do not lock each other's file.
                            System.IO.File.Copy(strReportFullPath, strReportFullPath2, true);

                            System.IO.FileAttributes fileAttributesSource = System.IO.File.GetAttributes(strReportFullPath2);
                            if ((fileAttributesSource & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                            {
                                fileAttributesSource ^= FileAttributes.ReadOnly;
                            }
                            System.IO.File.SetAttributes(strReportFullPath2, fileAttributesSource);

                            pro.Open(strReportFullPath2, combit.ListLabel18.Dom.LlDomFileMode.Open, combit.ListLabel18.Dom.LlDomAccessMode.ReadWrite);
                        }
                        else
                        {
                            // Without a source template, the ListLabel instance is disposed and
                            // the run ends early with false.
                            pro.Dispose();
                            m_LL.Dispose();
                            return false;
                        }
                        m_LL.AutoProjectFile = strReportFullPath2;
                    }

                    // Only the first region is adjusted; "Stretch" forces the chosen paper format
                    // onto it.
                    combit.ListLabel18.Dom.Region R = pro.Regions[0];
                    R.ForcePaperFormat = "Stretch";
                    if (!m_printOptions.printA4)
                    {
                        R.Paper.Format = "A5";
                    }
                    else
                    {
                        R.Paper.Format = "A4";
                    }

                    combit.ListLabel18.Dom.CollectionObjectBases objs = pro.Objects;

                    //Seitenzahlen:
                    //----------------------------------------------------------------------
                    // ':SP:' in output row adds current page of current list
                    // :PC: is DOM code for number of pages
                    // MACRO names will not work here. ListLabel only evaluates functions !!!
                    if (!designTemplate)
                    {
                        // Page number objects are added only for printing and preview, so they are
                        // not saved into the source template during design.
                        m_LLMain.PrintPageNumber(objs, null);
                    }

                    // Saves the DOM changes (paper format and page numbers) into the opened file
                    // before List & Label prints or designs from it.
                    pro.Save();
                }//pr ende

            } // pre ende

            //hier erst nach dem DOM dispose das Interface starten sonst gibts die5er Errors.
            if (designTemplate)
            {
                try
                {
                    m_LL.AutoShowSelectFile = false;
                    //Über das im pr liegende definierte Column Attribut wird die verfügbare Menge der Felder gefiltert...
                    //Projekt designkomponente aktviert..
                    m_LL.DesignerWorkspace.Caption = "Section List - General Templates";
                    // Design blocks until the designer closes; ListLabelExceptions are caught and
                    // ignored, and m_LL is disposed afterwards.
                    m_LL.Design();
                }
                catch (combit.ListLabel18.ListLabelException exc)
                {
                    if (exc != null)
                    {

                    }
                }
                finally
                {
                    m_LL.Dispose();
                }
            }
            else
            {
                // Direct printing turns off the file and option dialogs and targets the printer;
                // any ListLabelException makes the method return false.
                if (!createPreview)
                {
                    try
                    {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;

                        m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetType, "Printer");
                        m_LL.Print();
                    }
                    catch (combit.ListLabel18.ListLabelException exc)
                    {
                        if (exc != null)
                        {

                        }
                        return false;
                    }
                    finally
                    {
                        // The finally block disposes m_LL and deletes the temporary copy on both
                        // success and failure.
                        m_LL.Dispose();
                        if (File.Exists(strReportFullPath2))
                        {
                            File.Delete(strReportFullPath2);
                        }
                    }

                }
                else
                {
                    // Preview output goes to the preview folder, which is created on demand.
                    string sOutputPreviewPath = this.GeneralPrintSettings.OutputPreviewPath;

                    if (!System.IO.Directory.Exists(sOutputPreviewPath))
                    {
                        System.IO.Directory.CreateDirectory(sOutputPreviewPath);
                    }

                    string strPreviewTargetFile = "";
                    // The preview file reuses the random number, for example Vorschau_12345.lsp
                    // next to the template copy 12345.lstR.
                    strPreviewTargetFile = "Vorschau_" + rndReportName + ".lsp";

                    m_LL.AutoShowSelectFile = false;
                    m_LL.AutoShowPrintOptions = false;

                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetType, "Printer");
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetFileName, strPreviewTargetFile);
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetPath, sOutputPreviewPath);
                    // Preview goes through the printer target with a struct-printfile MIME type,
                    // so List & Label writes a preview file instead of printing on paper.
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetDeviceName, "A5");
                    m_LL.ExportOptions.Add(combit.ListLabel18.LlExportOption.TargetMimeType, "application/x-struct-printfile");
                    m_LL.AutoBoxType = combit.ListLabel18.LlBoxType.None;
                    try
                    {
                        // On failure, m_LL is disposed and the copy deleted before the exception
                        // is rethrown to the caller.
                        m_LL.Print();
                    }
                    catch
                    {
                        m_LL.Dispose();
                        if (File.Exists(strReportFullPath2))
                        {
                            File.Delete(strReportFullPath2);
                        }
                        throw;
                    }
                    // Export options are cleared and m_LL is disposed before the preview file is
                    // read, so the written file can be opened.
                    m_LL.ExportOptions.Clear();
                    m_LL.Dispose();

                    // The page count is added to the shared running total. For example, if earlier
                    // previews left previewPageNumber at 3 and this file has 4 pages, the total
                    // becomes 7. The file name is recorded in both shared lists.
                    combit.ListLabel18.PreviewFile previewFile = new combit.ListLabel18.PreviewFile(Path.Combine(sOutputPreviewPath, strPreviewTargetFile));
                    PrintSettings.previewPageNumber = PrintSettings.previewPageNumber + previewFile.Count;
                    PrintSettings.previewFilesList.Add(previewFile.Filename);
                    PrintSettings.previewFilesListPerObject.Add(previewFile.Filename);
                    previewFile.Dispose();

                    // The temporary template copy and the files List & Label creates next to it,
                    // with the extensions .ulst, .llst and .lbs, are deleted after a preview.
                    if (File.Exists(strReportFullPath2))
                    {
                        File.Delete(strReportFullPath2);
                    }

                    // Replace changes every ".lst" in the path, for example 12345.lstR becomes
                    // 12345.ulstR; each derived name is checked for existence before it is
                    // deleted.
                    if (File.Exists(strReportFullPath2.Replace(".lst", ".ulst")))
                    {
                        File.Delete(strReportFullPath2.Replace(".lst", ".ulst"));
                    }

                    if (File.Exists(strReportFullPath2.Replace(".lst", ".llst")))
                    {
                        File.Delete(strReportFullPath2.Replace(".lst", ".llst"));
                    }

                    if (File.Exists(strReportFullPath2.Replace(".lst", ".lbs")))
                    {
                        File.Delete(strReportFullPath2.Replace(".lst", ".lbs"));
                    }
                }
            }

            // Reached after design, a successful direct print or a finished preview.
            return true;

        }
    }
}
