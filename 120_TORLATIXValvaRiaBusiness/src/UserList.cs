/*
 * Wraps USRLIST and USRCLASS rows in business objects built on BaseObjects, each with constructors
 * that create a single new row, column-name constants, query helpers, finders and a Delete. Both
 * finder families first scan the rows the passed context is already tracking, including unsaved
 * additions and deletions, and only query the database when nothing local matches. Delete sends
 * options above 1 to the shared BaseObjects.Delete and every other value to DeleteUndo. UserClass
 * also stores a template link in CLASS_Template_FK and loads a SysTemplate back through
 * OnFindCallBack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Runtime.Serialization;
using System.ServiceModel;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract, DefaultProperty("Name")]
    public sealed class UserListItem : BaseObjects<UserListItem, USRLIST>
    {
        #region contructors ------------------------------------------------------------------------

        /// <summary>
        /// Builds a one-element row array with a fresh Guid key and the given values.
        /// CreateEntityKey runs only after LIST_PK is assigned, and ObjectState is set last.
        /// </summary>
        public UserListItem(string listName = "New List", Guid? variant = null, string item = null, string caption = "New List Item")
          : base(true)
        {
          m_object = new USRLIST[1];
          m_object[0] = new USRLIST();
          m_object[0].LIST_PK = Guid.NewGuid();
          m_object[0].LIST_Name = listName;
          m_object[0].LIST_Variant_REF = variant;
          m_object[0].LIST_Item = item;
          m_object[0].LIST_Caption = caption;

          CreateEntityKey();
          ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Adds no row; everything is left to the base parameterless constructor.
        /// </summary>
        public UserListItem()
        {
        }

        public UserListItem(USRLIST obj)
          : base(obj)
        {
        }

        public UserListItem(USRLIST[] obj)
          : base(obj)
        {
        }

        public UserListItem(Exception err)
          : base(err)
        {
        }

        #endregion
        #region Field Operators --------------------------------------------------------------------

        /// <summary>
        /// Column names used to build criteria and order text such as the SortOrderBy clauses and
        /// the where clause in FindByNameAndVariantAndItemAndOrCaption, so renaming a column means
        /// changing its constant too.
        /// </summary>
        public const string LIST_PK = "LIST_PK";
        public const string LIST_NAME = "LIST_Name";
        public const string LIST_VARIANT_REF = "LIST_Variant_REF";
        public const string LIST_BASEDON_REF = "LIST_BasedOn_REF";
        public const string LIST_ITEM = "LIST_Item";
        public const string LIST_CAPTION = "LIST_Caption";
        public const string LIST_DESCRIPTION = "LIST_Description";
        public const string LIST_COMMENT = "LIST_Comment";
        public const string LIST_INTERNAL = "LIST_Internal";
        public const string LIST_COLOR = "LIST_Color";
        public const string LIST_ICON_ID = "LIST_Icon_ID";
        public const string LIST_ICON_IMAGE = "LIST_Icon_Image";
        public const string LIST_SORTORDER = "LIST_SortOrder";
        public const string LIST_SYSDATA = "LIST_SysData";
        public const string LIST_DELETED = "LIST_Deleted";
        public const string LIST_TIMESTAMP = "LIST_TimeStamp";

        /// <summary>
        /// Exposes the base Object array as a data member, so it is what a data-contract serializer
        /// writes for this item.
        /// </summary>
        [DataMember]
        public object[] MiscData
        {
          get { return base.Object; }
          set { base.Object = value; }
        }

        #endregion
        #region Query -------------------------------------------------------------------------

        /// <summary>
        /// Passes criteria, order, skip and take unchanged to the shared GetObjects.
        /// </summary>
        public static USRLIST[] USRLISTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
          return BaseObjects<UserListItem, USRLIST>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns each distinct LIST_Name of the matching rows once, in the order the names first
        /// appear; for rows named A, B, A the result is ["A", "B"], or ["", "A", "B"] when
        /// emptyItem is true.
        /// </summary>
        public static string[] UserListTypes(WCUSEREntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
        {
          if (emptyItem)
            return Enumerable.Repeat("", 1).Concat(
              UserListItem.USRLISTS(ent, criteria, orderBy, 0, 0).GroupBy(r => r.LIST_Name).Select(r => r.Key)).ToArray();
          else
            return Enumerable.Empty<string>().Concat(
              UserListItem.USRLISTS(ent, criteria, orderBy, 0, 0).GroupBy(r => r.LIST_Name).Select(r => r.Key)).ToArray();
        }

        #endregion
        #region Finder -----------------------------------------------------------------------------

        /// <summary>
        /// Order clauses use the T0 alias that criteria text also uses; ItemCaption expands to
        /// "T0.LIST_Name, T0.LIST_Item, T0.LIST_Caption".
        /// </summary>
        public static class SortOrderBy
        {
          // Default Order By Clause
          public const string Default = "T0." + LIST_SORTORDER;
          public const string ItemCaption = "T0." + LIST_NAME + ", T0." + LIST_ITEM + ", T0." + LIST_CAPTION;
          public const string CaptionItem = "T0." + LIST_NAME + ", T0." + LIST_CAPTION + ", T0." + LIST_ITEM;
        }

        /// <summary>
        /// listName and caption are required and either being empty gives null; an empty item means
        /// the item column is not checked at all.
        /// </summary>
        public static USRLIST FindByNameAndVariantAndItemAndOrCaption(WCUSEREntities ent, string listName, Guid? variant, string item, string caption)
        {
          if(string.IsNullOrEmpty(listName) || string.IsNullOrEmpty(caption))
            return null;

          // Searches tracked entities first, so entries added or edited but not yet saved are
          // found before the database is queried. A row deleted in this context but not yet saved
          // gives null.
          foreach(var localEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRLIST))))
          {
            var localRow = (USRLIST)localEntry.Entity;
            // The list name matches ignoring case, while stored item and caption are trimmed and
            // then compared with case.
            if(listName.Equals(localRow.LIST_Name, StringComparison.OrdinalIgnoreCase))
            {
              // A null variant matches only rows without a variant; a given variant matches only
              // rows holding that same Guid.
              if(variant.HasValue ? variant == localRow.LIST_Variant_REF : !localRow.LIST_Variant_REF.HasValue)
              {
                if(string.IsNullOrEmpty(item) || localRow.LIST_Item?.Trim() == item)
                {
                  if(localRow.LIST_Caption?.Trim() == caption)
                  {
                    if(localEntry.State == EntityState.Deleted)
                      return null;
                    return localRow;
                  }
                }
              }
            }
          }
          // Single quotes are doubled to keep values inside their literal, so a caption of it's
          // becomes 'it''s'.
          string sqlWhere = "(T0.LIST_Name = '" + listName.Replace("'", "''") + "') AND (T0.LIST_Caption = '" + caption.Replace("'", "''") + "')";
          if(!variant.HasValue)
            sqlWhere += " AND (T0.LIST_Variant_REF Is Null)";
          else
            sqlWhere += " AND (T0.LIST_Variant_REF = GUID'" + variant + "')";
          if(!string.IsNullOrEmpty(item))
            sqlWhere += " AND (T0.LIST_Item = '" + item.Replace("'", "''") + "')";
          // No order is passed, so when several rows match, the row returned depends on what
          // GetObjects yields first.
          return UserListItem.USRLISTS(ent, sqlWhere, null, -1, -1).FirstOrDefault();
        }

        #endregion
        #region Methodes ---------------------------------------------------------------------------

        /// <summary>
        /// Options 0, 1 and negatives take the undo path; only values above 1 reach
        /// BaseObjects.Delete.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
          if(options > 1)
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
          return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        #endregion
    }

    //---------------------------------------------------------------------------------------------
    //---------------------------------------------------------------------------------------------

    [Serializable, DataContract, DefaultProperty("Name")]
    public sealed class UserClass : BaseObjects<UserClass, USRCLASS>
    {
        #region contructors ------------------------------------------------------------------------

        /// <summary>
        /// NumberFrom and NumberTo both start at number, and the description joins key and number,
        /// so the defaults give "New Class 0".
        /// </summary>
        public UserClass(string key = "New Class", string type = "UKN", decimal number = 0)
          : base(true)
        {
          m_object = new USRCLASS[1];
          m_object[0] = new USRCLASS();
          m_object[0].CLASS_PK = Guid.NewGuid();
          m_object[0].CLASS_Key = key;
          m_object[0].CLASS_Type = type;
          m_object[0].CLASS_NumberFrom = number;
          m_object[0].CLASS_NumberTo = number;
          m_object[0].CLASS_Description = key + " " + number;

          CreateEntityKey();
          ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Same as the previous constructor, but also stores the template key in CLASS_Template_FK.
        /// </summary>
        public UserClass(Guid template, string key = "New Class", string type = "UKN", decimal number = 0)
          : base(true)
        {
          m_object = new USRCLASS[1];
          m_object[0] = new USRCLASS();
          m_object[0].CLASS_PK = Guid.NewGuid();
          m_object[0].CLASS_Template_FK = template;
          m_object[0].CLASS_Key = key;
          m_object[0].CLASS_Type = type;
          m_object[0].CLASS_NumberFrom = number;
          m_object[0].CLASS_NumberTo = number;
          m_object[0].CLASS_Description = key + " " + number;

          CreateEntityKey();
          ObjectState = new ObjectState(true, 1);
        }

        public UserClass()
        {
        }

        public UserClass(USRCLASS obj)
          : base(obj)
        {
        }

        public UserClass(USRCLASS[] obj)
          : base(obj)
        {
        }

        public UserClass(Exception err)
          : base(err)
        {
        }

        #endregion
        #region Field Operators --------------------------------------------------------------------

        /// <summary>
        /// Column names for USRCLASS, used by the SortOrderBy clauses below.
        /// </summary>
        public const string CLASS_PK = "CLASS_PK";
        public const string CLASS_TEMPLATE_FK = "CLASS_Template_FK";
        public const string CLASS_KEY = "CLASS_Key";
        public const string CLASS_TYPE = "CLASS_Type";
        public const string CLASS_NUMBERFROM = "CLASS_NumberFrom";
        public const string CLASS_NUMBERTO = "CLASS_NumberTo";
        public const string CLASS_DESCRIPTION = "CLASS_Description";
        public const string CLASS_COLOR = "CLASS_Color";
        public const string CLASS_TEXTA = "CLASS_TextA";
        public const string CLASS_TEXTB = "CLASS_TextB";
        public const string CLASS_BUTTONCOLOR = "CLASS_ButtonColor";
        public const string CLASS_BUTTONCAPTION = "CLASS_ButtonCaption";
        public const string CLASS_SORTORDER = "CLASS_SortOrder";
        public const string CLASS_SYSDATA = "CLASS_SysData";
        public const string CLASS_DELETED = "CLASS_Deleted";
        public const string V_CLASS_SOURCE = "V_CLASS_Source";
        public const string CLASS_TIMESTAMP = "CLASS_TimeStamp";

        #endregion
        #region Query -------------------------------------------------------------------------

        public static USRCLASS[] USRCLASSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
          return BaseObjects<UserClass, USRCLASS>.GetObjects(ent, criteria, orderBy, skip, take);
        }

        #endregion
        #region Finder -----------------------------------------------------------------------------

        public static class SortOrderBy
        {
          // Default Order By Clause
          public const string Default = "T0." + CLASS_SORTORDER;
          public const string NameType = "T0." + CLASS_KEY + ", T0." + CLASS_TYPE;
          public const string TypeName = "T0." + CLASS_TYPE + ", T0." + CLASS_KEY;
        }

        /// <summary>
        /// key is required; an empty type or a null number drops that condition, and number is
        /// compared only with CLASS_NumberFrom, never with CLASS_NumberTo.
        /// </summary>
        public static USRCLASS FindByKeyAndOrTypeAndOrNumber(WCUSEREntities ent, string key, string type, decimal? number)
        {
          if(string.IsNullOrEmpty(key))
            return null;

          // A tracked match in the Deleted state returns null rather than falling through to the
          // database, so a row removed but not yet saved is not found again.
          foreach(var localEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRCLASS))))
          {
            var localRow = (USRCLASS)localEntry.Entity;
            if(key.Equals(localRow.CLASS_Key, StringComparison.OrdinalIgnoreCase))
            {
              if(string.IsNullOrEmpty(type) || type.Equals(localRow.CLASS_Type, StringComparison.OrdinalIgnoreCase))
              {
                if(number.HasValue ? number == localRow.CLASS_NumberFrom : true)
                {
                  if(localEntry.State == EntityState.Deleted)
                    return null;
                  return localRow;
                }
              }
            }
          }
          // Database fallback with the same optional conditions as the local scan, reached only
          // when no tracked row matched.
          return ent.USRCLASS.FirstOrDefault(r => r.CLASS_Key.Equals(key, StringComparison.OrdinalIgnoreCase) &&
            (string.IsNullOrEmpty(type) ? true : r.CLASS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
            (number == null ? true : r.CLASS_NumberFrom == number));
        }

        /// <summary>
        /// Same lookup as FindByKeyAndOrTypeAndOrNumber, but a row must also carry the given
        /// template key, both locally and in the database.
        /// </summary>
        public static USRCLASS FindByTemplateAndKeyAndOrTypeAndOrNumber(WCUSEREntities ent, Guid template, string key, string type, decimal? number)
        {
          if(string.IsNullOrEmpty(key))
            return null;

          foreach(var localEntry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRCLASS))))
          {
            var localRow = (USRCLASS)localEntry.Entity;
            if(localRow.CLASS_Template_FK == template && key.Equals(localRow.CLASS_Key, StringComparison.OrdinalIgnoreCase))
            {
              if(string.IsNullOrEmpty(type) || type.Equals(localRow.CLASS_Type, StringComparison.OrdinalIgnoreCase))
              {
                if(number.HasValue ? number == localRow.CLASS_NumberFrom : true)
                {
                  if(localEntry.State == EntityState.Deleted)
                    return null;
                  return localRow;
                }
              }
            }
          }
          // Conditions are added only for the values supplied, so an empty type or a null number
          // leaves that column unfiltered.
          var queryable = ent.USRCLASS.Where(r => r.CLASS_Template_FK == template && r.CLASS_Key == key);
          if(!string.IsNullOrEmpty(type))
            queryable = queryable.Where(r => r.CLASS_Type == type);
          if(number.HasValue)
            queryable = queryable.Where(r => r.CLASS_NumberFrom == number);
          return queryable.FirstOrDefault();
        }
        #endregion
        #region Methodes ---------------------------------------------------------------------------

        /// <summary>
        /// Same routing as UserListItem.Delete: options above 1 use BaseObjects.Delete, all others
        /// DeleteUndo.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
          if(options > 1)
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
          return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Writes the template key only when both this object and the template pass IsValid;
        /// otherwise nothing changes and no error is raised.
        /// </summary>
        public void SetTemplate(SysTemplate obj)
        {
          if(IsValid(this) && IsValid(obj))
          {
            this.Data.CLASS_Template_FK = obj.PrimaryKey;
          }
        }

        // Callback to Load Template
        public SysTemplate GetTemplate()
        {
          // Returns null when no callback is set or this object fails IsValid; a template whose
          // Deleted has a value is also returned as null.
          if(OnFindCallBack != null && IsValid(this))
          {
            Guid temp_fk = this.Data.CLASS_Template_FK;
            BaseObjects obj = OnFindCallBack(typeof(SysTemplate), temp_fk);

            if(!obj.Deleted.HasValue)
              return (SysTemplate)obj;
          }
          return null;
        }

        /// <summary>
        /// Writes the same CLASS_Template_FK column as the SysTemplate overload, while GetTemplate
        /// always asks the callback for a SysTemplate.
        /// </summary>
        public void SetTemplate(UserTemplate obj)
        {
          if(IsValid(this) && IsValid(obj))
          {
            this.Data.CLASS_Template_FK = obj.PrimaryKey;
          }
        }

        #endregion
    }
}
