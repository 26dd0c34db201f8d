/*
 * Wraps LIST records, the items of a list class, in the ListItem business object. A constructor
 * builds a new record with a fresh GUID key, two finders look up an item inside one list class,
 * and Delete picks BaseObjects.Delete or DeleteUndo by the options value. Both finders read
 * changes pending in the WCCATEntities context before they query the store, so unsaved additions
 * and edits are seen and a pending deletion hides the row.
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
    // ListItem  ***************************************************************

    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class ListItem : BaseObjects<ListItem, LIST>
    {
        /// <summary>
        /// Each constant holds the text of a LIST field name, spelled like the LIST properties used
        /// below, such as LIST_Item_ID, LIST_Item and LIST_Caption.
        /// </summary>
        public const string LIST_PK = "LIST_PK";
        public const string LIST_CLASS_FK = "LIST_Class_FK";
        public const string LIST_ITEM_ID = "LIST_Item_ID";
        public const string LIST_OPERATOR = "LIST_Operator";
        public const string LIST_ITEM = "LIST_Item";
        public const string LIST_CAPTION = "LIST_Caption";
        public const string LIST_INTERNAL = "LIST_Internal";
        public const string LIST_CONSTRUCTION = "LIST_Construction";
        public const string LIST_COMMENT = "LIST_Comment";
        public const string LIST_DESCRIPTION = "LIST_Description";
        public const string LIST_ITEMCOLOR = "LIST_ItemColor";
        public const string LIST_ICON_ID = "LIST_Icon_ID";
        public const string LIST_SCOREH = "LIST_ScoreH";
        public const string LIST_GRADEH = "LIST_GradeH";
        public const string LIST_SCORES = "LIST_ScoreS";
        public const string LIST_GRADES = "LIST_GradeS";
        public const string LIST_SCOREO = "LIST_ScoreO";
        public const string LIST_GRADEO = "LIST_GradeO";
        public const string LIST_TRANSLATION_ID = "LIST_Translation_ID";
        public const string LIST_PARAM_ID = "LIST_Param_ID";
        public const string LIST_SORTORDER = "LIST_SortOrder";
        public const string LIST_SYSDATA = "LIST_SysData";
        public const string LIST_DELETED = "LIST_Deleted";

        public const string LIST_TIMESTAMP = "LIST_TimeStamp";

        #region Contrustor Interferences ************************************

        public ListItem() { }

        public ListItem(LIST obj) : base(obj) { }

        public ListItem(LIST[] obj) : base(obj) { }

        public ListItem(Exception err) : base(err) { }

        #endregion

        #region Initialization **********************************************

        // Construct New ListItem Instance

        public ListItem(string item = null, string caption = "New List Item") : base(true)
        {
            // new ListItem() binds to the empty constructor rather than this one, because C#
            // prefers the overload with no optional parameter left to fill.
            m_object = new LIST[1];
            m_object[0] = new LIST();
            m_object[0].LIST_PK = Guid.NewGuid();
            // LIST_Item is assigned only when item is non-empty, so null and "" both leave it at
            // whatever value a fresh LIST has.
            if (!string.IsNullOrEmpty(item)) m_object[0].LIST_Item = item;
            m_object[0].LIST_Caption = caption;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        #endregion

        #region Selector Methods ********************************************

        // Search for specified LIST

        public static LIST[] LISTITEMS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return LISTS(ent, criteria, orderBy, skip, take);
        }

        // Search for specified LIST

        public static LIST FindByListClassAndItemID(WCCATEntities ent, Guid listclass, string itemID)
        {
            // A null or empty itemID returns null at once, which also keeps itemID.Equals below
            // from running on null.
            if (string.IsNullOrEmpty(itemID)) return null;

            // Matches on the class key plus LIST_Item_ID, ignoring case. The first pending match
            // decides, and if that entry is Deleted the result is null with no store query.
            foreach (ObjectStateEntry staEnt in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => (r.Entity).GetType().Equals(typeof(LIST))))
            {
                LIST obj = (LIST)staEnt.Entity;
                if ((obj.LIST_Class_FK == listclass) && itemID.Equals(obj.LIST_Item_ID, StringComparison.OrdinalIgnoreCase))
                {
                    if (staEnt.State == System.Data.Entity.EntityState.Deleted) return null;
                    return obj;
                }
            }

            // Search for LIST in Database + Local Collection
            return ent.LIST.FirstOrDefault(r => ((r.LIST_Class_FK == listclass)) && r.LIST_Item_ID.Equals(itemID, StringComparison.OrdinalIgnoreCase));
        }

        // Search for specified LIST

        public static LIST FindByListClassAndItemAndOrCaption(WCCATEntities ent, Guid listclass, string item, string caption)
        {
            // An empty item or caption acts as a wildcard. For example, item "X" with caption ""
            // matches the first LIST of the class whose LIST_Item is "X", while both empty match
            // the first LIST of the class at all. These values are compared with ==, which is
            // ordinal and case-sensitive.
            foreach (ObjectStateEntry staEnt in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => (r.Entity).GetType().Equals(typeof(LIST))))
            {
                LIST obj = (LIST)staEnt.Entity;
                if (obj.LIST_Class_FK == listclass)
                {
                    if (string.IsNullOrEmpty(item) || (obj.LIST_Item == item))
                    {
                        if (string.IsNullOrEmpty(caption) || (obj.LIST_Caption == caption))
                        {
                            // The first entry that passes all three tests decides, and a deleted
                            // one returns null instead of letting the store query run.
                            if (staEnt.State == System.Data.Entity.EntityState.Deleted) return null;
                            return obj;
                        }
                    }
                }
            }

            // Search for LIST in Database + Local Collection
            return ent.LIST.FirstOrDefault(r => (r.LIST_Class_FK == listclass && (string.IsNullOrEmpty(item) || r.LIST_Item == item) && (string.IsNullOrEmpty(caption) || r.LIST_Caption == caption)));
        }

        #endregion

        #region Delete Methods **********************************************

        // Delete ListItem

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // An options value of 2 or more goes to BaseObjects.Delete, and 1, 0 and negative
            // values go to DeleteUndo.
            if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion

        #region Selection ***************************************************

        public static LIST[] LISTS(WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // LISTITEMS also reaches this method, and the arguments pass to GetObjects unchanged.
            return BaseObjects<ListItem, LIST>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
    }
}
