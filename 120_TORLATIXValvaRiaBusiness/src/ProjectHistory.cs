/*
 * Wraps a single project history row (PROJHIST) in the shared BaseObjects business layer. The
 * defaulting constructor builds a fresh row in memory with a new GUID key. The other constructors
 * hand existing rows, an array of rows or an error to the base class. The two static finders look
 * at rows already tracked by the given context before querying the store, so an unsaved addition
 * is found and a row pending deletion is hidden. Deletion and paged listing go through base-class
 * helpers.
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
    public sealed class ProjectHistory : BaseObjects<ProjectHistory, Data.EF.PROJHIST>
    {

        /// <summary>
        /// Creates a new, unsaved history entry holding one PROJHIST row. Omitted text, type or
        /// status fall back to the literals shown, and a missing date becomes today's local date at
        /// midnight.
        /// </summary>
        public ProjectHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null) : base(true)
        {
            m_object = new Data.EF.PROJHIST[1];
            m_object[0] = new Data.EF.PROJHIST();
            m_object[0].H_PK = Guid.NewGuid();
            m_object[0].H_ShortText = shortText;
            m_object[0].H_Type = type;
            m_object[0].H_Status = status;
            if (!enteringDate.HasValue)
            {
                m_object[0].H_EnteringDate = DateTime.Today;
            }
            else
            {
                m_object[0].H_EnteringDate = enteringDate;
            }
            // Runs only after every field, including the fresh H_PK, has been filled in.
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Returns the first history row whose type matches case-insensitively and whose entering
        /// date equals the given value exactly, time of day included. Tracked entries in every
        /// state are scanned before the database, so rows added but not yet saved are found. A null
        /// or empty type returns null without any lookup.
        /// </summary>
        public static new Data.EF.PROJHIST FindByTypeAndDate(Data.EF.WCUSEREntities ent, string type, DateTime? enteringDate)
        {
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }
            foreach (ObjectStateEntry lCurEntity in ent.ObjectStateManager.GetObjectStateEntries((EntityState.Unchanged | EntityState.Added | EntityState.Modified) | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.PROJHIST))))
            {
                Data.EF.PROJHIST lRow = (Data.EF.PROJHIST)lCurEntity.Entity;
                if (type.Equals(lRow.H_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (lRow.H_EnteringDate == enteringDate)
                    {
                        // A matching entry pending deletion ends the search with null, so the
                        // stored copy of that row is never reached by the query below.
                        if (lCurEntity.State == EntityState.Deleted)
                        {
                            return null;
                        }
                        return lRow;
                    }
                }
            }

            // Reached only when no tracked entry matched; the store query applies the same type
            // and date test.
            return ent.PROJHIST.FirstOrDefault(r => r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
        }
        /// <summary>
        /// Same two-step lookup as FindByTypeAndDate, narrowed to rows whose H_Project_FK equals
        /// the given project. An equal type and date in another project therefore does not match.
        /// </summary>
        public static new Data.EF.PROJHIST FindByProjectAndTypeAndDate(Data.EF.WCUSEREntities ent, Guid project, string type, DateTime? enteringDate)
        {
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }
            foreach (ObjectStateEntry lCurEntity in ent.ObjectStateManager.GetObjectStateEntries((EntityState.Unchanged | EntityState.Added | EntityState.Modified) | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(Data.EF.PROJHIST))))
            {
                Data.EF.PROJHIST lRow = (Data.EF.PROJHIST)lCurEntity.Entity;
                if (lRow.H_Project_FK== project && type.Equals(lRow.H_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (lRow.H_EnteringDate == enteringDate)
                    {
                        if (lCurEntity.State == EntityState.Deleted)
                        {
                            return null;
                        }
                        return lRow;
                    }
                }
            }

            return ent.PROJHIST.FirstOrDefault(r => r.H_Project_FK == project && r.H_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.H_EnteringDate == enteringDate);
        }

        /// <summary>
        /// Routes deletion through DeleteUndo and passes the undo point, user, workstation and
        /// options on unchanged.
        /// </summary>
        public new static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }



        public ProjectHistory() : base()
		{           
        }
        public ProjectHistory(Data.EF.PROJHIST obj) : base(obj)
        {
        }
        public ProjectHistory(Data.EF.PROJHIST[] obj) : base(obj)
        {
        }
        public ProjectHistory(Exception err) : base(err)
        {
        }

        /// <summary>
        /// Paged listing: criteria, orderBy, skip and take go to GetObjects as given.
        /// </summary>
        public static new Data.EF.PROJHIST[] PROJHISTS(Data.EF.WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }


        /// <summary>
        /// Property names of the PROJHIST row, for building criteria and sort strings.
        /// </summary>
        public const string H_PK = "H_PK";
        public const string H_PROJECT_FK = "H_Project_FK";
        public const string H_TECHASST_REF = "H_TechAsst_REF";
        public const string H_TYPE = "H_Type";
        public const string H_SHORTTEXT = "H_ShortText";
        public const string H_STATUS = "H_Status";
        public const string H_ENTERINGDATE = "H_EnteringDate";
        public const string H_PERSONENTERING = "H_PersonEntering";
        public const string H_CONCERNING = "H_Concerning";
        public const string H_RESPONSIBLE = "H_Responsible";
        public const string H_CONTACT_REF = "H_Contact_REF";
        public const string H_MEMO = "H_Memo";
        public const string H_VALIDTHROUGH = "H_ValidThrough";
        public const string H_SORTORDER = "H_SortOrder";
        public const string H_SYSDATA = "H_SysData";
        public const string H_DELETED = "H_Deleted";
        public const string H_TIMESTAMP = "H_TimeStamp";
    } 
}
