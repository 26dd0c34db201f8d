/*
 * Wraps the PT parameter-type entity as a business object. Its lookup by catalog and type flag
 * prefers tracked entities over the store, and its delete picks one of two base paths by the
 * options value.
 */
using System;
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
    public sealed class ParamType : BaseObjects<ParamType, EF.PT>
    {
        public const string PT_PK = "PT_PK";
        public const string PT_CATALOG_FK = "PT_Catalog_FK";
        public const string PT_TYPEFLAG = "PT_TypeFlag";
        public const string PT_DESCRIPTION = "PT_Description";
        public const string PT_ICON_ID = "PT_Icon_ID";
        public const string PT_SORTORDER = "PT_SortOrder";
        public const string PT_SYSDATA = "PT_SysData";
        public const string PT_DELETED = "PT_Deleted";
        public const string PT_TIMESTAMP = "PT_TimeStamp";

        /// <summary>
        /// Builds a new in-memory parameter type with a fresh Guid key. PT_Catalog_FK is not set
        /// here, so the catalog lookup cannot find it until the caller assigns one.
        /// </summary>
        public ParamType(int typeFlag = 0, string description = "New Param Type") : base(true)
        {
            m_object = new EF.PT[1];
            m_object[0] = new EF.PT()
            {
                PT_PK = Guid.NewGuid(),
                PT_TypeFlag = typeFlag,
                PT_Description = description
            };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static EF.PT[] PARAMTYPES(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return PTS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Searches tracked PT entries of all four listed states for the catalog and flag pair
        /// before querying the store, so an in-context edit is returned in place of the stored row.
        /// </summary>
        public static EF.PT FindByCatalogAndTypeFlag(EF.WCCATEntities ent, Guid catalog, int typeFlag)
        {
            foreach (ObjectStateEntry x in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.PT))))
            {
                EF.PT obj = (EF.PT)x.Entity;

                if (obj.PT_Catalog_FK == catalog && obj.PT_TypeFlag == typeFlag)
                {
                    // A pending delete counts as not found, and the store is not consulted for
                    // that pair.
                    if (x.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }
            return ent.PT.FirstOrDefault(r => r.PT_Catalog_FK == catalog && r.PT_TypeFlag == typeFlag);
        }

        /// <summary>
        /// Options above 1 use BaseObjects.Delete and the rest use DeleteUndo, with no cascade to
        /// other rows.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        public ParamType() : base() { }

        public ParamType(EF.PT obj) : base(obj) { }

        public ParamType(EF.PT[] obj) : base(obj) { }

        public ParamType(Exception err) : base(err) { }

        /// <summary>
        /// PARAMTYPES and this method both pass their arguments unchanged to GetObjects.
        /// </summary>
        public static EF.PT[] PTS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
