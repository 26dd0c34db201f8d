/*
 * Wraps METACLASS entity rows in the shared business-object base. It adds constructors that build
 * a fresh row with a new key, lookups by key, type and template, and template linking. Both
 * finders search the context's tracked entries before the database, so unsaved additions are found
 * and unsaved deletions are reported as missing. SetTemplate writes the template's primary key,
 * and GetTemplate resolves it through the base's OnFindCallBack, which must be set before
 * GetTemplate can return anything. Delete chooses between two base routines by the options value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class MetaClass : BaseObjects<MetaClass, METACLASS>
    {
        #region Constants (Table fields)
        /// <summary>
        /// Column-name strings spelled exactly as the METACLASS properties. For example,
        /// CLASS_TEMPLATE_FK holds "CLASS_Template_FK", the property that the template constructor
        /// and SetTemplate write.
        /// </summary>
        public const string CLASS_PK = "CLASS_PK";
        public const string CLASS_TEMPLATE_FK = "CLASS_Template_FK";
        public const string CLASS_KEY = "CLASS_Key";
        public const string CLASS_TYPE = "CLASS_Type";
        public const string CLASS_NUMBERFROM = "CLASS_NumberFrom";
        public const string CLASS_NUMBERTO = "CLASS_NumberTo";
        public const string CLASS_DESCRIPTION = "CLASS_Description";
        public const string CLASS_COLOR = "CLASS_Color";
        public const string CLASS_TEXTA = "CLASS_TextA";
        public const string CLASS_TEXTB = "CLASS_TextB";
        public const string CLASS_BUTTONCOLOR = "CLASS_ButtonColor";
        public const string CLASS_BUTTONCAPTION = "CLASS_ButtonCaption";
        public const string CLASS_SORTORDER = "CLASS_SortOrder";
        public const string CLASS_SYSDATA = "CLASS_SysData";
        public const string CLASS_DELETED = "CLASS_Deleted";
        public const string CLASS_TIMESTAMP = "CLASS_TimeStamp";
        #endregion

        #region MetaClass (String, String, Decimal)
        /// <summary>
        /// Builds one new unsaved row with a fresh GUID key. NumberFrom and NumberTo both start at
        /// number, and the description joins key and number, so the defaults give key "New Class",
        /// type "UKN" and description "New Class 0". The template foreign key keeps its default.
        /// </summary>
        public MetaClass(string key = "New Class", string type = "UKN", decimal number = 0) :
            base(true)
        {
            m_object = new METACLASS[1];

            m_object[0] = new METACLASS();
            m_object[0].CLASS_PK = Guid.NewGuid();
            m_object[0].CLASS_Key = key;
            m_object[0].CLASS_Type = type;
            m_object[0].CLASS_NumberFrom = number;
            m_object[0].CLASS_NumberTo = number;
            m_object[0].CLASS_Description = key + " " + number.ToString();

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region MetaClass (Guid, String, String, Decimal)
        /// <summary>
        /// Same as the constructor above, but it also links the row to the given template, so
        /// FindByTemplateAndKeyAndOrType can find it later.
        /// </summary>
        public MetaClass(Guid template, string key = "New Class", string type = "UKN", decimal number = 0) :
            base(true)
        {
            m_object = new METACLASS[1];

            m_object[0] = new METACLASS();
            m_object[0].CLASS_PK = Guid.NewGuid();
            m_object[0].CLASS_Template_FK = template;
            m_object[0].CLASS_Key = key;
            m_object[0].CLASS_Type = type;
            m_object[0].CLASS_NumberFrom = number;
            m_object[0].CLASS_NumberTo = number;
            m_object[0].CLASS_Description = key + " " + number.ToString();

            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        #endregion

        #region METACLASS FindByKeyAndOrType(WCMETAEntities, String, String)
        /// <summary>
        /// Returns the first row whose key matches without regard to case, and a null or empty type
        /// matches any type. For key "valve" and type null, a tracked row with key "VALVE" and type
        /// "X" is returned without a database query. A null or empty key gives null.
        /// </summary>
        public static METACLASS FindByKeyAndOrType(WCMETAEntities ent, string key, string type)
        {
            #region Validation
            if (string.IsNullOrEmpty(key)) return null;
            #endregion

            METACLASS record;
            // Deleted entries are part of the requested states, so a record deleted but not yet
            // saved is reported as missing instead of being read back from the database.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METACLASS))))
            {
                record = (METACLASS)entry.Entity;
                if (key.Equals(record.CLASS_Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(record.CLASS_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (entry.State == EntityState.Deleted) return null;
                        return record;
                    }
                }
            }

            // Reached only when no tracked entry matched, so this query sees saved data with the
            // same key and type rules as the loop.
            return ent.METACLASS.FirstOrDefault(r => r.CLASS_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(type) || r.CLASS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion

        #region METACLASS FindByTemplateAndKeyAndOrType(WCMETAEntities, Guid, String, String)
        /// <summary>
        /// Like FindByKeyAndOrType, but CLASS_Template_FK must also equal template, so the same key
        /// can exist once per template. A tracked match in Deleted state returns null instead of
        /// falling through to the database.
        /// </summary>
        public static METACLASS FindByTemplateAndKeyAndOrType(WCMETAEntities ent, Guid template, string key, string type)
        {
            #region Validation
            if (string.IsNullOrEmpty(key)) return null;
            #endregion

            METACLASS record;
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(METACLASS))))
            {
                record = (METACLASS)entry.Entity;
                if (record.CLASS_Template_FK == template && key.Equals(record.CLASS_Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(type) || type.Equals(record.CLASS_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (entry.State == EntityState.Deleted) return null;
                        return record;
                    }
                }
            }

            return ent.METACLASS.FirstOrDefault(r => r.CLASS_Template_FK == template && r.CLASS_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(type) || r.CLASS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion

        #region static ObjectState Delete
        /// <summary>
        /// Options above 1 go to BaseObjects.Delete, and 1, 0 or negative values go to DeleteUndo.
        /// For example, options 2 takes the first path and options 1 the second. Every argument
        /// passes through unchanged.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1) return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);

            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion

        #region void SetTemplate(SysTemplate)
        /// <summary>
        /// Returns without change when either this wrapper or the template fails IsValid.
        /// </summary>
        public void SetTemplate(SysTemplate obj)
        {
            #region Validation
            if (!IsValid(this) || !IsValid(obj)) return;
            #endregion

            this.Data.CLASS_Template_FK = obj.PrimaryKey;
        }
        #endregion

        #region SysTemplate GetTemplate
        /// <summary>
        /// Asks the registered find callback for the SysTemplate whose key is stored in
        /// CLASS_Template_FK. It returns null when no callback is set or this row is not valid.
        /// </summary>
        public SysTemplate GetTemplate()
        {
            #region Validation
            if (OnFindCallBack == null) return null;
            if (!IsValid(this)) return null;
            #endregion

            var result = OnFindCallBack.Invoke(typeof(SysTemplate), this.Data.CLASS_Template_FK);
            // A template whose Deleted value is set counts as absent, so the caller gets null.
            if (result.Deleted != null) return null;
            return (SysTemplate)result;
        }
        #endregion

        #region static class SortOrderBy
        /// <summary>
        /// Order-by clauses on the T0 alias. Default sorts by sort order, NameType by key then
        /// type, and TypeName by type then key.
        /// </summary>
        public static class SortOrderBy
    {
        public const string Default = "T0.CLASS_SortOrder";
        public const string NameType = "T0.CLASS_Key, T0.CLASS_Type";
        public const string TypeName = "T0.CLASS_Type, T0.CLASS_Key";
    }
    #endregion


        #region Constructors
        /// <summary>
        /// Base constructors that wrap nothing, an existing row, a set of rows or an error. Unlike
        /// the keyed constructors, they create no new row.
        /// </summary>
        public MetaClass()
            : base()
        {
        }

        public MetaClass(METACLASS obj)
            : base(obj)
        {
        }

        public MetaClass(METACLASS[] obj)
            : base(obj)
        {
        }

        public MetaClass(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Static methods
        /// <summary>
        /// Passes criteria, ordering and the skip/take paging window straight to the base
        /// GetObjects and returns its rows.
        /// </summary>
        public static METACLASS[] METACLASSS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion
    }
}
