/*
 * Keeps an Eyeshot viewport in step with GIS data that a VxConnector pushes in. Connector events
 * merge incoming packages into one accumulated DataPackage under _lockPackage. A long-running
 * background loop swaps that package out about every 250 ms. On the UI thread it clears old meshes
 * and suspends layout, then builds renderer output into a ChangedEntities under _lockRendered, and
 * finally adds that output to the viewport on the UI thread. _renderedGuids records what is shown:
 * incremental updates redraw only package objects whose id or parent id is already in it, while
 * RedrawAllEntities rebuilds it. Stop cancels the loop and waits for it to end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using TORLATIX.App.AlnoLor.VX.Features.Plan;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.Core;
using Translation = TORLATIX.Core.Translation;
using TORLATIX.Core.Helpers;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.MQ.Model;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Project = TORLATIX.ValvaRia.SDK.GIS.Model.Project;
using Point3D = TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension.Point3D;
using ProgressBox = TORLATIX.Core.frmProgressBox;

namespace TORLATIX.App.AlnoLor.VX.Features.VxIntegration
{
    internal class VxLayers
    {
        /// <summary>
        /// Scope key passed to Translation.Txt for every translated string in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.Features.VxIntegration.VxLayers";

        /// <summary>
        /// Raised by the Project setter each time a project is assigned.
        /// </summary>
        public EventHandler ProjectChanged;
        /// <summary>
        /// Raised with the new object only when a Section or a Node is selected in VX.
        /// </summary>
        public EventHandler<IGisObject> SelectedChanged;
        /// <summary>
        /// Raised on the UI thread at the start of each background update, before layout is
        /// suspended and old meshes are removed.
        /// </summary>
        public EventHandler BeforeDataUpdate;

        private TORLATIX.ValvaRia.SDK.GIS.Model.Project _project;
        private bool _projectChanged = false;

        internal Project Project
        {
            get { return _project; }
            // Raises ProjectChanged after _project is stored, so handlers that read Project
            // already see the new value; RunUpdate calls this only through PrepareToUpdateMeshes,
            // inside the viewport's Invoke.
            private set
            {
                _project = value;
                ProjectChanged?.Invoke(this, new EventArgs());
                _projectChanged = true;
            }
        }

        /// <summary>
        /// Passed to StartCommunication by ReloadProject and RequestDataFromVX, so it should be set
        /// before either is called.
        /// </summary>
        internal TimeSpan ConnectionInitializationTimeout { get; set; }

        /// <summary>
        /// Collects every package received through UpdateVxData until RunUpdate replaces it with a
        /// fresh one; both sides touch it only under _lockPackage.
        /// </summary>
        private DataPackage _accumulatedPackage = new DataPackage();
        /// <summary>
        /// Cancelled only by Stop; the update task was created with its token and the loop checks
        /// it once per pass.
        /// </summary>
        private CancellationTokenSource _cancelToken = new CancellationTokenSource();
        private readonly MyViewportLayout _viewPortLayout;
        private readonly VxConnector _vxConnector;
        /// <summary>
        /// Guards the swap and merge of _accumulatedPackage and the read of _backgroundPackage in
        /// ClearOldMeshes.
        /// </summary>
        private readonly object _lockPackage = new object();
        /// <summary>
        /// Serializes the code that reads and fills _renderedGuids while building shapes:
        /// UpdateData, RedrawAllEntities and the measurement build in RenderMeasurementsForSection.
        /// </summary>
        private readonly object _lockRendered = new object();
        private PlanHandler _planHandler;

        /// <summary>
        /// Last object selected in VX. RenderAndRefresh uses it to redraw the position marker,
        /// UpdateData uses it to decide whether to update a measurement, and RedrawAllEntities uses
        /// it to choose which sections to show.
        /// </summary>
        private IGisObject _selectedObject = null;

        /// <summary>
        /// UpdateEntites appends the measurement entities and labels it adds here, so
        /// RenderMeasurementsForSection can remove exactly those before drawing another section's
        /// measurements.
        /// </summary>
        private List<Entity> _measurementsRendered = new List<Entity>();
        private List<LeaderAndText> _measurementLabelsRendered = new List<LeaderAndText>();

        private Task _updateTask;
        /// <summary>
        /// Package handled by the current pass of RunUpdate; PrepareToUpdateMeshes and
        /// ClearOldMeshes read it on the UI thread while the loop waits in Invoke.
        /// </summary>
        private DataPackage _backgroundPackage;
        private MainForm _mainForm;
        /// <summary>
        /// Ids of objects currently drawn. UpdateData skips any object whose own id and parent id
        /// are both absent from this set, and each Update*Shapes method adds the ids it renders.
        /// </summary>
        private HashSet<Guid> _renderedGuids = new HashSet<Guid>();
        private readonly string _originalNodeLabelExtText =
            Translation.Txt(CLASS_NAME, "OriginalNodeLabelExt", "imported node coordinates");
        private static readonly Logger _logger = Logger.Get<SectionMeasurementRenderer>(VXComponent.AlnolorVx);

        /// <summary>
        /// Starts the background update loop straight away and then subscribes to the connector's
        /// data, deletion, clear and selection events. Until a package arrives, the loop only swaps
        /// in empty packages and sleeps.
        /// </summary>
        public VxLayers(MyViewportLayout viewportLayout, VxConnector vxConnector, PlanHandler planHandler, MainForm form)
        {
            _mainForm = form;
            _viewPortLayout = viewportLayout;
            _vxConnector = vxConnector;
            _planHandler = planHandler;
            // LongRunning asks the scheduler for a dedicated thread, because RunUpdate loops until
            // Stop is called.
            _updateTask = new Task(RunUpdate, _cancelToken.Token, TaskCreationOptions.LongRunning);
            _updateTask.Start();

            _vxConnector.UpdateReady += UpdateVxData;
            _vxConnector.DeletedEntites += OnDeletedEntites;
            _vxConnector.VxDataCleared += (s, e) => ClearVxLayers();
            _vxConnector.VxLayerDataCleared += (s, e) => VxLayerDataCleared();
            _vxConnector.EntitySelectedInVx += EntitySelectedInVx;
            _vxConnector.ReceivedTheme += OnReceivedTheme;
        }

        /// <summary>
        /// Communication is stopped first, so no new package arrives while the plan and the VX data
        /// are cleared. The translation is set to zero so the next update or full redraw computes
        /// it again from the new data. The bounding box is reset before communication restarts.
        /// </summary>
        public void ReloadProject()
        {
            _vxConnector.StopCommunication();
            _planHandler.RemovePlan(false);
            _vxConnector.ClearVXData();
            RenderSettings.Instance.Translation = new Vector3D(0, 0, 0);
            PointCloudExtensions.Reset(_viewPortLayout.BoundingBox);
            _viewPortLayout.Entities.UpdateBoundingBox();
            _vxConnector.StartCommunication(ConnectionInitializationTimeout);
        }
        /// <summary>
        /// Blocks the caller until RunUpdate returns, which can take up to one 250 ms sleep plus
        /// any update already running.
        /// </summary>
        public void Stop()
        {
            _cancelToken.Cancel();
            _updateTask.Wait();
        }

        public void RequestDataFromVX ()
        {
            _vxConnector.StartCommunication(ConnectionInitializationTimeout);
        }

        /// <summary>
        /// Background loop. On each pass it takes the accumulated package and, if the package is
        /// not empty, shows the progress box. It then prepares the viewport on the UI thread,
        /// builds shapes on this thread, and adds them on the UI thread. Exceptions are logged and
        /// never end the loop.
        /// </summary>
        private void RunUpdate()
        {
            ProgressBox progressBoxControl = null;
            // The first action creates and shows the progress box on the UI thread, and the second
            // closes it. progressBoxControl is shared with the UpdateProgressBox callback, which
            // ignores it while it is still null.
            var progressBoxToggle = new AntiBlinkToggle(() =>
                {
                    _mainForm.Invoke(new Action(() =>
                    {
                        progressBoxControl = new ProgressBox
                        {
                            Owner = _mainForm,
                            ShowTime = false,
                            ShowCancelButton = false,
                            ShowInTaskbar = true,
                            Width = 500,
                            Height = 300,
                            MaximizeBox = false,
                            Message = Translation.Txt(CLASS_NAME, "Rendering shapes",
                                          "Rendering shapes.\nThis may take a while for large projects."),
                            Caption = Translation.Txt(CLASS_NAME, "Rendering", "Rendering"),
                            Progesss = 0, StartPosition = System.Windows.Forms.FormStartPosition.CenterParent
                        };

                        progressBoxControl.Show();
                        progressBoxControl.Activate();
                    }));
                },
                () =>
                {
                    _mainForm.Invoke(new Action(() =>
                    {
                        progressBoxControl.Close();
                    }));
                }, 200);

            while (!_cancelToken.IsCancellationRequested)
            {
                try
                {
                    // Swapping under the lock lets connector events keep merging into a new
                    // package while this one is processed without holding the lock.
                    lock (_lockPackage)
                    {
                        _backgroundPackage = _accumulatedPackage;
                        _accumulatedPackage = new DataPackage();
                    }

                    if (_backgroundPackage != null && !_backgroundPackage.IsEmpty)
                    {
                        // Stays empty if PrepareToUpdateMeshes throws, so every object is then
                        // rendered as not selected.
                        HashSet<Guid> selectedGuids = new HashSet<Guid>();
                        progressBoxToggle.SwitchOn();
                        try
                        {
                            try
                            {
                                // Invoke blocks until the UI thread has set the translation,
                                // suspended layout and removed the old meshes, so UpdateData
                                // always starts from that state.
                                _viewPortLayout.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                                {
                                    try
                                    {
                                        selectedGuids = PrepareToUpdateMeshes();
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.Exception(ex);
                                    }
                                }));
                                ChangedEntities changes;
                                lock (_lockRendered)
                                {
                                    // Runs on the background thread and only builds entities into
                                    // changes; nothing is added to the viewport until
                                    // RenderAndRefresh.
                                    changes = UpdateData(_backgroundPackage, progress => UpdateProgressBox(progressBoxControl, progress), selectedGuids);
                                }
                                // Entities are added to the viewport and layout is resumed on the
                                // UI thread, pairing with the SuspendLayout in
                                // PrepareToUpdateMeshes.
                                _viewPortLayout.Invoke(new System.Windows.Forms.MethodInvoker(() =>
                                {
                                    try
                                    {
                                        RenderAndRefresh(changes);
                                    }
                                    catch (Exception ex)
                                    {
                                        _logger.Exception(ex);
                                    }
                                }));
                            }
                            catch (Exception ex)
                            {
                                _logger.Exception(ex);
                            }
                        }
                        finally
                        {
                            // In finally so the progress box is switched off even when an update
                            // step throws.
                            progressBoxToggle.SwitchOff();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Exception(ex);
                }

                // Packages that arrive during the sleep are merged into _accumulatedPackage and
                // handled together on the next pass.
                Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Adds the built entities, redraws the selection marker, then resumes layout, ends init,
        /// refreshes, and re-applies layer colours from the current draw settings. It pairs with a
        /// preceding SuspendLayout in PrepareToUpdateMeshes or RenderMeasurementsForSection.
        /// </summary>
        private void RenderAndRefresh(ChangedEntities changes)
        {
            UpdateEntites(changes);

            // Uses the observation's stored Distance and the node observation's Depth, not the
            // distance of the last selection event; the observation marker is skipped while a
            // measurement is running.
            if (_selectedObject is Observation observation && IsMeasurementNotInProgress())
            {
                ValvaRiaPositionRenderer.RenderPosition(_viewPortLayout, observation, observation.Distance, _vxConnector);
            }

            if (_selectedObject is NodeObservation nodeOservation)
            {
                ValvaRiaPositionRenderer.RenderNodePosition(_viewPortLayout, nodeOservation, nodeOservation.Depth, _vxConnector);
            }

            _viewPortLayout.ResumeLayout();
            _viewPortLayout.EndInit();
            _viewPortLayout.Refresh();
            _viewPortLayout.Layers[VxLayerName.Section].Color = RenderSettings.Instance.DrawSettings.ColorSection;
            _viewPortLayout.Layers[VxLayerName.SectionInspection].Color = RenderSettings.Instance.DrawSettings.ColorSectionInspection;
            _viewPortLayout.Layers[VxLayerName.SectionMeasurement].Color = RenderSettings.Instance.DrawSettings.ColorSectionMeasurement;
            _viewPortLayout.Layers[VxLayerName.Node].Color = RenderSettings.Instance.DrawSettings.ColorNode;
            _viewPortLayout.Layers[VxLayerName.ImportedNode].Color = RenderSettings.Instance.DrawSettings.ColorOriginalNode;
        }

        /// <summary>
        /// Runs on the UI thread. The translation is set before any mesh is built, BeforeDataUpdate
        /// fires before layout is suspended, and a project in the package replaces Project. It
        /// returns the ids that ClearOldMeshes collected.
        /// </summary>
        private HashSet<Guid> PrepareToUpdateMeshes()
        {
            // Computed only while the translation is zero; after the first far point is found it
            // stays fixed until ReloadProject resets it.
            if (RenderSettings.Instance.Translation.IsZero)
            {
                UpdateTranslation(_backgroundPackage.Nodes, _backgroundPackage.Sections);
            }
            BeforeDataUpdate?.Invoke(this, new EventArgs());
            _viewPortLayout.SuspendLayout();
            if (_backgroundPackage.Project != null)
            {
                Project = _backgroundPackage.Project;
            }
            return ClearOldMeshes();
        }

        /// <summary>
        /// Removes the current mesh of every object in _backgroundPackage and collects the ids for
        /// which ClearOldMesh returns true; that set is later passed as the selected flag to each
        /// renderer. ToList forces the lazy Where to run, so ClearOldMesh is called for every
        /// object and not only for those that are counted. With no package, an empty set is
        /// returned.
        /// </summary>
        private HashSet<Guid> ClearOldMeshes()
        {
            HashSet<Guid> selectedGuids = new HashSet<Guid>();
            lock (_lockPackage)
            {
                if (_backgroundPackage == null)
                {
                    return new HashSet<Guid>();
                }
                _backgroundPackage.Sections.Where(s => RenderHelper.ClearOldMesh(_viewPortLayout, s)).ToList().ForEach(any => selectedGuids.Add(any.Id));
                _backgroundPackage.SectionMeasurements.Where(m => RenderHelper.ClearOldMesh(_viewPortLayout, m)).ToList().ForEach(any => selectedGuids.Add(any.Id));
                _backgroundPackage.Inspections.Where(s => RenderHelper.ClearOldMesh(_viewPortLayout, s)).ToList().ForEach(any => selectedGuids.Add(any.Id));
                _backgroundPackage.Nodes.Where(n => RenderHelper.ClearOldMesh(_viewPortLayout, n)).ToList().ForEach(any => selectedGuids.Add(any.Id));
                _backgroundPackage.Observations.Where(o => RenderHelper.ClearOldMesh(_viewPortLayout, o)).ToList().ForEach(any => selectedGuids.Add(any.Id));
                _backgroundPackage.NodeObservations.Where(o => RenderHelper.ClearOldMesh(_viewPortLayout, o)).ToList().ForEach(any => selectedGuids.Add(any.Id));

            }
            return selectedGuids;
        }

        /// <summary>
        /// Connector handler. Empty packages are dropped. Otherwise the package is merged into the
        /// accumulated one under _lockPackage, and a non-null project is copied explicitly so the
        /// latest one is kept.
        /// </summary>
        private void UpdateVxData(object sender, UpdateReadyEventArgs e)
        {
            var package = e.Package;
            if (package.IsEmpty)
            {
                return;
            }

            lock (_lockPackage)
            {
                if (package.Project != null)
                {
                    _accumulatedPackage.Project = package.Project;
                }
                _accumulatedPackage += package;
            }
        }

        /// <summary>
        /// Builds shapes for package objects that are already drawn, or whose parent is, and
        /// reports progress as a percentage. totalCount counts sections, inspections and nodes one
        /// by one, and observations and node observations per thousand, plus 1 so it is never zero.
        /// Example: 10 sections, 20 nodes and 5000 observations give 36. At observation 2500,
        /// currentProgress is 30, so progress is 100*(30+2)/36 = 88.
        /// </summary>
        private ChangedEntities UpdateData(DataPackage package, Action<int> updateProgress, HashSet<Guid> selectedGuids)
        {
            ChangedEntities changedEntites = new ChangedEntities();

            int currentProgress = 0;
            int totalCount = 1 + package.Sections.Count + package.Inspections.Count +
                            package.Nodes.Count + package.Observations.Count / 1000 + package.NodeObservations.Count / 1000;

            // The lambdas capture currentProgress as a variable and run synchronously inside each
            // Update call, so each one sees the offset of its own stage. The offset grows by the
            // full package count, including objects the filter skipped.
            IEnumerable<Section> sections = package.Sections.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId));
            UpdateSectionShapes(sections, progress => updateProgress(100 * (currentProgress + progress) / totalCount),
                                selectedGuids, changedEntites);
            currentProgress += package.Sections.Count;

            IEnumerable<SectionInspection> inspections = package.Inspections.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId));
            UpdateInspectionShapes(inspections, progress => updateProgress(100 * (currentProgress + progress) / totalCount),
                                   selectedGuids, changedEntites);
            currentProgress += package.Inspections.Count;

            // sections is lazy, so GetSectionWidth enumerates it again for each node; the ids
            // already added to _renderedGuids keep the result the same.
            IEnumerable<Node> nodes = package.Nodes.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId));
            // Observations are filtered before nodes are rendered so NodeRenderer receives the set
            // of nodes that observations refer to.
            IEnumerable<Observation> observations = package.Observations.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId));
            UpdateNodeShapes(nodes, progress => updateProgress(100 * (currentProgress + progress) / totalCount),
                             selectedGuids, changedEntites, GetNodesObservationsReferences(observations), sections);
            currentProgress += package.Nodes.Count;

            UpdateObservationShapes(observations, progress => updateProgress(100 * (currentProgress + progress / 1000) / totalCount),
                                    selectedGuids, changedEntites);
            currentProgress += package.Observations.Count / 1000;

            UpdateObservationShapes(package.NodeObservations.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId)), progress => updateProgress(100 * (currentProgress + progress / 1000) / totalCount),
                                    selectedGuids, changedEntites);
            currentProgress += package.NodeObservations.Count / 1000;

            // A measurement is updated here only when the package holds exactly one and it is the
            // selected object; other measurements are drawn by RenderMeasurementsForSection.
            if (package.SectionMeasurements.Count == 1 && _selectedObject?.Id == package.SectionMeasurements.First().Id)
            {
                UpdateMeasurementShapes(package.SectionMeasurements.Where(gisObject => _renderedGuids.Contains(gisObject.Id) || _renderedGuids.Contains(gisObject.ParentId)), progress => updateProgress(100 * (currentProgress + progress) / totalCount),
                                    selectedGuids, changedEntites);
            }
            return changedEntites;
        }

        /// <summary>
        /// Sets the translation so that the first point with X or Y above 10000 moves to the XY
        /// origin. Example: a first point at (512300, 1204500) gives the translation (-512300,
        /// -1204500). If no point passes, the translation stays zero and is looked for again on the
        /// next update.
        /// </summary>
        private void UpdateTranslation(IEnumerable<Node> nodes, IEnumerable<Section> sections)
        {
            // Takes the first shape point of each given object and then of each section, in that
            // order; objects without a shape or points yield null and are skipped.
            Point3D? GetFirstFarPoint(IEnumerable<IGisObject> objects)
            {
                return
                (
                    from n in objects select n.Shape?.Points?.FirstOrDefault()
                ).Concat(
                    from s in sections select s.Shape?.Points?.FirstOrDefault()
                ).FirstOrDefault(p => p.HasValue && (p.Value.X > 10000 || p.Value.Y > 10000));
            }

            Point3D? projectPoint = GetFirstFarPoint(nodes);
            if (!projectPoint.HasValue)
            {
                projectPoint = GetFirstFarPoint(sections);
            }

            if (projectPoint.HasValue)
            {
                RenderSettings.Instance.Translation = new Vector3D(-projectPoint.Value.X, -projectPoint.Value.Y);
            }
        }

        /// <summary>
        /// Looks up the selected object, ignores ids the connector does not know, stores it as the
        /// new selection, then draws by type: a position marker for observations, inspections and
        /// measurements; a full redraw for sections and nodes.
        /// </summary>
        private void EntitySelectedInVx(object sender, SelectedEntityEventArgs e)
        {
            try
            {
                var gisObject = _vxConnector.GetGisObject(e.EntityId, e.EntityType);
                if (gisObject == null)
                {
                    return;
                }
                // Captured before _selectedObject is overwritten; with nothing selected, the
                // defaults Guid.Empty and SectionInspection make the first inspection selection
                // count as a change.
                Guid oldSelectId = _selectedObject?.Id ?? Guid.Empty;
                EntityType oldSelectionType = _selectedObject?.EntityType ?? EntityType.SectionInspection;
                _selectedObject = gisObject;
                ChangedEntities changes;
                switch (gisObject)
                {
                    case Observation observation:
                        if (IsMeasurementNotInProgress())
                        {
                            ValvaRiaPositionRenderer.RenderPosition(_viewPortLayout, observation, e.Distance, _vxConnector);
                        }

                        break;
                    case NodeObservation nodeObservation:
                        ValvaRiaPositionRenderer.RenderNodePosition(_viewPortLayout, nodeObservation, e.Distance, _vxConnector);
                        break;
                    case SectionInspection secInspObservation:
                        ValvaRiaPositionRenderer.RenderPosition(_viewPortLayout, secInspObservation, e.Distance, _vxConnector);
                        // Measurements are redrawn only when the previous selection was also an
                        // inspection and is a different one.
                        if (oldSelectId != gisObject.Id && oldSelectionType == gisObject.EntityType) //Zrušenie a ponovný výber toho istého objektu nespôsobí prekreslenie, ak by to v budúcnosti vadilo, je to riešiteľné porovnávaním casu stlacenia
                        {
                            RenderMeasurementsForSection(secInspObservation.ParentId);
                        }
                        break;
                    case SectionMeasurement sectionMeasurement:
                        ValvaRiaPositionRenderer.RenderPosition(_viewPortLayout, sectionMeasurement, e.Distance, _vxConnector);
                        changes = new ChangedEntities();
                        // The measurement is built as selected into its own ChangedEntities and
                        // added at once, without waiting for the background loop.
                        SectionMeasurementRenderer.RenderMeasurement(sectionMeasurement, changes, selected: true);
                        RenderAndRefresh(changes);
                        break;
                    case Section section:
                        // The redraw runs before the measurements so that, when only current
                        // objects are shown, the filter is applied around the new selection first.
                        RedrawAllEntities();
                        RenderMeasurementsForSection(section.Id);
                        SelectedChanged?.Invoke(this, gisObject);
                        break;
                    case Node node:
                        RedrawAllEntities();
                        SelectedChanged?.Invoke(this, gisObject);
                        break;
                }
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error during entity selection");
            }
        }

        /// <summary>
        /// Looks at the measurement with the latest MeasurementDate; true if it has an EndTime or
        /// if there are no measurements at all.
        /// </summary>
        private bool IsMeasurementNotInProgress()
        {
            return _vxConnector.GetGisObjects(EntityType.SectionMeasurement).OfType<SectionMeasurement>().OrderByDescending(x => x.MeasurementDate)
                .FirstOrDefault()?.EndTime.HasValue ?? true;
        }

        /// <summary>
        /// Removes the measurement entities and labels added earlier, then builds the measurements
        /// of every inspection of the given section with an empty selected set, so none is drawn as
        /// selected. RenderAndRefresh adds them, tracks them again and resumes the layout suspended
        /// here.
        /// </summary>
        private void RenderMeasurementsForSection(Guid sectionId)
        {
            _viewPortLayout.SuspendLayout();
            foreach (var measurementEntity in _measurementsRendered)
            {
                _viewPortLayout.Entities.Remove(measurementEntity);
            }

            foreach (var item in _measurementLabelsRendered)
            {
                _viewPortLayout.Labels.Remove(item);
            }

            _measurementsRendered.Clear();
            _measurementLabelsRendered.Clear();

            HashSet<Guid> allInspections = new HashSet<Guid>(_vxConnector.GetGisObjects(EntityType.SectionInspection, sectionId).Select(i => i.Id));
            IEnumerable<SectionMeasurement> measurements = _vxConnector.GetGisObjects(EntityType.SectionMeasurement).OfType<SectionMeasurement>().Where(m => allInspections.Contains(m.InspectionId));
            ChangedEntities changes = new ChangedEntities();
            lock (_lockRendered)
            {
                UpdateMeasurementShapes(measurements, progress => { }, new HashSet<Guid>(), changes);
            }
            RenderAndRefresh(changes);
        }

        /// <summary>
        /// Clears every entity and label in the viewport, not only the VX layers; _renderedGuids
        /// and the measurement lists are left as they are.
        /// </summary>
        private void ClearVxLayers()
        {
            _viewPortLayout.Entities.Clear();
            _viewPortLayout.Labels.Clear();
        }

        /// <summary>
        /// Same effect as ClearVxLayers, but raised by the connector's layer-data-cleared event.
        /// </summary>
        private void VxLayerDataCleared()
        {
            _viewPortLayout.Entities.Clear();
            _viewPortLayout.Labels.Clear();
        }

        /// <summary>
        /// Only meshes are removed; the ids stay in _renderedGuids, and the next RedrawAllEntities
        /// logs an error for each one the connector no longer returns.
        /// </summary>
        private void OnDeletedEntites(object sender, DeletedEntitiesEventArgs e)
        {
            foreach (var gisObject in e.DeletedEntities)
            {
                RenderHelper.ClearOldMesh(_viewPortLayout, gisObject);
            }
        }

        private void OnReceivedTheme(object sender, ReceivedThemeEventArgs e)
        {

        }

        /// <summary>
        /// Each Update*Shapes method follows one pattern: render each object into changes, passing
        /// whether its id is in selected, record the id in _renderedGuids, and report the 1-based
        /// count to the callback. Callers hold _lockRendered.
        /// </summary>
        private void UpdateSectionShapes(IEnumerable<Section> gisObjects, Action<int> progressCallback,
                                         HashSet<Guid> selected, ChangedEntities changes)
        {
            int count = 0;
            foreach (Section gisObject in gisObjects)
            {
                SectionRenderer.RenderSection(gisObject, changes, selected.Contains(gisObject.Id));
                _renderedGuids.Add(gisObject.Id);
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Same pattern as UpdateSectionShapes, for section inspections.
        /// </summary>
        private void UpdateInspectionShapes(IEnumerable<SectionInspection> gisObjects, Action<int> progressCallback,
                                            HashSet<Guid> selected, ChangedEntities changes)
        {
            int count = 0;
            foreach (SectionInspection gisObject in gisObjects)
            {
                SectionInspectionRenderer.RenderInspection(gisObject, changes, selected.Contains(gisObject.Id));
                _renderedGuids.Add(gisObject.Id);
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Same pattern, for section measurements; the only callers are UpdateData and
        /// RenderMeasurementsForSection.
        /// </summary>
        private void UpdateMeasurementShapes(IEnumerable<SectionMeasurement> gisObjects, Action<int> progressCallback,
                                            HashSet<Guid> selected, ChangedEntities changes)
        {
            int count = 0;
            foreach (var gisObject in gisObjects)
            {
                SectionMeasurementRenderer.RenderMeasurement(gisObject, changes, selected.Contains(gisObject.Id));
                _renderedGuids.Add(gisObject.Id);
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Each node is drawn with the width of the first section that starts or ends at it. An
        /// extra shape for the imported coordinates is drawn as well when those coordinates differ
        /// from the current shape.
        /// </summary>
        private void UpdateNodeShapes(IEnumerable<Node> gisObjects, Action<int> progressCallback,
                                      HashSet<Guid> selected, ChangedEntities changes,
                                      HashSet<Guid> nodesObservationsReferences, IEnumerable<Section> sections)
        {
            int count = 0;

            foreach (Node gisObject in gisObjects)
            {
                double? sectionWidth = GetSectionWidth(sections, gisObject.Id);
                NodeRenderer.RenderNode(gisObject, _vxConnector, changes, selected.Contains(gisObject.Id),
                                        nodesObservationsReferences, sectionWidth);
                _renderedGuids.Add(gisObject.Id);
                // True only when ShapeImported exists and at least one of its points has no equal
                // point in Shape. A null ShapeImported makes the expression null rather than
                // false, so nothing extra is drawn, and a match equal to default(Point3D) counts
                // as missing.
                if (gisObject.ShapeImported?.Points.All(originalPoint =>
                                                gisObject.Shape?.Points.FirstOrDefault(p => p == originalPoint) !=
                                                default(Point3D)) == false)
                {
                    NodeRenderer.RenderOriginalNode(gisObject, _vxConnector, changes, _originalNodeLabelExtText, nodesObservationsReferences, sectionWidth);
                }
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Section observations; the connector is passed on so the renderer can resolve related
        /// objects.
        /// </summary>
        private void UpdateObservationShapes(IEnumerable<Observation> gisObjects, Action<int> progressCallback,
                                             HashSet<Guid> selected, ChangedEntities changes)
        {
            int count = 0;
            foreach (Observation gisObject in gisObjects)
            {
                ObservationRenderer.RenderObservation(gisObject, _vxConnector, changes, selected.Contains(gisObject.Id));
                _renderedGuids.Add(gisObject.Id);
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Overload for node observations, drawn by NodeObservationRenderer without the connector.
        /// </summary>
        private void UpdateObservationShapes(IEnumerable<NodeObservation> gisObjects, Action<int> progressCallback,
                                    HashSet<Guid> selected, ChangedEntities changes)
        {
            int count = 0;
            foreach (NodeObservation gisObject in gisObjects)
            {
                NodeObservationRenderer.RenderObservation(gisObject, changes, selected.Contains(gisObject.Id));
                _renderedGuids.Add(gisObject.Id);
                progressCallback(++count);
            }
        }

        /// <summary>
        /// Adds each kind of entity and label to its own layer. 2D labels go into Entities, and 3D
        /// labels go through LayersEx.AddLabelRange. Measurement entities and 3D labels are also
        /// tracked so RenderMeasurementsForSection can remove them later.
        /// </summary>
        private void UpdateEntites(ChangedEntities changes)
        {
            _measurementsRendered.AddRange(changes.SectionMeasurements);
            _measurementLabelsRendered.AddRange(changes.SectionMeasurementLabels3d);

            _viewPortLayout.Entities.AddRange(changes.Sections, VxLayerName.Section);
            _viewPortLayout.Entities.AddRange(changes.SectionLabels2d, VxLayerName.Section2dLabels);
            _viewPortLayout.Entities.AddRange(changes.SectionInspections, VxLayerName.SectionInspection);
            _viewPortLayout.Entities.AddRange(changes.SectionMeasurements, VxLayerName.SectionMeasurement);
            _viewPortLayout.Entities.AddRange(changes.Nodes, VxLayerName.Node);
            _viewPortLayout.Entities.AddRange(changes.ImportedNode, VxLayerName.ImportedNode);
            _viewPortLayout.Entities.AddRange(changes.NodeLabels2d, VxLayerName.Node2dLabels);
            _viewPortLayout.Entities.AddRange(changes.DropLines, VxLayerName.DropLines);
            _viewPortLayout.Entities.AddRange(changes.GroundLines, VxLayerName.GroundLines);
            _viewPortLayout.Entities.AddRange(changes.FlowArrows, VxLayerName.FlowArrows);

            _viewPortLayout.LayersEx.AddLabelRange(changes.ObservationCodes, VxLayerName.ObservationCode);
            _viewPortLayout.LayersEx.AddLabelRange(changes.NodeObservationCodes, VxLayerName.NodeObservationCode);
            _viewPortLayout.LayersEx.AddLabelRange(changes.SectionLabels3d, VxLayerName.Section);
            _viewPortLayout.LayersEx.AddLabelRange(changes.SectionInspectionLabels3d, VxLayerName.SectionInspection);
            _viewPortLayout.LayersEx.AddLabelRange(changes.SectionMeasurementLabels3d, VxLayerName.SectionMeasurement);
            _viewPortLayout.LayersEx.AddLabelRange(changes.NodeLabels3d, VxLayerName.Node);
            _viewPortLayout.LayersEx.AddLabelRange(changes.NodeImportedLabels3d, VxLayerName.ImportedNode);
        }
        /// <summary>
        /// Removes every drawn mesh and then rebuilds all shapes from the connector's full data.
        /// When ShowOnlyCurrentObjects is on and there are more than 50 sections, only objects
        /// connected to the selected section or node are drawn. Monitor.Enter with the taken flag
        /// lets finally release the lock only if it was acquired.
        /// </summary>
        internal void RedrawAllEntities()
        {
            bool renderedLockTaken = false;
            try
            {
                Monitor.Enter(_lockRendered, ref renderedLockTaken);
                var sections = _vxConnector.GetGisObjects(EntityType.Section).Cast<Section>().ToArray();
                // Groups sections by the section they refer to, so sectionsByRef[id] returns the
                // sections whose SectionReference is id.
                var sectionsByRef = sections.ToLookup(x => x.SectionReference, x => x);
                var sectionInspections = _vxConnector.GetGisObjects(EntityType.SectionInspection).Cast<SectionInspection>();
                var sectionMeasurements = _vxConnector.GetGisObjects(EntityType.SectionMeasurement).Cast<SectionMeasurement>();
                var nodes = _vxConnector.GetGisObjects(EntityType.Node).Cast<Node>();
                var observations = _vxConnector.GetGisObjects(EntityType.SectionObservation).Cast<Observation>();
                var nodeObservations = _vxConnector.GetGisObjects(EntityType.NodeObservation).Cast<NodeObservation>();

                foreach (var guid in _renderedGuids)
                {
                    var obj = _vxConnector.GetGisObject(guid);
                    if (obj != null)
                    {
                        RenderHelper.ClearOldMesh(_viewPortLayout, obj);

                    }
                    else
                    {
                        _logger.Error($"Cannot find object with pk={guid} in GIS data but it is listed as rendered object");
                    }
                }

                // Also clears meshes for the objects of the last background package and returns
                // the ids flagged as selected, which are then used when the shapes are rebuilt.
                HashSet<Guid> selectedGuids = ClearOldMeshes();
                ChangedEntities changedEntites = new ChangedEntities();
                List<Section> finalSections = new List<Section>();

                // A selection that is neither a Section nor a Node returns here after the old
                // meshes were removed, so nothing is redrawn and _renderedGuids keeps its old ids.
                if (_mainForm.ShowOnlyCurrentObjects && sections.Length > 50)
                {
                    List<Section> currentSections = null;
                    if (_selectedObject is Section)
                    {
                        currentSections = new List<Section> { (Section)_selectedObject };
                    }
                    else if (_selectedObject is Node)
                    {
                        currentSections =
                            sections.Where(x => x.ToNodeReference == _selectedObject.Id ||
                                                x.FromNodeReference == _selectedObject.Id).ToList();
                    }
                    else
                    {
                        return;
                    }

                    HashSet<Guid> AddedPks = new HashSet<Guid>();
                    HashSet<Guid> unprocessedSections = new HashSet<Guid>(currentSections.Select(x => x.Id));
                    // Walks the chain of references. Example: with A selected, B referring to A
                    // and C referring to B, finalSections becomes B and C, and then A is added
                    // after the loop. AddedPks stops any section from being added twice.
                    while (unprocessedSections.Any())
                    {
                        Guid currentSectionId = unprocessedSections.First();
                        foreach (var section in sectionsByRef[currentSectionId])
                        {
                            if (!AddedPks.Contains(section.Id))
                            {
                                finalSections.Add(section);
                                AddedPks.Add(section.Id);
                                unprocessedSections.Add(section.Id);
                            }
                        }

                        unprocessedSections.Remove(currentSectionId);
                    }
                    finalSections.AddRange(currentSections);

                    // Adds the one section that the first current section refers to, so its parent
                    // is shown too.
                    if (currentSections?.FirstOrDefault()?.SectionReference is Guid refId &&
                        _vxConnector.GetGisObject(refId, EntityType.Section) is Section refSec)
                    {
                        finalSections.Add(refSec);
                    }

                    // The current sections' ids are added so their inspections are kept; the
                    // referenced parent section is not in AddedPks, so its inspections are left
                    // out.
                    AddedPks.UnionWith(currentSections.Select(x => x.Id));
                    sectionInspections = sectionInspections.Where(x => AddedPks.Contains(x.ParentId)).ToArray();
                    var secinspPks = new HashSet<Guid>(sectionInspections.Select(x => x.Id));
                    sectionMeasurements = sectionMeasurements.Where(x => secinspPks.Contains(x.InspectionId)).ToArray();
                    observations = observations.Where(x => secinspPks.Contains(x.ParentId)).ToArray();

                    // Keeps the nodes at either end of any final section, and the node
                    // observations that belong to node inspections of those nodes.
                    var nodePks = new HashSet<Guid>(finalSections.SelectMany(x => new[] { x.FromNodeReference, x.ToNodeReference }).Distinct());
                    nodes = nodes.Where(x => nodePks.Contains(x.Id)).ToArray();
                    var nodInspsPks = new HashSet<Guid>(
                        _vxConnector.GetGisObjects(EntityType.NodeInspection).Cast<NodeInspection>().Where(x => nodePks.Contains(x.ParentId)).Select(x => x.Id));
                    nodeObservations = nodeObservations.Where(x => nodInspsPks.Contains(x.ParentId)).ToArray();
                }
                else
                {
                    // Without filtering, every section the connector returns is drawn.
                    finalSections = _vxConnector.GetGisObjects(EntityType.Section).OfType<Section>().ToList();
                }

                if (RenderSettings.Instance.Translation.IsZero)
                {
                    UpdateTranslation(nodes, finalSections);
                }

                // Rebuilt from the filtered collections before rendering. sectionMeasurements only
                // adds ids here, because measurement shapes are built by
                // RenderMeasurementsForSection and UpdateData.
                _renderedGuids.Clear();
                _renderedGuids.UnionWith(finalSections.Select(x => x.Id));
                _renderedGuids.UnionWith(sectionInspections.Select(x => x.Id));
                _renderedGuids.UnionWith(sectionMeasurements.Select(x => x.Id));
                _renderedGuids.UnionWith(nodes.Select(x => x.Id));
                _renderedGuids.UnionWith(observations.Select(x => x.Id));
                _renderedGuids.UnionWith(nodeObservations.Select(x => x.Id));


                // Progress is not shown for a full redraw, so the callbacks do nothing.
                UpdateSectionShapes(finalSections, x => { }, selectedGuids, changedEntites);
                UpdateInspectionShapes(sectionInspections, x => { }, selectedGuids, changedEntites);
                UpdateNodeShapes(nodes, x => { }, selectedGuids, changedEntites, GetNodesObservationsReferences(observations), finalSections);
                UpdateObservationShapes(observations, x => { }, selectedGuids, changedEntites);
                UpdateObservationShapes(nodeObservations, x => { }, selectedGuids, changedEntites);
                UpdateEntites(changedEntites);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "Error during redrawing all entities");
            }
            finally
            {
                _viewPortLayout.ResumeLayout();
                if (renderedLockTaken)
                {
                    Monitor.Exit(_lockRendered);
                }
            }
        }

        /// <summary>
        /// Returns Size1TemplateUnit of the first section starting or ending at the node, or null
        /// when none does; it scans sections once per node.
        /// </summary>
        private double? GetSectionWidth(IEnumerable<Section> sections, Guid nodeRef)
        {
            return sections.FirstOrDefault(s => s.ToNodeReference == nodeRef || s.FromNodeReference == nodeRef)?.Size1TemplateUnit;
        }

        /// <summary>
        /// Distinct node ids referenced by observations; Guid.Empty references are left out.
        /// </summary>
        private HashSet<Guid> GetNodesObservationsReferences(IEnumerable<Observation> observations)
        {
            return observations.Where(o => o.CONNodeReference != default).Select(o => o.CONNodeReference).ToHashSet();
        }

        /// <summary>
        /// Updates the label text of every node the connector holds, whether drawn or not.
        /// </summary>
        internal void UpdateNodeLabelsText()
        {
            var nodes = _vxConnector.GetGisObjects(EntityType.Node).Cast<Node>();
            foreach (var node in nodes)
            {
                NodeRenderer.UpdateNodeLabel(_viewPortLayout, node);
            }
        }

        /// <summary>
        /// Updates the label text of every section the connector holds, whether drawn or not.
        /// </summary>
        internal void UpdateSectionLabelsText()
        {
            var sections = _vxConnector.GetGisObjects(EntityType.Section).Cast<Section>();
            foreach (var section in sections)
            {
                SectionRenderer.UpdateSectionLabel(_viewPortLayout, section);
            }
        }

        /// <summary>
        /// Returns an empty string when no project is loaded; otherwise the project's Module\Map
        /// folder, joined with a backslash.
        /// </summary>
        internal string GetVxMapModulePath()
        {
            if (Project == null)
            {
                return string.Empty;
            }
            return $"{System.IO.Path.Combine(Project.Path, @"Module\Map")}";
        }

        /// <summary>
        /// Called from the background thread. A null box, for example one not yet shown by the
        /// toggle, is ignored. Otherwise the call is posted back to the UI thread with BeginInvoke,
        /// so the caller does not wait, and that second call sets the value.
        /// </summary>
        internal static void UpdateProgressBox(ProgressBox progressBoxControl, int progress)
        {
            if (progressBoxControl == null)
            {
                return;
            }

            if (progressBoxControl.InvokeRequired)
            {
                progressBoxControl.BeginInvoke(new Action(() => UpdateProgressBox(progressBoxControl, progress)));
                return;
            }

            progressBoxControl.Progesss = progress;
        }
    }
}
