/*
 * Wraps PROGRAM entity rows in BaseObjects<,>, with column and sort constants, lookups by key or
 * ordinal, a delete entry point, and relation helpers for the program's views, initialization
 * entries and language entries. Lookups check tracked entries in the WCSYSEntities context before
 * the database, so unsaved additions and tracked deletions count. Relation and factory methods
 * work only when the host has set OnSelectCallBack or OnNewCallBack. Selects add a filter on this
 * program's PrimaryKey, while factories pass PrimaryKey to the new object and then set its program
 * foreign key themselves. PROGRAMSEx merges database rows with the static ValvaRiaData.PROGRAMS
 * list.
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
	public sealed class _Program : BaseObjects<_Program, PROGRAM>
	{
		#region Properties

		/// <summary>
		/// Hides the base SortOrderBy. Default and Description both order by PROG_Ordinal_REF, and
		/// Name orders by PROG_Key.
		/// </summary>
		public new static class SortOrderBy
		{
			public const string Default = "T0.PROG_Ordinal_REF";

			public const string Name = "T0.PROG_Key";
			public const string Description = "T0.PROG_Ordinal_REF";
		}

		// Properties
		public new const string PROG_PK = "PROG_PK";

		public const string PROG_KEY = "PROG_Key";

		public const string PROG_ORDINAL_REF = "PROG_Ordinal_REF";

		/// <summary>
		/// The constants marked new hide same-named members of the base class.
		/// </summary>
		public new const string PROG_TIMESTAMP = "PROG_TimeStamp";

        #endregion

        #region Lookups

        public static PROGRAM[] PROGRAMS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Builds a pick list: an optional blank entry first, then the rows GetObjects returns for
        /// empty criteria and order with skip and take of 0, then entries from
        /// ValvaRiaData.PROGRAMS.PROGRAMList whose PROG_PK is not among those rows. Union also
        /// drops duplicates under the type's equality.
        /// </summary>
        public static PROGRAM[] PROGRAMSEx(WCSYSEntities ent, bool emptyItem = false)
        {
            PROGRAM[] objs = PROGRAMS(ent, "", "", 0, 0);

            // The blank entry has PROG_Key set to the empty string, and its other fields keep
            // their defaults.
            PROGRAM[] firstitem = (emptyItem)
                ? (new PROGRAM[] { new PROGRAM() { PROG_Key = "" } })
                : (new PROGRAM[] { });

            return (from r0 in firstitem select r0)                                                 // EMPTY FIRST ITEM IF REQUIRED
                .Union((from r1 in objs select r1))                                                 // ITEMS LOADED FROM DB
                .Union((from r2 in ValvaRiaData.PROGRAMS.PROGRAMList                                  // ADD USER DEFINED ITEMS
                        where !((from r1 in objs select r1.PROG_PK).Contains(r2.PROG_PK))           // EXCEPT DEFINED IN DB
                        select r2)).ToArray();                                                      // RETURN AS ARRAY
        }

		/// <summary>
		/// Matches PROG_Key case-insensitively. Tracked entries are searched first, where the first
		/// match decides and a Deleted one yields null, then the database. A null or empty key
		/// returns null.
		/// </summary>
		public static PROGRAM FindByKey(WCSYSEntities ent, string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;

			foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROGRAM))))
			{
				PROGRAM o = (PROGRAM)p.Entity;
				if (key.Equals(o.PROG_Key, StringComparison.OrdinalIgnoreCase))
				{
					if (p.State == System.Data.Entity.EntityState.Deleted)
						return null;

					return o;
				}
			}

			// Query From DB
			return ent.PROGRAM.FirstOrDefault(r => r.PROG_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Same search order, but by PROG_Ordinal_REF. There is no guard at the top, so every int
		/// is looked up, and if several rows share an ordinal, the first one found wins.
		/// </summary>
		public static PROGRAM FindByOrdinal(WCSYSEntities ent, int ordinal)
		{
			foreach (var p in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(PROGRAM))))
			{
				PROGRAM o = (PROGRAM)p.Entity;
				if (o.PROG_Ordinal_REF == ordinal)
				{
					if (p.State == System.Data.Entity.EntityState.Deleted)
						return null;

					return o;
				}
			}

			// Query From DB
			return ent.PROGRAM.FirstOrDefault(r => r.PROG_Ordinal_REF == ordinal);
		}
		#endregion Lookup

		#region Delete

		/// <summary>
		/// Values of options above 1 use BaseObjects.Delete, and lower values use DeleteUndo.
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
		/// Creates an unsaved program with a new Guid primary key and the given key, then calls
		/// CreateEntityKey and assigns a new ObjectState, in that order.
		/// </summary>
		public _Program(string key = "New Program") : base(true)
		{
			m_object = new PROGRAM[1];

			m_object[0] = new PROGRAM();
			m_object[0].PROG_PK = Guid.NewGuid();

			m_object[0].PROG_Key = key;

			CreateEntityKey();

			base.ObjectState = new ObjectState(true, 1);
		}

		public _Program()
		{
		}

		public _Program(PROGRAM obj) : base(obj)
		{
		}

		public _Program(PROGRAM[] obj) : base(obj)
		{
		}

		public _Program(Exception err) : base(err)
		{
		}
		#endregion Constructor

		#region Relations

        public PROGVIEW[] PROGVIEWS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            { 
                // The caller's criteria are ANDed with the parent filter, for example "X = 1"
                // becomes "(X = 1) AND (T0.PV_Program_FK = GUID '…')".
                string where = "(T0.PV_Program_FK = GUID '" + PrimaryKey.ToString() + "')";

                // The append after the semicolon runs even when criteria is empty or null, leaving
                // only the parent filter.
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += where;
                return (PROGVIEW[])OnSelectCallBack(typeof(ProgView), new object[] { criteria, orderBy, skip, take });
            }

            return null;
        }

        /// <summary>
        /// Asks OnNewCallBack for a ProgView, passing an empty first argument, key, type, this
        /// PrimaryKey and seekFirst. The result gets this program's foreign key only if IsValid
        /// accepts it, but it is returned either way. Returns null when no callback is set.
        /// </summary>
        public ProgView NewProgView(string key = "New ProgView", string type = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            { 
                ProgView n = (ProgView)OnNewCallBack(typeof(ProgView), new object[] { "", key, type, PrimaryKey, seekFirst });
                if (IsValid(n))
                {
                    n.Data.PV_Program_FK = PrimaryKey;
                }
                return n;
            }

            return null;
        }

        /// <summary>
        /// Loads INI rows filtered on INI_Program_FK through the Initialize type.
        /// </summary>
        public INI[] INIS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            { 
                string where = "(T0.INI_Program_FK = GUID '" + PrimaryKey.ToString() + "')";

                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += where;
                return (INI[])OnSelectCallBack(typeof(Initialize), new object[] { criteria, orderBy, skip, take });
            }

            return null;
        }

        /// <summary>
        /// Same pattern as NewProgView, passing section and key, then PrimaryKey and a null fifth
        /// argument before seekFirst. INI_Program_FK is set only on a valid result.
        /// </summary>
        public Initialize NewInitialize(string section = "New Section", string key = "New Section Key", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            { 
                Initialize n = (Initialize)OnNewCallBack(typeof(Initialize), new object[] { "", section, key, PrimaryKey, null, seekFirst });
                if (IsValid(n))
                {
                    n.Data.INI_Program_FK = PrimaryKey;
                }
                return n;
            }

            return null;
        }

        public LANG[] LANGS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            { 
                string where = "(T0.LANG_Program_FK = GUID '" + PrimaryKey.ToString() + "')";

                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND "; criteria += where;
                return (LANG[])OnSelectCallBack(typeof(Language), new object[] { criteria, orderBy, skip, take });
            }

            return null;
        }

        /// <summary>
        /// Same pattern for Language: langType, section, key, PrimaryKey, null and seekFirst are
        /// passed, and LANG_Program_FK is set only on a valid result.
        /// </summary>
        public Language NewLanguage(string langType = "UKN", string section = "New Language Section", string key = "New Language Section Key", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            { 
                Language n = (Language)OnNewCallBack(typeof(Language), new object[] { "", langType, section, key, PrimaryKey, null, seekFirst });
                if (IsValid(n))
                {
                    n.Data.LANG_Program_FK = PrimaryKey;
                }
                return n;
            }

            return null;
        }
        #endregion
	}
}
