/*
 * Declares the model contracts the project view works against for a main sewer object and its
 * detail grids. IBaseObjectModel carries the shared state (current object, inspection, template,
 * grid fonts and layout flag) and declares events for changes to it. History, scoring, job,
 * node-entry, node-part, node and observation models extend it with their own row lists, column
 * info and factory methods. The job-position-cost and rehab contracts stand apart and restate the
 * font and template members instead of inheriting them, and IRehabProvider exposes one rehab
 * model.
 */
using Infragistics.Win;
using System;
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.ValvaRia.API.Infrastructure.Models;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Seven interfaces below inherit this one, INodeObjectModel both directly and through its
    /// entry and part bases, so a member added here must be implemented by every class behind any
    /// of them.
    /// </summary>
    interface IBaseObjectModel
    {

        /// <summary>
        /// Occurs when font of the editing area was changed
        /// </summary>
        event EventHandler<FontData> GridEditFontChanged;
        /// <summary>
        /// Occurs when font of the list area was changed
        /// </summary>
        event EventHandler<FontData> GridListFontChanged;


        /// <summary>
        /// Occurs when settings has been saved
        /// </summary>
        event EventHandler SettingsSaved;

        /// <summary>
        /// Occurs when the mainobject changes
        /// </summary>
        event EventHandler<Guid> BaseObjectChanged;
        /// <summary>
        /// Occurs when the inspection changes
        /// </summary>
        event EventHandler<Guid> InspectionChanged;


        /// <summary>
        /// The types of Base Object
        /// </summary>
        Core.SewerItemType BaseObjectType { get; }
        /// <summary>
        /// Gets columns of object
        /// </summary>
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> BaseObjectColumns { get; }
        /// <summary>
        /// The id of Base Object
        /// </summary>
        Guid BaseObjectId { get; }
        /// <summary>
        /// The Base Object
        /// </summary>
        IMainSewerObject BaseObject { get; }
        /// <summary>
        /// The inspection of the object
        /// </summary>
        IObjectInspection CurrentInspection { get; }


        /// <summary>
        /// A flag that indicates whether the BaseObject is changing (During ObjectDataForm Navigation)
        /// </summary>
        bool IsBaseObjectChanging { get;}
        /// <summary>
        /// The selected template
        /// </summary>
        WCTemplate Template { get; }

        /// <summary>
        /// The font of the editing area
        /// </summary>
        FontData GridEditFont { get; set; }
        /// <summary>
        /// The font of the list area
        /// </summary>
        FontData GridListFont { get; set; }
        /// <summary>
        /// Defines if grid InFlowLayout is in layout progress (take create or refresh grid time)
        /// </summary>
        bool LayoutInProgress { get; set; }


    }

    /// <summary>
    /// Adds two query methods to the base model and no state or events of its own.
    /// </summary>
    interface IHistoryObjectModel:IBaseObjectModel
    {
        /// <summary>
        /// returns all history for selected inspection
        /// </summary>
        System.Collections.Generic.IList<UI.ProjectView.History.HistoryRowModel> GetHistoryData();

        /// <summary>
        /// returns data information about History
        /// </summary>
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetHistoryColumnsInfo();
    }

    /// <summary>
    /// Has the same shape as the history contract, a row list plus column info, with no events or
    /// state of its own.
    /// </summary>
    interface IScoringObjectModel : IBaseObjectModel
    {
        IList<UI.ProjectView.ViewModel.ScoringRowModel> GetScoringData();
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetScoringColumnsInfo();
    }

    /// <summary>
    /// The only public interface in this file; the others take C#'s default internal access and
    /// cannot be used outside this assembly.
    /// </summary>
    public interface IMainObjectRowModel
    {
        int GetInspectionsCount();
        int GetDocumentsCount();
    }

    /// <summary>
    /// Jobs is get-only, so callers can change rows in the binding list but never replace the list
    /// itself.
    /// </summary>
    interface IJobObjectModel : IBaseObjectModel
    {
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.Job.JobRowModel> Jobs { get; }
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetJobColumnsInfo(bool edit);
        UI.ProjectView.Job.JobRowModel CreateNewJob();
        void RefreshJobs();
        void SetDefaultTVIJob(Guid jobId);
    }

    /// <summary>
    /// Does not inherit IBaseObjectModel, but restates its two font events, two font properties and
    /// Template with identical signatures, so a single public member in a class satisfies both
    /// contracts at once.
    /// </summary>
    interface IJobPosCostObjectModel
    {
        event EventHandler<Guid> JobPositionCostChanged;
        event EventHandler<FontData> GridEditFontChanged;
        event EventHandler<FontData> GridListFontChanged;

        FontData GridEditFont { get; set; }
        FontData GridListFont { get; set; }
        WCTemplate Template { get; }
        /// <summary>
        /// JobPosCostId is settable here, unlike the get-only BaseObjectId of the base model.
        /// </summary>
        Guid JobPosCostId { get; set; }
        Core.UI.Infrastructure.GridModelBindingList<JobPosCostRowModel> JobPosCosts { get; }

        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetJobPosCostColumnsInfo(bool edit);
        JobPosCostRowModel CreateNewJobPosCost();
        void GetJobPosCosts();
    }

    interface INodeEntryObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> NodeEntryChanged;

        /// <summary>
        /// reorder defaults to false; defaults on interface methods are bound at the call site, so
        /// a call through this interface passes false whatever default the implementing class
        /// declares.
        /// </summary>
        void GetNodeEntries(bool reorder = false);
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetNodeEntryColumnsInfo(bool edit);
        UI.ProjectView.NodeEntry.NodeEntryRowModel CreateNewNodeEntry();
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.NodeEntry.NodeEntryRowModel> NodeEntries { get; }
        Guid NodeEntryId { get; set; }
        NODENTRY CurrentNodeEntry { get; }
        bool CanAddEntries { get; }
    }

    /// <summary>
    /// CurrentNode is get-only in this contract; INodeObjectModel hides it with a settable property
    /// of the same type.
    /// </summary>
    interface INodePartObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> NodePartChanged;

        void GetNodeParts(bool reorder = false);
        NODE CurrentNode { get; }
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetNodePartColumnsInfo(bool edit, string viewType = "");
        /// <summary>
        /// A call with no arguments passes type null and sortOrder 0, taken from this declaration
        /// when the call goes through the interface.
        /// </summary>
        UI.ProjectView.NodePart.NodePartRowModel CreateNewNodePart(string type = null, int sortOrder = 0);
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.NodePart.NodePartRowModel> NodeParts { get; }
        void ResetSortOrder();
        Guid NodePartId { get; set; }
        NODPART CurrentNodePart { get; }
        bool CanAddParts { get; }
    }

    /// <summary>
    /// Listing IBaseObjectModel beside the entry and part contracts is allowed; both of those
    /// already inherit it, so its members still appear only once.
    /// </summary>
    interface INodeObjectModel : INodeEntryObjectModel, IBaseObjectModel, INodePartObjectModel
    {
        event EventHandler<int> PageCountChanged;
        event EventHandler NodeDataChanged;

        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetNodeColumnsInfo(bool edit);
        IEnumerable<Core.UI.Infrastructure.GridColumnInfo> GetNodInspColumnsInfo(bool edit);
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.Node.NodeRowModel> Nodes { get; }
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.Node.NodInspRowModel> Inspections { get; }
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.Observations.ObservationRowModel> Observations { get; }

        /// <summary>
        /// Unlike the other loaders here, which return void, this one returns a Task; a bare call
        /// passes page 1 and updatePageCount false.
        /// </summary>
        System.Threading.Tasks.Task GetNodesAsync(int page = 1, bool updatePageCount = false);
        void GetInspections();
        int GetNodePageNumber(Guid nodeId);
        UI.ProjectView.Node.NodeRowModel GetNodeRowModel(Guid nodeId);
        UI.ProjectView.Node.NodeRowModel CreateNodeRowModel(bool performValueTransfer, bool isNew);
        void UpdatePageCount();

        Guid NodeId { get; set; }
        Guid InspectionId { get; set; }
        /// <summary>
        /// Hides the get-only CurrentNode of INodePartObjectModel and adds a setter; which one a
        /// call binds to depends on the static type of the reference, and a class may back both
        /// with one property.
        /// </summary>
        new NODE CurrentNode { get; set; }
        NODINSP CurrentNodInsp { get; set; }
        int PageCount { get; }
        int PageSize { get; }
        bool AreNodeEntriesPositionsFromBottom { get; }

        /// <summary>
        /// Reports three permissions through out parameters, which the language forces every
        /// implementation to assign before it returns.
        /// </summary>
        void EvaluateTemplateConditions(out bool addPartsAllowed, out bool addEntriesAllowed, out bool addObservationsAllowed);
    }

    interface IObservationObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> ObservationChanged;

        /// <summary>
        /// InspectionId is get-only here but settable in INodeObjectModel, so a class implementing
        /// both can expose one public property with a setter.
        /// </summary>
        Guid InspectionId { get; }
        Guid ObservationId { get; set; }
        /// <summary>
        /// Redeclares the base CurrentInspection with the same type using new, so calls through
        /// this interface bind here; an implementer may use one public property for both or
        /// explicit implementation to keep them apart.
        /// </summary>
        new IObjectInspection CurrentInspection { get; }
        /// <summary>
        /// Typed as the Entity Framework base class EntityObject, so the property can hold
        /// different concrete entity classes, and callers must cast to reach their members.
        /// </summary>
        System.Data.Entity.Core.Objects.DataClasses.EntityObject CurrentObservation { get; }
        bool IsPipe { get; }
        bool IsLateral { get; }
        bool IsIST { get; }
        Core.UI.Infrastructure.GridModelBindingList<UI.ProjectView.Observations.ObservationRowModel> Observations { get; }

        void GetObservations();
        void InsertObservation(System.Data.Entity.Core.Objects.DataClasses.EntityObject obs);
    }

    /// <summary>
    /// Builds on the job-position-cost contract rather than IBaseObjectModel and adds a job
    /// position change event; JobPosId and CurrentJobPos are both settable.
    /// </summary>
    interface IRehabObjectModel : IJobPosCostObjectModel
    {
        event EventHandler<Guid> JobPositionChanged;

        Guid JobPosId { get; set; }
        JOBPOS CurrentJobPos { get; set; }
    }

    /// <summary>
    /// Exposes one rehab model through a get-only property.
    /// </summary>
    interface IRehabProvider
    {
        IRehabObjectModel Rehab { get; }
    }

}
