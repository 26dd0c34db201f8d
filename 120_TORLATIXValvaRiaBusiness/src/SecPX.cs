/*
 * Wraps SECPX rows, each tying a record in a table directory to a participant under a type code,
 * in the shared BaseObjects machinery. The constructor builds one new row, and
 * FindByObjectAndParticipant checks the context's unsaved added and deleted entries before the
 * database, so pending changes take precedence.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;


namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]

    public sealed class SecPX : BaseObjects<SecPX, SECPX>
    {
        #region Property Names

        public const string OPX_PK = "OPX_PK";
        public const string OPX_TABLEDIR_REF = "OPX_TableDir_REF";
        public const string OPX_RECORD_REF = "OPX_Record_REF";
        public const string OPX_PARTICIPANT_REF = "OPX_Participant_REF";
        public const string OPX_TYPE = "OPX_Type";
        public const string OPX_VISIBILITY = "OPX_Visibility";
        public const string OPX_TIMESTAMP = "OPX_TimeStamp";

        #endregion

        public SecPX(Guid tableDir, Guid record, Guid participant, string asType = "UKN")
            : base(true)
        {
            // The key comes from Guid.NewGuid, so two calls with identical references produce two
            // distinct rows. Visibility and timestamp keep their defaults.
            m_object = new SECPX[] { new SECPX() { OPX_PK = System.Guid.NewGuid(), OPX_TableDir_REF = tableDir, OPX_Record_REF = record, OPX_Participant_REF = participant, OPX_Type = asType, } };
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        public static SECPX FindByObjectAndParticipant(WCUSEREntities ent, Guid tableDir, Guid record, Guid participant, string asType)
        {

            // A null or empty type matches nothing, so the method returns null without touching
            // the context or database.
            if (string.IsNullOrEmpty(asType))
                return null;

            // The database query below sees only saved rows. An added but unsaved link is
            // therefore returned from here, and a link marked for deletion yields null even while
            // its row still exists in the store.
            foreach (ObjectStateEntry id in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SECPX))))
            {
                SECPX px = (SECPX)id.Entity;

                if (px.OPX_TableDir_REF == tableDir && px.OPX_Record_REF == record && px.OPX_Participant_REF == participant && asType.Equals(px.OPX_Type, System.StringComparison.OrdinalIgnoreCase))
                {
                    if (id.State == System.Data.Entity.EntityState.Deleted)
                        return null;

                    return px;
                }

            }

            // With no pending match, this returns the first stored row with the same three
            // references and type, or null.
            return ent.SECPX.FirstOrDefault(r => r.OPX_TableDir_REF == tableDir && r.OPX_Record_REF == record && r.OPX_Participant_REF == participant && r.OPX_Type.Equals(asType, System.StringComparison.OrdinalIgnoreCase));
        }

        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Passes null as the base Delete's final argument.
            return Delete(ent, obj, undoPoint, user, workstation, options, null);
        }


        public SecPX() : base() { }
        public SecPX(SECPX obj) : base(obj) { }
        public SecPX(SECPX[] obj) : base(obj) { }
        public SecPX(Exception err) : base(err) { }

        /// <summary>
        /// Returns rows selected by criteria, ordered by orderBy and paged by skip and take through
        /// the base GetObjects.
        /// </summary>
        public static SECPX[] SECPXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
