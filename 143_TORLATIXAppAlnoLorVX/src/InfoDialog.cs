/*
 * Shows a grid of GIS data next to the 3D editor and ties it to the main form's selection. The
 * first call to UpdateData binds the parent form and sets the grid's translated labels and its
 * data provider from the VX connector. Later calls only refresh the content: they show the
 * selected 3D object or, with no selection, the sections layer. Two grid buttons call back into
 * the dialog: one pushes the main form's selection into the grid, and the other fits the main
 * viewport to the entities drawn for a row. Both handlers read _parentForm, so they rely on
 * UpdateData having run first.
 */
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;
using TORLATIX.App.AlnoLor.VX.Infrastructure;
using TORLATIX.Core;
using Translation = TORLATIX.Core.Translation;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.AlnoLor.VX
{
    public partial class InfoDialog : Form
    {
        /// <summary>
        /// Scope for every translation lookup here; each Txt call pairs it with a key and an
        /// English fallback text.
        /// </summary>
        const string CLASS_NAME = "TORLATIX.App.AlnoLor.VX.InfoDialog";
        #region Variables

        /// <summary>
        /// Parent form
        /// </summary>
        private MainForm _parentForm;
        #endregion

        #region Constructors

        /// <summary>
        /// Construct this dialog
        /// </summary>
        public InfoDialog()
        {
            InitializeComponent();
            // Replaces the designer icon with the icon of the running executable.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

            // When the form is hosted by the designer, translation and event wiring are skipped.
            if (this.DesignMode)
                return;

            this.Text = Translation.Txt(CLASS_NAME, "FrameTitle", "Info");

            // The grid events are subscribed once per dialog instance, here in the constructor.
            this.grid.OnZoomToShapeClick += Grid_OnZoomToShapeClick;
            this.grid.OnShowSelectedClick += Grid_OnShowSelectedClick;
        }
        /// <summary>
        /// Called on show selected on grid click
        /// </summary>
        private void Grid_OnShowSelectedClick(object sender, EventArgs e)
        {
            // Checking first lets the user see a message when nothing is selected;
            // ShowSelectedOnGrid on its own would just show an empty list.
            if (_parentForm.EntitySelected != null)
            {
                this.ShowSelectedOnGrid();
            }
            else
            {
                MessageBox.Show(Translation.Txt(CLASS_NAME, "OnShowSelectedClickNothingIsSelected", "Please select 3d object"));
            }
        }

        public void ShowSelectedOnGrid()
        {
            // Does nothing unless the grid's ShowSelected option is on; with no selection it
            // passes an empty list.
            if (!this.grid.ShowSelected) return;

            var objects = new List<IGisObject>();
            if (_parentForm.EntitySelected != null)
                objects.Add(_parentForm.EntitySelected);

            this.grid.ShowObjects(objects);
        }
        /// <summary>
        /// Update the dialog data
        /// </summary>
        public void UpdateData(MainForm parentForm)
        {
            // Setup runs only on the first call; later calls ignore their parentForm argument, so
            // the dialog stays bound to the first form.
            if (_parentForm == null)
            {
                _parentForm = parentForm;
                // Translations are assigned before the data provider is attached.
                this.grid.Translations = this.PrepareTranslations();
                this.grid.DataProvider = _parentForm.VxConnector.GetGridDataProvider();
            }

            if (_parentForm.EntitySelected != null)
            {
                var list = new List<IGisObject>() { _parentForm.EntitySelected };
                this.grid.ShowObjects(list);
            }
            else
            {
                // With no selection, the grid falls back to the sections layer, found by this
                // layer id.
                this.grid.ShowLayer("ValvaRia_Sections");
            }
        }
        /// <summary>
        /// Label texts for the grid, keyed with DataViewer_ or ValidationDialog_ prefixes;
        /// translations of the connection angle text must keep the {0} and {1} placeholders.
        /// </summary>
        private GridDataViewerTranslations PrepareTranslations()
        {
            return new GridDataViewerTranslations
            {
                LayerLabel = Translation.Txt(CLASS_NAME, "DataViewer_LayerLabel", "Layer"),
                ShowLabel = Translation.Txt(CLASS_NAME, "DataViewer_ShowLabel", "Label"),
                ZoomToShapeButton = Translation.Txt(CLASS_NAME, "DataViewer_ZoomToShapeButton", "Zoom to shape"),
                ShowInVxButton = Translation.Txt(CLASS_NAME, "DataViewer_ShowInVxButton", "Show in ValvaRia VX"),
                WithShapeOption = Translation.Txt(CLASS_NAME, "DataViewer_WithShapeOption", "with shape"),
                WithoutShapeOption = Translation.Txt(CLASS_NAME, "DataViewer_WithoutShapeOption", "without shape"),
                ShowAllColumns = Translation.Txt(CLASS_NAME, "DataViewer_ShowAllColumns", "Show all columns"),
                FilterSelectionButton = Translation.Txt(CLASS_NAME, "DataViewer_FilterSelectionButton", "Filter selection in grid"),
                ShowAllOption = Translation.Txt(CLASS_NAME, "DataViewer_ShowAllOption", "all"),
                WithErrorOption = Translation.Txt(CLASS_NAME, "DataViewer_WithErrorOption", "only with errors"),
                WithWarningOption = Translation.Txt(CLASS_NAME, "DataViewer_WithWarningOption", "only with warnings"),
                SelectRowFirstMessage = Translation.Txt(CLASS_NAME, "DataViewer_SelectRowFirstMessage", "Please select row on grid"),
                SectionLayerName = Translation.Txt(CLASS_NAME, "DataViewer_SectionLayerName", "Sections"),
                InspectionsLayerName = Translation.Txt(CLASS_NAME, "DataViewer_InspectionsLayerName", "Section inspections"),
                ObservationsLayerName = Translation.Txt(CLASS_NAME, "DataViewer_ObservationsLayerName", "Section observations"),
                NodeLayerName = Translation.Txt(CLASS_NAME, "DataViewer_NodeLayerName", "Nodes"),
                NodeInspectionsLayerName = Translation.Txt(CLASS_NAME, "DataViewer_NodeInspectionsLayerName", "Node inspections"),
                NodeObservationsLayerName = Translation.Txt(CLASS_NAME, "DataViewer_NodeObservationsLayerName", "Node observations"),
                NodePartsLayerName = Translation.Txt(CLASS_NAME, "DataViewer_NodePartsLayerName", "Node parts"),
                ValidationFlagsPassedValidation = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsPassedValidation", "No problems found."),
                ValidationFlagsShapeFromExtenalSource = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsShapeFromExtenalSource", "Shape is imported from external source."),
                ValidationFlagsShapeModifiedManualy = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsShapeModifiedManualy", "Shape was modified by user."),
                ValidationFlagsShapeFromCalculation = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsShapeFromCalculation", "Shape is calculated from observations."),
                ValidationFlagsShape3dgsMeasurement = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsShape3dgsMeasurement", "Shape was measured during inspection."),
                ValidationFlagsMissingCoordinates = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsMissingCoordinates", "Missing shape data."),
                ValidationFlagsInvalidCoordinates = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsInvalidCoordinates", "Item contains invalid shape data."),
                ValidationFlagsMissingZCoordinage = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsMissingZCoordinage", "Shape is missing at least one Z coordinate."),
                ValidationFlagsInvalidHeight = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsInvalidHeight", "Height value is missing or is invalid."),
                ValidationFlagsInvalidLength = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsInvalidLength", "Length value is missing or is invalid."),
                ValidationFlagsInvalidSize1 = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsInvalidSize1", "Missing item size."),
                ValidationFlagsLateralMissingSectionReference = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsLateralMissingSectionReference", "Missing reference to connected section."),
                ValidationFlagsLateralMissingStartObservation = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsLateralMissingStartObservation", "Missing lateral connection observation."),
                ValidationFlagsLateralMissingStartDirection = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsLateralMissingStartDirection", "Not enough data to calculate lateral start direction."),
                ValidationFlagsLateralInvalidConnectionAngle = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsLateralInvalidConnectionAngle", "{0} is invalid connection angle. Expected value should be in range {1}"),
                ValidationFlagsInvalidBendData = Translation.Txt(CLASS_NAME, "ValidationDialog_ValidationFlagsInvalidBendData", "Invalid clock position or bend angle."),
            };
        }
        /// <summary>
        /// handles request to center grid row entity in 3D editor
        /// </summary>
        private void Grid_OnZoomToShapeClick(object sender, IGisObject gisObject)
        {
            // ExternalItem carries the render result for the row; rows with no render result or
            // with another type fall through to the message at the end.
            var vxItem = gisObject.ExternalItem as GisObjectEntites;
            if (vxItem != null)
            {
                var entities = new List<Entity>();
                // Shapes3D starts as an empty list, so this branch is taken unless it was set to
                // null; an empty list skips the sphere fallback and leads to the message.
                if (vxItem.Shapes3D != null)
                {
                    entities.AddRange(vxItem.Shapes3D);

                }
                else if (vxItem.Label3D != null && gisObject.Shape != null)
                {
                    //handle unknown shape. Show it as point at its centroid
                    var entity = Solid.CreateSphere(5, 16, 16);
                    // The sphere, of radius 5, is placed at the shape centroid plus the same
                    // global translation used for drawing, so it sits where the object appears; it
                    // only drives the zoom and is never added to the model.
                    var pos = gisObject.Shape.GetCentroid().ToPoint() + RenderSettings.Instance.Translation;
                    entity.Translate(pos.X, pos.Y, pos.Z);
                    entities.Add(entity);
                }

                if (entities.Count > 0)
                {
                    // The zoom fits the view to the entities gathered above for this row.
                    _parentForm.ViewportLayout.ZoomFit(entities, false);
                    // Repaints the viewport so the new view shows at once.
                    _parentForm.ViewportLayout.Invalidate();
                    return;
                }
            }
            // Reached when the row has no render result or nothing could be gathered to zoom to.
            MessageBox.Show(Translation.Txt(CLASS_NAME, "ShapeOperationMissingShape", "There is no object drawn for selected row"));
        }
        #endregion
    }
}
