/*
 * Keeps the selection state and bound grid lists for one kind of pipe object, either mainline
 * sections or laterals as chosen in the constructor, and keeps them in step with application-wide
 * messages. Selection cascades downward: setting SectionId reloads the section's inspections and
 * picks the first, and setting InspectionId reloads its observations. Each setter refreshes its
 * Current entity before raising its change event. Sections are loaded one page at a time on a
 * background task and applied on the UI thread. Inspections, observations and column layouts are
 * read synchronously from the data provider and the active template, while OnNewMessage patches
 * the lists in place and can hold back its SectionDataChanged notification across a bulk start/end
 * pair.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Main;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.EditModels;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Data.ViewModels;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using TORLATIX.ValvaRia.Template;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// Serves as the model for the section, observation, history, scoring and rehab views at once;
    /// the rehab part is delegated to its own RehabModel instance.
    /// </summary>
    internal class SectionModel : ISectionObjectModel, IObservationObjectModel, IHistoryObjectModel, IScoringObjectModel, IRehabProvider
    {
        #region Interface ISectionObjectModel

        public event EventHandler<Guid> BaseObjectChanged;
        public event EventHandler<Guid> InspectionChanged;
        public event EventHandler<Guid> ObservationChanged;
        public event EventHandler<Infragistics.Win.FontData> GridEditFontChanged;
        public event EventHandler<Infragistics.Win.FontData> GridListFontChanged;
        public event EventHandler<Color> GridHeadersColorChanged;
        public event EventHandler<Color> ObservationGridHeadersColorChanged;
        public event EventHandler<int> PageCountChanged;
        public event EventHandler SectionDataChanged;
        public event EventHandler SettingsSaved;

        public SewerItemType BaseObjectType { get; private set; }
        public Guid BaseObjectId => _sectionId;
        public IMainSewerObject BaseObject => CurrentSection;
        public IObjectInspection CurrentInspection => CurrentSecInsp;

        public WCTemplate Template
        {
            get
            {
                // The template, and with it every column layout read below, follows IsLateral; it
                // is read from the current project on each access, so a template switch is seen at
                // the next layout query.
                return IsLateral ? WCProject.CurrentProject.CurrentTemplateLateral : WCProject.CurrentProject.CurrentTemplateSection;
            }
        }

        public static Guid CurrentSectionId { get; internal set; }

        public bool IsLateral { get; private set; }
        public bool IsPipe { get { return true; } }
        public bool IsIST { get; set; }
        public bool LayoutInProgress { get; set; }

        public IRehabObjectModel Rehab => _rehab;
        public int PageCount { get; private set; }
        public int PageSize { get; private set; }
        public bool IsBaseObjectChanging { get; private set; }
        /// <summary>
        /// Reading this builds the section list on first use, with its columns taken from the
        /// "grid_s" view.
        /// </summary>
        public IEnumerable<GridColumnInfo> BaseObjectColumns => Sections?.Columns ?? new List<GridColumnInfo>();

        #endregion

        /// <summary>
        /// Subscribes to the shared message stream at once, so Dispose must be called to stop this
        /// model from reacting to messages. The page size given here is kept until a settings-saved
        /// message brings a different value.
        /// </summary>
        public SectionModel(ViewModelDataProvider dataProvider, int pageSize, bool isLateral)
        {
            _dataProvider = dataProvider;
            IsLateral = isLateral;
            BaseObjectType = IsLateral ? SewerItemType.Lateral : SewerItemType.Section;
            PageSize = pageSize;
            _rehab = new RehabModel(dataProvider);
            Messaging.NewMessage += OnNewMessage;
        }

        public Guid ObservationId
        {
            get { return _observationId; }
            set
            {
                // Only a real change refreshes CurrentObservation and raises ObservationChanged;
                // assigning the same id does neither.
                if (_observationId != value)
                {
                    _observationId = value;
                    RefreshCurrentObservation();
                    ObservationChanged?.Invoke(this, value);
                }
            }
        }

        public SECOBS CurrentObservation { get; private set; }
        /// <summary>
        /// The explicit interface members expose the same observation and inspection objects
        /// through the interface's more general types.
        /// </summary>
        EntityObject IObservationObjectModel.CurrentObservation => CurrentObservation;
        IObjectInspection IObservationObjectModel.CurrentInspection => CurrentSecInsp;

        public Guid InspectionId
        {
            get { return _inspectionId; }
            set
            {
                // A change first resolves CurrentSecInsp from the loaded list and then reloads the
                // observation grid, so both are current for the new id by the time
                // InspectionChanged fires.
                if (_inspectionId != value)
                {
                    _inspectionId = value;
                    RefreshCurrentInspection();
                    GetObservations();
                    InspectionChanged?.Invoke(this, _inspectionId);
                }
            }
        }

        public SECINSP CurrentSecInsp { get; private set; }

        public Guid SectionId
        {
            get { return _sectionId; }
            set
            {
                if (_sectionId != value)
                {
                    try
                    {
                        // IsBaseObjectChanging stays true through the whole cascade of current
                        // section, cleared observations, reloaded inspections and their
                        // observations; the finally block resets it even when loading throws.
                        IsBaseObjectChanging = true;
                        _sectionId = value;
                        RefreshCurrentSection();
                        // Observations are cleared here because the reload below happens only
                        // through the InspectionId setter, which does nothing when the new
                        // section's first inspection id equals the current one, for example
                        // Guid.Empty when neither section has inspections.
                        Observations.Clear();
                        GetInspections();
                    }
                    finally
                    {
                        IsBaseObjectChanging = false;
                    }
                    // Raised after the finally block, so handlers already see IsBaseObjectChanging
                    // as false.
                    BaseObjectChanged?.Invoke(this, _sectionId);
                }
            }
        }
        public SECTION CurrentSection { get; private set; }

        public Infragistics.Win.FontData GridEditFont
        {
            get { return _gridEditFont; }
            set
            {
                // The new font is passed on to the rehab model before the event is raised, so the
                // rehab grids follow the same setting.
                if (_gridEditFont != value)
                {
                    _gridEditFont = value;
                    Rehab.GridEditFont = value;
                    GridEditFontChanged?.Invoke(this, _gridEditFont);
                }
            }
        }

        public Infragistics.Win.FontData GridListFont
        {
            get { return _gridListFont; }
            set
            {
                // Forwarded to the rehab model in the same way as GridEditFont, for the list
                // grids.
                if (_gridListFont != value)
                {
                    _gridListFont = value;
                    Rehab.GridListFont = value;
                    GridListFontChanged?.Invoke(this, _gridListFont);
                }
            }
        }

        /// <summary>
        /// Created lazily on first read with the "grid_so" column layout, so the first access needs
        /// a current project and template; the field is never reset here, so later template changes
        /// don't rebuild these columns.
        /// </summary>
        public GridModelBindingList<ObservationRowModel> Observations
        {
            get
            {
                if (_observationsBinding == null)
                    _observationsBinding = new GridModelBindingList<ObservationRowModel>(GetObservationColumnsInfo());

                return _observationsBinding;
            }
        }

        /// <summary>
        /// Built lazily like Observations, using the non-edit "grid_s" layout of the section or
        /// lateral template.
        /// </summary>
        public GridModelBindingList<SectionRowModel> Sections
        {
            get
            {
                if (_sectionsBinding == null)
                    _sectionsBinding = new GridModelBindingList<SectionRowModel>(GetSectionColumnsInfo(false));

                return _sectionsBinding;
            }
        }

        /// <summary>
        /// Built lazily from the "grid_s_inspection" layout.
        /// </summary>
        public GridModelBindingList<SecInspRowModel> Inspections
        {
            get
            {
                if (_inspectionsBinding == null)
                    _inspectionsBinding = new GridModelBindingList<SecInspRowModel>(GetSecInspColumnsInfo(false));

                return _inspectionsBinding;
            }
        }

        /// <summary>
        /// Inserts without selecting: unlike a SectionAdded message, SectionId is left as it is,
        /// and the row is built without looking up its nodes.
        /// </summary>
        public void InsertSection(SECTION section)
        {
            Sections.Insert(new SectionRowModel(section, _dataProvider, false));
        }

        /// <summary>
        /// Adds a row for the given observation without changing ObservationId.
        /// </summary>
        public void InsertObservation(EntityObject obs)
        {
            Observations.Insert(new ObservationRowModel(obs, _dataProvider));
        }

        #region Private methods

        /// <summary>
        /// Dispatches on the type of the first argument: an observation of the current inspection,
        /// a section, an inspection of the current section, a job position cost, and finally a
        /// node. A handled change sets reCalculateValues, which raises SectionDataChanged at the
        /// end unless a bulk is open; inside a bulk the change is only remembered in
        /// _dataChangedInBatchMessage.
        /// </summary>
        private void OnNewMessage(object sender, Messages message, params object[] args)
        {
            if (message == Messages.MSG_VX_SECTION_CHANGED_BULK_START) //20260421 - optimization: handle changes in bulk when data changed multiple times
            {
                // A bulk start clears any earlier pending flag, so only changes made inside this
                // bulk are reported when it ends.
                _receivingBatchMessage = true;
                _dataChangedInBatchMessage = false;
                return;
            }

            if (message == Messages.MSG_VX_SECTION_CHANGED_BULK_END) //20260421 - optimization: handle changes in bulk when data changed multiple times
            {
                _receivingBatchMessage = false;
                // do not return here: we usually need to update at the it's end
            }

            if (message == Messages.MSG_VX_SETTINGS_SAVED)
            {
                // The page size setting is read with 500 passed as the fallback value.
                int newPageSize = TORLATIXCommon.Application.Configuration.GetFirstSettingInt("GeneralSettings_GridPageSize", 500);
                // Compared before PageSize is updated below, and only once pages have been
                // counted. With PageSize 500, PageCount 3 and a new setting of 200 this is true,
                // so pages are recounted and page 1 is reloaded; with PageCount 0 the new size is
                // only stored.
                bool pageSizeChanged = (PageCount != 0 && newPageSize != PageSize);

                if (newPageSize != PageSize)
                {
                    PageSize = newPageSize;
                    _dataProvider.SetPageSize(newPageSize);
                }

                if (pageSizeChanged)
                {
                    UpdatePageCount();
                    GetSectionsAsync();
                }
                // SettingsSaved is raised whether or not the page size changed.
                SettingsSaved?.Invoke(this, new EventArgs());
                return;
            }

            // All messages below need the changed entity as the first argument; a message without
            // arguments only reports changes pending from a finished bulk.
            if (args.Count() == 0)
            {
                // Example: a bulk of three observation changes sets the pending flag without
                // raising any event; the bulk end clears _receivingBatchMessage, and when it
                // carries no arguments this branch raises SectionDataChanged once and clears the
                // flag.
                if (_receivingBatchMessage == false && _dataChangedInBatchMessage)
                {
                    _dataChangedInBatchMessage = false;
                    SectionDataChanged?.Invoke(this, new EventArgs());
                }
                return;
            }

            var reCalculateValues = false;

            var obs = args[0] as SECOBS;
            // An observation of another inspection falls through to the checks below, where all
            // the remaining casts fail, so nothing is handled for it.
            if (obs != null && obs.OBS_Inspection_FK == InspectionId)
            {
                HandleObservationMessage(message, obs);
                reCalculateValues = true;
                if (_receivingBatchMessage)
                {
                    _dataChangedInBatchMessage = true;  // csak akkor jelezzen adatváltozást, ha szükséges
                }
            }

            else
            {
                var section = args[0] as SECTION;
                if (section != null)
                {
                    // Only sections of this model's own kind, lateral or mainline, go through the
                    // full handler.
                    if (IsLateral == section.V_OBJ_IsLateral)
                    {
                        HandleSectionMessage(message, section);
                        reCalculateValues = true;
                        if (_receivingBatchMessage)
                        {
                            _dataChangedInBatchMessage = true; // csak akkor jelezzen adatváltozást, ha szükséges
                        }
                    }
                    else if (message == Messages.SectionDeleted)
                    {
                        Sections.RemoveAll(section.OBJ_PK);
                        if (Sections.Count == 0)
                        {
                            if (PageCount == 1)
                            {
                                SectionId = Guid.Empty;
                            }
                            else
                            {
                                UpdatePageCount();
                                GetSectionsAsync();
                            }
                        }
                        else
                        {
                            SectionId = Sections[0].Id;
                        }   
                    }
                }
                else
                {
                    var insp = args[0] as SECINSP;
                    // Inspection messages count only for the currently selected section.
                    if (insp != null && insp.INS_Section_FK == SectionId)
                    {
                        HandleInspectionMessage(message, insp);
                        reCalculateValues = true;
                        if (_receivingBatchMessage)
                        {
                            _dataChangedInBatchMessage = true;  // csak akkor jelezzen adatváltozást, ha szükséges
                        }
                    }
                    else
                    {
                        var cost = args[0] as JOBPOSCOST;
                        if (cost != null)
                        {
                            var currentSectionId = SectionId;
                            // The cost is forwarded only when the rehab model's current job
                            // position belongs to the selected section and the cost belongs to
                            // that job position; with no current job position the comparison is
                            // false.
                            if (currentSectionId == Rehab.CurrentJobPos?.POS_Object_REF && Rehab.JobPosId == cost.COST_JobPos_FK)
                            {
                                _rehab.HandleJobPosCostMessage(message, cost);
                            }
                        }
                    }
                }
            }
            // Outside a bulk, a handled change or a pending bulk change raises one
            // SectionDataChanged and returns, which also skips the node step below.
            if (_receivingBatchMessage == false)
            {
                if (reCalculateValues || _dataChangedInBatchMessage)
                {
                    _dataChangedInBatchMessage = false;
                    SectionDataChanged?.Invoke(this, new EventArgs());
                    return;
                }
            }

            // A NODE argument fails every cast above and never sets reCalculateValues, so a node
            // change reaches this point unless a pending bulk flag was flushed just above.
            var node = args[0] as NODE;
            if (node != null && message == Messages.NodeChanged)
            {
                HandleNodeChange(node);
            }
        }

        /// <summary>
        /// Asks the data provider for the page count of this model's kind and raises
        /// PageCountChanged every time, even when the count is unchanged.
        /// </summary>
        public void UpdatePageCount()
        {
            PageCount = _dataProvider.GetSectionsPageCount(IsLateral);
            PageCountChanged?.Invoke(this, PageCount);
        }

        private void HandleSectionMessage(Messages message, SECTION section)
        {
            switch (message)
            {
                case Messages.SectionAdded:
                    // The new row is built with its nodes read from the user database and is then
                    // selected, which loads its inspections through the SectionId setter.
                    Sections.Insert(GetSectionRowModel(section));
                    SectionId = section.OBJ_PK;
                    break;
                case Messages.SectionChanged:
                    // The bound row is refreshed from the changed entity; CurrentSection is
                    // re-resolved only when the change concerns the selected section.
                    Sections.Update(section);
                    if (section.OBJ_PK == SectionId) 
                    {
                        RefreshCurrentSection();
                    }
                    break;
                case Messages.Lateral_DisconnectedFromMainline:
                    if (IsLateral == true)
                    {
                        // Only a lateral model looks for an observation row whose lateral
                        // reference is the disconnected section. The first match has its lateral,
                        // node and entry references cleared, and the grid is notified for each of
                        // the three properties.
                        var observation = Observations.FirstOrDefault(rowModel => ((SECOBS)rowModel.DataObject).OBS_LateralSection_REF == section.OBJ_PK);
                        if (observation != null)
                        {
                            ((SECOBS)observation.DataObject).OBS_LateralSection_REF = default(Guid?);
                            ((SECOBS)observation.DataObject).OBS_ConnectedNode_REF = default(Guid?);
                            ((SECOBS)observation.DataObject).OBS_Entry_REF = default(Guid?);
                            observation.NotifyPropertyChanged("OBS_LateralSection_REF");
                            observation.NotifyPropertyChanged("OBS_ConnectedNode_REF");
                            observation.NotifyPropertyChanged("OBS_Entry_REF");
                        }


                    }
                    break;
                case Messages.SectionDeleted:
                    // A deletion message of this model's kind removes the row from the list and
                    // refreshes the page count.
                    Sections.RemoveAll(section.OBJ_PK);
                    // SectionId is left unchanged here, unlike the deletion path for the other
                    // kind in OnNewMessage.
                    UpdatePageCount();
                    break;
            }
        }

        private void HandleObservationMessage(Messages message, SECOBS obs)
        {
            switch (message)
            {
                case Messages.ObservationChanged:
                    // The row is refreshed in place, and CurrentObservation is re-resolved only
                    // when it is the selected observation.
                    Observations.Update(obs);
                    if (obs.OBS_PK == ObservationId)
                    {
                        RefreshCurrentObservation();
                    }
                    break;
                case Messages.ObservationDeleted:
                    // ObservationId and CurrentObservation are left as they are after the row is
                    // removed.
                    Observations.Remove(obs.GetId());
                    break;
                case Messages.ObservationAdded:
                    // An added observation may already be in the list, for example after
                    // InsertObservation, so it is updated rather than inserted twice; either way
                    // it then becomes the selected observation.
                    var observations = Observations.Any(obsInModel => obsInModel.Id == obs.OBS_PK);
                    if (observations)
                    {
                        Observations.Update(obs);
                    }
                    else
                    {
                        Observations.Insert(new ObservationRowModel(obs, _dataProvider));                        
                    }
                    ObservationId = obs.OBS_PK;
                    break;
            }
        }

        private void HandleInspectionMessage(Messages message, SECINSP inspection)
        {
            switch (message)
            {
                case Messages.InspectionAdded:
                    // Follows the same add-or-update pattern as observations; selecting the
                    // inspection afterwards reloads its observations.
                    var inspections = Inspections.Any(inspInModel => inspInModel.Id == inspection.INS_PK);
                    if (inspections)
                    {
                        Inspections.Update(inspection);
                    }
                    else
                    {
                        Inspections.Insert(new SecInspRowModel(inspection, _dataProvider, false));                        
                    }
                    InspectionId = inspection.INS_PK;
                    break;
                case Messages.InspectionChanged:
                    Inspections.Update(inspection);
                    if (inspection.INS_PK == InspectionId)
                    {
                        RefreshCurrentInspection();
                    }
                    break;
                case Messages.InspectionDeleted:
                    Inspections.Remove(inspection.INS_PK);
                    // Selection falls back to the first remaining inspection, or to Guid.Empty
                    // when none is left; if the id changes, the setter reloads the observation
                    // grid.
                    InspectionId = Inspections.Count > 0 ? Inspections[0].Id : Guid.Empty;
                    break;
            }
        }

        /// <summary>
        /// Walks only the loaded page. A node that is both the start and the end of one row is set
        /// on both ends by the two checks, with null passed for the end not being updated.
        /// </summary>
        private void HandleNodeChange(NODE node)
        {
            // Every row that uses the node is updated on each matching end.
            foreach (var row in Sections)
            {
                if (row.FromNodeId == node.OBJ_PK)
                {
                    row.SetNodes(node, null);
                }
                if (row.ToNodeId == node.OBJ_PK)
                {
                    row.SetNodes(null, node);
                }
            }
        }

        public IEnumerable<GridColumnInfo> GetScoringColumnsInfo()
        {
            // First throws when the template has no "grid_s_statistics" view, and the other layout
            // lookups that use First behave the same way.
            return Template.Views.First(x => x.Name == "grid_s_statistics").ToColumnInfo(Template);
        }

        public IList<ScoringRowModel> GetScoringData()
        {
            // Scoring follows the selected inspection, while history in GetHistoryData follows the
            // selected section.
            return _dataProvider.GetSectionInspectionRating(InspectionId);
        }

        public IList<History.HistoryRowModel> GetHistoryData()
        {
            return _dataProvider.GetSectionHistory(SectionId);
        }

        public IEnumerable<GridColumnInfo> GetHistoryColumnsInfo()
        {
            return Template.Views.First(view => view.Name == "grid_s_hist").ToColumnInfo(Template);
        }

        public void GetObservations()
        {
             // After the rows are replaced, ObservationId is kept if still set and cleared when
             // the list is empty. CurrentObservation is re-resolved in every case because the row
             // objects are new even when the id stays the same.
             Observations.ReplaceWith(_dataProvider.GetSectionObservations(_inspectionId), false);
            if (Observations.Count == 0)
            {
                ObservationId = Guid.Empty;
            }
            RefreshCurrentObservation();
        }

        /// <summary>
        /// The query runs on a thread-pool task, and the continuation is scheduled on the
        /// synchronization context current at the call, so this must be called from the UI thread.
        /// The continuation replaces the rows and then re-resolves the selection.
        /// </summary>
        public Task GetSectionsAsync(int page = 1)
        {
            LoadingBoxGateway.Show(Super.TheMainForm);
            return Task.Run(() =>
            {
                return _dataProvider.GetSections(IsLateral, page);
            }).ContinueWith((ancestor) =>
            {
                // Result rethrows a fault from the background load, so the loading box is closed
                // before that happens.
                if (ancestor.IsFaulted)
                {
                    LoadingBoxGateway.Close();
                }
                Sections.ReplaceWith(ancestor.Result, false);
                UpdatePageCountAfterLoadingSections();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Finds the page holding the selected section and loads it, keeping multi-selection state;
        /// a result of -1 for no selection, or any page below 1, loads page 1 and returns false.
        /// The returned task is already complete, so it reports only whether the page was found,
        /// not that loading finished.
        /// </summary>
        public Task<bool> RefreshPageWithCurrentSection<T>(MultiSelectionGridCache<T> selections, out int pageNumber) where T : EditModelBase
        {
            pageNumber = SectionId == Guid.Empty ? -1 : GetSectionPageNumber(SectionId, IsLateral);

            if (pageNumber < 1)
            {
                GetSectionsAsync(selections);
                return Task.FromResult(false);
            }

            GetSectionsAsync(selections, pageNumber);
            return Task.FromResult(true);
        }

        public Task GetSectionsAsync<T>(MultiSelectionGridCache<T> selections, int page = 1) where T : EditModelBase
        {
            LoadingBoxGateway.Show(Super.TheMainForm);
            return Task.Run(() =>
            {
                return _dataProvider.GetSections(IsLateral, page);
            }).ContinueWith((ancestor) =>
            {
                if (ancestor.IsFaulted)
                {
                    LoadingBoxGateway.Close();
                }
                // Selections of the outgoing page are cached before its rows are replaced and
                // restored afterwards, so a multi-selection survives paging.
                selections.CacheCurrentPageSelections();

                Sections.ReplaceWith(ancestor.Result, true);

                selections.RefreshSelections();
                Sections.RaiseOnListChanged(ListChangedType.Reset); //HACK: Sections.ReplaceWith - itt végén nem hív egy rx-es watchert, és erről az időpontról nem indul már nem elindul a data check. ezért kézzel vált ki üzenetet

                UpdatePageCountAfterLoadingSections();
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs on the UI thread after each page load. An empty page clears the selection;
        /// otherwise CurrentSection is resolved against the new row objects and becomes null when
        /// the selected section isn't on this page. The page count is fetched only while it is
        /// still 0.
        /// </summary>
        private void UpdatePageCountAfterLoadingSections()
        {
            if (Sections.Count() == 0)
            {
                SectionId = Guid.Empty;
            }
            RefreshCurrentSection();

            LoadingBoxGateway.Close();
            if (PageCount == 0)
            {
                UpdatePageCount();
            }
        }

        public int GetSectionPageNumber(Guid sectionId, bool lateral)
        {
            // Runs synchronously on the calling thread, with the loading box shown around the
            // query.
            LoadingBoxGateway.Show(Super.TheMainForm);
            var result = _dataProvider.GetSectionPageNumber(sectionId, lateral);
            LoadingBoxGateway.Close();

            return result;
        }

        public void GetInspections()
        {
            // Selects the first inspection returned, or Guid.Empty when the section has none; if
            // the id changed, the InspectionId setter then loads the observations.
            var models = _dataProvider.GetSectionInspections(SectionId, IsLateral);
            Inspections.ReplaceWith(models, false);
            if (models.Count > 0)
            {
                InspectionId = models[0].Id;
            }
            else
            {
                InspectionId = Guid.Empty;
            }
        }

        public IEnumerable<GridColumnInfo> GetObservationColumnsInfo()
        {
            return Template.Views.First(view => view.Name == "grid_so").ToColumnInfo(Template);
        }

        /// <summary>
        /// Unsubscribes from the message stream joined in the constructor and drops the data
        /// provider, so the model must not be used for loading afterwards.
        /// </summary>
        public void Dispose()
        {
            _dataProvider = null;
            Messaging.NewMessage -= OnNewMessage;
        }

        public IEnumerable<GridColumnInfo> GetSectionColumnsInfo(bool edit)
        {
            // edit selects the "detail_s" layout; otherwise the "grid_s" list layout is used.
            return Template.Views.First(view => view.Name == (edit ? "detail_s" : "grid_s")).ToColumnInfo(Template);
        }

        /// <summary>
        /// Bound column names in the details layout that show data of the mainline a lateral hangs
        /// on.
        /// </summary>
        private static string[] _mainLineReferenceFields = new string[] 
        {
            "V_OBJ_MainLine",
            "V_OBJ_MainLineFromNodeName",
            "V_OBJ_MainLineToNodeName"
        };

        /// <summary>
        /// True when the details layout shows the mainline; GetSectionRowModel(Guid) loads the
        /// mainline only in that case.
        /// </summary>
        private bool DetailsGridHasMainLineReference
        {
            get
            {
                return GetSectionColumnsInfo(true).Any(x => x.BoundColumn.Contains("OBJ_Section_REF") || _mainLineReferenceFields.Contains(x.BoundColumn));
            }
        }

        public IEnumerable<GridColumnInfo> GetSecInspColumnsInfo(bool edit, bool cleaning = false)
        {
            // Example: edit and cleaning both true ask for "detail_s_inspection_cln"; if the
            // template lacks that view or it has no columns, the call repeats with cleaning false
            // and uses "detail_s_inspection". When edit is false, cleaning doesn't change the view
            // name, and the result is null if the view is missing.
            var views = Template.Views.FirstOrDefault(view => view.Name == (edit ? cleaning ? "detail_s_inspection_cln" : "detail_s_inspection" : "grid_s_inspection"))?.ToColumnInfo(Template);
            if ((views == null || !views.Any()) && cleaning)
            {
                return GetSecInspColumnsInfo(edit, false);
            }
            return views;

        }

        /// <summary>
        /// Creates a new section from the current data and, when value transfer is on, attaches its
        /// start and end nodes read through the user database.
        /// </summary>
        public SectionRowModel CreateSectionRowModel(bool isLateral, bool performValueTransfer, bool isNew)
        {
            var section = WCProject.CurrentProject.ObjectCreator.NewSectionEvaluateFromCurrentDataAndValueTransfer(isLateral);
            var model = new SectionRowModel(section, _dataProvider, isNew);
            if (performValueTransfer)
            {
                NODE fromNode = null;
                NODE toNode = null;

                // Open this context in user mode!
                WCProject.CurrentProject.UserDatabase.ExecuteAction(context => this.GetNodesFromContext(context, section, out fromNode, out toNode));
                model.SetNodes(fromNode, toNode);
            }
            return model;
        }

        /// <summary>
        /// Each node stays null unless the section has that reference and the referenced node is
        /// not marked deleted.
        /// </summary>
        private void GetNodesFromContext(WCUSEREntities context, SECTION section, out NODE fromNode, out NODE toNode)
        {
            fromNode = null;
            toNode = null;
            if (section == null) return;

            if (section.OBJ_FromNode_REF.HasValue)
                fromNode = context.NODE.FirstOrDefault(node => node.OBJ_PK == section.OBJ_FromNode_REF && node.OBJ_Deleted == null);
            if (section.OBJ_ToNode_REF.HasValue)
                toNode = context.NODE.FirstOrDefault(node => node.OBJ_PK == section.OBJ_ToNode_REF && node.OBJ_Deleted == null);
        }

        private SectionRowModel GetSectionRowModel(SECTION section, NODE fromNode, NODE toNode)
        {
            if (section == null) return null;

            var result = new SectionRowModel(section, _dataProvider, false);

            result.SetNodes(fromNode, toNode);

            return result;
        }

        /// <summary>
        /// Returns null when no section has that id. For a lateral, meaning one with a parent
        /// section reference, it also attaches the ids of the non-deleted observations connected to
        /// it, and attaches the mainline with its own nodes only when the details layout shows it.
        /// </summary>
        public SectionRowModel GetSectionRowModel(Guid sectionId)
        {
            // Open this context in user mode!
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                var section = context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == sectionId);
                NODE fromNode;
                NODE toNode;

                GetNodesFromContext(context, section, out fromNode, out toNode);
                var rowModel = GetSectionRowModel(section, fromNode, toNode);

                if (section?.OBJ_Section_REF != null)
                {
                    rowModel.SetConnectedObservationIds(context.SECOBS.Where(t => t.OBS_Deleted == null && t.OBS_LateralSection_REF != null && t.OBS_LateralSection_REF.Value == sectionId).Select(t => t.OBS_PK).ToArray());
                    if (DetailsGridHasMainLineReference)
                    {
                        var mainline = context.SECTION.FirstOrDefault(sec => sec.OBJ_PK == section.OBJ_Section_REF);
                        NODE fromNodeMainLine;
                        NODE toNodeMainLine;

                        GetNodesFromContext(context, mainline, out fromNodeMainLine, out toNodeMainLine);
                        rowModel.SetMainLineReference(mainline, fromNodeMainLine, toNodeMainLine);
                    }
                }

                return rowModel;
            });
        }

        /// <summary>
        /// Builds the same row as the Guid overload, but from an entity already in hand and without
        /// the lateral extras.
        /// </summary>
        public SectionRowModel GetSectionRowModel(SECTION section)
        {
            if (section == null) return null;

            // Open this context in user mode!
            NODE fromNode = null;
            NODE toNode = null;
            WCProject.CurrentProject.UserDatabase.ExecuteAction(context => this.GetNodesFromContext(context, section, out fromNode, out toNode));

            return GetSectionRowModel(section, fromNode, toNode);
        }

        /// <summary>
        /// With connected, returns laterals under the given parent that no observation of the given
        /// inspection references yet; otherwise returns laterals without any parent, excluding the
        /// parent id itself. Both lists hold non-deleted "LAT" sections in sort order.
        /// </summary>
        public IEnumerable<SectionRowModel> GetLateralsWithoutParent(Guid parentSectionId, Guid inspectionId, bool connected)
        {
            // Open this context in user mode!
            return WCProject.CurrentProject.UserDatabase.ExecuteFunc(context =>
            {
                IOrderedQueryable<SECTION> query;
                if (connected)
                {
                    var query2 = context.SECTION.Where(section => section.OBJ_Deleted == null && section.OBJ_Type == "LAT" && section.OBJ_Section_REF == parentSectionId);
                    var lateralIdsConnectedToCurrentInspection = context.SECOBS.Where(s => s.OBS_Deleted == null && s.OBS_Inspection_FK == inspectionId && s.OBS_LateralSection_REF != null).Select(s => s.OBS_LateralSection_REF);
                    query = query2.Where(l => !lateralIdsConnectedToCurrentInspection.Contains(l.OBJ_PK)).OrderBy(s => s.OBJ_SortOrder);
                }
                else
                {
                    query = context.SECTION.Where(section => section.OBJ_Deleted == null && section.OBJ_Type == "LAT" && section.OBJ_PK != parentSectionId && section.OBJ_Section_REF == null).OrderBy(section => section.OBJ_SortOrder);
                }
                
                // ToList runs the query while the context is open; the row models are created
                // lazily each time the returned sequence is enumerated.
                return query.ToList().Select(x => new SectionRowModel(x, _dataProvider, false));
            });
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Each Refresh method resolves the current entity from its bound list by id, giving null
        /// when the id is Guid.Empty or the row isn't loaded.
        /// </summary>
        private void RefreshCurrentSection()
        {
            CurrentSection = Sections.FirstOrDefault(rowModel => rowModel.Id == _sectionId)?.DataObject as SECTION;
        }

        private void RefreshCurrentInspection()
        {
            CurrentSecInsp = Inspections.FirstOrDefault(rowModel => rowModel.Id == _inspectionId)?.DataObject as SECINSP;
        }

        private void RefreshCurrentObservation()
        {
            CurrentObservation = Observations.FirstOrDefault(rowModel => rowModel.Id == _observationId)?.DataObject as SECOBS;
        }

        private ViewModelDataProvider _dataProvider;

        private RehabModel _rehab;
        private Guid _sectionId;
        private Guid _inspectionId;
        private Guid _observationId;

        private Infragistics.Win.FontData _gridEditFont;
        private Infragistics.Win.FontData _gridListFont;

        private GridModelBindingList<ObservationRowModel> _observationsBinding;
        private GridModelBindingList<SectionRowModel> _sectionsBinding;
        private GridModelBindingList<SecInspRowModel> _inspectionsBinding;

        /// <summary>
        /// Set when a change is handled inside a bulk; cleared when SectionDataChanged is raised
        /// for it or when a new bulk starts.
        /// </summary>
        private bool _dataChangedInBatchMessage;
        /// <summary>
        /// True between a bulk start message and a bulk end message; while it is set,
        /// SectionDataChanged is held back.
        /// </summary>
        private bool _receivingBatchMessage;
        #endregion
    }
}
