/*
 * Wraps the GEOOBJX cross-reference entity, which links a record to a geo object; the record is
 * identified by a table directory reference and a record reference. Links are created with a fresh
 * key, looked up by all three references and deleted through the shared BaseObjects.Delete. They
 * are paged through the inherited GetObjects.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Common;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Summary description for GeoObjX.
    /// </summary>
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class GeoObjX : BaseObjects<GeoObjX, GEOOBJX>
    {
        public const string GOX_PK = "GOX_PK";
        public const string GOX_GEOOBJECT_FK = "GOX_GeoObject_FK";
        public const string GOX_TABLEDIR_REF = "GOX_TableDir_REF";
        public const string GOX_RECORD_REF = "GOX_Record_REF";
        public const string GOX_TIMESTAMP = "GOX_TimeStamp";

        /// <summary>
        /// All three references are required Guids here, unlike the nullable references on the
        /// other geo entities, and the keys are set before CreateEntityKey runs.
        /// </summary>
        public GeoObjX(Guid tableDir, Guid record, Guid geoObject) : base(true)
        {
            m_object = new GEOOBJX[] { new GEOOBJX() };
            m_object[0].GOX_PK = Guid.NewGuid();
            m_object[0].GOX_TableDir_REF = tableDir;
            m_object[0].GOX_Record_REF = record;
            m_object[0].GOX_GeoObject_FK = geoObject;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static GEOOBJX FindByObjectAndGeoObject(WCUSEREntities ent, Guid tableDir, Guid record, Guid geoObject)
        {
            // Search first in memory
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(GEOOBJX))))
            {
                // Only Added and Deleted entries are scanned, because an added link is not yet in
                // the database and a deleted one still is. Unchanged or modified links are left to
                // the database query.
                GEOOBJX geoObjx = (GEOOBJX)entry.Entity;

                if (geoObjx.GOX_TableDir_REF == tableDir && geoObjx.GOX_Record_REF == record && geoObjx.GOX_GeoObject_FK == geoObject)
                {
                    // A match that is pending deletion returns null at once instead of falling
                    // through to the query, which would still find its row.
                    if (entry.State == EntityState.Deleted)
                        return null;
                    else
                        return geoObjx;
                }
            }
            // Search in database
            return ent.GEOOBJX.FirstOrDefault(r => r.GOX_TableDir_REF == tableDir && r.GOX_Record_REF == record && r.GOX_GeoObject_FK == geoObject);
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            // Forwards all arguments unchanged to the shared BaseObjects.Delete and returns its
            // state.
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);
        }

        public GeoObjX()
        {
        }

        public GeoObjX(GEOOBJX obj) : base(obj)
        {
        }

        public GeoObjX(GEOOBJX[] obj) : base(obj)
        {
        }

        public GeoObjX(Exception err) : base(err)
        {
        }

        public static GEOOBJX[] GEOOBJXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GeoObjX.GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
