/*
 * Holds ProjectSummarySection entries as a read-only IBindingList for Windows Forms binding, where
 * adding, editing, removing, searching and indexing are unsupported. ApplySort records the sort
 * state, reorders in place for OBJ_Profile or OBJ_SortOrder, then raises a Reset notification.
 * RemoveSort returns the list to ascending OBJ_SortOrder. ListChanged fires only from these two
 * methods, not when items are added through List methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting.Base.Reports;

namespace TORLATIX.ValvaRia.Reporting.Base.Models;

public class LL_List_ProjectSummarySection : List<ProjectSummarySection>, IBindingList, IList, ICollection, IEnumerable
{
    protected bool m_isSorted;
    protected ListSortDirection m_sortDirection;
    protected PropertyDescriptor m_propertyDescriptor;
    /// <summary>
    /// One Reset event with index -1 is reused for every notification, so bound controls reread the
    /// whole list.
    /// </summary>
    protected ListChangedEventArgs resetEvent = new ListChangedEventArgs(ListChangedType.Reset, -1);

    public void AddIndex(PropertyDescriptor property)
    {
        throw new NotSupportedException();
    }

    public object AddNew()
    {
        throw new NotSupportedException();
    }

    public bool AllowEdit => false;

    public bool AllowNew => false;

    public bool AllowRemove => false;

    public int Find(PropertyDescriptor property, object key)
    {
        throw new NotSupportedException();
    }

    public void RemoveIndex(PropertyDescriptor property)
    {
        throw new NotSupportedException();
    }

    public bool SupportsSearching => false;

    protected void OnListChanged(ListChangedEventArgs ev)
    {
        if (ListChanged != null)
            ListChanged(this, ev);
    }

    public event ListChangedEventHandler ListChanged;

    public bool SupportsChangeNotification => true;

    public bool SupportsSorting => true;

    public bool IsSorted => m_isSorted;

    public ListSortDirection SortDirection => m_sortDirection;

    public PropertyDescriptor SortProperty => m_propertyDescriptor;

    /// <summary>
    /// property must be non-null because its Name is read. Any other name still marks the list
    /// sorted and raises Reset, but leaves the order unchanged.
    /// </summary>
    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        m_isSorted = true;
        m_sortDirection = direction;
        m_propertyDescriptor = property;

        if (property.Name == "OBJ_Profile")
            SortByProfile(sortOrder: direction);

        if (property.Name == "OBJ_SortOrder")
            SortBySortOrder(sortOrder: direction);

        OnListChanged(resetEvent);
    }

    /// <summary>
    /// Null profiles sort first in both directions, because only non-null pairs take the direction
    /// into account. List.Sort is not stable, so equal profiles may swap places.
    /// </summary>
    private void SortByProfile(ListSortDirection sortOrder)
    {
        Sort((ProjectSummarySection s1, ProjectSummarySection s2) =>
        {
            var p1 = s1.OBJ_Profile;
            var p2 = s2.OBJ_Profile;

            if (p1 == null)
                return p2 == null ? 0 : -1;

            if (p2 == null)
                return 1;

            return sortOrder != ListSortDirection.Ascending
                ? p2.CompareTo(p1)
                : p1.CompareTo(p2);

        });
    }

    /// <summary>
    /// Descending swaps the operands: orders 1 and 3 give 3.CompareTo(1) = 1, so 3 comes first.
    /// </summary>
    private void SortBySortOrder(ListSortDirection sortOrder)
    {
        Sort((ProjectSummarySection s1, ProjectSummarySection s2) =>
        {
            var p1 = s1.OBJ_SortOrder;
            var p2 = s2.OBJ_SortOrder;

            return sortOrder != ListSortDirection.Ascending
                ? p2.CompareTo(p1)
                : p1.CompareTo(p2);

        });
    }


    /// <summary>
    /// Keeps SortDirection and SortProperty as they were, and reorders by OBJ_SortOrder rather than
    /// by insertion order.
    /// </summary>
    public void RemoveSort()
    {
        m_isSorted = false;
        SortBySortOrder(sortOrder: ListSortDirection.Ascending);
        OnListChanged(resetEvent);
    }

}
