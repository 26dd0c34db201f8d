/*
 * Wraps USRSYMBOL rows as business objects on the generic BaseObjects base; each row ties an icon
 * identifier and a type to a key and, optionally, to a template. Two constructors create one new
 * row, with or without a template key, and take the key from the icon file name when none is
 * given. The remaining constructors pass existing data or an exception to the base. The static
 * finders look a symbol up by icon and optional type, optionally within one template, and check
 * tracked context entries before the database. SetTemplate stores the link to a UserTemplate, and
 * GetTemplate resolves it again through OnFindCallBack.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlServerCe;
using System.Runtime.Serialization;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class UserSymbol : BaseObjects<UserSymbol, USRSYMBOL>
    {
        /// <summary>
        /// Builds one new row with a fresh SYM_PK. When key is null or empty, the key becomes the
        /// icon file name without its extension, so the defaults give key "New Symbol" and iconID
        /// "icons/Valve.png" gives "Valve". CreateEntityKey runs only after all fields are
        /// assigned.
        /// </summary>
        public UserSymbol(string iconID = "New Symbol.bmp", string type = "UKN", string key = null)
            : base(true)
        {
            m_object = new USRSYMBOL[1];
            m_object[0] = new USRSYMBOL();
            // ------ Start Enter Non Database Null Attributtes ------
            m_object[0].SYM_PK = Guid.NewGuid();
            m_object[0].SYM_Icon_ID = iconID;
            m_object[0].SYM_Type = type;
            if (string.IsNullOrEmpty(key))
            {
                m_object[0].SYM_Key = System.IO.Path.GetFileNameWithoutExtension(iconID);
            }
            else
            {
                m_object[0].SYM_Key = key;
            }
            // ------  End Enter Non Database Null Attributtes  ------
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        /// <summary>
        /// Works like the template-less constructor, except that SYM_Template_FK is set to the
        /// given template key before the entity key is created.
        /// </summary>
        public UserSymbol(Guid template, string iconID = "New Symbol.bmp", string type = "UKN", string key = null)
            : base(true)
        {
            m_object = new USRSYMBOL[1];
            m_object[0] = new USRSYMBOL();
            // ------ Start Enter Non Database Null Attributtes ------
            m_object[0].SYM_PK = Guid.NewGuid();
            m_object[0].SYM_Template_FK = template;
            m_object[0].SYM_Icon_ID = iconID;
            m_object[0].SYM_Type = type;
            if (string.IsNullOrEmpty(key))
            {
                m_object[0].SYM_Key = System.IO.Path.GetFileNameWithoutExtension(iconID);
            }
            else
            {
                m_object[0].SYM_Key = key;
            }
            // ------  End Enter Non Database Null Attributtes  ------
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }
        public UserSymbol()
        {
        }
        public UserSymbol(USRSYMBOL obj)
            : base(obj)
        {
        }
        public UserSymbol(USRSYMBOL[] obj)
            : base(obj)
        {
        }
        public UserSymbol(Exception err)
            : base(err)
        {
        }
        /// <summary>
        /// The nameof constants carry the exact entity property names, for example SYM_ICON_ID is
        /// "SYM_Icon_ID".
        /// </summary>
        public const string SYM_PK = nameof(USRSYMBOL.SYM_PK);
        public const string SYM_TEMPLATE_FK = nameof(USRSYMBOL.SYM_Template_FK);
        public const string SYM_KEY = nameof(USRSYMBOL.SYM_Key);
        public const string SYM_TYPE = nameof(USRSYMBOL.SYM_Type);
        public const string SYM_ICON_ID = nameof(USRSYMBOL.SYM_Icon_ID);
        public const string SYM_ICON_IMAGE = nameof(USRSYMBOL.SYM_Icon_Image);
        public const string SYM_COLOR = nameof(USRSYMBOL.SYM_Color);
        public const string SYM_BOUND_COLUMN = nameof(USRSYMBOL.SYM_Bound_Column);
        public const string SYM_BOUND_VALUE = nameof(USRSYMBOL.SYM_Bound_Value);
        public const string SYM_OBSCODE_VALUE = nameof(USRSYMBOL.SYM_ObsCode_Value);
        public const string SYM_SORTORDER = nameof(USRSYMBOL.SYM_SortOrder);
        public const string SYM_SYSDATA = nameof(USRSYMBOL.SYM_SysData);
        public const string SYM_DELETED = nameof(USRSYMBOL.SYM_Deleted);
        public const string V_SYM_SOURCE = nameof(USRSYMBOL.V_SYM_Source);
        public const string SYM_TIMESTAMP = nameof(USRSYMBOL.SYM_TimeStamp);
        /// <summary>
        /// Ready-made order-by strings for the query helpers, each column prefixed with T0 and a
        /// dot. NameType sorts by key and then type; TypeName sorts by type and then key.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = T0 + "." + SYM_SORTORDER;
            public const string NameType = T0 + "." + SYM_KEY + ", " + T0 + "." + SYM_TYPE;
            public const string TypeName = T0 + "." + SYM_TYPE + ", " + T0 + "." + SYM_KEY;
        }
        public static USRSYMBOL[] USRSYMBOLS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            return BaseObjects<UserSymbol, USRSYMBOL>.GetObjects(ent, criteria, orderBy, skip, take);
        }
        /// <summary>
        /// A null or empty icon ID returns null at once, so the Equals calls below never run on a
        /// null iconID. Tracked entries in any of the four states are searched first with
        /// case-insensitive comparison. A null or empty type matches every type, so iconID
        /// "pump.bmp" with type null finds a tracked row whose SYM_Icon_ID is "Pump.BMP", whatever
        /// its type.
        /// </summary>
        public static USRSYMBOL FindByIconIDAndOrType(WCUSEREntities ent, string iconID, string type)
        {
            if (string.IsNullOrEmpty(iconID))
                return null;

            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRSYMBOL))))
            {
                var dbo = (USRSYMBOL)item.Entity;
                if (iconID.Equals(dbo.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(type) || type.Equals(dbo.SYM_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        // A tracked match that is marked deleted ends the search with null; the
                        // database is not consulted for that icon.
                        if (item.State == EntityState.Deleted)
                            return null;
                        else
                            return dbo;
                    }
            }

            // This query is reached only when no tracked entry matches, and it applies the same
            // icon and optional type filter to the store.
            return ent.USRSYMBOL.FirstOrDefault<USRSYMBOL>(r => r.SYM_Icon_ID.Equals(iconID, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(type) || r.SYM_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }
        /// <summary>
        /// Works like FindByIconIDAndOrType, but a row must also carry exactly the given template
        /// key, both among tracked entries and in the store query.
        /// </summary>
        public static USRSYMBOL FindByTemplateAndIconIDAndOrType(WCUSEREntities ent, Guid template, string iconID, string type)
        {
            if (string.IsNullOrEmpty(iconID))
                return null;

            foreach (var item in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(USRSYMBOL))))
            {
                var dbo = (USRSYMBOL)item.Entity;
                if (dbo.SYM_Template_FK == template && iconID.Equals(dbo.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(type) || type.Equals(dbo.SYM_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (item.State == EntityState.Deleted)
                            return null;
                        else
                            return dbo;
                    }
            }

            return ent.USRSYMBOL.FirstOrDefault<USRSYMBOL>(r => r.SYM_Template_FK == template && r.SYM_Icon_ID.Equals(iconID, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(type) || r.SYM_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Same split as in the other classes: options above 1 call BaseObjects.Delete, while 1
            // or less calls BaseObjects.DeleteUndo.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        /// <summary>
        /// Stores the template's PrimaryKey in SYM_Template_FK. If either object fails IsValid,
        /// nothing changes and no error is raised.
        /// </summary>
        public void SetTemplate(UserTemplate obj)
        {
            if (IsValid(this) && IsValid(obj))
                Data.SYM_Template_FK = obj.PrimaryKey;
        }
        /// <summary>
        /// Resolves the template by passing the UserTemplate type and the stored key to
        /// OnFindCallBack. It returns null when no callback is set, when this object is not valid,
        /// when no template key is stored, or when the found object has a non-null Deleted value,
        /// so a template marked deleted reads as no template.
        /// </summary>
        public UserTemplate GetTemplate()
        {
            if (OnFindCallBack != null && IsValid(this))
                if (Data.SYM_Template_FK != null)
                {
                    var obj = OnFindCallBack(typeof(UserTemplate), Data.SYM_Template_FK);
                    if (obj.Deleted == null)
                        return (UserTemplate)obj;
                }

            return null;
        }
    }
}
