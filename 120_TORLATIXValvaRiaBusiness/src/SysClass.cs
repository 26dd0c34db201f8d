/*
 * Wraps one SYSCLASS entity row, held in element 0 of m_object, for the business layer.
 * Constructors either build a new row with a fresh Guid key, copy a USRCLASS row, or hand entity
 * rows or an exception to the base class. The static finders look a row up by key, with optional
 * type, number and template filters. They check the context's pending added, modified and deleted
 * entries before querying the store, so unsaved changes take precedence over saved rows. Delete
 * chooses between two base delete paths by options, and the template link is written and read
 * through Data and OnFindCallBack.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable()]
    [DataContract, DefaultProperty("Name")]
    public sealed class SysClass : Business.BaseObjects<Business.SysClass, TORLATIX.ValvaRia.Data.EF.SYSCLASS>
    {
        /// <summary>
        /// Ready-made ordering strings that prefix column names with the alias T0; for example
        /// NameType yields "T0.CLASS_Key, T0.CLASS_Type", and TypeName reverses that order.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + SysClass.CLASS_SORTORDER;
            public const string NameType = "T0." + SysClass.CLASS_KEY + ", " + "T0." + SysClass.CLASS_TYPE;
            public const string TypeName = "T0." + SysClass.CLASS_TYPE + ", " + "T0." + SysClass.CLASS_KEY;
        }

        /// <summary>
        /// Names that match the SYSCLASS entity's property names, so ordering strings built from
        /// them stay in step with the entity.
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
        public const string CLASS_STATE = "CLASS_State";
        public const string CLASS_SORTORDER = "CLASS_SortOrder";
        public const string CLASS_SYSDATA = "CLASS_SysData";
        public const string CLASS_DELETED = "CLASS_Deleted";
        public const string CLASS_TIMESTAMP = "CLASS_TimeStamp";

        /// <summary>
        /// Builds a new row in memory with a fresh Guid as primary key. NumberFrom and NumberTo
        /// both receive number, and Description joins key and number, so the defaults give "New
        /// Class 0". CreateEntityKey is called only after CLASS_PK has been assigned.
        /// </summary>
        public SysClass(string key = "New Class", string type = "UKN", decimal number = 0) : base(true)
        {
            m_object = new SYSCLASS[1];
            m_object[0] = new SYSCLASS();
            m_object[0].CLASS_PK = System.Guid.NewGuid();
            m_object[0].CLASS_Key = key;
            m_object[0].CLASS_Type = type;
            m_object[0].CLASS_NumberFrom = number;
            m_object[0].CLASS_NumberTo = number;
            m_object[0].CLASS_Description = key + " " + number.ToString();
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// Same as the constructor above, but also ties the new row to a template through
        /// CLASS_Template_FK.
        /// </summary>
        public SysClass(Guid template, string key = "New Class", string type = "UKN", decimal number = 0) : base(true)
        {
            m_object = new SYSCLASS[1];
            m_object[0] = new SYSCLASS();
            m_object[0].CLASS_PK = System.Guid.NewGuid();
            m_object[0].CLASS_Template_FK = template;
            m_object[0].CLASS_Key = key;
            m_object[0].CLASS_Type = type;
            m_object[0].CLASS_NumberFrom = number;
            m_object[0].CLASS_NumberTo = number;
            m_object[0].CLASS_Description = key + " " + number.ToString();
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// Copies a USRCLASS row field by field, keeping its primary key and template link, so the
        /// copy has the same key; State, Deleted and TimeStamp are not copied. A null input leaves
        /// m_object unassigned and sets ObjectState(false, 0) instead of (true, 1).
        /// </summary>
        public SysClass(USRCLASS obj) : base(false)
        {
            if (obj != null)
            {
                m_object = new SYSCLASS[1];
                m_object[0] = new SYSCLASS();
                m_object[0].CLASS_PK = obj.CLASS_PK;
                m_object[0].CLASS_Template_FK = obj.CLASS_Template_FK;
                m_object[0].CLASS_Key = obj.CLASS_Key;
                m_object[0].CLASS_Type = obj.CLASS_Type;
                m_object[0].CLASS_Description = obj.CLASS_Description;
                m_object[0].CLASS_NumberFrom = obj.CLASS_NumberFrom;
                m_object[0].CLASS_NumberTo = obj.CLASS_NumberTo;
                m_object[0].CLASS_Color = obj.CLASS_Color;
                m_object[0].CLASS_TextA = obj.CLASS_TextA;
                m_object[0].CLASS_TextB = obj.CLASS_TextB;
                m_object[0].CLASS_ButtonCaption = obj.CLASS_ButtonCaption;
                m_object[0].CLASS_ButtonColor = obj.CLASS_ButtonColor;
                m_object[0].CLASS_SortOrder = obj.CLASS_SortOrder;
                m_object[0].CLASS_SysData = obj.CLASS_SysData;
                CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1);
            }
            else
            {
                this.ObjectState = new ObjectState(false, 0);
            }
        }
        /// <summary>
        /// Matches key case-insensitively; type narrows the match only when non-empty, and number
        /// is compared with NumberFrom only when it has a value. An empty or null key returns null
        /// at once. Pending entries are searched first, and the first match is returned, or null if
        /// that entry is marked Deleted, so a row deleted but not yet saved is never found in the
        /// store. For example, key "Red", no type and number 5 matches a pending row with key
        /// "RED", any type and NumberFrom 5.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.SYSCLASS FindByKeyAndOrTypeAndOrNumber(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, string key, string type, decimal? number)
        {
            if (string.IsNullOrEmpty(key)) return null;
            // Only entries whose runtime type is exactly SYSCLASS are considered; entries for
            // other entity types in the same context are skipped.
            foreach (var en in ent.ObjectStateManager.GetObjectStateEntries(
                          System.Data.Entity.EntityState.Added |
                          System.Data.Entity.EntityState.Deleted |
                          System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSCLASS))))
            {
                TORLATIX.ValvaRia.Data.EF.SYSCLASS e = (TORLATIX.ValvaRia.Data.EF.SYSCLASS)en.Entity;
                if (key.Equals(e.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                    (string.IsNullOrEmpty(type) || type.Equals(e.CLASS_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (number.HasValue ? number == e.CLASS_NumberFrom : true))
                {
                    return en.State == EntityState.Deleted ? null : e;
                }
            }
            // Reached only when no pending entry matched, so the store is queried with the same
            // three conditions and the first hit, or null, is returned.
            return ent.SYSCLASS.FirstOrDefault(r => key.Equals(r.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                                               (string.IsNullOrEmpty(type) || r.CLASS_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) &&
                                               (number.HasValue ? r.CLASS_NumberFrom == number : true));
        }
        /// <summary>
        /// Same lookup as FindByKeyAndOrTypeAndOrNumber, with the template foreign key also
        /// required to match, both in the pending entries and in the store. The store query then
        /// takes one of three forms depending on which of type and number were supplied.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.SYSCLASS FindByTemplateAndKeyAndOrTypeAndOrNumber(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, Guid template, string key, string type, decimal? number)
        {
            if (string.IsNullOrEmpty(key)) return null;
            foreach (var en in ent.ObjectStateManager.GetObjectStateEntries(
                          System.Data.Entity.EntityState.Added |
                          System.Data.Entity.EntityState.Deleted |
                          System.Data.Entity.EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.SYSCLASS))))
            {
                TORLATIX.ValvaRia.Data.EF.SYSCLASS e = (TORLATIX.ValvaRia.Data.EF.SYSCLASS)en.Entity;
                if (e.CLASS_Template_FK == template && key.Equals(e.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                    (string.IsNullOrEmpty(type) || type.Equals(e.CLASS_Type, StringComparison.OrdinalIgnoreCase)) &&
                    (number.HasValue? number == e.CLASS_NumberFrom : true))
                {
                    return en.State == EntityState.Deleted ? null : e;
                }
            }
            // Both type and number given: all four conditions apply.
            if (!string.IsNullOrEmpty(type) && number.HasValue)
            {
                return ent.SYSCLASS.FirstOrDefault(r => r.CLASS_Template_FK == template &&
                                               key.Equals(r.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                                               type.Equals(r.CLASS_Type, StringComparison.OrdinalIgnoreCase) &&
                                               r.CLASS_NumberFrom == number);
            }
            // Type given but number null: any NumberFrom is accepted.
            if (!string.IsNullOrEmpty(type))
            {
                return ent.SYSCLASS.FirstOrDefault(r => r.CLASS_Template_FK == template &&
                                               key.Equals(r.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                                               type.Equals(r.CLASS_Type, StringComparison.OrdinalIgnoreCase));
            }
            // Reached when type is empty. A null number matches any NumberFrom, as it does in the
            // pending-changes loop above.
            return ent.SYSCLASS.FirstOrDefault(r => r.CLASS_Template_FK == template &&
                                               key.Equals(r.CLASS_Key, StringComparison.OrdinalIgnoreCase) &&
                                               (number.HasValue ? r.CLASS_NumberFrom == number : true));
        }
        /// <summary>
        /// options greater than 1 go to BaseObjects.Delete; any value of 1 or less, including 0 and
        /// negatives, goes to DeleteUndo. Every argument, including the optional reference, is
        /// passed through unchanged.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, TORLATIX.ValvaRia.Business.BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                return TORLATIX.ValvaRia.Business.BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return TORLATIX.ValvaRia.Business.BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        /// <summary>
        /// Writes the template's primary key into the foreign key only when both objects pass
        /// IsValid; otherwise the call does nothing and reports nothing.
        /// </summary>
        public void SetTemplate(SysTemplate obj)
        {
            if (Business.BaseObjects.IsValid(this) && Business.BaseObjects.IsValid(obj))
            {
                this.Data.CLASS_Template_FK = obj.PrimaryKey;
            }
        }
        /// <summary>
        /// Resolves the template through OnFindCallBack using the stored foreign key. Returns null
        /// when no callback is set, when this object fails IsValid, or when the found object's
        /// Deleted is non-null. The cast expects the callback to return a SysTemplate for that
        /// type.
        /// </summary>
        public SysTemplate GetTemplate()
        {
            if ((OnFindCallBack != null) && Business.BaseObjects.IsValid(this))
            {
                Business.BaseObjects obj = OnFindCallBack(typeof(SysTemplate), this.Data.CLASS_Template_FK);
                if (obj.Deleted == null)
                {
                    return (SysTemplate)obj;
                }
            }
            return null;
        }
        public SysClass()
        {
        }
        /// <summary>
        /// Wraps an existing entity row; setup is left to the base constructor.
        /// </summary>
        public SysClass(TORLATIX.ValvaRia.Data.EF.SYSCLASS obj)
            : base(obj)
        {
        }
        /// <summary>
        /// Wraps several entity rows at once through the base constructor.
        /// </summary>
        public SysClass(TORLATIX.ValvaRia.Data.EF.SYSCLASS[] obj)
            : base(obj)
        {
        }
        /// <summary>
        /// Carries an error instead of data; the base constructor records it.
        /// </summary>
        public SysClass(Exception err)
            : base(err)
        {
        }

        /// <summary>
        /// Passes criteria, ordering and paging straight to the base GetObjects and returns the raw
        /// entity rows rather than SysClass wrappers; the SortOrderBy strings are of the form
        /// orderBy takes.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.SYSCLASS[] SYSCLASSS(TORLATIX.ValvaRia.Data.EF.WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
