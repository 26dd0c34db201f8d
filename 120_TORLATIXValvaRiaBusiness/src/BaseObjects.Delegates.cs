/*
 * Declares callback signatures for attaching, finding, creating, selecting and deleting
 * BaseObjects, and for reporting copy failures with the object state and the exception.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.SqlServerCe;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
    public delegate BaseObjects BaseObjects_OnAttach(BaseObjects obj, string table);

    public delegate void BaseObjects_OnCopyError(string text, BaseObjects obj, ObjectState os, Exception err);

    public delegate bool BaseObjects_OnDelete(BaseObjects obj, int options, Guid? reference);

    public delegate BaseObjects BaseObjects_OnFind(Type T, Guid pk);

    /// <summary>
    /// When called without extra arguments, items arrives as an empty array, not null.
    /// </summary>
    public delegate BaseObjects BaseObjects_OnNew(Type T, params object[] items);

    public delegate EntityObject[] BaseObjects_OnSelect(Type T, params object[] items);
}
