/*
 * Wraps the DAT data-array-type entity as a business object. Its lookup by profile and type checks
 * tracked entities before the store, and its delete picks one of two base paths by the options
 * value.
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
    public sealed class DataArrayType : BaseObjects<DataArrayType, EF.DAT>
    {
        public const string DAT_PK = "DAT_PK";
        public const string DAT_PROFILE_FK = "DAT_Profile_FK";
        public const string DAT_TYPE = "DAT_Type";
        public const string DAT_DESCRIPTION = "DAT_Description";
        public const string DAT_TABLE_ID = "DAT_Table_ID";
        public const string DAT_COLLECTIVE = "DAT_Collective";
        public const string DAT_SORTORDER = "DAT_SortOrder";
        public const string DAT_SYSDATA = "DAT_SysData";
        public const string DAT_DELETED = "DAT_Deleted";
        public const string DAT_TIMESTAMP = "DAT_TimeStamp";

        /// <summary>
        /// Builds a new in-memory data array type with a fresh Guid key, the type and the
        /// description. DAT_Profile_FK is left at its default, so FindByProfileAndType finds it
        /// only after the caller sets the profile.
        /// </summary>
        public DataArrayType(int type = 0, string description = "New Data Array Type") : base(true)
        {
            m_object = new EF.DAT[1];
            m_object[0] = new EF.DAT()
            {
                DAT_PK = Guid.NewGuid(),
                DAT_Type = type,
                DAT_Description = description
            };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static EF.DAT[] DATAARRAYTYPES(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return DATS(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks for a tracked DAT matching both profile and type and queries the store only when
        /// none matches. The first tracked match decides, even if the store holds another row with
        /// the same pair.
        /// </summary>
        public static EF.DAT FindByProfileAndType(EF.WCCATEntities ent, Guid profile, int type)
        {
            foreach (ObjectStateEntry x in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(EF.DAT))))
            {
                EF.DAT obj = (EF.DAT)x.Entity;

                if (obj.DAT_Profile_FK == profile && obj.DAT_Type == type)
                {
                    // Deleted entries are included by the state filter above, so a pending delete
                    // is reported as not found.
                    if (x.State == EntityState.Deleted)
                        return null;
                    else
                        return obj;
                }
            }
            // Gives null when neither the context nor the store has the pair.
            return ent.DAT.FirstOrDefault(r => r.DAT_Profile_FK == profile && r.DAT_Type == type);
        }

        /// <summary>
        /// Options of 2 or more call BaseObjects.Delete, and 1, 0 or a negative value call
        /// DeleteUndo. Nothing is cascaded.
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

        public DataArrayType() : base() { }

        public DataArrayType(EF.DAT obj) : base(obj) { }

        public DataArrayType(EF.DAT[] obj) : base(obj) { }

        public DataArrayType(Exception err) : base(err) { }

        /// <summary>
        /// DATAARRAYTYPES and this method both hand their arguments unchanged to GetObjects.
        /// </summary>
        public static EF.DAT[] DATS(EF.WCCATEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
