/*
 * Wraps LC records in the ListClass business object, which groups LIST items. Static members
 * build, find, list and delete LC rows in a WCCATEntities context. Instance members reach ListItem
 * records only through the OnSelectCallBack and OnNewCallBack hooks and return null when the hook
 * they need is unset. A delete with bit 2 of options set first clears COL_ListClass_REF on every
 * Column that points at this class, then hands over to BaseObjects.Delete.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata;
using System.Data.Entity.Core.Objects.DataClasses;
using System.ServiceModel;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    // ListClass  **************************************************************

    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class ListClass : BaseObjects<ListClass, LC>
    {
        /// <summary>
        /// Each constant holds the text of an LC field name, spelled like the LC properties used
        /// below, such as LC_Class_ID and LC_Caption.
        /// </summary>
        public const string LC_PK = "LC_PK";
        public const string LC_PROFILE_FK = "LC_Profile_FK";
        public const string LC_CLASS_ID = "LC_Class_ID";
        public const string LC_TYPEFLAGS = "LC_TypeFlags";
        public const string LC_RANGE = "LC_Range";
        public const string LC_FILENAME = "LC_FileName";
        public const string LC_CAPTION = "LC_Caption";
        public const string LC_ICON_ID = "LC_Icon_ID";
        public const string LC_SORTORDER = "LC_SortOrder";
        public const string LC_SYSDATA = "LC_SysData";
        public const string LC_DELETED = "LC_Deleted";

        public const string LC_TIMESTAMP = "LC_TimeStamp";

        #region Contrustor Interferences ************************************

        public ListClass() { }

        public ListClass(LC obj) : base(obj) { }

        public ListClass(LC[] obj) : base(obj) { }

        public ListClass(Exception err) : base(err) { }

        #endregion

        #region Initialization **********************************************

        // Construct New ListClass Instance

        public ListClass(string classID = "LC_ID_UNKNOWN", string caption = "New List Class") : base(true)
        {
            // new ListClass() still binds to the empty constructor, because C# prefers the
            // overload that leaves no optional parameter to fill, so any single argument is enough
            // to reach this one.
            m_object = new LC[1];
            m_object[0] = new LC();
            m_object[0].LC_PK = Guid.NewGuid();
            m_object[0].LC_Class_ID = classID;
            m_object[0].LC_Caption = caption;
            m_object[0].LC_TypeFlags = 0;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Selector Methods ********************************************

        // Search for specified LC

        public static LC[] LISTCLASSES(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return LCS(ent, criteria, orderBy, skip, take);
        }

        // Search for specified LC

        public static LC FindByCatProAndClassID(WCCATEntities ent, Guid catpro, string classID)
        {
            // A null or empty class ID finds nothing, and this check also keeps classID.Equals
            // below from being called on null.
            if (string.IsNullOrEmpty(classID)) return null;

            // Pending entries in the context are checked first, with a case-insensitive class ID
            // match, so "abc" finds "ABC". The first match decides, and if it is marked Deleted
            // the method returns null without querying the store.
            foreach (ObjectStateEntry staEnt in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => (r.Entity).GetType().Equals(typeof(LC))))
            {
                LC obj = (LC)staEnt.Entity;
                if ((obj.LC_Profile_FK == catpro) && classID.Equals(obj.LC_Class_ID, StringComparison.OrdinalIgnoreCase))
                {
                    if (staEnt.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }

            // Search for LC in Database + Local Collection
            return ent.LC.FirstOrDefault(r => ((r.LC_Profile_FK == catpro)) && r.LC_Class_ID.Equals(classID, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Delete Methods **********************************************

        // Delete ListClass

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null )
        {
            // For example, options 3 clears the column references and then deletes. Options 4
            // deletes without clearing them, because bit 2 is not set. Options 0 or 1 take the
            // DeleteUndo path with no clearing.
            if (options > 1)
            {
                // Remove naked REFs from all COLS before deletion
                if ((options & 2) != 0)
                {
                    // The context must really be a WCCATEntities here, or this cast throws
                    // InvalidCastException.
                    WCCATEntities wcdb = (WCCATEntities)ent;
                    string criteria = "T0.COL_ListClass_REF" + " = GUID'" + obj.PrimaryKey + "'";
                    // Finds every COL whose COL_ListClass_REF holds this class key. Each one has
                    // the reference set to null and goes through BaseObjects.Update as a new
                    // Column wrapper before the class itself is deleted, so no column is left
                    // naming the removed class.
                    COL[] cols = Column.COLS(wcdb, criteria, null, -1, -1);
                    foreach (COL col in cols)
                    {
                        col.COL_ListClass_REF = null;
                        BaseObjects.Update(ent, new Column(col));
                    }
                }

                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        // ListItems of this ListClass

        public LIST[] LISTITEMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // Caller criteria are put in parentheses before the class filter is ANDed on, so
                // an OR inside them cannot widen the result. For example, "A OR B" becomes "(A OR
                // B) AND (T0.LIST_Class_FK = GUID '<key>')".
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += "(T0.LIST_Class_FK = GUID '" + PrimaryKey.ToString() + "')";
                // The callback receives the type ListItem plus criteria, orderBy, skip and take in
                // that order, and its result is cast to LIST[].
                return (LIST[])OnSelectCallBack(typeof(ListItem), new object[] { criteria, orderBy, skip, take});
            }
            else return null;
        }

        public ListItem NewListItem(string item = null, string caption = "New List Item", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                // The callback gets an empty string, the item, the caption, this class key and
                // seekFirst. LIST_Class_FK on the returned item is then set to this class key,
                // whatever the callback put there.
                ListItem member = (ListItem)OnNewCallBack(typeof(ListItem), new object[] { "", item, caption, PrimaryKey, seekFirst });
                member.Data.LIST_Class_FK = PrimaryKey;
                return member;
            }
            else return null;
        }

        // Import ListItem Reference

        public ListItem NewListItem(LIST obj)
        {
            // This overload passes typeof(LIST) and only the record itself to the callback, and it
            // sets no key afterwards.
            if (OnNewCallBack != null) return ((ListItem)OnNewCallBack(typeof(LIST), new object[] { obj }));
            else return null;
        }

        // Cast LIST as ListItem

        public ListItem Cast(LIST obj)
        {
            // Behaves exactly like NewListItem(LIST), so it also returns null when OnNewCallBack
            // is unset.
            return NewListItem(obj);
        }

        #endregion

        #region Selection ***************************************************

        public static LC[] LCS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // LISTCLASSES uses this pass-through, and the arguments reach GetObjects unchanged.
            return BaseObjects<ListClass, LC>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
