/*
 * Prepares data for the grid viewer. It turns GIS objects into typed lists of view models,
 * replaces known layer names with translated captions, and turns validation results into rows of
 * severity and translated text. The data provider given at construction goes into every view model
 * created, and the translations object supplies all captions and messages. Each method works only
 * on its argument, so they can be called in any order.
 */
using TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using TORLATIX.ValvaRia.SDK.GIS.UI.DataPresenter;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.UI.FormServices
{
    internal class GridDataViewerService
    {
        private readonly VxGridDataProvider _dataProvider;
        private readonly GridDataViewerTranslations _translations;

        public GridDataViewerService(VxGridDataProvider dataProvider, GridDataViewerTranslations translations)
        {
            _dataProvider = dataProvider;
            _translations = translations;
        }

        /// <summary>
        /// Empty input gives null. The list type is chosen from the first item's EntityType alone,
        /// and every item is wrapped with that same view model. For example, [Node, Node] becomes a
        /// NodeList of two NodeViewModel objects. Entity types not listed give null.
        /// </summary>
        public ITypedList CreateTypedList(List<IGisObject> items)
        {
            if (items.Count == 0)
            {
                return null;
            }

            var firstItem = items[0];
            switch (firstItem.EntityType)
            {
                case MQ.EntityType.Section:
                    return new SectionList(items.Select(x => new SectionViewModel(x, _dataProvider)));
                case MQ.EntityType.SectionInspection:
                    return new SectionInspectionList(items.Select(x => new SectionInspectionViewModel(x, _dataProvider)));
                case MQ.EntityType.SectionObservation:
                    return new SectionObservationList(items.Select(x => new SectionObservationViewModel(x, _dataProvider)));
                case MQ.EntityType.Node:
                    return new NodeList(items.Select(x => new NodeViewModel(x, _dataProvider)));
                case MQ.EntityType.NodeInspection:
                    return new NodeInspectionList(items.Select(x => new NodeInspectionViewModel(x, _dataProvider)));
                case MQ.EntityType.NodeObservation:
                    return new NodeObservationList(items.Select(x => new NodeObservationViewModel(x, _dataProvider)));
                // GeoArea objects are shown as work orders, and JobPosition objects as
                // remediations.
                case MQ.EntityType.GeoArea:
                    return new WorkOrderList(items.Select(x => new WorkOrderViewModel(x, _dataProvider)));
                case MQ.EntityType.JobPosition:
                    return new RemediationList(items.Select(x => new RemediationViewModel(x, _dataProvider)));
                default:
                    return null;
            }
        }

        /// <summary>
        /// Captions are changed in place on the given items.
        /// </summary>
        public void ApplyLayerTranslations(List<AvailableLayerItem> layers)
        {
            foreach (var layer in layers)
            {
                // Names must match exactly, including case. A layer with any other name keeps its
                // caption.
                switch (layer.LayerName)
                {
                    case "ValvaRia_Sections":
                        layer.LayerCaption = _translations.SectionLayerName;
                        break;
                    case "ValvaRia_Inspections":
                        layer.LayerCaption = _translations.InspectionsLayerName;
                        break;
                    case "ValvaRia_Observations":
                        layer.LayerCaption = _translations.ObservationsLayerName;
                        break;
                    case "ValvaRia_Manholes":
                        layer.LayerCaption = _translations.NodeLayerName;
                        break;
                    case "ValvaRia_Manhole_Inspections":
                        layer.LayerCaption = _translations.NodeInspectionsLayerName;
                        break;
                    case "ValvaRia_Manhole_Observations":
                        layer.LayerCaption = _translations.NodeObservationsLayerName;
                        break;
                    case "ValvaRia_Manhole_Parts":
                        layer.LayerCaption = _translations.NodePartsLayerName;
                        break;
                    case "ValvaRia_Remediations":
                        layer.LayerCaption = _translations.RemediationLayerName;
                        break;
                    case "ValvaRia_WorkOders":
                        layer.LayerCaption = _translations.WorkOrdersLayerName;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one display row per validation entry on the grid item.
        /// </summary>
        public List<GisObjectValidationItemViewModel> PrepareValidationModel(IGridViewModel gridItem)
        {
            // A null ValidationResult makes the Count check throw.
            var validationResult = gridItem.ValidationResult;
            if (validationResult.Count == 0)
            {
                // An empty result is replaced by a fresh list, so the grid item's own list is not
                // touched, and SetPassedValidationIfEmpty fills that new list.
                validationResult = new List<GisObjectValidationItem>();
                validationResult.SetPassedValidationIfEmpty();
            }

            // The rows come out in the same order as the validation entries.
            var validationModel = validationResult
                .Select(validationRow =>
                {
                    // A flag with no case below keeps this empty text but still produces a row.
                    var text = string.Empty;
                    switch (validationRow.Flag)
                    {
                        case ValidationFlag.InvalidCoordinates:
                            text = _translations.ValidationFlagsInvalidCoordinates;
                            break;
                        case ValidationFlag.InvalidHeight:
                            text = _translations.ValidationFlagsInvalidHeight;
                            break;
                        case ValidationFlag.InvalidLength:
                            text = _translations.ValidationFlagsInvalidLength;
                            break;
                        case ValidationFlag.InvalidSize1:
                            text = _translations.ValidationFlagsInvalidSize1;
                            break;
                        case ValidationFlag.LateralInvalidConnectionAngle:
                            // The invalid value fills placeholder {0} and the expected value fills
                            // {1}. Where they appear depends on the translated format string.
                            text = string.Format(_translations.ValidationFlagsLateralInvalidConnectionAngle, validationRow.InvalidValue, validationRow.ExpectedValue);
                            break;
                        case ValidationFlag.LateralMissingSectionReference:
                            text = _translations.ValidationFlagsLateralMissingSectionReference;
                            break;
                        case ValidationFlag.LateralMissingStartDirection:
                            text = _translations.ValidationFlagsLateralMissingStartDirection;
                            break;
                        case ValidationFlag.LateralMissingStartObservation:
                            text = _translations.ValidationFlagsLateralMissingStartObservation;
                            break;
                        case ValidationFlag.MissingCoordinates:
                            text = _translations.ValidationFlagsMissingCoordinates;
                            break;
                        case ValidationFlag.MissingZCoordinage:
                            text = _translations.ValidationFlagsMissingZCoordinage;
                            break;
                        case ValidationFlag.PassedValidation:
                            text = _translations.ValidationFlagsPassedValidation;
                            break;
                        case ValidationFlag.Shape3dgsMeasurement:
                            text = _translations.ValidationFlagsShape3dgsMeasurement;
                            break;
                        case ValidationFlag.ShapeFromCalculation:
                            text = _translations.ValidationFlagsShapeFromCalculation;
                            break;
                        case ValidationFlag.ShapeFromExtenalSource:
                            text = _translations.ValidationFlagsShapeFromExtenalSource;
                            break;
                        case ValidationFlag.ShapeModifiedManualy:
                            text = _translations.ValidationFlagsShapeModifiedManualy;
                            break;
                        case ValidationFlag.InvalidBendData:
                            text = _translations.ValidationFlagsInvalidBendData;
                            break;
                    }
                    return new GisObjectValidationItemViewModel(validationRow, text);
                })
                .ToList();

            return validationModel;
        }
    }
}
