/*
 * Wraps the CATPRO profile entity as a business object and gives static lookups and a delete path
 * over a WCCATEntities context. The lookups search entities the context already tracks before
 * querying the store, so in-context edits win over stored rows and a pending delete reads as not
 * found. Columns and list classes belonging to a profile are reached through the OnSelectCallBack
 * and OnNewCallBack hooks, each call pinned to this profile's primary key. Delete can walk those
 * same children through OnDeleteCallBack before the profile itself is deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using EF = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class CatPro : BaseObjects<CatPro, EF.CATPRO>
    {
        /// <summary>
        /// Field names of the CATPRO entity as strings; PRO_PK and PRO_Format match the properties
        /// this class sets and compares.
        /// </summary>
        public const string PRO_PK = "PRO_PK";
        public const string PRO_CATPRO_REF = "PRO_CatPro_REF";
        public const string PRO_CATDIR_REF = "PRO_CatDir_REF";
        public const string PRO_FORMAT = "PRO_Format";
        public const string PRO_EXPORTTYPE = "PRO_ExportType";
        public const string PRO_DESCRIPTION = "PRO_Description";
        public const string PRO_CREATED = "PRO_Created";
        public const string PRO_UPDATED = "PRO_Updated";
        public const string PRO_SCORED = "PRO_Scored";
        public const string PRO_SORTORDER = "PRO_SortOrder";
        public const string PRO_SYSDATA = "PRO_SysData";
        public const string PRO_DELETED = "PRO_Deleted";
        public const string PRO_TIMESTAMP = "PRO_TimeStamp";

        /// <summary>
        /// Builds a new in-memory profile holding one CATPRO entity with a fresh Guid key and the
        /// given format, and the key is assigned before CreateEntityKey is called.
        /// </summary>
        public CatPro(string format = "New CatPro") : base(true)
        {
            m_object = new EF.CATPRO[1];
            m_object[0] = new EF.CATPRO()
            {
                PRO_PK = Guid.NewGuid(),
                PRO_Format = format
            };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static EF.CATPRO[] PROFILES(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return CATPROS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Finds a profile by format, ignoring case, and the first tracked match decides without a
        /// query: a format of "csv" returns a tracked entity whose format is "CSV". A null or empty
        /// format gives null.
        /// </summary>
        public static EF.CATPRO FindByFormat(EF.WCCATEntities ent, string format)
        {
            if (string.IsNullOrEmpty(format))
                return null;

            foreach (ObjectStateEntry x in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CATPRO))))
            {
                EF.CATPRO obj = (EF.CATPRO)x.Entity;

                if (format.Equals(obj.PRO_Format, StringComparison.OrdinalIgnoreCase))
                {
                    // Deleted entries are included, so a profile deleted in the context but not
                    // yet saved is reported as missing instead of being read from the database.
                    if (x.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }
            // Reached only when no tracked entry matches, and gives null when the store has no row
            // either.
            return ent.CATPRO.FirstOrDefault(r => r.PRO_Format.Equals(format, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Finds the profile with the given format among those linked to a catalog through CPX
        /// rows, and prefers the context's tracked copy of that profile over the stored row.
        /// </summary>
        public static EF.CATPRO FindByCatalogAndFormat(EF.WCCATEntities ent, Guid catalog, string format)
        {
            if (string.IsNullOrEmpty(format))
                return null;

            // The key comes from a store query joining CPX links to profiles, so links or profiles
            // that were only added to the context are not seen here. With several linked matches,
            // the first row returned is used.
            Guid pk = ent.CPX.Join(ent.CATPRO, cpx => cpx.CPX_Profile_FK, cp => cp.PRO_PK, (cpx, cp) => new { cpx, cp }).
                Where(h => h.cpx.CPX_Catalog_FK == catalog && h.cp.PRO_Format.Equals(format, StringComparison.OrdinalIgnoreCase)).
                Select(h => h.cp.PRO_PK).FirstOrDefault();
            
            foreach (ObjectStateEntry x in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CATPRO))))
            {
                EF.CATPRO obj = (EF.CATPRO)x.Entity;

                // Matching is by key, not format, so a tracked copy whose format was edited in the
                // context is still returned.
                if (obj.PRO_PK == pk)
                {
                    if (x.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }
            return ent.CATPRO.FirstOrDefault(r => r.PRO_PK == pk);
        }

        /// <summary>
        /// Options above 1 go to BaseObjects.Delete, while 1, 0 or a negative value go to
        /// DeleteUndo. Bit 2 also cascades to the list classes and columns first. Example: options
        /// 2 cascades, passing 10 to each child, then deletes; options 4 deletes without cascading.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                if ((options & 2) != 0)
                {
                    EF.WCCATEntities wccatEnt = (EF.WCCATEntities)ent;
                    // Children are loaded by a criteria string on the profile foreign key with
                    // skip and take of -1. Each one is wrapped in its business class before the
                    // callback, and bit 8 is added to the options it receives.
                    foreach (EF.LC l in ListClass.LCS(wccatEnt, "T0.LC_Profile_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        obj.OnDeleteCallBack(new ListClass(l), options | 8, reference);
                    }
                    EF.WCCATEntities wcEnt = (EF.WCCATEntities)ent;
                    foreach (EF.COL c in Column.COLUMNS(wcEnt, "T0.COL_Profile_FK = GUID'" + obj.PrimaryKey.ToString() + "'", null, -1, -1))
                    {
                        obj.OnDeleteCallBack(new Column(c), options | 8, reference);
                    }
                }
                // When cascading, the profile is deleted only after every child callback has
                // returned.
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Returns this profile's columns through OnSelectCallBack, or null when no callback is
        /// attached. A caller criteria is parenthesised and ANDed with the profile filter, so
        /// "T0.COL_ID = 'A'" becomes "(T0.COL_ID = 'A') AND (T0.COL_Profile_FK = GUID
        /// '&lt;key&gt;')". An empty criteria leaves only the profile filter.
        /// </summary>
        public EF.COL[] COLUMNS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += "(T0.COL_Profile_FK = GUID \'" + this.PrimaryKey.ToString() + "')";

                return (EF.COL[])OnSelectCallBack(typeof(Column), new object[] { criteria, orderBy, skip, take });
            }
            else return null;
        }

        /// <summary>
        /// Follows the same scheme as COLUMNS, filtering list classes on LC_Profile_FK.
        /// </summary>
        public EF.LC[] LISTCLASSES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria)) criteria = "(" + criteria + ") AND ";
                criteria += "(T0.LC_Profile_FK = GUID \'" + this.PrimaryKey.ToString() + "')";

                return (EF.LC[])OnSelectCallBack(typeof(ListClass), new object[] { criteria, orderBy, skip, take });
            }
            else return null;
        }

        /// <summary>
        /// Creates a column through OnNewCallBack and then sets its COL_Profile_FK to this
        /// profile's key, whatever the callback assigned. It returns null when no callback is
        /// attached.
        /// </summary>
        public Column NewColumn(int dat = 0, string columnID = "COL_ID_UNKNOWN", string caption = "New Column", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                Column tmp = (Column)OnNewCallBack(typeof(Column), new object[] { "", dat, columnID, caption, this.PrimaryKey, seekFirst });
                tmp.Data.COL_Profile_FK = this.PrimaryKey;
                return tmp;
            }
            else return null;
        }

        /// <summary>
        /// Wraps an existing COL entity through OnNewCallBack and leaves its profile foreign key as
        /// given.
        /// </summary>
        public Column NewColumn(EF.COL obj)
        {
            if (OnNewCallBack != null)
            {
                return (Column)OnNewCallBack(typeof(Column), new object[] { obj });
            }
            else return null;
        }

        public Column Cast(EF.COL obj)
        {
            return NewColumn(obj);
        }

        /// <summary>
        /// Works like NewColumn but for list classes: LC_Profile_FK is set to this profile's key
        /// after the callback returns.
        /// </summary>
        public ListClass NewListClass(string classID = "LC_ID_UNKNOWN", string caption = "New List Class", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                ListClass tmp = (ListClass)OnNewCallBack(typeof(ListClass), new object[] { "", classID, caption, this.PrimaryKey, seekFirst });
                tmp.Data.LC_Profile_FK = this.PrimaryKey;
                return tmp;
            }
            else return null;
        }

        public ListClass NewListClass(EF.LC obj)
        {
            if (OnNewCallBack != null)
            {
                return (ListClass)OnNewCallBack(typeof(ListClass), new object[] { obj });
            }
            else return null;
        }

        public ListClass Cast(EF.LC obj)
        {
            return NewListClass(obj);
        }

        public CatPro() : base() { }

        public CatPro(EF.CATPRO obj) : base(obj) { }

        public CatPro(EF.CATPRO[] obj) : base(obj) { }

        public CatPro(Exception err) : base(err) { }

        /// <summary>
        /// PROFILES and this method both pass their arguments unchanged to GetObjects.
        /// </summary>
        public static EF.CATPRO[] CATPROS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
