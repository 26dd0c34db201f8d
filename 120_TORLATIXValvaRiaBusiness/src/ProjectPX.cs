/*
 * Wraps one project-participant link row (PROJECTPX), which ties a project GUID to a participant
 * GUID under a role type. The three-argument constructor builds a new, unsaved link in memory. The
 * other constructors hand existing rows, an array of rows or an error to the base class.
 * FindByProjectAndParticipant checks pending additions and deletions in the context before asking
 * the store, while deletion and paged listing go through base-class helpers.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class ProjectPX : BaseObjects<ProjectPX, Data.EF.PROJECTPX>
    {

        /// <summary>
        /// Creates a new link with a fresh PPX_PK. When the caller gives no role, asType defaults
        /// to the literal shown.
        /// </summary>
        public ProjectPX(Guid project, Guid participant, string asType = "UKN") : base(true)
        {
            m_object = new Data.EF.PROJECTPX[1];
            m_object[0] = new Data.EF.PROJECTPX();
            m_object[0].PPX_PK = Guid.NewGuid();
            m_object[0].PPX_Project_FK = project ;
            m_object[0].PPX_Participant_REF = participant ;
            m_object[0].PPX_Type = asType;
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Finds the link for the given project, participant and role, with the role compared
        /// case-insensitively; a null or empty role returns null. Only entries in the Added or
        /// Deleted state are scanned in memory. Unchanged or modified links are therefore reached
        /// only through the store query at the end.
        /// </summary>
        public static new Data.EF.PROJECTPX FindByProjectAndParticipant(Data.EF.WCUSEREntities ent, Guid project, Guid participant, string asType)
        {
            if (string.IsNullOrEmpty(asType))
            {
                return null;
            }
            foreach (ObjectStateEntry lCurEntity in ent.ObjectStateManager.GetObjectStateEntries((EntityState.Added | EntityState.Deleted)).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.PROJECTPX))))
            {
                Data.EF.PROJECTPX lRow = (Data.EF.PROJECTPX)lCurEntity.Entity;
                if (lRow.PPX_Project_FK== project)
                {
                    if (lRow.PPX_Participant_REF == participant)
                    {
                        if (asType.Equals(lRow.PPX_Type, StringComparison.OrdinalIgnoreCase))
                        {
                            // A matching link marked for deletion yields null, even though the
                            // store still holds that row.
                            if (lCurEntity.State == EntityState.Deleted)
                            {
                                return null;
                            }
                            return lRow;
                        }
                    }
                }
            }
            return ent.PROJECTPX.FirstOrDefault(r => r.PPX_Project_FK == project && r.PPX_Participant_REF == participant && r.PPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Uses the plain base-class Delete and passes every argument through unchanged.
        /// </summary>
        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options);
        }



        public ProjectPX() : base()
		{           
        }
        public ProjectPX(Data.EF.PROJECTPX obj) : base(obj)
        {
        }
        public ProjectPX(Data.EF.PROJECTPX[] obj) : base(obj)
        {
        }
        public ProjectPX(Exception err) : base(err)
        {
        }

        public static new Data.EF.PROJECTPX[] PROJECTPXS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Property names of PROJECTPX, for use in criteria and sort strings.
        /// </summary>
        public const string PPX_PK = "PPX_PK";
        public const string PPX_PROJECT_FK = "PPX_Project_FK";
        public const string PPX_PARTICIPANT_REF = "PPX_Participant_REF";
        public const string PPX_TYPE = "PPX_Type";
        public const string PPX_TIMESTAMP = "PPX_TimeStamp";

    } 
}
