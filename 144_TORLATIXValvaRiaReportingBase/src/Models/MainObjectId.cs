/*
 * Identifies a main object by Guid and MainObjectType, and orders these identifiers by SortOrder
 * alone.
 */
using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Reporting.Base.Models;

public class MainObjectID : IComparable
{
    public MainObjectID() { SortOrder = 0; }
    public MainObjectID(System.Guid id, MainObjectType objectType, int sortOrder)
    {
        ID = id;
        ObjectType = objectType;
        SortOrder = sortOrder;
    }

    public System.Guid ID { get; set; }
    public MainObjectType ObjectType { get; set; }
    /// fuer ProjectSummaryReport; ergibt sich aus der Reihenfolge der Untergeordneten Berichte
    public int SortOrder { get; set; }

    public override string ToString()
    {
        return string.Join(" ", "MainObjectId", ObjectType.ToString(), ID);
    }

    /// <summary>
    /// ID and ObjectType are ignored. obj must be a MainObjectID: any other type fails the cast,
    /// and null fails when SortOrder is read.
    /// </summary>
    public int CompareTo(object obj)
    {
        return SortOrder.CompareTo(((MainObjectID)obj).SortOrder);
    }

}
