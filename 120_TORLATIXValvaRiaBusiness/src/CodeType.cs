/*
 * Wraps the CT code-type entity as a business object, with a lookup by catalog and type flag and a
 * delete that picks one of two base paths. The lookup prefers entities the context already tracks
 * over rows in the store, and the delete visits no child rows.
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
    public sealed class CodeType : BaseObjects<CodeType, EF.CT>
    {
        public const string CT_PK = "CT_PK";
        public const string CT_CATALOG_FK = "CT_Catalog_FK";
        public const string CT_CODE = "CT_Code";
        public const string CT_LEVEL = "CT_Level";
        public const string CT_TYPEFLAG = "CT_TypeFlag";
        public const string CT_DESCRIPTION = "CT_Description";
        public const string CT_ICON_ID = "CT_Icon_ID";
        public const string CT_SORTORDER = "CT_SortOrder";
        public const string CT_SYSDATA = "CT_SysData";
        public const string CT_DELETED = "CT_Deleted";
        public const string CT_TIMESTAMP = "CT_TimeStamp";

        /// <summary>
        /// Builds a new in-memory code type with a fresh Guid key, the given type flag and the
        /// description. CT_Catalog_FK stays at its default, so FindByCatalogAndTypeFlag can match
        /// it only after the caller sets the catalog.
        /// </summary>
        public CodeType(long typeFlag = 0, string description = "New Code Type") : base(true)
        {
            m_object = new EF.CT[1];
            m_object[0] = new EF.CT()
            {
                CT_PK = Guid.NewGuid(),
                CT_TypeFlag = typeFlag,
                CT_Description = description
            };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static EF.CT[] CODETYPES(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return CTS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns the first tracked CT whose catalog and type flag both match, in any of the four
        /// listed states, and queries the store only when none does. Example: a tracked entity with
        /// that catalog and flag 4 is returned for flag 4 without a query.
        /// </summary>
        public static EF.CT FindByCatalogAndTypeFlag(EF.WCCATEntities ent, Guid catalog, long typeFlag)
        {
            foreach (ObjectStateEntry x in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.CT))))
            {
                EF.CT obj = (EF.CT)x.Entity;

                if (obj.CT_Catalog_FK == catalog && obj.CT_TypeFlag == typeFlag)
                {
                    // A deleted but unsaved entry yields null, so the stored row is not returned.
                    if (x.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }
            // Reached only when no tracked entry matches, and gives null when the store has no
            // such row either.
            return ent.CT.FirstOrDefault(r => r.CT_Catalog_FK == catalog && r.CT_TypeFlag == typeFlag);
        }

        /// <summary>
        /// Options above 1 go to BaseObjects.Delete and anything else goes to DeleteUndo. No child
        /// rows are visited first.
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

        public CodeType() : base() { }

        public CodeType(EF.CT obj) : base(obj) { }

        public CodeType(EF.CT[] obj) : base(obj) { }

        public CodeType(Exception err) : base(err) { }

        /// <summary>
        /// CODETYPES and this method both pass their arguments unchanged to GetObjects.
        /// </summary>
        public static EF.CT[] CTS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
