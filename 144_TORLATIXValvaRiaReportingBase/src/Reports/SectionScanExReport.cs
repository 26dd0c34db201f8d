/*
 * Builds the data and the side-view picture for a ScanEx section report. PrepareDataSet loads the
 * inspection header and its observations into two related tables. It then looks for a scan media
 * record on the first scan observation. If the ScanEx folder holds a SIDESCAN subfolder, a header
 * text file and tnSS thumbnails, it renders them through ScanExOverviewImage into a JPG under the
 * section picture folder. AddVariablesReport hands that JPG path, the legend label and the legend
 * option to the report engine, and HasContent is true only when the picture was created.
 * PrintOptions is filled by SetPrintingOptions, which InitializeReportSettings calls, and must be
 * set before the picture is drawn or variables are added.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Data;

using combit.Reporting;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.ScanEx;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SectionScanExReport : BaseReport
    {
        #region CONST

        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.ReportClass.SectionScanExReport";

        #endregion

        #region Properties
        protected PrintSettings.OptionScanEx PrintOptions;

        protected bool IsLandscape;

        #endregion

        #region Members
        protected DataTable TblSectionInspection;
        protected DataTable TblSectionInspection_Observation;

        protected List<SECOBS> SecObsList;

        protected string SectionPictureSideViewFilename;

        protected Boolean ScanExExists;
        #endregion

        public SectionScanExReport(string reportFile, ReportObjectAndInspection objectAndInspection)
            : base(reportFile, objectAndInspection)
        {
            m_LLDataBindingDataMember = "SectionInspectionHeader";

            // Orientation comes from the report file name, ignoring case: a name containing
            // _LANDSCAPE counts as landscape, and the flag is later passed to the overview image.
            this.IsLandscape = reportFile.ToLowerInvariant().Contains("_landscape");
        }


        protected override void PrepareDataSet()
        {
            // The observations are listed once and shared by the legend table, the scan lookup and
            // the overview image.
            SecObsList = m_objectAndInspection.m_sectionObservationList.ToList();

            PrepareDataSet_tblSectionInspection(m_LLDataBindingDataMember);
            // key: OBS_Inspection_FK (=Section?Lateral Inspection PK/INS_PK)
            PrepareDataSet_tblSectionObservation();

            m_dataset.Tables.Add(TblSectionInspection);
            m_dataset.Tables.Add(TblSectionInspection_Observation);

            // The relation is created without constraints, so observation rows whose
            // OBS_Inspection_FK has no matching INS_PK do not raise an exception when it is added.
            m_dataset.Relations.Add(new DataRelation("SECHEADER2SECOBS",
                TblSectionInspection.Columns["INS_PK"], TblSectionInspection_Observation.Columns["OBS_Inspection_FK"], false));


            // Template columns and Unit must be set before CreateReportPicture runs, because it
            // reads the distance precision from these columns and passes Unit to the image.
            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
            Unit = m_printSettings.ProjectUnit;

            // SectionScanEx exists: search for SEC_Observation of type scan and search for the directory

            var inspectionNumber = m_objectAndInspection.SectionInspectionID;
            var sectionPicPath = m_printSettings.FileStructure.PictureSecPath;
            var fileNameAndExtension = inspectionNumber + ".jpg";

            // Only the first observation flagged as a scan is considered; any further scan
            // observations are ignored.
            var secObs = SecObsList.Where(item => item.V_OBS_Scan).FirstOrDefault();
            SECOBSMM obsscan = null;
            if (secObs != null)
            {
                // Looks up a non-deleted media record of type SCA attached to that observation;
                // the first match supplies the ScanEx folder.
                obsscan = m_printSettings.ProjectDatabase.ExecuteFunc(ctx =>
                                                ctx.SECOBSMM.FirstOrDefault(obsmm => obsmm.OMM_Observation_FK == secObs.OBS_PK && obsmm.OMM_Deleted ==  null && obsmm.OMM_Type == "SCA"));
            }

            if (obsscan != null && obsscan.OMM_FileName != null)
            {


                // OMM_FilePath is relative to the ScanEx module folder. Each check below returns
                // early, which leaves ScanExExists false and so HasContent false.
                string mediaPath = Path.Combine(m_printSettings.FileStructure.ModuleScanExPath, obsscan.OMM_FilePath);
                if (!Directory.Exists(mediaPath))
                {
                    return;
                }

                // get sub directory
                var seitenScanExPath = Path.Combine(mediaPath, "SIDESCAN");
                if (!Directory.Exists(seitenScanExPath))
                {
                    return;
                }

                // The output path is assigned before the header and thumbnail checks, so it can
                // hold a value even when no picture is written. The file is named after the
                // inspection ID with a .jpg extension.
                SectionPictureSideViewFilename = sectionPicPath + "\\" + fileNameAndExtension;

                var dirFiles = Directory.GetFiles(mediaPath);
                if (dirFiles == null || dirFiles.Length == 0)
                {
                    return;
                }
                // The header file is searched for only in the top level of the media folder, not
                // in SIDESCAN. Its path is handed to the image as ScanExFile.
                var headerFile = dirFiles.FirstOrDefault(f => f.IsMatch(@".*HEADER_.*[.]txt", true));

                if (string.IsNullOrEmpty(headerFile))
                    return;

                if (Directory.GetFiles(seitenScanExPath, "tnSS*.*").Length == 0)
                    return;

                // ScanExExists is set only after CreateReportPicture has returned.
                CreateReportPicture(seitenScanExPath, SectionPictureSideViewFilename, headerFile);
                ScanExExists = true;

            }
        }


        protected void PrepareDataSet_tblSectionInspection(string tableName)
        {
            // A single-row table combining project, section and inspection; INS_PK from the
            // inspection is the parent key of the observation relation.
            var _TableList = new[] { new { PROJECT = GetProject(), Section = m_objectAndInspection.m_section, Inspection = m_objectAndInspection.m_sectionInspection} };
            TblSectionInspection = _TableList.CopyEntityObjectToDataTable(tableName, default(ValvaRiaExtensions.ExportContext), new string[] { "PRJ_", "OBJ_", "INS_", "V_" });
        }


        protected void PrepareDataSet_tblSectionObservation()
        {

            // Each observation is narrowed to the legend fields of ScanExLegendObservation before
            // it becomes the Observation table.
            var legendObs = SecObsList.Select(obs => new ScanExLegendObservation(obs)).ToList();

            TblSectionInspection_Observation = legendObs.CopyEntityObjectToDataTable(
                "Observation",
                default(ValvaRiaExtensions.ExportContext),
                new string[] {
                });

        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void AddVariablesReport()
        {
            // Add the description field to the list
            m_LL.Variables.Add("CustomisedVariables.SectionPictureSideViewFilename", SectionPictureSideViewFilename);
            m_LL.Variables.Add("ReportLabel.LabelLegend", Translation.Txt(CLASS_NAME, "SectionScanExReportLabelLegend", "Legend"));

            m_LL.Variables.Add("ReportSettings.ShowLegend", PrintOptions.ShowLegend);
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }

        protected override bool HasContent()
        {
            return ScanExExists;
        }

        protected override string GetPreviewFileStart()
        {
            return "PreviewSectionScanEx";
        }


        protected override void InitializeReportSettings()
        {
            SetPrintingOptions();
        }

        private string Unit = String.Empty;

        private Int32 DescriptionBoxHeight = 50;
        private Int32 DescriptionYInBox = 15;

        public void SetPrintingOptions()
        {
            this.PrintOptions = m_printSettings.OptSectionScanEx;
        }

        protected void CreateReportPicture(string path, string imageFilename, string observationsFilename)
        {
            DirectoryInfo folder = new DirectoryInfo(path);

            if (!folder.Exists)
            {
                return;
            }

            // get all sids: 
            var sides = folder.GetFiles("tnSS*.*");
            if (sides.Length == 0)
            {
                return;
            }
            var result = new List<SideImage>();
            foreach (var side in sides)
            {
                SideImage img = new SideImage();
                img.Image = new clsBMP(side.FullName);
                var split = side.FullName.Split('_');
                var len = split.Length;
                // Positions are the third-last and second-last underscore-separated parts of the
                // full path, so underscores in folder names do not matter. For tnSS_0_1500_a.jpg
                // the split ends in "0", "1500", "a.jpg", giving StartPos 0 and EndPos 1500. A
                // non-numeric part makes int.Parse throw.
                img.StartPos = int.Parse(split[len-3]);
                img.EndPos = int.Parse(split[len - 2]);
                result.Add(img);
            }


            // The ruler height from the options is used only when the ruler is shown, otherwise
            // 15. Precision comes from the template column bound to OBS_Distance, or 2 if there is
            // none.
            var k = new ScanExOverviewImage
            {
                RulerEnabled = this.PrintOptions.ShowRuler,

                RulerHeight = this.PrintOptions.ShowRuler ? this.PrintOptions.RulerHeight :15,
                IsLandscape = this.IsLandscape,
                Unit = this.Unit,

                Precision = this.m_printSettings.SectionTemplateColumns.FirstOrDefault(x => x.COL_Bound_Column == "OBS_Distance")?.COL_Precision ?? 2,
                ScanExFile = observationsFilename,
                PrintOptions = m_printSettings.OptSectionScanEx,
                SecObsList = SecObsList,
            };

            k.Init(result);

            var picture =  k.GetImage();
            picture.SaveJPG(imageFilename, 100);
        }


        // helper class for the legend observation data to print
        protected class ScanExLegendObservation : WCEntityObjectBase
        {
            /// <summary>
            /// These properties are the values kept from each SECOBS for the printed legend.
            /// </summary>
            public int? OBS_SortOrder { get; set; }
            public decimal? OBS_Distance { get; set; }
            public string OBS_OpCode { get; set; }
            public string OBS_Observation { get; set; }
            public Guid OBS_Inspection_FK { get; set; }
            public ScanExLegendObservation(SECOBS secobs)
            {
                this.CopyProperties(secobs);
            }
        }

    }
}
