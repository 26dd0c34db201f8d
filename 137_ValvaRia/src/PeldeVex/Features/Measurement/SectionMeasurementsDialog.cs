/*
 * Shows the measurements of one section in a grid and draws the selected one in an inclination
 * plot hosted beside it. ReinitializeControl replaces the shared Instance with a control wired to
 * repositories and event sources. A section change, or an added measurement resolved to its
 * section, loads measurements on a worker thread and hands them to PrepareModel. PrepareModel
 * rebuilds the row model on the UI thread. Grid events then keep one row flagged as selected, plot
 * its section, delete rows, and pass a chosen or combined measurement to the section-shape
 * handler. A lock guards the row list between event handlers and model rebuilds.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Model = ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.SharedResources;
using TORLATIX.Core;

namespace PeldeVex.Features.Measurement
{
    public partial class SectionMeasurementsDialog : UserControl
    {
        private const string CLASS_NAME = "PeldeVex.Features.Measurement.SectionMeasurementsDialog";
        /// <summary>
        /// The static initializer below creates a first Instance through the parameterless
        /// constructor, which neither builds the designer controls nor takes any dependencies; a
        /// usable control comes only from ReinitializeControl.
        /// </summary>
        private static readonly ILogger logger = Logger.Get<SectionMeasurementsDialog>(VXComponent.Map);
        public static SectionMeasurementsDialog Instance { get; private set; } = new SectionMeasurementsDialog();

        /// <summary>
        /// Stays null until the first PrepareModel call assigns it; each later call replaces it
        /// with a new model.
        /// </summary>
        private MeasurementModel _model;
        private readonly object _modelLockObject = new object();
        private IMeasurementRepository dbHandler;
        private INotifySectionChanged messageHandler;
        private IMeasurementCrudExecuted measurementCrudExecuted;
        private ISectionRepository sectionRepository;
        private IInspectionRepository inspectionRepository;
        private INodeRepository nodeRepository;
        private ILicenseProvider licenseProvider;
        private ISelectMeasurementAsSectionShape selectAsSectionShapeHandler;
        private InclinationPlot inclinationPlot;

        private const string COLUMN_ACTIONS = "Actions";

        private SectionMeasurementsDialog()
        {
        }

        /// <summary>
        /// Event subscriptions are made before the controls exist, so a section change raised
        /// during construction would reach PrepareModel early. InitializeComponent must run before
        /// InitializeTranslations and AddInclinationPlot, because both use the designer's grid and
        /// split container.
        /// </summary>
        private SectionMeasurementsDialog(IMeasurementRepository dbHandler, INotifySectionChanged messageHandler,
            ISelectMeasurementAsSectionShape selectAsSectionShapeHandler, IMeasurementCrudExecuted measurementCrudExecuted,
            ISectionRepository sectionRepository, IInspectionRepository inspectionRepository, INodeRepository nodeRepository, ILicenseProvider licenseProvider)
        {
            this.dbHandler = dbHandler;
            this.messageHandler = messageHandler;
            this.selectAsSectionShapeHandler = selectAsSectionShapeHandler;
            this.messageHandler.SectionChanged += async (s) => await MessageHandler_SectionChanged(s);
            this.measurementCrudExecuted = measurementCrudExecuted;
            this.sectionRepository = sectionRepository;
            this.nodeRepository = nodeRepository;
            this.inspectionRepository = inspectionRepository;
            this.licenseProvider = licenseProvider;

            this.measurementCrudExecuted.MeasurementAdded += async (m) => await MeasurementCrudExecuted_MeasurementAdded(m);
            this.measurementCrudExecuted.MeasurementDeleted += (m) => MeasurementCrudExecuted_MeasurementDeleted(m);

            InitializeComponent();
            InitializeTranslations();

            // Clearing the data-changed image keeps the row selector free to show the colour set
            // in measurementGrid_InitializeRow.
            measurementGrid.DisplayLayout.RowSelectorImages.DataChangedImage = null;
            this.Dock = DockStyle.Fill;

            AddInclinationPlot();
        }

        /// <summary>
        /// Removes the row whose PK matches the deleted measurement, under the same lock that
        /// PrepareModel uses when it swaps the list.
        /// </summary>
        private void MeasurementCrudExecuted_MeasurementDeleted(Measurement3D sectionMeasurement)
        {
            if (sectionMeasurement != null)
            {
                lock (_modelLockObject)
                {
                    _model.Measurements.Remove(_model.Measurements.FirstOrDefault(m => m.PK == sectionMeasurement.PK));
                }
            }
        }

        /// <summary>
        /// The repository query runs on a thread-pool thread so the UI stays responsive;
        /// PrepareModel then marshals the result back to the UI thread. A null section leaves the
        /// current rows in place.
        /// </summary>
        private async Task MessageHandler_SectionChanged(Model.Section section)
        {
            if (section != null)
            {
                await Task.Run(() =>
                {
                    var measurements = dbHandler.GetMeasurements(section.PK);
                    PrepareModel(section, measurements);
                });
            }
        }

        /// <summary>
        /// Reloads the whole list of the section that owns the new measurement, found through its
        /// inspection, instead of inserting a single row.
        /// </summary>
        private async Task MeasurementCrudExecuted_MeasurementAdded(Measurement3D sectionMeasurement)
        {
            if (sectionMeasurement != null)
            {
                var section = await Task.Run(() => sectionRepository.GetSectionByInspection(sectionMeasurement.InspectionFk));
                await MessageHandler_SectionChanged(section);
            }
        }

        /// <summary>
        /// Captions are assigned by position in the band's Columns collection, not by key, so
        /// changing the designer's column order changes which column gets which caption.
        /// </summary>
        private void InitializeTranslations()
        {
            var bandTranslation = measurementGrid.DisplayLayout.Bands[0].Columns;

            bandTranslation[0].Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colMeasurementDirection", "Direction");
            bandTranslation[1].Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "colMakeSectionShape", "Make section shape");
            bandTranslation[2].Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "MeasurementDate", "Measurement Date");

            ApplyAsSectionShape.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ApplyAsSectionShape", "Apply as section shape");
            combineMeasurementsToolStripMenuItem.Text = TORLATIX.Core.Translation.Txt(CLASS_NAME, "CombineMeasurements", "Combine measurements");
        }

        /// <summary>
        /// The section is looked up from the first grid row's inspection, not from the measurement
        /// being applied; an empty grid passes Guid.Empty. IsAbandoned comes from the section's
        /// default inspection and falls back to false when there is no section or no default
        /// inspection. An empty measurementPK is ignored.
        /// </summary>
        private void UpdateShapes(Guid measurementPK)
        {
            if (measurementPK != Guid.Empty)
            {
                var section = sectionRepository.GetSectionByInspection((measurementGrid.Rows.FirstOrDefault()?.ListObject as MeasurementRowViewModel)?.InspectionFk ?? Guid.Empty);
                Model.SectionInspection selectedMeasurementInspection = null;
                if (section != null)
                {
                    selectedMeasurementInspection = inspectionRepository.GetDefaultInspection(section.PK);
                }

                selectAsSectionShapeHandler.SelectMeasurementAsSectionShape(measurementPK, new SelectMeasurementAsSectionShapeArgs { IsAbandoned = selectedMeasurementInspection?.IsAbandoned ?? false });
            }
        }

        /// <summary>
        /// When called from the worker thread, the method re-posts itself with BeginInvoke and
        /// returns at once, so the caller does not wait for the grid to refresh. On the UI thread
        /// it builds a new model, points the binding source at the new list, and then fills that
        /// list with one view model per measurement.
        /// </summary>
        private void PrepareModel(Model.Section section, IEnumerable<Measurement3D> measurements)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new Action(() => { PrepareModel(section, measurements); }));
                return;
            }

            lock (_modelLockObject)
            {
                _model = new MeasurementModel { Section = section };
                measurementRowViewModelBindingSource.DataSource = _model.Measurements;

                _model.Measurements.AddRange(measurements.Select((measurement) => new MeasurementRowViewModel(measurement)));
            }
        }

        /// <summary>
        /// Each row's selector gets the measurement's colour. The row's accessible name is set to
        /// the measurement PK, so each row can be located by its key.
        /// </summary>
        private void measurementGrid_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            if (e.Row.ListObject is MeasurementRowViewModel vm)
            {
                e.Row.RowSelectorAppearance.BackColor = Color.FromArgb(vm.Color.A, vm.Color.R, vm.Color.G, vm.Color.B);
                e.Row.AccessibilityObject.Name = vm.PK.ToString();
            }
        }

        /// <summary>
        /// Clearing every flag first means activating a row leaves only that row marked as
        /// selected. ApplyAsSectionShape_Click relies on this flag to find its measurement.
        /// </summary>
        private void measurementGrid_AfterRowActivate(object sender, EventArgs e)
        {
            ClearSelectionFlag();

            if (measurementGrid.ActiveRow?.ListObject is MeasurementRowViewModel row)
            {
                row.IsSelected = true;
                Plot(row);
            }
        }

        private void Plot(MeasurementRowViewModel measurementRow)
        {
            var section = sectionRepository.GetSectionByInspection(measurementRow.InspectionFk);
            if (section != null)
            {
                Plot(section);
            }
        }

        /// <summary>
        /// Each missing piece (section, node key or node record) logs an error and leaves the plot
        /// unchanged instead of throwing.
        /// </summary>
        private void Plot(Model.Section section)
        {
            if (section == null)
            {
                logger.Error($"Section is null, cannot plot Z-Profile");
                return;
            }

            if (section.UpstreamNodeFK == null || section.DownstreamNodeFK == null)
            {
                logger.Error($"Section nodes are null, cannot plot Z-Profile");
                return;
            }

            var node1 = nodeRepository.GetNode(section.UpstreamNodeFK.Value);
            var node2 = nodeRepository.GetNode(section.DownstreamNodeFK.Value);
            if (node1 == null || node2 == null)
            {
                logger.Error($"One or both section nodes could not be found, cannot plot Z-Profile");
                return;
            }

            // Only a lateral section ending at a connector node gets an offset. It is the parent
            // section's Size1 divided by 1000; for example, a parent size of 300 gives 0.3. It
            // stays 0.0 when there is no parent or the parent has no size.
            var lateralDrawingSizeModifier = 0.0;
            if (section.IsLateral && node2.IsConnectorNode)
            {
                if (section.ParentSectionId != null)
                {
                    var parentSection = sectionRepository.GetSectionById(section.ParentSectionId);
                    lateralDrawingSizeModifier = parentSection?.Size1 / 1000d ?? 0.0;
                }
            }

            // A missing cover height on either node is plotted as 0.
            inclinationPlot.UpdateData(CreateGisSection(section), true, CreateGisNode(node1), CreateGisNode(node2), node1.CoverZ.GetValueOrDefault(), node2.CoverZ.GetValueOrDefault(), lateralDrawingSizeModifier);
        }

        /// <summary>
        /// Missing values get defaults: node depths 1.0 and offsets 0. Size1 is divided by 1000, so
        /// 250 becomes 0.25, and a missing size becomes 0.0.
        /// </summary>
        private Section CreateGisSection(Model.Section section)
        {
            var wcSection = new WCSection
            {
                OBJ_Key = section.Key,
                fromNodeDepth = section.FromNodeDepth ?? 1.0,
                toNodeDepth = section.ToNodeDepth ?? 1.0,
                FromOffset = (decimal)(section.FromOffset ?? 0),
                ToOffset = (decimal)(section.ToOffset ?? 0),
                size1 = section.Size1 / 1000d ?? 0.0,
                OBJ_Shape_WKT = section.Shape_WKT,
                OBJ_Shape = section.Shape,
            };

            var sec = new Section(wcSection);
            return sec;
        }

        /// <summary>
        /// A missing node Size1 becomes 0; the connector flag is copied so the plot can tell
        /// connector nodes apart.
        /// </summary>
        private Node CreateGisNode(Model.Node node)
        {
            var wcNode = new WCNode
            {
                OBJ_Key = node.Key,
                OBJ_Type = node.Type,
                OBJ_Shape = node.Shape,
                OBJ_Size1 = (decimal?)node.Size1 ?? 0.0m,
                OBJ_Shape_WKT = node.Shape,
            };

            return new Node(wcNode) { IsConnector = node.IsConnectorNode };
        }

        /// <summary>
        /// Only flags that are set are written, so rows already false do not get a redundant
        /// property assignment.
        /// </summary>
        private void ClearSelectionFlag()
        {
            lock (_modelLockObject)
            {
                foreach (var measurement in _model.Measurements)
                {
                    if (measurement.IsSelected)
                        measurement.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// The designer sets UpdateMode to OnUpdate, so without this call a checkbox edit would
        /// stay pending in the grid and not reach the view model until the row is left.
        /// </summary>
        private void measurementGrid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            measurementGrid.UpdateData();
        }

        /// <summary>
        /// Only the Actions button column deletes. The row leaves the bound list under the lock
        /// before the repository delete runs.
        /// </summary>
        private void measurementGrid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (e.Cell.Column.Key != COLUMN_ACTIONS)
            {
                return;
            }

            if (e.Cell.Row.ListObject is MeasurementRowViewModel measurementRow)
            {
                lock (_modelLockObject)
                {
                    _model.Measurements.Remove(measurementRow);
                }

                dbHandler.DeleteMeasurement(measurementRow.PK);
            }
        }

        private void measurementGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The Actions column carries no text, so this icon is the only visible content of its
            // buttons.
            e.Layout.Bands[0].Columns[COLUMN_ACTIONS].CellButtonAppearance.Image = Resources.ButtonIcon16x16("Delete");
        }

        /// <summary>
        /// The plot fills the right-hand panel of the outer split container; the left-hand panel
        /// holds the grid above the apply button.
        /// </summary>
        void AddInclinationPlot()
        {
            inclinationPlot = new TORLATIX.ValvaRia.MapAnd3DSharedUI.InclinationPlot();
            this.splitContainer1.Panel2.Controls.Add(inclinationPlot);
            this.inclinationPlot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inclinationPlot.Location = new System.Drawing.Point(0, 0);
            this.inclinationPlot.Name = "inclinationPlot";
            this.inclinationPlot.TabIndex = 0;
            inclinationPlot.BringToFront();
        }

        /// <summary>
        /// Disposes the previous instance before creating the new one, so callers holding the old
        /// reference get a disposed control. The event subscriptions made by the old instance's
        /// constructor are not removed here.
        /// </summary>
        public static SectionMeasurementsDialog ReinitializeControl(IMeasurementRepository dbHandler, INotifySectionChanged messageHandler,
            ISelectMeasurementAsSectionShape selectAsSectionShapeHandler, IMeasurementCrudExecuted measurementCrudExecuted,
            ISectionRepository sectionRepository, IInspectionRepository inspectionRepository,
            INodeRepository nodeRepository, ILicenseProvider licenseProvider)
        {
            if (Instance != null)
                Instance.Dispose();

            Instance = new SectionMeasurementsDialog(dbHandler, messageHandler, selectAsSectionShapeHandler, measurementCrudExecuted, sectionRepository, inspectionRepository, nodeRepository, licenseProvider);
            return Instance;
        }

        private void ApplyAsSectionShape_Click(object sender, EventArgs e)
        {
            // Rows are checked in grid order, and the first one flagged as selected wins; with no
            // flagged row, the method only logs a warning.
            var selectedMeasurement = measurementGrid.Rows.Cast<UltraGridRow>().Select(x => x.ListObject).OfType<MeasurementRowViewModel>().Where(x => x.IsSelected).FirstOrDefault()?.PK;
            if (selectedMeasurement.HasValue)
            {
                UpdateShapes(selectedMeasurement.Value);
            }
            else
            {
                logger.Warning("Apply As Section Shape button was clicked, but no measurement is selected");
            }
        }

        /// <summary>
        /// Hides the delete column for the embedded measurement grid.
        /// </summary>
        public void HideDeleteColumn()
        {
            this.measurementGrid.DisplayLayout.Bands[0].Columns[COLUMN_ACTIONS].Hidden = true;
        }

        /// <summary>
        /// Enables the menu item only when the combine command can run on the selected rows. The
        /// rows are matched by PK against a fresh repository load of the section found from the
        /// first selected row. With no such section, Enabled keeps its previous value.
        /// </summary>
        private void CombineMeasurementsToolStripMenuItem_VisibleChanged(object sender, EventArgs e)
        {
            IEnumerable<MeasurementRowViewModel> selectedMeasurements = measurementGrid.Selected.Rows.Cast<UltraGridRow>().Select(x => x.ListObject).OfType<MeasurementRowViewModel>();
            Model.Section section = sectionRepository.GetSectionByInspection(selectedMeasurements.FirstOrDefault()?.InspectionFk ?? Guid.Empty);
            if (section != null)
            {
                IEnumerable<Measurement3D> selectedDbMeasurements = from m in dbHandler.GetMeasurements(section.PK)
                                                                    where selectedMeasurements.Any((MeasurementRowViewModel x) => x.PK == m.PK)
                                                                    select m;
                combineMeasurementsToolStripMenuItem.Enabled = new CombineMeasurementsCommand(section, selectedDbMeasurements, dbHandler, licenseProvider, null).CanExecute(this);
            }
        }

        /// <summary>
        /// Builds the same command as the visibility check from a fresh repository load and runs
        /// it. The measurement it created last is then passed to UpdateShapes, which skips it if it
        /// is Guid.Empty.
        /// </summary>
        private void CombineMeasurementsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IEnumerable<MeasurementRowViewModel> selectedMeasurements = measurementGrid.Selected.Rows.Cast<UltraGridRow>().Select(x => x.ListObject).OfType<MeasurementRowViewModel>();
            Model.Section current = sectionRepository.GetSectionByInspection(selectedMeasurements.FirstOrDefault()?.InspectionFk ?? Guid.Empty);
            if (current != null)
            {
                IEnumerable<Measurement3D> selectedDbMeasurements = from m in dbHandler.GetMeasurements(current.PK)
                                                                    where selectedMeasurements.Any((MeasurementRowViewModel x) => x.PK == m.PK)
                                                                    select m;
                CombineMeasurementsCommand combineCommand = new CombineMeasurementsCommand(current, selectedDbMeasurements, dbHandler, licenseProvider, null);
                combineCommand.Execute(this);
                UpdateShapes(combineCommand.LastCreatedMeasurement);
            }
        }
    }
}
