/*
 * Wraps PROGVIEW entity rows in the shared BaseObjects<,> business layer, with column-name and
 * sort-order constants, static lookups against a WCSYSEntities context, a delete entry point and
 * constructors. Key lookups search the context's tracked entries before querying the database, so
 * rows added but not yet saved are found and tracked deletions hide a row. The relation methods
 * return null unless the host has set OnSelectCallBack or OnFindCallBack. When a callback is set,
 * they build a filter on this view's PrimaryKey and pass the load to that callback.
 * DefaultTableDir picks the TableDir for a view from PV_MainTable or, failing that, from the
 * PV_DataArrayType code.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable, DataContract]
	[System.ComponentModel.DefaultProperty("Name")]
	public sealed class ProgView : BaseObjects<ProgView, PROGVIEW>
	{
		#region Properties

		/// <summary>
		/// Hides the base class's SortOrderBy. Each value is an order-by fragment on alias T0, and
		/// NameType and TypeName differ only in whether key or type sorts first.
		/// </summary>
		public new static class SortOrderBy
		{
			public const string Default = "T0.PV_SortOrder";

			public const string NameType = "T0.PV_Key, T0.PV_Type";
			public const string TypeName = "T0.PV_Type, T0.PV_Key";
		}


		// Columns
		public new const string PV_PK = "PV_PK";
		public const string PV_PROGRAM_FK = "PV_Program_FK";
		public const string PV_PROGVIEW_REF = "PV_ProgView_REF";
		public const string PV_ORDINAL = "PV_Ordinal";

		public const string PV_KEY = "PV_Key";

		public const string PV_TYPE = "PV_Type";

		public const string PV_DESCRIPTION = "PV_Description";
		public const string PV_DATAARRAYTYPE = "PV_DataArrayType";	 
		public const string PV_MAINTABLE = "PV_MainTable"; 
		public const string PV_LEFT = "PV_Left"; 
		public const string PV_TOP = "PV_Top"; 
		public const string PV_WIDTH = "PV_Width"; 
		public const string PV_HEIGHT = "PV_Height"; 
		public const string PV_COLOR = "PV_Color"; 
		public const string PV_ROWHEIGHT = "PV_RowHeight";
		public const string PV_COLWIDTH1 = "PV_ColWidth1"; 
		public const string PV_COLWIDTH2 = "PV_ColWidth2";
		public const string PV_COLWIDTH3 = "PV_ColWidth3";
 
		public const string PV_PAPERFORMAT = "PV_PaperFormat";
		public const string PV_PAPERORIENTATION = "PV_PaperOrientation";
		public const string PV_PRINTER1 = "PV_Printer1";
		public const string PV_PRINTER2 = "PV_Printer2";
		public const string PV_PRINTERTRAY = "PV_PrinterTray"; 
		public const string PV_PRINTPROCESS = "PV_PrintProcess"; 
		public const string PV_NOOFCOPIES = "PV_NoOfCopies"; 

		public const string PV_DEFAULTFONT1 = "PV_DefaultFont1";
		public const string PV_DEFAULTFONT2 = "PV_DefaultFont2";
		public const string PV_DEFAULTFONT3 = "PV_DefaultFont3"; 
		public const string PV_LOGOFILE = "PV_LogoFile"; 
		public const string PV_LOGOIMAGE = "PV_LogoImage"; 
		public const string PV_HEADERTEXT = "PV_HeaderText"; 
		public const string PV_FOOTERTEXT = "PV_FooterText"; 
		public const string PV_PROMOTEXT = "PV_PromoText";

		public const string PV_COLBEHAVIOR = "PV_ColBehavior";
		public const string PV_SORTORDER = "PV_SortOrder";


		/// <summary>
		/// These three are marked new because the base class declares members with the same names,
		/// which they hide for this type.
		/// </summary>
		public new const string PV_SYSDATA = "PV_SysData";
		public new const string PV_DELETED = "PV_Deleted";
		public new const string PV_TIMESTAMP = "PV_TimeStamp";

		#endregion

		#region Lookup

		/// <summary>
		/// Passes straight to the inherited GetObjects, so criteria, ordering and paging follow its
		/// rules.
		/// </summary>
		public static PROGVIEW[] PROGVIEWS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}

		/// <summary>
		/// Matches PV_Key case-insensitively. Tracked entries of all four states are scanned first,
		/// and the first match decides: a Deleted entry yields null, and any other state returns
		/// the tracked object, including one that is Added but not yet saved. The database is
		/// queried only when no tracked entry matches. A null or empty key returns null at once.
		/// </summary>
		public static PROGVIEW FindByKey(WCSYSEntities ent, string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;

			// Filtering on the exact runtime type keeps other entity types out of the cast below.
			foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROGVIEW))))
			{
				PROGVIEW o = (PROGVIEW)p.Entity;
				if (key.Equals(o.PV_Key, StringComparison.OrdinalIgnoreCase))
				{
					if (p.State == System.Data.Entity.EntityState.Deleted)
						return null;

					return o;
				}
			}

			// Query From DB
			return ent.PROGVIEW.FirstOrDefault(r => r.PV_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Same two-stage search as FindByKey, but a match also needs PV_Program_FK equal to
		/// program, so the same key under another program is ignored.
		/// </summary>
		public static PROGVIEW FindByProgramAndKey(WCSYSEntities ent, Guid program, string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;

			foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROGVIEW))))
			{
				PROGVIEW o = (PROGVIEW)p.Entity;
				if (o.PV_Program_FK == program && key.Equals(o.PV_Key, StringComparison.OrdinalIgnoreCase))
				{
					if (p.State == System.Data.Entity.EntityState.Deleted)
						return null;

					return o;
				}
			}

			// Query From DB
			return ent.PROGVIEW.FirstOrDefault(r => r.PV_Program_FK == program && r.PV_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
		}
		#endregion Lookup

		#region Delete

		/// <summary>
		/// Values of options above 1 go to BaseObjects.Delete. Values of 1, 0 and below take
		/// DeleteUndo with the same arguments, including undoPoint and reference.
		/// </summary>
		public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
		{
			if (options > 1)
				return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

			return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
		}
		#endregion Delete

		#region Constructor

		/// <summary>
		/// Builds a fresh, unsaved view as a one-element entity array with a new Guid primary key
		/// and the given key and type. CreateEntityKey runs only after those fields are set, and
		/// the ObjectState is assigned last.
		/// </summary>
		public ProgView(string key = "New ProgView", string type = "UKN") : base(true)
		{
			m_object = new PROGVIEW[1];

			m_object[0] = new PROGVIEW();
			
			m_object[0].PV_PK = Guid.NewGuid();
			m_object[0].PV_Key = key;
			m_object[0].PV_Type = type;

			CreateEntityKey();

			base.ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Takes no arguments, does not pass true to the base constructor and sets up no PROGVIEW
		/// itself, unlike the keyed constructor above.
		/// </summary>
		public ProgView()
		{
		}

		public ProgView(PROGVIEW obj) : base(obj)
		{
		}

		public ProgView(PROGVIEW[] obj) : base(obj)
		{
		}

		public ProgView(Exception err) : base(err)
		{
		}
		#endregion Constructor

		#region Relations

        /// <summary>
        /// Loads this view's SYSCOL rows through OnSelectCallBack with SysColumn as the type, or
        /// returns null when no callback is set. The COL_ProgView_FK filter on this view's primary
        /// key is always appended, so with empty criteria it is the whole filter.
        /// </summary>
        public SYSCOL[] SYSCOLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            { 
                string where = "(T0.COL_ProgView_FK = GUID '" + PrimaryKey.ToString() + "')";

                // Only the bracketing sits under the if. The append after the semicolon always
                // runs, so null or empty criteria become just the where text.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += where;
                return (SYSCOL[])OnSelectCallBack(typeof(SysColumn), new object[] { criteria, orderBy, skip, take });
            }

            return null;
        }

        /// <summary>
        /// Same as SYSCOLS, but loads USRCOL rows through UserColumn. Both filter on
        /// COL_ProgView_FK.
        /// </summary>
        public USRCOL[] USRCOLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            { 
                string where = "(T0.COL_ProgView_FK = GUID '" + PrimaryKey.ToString() + "')";

                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += where;
                return (USRCOL[])OnSelectCallBack(typeof(UserColumn), new object[] { criteria, orderBy, skip, take });
            }

            return null;
        }

        /// <summary>
        /// Returns null when OnFindCallBack is not set. An explicit PV_MainTable Guid wins;
        /// otherwise the PV_DataArrayType code picks a fixed TableDir id.
        /// </summary>
        public TableDir DefaultTableDir()
        {
            if (OnFindCallBack != null)
            { 
                if (Data.PV_MainTable != null)
                {
                    return (TableDir)OnFindCallBack(typeof(TableDir), Data.PV_MainTable.Value);
                }

                // Example: code 15 shares the entry for 14 to 16. A code of 0, or any unlisted
                // code such as 7, takes the default, which uses the same id as case 29.
                switch (Core.CoreLib.ToInt(Data.PV_DataArrayType, 0))
                {
                    case 1: // SEWERS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("8524D730-9D96-4F03-9504-FBA7C6861EEB"));
                    case 2: // PIPES
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("9A02C9D3-D23D-4335-B0C9-745115B73D09"));
                    case 3: // MANHOLES
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("ECC78DFF-9638-49F1-8793-6E3C9308082B"));
                    case 4: // CUSTOMERS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("DCD22357-6358-4024-96B0-2CED3ED790DB"));
                    case 5: // INLETS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("484D74EF-8253-441B-986D-482D227DC080"));
                    case 6: // NODES
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("0F55C029-66AA-4118-A64E-F247FDC5F469"));
                    case 9:  // CONSTRUCTIONS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("D12B7E0D-3F13-4FEE-A7C2-86D701B26C26"));
                    case 10:  // HOUSES
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("6636CAED-99C2-4E4B-9234-CB59F19B0F9B"));
                    case 14:
                    case 15:
                    case 16:  // PARTS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("7330168B-A9E1-4251-9CF3-717A0B59D88C"));
                    case 17:  // OBJECTS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("5D18FC0B-7B86-43AB-9384-D6D1C794EB4E"));
                    case 18:  // MLAYERS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("5CB09269-319C-4FD9-B225-B8749F0541E2"));
                    case 28:  // RETURN VISITS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("A30E33BF-ED7A-4CFB-9039-3DB9B8F974E4"));
                    case 29:  // INFOS
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("05C88654-22B8-49E1-A63A-6E52C5F2833E"));
                    case 99:  // VIRTUAL PIPES
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("B461492F-5D0B-4BB0-A07D-A262A642A887"));
                    default:
                        return (TableDir)OnFindCallBack(typeof(TableDir), new Guid("05C88654-22B8-49E1-A63A-6E52C5F2833E"));
                }
            }

            return null;
        }
        #endregion
	}
}
