/*
 * Builds a statistics report with List & Label from a DataSet that the caller supplies. The caller
 * must set GeneralPrintSettings before calling GenerateReport, because every step reads it.
 * GenerateReport creates a new engine and binds the DataSet to it. It then adds contact variables
 * through PrepareContacts and paper, folder and demo variables through AddVariables, before
 * touching the template. Next it edits the report project through the DOM (paper format, sub-item
 * conditions and filters chosen from the statistics options) and saves it. Finally it opens the
 * designer, prints directly, or exports a PDF preview whose name and page count go into static
 * lists on PrintSettings.
 */
using System;
using System.Linq;
using System.IO;
using combit.ListLabel18;
using combit.ListLabel18.Dom;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using ReportStatistics =  TORLATIX.ValvaRia.Database.Reporting.ReportStatistics;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Reporting
{
    /// <summary>
    /// Objet que gère les rapports de type statistique
    /// </summary>
    public class StatisticsReport
    {
        
        #region Variables privées de la classe
        /// <summary>
        /// Read by every method here and never set by a constructor, so it must be assigned through
        /// GeneralPrintSettings before GenerateReport runs.
        /// </summary>
        private PrintSettings m_generalPrintSettings;
        private string m_reportFile;
        private string m_URL;
        /// <summary>
        /// The GroupALL, GroupSEC, GroupNOD and GroupLAT flags decide the conditions and filters
        /// written into the report sub-items.
        /// </summary>
        private PrintSettings.OptionStatistics m_optStatistics;
        /// <summary>
        /// Both engine fields are recreated on each GenerateReport call and disposed at its end.
        /// PrepareContacts and AddVariables write into m_LL, so they work only after GenerateReport
        /// has created it.
        /// </summary>
        private LLMain m_LLMain;
        private ListLabel m_LL;
        /// <summary>
        /// Bound to the engine under the table name ReportStatistics.QUERY.
        /// </summary>
        private System.Data.DataSet m_dsQuery;

        /// <summary>
        /// Holds the paper flag copied from the print settings by SetPrintingOptions.
        /// </summary>
        struct PrintOptions
        {
            public bool printA4;
        }

        private PrintOptions m_printOptions;


        /// <summary>
        /// GenerateReport stores only the file name part here, without the directory: a template
        /// path ending in "ABC_Stats.lst" leaves "ABC_Stats.lst".
        /// </summary>
        private string m_reportTemplateFullPath;

        #endregion

        #region Propriétés de la classe

        public PrintSettings GeneralPrintSettings
        {
            set
            {
                m_generalPrintSettings = value;
            }
            get
            {
                return m_generalPrintSettings;
            }
        }

        /// <summary>
        /// Meaningful only after GenerateReport has run. Before that it returns whatever a caller
        /// assigned, or null.
        /// </summary>
        public string ReportTemplateFullPath
        {
            set
            {
                m_reportTemplateFullPath = value;
            }
            get
            {
                return m_reportTemplateFullPath;
            }
        }
        #endregion


        #region Constructeurs/destructeurs de la classe

        /// <summary>
        /// Constructeur
        /// </summary>
        public StatisticsReport()
        {
           

        }



        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="dsQuery">Data from sql </param>
        /// <param name="reportFile">Nom du fichier rapport</param>
        /// <param name="sURL">URL de l'application pour cr&eacute;er les hyperliens</param>
        /// <param name="optStatistics">Options des rapports statistiques</param>
        public StatisticsReport(DataSet dsQuery, string reportFile, string sURL,
                     PrintSettings.OptionStatistics optStatistics)
        {
            m_dsQuery = new DataSet();
            // The field keeps a reference to the caller's DataSet, so changes the caller makes to
            // it before GenerateReport are what gets bound.
            m_dsQuery = dsQuery;

            m_reportFile = reportFile;
            m_URL = sURL;
            m_optStatistics = optStatistics;
        }

        #endregion


        #region Méthodes de la classe


        /// <summary>
        /// Preparation des informations des contacts et intervenants
        /// </summary>
        bool PrepareContacts()
        {
            string sTablePrefix = "";
            string sVariablePrefix = "";

            // Three passes, one per participant role: PAR gives PROJECT.* variables, PAO gives
            // ORDERING.* variables and PAA gives INSPECTOR.* variables. The prefix is both the
            // JOBPX type and the variable namespace.
            for (int i = 0; i < 3; i++)
            {

                switch (i)
                {

                    case 0:
                        sTablePrefix = "PAR";
                        sVariablePrefix = "PROJECT";
                        break;
                    case 1:
                        sTablePrefix = "PAO";
                        sVariablePrefix = "ORDERING";
                        break;
                    case 2:
                        sTablePrefix = "PAA";
                        sVariablePrefix = "INSPECTOR";
                        break;

                }



                //recuperation infos participants
                //recup de JOBPX pour les infos

                //JOBPX
                TORLATIX.ValvaRia.Data.EF.JOB _job = null;
                // Takes the job with the latest StartDate, limited to one row. If the query
                // returns nothing, it falls back to the first JOB entity. The lookup is repeated
                // on each of the three passes.
                var jobCollection = m_generalPrintSettings.CommonUserDatabase.JOBS("StartDate DESC", "", 0, 1);

                if (jobCollection.Length > 0)
                {
                    _job = jobCollection[0];

                }
                else
                {
                    _job =  m_generalPrintSettings.CommonUserDatabase.Entity.JOB.FirstOrDefault();
                                       
                }

                //Participant 
                Data.EF.PARTICIPANT[] collectionPAReader = new PARTICIPANT[0];

                // With no job at all, no variables are added for this role.
                if (_job != null)
                {
                    // Finds the JOBPX row that links this job to a participant of the current role
                    // type. Single quotes are doubled so the value cannot break out of the quoted
                    // filter literal.
                    var collectionJobpx = m_generalPrintSettings.CommonUserDatabase.JOBPXS("JPX_Code='" + Convert.ToString(_job.JOB_PK).Replace("'", "''") + "' AND JPX_Type='" + sTablePrefix + "'", "", 0, 1);


                    JOBPX _jobpxItem = null;

                    if (collectionJobpx.Length > 0)
                    {
                        _jobpxItem = collectionJobpx[0];

                        // Loads the participant whose Num equals the JOBPX reference. Without a
                        // JOBPX row, collectionPAReader stays an empty array and GetContactHeader
                        // receives no participant.
                        collectionPAReader = m_generalPrintSettings.CommonUserDatabase.PARTICIPANTS("Num= '" + Convert.ToString(_jobpxItem.JPX_Participant_REF).Replace("'", "''") + "'", "", 0, 1);

                    }

                    // Each column of the returned table becomes a variable named
                    // "<role>.<column>", for example PROJECT.Name when the table has a Name
                    // column.
                    DataTable dt = m_generalPrintSettings.GetContactHeader(sTablePrefix, sVariablePrefix, collectionPAReader);


                    if (null != dt)
                    {
                        // With a row, the first row's values are used. Without rows, the same
                        // variable names are still declared with empty strings, so they exist even
                        // when no contact is found.
                        if (dt.Rows.Count > 0)
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            { m_LL.Variables.Add(sVariablePrefix + "." + dt.Columns[j].ColumnName, dt.Rows[0][j].ToString()); }
                        }
                        else
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            { m_LL.Variables.Add(sVariablePrefix + "." + dt.Columns[j].ColumnName, ""); }
                        }
                    }
                }
            }
            // Returns true on every path that completes, and GenerateReport does not check the
            // result.
            return true;
        }


        private void AddVariables()
        {
            // A520 is true when A4 is off. GenerateReport sets the region paper format to "A520"
            // in that same case.
            if (!m_generalPrintSettings.PaperA4)
                m_LL.Variables.Add("A520", true);
            else
                m_LL.Variables.Add("A520", false);


            // Picture folders are the PICTURES\DEFAULT subfolder under the common data root and
            // under the project root.
            m_LL.Variables.Add("COMMON_DATA_ROOT", System.IO.Path.Combine( m_generalPrintSettings.CommonDataRoot ,"PICTURES","DEFAULT"));
            m_LL.Variables.Add("INSPECTION_ROOT", System.IO.Path.Combine(m_generalPrintSettings.ProjectRootFolder ,"PICTURES","DEFAULT"));


            // Exposes the demo-mode flag to the template as IS_TRAINING.
            m_LL.Variables.Add("IS_TRAINING", m_generalPrintSettings.IsDemoMode);
        }


        /// <summary>
        /// Préparation des paramètres d'impression
        /// </summary>
        public void SetPrintingOptions()
        {                        
            // Only the paper flag is taken from the settings. It must run before the template is
            // edited, so GenerateReport calls it first.
            m_printOptions.printA4 = m_generalPrintSettings.PaperA4;
        }

        /// <summary>
        /// Fonction qui génère l'aperçu (sous forme de fichier pdf)
        /// ou l'impression du rapport ou le designe du modele
        /// en utilisant ListLabel
        /// </summary>
        /// <param name="designTemplate">Mode designe du fichier rapport</param>
        /// <param name="createPreview">
        /// Génération d'un fichier pdf. Si la
        /// valeur est true et que designPath == false, un fichier pdf sera généré
        /// alors que si elle est false, l'impression du rapport sera directe
        /// </param>
        /// <param name="reportTitle">Titre du rapport</param>
        public bool GenerateReport(bool designTemplate, bool createPreview, string reportTitle)
        {

            SetPrintingOptions();

            // The project's default template reference is parsed as a GUID. A value that is not in
            // GUID format throws here, before any engine is created.
            System.Guid guidTemplate = new System.Guid(m_generalPrintSettings.Project.Data.PRJ_DefTemplate_REF.ToString());
            //Recuperation de la liste des champs des colonnes du template
            m_generalPrintSettings.ProjectTemplateColumns = m_generalPrintSettings.CommonSystemDatabase.GetWorkingTemplateForReports(guidTemplate, m_generalPrintSettings.CommonUserDatabase);
            //Creation de l'objet ListLabel

            m_LLMain = new LLMain(m_generalPrintSettings);

            // All later calls in this method and in the helpers go through this engine instance.
            m_LL = m_LLMain.LL;

            //Ajout de la fonction AutoDefineField pour attribuer les champs de la requete à ListLabel
            m_LL.AutoDefineField += new AutoDefineElementHandler(m_LL_AutoDefineField);
            //Lien avec le DataSet 
            m_LL.SetDataBinding(m_dsQuery, ReportStatistics.QUERY);
            // Fields of the bound master table are exposed to the template as variables rather
            // than as list fields.
            m_LL.AutoMasterMode = LlAutoMasterMode.AsVariables;

            //Ajout d'infos sur le contact technique et executant
            PrepareContacts();

            //Préparation des paramètres d'impression           
            AddVariables();

            //Titre du rapport
            m_LL.Variables.Add("REPORTTITLE", reportTitle);

                      
            // The random number prefixes the working copy and the PDF name, so separate runs write
            // to separate files. For example, seed 12345 and "Stats.lst" give "12345_Stats.lst"
            // and "Stats12345.pdf".
            int newSeed = PrintSettings.rand.Next();

            string projectReport;
            string projectReportOut;
            // Design mode opens and later saves the source template itself. Print and preview use
            // a copy placed in the output folder.
            if (designTemplate)
            {
                projectReport = Path.Combine(m_generalPrintSettings.SourceReportPath, m_reportFile);
                projectReportOut = Path.Combine(m_generalPrintSettings.OutputReportPath, newSeed + "_" + m_reportFile);
            }
            else
            {
                // Print and preview pick a template variant named after the default SEC standard
                // code, for example "<code>_Stats.lst".
                string secStdCode = m_generalPrintSettings.GetDefaultSECStandard();
                projectReport = Path.Combine(m_generalPrintSettings.SourceReportPath, secStdCode + "_" + m_reportFile);
                projectReportOut = Path.Combine(m_generalPrintSettings.OutputReportPath, newSeed + "_" + m_reportFile);
            }

            FileInfo fi = new FileInfo(projectReport);

            m_reportTemplateFullPath = fi.Name;

            using (ProjectList projects = new ProjectList(m_LL))
            {
                if (designTemplate)
                {
                    // The read-only bit is cleared so that projects.Save() can write the template
                    // back.
                    FileAttributes currentAttributes = File.GetAttributes(projectReport);


                    if ((currentAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        currentAttributes &= ~FileAttributes.ReadOnly;
                    }

                    File.SetAttributes(projectReport, currentAttributes);

                    // IgnoreFormulaErrors lets the designer open a template whose formulas
                    // reference fields that are not defined.
                    projects.Open(projectReport, LlDomFileMode.IgnoreFormulaErrors | LlDomFileMode.NoInitPrinter, LlDomAccessMode.ReadWrite);


                    m_LL.AutoProjectFile = projectReport;
                }
                else
                {
                    // If the standard-specific template is missing, the DOM project and the engine
                    // are disposed and false is returned, before any output is produced.
                    if (File.Exists(projectReport))
                    {
                        if (!Directory.Exists(m_generalPrintSettings.OutputReportPath))
                            Directory.CreateDirectory(m_generalPrintSettings.OutputReportPath);
                        
                        // Overwrites any existing file with the same seed name. The copy is then
                        // made writable so the DOM changes can be saved into it.
                        File.Copy(projectReport, projectReportOut, true);

                        FileAttributes currentAttributes = File.GetAttributes(projectReportOut);

                        if ((currentAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            currentAttributes &= ~FileAttributes.ReadOnly;
                        }

                        File.SetAttributes(projectReportOut, currentAttributes);

                        projects.Open(projectReportOut, LlDomFileMode.Open, LlDomAccessMode.ReadWrite);
                    }
                    else
                    {
                        projects.Dispose();
                        m_LL.Dispose();
                        return false;
                    }

                    // The engine prints from the copy that the DOM is about to modify and save.
                    m_LL.AutoProjectFile = projectReportOut;
                }


                //Paper A5 ou A4

                combit.ListLabel18.Dom.Region prjRegion = projects.Regions[0];

                // Forces the region to use the paper format set next instead of the printer
                // default.
                prjRegion.ForcePaperFormat = "1";

                if (!m_generalPrintSettings.PaperA4)
                    prjRegion.Paper.Format = "A520";
                else
                    prjRegion.Paper.Format = "A4";


                CollectionObjectBases collection = projects.Objects;


                // The template is expected to contain a container named "Report" with sub-items
                // Report_MAIN, Report_CHART and Report_REPART. Each sub-item is only adjusted when
                // the lookup is not null.
                ObjectReportContainer objectReport = (ObjectReportContainer)collection["Report"];
                SubItemTable subItemTable;
                SubItemChart subItemChart;


                subItemTable = (SubItemTable)objectReport.SubItems["Report_MAIN"];


                if (subItemTable != null)
                {
                    // Without GroupALL, only rows whose PATHOLOGIE ReportOrder is 0 are shown. "1"
                    // is an always-true condition that shows every row.
                    if (!m_optStatistics.GroupALL)
                        subItemTable.Condition = "%PATHOLOGIE%.ReportOrder==0";
                    else
                        subItemTable.Condition = "1";
                }


                subItemChart = (SubItemChart)objectReport.SubItems["Report_CHART"];

                if (subItemChart != null)
                {
                    if (!m_optStatistics.GroupALL)
                        subItemChart.Condition = "%PATHOLOGIE%.ReportOrder==0";
                    else
                        subItemChart.Condition = "1";
                }

                //Tableaux de repartition
                subItemTable = (SubItemTable)objectReport.SubItems["Report_REPART"];

                if (subItemTable != null)
                {
                    // Condition and filter are reset to "1" first, so values previously saved in
                    // the template do not carry over into the cases below.
                    subItemTable.Condition = "1";

                    subItemTable.Filter = "1";

                    //Calcul du filter en fonction des option d'afficher le{s} tableau(x) de defauts
                    //en fonction des classes SEC, NOD et LAT
                    string sFilter = "";

                    // All three groups selected gives an always-true filter. None selected
                    // restricts both the filter and the condition to ReportOrder 0. Any other mix
                    // builds an OR of the selected groups.
                    if (m_optStatistics.GroupSEC && m_optStatistics.GroupNOD && m_optStatistics.GroupLAT)
                    {
                        sFilter = "1";
                    }
                    else if (!m_optStatistics.GroupSEC && !m_optStatistics.GroupNOD && !m_optStatistics.GroupLAT)
                    {
                        sFilter = "%PATHOLOGIE%.ReportOrder==0";
                        subItemTable.Condition = "%PATHOLOGIE%.ReportOrder==0";
                    }
                    else
                    {

                        // The selected groups are joined with ||, in the order SEC, NOD, LAT. For
                        // example, SEC and LAT alone give
                        // "%PATHOLOGIE%.VA_Group_REF==('SEC','hp_statistics') ||
                        // %PATHOLOGIE%.VA_Group_REF==('LAT','hp_statistics')".
                        if (m_optStatistics.GroupSEC)
                        {
                            if (sFilter.Length > 0)
                                sFilter += " || %PATHOLOGIE%.VA_Group_REF==('SEC','hp_statistics')";
                            else
                                sFilter = "%PATHOLOGIE%.VA_Group_REF==('SEC','hp_statistics')";

                        }
                        if (m_optStatistics.GroupNOD)
                        {
                            if (sFilter.Length > 0)
                                sFilter += " || %PATHOLOGIE%.VA_Group_REF==('NOD','hp_statistics')";
                            else
                                sFilter = "%PATHOLOGIE%.VA_Group_REF==('NOD','hp_statistics')";

                        }
                        if (m_optStatistics.GroupLAT)
                        {
                            if (sFilter.Length > 0)
                                sFilter += " || %PATHOLOGIE%.VA_Group_REF==('LAT','hp_statistics')";
                            else
                                sFilter = "%PATHOLOGIE%.VA_Group_REF==('LAT','hp_statistics')";

                        }

                        subItemTable.Filter = sFilter;

                    }

                }

              
                // Page numbering is applied to the DOM objects before Save, because the engine
                // reads the saved file set as AutoProjectFile.
                m_LLMain.PrintPageNumber(collection, null);
                projects.Save();
            }

            //Dessin de l'aperçu
		
            if (designTemplate)
            {
                // In design mode, errors from the designer are swallowed and the method still
                // returns true. The engine is disposed in the finally block.
                try
                {
                    // call the desk designer
                    m_LL.AutoShowSelectFile = false;
                    m_LL.DesignerWorkspace.Caption = "Report Export";
                    m_LL.Design();
                }
                catch (ListLabelException)
                {
                }
                finally
                {
                    // free used resources
                    m_LL.Dispose();
                }
            }
            else
            {

                // Direct printing with no file selection or option dialogs. A ListLabelException
                // returns false, but only after the finally block has disposed the engine and
                // deleted the working copy.
                if (!createPreview)
                {
                    // normal printer output
                    try
                    {
                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "");
                        m_LL.Print();
                    }
                    catch (ListLabelException)
                    {
                        return false;
                    }
                    finally
                    {
                        // free used resources
                        m_LL.Dispose();

                        if (File.Exists(projectReportOut))
                            File.Delete(projectReportOut);
                    }
                }
                else
                {
                    try
                    {
                        //Path pour le fichier pdf
                        string path = m_generalPrintSettings.OutputPreviewPath;

                        // The preview folder is created on demand.
                        if (!Directory.Exists(path)) Directory.CreateDirectory(path);


                        //Fichier pdf
                        string pdfFile = "";
                        // The seed ties the PDF name to this run's working copy, for example
                        // "Stats12345.pdf".
                        pdfFile = "Stats" + newSeed + ".pdf";

                        m_LL.AutoShowSelectFile = false;
                        m_LL.AutoShowPrintOptions = false;
                        m_LL.ExportOptions.Add(LlExportOption.ExportQuiet, "");
                        m_LL.ExportOptions.Add(LlExportOption.ExportFile, pdfFile);
                        m_LL.ExportOptions.Add(LlExportOption.ExportPath, path);
                        m_LL.ExportOptions.Add(LlExportOption.ExportShowResult, "pdf");
                        // Suppresses the progress box during the export.
                        m_LL.AutoBoxType = LlBoxType.None;
                        m_LL.Print();

                        // The exported PDF is opened only to read its page count, which is added
                        // to a static counter on PrintSettings that accumulates across reports.
                        PreviewFile preview = new PreviewFile(Path.Combine(path, pdfFile));

                        // update the actual page count
                        PrintSettings.previewPageNumber += preview.Count;

                        // The PDF name is recorded in both static lists. Clearing them between
                        // batches is left to code outside this class.
                        PrintSettings.previewFilesList.Add(preview.Filename);
                        PrintSettings.previewFilesListPerObject.Add(preview.Filename);

                        preview.Dispose();
                    }
                    finally
                    {
                        // free used resources
                        m_LL.Dispose();
                    }

                    //Suppression des fichiers additionnels


                    if (File.Exists(projectReportOut))
                        File.Delete(projectReportOut);

                    if (File.Exists(projectReportOut.Replace(".pdf", "_MAIN.bmp")))
                        File.Delete(projectReportOut.Replace(".pdf", "_MAIN.bmp"));

                    if (File.Exists(projectReportOut.Replace(".pdf", "_CHART.bmp")))
                        File.Delete(projectReportOut.Replace(".pdf", "_CHART.bmp"));

                    if (File.Exists(projectReportOut.Replace(".pdf", "_REPART.bmp")))
                        File.Delete(projectReportOut.Replace(".pdf", "_REPART.bmp"));

                }
            }
            // Reached after a designer session, a successful print or a preview export.
            return true;
        }



        /// <summary>
        /// Fonction d'affectation des champs de la requête du rapport 
        /// aux champs ListLabel
        /// </summary>
        /// <param name="sender">Objet qui génère l'événement</param>
        /// <param name="e">Valeurs correspondantes au champ de la requête</param>
        private void m_LL_AutoDefineField(object sender, AutoDefineElementEventArgs e)
        {

        }
        #endregion
    }
}
