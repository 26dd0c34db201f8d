/*
 * A binding list of grid view models whose columns are not read from T's properties but from a
 * static cache of property descriptors kept per layer name. PreparePropertyDescriptors must run
 * for a layer before any list for that layer is built, because the constructor indexes the cache
 * directly. The constructor takes the cached array itself, stamps the list's runtime type on each
 * descriptor and makes the list read-only to bound controls. OnGetValue and OnSetValue
 * subscriptions are passed on to those shared descriptors, so a handler serves every list of that
 * layer. Bulk loads add items silently and then raise a single Reset. Each subclass fixes its
 * layer key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TORLATIX.ValvaRia.SDK.GIS.Extensions;
using TORLATIX.ValvaRia.SDK.GIS.Model;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class GisModelBindingList<T> : BindingList<T>, ITypedList where T : IGridViewModel
    {
        /// <summary>
        /// This is the array stored in the cache, so its descriptors are shared with every other
        /// list built for the same layer name.
        /// </summary>
        protected PropertyDescriptor[] propertyDescriptors = null;
        protected string name = null;
        /// <summary>
        /// Adding a handler subscribes it on each cached descriptor, so it is not tied to this list
        /// instance; remove it with the same delegate to detach it from all of them.
        /// </summary>
        public event EventHandler<OnGetValueEventArgs> OnGetValue
        {
            add
            {
                propertyDescriptors.ForEach((x) =>
                {
                    if (x is GridViewModelPropertyDescriptor gridProperty)
                        gridProperty.OnGetValue += value;
                });
            }
            remove
            {
                propertyDescriptors.ForEach((x) =>
                {
                    if (x is GridViewModelPropertyDescriptor gridProperty)
                        gridProperty.OnGetValue -= value;
                });
            }
        }
        public event EventHandler<OnSetValueEventArgs> OnSetValue
        {
            add
            {
                propertyDescriptors.ForEach((x) =>
                {
                    if (x is GridViewModelPropertyDescriptor gridProperty)
                        gridProperty.OnSetValue += value;
                });
            }
            remove
            {
                propertyDescriptors.ForEach((x) =>
                {
                    if (x is GridViewModelPropertyDescriptor gridProperty)
                        gridProperty.OnSetValue -= value;
                });
            }
        }

        /// <summary>
        /// Call PreparePropertyDescriptors for layerName first, because an unknown name makes the
        /// dictionary lookup throw KeyNotFoundException.
        /// </summary>
        protected GisModelBindingList(string layerName)
        {
            name = layerName;
            propertyDescriptors = GridViewModelPropertyDesciptors.GisGridsPropertyDescriptors[layerName];
            var parentType = GetType();
            // The cast holds because PreparePropertyDescriptors only stores
            // GridViewModelPropertyDescriptor instances; since these are shared, the list built
            // most recently for a layer sets ComponentType for all of them.
            propertyDescriptors.ForEach(x => ((GridViewModelPropertyDescriptor)x).SetComponentType(parentType));

            // These flags govern what bound controls may do (AddNew, edit, remove); code can still
            // fill the list through base.Add.
            AllowNew = false;
            AllowEdit = false;
            AllowRemove = false;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return name;
        }

        /// <summary>
        /// With no accessors the top-level columns are returned. Otherwise the Name of the last
        /// accessor, which is a column's DBKey, is looked up as a layer key, so a child-list column
        /// named after a prepared layer exposes that layer's columns. An unknown key gives an empty
        /// collection.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            if (listAccessors == null)
            {
                return new PropertyDescriptorCollection(propertyDescriptors);
            }
            else
            {
                if (GridViewModelPropertyDesciptors.GisGridsPropertyDescriptors.TryGetValue(listAccessors.Last().Name, out var pDescriptors))
                {
                    return new PropertyDescriptorCollection(pDescriptors);
                }
            }
            return new PropertyDescriptorCollection(new PropertyDescriptor[0]);
        }

        /// <summary>
        /// Clear goes through ClearItems, which releases every item and may raise its own Reset.
        /// The new items are then added silently, and a second Reset follows. If data is null, the
        /// foreach throws after the list has already been cleared.
        /// </summary>
        public void ReplaceWith(IList<T> data)
        {
            this.Clear();
            RaiseListChangedEvents = false;
            foreach (var item in data)
            {
                base.Add(item);
            }
            RaiseListChangedEvents = true;
            // A Reset with index -1 makes bound grids re-read the whole list rather than one row.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Appends the items without clearing the list. A Reset is raised even when data is empty,
        /// and the events flag ends up true whatever it was before.
        /// </summary>
        public void AddRange(IEnumerable<T> data)
        {
            RaiseListChangedEvents = false;
            foreach (var item in data)
            {
                base.Add(item);
            }
            RaiseListChangedEvents = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        /// <summary>
        /// Every item releases its references before removal. The events flag is switched off while
        /// that runs and is then put back to its earlier value rather than forced to true, so
        /// base.ClearItems raises its Reset only if the caller had events on.
        /// </summary>
        protected override void ClearItems()
        {
            var raiseEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            foreach (var item in Items)
            {
                item.ReleaseReferences();
            }
            RaiseListChangedEvents = raiseEvents;
            base.ClearItems();
        }
    }
    /// <summary>
    /// Cache of visible-column descriptors keyed by layer name, filled before lists are
    /// constructed. A later call for the same name replaces the entry, but lists already built keep
    /// the array they took.
    /// </summary>
    static class GridViewModelPropertyDesciptors
    {
        public static Dictionary<string, PropertyDescriptor[]> GisGridsPropertyDescriptors = new Dictionary<string, PropertyDescriptor[]>();
        /// <summary>
        /// Hidden columns are dropped and the rest keep their input order; one descriptor is
        /// created for each remaining column.
        /// </summary>
        public static void PreparePropertyDescriptors(IEnumerable<ShapeFieldDefinition> columns, string name)
        {
            var propertyDesciptors = columns
                 .Where(column => !column.IsHidden)
                 .Select(column => new GridViewModelPropertyDescriptor(column))
                .ToArray();
            GisGridsPropertyDescriptors[name] = propertyDesciptors;
        }


    }
    /// <summary>
    /// The subclasses all follow the same pattern: the base constructor binds the fixed layer key,
    /// and the items constructor then calls AddRange, so that layer's descriptors must already be
    /// prepared.
    /// </summary>
    public class SectionList : GisModelBindingList<SectionViewModel> { public SectionList() : base("ValvaRia_Sections") { } public SectionList(IEnumerable<SectionViewModel> items) : base("ValvaRia_Sections") { AddRange(items); } }
    public class SectionInspectionList : GisModelBindingList<SectionInspectionViewModel> { public SectionInspectionList(IEnumerable<SectionInspectionViewModel> items) : base("ValvaRia_Inspections") { AddRange(items); } public SectionInspectionList() : base("ValvaRia_Inspections") { } }
    public class SectionMeasurementList : GisModelBindingList<SectionMeasurementViewModel> { public SectionMeasurementList(IEnumerable<SectionMeasurementViewModel> items) : base("ValvaRia_SectionMeasurments") { AddRange(items); } public SectionMeasurementList() : base("ValvaRia_SectionMeasurments") { } }
    public class SectionObservationList : GisModelBindingList<SectionObservationViewModel> { public SectionObservationList(IEnumerable<SectionObservationViewModel> items) : base("ValvaRia_Observations") { AddRange(items); } public SectionObservationList() : base("ValvaRia_Observations") { } }

    public class NodeList : GisModelBindingList<NodeViewModel> { public NodeList(IEnumerable<NodeViewModel> items) : base("ValvaRia_Manholes") { AddRange(items); } public NodeList() : base("ValvaRia_Manholes") { } }
    public class NodeInspectionList : GisModelBindingList<NodeInspectionViewModel> { public NodeInspectionList(IEnumerable<NodeInspectionViewModel> items) : base("ValvaRia_Manhole_Inspections") { AddRange(items); } public NodeInspectionList() : base("ValvaRia_Manhole_Inspections") { } }
    public class NodeObservationList : GisModelBindingList<NodeObservationViewModel> { public NodeObservationList(IEnumerable<NodeObservationViewModel> items) : base("ValvaRia_Manhole_Observations") { AddRange(items); } public NodeObservationList() : base("ValvaRia_Manhole_Observations") { } }
    public class NodePartList : GisModelBindingList<NodePartViewModel> { public NodePartList(IEnumerable<NodePartViewModel> items) : base("ValvaRia_Manhole_Parts") { AddRange(items); } public NodePartList() : base("ValvaRia_Manhole_Parts") { } }

    public class WorkOrderList : GisModelBindingList<WorkOrderViewModel> { public WorkOrderList(IEnumerable<WorkOrderViewModel> items) : base("ValvaRia_WorkOders") { AddRange(items); } public WorkOrderList() : base("ValvaRia_WorkOders") { } }
    public class RemediationList : GisModelBindingList<RemediationViewModel> { public RemediationList(IEnumerable<RemediationViewModel> items) : base("ValvaRia_Remediations") { AddRange(items); } public RemediationList() : base("ValvaRia_Remediations") { } }



}
