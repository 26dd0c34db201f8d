/*
 * Acts as the project-level view model: it owns a section model, a lateral model and a node model,
 * which all share one ViewModelDataProvider, and it exposes their current objects and inspections
 * through one interface. Selection changes arrive as global Messaging messages. Those messages are
 * dispatched through a lookup table to the matching child model, and the same path keeps the
 * lazily built job binding list in step with new, changed and deleted jobs. Events raised by the
 * child models are forwarded or rebroadcast, so views only need to listen to this object. The
 * constructor subscribes to child and static events, and Dispose must undo this through
 * DetachEventHandlers and then Release, in that order. Messages are acted on only while the
 * project given to the constructor is the current project.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.History;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EFModelCreation;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Template;
using Infragistics.Win;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// Project Explorer views data model
    /// </summary>
    internal class ProjectModel : IHistoryObjectModel, IBaseObjectModel, IJobObjectModel, ICurrentData, IDisposable
    {
        #region Fields and initialization

        /// <summary>
        /// Scope key passed to Translation.Txt for the job type column captions and value list
        /// entries.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.ProjectModel";

        /// <summary>
        /// One provider instance serves the job and history queries here and is handed to all three
        /// child models.
        /// </summary>
        private ViewModelDataProvider _dataProvider;
        /// <summary>
        /// Compared with WCProject.CurrentProject to filter incoming messages; Release sets it to
        /// null.
        /// </summary>
        private WCProject _wcProject;
        /// <summary>
        /// Created on the first read of Jobs; the message handlers test it for null, so they never
        /// force the list to be built.
        /// </summary>
        private GridModelBindingList<JobRowModel> _jobsBinding;

        /// <summary>
        /// Message-to-handler table filled by InitMessageHandlers; messages with no entry are
        /// ignored.
        /// </summary>
        private Dictionary<Messages, Action<object, object[]>> _messageHandlers;

        #endregion

        #region Properties

        /// <summary>
        /// Set to true when its not necessary to wait for complete page load finish to proceed with other actions. ! Potentionally dangerous ! 
        /// </summary>
        public static bool DoAvoidAsyncCalls { get; set; } = false;

        /// <inheritdoc/>
        public event EventHandler<FontData> GridEditFontChanged;

        /// <inheritdoc/>
        public event EventHandler<FontData> GridListFontChanged;

        /// <inheritdoc/>
        public event EventHandler<Guid> BaseObjectChanged;

        /// <inheritdoc/>
        public event EventHandler<Guid> InspectionChanged;

        /// <inheritdoc/>
        public event EventHandler<Guid> ModelUpdatedAfterBaseObjectChange;

        /// <inheritdoc/>
        public event EventHandler SettingsSaved;

        /// <inheritdoc/>
        public SewerItemType BaseObjectType => SewerItemType.NotDefined;

        /// <inheritdoc/>
        public int PageSize { get; private set; }

        /// <inheritdoc/>
        public Guid BaseObjectId => _wcProject.ThisProject.PRJ_PK;
        /// <inheritdoc/>
        public IMainSewerObject BaseObject => null;
        /// <inheritdoc/>
        public IObjectInspection CurrentInspection => null;

        /// <summary>
        /// The section and lateral models are the same SectionModel type, told apart only by the
        /// boolean constructor flag (true for laterals).
        /// </summary>
        internal SectionModel SectionModel { get; private set; }
        internal SectionModel LateralModel { get; private set; }
        internal NodeModel NodeModel { get; private set; }

        /// <inheritdoc />
        public bool LayoutInProgress { get; set; }

        /// <inheritdoc/>
        public IEnumerable<GridColumnInfo> BaseObjectColumns => new List<GridColumnInfo>();

        /// <inheritdoc/>
        public WCTemplate Template => SectionModel.Template;

        /// <inheritdoc/>
        public FontData GridEditFont
        {
            // The font getters read from the section model alone, so the lateral and node models'
            // fonts are not reported here.
            get => SectionModel.GridEditFont;
            set
            {
                // global change imposible YET
                return;
            }
        }

        /// <inheritdoc/>
        public FontData GridListFont
        {
            get => SectionModel.GridListFont;
            set
            {
                // global change imposible YET
                return;
            }
        }
        /// <inheritdoc/>
        public ViewModelDataProvider DataProvider => _dataProvider;

        /// <inheritdoc/>
        public bool IsBaseObjectChanging => false;


        /// <summary>
        /// Property initializers run before the constructor body, so the grouping is read once per
        /// instance before any child model exists.
        /// </summary>
        internal CustomGrouping CustomGrouping { get; private set; } = CustomGrouping.Read();

        public ProjectModel(WCProject wcProject, int pageSize)
        {
            PageSize = pageSize;
            // The provider must exist before the child models, because each of them receives it.
            _dataProvider = new ViewModelDataProvider(PageSize);
            _wcProject = wcProject;
            SectionModel = new SectionModel(_dataProvider, PageSize, false);
            LateralModel = new SectionModel(_dataProvider, PageSize, true);
            NodeModel = new NodeModel(_dataProvider, PageSize);




            // AttachEventHandlers dereferences all three child models, so it has to follow their
            // creation.
            AttachEventHandlers();
            // Messaging.NewMessage is a static event, so this instance stays referenced by it
            // until ReleaseMessageHandlers removes the delegate.
            InitMessageHandlers();
        }

        /// <inheritdoc/>
        public void LoadData()
        {

        }

        /// <inheritdoc/>
        public void Release()
        {
            // Unsubscribing from messaging first means no handler can run against child models
            // that are about to be set to null.
            ReleaseMessageHandlers();
            _wcProject = null;
            // Each child is disposed and then set to null; the Get accessors use null-conditional
            // access, so afterwards they return null.
            SectionModel.Dispose();
            SectionModel = null;
            LateralModel.Dispose();
            LateralModel = null;
            NodeModel.Dispose();
            NodeModel = null;
        }

        /// <summary>
        /// Section and lateral BaseObjectChanged both go through NotifySectionModelChanged, each
        /// with its own model. The static FormBase.SectionSelected is also treated as a section
        /// (non-lateral) change.
        /// </summary>
        private void AttachEventHandlers()
        {
            SectionModel.BaseObjectChanged += OnSectionChanged;
            LateralModel.BaseObjectChanged += OnLateralChanged;
            SectionModel.InspectionChanged += OnInspectionChanged;
            LateralModel.InspectionChanged += OnInspectionChanged;
            NodeModel.InspectionChanged += OnInspectionChanged;
            // FormBase.SectionSelected is static, so this subscription keeps the instance
            // reachable until DetachEventHandlers runs.
            FormBase.SectionSelected += OnSectionChanged;

        }

        private void DetachEventHandlers()
        {
            SectionModel.BaseObjectChanged -= OnSectionChanged;
            LateralModel.BaseObjectChanged -= OnLateralChanged;
            SectionModel.InspectionChanged -= OnInspectionChanged;
            LateralModel.InspectionChanged -= OnInspectionChanged;
            NodeModel.InspectionChanged -= OnInspectionChanged;
            FormBase.SectionSelected -= OnSectionChanged;
        }

        private void OnSectionChanged(object sender, Guid sectionId) => NotifySectionModelChanged(sender, SectionModel, sectionId);

        private void OnLateralChanged(object sender, Guid sectionId) => NotifySectionModelChanged(sender, LateralModel, sectionId);

        /// <summary>
        /// Turns a child model's id change into a global BUS_CURRENT_CHANGED broadcast carrying the
        /// section entity and its type. If no row in model.Sections has the id, section is null and
        /// the type falls back to typeof(SECTION), so the message is still sent. When a null first
        /// argument comes back to HandleBusinessObjectCurrentChanged with a SECTION type, none of
        /// its branches match and nothing is selected.
        /// </summary>
        private static void NotifySectionModelChanged(object sender, SectionModel model, Guid sectionId)
        {
            var section = (SECTION)model.Sections.FirstOrDefault(sec => sec.Id == sectionId)?.DataObject;

            Type sectionType = section?.GetType() ?? typeof(SECTION);

            Messaging.SpreadMessage(sender, Messages.BUS_CURRENT_CHANGED, section, sectionType);
        }

        /// <summary>
        /// Forwards child inspection changes unchanged, keeping the child as sender.
        /// </summary>
        private void OnInspectionChanged(object sender, Guid e)
        {
            InspectionChanged?.Invoke(sender, e);
        }

        /// <returns>Complete list of history object rows</returns>
        public IList<HistoryRowModel> GetHistoryData()
        {
            return _dataProvider.GetProjectHistory();
        }

        /// <inheritdoc/>
        public IEnumerable<GridColumnInfo> GetHistoryColumnsInfo()
        {
            // First throws InvalidOperationException when the template has no view named
            // grid_p_hist.
            var histColumns = Template.Views.First(view => view.Name == "grid_p_hist").ToColumnInfo(Template);
            return histColumns;
        }

        /// <inheritdoc/>
        public IEnumerable<GridColumnInfo> GetJobColumnsInfo(bool edit = false)
        {
            // The edit flag selects the detail_job view, and false selects grid_job; both go
            // through First, so the chosen view must exist in the template.
            List<GridColumnInfo> columns = Template.Views.First(view => view.Name == (edit ? "detail_job" : "grid_job")).ToColumnInfo(this.Template);

            // Looks for a column bound to JOB_Type using EqualsCaseLess; only when none exists is
            // a read-only combo column built and added.
            var jobTypeColumnInfo = columns.FirstOrDefault(t => t.BoundColumn.EqualsCaseLess("JOB_Type"));
            if (jobTypeColumnInfo == null)
            {
                // create the type column with a key value caption
                ValueList valueList = new ValueList();
                // The value list maps the stored keys TVI and REH to translated display captions.
                valueList.ValueListItems.Add("TVI", Translation.Txt(CLASS_NAME, "GetJobColumnsInfo_TypeValueListTVI", "TV inspection" ));
                valueList.ValueListItems.Add("REH", Translation.Txt(CLASS_NAME, "GetJobColumnsInfo_TypeValueListREH", "Rehabilitation" ));


                jobTypeColumnInfo = new GridColumnInfo()
                {
                    Caption = Translation.Txt(CLASS_NAME, "GetJobColumnsInfo_TypeColumnCaption", "Type" ),
                    BoundColumn = "JOB_Type",
                    ControlType = BaseInputType.ComboList,
                    ReadOnly = true,
                    ValueList = valueList
                };

                // The synthesized column is appended after all template columns.
                columns.Add(jobTypeColumnInfo);
            }

            // Runs for found and synthesized columns alike, so a JOB_Type column hidden by the
            // template is still shown.
            jobTypeColumnInfo.Visible = true;

            return columns;
        }

        public JobRowModel CreateNewJob()
        {
            // Uses the current project's object creator, not the project stored in this model. The
            // returned row is not added to Jobs here.
            JOB job = WCProject.CurrentProject.ObjectCreator.New<JOB>(true);
            // A new job gets the default TVI job key from the data provider. The row model is
            // created as a new row.
            job.JOB_Key = _dataProvider.GetTVIJobDefaultKey();
            return new JobRowModel(job, _dataProvider, isNew: true);
        }

        /// <summary>
        /// Inside one UserDatabase action, clears JOB_IsDefault on every TVI job, then sets it on
        /// the job whose key is jobId, and saves. The project participants are then rebuilt from
        /// that job. Example: jobs A (TVI, default) and B (TVI); SetDefaultTVIJob(B) leaves A false
        /// and B true, and PROJECTPX is replaced by copies of B's JOBPX rows.
        /// </summary>
        public void SetDefaultTVIJob(Guid jobId)
        {
            JOB defJob = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
            {
                // The job matching jobId is marked default whatever its JOB_Type, because that
                // lookup does not filter on TVI.
                context.JOB.Where(t => t.JOB_Type == "TVI").ForEach(x => x.JOB_IsDefault = false);
                defJob = context.JOB.FirstOrDefault(t => t.JOB_PK == jobId);
                if (defJob != null)
                {
                    defJob.JOB_IsDefault = true;
                }
                context.SaveChanges(false);
            });

            SetDefaultProjectParticipants(defJob);
        }

        /// <summary>
        /// Replaces every PROJECTPX row with one row per JOBPX of the default job, each linked to
        /// the first PROJECT's key. The deletions and additions are saved together in one
        /// SaveChanges. A job passed in is used as given; otherwise the TVI job flagged default is
        /// looked up in the same context.
        /// </summary>
        public void SetDefaultProjectParticipants(JOB defaultJob = null)
        {
            WCProject.CurrentProject.UserDatabase.ExecuteAction((WCUSEREntities context) =>
            {
                if (defaultJob == null)
                {
                    defaultJob = context.JOB.FirstOrDefault(t => t.JOB_Type == "TVI" && t.JOB_IsDefault == true);
                }

                // The JOBPX query is deferred and only runs in the foreach below, after the
                // deletions are queued.
                var jobpxs = context.JOBPX.Where(t => t.JPX_Job_FK == defaultJob.JOB_PK);
                context.PROJECTPX.ForEach(t => context.PROJECTPX.DeleteObject(t));

                foreach (JOBPX jobpx in jobpxs)
                {
                    // Copies the participant reference and type; context.PROJECT.FirstOrDefault()
                    // is evaluated again for each participant.
                    PROJECTPX projectpx = WCProject.CurrentProject.ObjectCreator.NewProjectPx(context.PROJECT.FirstOrDefault().PRJ_PK,
                        jobpx.JPX_Participant_REF, jobpx.JPX_Type);
                    context.PROJECTPX.AddObject(projectpx);
                }
                context.SaveChanges(false);
            });

        }

        /// <inheritdoc/>
        public GridModelBindingList<JobRowModel> Jobs
        {
            // The list uses the non-edit grid_job columns.
            get
            {
                if (_jobsBinding == null)
                {
                    // _jobsBinding is assigned before RefreshJobs runs, because RefreshJobs reads
                    // Jobs. Assigning it afterwards would make the getter re-enter this branch
                    // without end.
                    _jobsBinding = new GridModelBindingList<JobRowModel>(GetJobColumnsInfo());
                    RefreshJobs();
                }
                return _jobsBinding;
            }
        }

        public void RefreshJobs()
        {
            // Going through the Jobs property means a first call to RefreshJobs also creates the
            // list.
            Jobs.ReplaceWith(_dataProvider.GetJobsData());
        }

        /// <returns>JobPX list of selected job</returns>
        public JOBPX[] GetJobPXs()
        {
            // The job comes from the stored project's selection or default. Its JOBPX rows are
            // materialized into an array inside the database call.
            JOB theObject = _wcProject.GetSelectedOrDefaultJob();
            return _wcProject.UserDatabase.ExecuteFunc(context =>
                context.JOBPX.Where(o => o.JPX_Job_FK == theObject.JOB_PK).ToArray()
          );
        }

        /// <inheritdoc/>
        public SECTION GetSection() => SectionModel?.CurrentSection;

        /// <inheritdoc/>
        public SECINSP GetSectionInspection() => SectionModel?.CurrentSecInsp;

        /// <inheritdoc/>
        public SECOBS GetSectionObservation() => SectionModel?.CurrentObservation;

        /// <inheritdoc/>
        public SECTION GetLateral() => LateralModel?.CurrentSection;

        /// <inheritdoc/>
        public SECINSP GetLateralInspection() => LateralModel?.CurrentSecInsp;

        /// <inheritdoc/>
        public SECOBS GetLateralObservation() => LateralModel?.CurrentObservation;

        /// <inheritdoc/>
        public NODE GetNode() => NodeModel?.CurrentNode;

        /// <inheritdoc/>
        public NODINSP GetNodeInspection() => NodeModel?.CurrentNodInsp;

        /// <inheritdoc/>
        public NODOBS GetNodeObservation() => NodeModel?.CurrentObservation;

        /// <inheritdoc/>
        public IEnumerable<NODENTRY> GetNodeEntries() => NodeModel?.NodeEntries.Select(rowModel => rowModel.DataObject as NODENTRY);

        /// <returns>Complete list of node IDs</returns>
        public IEnumerable<Guid> GetNodeIds() => _dataProvider?.GetNodeIds();

        /// <returns>Complete list of section or lateral IDs</returns>
        public IEnumerable<Guid> GetSectionIds(bool laterals) => _dataProvider?.GetSectionIds(laterals);
       
        /// <summary>
        /// Detaching must come before Release, because DetachEventHandlers dereferences the child
        /// models that Release sets to null.
        /// </summary>
        public void Dispose()
        {
            DetachEventHandlers();
            Release();
        }

        /// <summary>
        /// Returns the current inspection when its INS_Type equals the requested type. Otherwise it
        /// asks the supplied lookup for the asset's latest inspection matching that type. Example:
        /// the current inspection is CLN and TVI is requested, so the lookup receives the asset id
        /// and insp =&gt; insp.INS_Type == "TVI". With no lookup, default(T) is returned.
        /// </summary>
        private T GetCurrentOrNewestInspectionOfGivenType<T>(T currentInsp,
            Guid assetId, string type, Func<Guid, Func<T, bool>, T> getLatestInspMethod)
            where T : IObjectInspection
        {
            if (currentInsp?.INS_Type == type)
            {
                return currentInsp;
            }
            else if (getLatestInspMethod != null)
            {
                return getLatestInspMethod(assetId, (T insp) => insp.INS_Type == type);
            }
            return default(T);
        }

        /// <summary>
        /// Passes the section model's current inspection and SectionId, with the provider's
        /// GetLatestSecInsp as the lookup; a null model yields null.
        /// </summary>
        private SECINSP GetCurrentOrNewestInspectionOfGivenType(SectionModel model, string type)
        {
            if (model != null)
            {
                return GetCurrentOrNewestInspectionOfGivenType(model.CurrentSecInsp, model.SectionId, 
                    type, _dataProvider.GetLatestSecInsp);
            }
            return null;
        }

        /// <summary>
        /// Node counterpart, using NodeId and GetLatestNodInsp.
        /// </summary>
        private NODINSP GetCurrentOrNewestInspectionOfGivenType(NodeModel model, string type)
        {
            if (model != null)
            {
                return GetCurrentOrNewestInspectionOfGivenType(model.CurrentNodInsp, model.NodeId,
                    type, _dataProvider.GetLatestNodInsp);
            }
            return null;
        }

        /// <returns>Cleaning section inspection if already exists in current section, the newest section cleaning inspection otherwise</returns>
        public SECINSP GetSectionCleaningInspection() => GetCurrentOrNewestInspectionOfGivenType(SectionModel, "CLN");

        /// <returns>TV section inspection if already exists in current section, the newest section TV inspection otherwise</returns>
        public SECINSP GetSectionTVInspection() => GetCurrentOrNewestInspectionOfGivenType(SectionModel, "TVI");

        /// <inheritdoc/>
        public SECINSP GetSectionInspectionByType(string type) => GetCurrentOrNewestInspectionOfGivenType(SectionModel, type);

        /// <returns>Cleaning lateral inspection if already exists in current section, the newest lateral cleaning inspection otherwise</returns>
        public SECINSP GetLateralCleaningInspection() => GetCurrentOrNewestInspectionOfGivenType(LateralModel, "CLN");

        /// <returns>TV lateral inspection if already exists in current section, the newest lateral TV inspection otherwise</returns>
        public SECINSP GetLateralTVInspection() => GetCurrentOrNewestInspectionOfGivenType(LateralModel, "TVI");

        /// <inheritdoc/>
        public SECINSP GetLateralInspectionByType(string type) => GetCurrentOrNewestInspectionOfGivenType(LateralModel, type);

        /// <returns>TV node inspection if already exists in current node, the newest node TV inspection otherwise</returns>
        public NODINSP GetNodeTVInspection() => GetCurrentOrNewestInspectionOfGivenType(NodeModel, "TVI");

        /// <returns>Cleaning node inspection if already exists in current section, the newest node cleaning inspection otherwise</returns>
        public NODINSP GetNodeCleaningInspection() => GetCurrentOrNewestInspectionOfGivenType(NodeModel, "CLN");

        /// <inheritdoc/>
        public NODINSP GetNodeInspectionByType(string type) => GetCurrentOrNewestInspectionOfGivenType(NodeModel, type);

        #endregion

        #region Communication via Messaging class

        /// <summary>
        /// BUS_CURRENT_CHANGED and BUS_INSPECTION_CHANGED share one handler, which decides from the
        /// argument's runtime type what to select.
        /// </summary>
        private void InitMessageHandlers()
        {
            Messaging.NewMessage += Messaging_HandleMessage;
            _messageHandlers = new Dictionary<Messages, Action<object, object[]>>
            {
                [Messages.VIDEO_RECORDING_STARTED] = HandleVideoRecordingStarted,
                [Messages.VIDEO_RECORDING_STOPPED] = HandleVideoRecordingStopped,
                [Messages.BUS_NEW] = HandleBusinessObjectNew,
                [Messages.BUS_CHANGED] = HandleBusinessObjectChanged,
                [Messages.BUS_DELETED] = HandleBusinessObjectDeleted,
                [Messages.BUS_CURRENT_CHANGED] = HandleBusinessObjectCurrentChanged,
                [Messages.BUS_INSPECTION_CHANGED] = HandleBusinessObjectCurrentChanged,
                [Messages.VIEW_FILTER_CHANGED] = HandleVxFilterChanged,
                [Messages.WORKORDER_MODUL_ON] = HandleWorkOrderModulOn,
                [Messages.WORKORDER_MODUL_OFF] = HandleWorkOrderModulOff
            };
        }

        /// <summary>
        /// Triggered by the BUS_CURRENT_CHANGED and BUS_INSPECTION_CHANGED messages. Selects the current business object.
        /// </summary>
        private void HandleBusinessObjectCurrentChanged(object sender, object[] args)
        {
            // Messages with no arguments select nothing.
            if (args.Length < 1)
            {
                return;
            }

            // A SECTION whose OBJ_Type is LAT selects in the lateral model; any other value,
            // including null, selects in the section model.
            if (args[0] is SECTION section)
            {
                if (section.OBJ_Type != "LAT")
                {
                    SectionModel.SectionId = section.OBJ_PK;
                }
                else
                {
                    LateralModel.SectionId = section.OBJ_PK;
                };
            }
            else if (args[0] is SECINSP sectionInsp)
            {

                // The owner is read through the inspection's SECTION navigation property, so the
                // same LAT test routes the inspection id.
                if (sectionInsp.SECTION.OBJ_Type != "LAT")
                {
                    SectionModel.InspectionId = sectionInsp.INS_PK;
                }
                else
                {
                    LateralModel.InspectionId = sectionInsp.INS_PK;

                }
            }
            else if (args.Length > 2 && args[0] == null && (Type)args[1] == typeof(SECINSP))
            {
                // Reached with a null first argument, SECINSP as the type and a third argument.
                // True clears the lateral model's inspection and false the section model's, by
                // setting it to Guid.Empty.
                if ((bool)args[2])
                {
                    LateralModel.InspectionId = Guid.Empty;
                }
                else
                {
                    SectionModel.InspectionId = Guid.Empty;
                }
            }
            else if (args[0] is NODE node)
            {
                // Nodes have a single model, so no type test is needed.
                NodeModel.NodeId = node.OBJ_PK;
            }
            else if (args[0] is NODINSP node_insp)
            {
                NodeModel.InspectionId = node_insp.INS_PK;
            }
            else if (args.Length > 2 && args[0] == null && (Type)args[1] == typeof(NODINSP))
            {
                // Clearing a node inspection ignores any third argument.
                NodeModel.InspectionId = Guid.Empty;
            }
            else if (args[0] is JOBPOS jobPos)
            {
                // select type of rehabilitation(section/lateral/node) Rehab item based on current form 
                if (FormBase.ActiveForm is SectionForm)
                {
                    // The target model is picked from the active form; if that is not a
                    // SectionForm, LSForm or NodeForm, the job position is ignored.
                    SectionModel.Rehab.CurrentJobPos = jobPos;
                    SectionModel.Rehab.JobPosId = jobPos.POS_PK;
                }
                else if (FormBase.ActiveForm is LSForm)
                {
                    LateralModel.Rehab.CurrentJobPos = jobPos;
                    LateralModel.Rehab.JobPosId = jobPos.POS_PK;
                }
                else if (FormBase.ActiveForm is NodeForm)
                {
                    NodeModel.Rehab.CurrentJobPos = jobPos;
                    NodeModel.Rehab.JobPosId = jobPos.POS_PK;
                };
            }
        }

        /// <summary>
        /// Triggered by the BUS_NEW message.
        /// </summary>
        private void HandleBusinessObjectNew(object sender, object[] args)
        {
            // Only a JOB is handled here, and only once the list exists; a list built later loads
            // the job from the provider anyway.
            if (args.Length == 0)
            {
                return;
            }

            if ((args[0] is JOB job) && (_jobsBinding != null))
            {
                // The row is built without the isNew flag that CreateNewJob uses.
                _jobsBinding.Insert(new JobRowModel(job, _dataProvider));
            }
        }

        /// <summary>
        /// Triggered by the BUS_CHANGED message.
        /// </summary>
        private void HandleBusinessObjectChanged(object sender, object[] args)
        {
            if (args.Length == 0)
            {
                return;
            }

            // The job check and the node checks below are separate ifs, but a single argument can
            // only satisfy one of them.
            if ((args[0] is JOB job) && (_jobsBinding != null))
            {
                _jobsBinding.Update(job);
            }

            // Refresh with StoreWins overwrites in-memory values with the database values. It only
            // works on entities tracked by the context, so untracked ones are skipped.
            if (args[0] is NODINSP nodeInsp && WCProject.CurrentProject.UserDatabase.Entity.ObjectStateManager.TryGetObjectStateEntry(nodeInsp, out _))
            {
                WCProject.CurrentProject.UserDatabase.Entity.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, nodeInsp);
            }
            else if (args[0] is NODE node && WCProject.CurrentProject.UserDatabase.Entity.ObjectStateManager.TryGetObjectStateEntry(node, out _))
            {
                WCProject.CurrentProject.UserDatabase.Entity.Refresh(System.Data.Entity.Core.Objects.RefreshMode.StoreWins, node);
            }
        }

        /// <summary>
        /// Triggered by the BUS_DELETED message.
        /// </summary>
        private void HandleBusinessObjectDeleted(object sender, object[] args)
        {
            if (args.Length == 0)
            {
                return;
            }

            // Jobs are removed by primary key. Sections are removed from the lateral or section
            // list according to the same LAT test; other types are ignored.
            if ((args[0] is JOB job) && (_jobsBinding != null))
            {
                _jobsBinding.Remove(job.JOB_PK);
            }
            else if (args[0] is SECTION sec)
            {
                if (sec.OBJ_Type != "LAT")
                {
                    SectionModel.Sections.Remove(sec.OBJ_PK);
                }
                else
                {
                    LateralModel.Sections.Remove(sec.OBJ_PK);
                }
            }

        }

        /// <summary>
        /// Triggered by the VIDEO_RECORDING_STARTED message.
        /// </summary>
        private void HandleVideoRecordingStarted(object sender, object[] args)
        {
        }

        /// <summary>
        /// Triggered by the VIDEO_RECORDING_STOPPED message.
        /// </summary>
        private void HandleVideoRecordingStopped(object sender, object[] args)
        {
        }

        /// <summary>
        /// Registered in the table, but it does nothing with the message.
        /// </summary>
        private void HandleVxFilterChanged(object sender, object[] args)
        {
        }

        private void HandleWorkOrderModulOn(object sender, object[] args)
        {
            // do nothing
        }

        private void HandleWorkOrderModulOff(object sender, object[] args)
        {
            // do nothing
        }

        /// <summary>
        /// Handle any incoming messages.
        /// </summary>
        private void Messaging_HandleMessage(object sender, Messages message, object[] args)
        {
            // Skip messages from non-active projects
            if (WCProject.CurrentProject != _wcProject)
            {
                // A model of a project that is not current ignores all messages, so several open
                // project models do not react to the same broadcast.
                return;
            }
            // Messages without a table entry fall through silently.
            if (_messageHandlers.TryGetValue(message, out Action<object, object[]> handler))
            {
                handler(sender, args);
            }
        }

        private void ReleaseMessageHandlers()
        {
            // Only the static messaging subscription is removed here; the child and FormBase
            // events are handled by DetachEventHandlers.
            Messaging.NewMessage -= Messaging_HandleMessage;
        }

        #endregion

    }
}
