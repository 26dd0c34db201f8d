/*
 * Builds grid-ready lists of GIS objects for named layers, and wraps each object in a view model
 * that holds a reference back to this provider. The constructor caches the connector's GIS data
 * and field provider, then registers property descriptors for every layer name before any list is
 * requested. The filtered overload of GetLayerData fetches objects by entity type, narrows them
 * with ApplyFilter and sorts them by SortOrder. The other two overloads return children of a
 * parent, passed either as an object or as an id, without filtering or sorting. WorkOrderViewModel
 * shows the wrapper pattern: it forwards property changes from its object and guards every member
 * against a missing object.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.MQ;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using ValvaRia.Core.Models;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class VxGridDataProvider
    {
        public VxConnector VxConnector { get; set; }

        /// <summary>
        /// Copied from the connector once, in the constructor; later changes to the connector's
        /// GisData are not seen here.
        /// </summary>
        private GisData _gisData;
        private LayerFieldsProvider _layerFieldsProvider;

        /// <summary>
        /// Descriptor registration runs here, so the descriptors for all nine layer names exist
        /// before the first GetLayerData call.
        /// </summary>
        internal VxGridDataProvider(VxConnector vxConnector)
        {
            this.VxConnector = vxConnector;
            _gisData = vxConnector.GisData;
            _layerFieldsProvider = vxConnector.LayerFieldsPovider;

            PreparePropertyDescriptors();
        }

        /// <summary>
        /// Each case fetches every object of one entity type, filters it and sorts it ascending by
        /// SortOrder. OrderBy is stable, so objects with equal SortOrder keep their fetch order. An
        /// unknown name, or a null name, reaches default and returns null.
        /// </summary>
        public ITypedList GetLayerData(string name, Filter filter)
        {
            switch (name)
            {
                case "ValvaRia_Sections":
                    {
                        IEnumerable<IGisObject> sections = _gisData.GetGisObjects(EntityType.Section);
                        // ApplyFilter returns a deferred query, so the filter runs only when the
                        // list constructor below enumerates it.
                        sections = ApplyFilter(sections, filter);
                        return new SectionList(sections.OrderBy(x => x.SortOrder).Select(x => new SectionViewModel(x, this)));
                    }
                case "ValvaRia_Inspections":
                    {
                        IEnumerable<IGisObject> inspections = _gisData.GetGisObjects(EntityType.SectionInspection);
                        inspections = ApplyFilter(inspections, filter);
                        return new SectionInspectionList(inspections.OrderBy(x => x.SortOrder).Select(x => new SectionInspectionViewModel(x, this)));
                    }
                case "ValvaRia_Observations":
                    {
                        IEnumerable<IGisObject> observations = _gisData.GetGisObjects(EntityType.SectionObservation);
                        observations = ApplyFilter(observations, filter);
                        return new SectionObservationList(observations.OrderBy(x => x.SortOrder).Select(x => new SectionObservationViewModel(x, this)));
                    }
                case "ValvaRia_Manholes":
                    {
                        IEnumerable<IGisObject> nodes = _gisData.GetGisObjects(EntityType.Node);
                        nodes = ApplyFilter(nodes, filter);
                        return new NodeList(nodes.OrderBy(x => x.SortOrder).Select(x => new NodeViewModel(x, this)));
                    }
                case "ValvaRia_Manhole_Inspections":
                    {
                        IEnumerable<IGisObject> inspections = _gisData.GetGisObjects(EntityType.NodeInspection);
                        inspections = ApplyFilter(inspections, filter);
                        return new NodeInspectionList(inspections.OrderBy(x => x.SortOrder).Select(x => new NodeInspectionViewModel(x, this)));
                    }
                case "ValvaRia_Manhole_Observations":
                    {
                        IEnumerable<IGisObject> observations = _gisData.GetGisObjects(EntityType.NodeObservation);
                        observations = ApplyFilter(observations, filter);
                        return new NodeObservationList(observations.OrderBy(x => x.SortOrder).Select(x => new NodeObservationViewModel(x, this)));
                    }
                case "ValvaRia_Manhole_Parts":
                    {
                        IEnumerable<IGisObject> parts = _gisData.GetGisObjects(EntityType.NodePart);
                        parts = ApplyFilter(parts, filter);
                        return new NodePartList(parts.OrderBy(x => x.SortOrder).Select(x => new NodePartViewModel(x, this))); ;
                    }
                case "ValvaRia_Remediations":
                    {
                        IEnumerable<IGisObject> remediations = _gisData.GetGisObjects(EntityType.JobPosition);
                        remediations = ApplyFilter(remediations, filter);
                        return new RemediationList(remediations.OrderBy(x => x.SortOrder).Select(x => new RemediationViewModel(x, this))); ;
                    }
                // The work order layer reads GeoArea objects; the name string must match the one
                // in GetAvailableLayers and PreparePropertyDescriptors exactly, including its
                // spelling.
                case "ValvaRia_WorkOders":
                    {
                        var result = _gisData.GetGisObjects(EntityType.GeoArea);
                        result = ApplyFilter(result, filter);
                        return new WorkOrderList(result.OrderBy(x => x.SortOrder).Select(x => new WorkOrderViewModel(x, this)));

                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// ShowAll has no branch and falls through to return the items unchanged. WithoutShape is
        /// the exact negation of WithShape, so every object lands in exactly one of the two sets.
        /// For example, an object with no ExternalItem and ExternalItemId 0 counts as without
        /// shape, while ExternalItemId 5 counts as with shape.
        /// </summary>
        private IEnumerable<IGisObject> ApplyFilter(IEnumerable<IGisObject> items, Filter filter)
        {
            if (filter == Filter.WithShape)
                return items.Where(x => x.ExternalItem != null || x.ExternalItemId > 0);
            if (filter == Filter.WithoutShape)
                return items.Where(x => x.ExternalItem == null && x.ExternalItemId <= 0);
            // An object passes when at least one validation item has the matching severity;
            // objects whose validation list is empty never pass.
            if (filter == Filter.WithWarning)
                return items.Where(x => x.ValidationResult.Any(x => x.Severity == Severity.Warning));
            if (filter == Filter.WithError)
                return items.Where(x => x.ValidationResult.Any(x => x.Severity == Severity.Error));

            return items;
        }

        /// <summary>
        /// The first entry has a null LayerName and an empty caption. If a caller passes that null
        /// name to GetLayerData, the switch reaches default and returns null. Captions equal the
        /// layer names.
        /// </summary>
        public List<AvailableLayerItem> GetAvailableLayers()
        {
            List<AvailableLayerItem> result = new List<AvailableLayerItem>
            {
                new AvailableLayerItem{LayerName = null, LayerCaption = string.Empty },
                new AvailableLayerItem{LayerName = "ValvaRia_Sections", LayerCaption = "ValvaRia_Sections" },
                new AvailableLayerItem{LayerName = "ValvaRia_Inspections", LayerCaption = "ValvaRia_Inspections" },
                new AvailableLayerItem{LayerName = "ValvaRia_Observations", LayerCaption = "ValvaRia_Observations" },
                new AvailableLayerItem{LayerName = "ValvaRia_Manholes", LayerCaption = "ValvaRia_Manholes" },
                new AvailableLayerItem{LayerName = "ValvaRia_Manhole_Inspections", LayerCaption = "ValvaRia_Manhole_Inspections" },
                new AvailableLayerItem{LayerName = "ValvaRia_Manhole_Observations", LayerCaption = "ValvaRia_Manhole_Observations" },
                new AvailableLayerItem{LayerName = "ValvaRia_Manhole_Parts", LayerCaption = "ValvaRia_Manhole_Parts" },
            };

            // The remediation and work order layers are offered only when the GIS data reports
            // having them, so the list holds eight, nine or ten entries.
            if (_gisData.HasRemediationData)
            {
                result.Add(new AvailableLayerItem { LayerName = "ValvaRia_Remediations", LayerCaption = "ValvaRia_Remediations" });
            }

            if (_gisData.HasWorkOrderData)
            {
                result.Add(new AvailableLayerItem { LayerName = "ValvaRia_WorkOders", LayerCaption = "ValvaRia_WorkOders" });
            }

            return result;
        }

        /// <summary>
        /// Only the manhole layer is handled here, and it always treats the parent as a Section. A
        /// parent of another runtime type makes the cast throw InvalidCastException. Any other name
        /// returns null.
        /// </summary>
        public ITypedList GetLayerData(string name, IGisObject parent)
        {
            switch (name)
            {
                case "ValvaRia_Manholes":
                    {
                        return GetSectionNodes((Section)parent);
                    }
            }

            return null;
        }

        /// <summary>
        /// Children are fetched by parent id in the order GetGisObjects yields them, with no filter
        /// and no SortOrder sort. Names without a case here fall to default and return null.
        /// </summary>
        public ITypedList GetLayerData(string name, System.Guid parentId)
        {
            switch (name)
            {
                case "ValvaRia_Inspections":
                    {
                        IEnumerable<IGisObject> inspections = _gisData.GetGisObjects(EntityType.SectionInspection, parentId);
                        var result = new SectionInspectionList(inspections.Select(x => new SectionInspectionViewModel(x, this)));
                        return result;
                    }

                case "ValvaRia_Observations":
                    {
                        IEnumerable<IGisObject> observations = _gisData.GetGisObjects(EntityType.SectionObservation, parentId);
                        var result = new SectionObservationList(observations.Select(x => new SectionObservationViewModel(x, this)));
                        return result;
                    }

                case "ValvaRia_Manholes":
                    {
                        IEnumerable<IGisObject> nodes = _gisData.GetGisObjects(EntityType.Node, parentId);
                        var result = new NodeList(nodes.Select(x => new NodeViewModel(x, this)));
                        return result;
                    }
                case "ValvaRia_Manhole_Inspections":
                    {
                        IEnumerable<IGisObject> inspections = _gisData.GetGisObjects(EntityType.NodeInspection, parentId);
                        var result = new NodeInspectionList(inspections.Select(x => new NodeInspectionViewModel(x, this)));
                        return result;
                    }
                case "ValvaRia_Manhole_Observations":
                    {
                        IEnumerable<IGisObject> observations = _gisData.GetGisObjects(EntityType.NodeObservation, parentId);
                        var result = new NodeObservationList(observations.Select(x => new NodeObservationViewModel(x, this)));
                        return result;
                    }
                case "ValvaRia_Manhole_Parts":
                    {
                        IEnumerable<IGisObject> parts = _gisData.GetGisObjects(EntityType.NodePart, parentId);
                        var result = new NodePartList(parts.Select(x => new NodePartViewModel(x, this)));
                        return result;
                    }
                case "ValvaRia_Remediations":
                    {
                        IEnumerable<IGisObject> remediations = _gisData.GetGisObjects(EntityType.JobPosition, parentId);
                        var result = new RemediationList(remediations.Select(x => new RemediationViewModel(x, this)));
                        return result;
                    }
                default:
                    return null;
            }
        }

        /// <summary>
        /// Looks up the section's two end nodes in the order from, then to, so the list holds zero,
        /// one or two entries. A reference that resolves to no node is skipped. If both references
        /// resolve to the same node, it is added twice, because nothing removes duplicates.
        /// </summary>
        private NodeList GetSectionNodes(Section section)
        {
            NodeList result = new NodeList();

            IGisObject item = _gisData.GetGisObject(section.FromNodeReference, EntityType.Node);
            if (item != null)
            {
                result.Add(new NodeViewModel(item, this));
            }

            item = _gisData.GetGisObject(section.ToNodeReference, EntityType.Node);
            if (item != null)
            {
                result.Add(new NodeViewModel(item, this));
            }

            return result;
        }

        /// <summary>
        /// Each call pairs one field set from the field provider with the layer name that
        /// GetLayerData switches on, so a renamed layer must be changed in both places.
        /// </summary>
        private void PreparePropertyDescriptors()
        {
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.SectionShapeFields, "ValvaRia_Sections");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.InspectionShapeFields, "ValvaRia_Inspections");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.ObservationShapeFields, "ValvaRia_Observations");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.NodeShapeFields, "ValvaRia_Manholes");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.NodeInspectionShapeFields, "ValvaRia_Manhole_Inspections");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.NodePartsShapeFields, "ValvaRia_Manhole_Parts");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.NodeObservationShapeFields, "ValvaRia_Manhole_Observations");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.GeoareaShapeFields, "ValvaRia_WorkOders");
            GridViewModelPropertyDesciptors.PreparePropertyDescriptors(_layerFieldsProvider.RemediationShapeFields, "ValvaRia_Remediations");
        }

        /// <summary>
        /// Selects which objects ApplyFilter keeps. WithShape and WithoutShape test for an external
        /// item, and WithError and WithWarning test validation severities.
        /// </summary>
        public enum Filter
        {
            ShowAll,
            WithShape,
            WithoutShape,
            WithError,
            WithWarning
        }
    }

    /// <summary>
    /// Wraps one GeoArea object for a grid row. Every member returns a neutral value when no object
    /// is set, which happens after the parameterless constructor.
    /// </summary>
    public class WorkOrderViewModel : IGridViewModel, INotifyPropertyChanged
    {
        private IGisObject _workOrder;
        private VxGridDataProvider _dataProvider;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Same shape rule as the WithShape filter; without a work order there is no shape.
        /// </summary>
        public bool HasShape { get => _workOrder != null && (_workOrder.ExternalItem != null || _workOrder.ExternalItemId > 0); }
        /// <summary>
        /// When no work order is set, a new empty list is returned on each call, so items added to
        /// it are not kept.
        /// </summary>
        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_workOrder == null)
                {
                    return new List<GisObjectValidationItem>();
                }

                return _workOrder.ValidationResult;
            }
        }

        /// <summary>
        /// True when any validation item is an error or a warning. With no work order, the list is
        /// empty and this is false.
        /// </summary>
        public bool HasErrorsOrWanings
        {
            get
            {
                return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning);
            }
        }

        public WorkOrderViewModel()
        {
        }

        /// <summary>
        /// Subscribing here makes the GIS object hold a reference to this view model until
        /// ReleaseReferences removes the handler. A null workOrder throws at the subscription.
        /// </summary>
        public WorkOrderViewModel(IGisObject workOrder, VxGridDataProvider dataProvider)
        {
            _workOrder = workOrder;
            _dataProvider = dataProvider;
            _workOrder.PropertyChanged += OnGisObjectPropertyChanged;
        }

        /// <summary>
        /// Delegates the lookup of the field's value to the wrapped object, and returns null when
        /// there is none.
        /// </summary>
        public object GetValue(ShapeFieldDefinition field)
        {
            if (_workOrder != null)
            {
                return _workOrder.GetValue(field);
            }

            return null;
        }

        public IGisObject GetGisObject()
        {
            return _workOrder;
        }

        /// <summary>
        /// Re-raises the event with this view model as sender and the same arguments, so a grid
        /// bound to the row sees changes to the wrapped object.
        /// </summary>
        void OnGisObjectPropertyChanged(object senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Removes the handler added in the constructor, so the GIS object no longer holds a
        /// reference to this view model. A second call is harmless, because removing a handler that
        /// is not attached does nothing.
        /// </summary>
        public void ReleaseReferences()
        {
            if (_workOrder != null)
            {
                _workOrder.PropertyChanged -= OnGisObjectPropertyChanged;
            }
        }
    }
}
