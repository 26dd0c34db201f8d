/*
 * Wraps SYSCTX rows of the WCSYSEntities context in the BaseObjects business layer. Constructors
 * either build a new unsaved link between a catalog directory and a template, or wrap loaded
 * entities or an error. FindByCatalogDirAndTemplate resolves a link by its two foreign keys,
 * letting pending changes in the context win over the store. Delete forwards to the base class,
 * and SYSCTXS pages through rows by criteria and sort order.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper around SYSCTX rows: the link of a catalog directory to a template (CTX_IsStart marks the start template),
    /// in the form of CpX, the catalog-to-profile link.
    /// </summary>
    [Serializable]
    [DataContractAttribute]
    [DefaultPropertyAttribute("Name")]
    public sealed class SysCTX : BaseObjects<SysCTX, SYSCTX>
    {
        /// <summary>
        /// String names of the SYSCTX columns.
        /// </summary>
        public const string CTX_PK = "CTX_PK";
        public const string CTX_CATALOGDIR_FK = "CTX_CatalogDir_FK";
        public const string CTX_TEMPLATE_FK = "CTX_Template_FK";
        public const string CTX_ISSTART = "CTX_IsStart";
        public const string CTX_SYSDATA = "CTX_SysData";
        public const string CTX_DELETED = "CTX_Deleted";
        public const string CTX_TIMESTAMP = "CTX_TimeStamp";

        /// <summary>
        /// Sets a fresh Guid key and both foreign keys before CreateEntityKey, so the entity key is
        /// built from the filled row; the other columns keep their defaults.
        /// </summary>
        public SysCTX(Guid catalogDir, Guid template, bool isStart = false)
            : base(true)
        {
            m_object = new SYSCTX[1];
            m_object[0] = new SYSCTX();
            m_object[0].CTX_PK = Guid.NewGuid();
            m_object[0].CTX_CatalogDir_FK = catalogDir;
            m_object[0].CTX_Template_FK = template;
            m_object[0].CTX_IsStart = isStart;
            CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
        }

        public static SYSCTX FindByCatalogDirAndTemplate(WCSYSEntities ent, Guid catalogDir, Guid template)
        {
            // Only entries of exactly type SYSCTX that are Added or Deleted are checked, so a link
            // added but not yet saved is found; Modified entries are not looked at.
            foreach (ObjectStateEntry s in
                             ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSCTX))))
            {
                SYSCTX e = (SYSCTX)(s.Entity);
                if (e.CTX_CatalogDir_FK == catalogDir && e.CTX_Template_FK == template)
                {
                    // The first matching pending entry decides: a pending delete yields null even
                    // if the store still holds the row.
                    return s.State == EntityState.Deleted ? null : e;
                }
            }
            // With no pending match the store is queried; no row gives null.
            return ent.SYSCTX.Where(r => r.CTX_CatalogDir_FK == catalogDir && r.CTX_Template_FK == template).FirstOrDefault();
        }

        /// <summary>
        /// Calls BaseObjects.Delete whatever options is, never DeleteUndo.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options,
                                         Guid? reference = null)
        {
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Wraps no row; the base's parameterless constructor does the setup.
        /// </summary>
        public SysCTX()
            : base()
        {
        }

        public SysCTX(SYSCTX obj)
            : base(obj)
        {
        }

        public SysCTX(SYSCTX[] obj)
            : base(obj)
        {
        }

        public SysCTX(Exception err)
            : base(err)
        {
        }

        /// <summary>
        /// Passes criteria, orderBy, skip and take unchanged to GetObjects.
        /// </summary>
        public static SYSCTX[] SYSCTXS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
