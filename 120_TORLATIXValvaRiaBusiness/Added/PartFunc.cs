using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper for the functions of a node part (PARTFUNC, a bit of a part's function mask), in the form of
    /// the operator, equipment and object functions (OpFunc, EqFunc, ObjFunc), as the meta data service reads and makes them.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class PartFunc : BaseObjects<PartFunc, PARTFUNC>
    {
        public const string F_PK = "F_PK";
        public const string F_TYPEFLAG = "F_TypeFlag";
        public const string F_FUNCTION = "F_Function";
        public const string F_SORTORDER = "F_SortOrder";
        public const string F_SYSDATA = "F_SysData";
        public const string F_DELETED = "F_Deleted";
        public const string F_TIMESTAMP = "F_TimeStamp";
        public const string V_F_MARKED = "V_F_Marked";

        public PartFunc(int typeFlag = 0, string function = "New Function")
            : base(true)
        {
            m_object = new PARTFUNC[1];
            m_object[0] = new PARTFUNC();
            m_object[0].F_PK = Guid.NewGuid();
            m_object[0].F_TypeFlag = typeFlag;
            m_object[0].F_Function = function;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public PartFunc(PARTFUNC obj)
            : base(obj)
        {
        }

        public PartFunc(PARTFUNC[] obj)
            : base(obj)
        {
        }

        public PartFunc(Exception err)
            : base(err)
        {
        }

        /// <summary>The function of a type flag; pending changes in the context are looked at before the store, a deleted one is not found.</summary>
        public static PARTFUNC FindByTypeFlag(WCMETAEntities ent, int typeFlag)
        {
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified)
                         .Where(r => r.Entity is PARTFUNC && ((PARTFUNC)r.Entity).F_TypeFlag == typeFlag))
                return entry.State == EntityState.Deleted ? null : (PARTFUNC)entry.Entity;
            return ent.PARTFUNC.FirstOrDefault(r => r.F_TypeFlag == typeFlag);
        }

        /// <summary>The function of a name (without regard to case), looked up as FindByTypeFlag.</summary>
        public static PARTFUNC FindByFunction(WCMETAEntities ent, string function)
        {
            if (string.IsNullOrEmpty(function)) return null;
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified)
                         .Where(r => r.Entity is PARTFUNC && function.Equals(((PARTFUNC)r.Entity).F_Function, StringComparison.OrdinalIgnoreCase)))
                return entry.State == EntityState.Deleted ? null : (PARTFUNC)entry.Entity;
            return ent.PARTFUNC.FirstOrDefault(r => r.F_Function.Equals(function, StringComparison.OrdinalIgnoreCase));
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options <= 1)
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        public static PARTFUNC[] PARTFUNCS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
