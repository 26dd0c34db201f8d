/*
 * SysListItem wraps one or more SYSLIST entity rows as a business object built on BaseObjects, and
 * adds column-name constants, sort-order strings and lookup helpers. SYSLISTS runs a criteria and
 * order query through the shared GetObjects. SysListTypes and
 * FindByNameAndVariantAndItemAndOrCaption are built on that query. The lookup checks entities the
 * context already tracks before it queries the store, so unsaved additions and pending deletions
 * are taken into account. Delete chooses between BaseObjects.Delete and DeleteUndo from the
 * options value.
 */
#pragma warning disable 1591

namespace TORLATIX.ValvaRia.Business
{
	using System;
	using System.Linq;
	using System.ComponentModel;
	using System.Data;
	using System.Data.Entity;
	using System.Data.Entity.Core;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Data.Entity.Infrastructure;
	using System.Data.Entity.Core.Objects.DataClasses;
	using System.Data.SqlTypes;
	using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;
	using System.Security.Permissions;
	using System.Security.Principal;

	using TORLATIX.ValvaRia.Data;

	[Serializable]
    [DataContract]
    [DefaultProperty("Name")]
	public sealed class SysListItem : BaseObjects<SysListItem, TORLATIX.ValvaRia.Data.EF.SYSLIST>
	{
        #region FIELD_NAMES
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
		public const string LIST_STATE = "LIST_State";
		public const string LIST_SORTORDER = "LIST_SortOrder";
		public const string LIST_SYSDATA = "LIST_SysData";
		public const string LIST_DELETED = "LIST_Deleted";
		public const string LIST_TIMESTAMP = "LIST_TimeStamp";
        #endregion FIELD_NAMES

        #region CONSTRUCTORS
        public SysListItem() : base() { }
		public SysListItem(TORLATIX.ValvaRia.Data.EF.SYSLIST obj) : base(obj) { }
		public SysListItem(TORLATIX.ValvaRia.Data.EF.SYSLIST[] obj) : base(obj) { }
		public SysListItem(Exception err) : base(err) { }
		/// <summary>
		/// A call with no arguments binds to the parameterless constructor above, not to this one,
		/// because C# prefers the overload that needs no default values.
		/// </summary>
		public SysListItem(string listName = "New List", Guid? variant = null, string item = null, string caption = "New List Item") : base(true)
		{
			m_object = new TORLATIX.ValvaRia.Data.EF.SYSLIST[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.SYSLIST();
			// The new key is set before CreateEntityKey runs.
			m_object[0].LIST_PK = Guid.NewGuid();
			m_object[0].LIST_Name = listName;
			m_object[0].LIST_Variant_REF = variant;
			m_object[0].LIST_Item = item;
			m_object[0].LIST_Caption = caption;

			CreateEntityKey();

			// The state is built with true and the row count, which is always 1 here.
			base.ObjectState = new ObjectState(true, m_object.Length);
		}
		#endregion CONSTRUCTORS

		#region PUBLIC_METHODS
		public static ValvaRia.Data.EF.SYSLIST[] SYSLISTS(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects((ObjectContext)ent, criteria, orderBy, skip, take);
		}
		/// <summary>
		/// The strings use the T0 alias, the same alias the criteria built in
		/// FindByNameAndVariantAndItemAndOrCaption use.
		/// </summary>
		public static class SortOrderBy
		{
			public const string Default = "T0.LIST_SortOrder";
			public const string ItemCaption = "T0.LIST_Name, T0.LIST_Item, T0.LIST_Caption";
			public const string CaptionItem = "T0.LIST_Name, T0.LIST_Caption, T0.LIST_Item";
		}
		[DataMember]
		public object[] MiscData 
		{
            get { return base.Object; }
            set { base.Object = value; }
        }
        #endregion PUBLIC_METHODS

        #region OBJECT_METHODS
        /// <summary>
        /// Grouping by LIST_Name gives each name once, in order of first appearance: rows named A,
        /// A, B give ["A", "B"], or ["", "A", "B"] when emptyItem is true.
        /// </summary>
        public static string[] SysListTypes(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, string criteria, string orderBy, int skip, int take, bool emptyItem = false)
		{
			if (emptyItem)
				return Enumerable.Repeat<string>("", 1)
					.Concat(from r in SYSLISTS(ent, criteria, orderBy, 0, 0) group r by r.LIST_Name into g select g.Key).ToArray<string>();

			return (from r in SYSLISTS(ent, criteria, orderBy, 0, 0) group r by r.LIST_Name into g select g.Key).ToArray<string>();
		}
		public static ValvaRia.Data.EF.SYSLIST FindByNameAndVariantAndItemAndOrCaption(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, string listName, Guid? variant, string item, string caption)
		{
			// A null or empty list name or caption returns null at once, with no query.
			if(string.IsNullOrEmpty(listName) || string.IsNullOrEmpty(caption)) { return null; }

            // Tracked SYSLIST entries in every state are searched first, so a row added but not
            // yet saved is found, and one marked for deletion hides its stored copy.
            foreach (ObjectStateEntry ose in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(ValvaRia.Data.EF.SYSLIST))))
			{
				var bo = (ValvaRia.Data.EF.SYSLIST)ose.Entity;
				// Only the list name ignores case; variant, item and caption must match exactly,
				// and a null item matches only a null item.
				if(!listName.Equals(bo.LIST_Name, StringComparison.OrdinalIgnoreCase)) { continue; }
				if(bo.LIST_Variant_REF != variant) { continue; }
				if(bo.LIST_Item != item) { continue; }
				if(bo.LIST_Caption != caption) { continue; }

				// A matching entry that is pending deletion counts as absent, and the store is not
				// queried.
				if(ose.State == System.Data.Entity.EntityState.Deleted) { return null; }

				return bo;
			}

			// Single quotes are doubled before the value is put into the criteria text, so O'Neil
			// becomes 'O''Neil'.
			string crit = $"((T0.LIST_Name = '{listName.Replace("'", "''")}') AND ";

			// A missing variant is matched with Is Null, because an equality test would not match
			// a null column.
			if(!variant.HasValue)
                crit += "(T0.LIST_Variant_REF Is Null) AND ";
            else
                crit += $"(T0.LIST_Variant_REF = GUID'{variant.ToString()}') AND ";

			if (item == null)
				crit += "(T0.LIST_Item Is Null) AND ";
			else
				crit += $"(T0.LIST_Item = '{item.Replace("'", "''")}') AND ";

			crit += $"(T0.LIST_Caption = '{caption.Replace("'", "''")}'))";

			// Returns the first matching stored row, or null when none exists.
			return SysListItem.SYSLISTS(ent, crit, "", -1, -1).FirstOrDefault();
		}

        #endregion OBJECT_METHODS

        #region OBJECT_LIFETIMEMANAGEMENT
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 go to BaseObjects.Delete; 0, 1 and negative values go to DeleteUndo.
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion OBJECT_LIFETIMEMANAGEMENT
    }
}
#pragma warning restore 1591
