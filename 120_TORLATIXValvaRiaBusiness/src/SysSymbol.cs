/*
 * Wraps SYSSYMBOL entity rows as SysSymbol business objects that hold a single-element entity
 * array. It supplies column-name constants, constructors that build a new row or copy a USRSYMBOL
 * row, and lookups by icon ID, type and template. Each lookup first scans entries already tracked
 * by the Entity Framework context, so unsaved additions and pending deletions win over the
 * database, and only then queries the database. Deletion picks one of two base routines by an
 * options value, and template navigation depends on a find callback held by the base class.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using TORLATIX.Core;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business wrapper over SYSSYMBOL; the string constants below are the entity's column names,
    /// grouped as key, system, optional and managed columns.
    /// </summary>
    [Serializable]
    [DataContract()]
    [DefaultProperty("Name")]
    public sealed class SysSymbol : BaseObjects<SysSymbol, SYSSYMBOL>
    {
        //
        // Primary key
        //
        public const String SYM_PK = "SYM_PK";

        //
        // System
        //
        public const String SYM_TEMPLATE_FK = "SYM_Template_FK";
        public const String SYM_KEY = "SYM_Key";
        public const String SYM_TYPE = "SYM_Type";
        public const String SYM_ICON_ID = "SYM_Icon_ID";
        public const String SYM_ICON_IMAGE = "SYM_Icon_Image";
        public const String SYM_COLOR = "SYM_Color";
        public const String SYM_BOUND_COLUMN = "SYM_Bound_Column";
        public const String SYM_BOUND_VALUE = "SYM_Bound_Value";
        public const String SYM_OBSCODE_VALUE = "SYM_ObsCode_Value";
        public const String SYM_STATE = "SYM_State";

        //
        // System Optional
        //
        public const String SYM_SORTORDER = "SYM_SortOrder";
        public const String SYM_SYSDATA = "SYM_SysData";

        /// <summary>
        /// ORDER BY fragments qualified with the T0 alias; NameType sorts by key then type, and
        /// TypeName sorts the other way round.
        /// </summary>
        public static class SortOrderBy
        {
            public const String Default = "T0.SYM_SortOrder";
            public const String NameType = "T0.SYM_Key, T0.SYM_Type";
            public const String TypeName = "T0.SYM_Type, T0.SYM_Key";
        }

        //
        // Managed
        //
        public const String SYM_DELETED = "SYM_Deleted";
        public const String SYM_TIMESTAMP = "SYM_TimeStamp";

        /// <summary>
        /// Builds a fresh row with a new GUID key. When no key is given it is taken from the icon
        /// file name without its extension, so the default icon ID 'New Symbol.bmp' yields the key
        /// 'New Symbol'. CreateEntityKey runs only after the primary key is assigned, and the state
        /// records one record.
        /// </summary>
        public SysSymbol(String iconID = "New Symbol.bmp", String type = "UKN", String key = null) : base(true)
        {
            m_object = new SYSSYMBOL[1];
            m_object[0] = new SYSSYMBOL();
            m_object[0].SYM_PK = Guid.NewGuid();
            m_object[0].SYM_Icon_ID = iconID;
            m_object[0].SYM_Type = type;
            if (String.IsNullOrEmpty(key))
            {
                m_object[0].SYM_Key = Path.GetFileNameWithoutExtension(iconID);
            }
            else
            {
                m_object[0].SYM_Key = key;
            }
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Same as the constructor above, but it also links the new row to a template through
        /// SYM_Template_FK.
        /// </summary>
        public SysSymbol(Guid template, String iconID = "New Symbol.bmp", String type = "UKN", String key = null) : base(true)
        {
            m_object = new SYSSYMBOL[1];
            m_object[0] = new SYSSYMBOL();
            m_object[0].SYM_PK = Guid.NewGuid();
            m_object[0].SYM_Template_FK = template;
            m_object[0].SYM_Icon_ID = iconID;
            m_object[0].SYM_Type = type;
            if (String.IsNullOrEmpty(key))
            {
                m_object[0].SYM_Key = Path.GetFileNameWithoutExtension(iconID);
            }
            else
            {
                m_object[0].SYM_Key = key;
            }
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1); 
        }

        /// <summary>
        /// Copies a USRSYMBOL row field by field and keeps its primary key, so the result shares
        /// that row's identity. The icon image, state, deleted and timestamp columns are not
        /// copied. A null argument assigns no data array here and records a state of false with
        /// zero records.
        /// </summary>
        public SysSymbol(USRSYMBOL obj) : base(false)
        {
            if (obj != null)
            {
                m_object = new SYSSYMBOL[1];
                m_object[0] = new SYSSYMBOL();
                m_object[0].SYM_PK = obj.SYM_PK;
                m_object[0].SYM_Template_FK = obj.SYM_Template_FK;
                m_object[0].SYM_Key = obj.SYM_Key;
                m_object[0].SYM_Type = obj.SYM_Type;
                m_object[0].SYM_Icon_ID = obj.SYM_Icon_ID;
                m_object[0].SYM_Color = obj.SYM_Color;
                m_object[0].SYM_Bound_Column = obj.SYM_Bound_Column;
                m_object[0].SYM_Bound_Value = obj.SYM_Bound_Value;
                m_object[0].SYM_ObsCode_Value = obj.SYM_ObsCode_Value;
                m_object[0].SYM_SortOrder = obj.SYM_SortOrder;
                m_object[0].SYM_SysData = obj.SYM_SysData;
                CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
            else
            {
                ObjectState = new ObjectState(false, 0);
            }
        }

        //
        // Entity Framework specific functions
        //

        public static SYSSYMBOL FindByIconIDAndOrType(WCSYSEntities ent, String iconID, String type)
        {
            // A null or empty icon ID returns null before the context or the database is touched.
            if (String.IsNullOrEmpty(iconID))
            {
                return null;
            }
            // Scans rows the context already tracks, including unsaved additions and pending
            // deletions. The first tracked match wins, and if it is marked Deleted the method
            // returns null instead of asking the database, which hides a row that is about to be
            // removed.
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(
                System.Data.Entity.EntityState.Added | 
                System.Data.Entity.EntityState.Modified | 
                System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(SYSSYMBOL))))
            {
                SYSSYMBOL obj = (SYSSYMBOL)entry.Entity;
                // Icon ID and type compare ignoring case, and an empty type matches any type; for
                // example iconID 'valve.bmp' with type null matches a tracked row whose icon ID is
                // 'VALVE.BMP'.
                if (iconID.Equals(obj.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase))
                {
                    if (String.IsNullOrEmpty(type) || type.Equals(obj.SYM_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (entry.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        return obj;
                    }
                }
            }
            // Nothing tracked matched, so the database is queried with the same icon ID condition
            // and optional type condition.
            return ent.SYSSYMBOL.FirstOrDefault(r => (iconID.Equals(r.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase)) &&
                (String.IsNullOrEmpty(type) || r.SYM_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Uses the same two-stage lookup as FindByIconIDAndOrType, but only rows whose template
        /// key equals the given template can match.
        /// </summary>
        public static SYSSYMBOL FindByTemplateAndIconIDAndOrType(WCSYSEntities ent, Guid template, String iconID, String type)
        {
            if (String.IsNullOrEmpty(iconID))
            {
                return null;
            }
            foreach (var entry in ent.ObjectStateManager.GetObjectStateEntries(
                System.Data.Entity.EntityState.Added |
                System.Data.Entity.EntityState.Modified |
                System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Deleted)
                .Where(r => r.Entity.GetType().Equals(typeof(SYSSYMBOL))))
            {
                SYSSYMBOL obj = (SYSSYMBOL)entry.Entity;
                if (obj.SYM_Template_FK == template && iconID.Equals(obj.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase))
                {
                    if (String.IsNullOrEmpty(type) || type.Equals(obj.SYM_Type, StringComparison.OrdinalIgnoreCase))
                    {
                        if (entry.State == System.Data.Entity.EntityState.Deleted)
                        {
                            return null;
                        }
                        return obj;
                    }
                }
            }
            // The database query comes in two forms so that the type condition is included only
            // when a type is supplied; without a type, the first row for the template and icon ID
            // is returned.
            if (!String.IsNullOrEmpty(type))
            {
                return ent.SYSSYMBOL.FirstOrDefault(r => r.SYM_Template_FK == template &&
                    (iconID.Equals(r.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase)) &&
                    (r.SYM_Type.Equals(type, StringComparison.OrdinalIgnoreCase)));
            }
            return ent.SYSSYMBOL.FirstOrDefault(r => r.SYM_Template_FK == template &&
                (iconID.Equals(r.SYM_Icon_ID, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Options above 1 go to BaseObjects.Delete, and every other value, including 0 and
        /// negatives, goes to BaseObjects.DeleteUndo; all other arguments pass through unchanged,
        /// so options 2 calls Delete and options 1 calls DeleteUndo.
        /// </summary>
        public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation,
            Int32 options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Stores the template's primary key only when both this symbol and the template are valid;
        /// otherwise the call changes nothing and reports nothing.
        /// </summary>
        public void SetTemplate(SysTemplate obj)
        {
            if (IsValid(this) && SysTemplate.IsValid(obj))
            {
                Data.SYM_Template_FK = obj.PrimaryKey;
            }
        }

        /// <summary>
        /// Resolves the template through OnFindCallBack using the stored template key. It returns
        /// null when no callback is set, when this object is not valid, or when the found template
        /// has a Deleted value.
        /// </summary>
        public SysTemplate GetTemplate()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    BaseObjects obj = OnFindCallBack(typeof(SysTemplate), Data.SYM_Template_FK);
                    if (obj.Deleted == null)
                    {
                        return (SysTemplate)obj;
                    }
                }
            }
            return null;
        }

        //
        // Serializable constructors
        //
        public SysSymbol()
        {
            // Empty constructor for serialization purposes
        }

        /// <summary>
        /// Wraps an existing entity row; the array form wraps several rows, and the Exception form
        /// builds an error object.
        /// </summary>
        public SysSymbol(SYSSYMBOL obj) : base(obj)
        {
        }

        public SysSymbol(SYSSYMBOL[] obj)
            : base(obj)
        {
        }

        public SysSymbol(Exception err)
            : base(err) // error constructor
        {
        }

        /// <summary>
        /// Fetches SYSSYMBOL rows through the shared GetObjects helper, passing the filter, order
        /// and paging arguments through unchanged.
        /// </summary>
        public static SYSSYMBOL[] SYSSYMBOLS(WCSYSEntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
    }
}
