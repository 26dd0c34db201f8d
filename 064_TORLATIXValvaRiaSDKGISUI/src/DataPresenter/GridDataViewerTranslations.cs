/*
 * Holds the English default texts for a grid data viewer: button captions, row filter choices, map
 * layer names, dialog labels and validation messages. Each text is a public, writable field with a
 * starting value. A caller can create an instance and replace any field before using it, and a
 * field left unchanged keeps its English text. Nothing in the class reads or changes these values.
 */
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter
{
    public class GridDataViewerTranslations
    {
        /// <summary>
        /// Captions for actions on the selected grid row, plus the message shown when an action
        /// needs a row and none is selected.
        /// </summary>
        public string CenterOnShapeButton = "Center on shape";
        public string ZoomToShapeButton = "Zoom to shape";
        public string ShowInVxButton = "Show in ValvaRia VX";
        public string FilterSelectionButton = "Filter selection in grid";
        public string FlashShapeButton = "Flash shape";
        public string ShowAllColumns = "Show all columns";
        /// <summary>
        /// Filter choices for the grid rows: with or without a shape, all rows, or only rows with
        /// errors or with warnings.
        /// </summary>
        public string WithShapeOption = "with shape";
        public string WithoutShapeOption = "without shape";
        public string ShowAllOption = "show all";
        public string WithErrorOption = "only with errors";
        public string WithWarningOption = "only with warnings";
        public string SelectRowFirstMessage = "Please select row on grid";
        /// <summary>
        /// Display names for the map layers, one for each kind of item.
        /// </summary>
        public string SectionLayerName = "ValvaRia Sections";
        public string InspectionsLayerName = "ValvaRia Section Inspections";
        public string ObservationsLayerName = "ValvaRia Section Observations";
        public string NodeLayerName = "ValvaRia Manholes";
        public string NodeOriginalLayerName = "ValvaRia Original Manholes";
        public string NodeInspectionsLayerName = "ValvaRia Manhole Inspections";
        public string NodeObservationsLayerName = "ValvaRia Manhole Observations";
        public string NodePartsLayerName = "ValvaRia Manhole Parts";
        public string RemediationLayerName = "ValvaRia Remediations";
        public string WorkOrdersLayerName = "ValvaRia WorkOrders";

        public string ValidationDialogText = "Validation results";
        public string LayerLabel = "Layer";
        public string ShowLabel = "Show";

        /// <summary>
        /// Messages that tell where a shape came from, as opposed to the ones below that report
        /// missing or invalid data.
        /// </summary>
        public string ValidationFlagsPassedValidation = "No problems found";
        public string ValidationFlagsShapeFromExtenalSource = "Shape is imported from external source.";
        public string ValidationFlagsShapeModifiedManualy = "Shape was modified by user.";
        public string ValidationFlagsShapeFromCalculation = "Shape is calculated from observations.";
        public string ValidationFlagsShape3dgsMeasurement = "Shape was measured during inspection.";

        public string ValidationFlagsMissingCoordinates = "Missing shape data.";
        public string ValidationFlagsInvalidCoordinates = "Item contains invalid shape data.";
        public string ValidationFlagsMissingZCoordinage = "Shape is missing at least one Z coordinate.";
        public string ValidationFlagsInvalidHeight = "Height value is missing or is invalid.";
        public string ValidationFlagsInvalidLength = "Length value is missing or is invalid.";
        public string ValidationFlagsInvalidSize1 = "Missing item size.";
        public string ValidationFlagsLateralMissingSectionReference = "Missing reference to connected section.";
        public string ValidationFlagsLateralMissingStartObservation = "Missing lateral connection observation.";
        public string ValidationFlagsLateralMissingStartDirection = "Not enough data to calculate latera start direction. Calculated shape can be drawn in wrong direction.";
        /// <summary>
        /// Composite format text in which {0} takes the rejected angle and {1} the expected range;
        /// passing it to string.Format with fewer than two arguments throws FormatException.
        /// </summary>
        public string ValidationFlagsLateralInvalidConnectionAngle = "{0} is invalid connection angle. Expected value should be in range {1}";

        public string ValidationFlagsInvalidBendData = "Invalid clock position or bend angle.";

    }
}
