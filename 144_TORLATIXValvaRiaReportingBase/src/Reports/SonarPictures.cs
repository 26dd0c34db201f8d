/*
 * Builds the data behind a sonar picture report for one section inspection and hands it to the
 * report engine. PrepareDataSet creates a single SonarPictureModel from the section, its
 * inspection and the project. It attaches one content model per observation media item of type
 * "SP", then loads the section template columns. SetDataBinding wraps that model in an
 * ObjectDataProvider under the root table name set in the constructor, so it relies on
 * PrepareDataSet having run first; otherwise Model is still null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using combit.Reporting.DataProviders;

namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public class SonarPictures : BaseReport
    {
        protected SonarPictureModel Model { get; set; }

        protected class SonarPictureModel : TORLATIX.ValvaRia.Database.WCEntityObjectBase
        {
            public DateTime? INS_StartDate { get; set; }
            public DateTime? INS_StartTime { get; set; }
            public string INS_Weather { get; set; }

            public IEnumerable<SonarPictureContentModel> PictureContentModels { get; set; }

            public string OBJ_Key { get; set; }
            public string OBJ_AssetNumber { get; set; }
            public int? OBJ_SortOrder { get; set; }    
            public string PRJ_Key { get; set; }
            public string PRJ_Path { get; set; }
            
            public Guid? INS_Camera_REF { get; set; }
            public Guid? INS_Equipment_REF { get; set; }
            public Guid? INS_Operator_REF { get; set; }
            public Guid? INS_Job_FK { get; set; }

            public SonarPictureModel(SECTION section, SECINSP inspection, PROJECT project)
            {
                // Starts as an empty list so the property is never null; PreparePicturesModel
                // replaces it with the filtered media query.
                PictureContentModels = new List<SonarPictureContentModel>();
                CopyProperties(section, inspection, project);
            }
        }

        protected class SonarPictureContentModel : TORLATIX.ValvaRia.Database.WCEntityObjectBase
        {
            public string OMM_Type { get; set; }
            public string OMM_FileName { get; set; }
            public string OMM_FilePath { get; set; }

            public SonarPictureContentModel(SECOBSMM media)
            {
                CopyProperties(media);
            }
        }

        public SonarPictures(string reportFile, ReportObjectAndInspection objectAndInspection) : base(reportFile, objectAndInspection)
        {
            // This name is reused as both the RootTableName and the DataMember in SetDataBinding,
            // so the report layout must refer to the same table name.
            m_LLDataBindingDataMember = "SonarPictureModel";
        }

        protected override void PrepareDataSet()
        {
            PreparePicturesModel();
            
            m_printSettings.SectionTemplateColumns = m_printSettings.GetTemplateUSRCOL(m_objectAndInspection.SectionInspectionTemplatePK);
        }

        private void PreparePicturesModel()
        {
            Model = new SonarPictureModel(m_objectAndInspection.m_section, m_objectAndInspection.m_sectionInspection, GetProject());
            // Flattens the media of every observation and keeps only type "SP". For example,
            // observations holding 3 and 1 media items, two of them "SP", give two content models.
            // The Select is deferred, so each enumeration runs the query again and builds new
            // content objects.
            Model.PictureContentModels = m_objectAndInspection.m_sectionObservationList.SelectMany(f => f.SECOBSMM).Where(f => f.OMM_Type == "SP")
                .Select(f => new SonarPictureContentModel(f));
        }

        protected override string GetPreviewFileStart()
        {
            return "SonarPicture";
        }

        protected override string GetStandardName()
        {
            return m_printSettings.GetStandardName(m_objectAndInspection.SectionInspectionTemplatePK, m_objectAndInspection.SectionInspectionCatalogPK);
        }

        protected override DataTable GetParticipants(string cType, string tblName)
        {
            return GetParticipantsJob(cType, tblName);
        }

        protected override void SetDataBinding()
        {
            ObjectDataProvider modelData = new ObjectDataProvider(Model);
            modelData.RootTableName = m_LLDataBindingDataMember;
            m_LL.DataSource = modelData;
            // Master mode is switched off, so the data member set on the next line chooses the
            // table.
            m_LL.AutoMasterMode = combit.Reporting.LlAutoMasterMode.None;
            m_LL.DataMember = m_LLDataBindingDataMember;
        }
    }
}
