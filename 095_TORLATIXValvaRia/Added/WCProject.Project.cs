using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.Logs;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
    /// <summary>
    /// The open project's system, user and meta databases, its PROJECT record and folders, the
    /// templates and catalogs of its default job, its jobs and objects, its licence check and its
    /// project.vx file.
    /// </summary>
    public partial class WCProject
    {
        /// <summary>Name of the project file in the project folder.</summary>
        public const string PROJECT_FILE_NAME = "project.vx";

        private readonly UserDatabase m_UserDatabase;
        private WCTemplate m_templateSection;
        private WCTemplate m_templateLateral;
        private WCTemplate m_templateNode;
        private V9FileStructure m_directory;

        #region Creation

        /// <summary>
        /// A project on the given databases. Without a project record the user database's first
        /// project is taken. The auto naming is read from the project's project.vx file when there
        /// is one.
        /// </summary>
        public WCProject(SystemDatabase systemDatabase, UserDatabase userDatabase, Project project = null)
        {
            SystemDatabase = systemDatabase;
            m_UserDatabase = userDatabase;
            ThisProject = (project ?? userDatabase?.CurrentProject())?.Data;
            ReadProjectFile();
        }

        /// <summary>The project of a user database opened on the system database.</summary>
        public static WCProject OpenUserDatabase(SystemDatabase systemDatabase, UserDatabase userDatabase)
        {
            return new WCProject(systemDatabase, userDatabase, userDatabase.CurrentProject());
        }

        /// <summary>
        /// Writes the project.vx file of the user database's project with the auto naming of the
        /// model (the new project wizard and the data exchange do this for a new database).
        /// </summary>
        public static void CreateProjectVxFile(UserDatabase userDatabase, AutoNamingFormatsModel autoNamingModel)
        {
            var project = new WCProject(TORLATIXCommon.Application.Environment.SystemDatabase, userDatabase);
            if (autoNamingModel != null)
            {
                project.AutonamingAutoNameFormat = (AutoNaming.AutoNameFormat)autoNamingModel.AutoNamingFormat;
                project.AutonamingCustomSectionFormat = autoNamingModel.GetSectionCustomKeyFormat();
                project.AutonamingCustomSectionAssetNumberFormat = autoNamingModel.GetSectionCustomAssetNumberFormat();
                project.AutonamingCustomLateralFormat = autoNamingModel.GetLateralCustomKeyFormat();
                project.AutonamingCustomLateralAssetNumberFormat = autoNamingModel.GetLateralCustomAssetNumberFormat();
                project.AutonamingCustomNodeFormat = autoNamingModel.GetNodeCustomKeyFormat();
            }
            project.CreateProjectFile();
        }

        #endregion

        #region Databases, record and folders

        public SystemDatabase SystemDatabase { get; }

        public UserDatabase UserDatabase => m_UserDatabase;

        public MetaDatabase MetaDatabase => m_UserDatabase?.MetaDatabase;

        /// <summary>The project's record in the user database.</summary>
        public PROJECT ThisProject { get; private set; }

        /// <summary>The project's folder (PRJ_Path).</summary>
        public string ProjectPath => ThisProject?.PRJ_Path;

        /// <summary>The folders below the project folder (DB, Picture, Video, Misc, Module).</summary>
        public V9FileStructure Directory => m_directory ?? (m_directory = new V9FileStructure(ProjectPath));

        /// <summary>The view model of the open project (VX's project model).</summary>
        public ICurrentData ProjectModel { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as WCProject;
            return other != null && ReferenceEquals(other.m_UserDatabase, m_UserDatabase) && other.ThisProject?.PRJ_PK == ThisProject?.PRJ_PK;
        }

        public override int GetHashCode()
        {
            return ThisProject?.PRJ_PK.GetHashCode() ?? 0;
        }

        /// <summary>Closes the project's windows (the main window's close of the project closes "any open forms"): it is no longer the current project.</summary>
        public void Close()
        {
            foreach (var form in new[] { SectionForm, LSForm, NodeForm, ProjectForm }.OfType<Form>()) form.Close();
            SectionForm = LSForm = NodeForm = ProjectForm = null;
            m_CurrentObjects.Clear();
            if (ReferenceEquals(CurrentProject, this))
                CurrentProject = null;
        }

        #endregion

        #region Templates and catalogs

        public WCTemplate CurrentTemplateSection
        {
            get { return m_templateSection ?? (m_templateSection = DefaultTemplate(DefaultJob?.JOB_DefSectionTpl_REF)); }
            set { m_templateSection = value; m_projectUnit = null; }
        }

        public WCTemplate CurrentTemplateLateral
        {
            get { return m_templateLateral ?? (m_templateLateral = DefaultTemplate(DefaultJob?.JOB_DefLateralTpl_REF)); }
            set { m_templateLateral = value; }
        }

        public WCTemplate CurrentTemplateNode
        {
            get { return m_templateNode ?? (m_templateNode = DefaultTemplate(DefaultJob?.JOB_DefNodeTpl_REF)); }
            set { m_templateNode = value; }
        }

        /// <summary>The template of a kind of object: nodes take the node template, laterals the lateral one, the rest the section one.</summary>
        public Guid GetTemplateId(Type objectType, bool lateral)
        {
            if (objectType == typeof(NODE) || objectType == typeof(NODINSP) || objectType == typeof(NODOBS) || objectType == typeof(NODOBSMM))
                return CurrentTemplateNode.Id();
            return lateral ? CurrentTemplateLateral.Id() : CurrentTemplateSection.Id();
        }

        /// <summary>The name of the grid view that shows a kind of object (grid_s for sections, grid_n for nodes ...).</summary>
        public string GetProgViewPkByType(Type objectType)
        {
            return TORLATIX.ValvaRia.Template.ReverseCompatibilityHelper.GetViews(v => v.Table == objectType.Name && v.Kind == "GRD").FirstOrDefault()?.View;
        }

        /// <summary>
        /// The template with the project's own modifications and value lists applied (as the new
        /// project wizard reads it); null when the catalog has no such template.
        /// </summary>
        public WCTemplate GetMergedWCTemplate(WCTemplate template)
        {
            return TORLATIX.ValvaRia.Template.Conversion.TemplateConverter.GetMergedWcTemplate(
                ((Database.Database)m_UserDatabase).Connector.Connector.Connection, template.Id());
        }

        /// <summary>The template of the id, merged as GetMergedWCTemplate(WCTemplate) merges it.</summary>
        public WCTemplate GetMergedWCTemplate(Guid templateId)
        {
            return TORLATIX.ValvaRia.Template.Conversion.TemplateConverter.GetMergedWcTemplate(
                ((Database.Database)m_UserDatabase).Connector.Connector.Connection, templateId);
        }

        /// <summary>A job's template, else the project's default template (PRJ_DefTemplate_REF).</summary>
        private WCTemplate DefaultTemplate(Guid? templateId)
        {
            Guid id = templateId ?? ThisProject?.PRJ_DefTemplate_REF ?? Guid.Empty;
            return id == Guid.Empty ? null : TemplateCatalogProvider.GetWCTemplate(id);
        }

        #endregion

        #region Jobs

        private JOB DefaultJob => m_UserDatabase == null ? null : DefaultJobOf(m_UserDatabase.Entity, null);

        /// <summary>The job marked default among the undeleted jobs of the type (any type when null).</summary>
        private static JOB DefaultJobOf(WCUSEREntities context, string jobType)
        {
            return context.JOB.Where(j => j.JOB_Deleted == null && j.JOB_IsDefault == true && (jobType == null || j.JOB_Type == jobType))
                .OrderBy(j => j.JOB_Key).FirstOrDefault();
        }

        /// <summary>The default job of an inspection type (TVI: television, REI: cleaning).</summary>
        public JOB GetDefaultJob(string jobType = "TVI")
        {
            return DefaultJobOf(m_UserDatabase.Entity, jobType);
        }

        /// <summary>The default job whatever its type.</summary>
        public JOB GetDefaultJobIngoringType()
        {
            return DefaultJobOf(m_UserDatabase.Entity, null);
        }

        /// <summary>The default job of the type, else the first undeleted job of the type.</summary>
        public JOB GetJobDefaultOrFirst(string jobType = "TVI")
        {
            return GetDefaultJob(jobType)
                ?? m_UserDatabase.Entity.JOB.Where(j => j.JOB_Deleted == null && j.JOB_Type == jobType).OrderBy(j => j.JOB_Key).FirstOrDefault();
        }

        /// <summary>The job selected in the project, else the default job.</summary>
        public JOB GetSelectedOrDefaultJob()
        {
            return m_CurrentObjects.Job ?? GetDefaultJobIngoringType();
        }

        /// <summary>The default cleaning job; one is created (key "1", type REI) when the project has none.</summary>
        public JOB GetOrCreateDefaultCleaningJob()
        {
            JOB job = GetJobDefaultOrFirst("REI");
            if (job != null)
                return job;
            Job newJob = m_UserDatabase.NewJob("1", "REI");
            m_UserDatabase.Insert(newJob);
            m_UserDatabase.Commit();
            return newJob.Data;
        }

        #endregion

        /// <summary>
        /// A project whose work orders carry itemized positions (a schedule of services: item number
        /// and position set, no single method), as the work order overview tells them apart.
        /// </summary>
        public bool IsCybetorProject => m_UserDatabase != null && m_UserDatabase.Entity.JOBPOS.Any(t => t.POS_SingleMethod_REF == null
            && t.POS_Deleted == null && t.POS_ItemNo != null && t.POS_Position != null);

        #region Objects

        /// <summary>Attaches an object to the user database's main context; false when it could not be attached.</summary>
        public bool AttachToMainContext(EntityObject entity)
        {
            if (entity == null)
                return false;
            if (entity.EntityState != EntityState.Detached)
                return true;
            try
            {
                m_UserDatabase.Entity.Attach(entity);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>Detaches an object from the user database's main context.</summary>
        public void DetachFromMainContext(EntityObject entity)
        {
            if (entity != null && entity.EntityState != EntityState.Detached)
                m_UserDatabase.Entity.Detach(entity);
        }

        /// <summary>The section, node, inspection, observation, job or position with the key; null when there is none.</summary>
        public EntityObject FindObjectByPk(Guid pk)
        {
            var context = m_UserDatabase.Entity;
            return (EntityObject)context.SECTION.FirstOrDefault(t => t.OBJ_PK == pk)
                ?? (EntityObject)context.NODE.FirstOrDefault(t => t.OBJ_PK == pk)
                ?? (EntityObject)context.SECINSP.FirstOrDefault(t => t.INS_PK == pk)
                ?? (EntityObject)context.NODINSP.FirstOrDefault(t => t.INS_PK == pk)
                ?? (EntityObject)context.SECOBS.FirstOrDefault(t => t.OBS_PK == pk)
                ?? (EntityObject)context.NODOBS.FirstOrDefault(t => t.OBS_PK == pk)
                ?? (EntityObject)context.JOB.FirstOrDefault(t => t.JOB_PK == pk)
                ?? (EntityObject)context.JOBPOS.FirstOrDefault(t => t.POS_PK == pk);
        }

        /// <summary>
        /// The job positions of the section window's current sections when it is open, else those
        /// of all undeleted sections, in the sections' sort order (as GetCurrentNodeJobPosIds does
        /// for nodes).
        /// </summary>
        public IEnumerable<Guid> GetCurrentSectionJobPosIds()
        {
            return SectionForm != null ? SectionForm.CurrentMainObjectJobPosIds().ToList() : SectionJobPosIds(false);
        }

        /// <summary>The job positions of the lateral window's current laterals, else those of all undeleted laterals.</summary>
        public IEnumerable<Guid> GetCurrentLateralJobPosIds()
        {
            return LSForm != null ? LSForm.CurrentMainObjectJobPosIds().ToList() : SectionJobPosIds(true);
        }

        private List<Guid> SectionJobPosIds(bool laterals)
        {
            return m_UserDatabase.Entity.JOBPOS.Join(m_UserDatabase.Entity.SECTION,
                    jobPos => jobPos.POS_Object_REF,
                    section => section.OBJ_PK,
                    (jobPos, section) => new { jobPos, section })
                .Where(h => h.section.OBJ_Deleted == null && h.jobPos.POS_Deleted == null && (h.section.OBJ_Type == "LAT") == laterals)
                .OrderBy(h => h.section.OBJ_SortOrder)
                .Select(h => h.jobPos.POS_PK).ToList();
        }

        /// <summary>
        /// The keys of the sections (not laterals): filtered, those the project view shows under
        /// its active filter (VX's project model); else, or without a project view, all undeleted ones.
        /// </summary>
        public IEnumerable<Guid> GetSectionIds(bool filtered = true)
        {
            if (filtered && ProjectModel != null)
                return ProjectModel.GetSectionIds(false);
            return m_UserDatabase.Entity.SECTION.Where(t => t.OBJ_Deleted == null && t.OBJ_Type != "LAT").Select(t => t.OBJ_PK).ToList();
        }

        /// <summary>The keys of the laterals, filtered as GetSectionIds.</summary>
        public IEnumerable<Guid> GetLateralIds(bool filtered = true)
        {
            if (filtered && ProjectModel != null)
                return ProjectModel.GetSectionIds(true);
            return m_UserDatabase.Entity.SECTION.Where(t => t.OBJ_Deleted == null && t.OBJ_Type == "LAT").Select(t => t.OBJ_PK).ToList();
        }

        /// <summary>The keys of the nodes, filtered as GetSectionIds.</summary>
        public IEnumerable<Guid> GetNodeIds(bool filtered = true)
        {
            if (filtered && ProjectModel != null)
                return ProjectModel.GetNodeIds();
            return m_UserDatabase.Entity.NODE.Where(t => t.OBJ_Deleted == null).Select(t => t.OBJ_PK).ToList();
        }

        /// <summary>The sections of GetSectionIds(filtered), each projected by the selector.</summary>
        public IEnumerable<T> GetSections<T>(Expression<Func<SECTION, T>> selector, bool filtered = true)
        {
            var ids = GetSectionIds(filtered).ToList();
            return UserDatabase.ExecuteFunc(ctx => ctx.SECTION.Where(t => ids.Contains(t.OBJ_PK)).Select(selector).ToList());
        }

        /// <summary>The laterals of GetLateralIds(filtered), each projected by the selector.</summary>
        public IEnumerable<T> GetLaterals<T>(Expression<Func<SECTION, T>> selector, bool filtered = true)
        {
            var ids = GetLateralIds(filtered).ToList();
            return UserDatabase.ExecuteFunc(ctx => ctx.SECTION.Where(t => ids.Contains(t.OBJ_PK)).Select(selector).ToList());
        }

        /// <summary>The nodes of GetNodeIds(filtered), each projected by the selector.</summary>
        public IEnumerable<T> GetNodes<T>(Expression<Func<NODE, T>> selector, bool filtered = true)
        {
            var ids = GetNodeIds(filtered).ToList();
            return UserDatabase.ExecuteFunc(ctx => ctx.NODE.Where(t => ids.Contains(t.OBJ_PK)).Select(selector).ToList());
        }

        /// <summary>Logs that the project is exported although its validation found errors.</summary>
        public void ExportWithErrors()
        {
            Logger.Get(CLASS_NAME, VXComponent.VXDataExchange).Warning("Project {0} is exported with validation errors.", ThisProject?.PRJ_Key);
        }

        #endregion

        #region Project file

        private string ProjectFilePath => string.IsNullOrEmpty(ProjectPath) ? null : Path.Combine(ProjectPath, PROJECT_FILE_NAME);

        /// <summary>Reads the auto naming of the project file, when the project has one.</summary>
        private void ReadProjectFile()
        {
            var path = ProjectFilePath;
            if (path == null || !File.Exists(path))
                return;
            var project = WCFile.LoadFromFile(path).WCProject;
            if (project == null)
                return;
            AutonamingAutoNameFormat = (AutoNaming.AutoNameFormat)project.AutonamingFormat;
            AutonamingCustomSectionFormat = project.AutonamingCustomSectionFormat;
            AutonamingCustomSectionAssetNumberFormat = project.AutonamingCustomSectionAssetNumberFormat;
            AutonamingCustomLateralFormat = project.AutonamingCustomLateralFormat;
            AutonamingCustomLateralAssetNumberFormat = project.AutonamingCustomLateralAssetNumberFormat;
            AutonamingCustomNodeFormat = project.AutonamingCustomNodeFormat;
        }

        /// <summary>Writes a new project.vx file with the project's data and auto naming.</summary>
        public void CreateProjectFile()
        {
            var file = WCFile.NewProjectFile();
            file.WCProject.FillOrUpdateData(this);
            file.Save(ProjectFilePath);
        }

        /// <summary>Writes the project's data and auto naming into its project.vx file (a new one when it has none).</summary>
        public void UpdateProjectFile()
        {
            var path = ProjectFilePath;
            if (path == null || !File.Exists(path))
            {
                CreateProjectFile();
                return;
            }
            var file = WCFile.LoadFromFile(path);
            file.WCProject.FillOrUpdateData(this);
            file.Save(path);
        }

        #endregion
    }
}
