/*
 * Wraps SECREP entity rows as a business object built on BaseObjects, with column-name constants,
 * sort strings, lookups and relation accessors. The static Find methods first scan pending Added,
 * Modified and Deleted SECREP entries in the context's ObjectStateManager. An unsaved match is
 * returned at once, and the keys of matches pending deletion are collected. A database query then
 * runs that excludes those keys. Each Set method stores a related object's primary key in Data.
 * The matching Get method resolves that key through OnFindCallBack and returns nothing while the
 * callback is unassigned.
 */
#region using

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;

#endregion using

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SecReport : BaseObjects<SecReport, SECREP>
    {
        #region ENUMS
        /// <summary>
        /// Each string qualifies column names with the alias T0 and, where there are several, joins
        /// them with commas, so it can be passed as an orderBy argument.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + SecReport.REP_SORTORDER;
            /// <summary>
            /// Expands to "T0.REP_Method, T0.REP_Type": rows are ordered by method first, then by
            /// type within each method.
            /// </summary>
            public const string MethodType = "T0." + SecReport.REP_METHOD + ", T0." + SecReport.REP_TYPE;
            public const string TypeMethod = "T0." + SecReport.REP_TYPE + ", T0." + SecReport.REP_METHOD;
        }
        #endregion ENUMS

        #region MEMBERS
        /// <summary>
        /// The values match the SECREP property names used below (for example REP_TECHASST_REF
        /// holds "REP_TechAsst_REF"), so changing one here without the entity breaks criteria and
        /// sort strings built from them.
        /// </summary>
        public const string REP_PK = "REP_PK";
        public const string REP_TECHASST_REF = "REP_TechAsst_REF";
        public const string REP_SECTION_REF = "REP_Section_REF";
        public const string REP_JOB_REF = "REP_Job_REF";
        public const string REP_KEY = "REP_Key";
        public const string REP_TYPE = "REP_Type";
        public const string REP_METHODGROUP = "REP_MethodGroup";
        public const string REP_METHOD = "REP_Method";
        public const string REP_METHODCODE = "REP_MethodCode";
        public const string REP_SYSTEM = "REP_System";
        public const string REP_DATE = "REP_Date";
        public const string REP_TIME = "REP_Time";
        public const string REP_OPERATOR_REF = "REP_Operator_REF";
        public const string REP_EQUIPMENT_REF = "REP_Equipment_REF";
        public const string REP_BUDGET = "REP_Budget";
        public const string REP_STATE = "REP_State";
        public const string REP_STATEDATE = "REP_StateDate";
        public const string REP_MATERIALGROUP = "REP_MaterialGroup";
        public const string REP_MATERIAL = "REP_Material";
        public const string REP_TIMEUSED = "REP_TimeUsed";
        public const string REP_WATERCONSUMPTION = "REP_WaterConsumption";
        public const string REP_WARRANTY = "REP_Warranty";
        public const string REP_SLUDGEAMOUNT = "REP_SludgeAmount";
        public const string REP_MEMO = "REP_Memo";
        public const string REP_SORTORDER = "REP_SortOrder";
        public const string REP_SYSDATA = "REP_SysData";
        public const string REP_DELETED = "REP_Deleted";
        public const string REP_TIMESTAMP = "REP_TimeStamp";
        #endregion MEMBERS

        /// <summary>
        /// Every parameter is optional, but `new SecReport()` binds to the parameterless
        /// constructor further down. C# prefers the overload that needs no default arguments, so
        /// this one only runs when at least one argument is given.
        /// </summary>
        public SecReport(
            string method = "New Report Method",
            string type = "UKN",
            DateTime? date = null
        )
        : base(true)
        {
            // The base class holds rows as an array, so a single new row is placed in a
            // one-element array.
            m_object = new SECREP[1];
            m_object[0] = new SECREP();
            // The key is assigned before CreateEntityKey runs below, and it is fresh for every new
            // report.
            m_object[0].REP_PK = Guid.NewGuid();
            m_object[0].REP_Method = method;
            m_object[0].REP_Type = type;
            m_object[0].REP_Date = date;
            //
            CreateEntityKey();
            //
            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// An empty or null method or type matches any value, and a null date matches any date. For
        /// example, method "Flush" with type and date null returns the first row whose REP_Method
        /// equals "flush" in any letter case. Pending local changes win over stored rows.
        /// </summary>
        public static SECREP FindByMethodAndTypeAndDate(
            WCUSEREntities ent,
            string method,
            string type,
            DateTime? date
        )
        {
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            // Unchanged entries are not scanned, because they carry stored values that the
            // database query below already covers.
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(SECREP))))
            {
                var entity = (SECREP)stateEntry.Entity;
                // The else binds to the innermost if. A key is therefore recorded only when every
                // filter matched and the entry is pending deletion, so the query below cannot
                // return a row that is about to be deleted.
                if (string.IsNullOrEmpty(method) || method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(type) || type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
                        if ((date.HasValue ? ((entity.REP_Date == date) ? true : false) : true))
                            if (stateEntry.State != System.Data.Entity.EntityState.Deleted)
                                return entity;
                            else
                                deletedKeys.Add(entity.REP_PK);
            }
            //
            return ent.SECREP.FirstOrDefault(
                r => !deletedKeys.Contains(r.REP_PK) &&
                     (string.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                     (string.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                     (date == null ? true : (r.REP_Date == date))
            );
        }

        /// <summary>
        /// Same two-stage search as FindByMethodAndTypeAndDate, narrowed to one section.
        /// REP_Section_REF is nullable, so rows with no section never match the given Guid.
        /// </summary>
        public static SECREP FindBySectionAndMethodAndTypeAndDate(
            WCUSEREntities ent,
            Guid section,
            string method,
            string type,
            DateTime? date
        )
        {
            // Keys of pending deletions that match all filters, used to skip those rows in the
            // database query.
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(SECREP))))
            {
                var entity = (SECREP)stateEntry.Entity;
                if (entity.REP_Section_REF == section)
                    if (string.IsNullOrEmpty(method) || method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
                        if (string.IsNullOrEmpty(type) || type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
                            if ((date.HasValue ? ((entity.REP_Date == date) ? true : false) : true))
                                if (stateEntry.State != System.Data.Entity.EntityState.Deleted)
                                    return entity;
                                else
                                    deletedKeys.Add(entity.REP_PK);
            }
            //
            return ent.SECREP.FirstOrDefault(
                r => !deletedKeys.Contains(r.REP_PK) && (r.REP_Section_REF == section) &&
                     (string.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                     (string.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                     (date == null ? true : (r.REP_Date == date))
            );
        }

        /// <summary>
        /// Same two-stage search, narrowed to one REP_TechAsst_REF value. Rows with a null
        /// reference never match.
        /// </summary>
        public static SECREP FindByTechAssetAndMethodAndTypeAndDate(
            WCUSEREntities ent,
            Guid techasset,
            string method,
            string type,
            DateTime? date
        )
        {
            // Collects matching keys pending deletion, so the query below cannot return them.
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(SECREP))))
            {
                var entity = (SECREP)stateEntry.Entity;
                if (entity.REP_TechAsst_REF == techasset)
                    if (string.IsNullOrEmpty(method) || method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
                        if (string.IsNullOrEmpty(type) || type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
                            if ((date.HasValue ? ((entity.REP_Date == date) ? true : false) : true))
                                if (stateEntry.State != System.Data.Entity.EntityState.Deleted)
                                    return entity;
                                else
                                    deletedKeys.Add(entity.REP_PK);
            }
            //
            return ent.SECREP.FirstOrDefault(
                r => !deletedKeys.Contains(r.REP_PK) && (r.REP_TechAsst_REF == techasset) &&
                     (string.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                     (string.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                     (date == null ? true : (r.REP_Date == date))
            );
        }

        /// <summary>
        /// Same two-stage search, narrowed to one REP_Job_REF value. Rows with a null reference
        /// never match.
        /// </summary>
        public static SECREP FindByJobAndMethodAndTypeAndDate(
            WCUSEREntities ent,
            Guid job,
            string method,
            string type,
            DateTime? date
        )
        {
            // Collects matching keys pending deletion, so the query below cannot return them.
            var deletedKeys = new System.Collections.Generic.List<Guid>();
            foreach (var stateEntry in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted | System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(SECREP))))
            {
                var entity = (SECREP)stateEntry.Entity;
                if (entity.REP_Job_REF == job)
                    if (string.IsNullOrEmpty(method) || method.Equals(entity.REP_Method, StringComparison.OrdinalIgnoreCase))
                        if (string.IsNullOrEmpty(type) || type.Equals(entity.REP_Type, StringComparison.OrdinalIgnoreCase))
                            if ((date.HasValue ? ((entity.REP_Date == date) ? true : false) : true))
                                if (stateEntry.State != System.Data.Entity.EntityState.Deleted)
                                    return entity;
                                else
                                    deletedKeys.Add(entity.REP_PK);
            }
            //
            return ent.SECREP.FirstOrDefault(
                r => !deletedKeys.Contains(r.REP_PK) && (r.REP_Job_REF == job) &&
                     (string.IsNullOrEmpty(method) ? true : r.REP_Method.Equals(method, StringComparison.OrdinalIgnoreCase)) &&
                     (string.IsNullOrEmpty(type) ? true : r.REP_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                     (date == null ? true : (r.REP_Date == date))
            );
        }

        #region OVERRIDE
        /// <summary>
        /// Hides the inherited static Delete with `new`, routing deletion through DeleteUndo with
        /// the undo point, user, workstation and options passed unchanged.
        /// </summary>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        #endregion OVERRIDE

        #region RELATION

        /// <summary>
        /// Does nothing when this object is not valid. Passing an object that is not valid, null
        /// included, clears the reference instead of leaving the old key.
        /// </summary>
        public void SetTechAsset(TechAsset obj)
        {
            if (IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    Data.REP_TechAsst_REF = obj.PrimaryKey;
                else
                    Data.REP_TechAsst_REF = null;
            }
        }

        /// <summary>
        /// Returns null unless a callback is set, this object is valid and a key is stored. It also
        /// returns null when the resolved object has a non-null Deleted value, so soft-deleted
        /// assets are hidden.
        /// </summary>
        public TechAsset GetTechAsset()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.REP_TechAsst_REF != null)
            {
                BaseObjects obj = OnFindCallBack(typeof(TechAsset), (Guid)Data.REP_TechAsst_REF);
                if (obj.Deleted == null)
                    return (TechAsset)obj;
            }
            return null;
        }

        /// <summary>
        /// Same rules as SetTechAsset: an object that is not valid clears REP_Job_REF.
        /// </summary>
        public void SetJob(Job obj)
        {
            if (IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    Data.REP_Job_REF = obj.PrimaryKey;
                else
                    Data.REP_Job_REF = null;
            }
        }

        /// <summary>
        /// Resolves REP_Job_REF through OnFindCallBack. It returns null when the callback or key is
        /// missing or the job is marked deleted.
        /// </summary>
        public Job GetJob()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.REP_Job_REF != null)
            {
                BaseObjects obj = OnFindCallBack(typeof(Job), (Guid)Data.REP_Job_REF);
                if (obj.Deleted == null)
                    return (Job)obj;
            }
            return null;
        }

        /// <summary>
        /// Same rules as SetTechAsset: an object that is not valid clears REP_Section_REF.
        /// </summary>
        public void SetSection(Section obj)
        {
            if (IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    Data.REP_Section_REF = obj.PrimaryKey;
                else
                    Data.REP_Section_REF = null;
            }
        }

        /// <summary>
        /// Resolves REP_Section_REF through OnFindCallBack. It returns null when the callback or
        /// key is missing or the section is marked deleted.
        /// </summary>
        public Section GetSection()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.REP_Section_REF != null)
            {
                BaseObjects obj = OnFindCallBack(typeof(Section), (Guid)Data.REP_Section_REF);
                if (obj.Deleted == null)
                    return (Section)obj;
            }
            return null;
        }

        /// <summary>
        /// Same rules as SetTechAsset: an object that is not valid clears REP_Operator_REF.
        /// </summary>
        public void SetOperator(_Operator obj)
        {
            if (IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    Data.REP_Operator_REF = obj.PrimaryKey;
                else
                    Data.REP_Operator_REF = null;
            }
        }

        /// <summary>
        /// Resolves REP_Operator_REF through OnFindCallBack. It returns null when the callback or
        /// key is missing or the operator is marked deleted.
        /// </summary>
        public _Operator GetOperator()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.REP_Operator_REF != null)
            {
                BaseObjects obj = OnFindCallBack(typeof(_Operator), (Guid)Data.REP_Operator_REF);
                if (obj.Deleted == null)
                    return (_Operator)obj;
            }
            return null;
        }

        /// <summary>
        /// Same rules as SetTechAsset: an object that is not valid clears REP_Equipment_REF.
        /// </summary>
        public void SetEqupment(Equipment obj)
        {
            if (IsValid(this))
            {
                if (BaseObjects.IsValid(obj))
                    Data.REP_Equipment_REF = obj.PrimaryKey;
                else
                    Data.REP_Equipment_REF = null;
            }
        }

        /// <summary>
        /// Resolves REP_Equipment_REF through OnFindCallBack. It returns null when the callback or
        /// key is missing or the equipment is marked deleted.
        /// </summary>
        public Equipment GetEquipment()
        {
            if (OnFindCallBack != null && IsValid(this) && Data.REP_Equipment_REF != null)
            {
                BaseObjects obj = OnFindCallBack(typeof(Equipment), (Guid)Data.REP_Equipment_REF);
                if (obj.Deleted == null)
                    return (Equipment)obj;
            }
            return null;
        }

        #region PATICIPANT

        /// <summary>
        /// Passes the criteria, sort, skip and take values unchanged to S_PARTICIPANTS and returns
        /// its rows.
        /// </summary>
        public PARTICIPANT[] PARTICIPANTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return S_PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Delegates to S_AddParticipantAs. The participant is linked under the type "UKN" unless
        /// another is given.
        /// </summary>
        public SecPX AddParticipantAs(Participant participant, string asType = "UKN")
        {
            return S_AddParticipantAs(participant, asType);
        }

        #endregion PATICIPANT

        #region DOCUMENT

        /// <summary>
        /// Overrides only to pass the arguments straight to the base implementation, so behavior
        /// matches the base class.
        /// </summary>
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Passes the document and the exclusive flag straight to the base implementation.
        /// </summary>
        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            return base.AddDocument(obj, exclusive);
        }

        #endregion DOCUMENT

        #endregion RELATION

        #region CTOR
        /// <summary>
        /// Calls the base constructor without creating a row, unlike the constructor with optional
        /// parameters above.
        /// </summary>
        public SecReport()
            : base()
        {

        }
        /// <summary>
        /// Wraps an existing SECREP entity.
        /// </summary>
        public SecReport(SECREP obj)
            : base(obj)
        {

        }
        /// <summary>
        /// Wraps several SECREP entities in one business object.
        /// </summary>
        public SecReport(SECREP[] obj)
            : base(obj)
        {

        }
        /// <summary>
        /// Builds the object from an error through the base constructor.
        /// </summary>
        public SecReport(Exception err)
            : base(err)
        {

        }
        #endregion CTOR

        #region SPECIAL
        /// <summary>
        /// Static pass-through to GetObjects. The SortOrderBy strings fit its orderBy argument.
        /// </summary>
        public static SECREP[] SECREPS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion SPECIAL
    }
}
