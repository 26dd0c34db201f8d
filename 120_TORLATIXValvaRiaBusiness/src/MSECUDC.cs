/*
 * Wraps one or more Entity Framework MSECUDC rows in a BaseObjects business object. The private
 * array m_object holds the rows, and nearly every instance member reads or writes its first
 * element. Most of those members catch errors and return a default when that element is missing.
 * The constructors set the starting state: new records get a fresh Guid and an EntityKey, existing
 * entities or arrays are wrapped with their row count, and an exception is recorded as an error
 * state. Static helpers query a WCMETAEntities context with Entity SQL built from caller criteria,
 * by key or description, and for counts and the highest sort order. Child MSECUDF rows are read
 * and created through OnSelectCallBack and OnNewCallBack, linked by this object's PrimaryKey.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable, DataContract, DefaultProperty("Name")]
    public sealed class MSecUdc : BaseObjects
    {
        public const string OBJECT_NAME = "MSecUdc";
        public const string TABLE_NAME = "MSECUDC";
        /// <summary>
        /// These names match the EF entity's properties; the string indexers compare against the
        /// same names upper-cased, and CreateEntityKey writes the literal "UDC_PK" rather than this
        /// constant.
        /// </summary>
        public const string UDC_PK = "UDC_PK";
        public const string UDC_DESCRIPTION = "UDC_Description";
        public const string UDC_ISSYSTEM = "UDC_IsSystem";
        public const string UDC_SORTORDER = "UDC_SortOrder";
        public const string UDC_SYSDATA = "UDC_SysData";
        public const string UDC_DELETED = "UDC_Deleted";
        public const string UDC_TIMESTAMP = "UDC_TimeStamp";

        /// <summary>
        /// Element 0 is the current record for every single-row accessor. It is null after the
        /// nullable-Guid constructor gets null or the array constructor gets null, and it is a
        /// one-element array holding null after the exception constructor or the entity constructor
        /// gets null.
        /// </summary>
        private TORLATIX.ValvaRia.Data.EF.MSECUDC[] m_object = null;

        /// <summary>
        /// ORDER BY fragments use the alias T0, which is the alias MSECUDCS gives the table;
        /// Default is substituted when a caller pages without naming an order.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0.UDC_SortOrder";
            public const string Description = "T0.UDC_Description";
        }

        /// <summary>
        /// Creates a new, unsaved record with a fresh Guid key, the given description and IsSystem
        /// false. CreateEntityKey must run after UDC_PK is set, because it reads the key through
        /// PrimaryKey; the ObjectState count is 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc(string description = "New User Defined Class")
            : base(true)
        {
            m_object = null;

            m_object = new Data.EF.MSECUDC[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.MSECUDC();
            m_object[0].UDC_PK = System.Guid.NewGuid();
            m_object[0].UDC_Description = description;
            m_object[0].UDC_IsSystem = false;
            CreateEntityKey();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps a row known only by its key, leaving the other columns at their defaults. With a
        /// null pk, m_object stays null and no ObjectState is assigned here, so Data returns null
        /// and PrimaryKey returns Guid.Empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc(System.Guid? pk)
            : base(false)
        {
            m_object = null;

            if (pk.HasValue)
            {
                m_object = new Data.EF.MSECUDC[1];
                m_object[0] = new TORLATIX.ValvaRia.Data.EF.MSECUDC();
                m_object[0].UDC_PK = pk.Value;
                CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Looks at entities the context already tracks before querying the database, so pending
        /// changes win. A tracked Added, Modified or Unchanged match is returned as is, and a
        /// tracked match marked Deleted yields null even if the row still exists in the database.
        /// Only the first tracked match counts; with none, the database query's first match or null
        /// is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Data.EF.MSECUDC FindByDescription(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string description)
        {
            // Detached entries are left out by this state mask, and the type filter drops entities
            // of every other class.
            var objectStateEntry = ((System.Data.Entity.Core.Objects.ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC)));

            foreach (var objectState in objectStateEntry)
            {
                var o = ((Data.EF.MSECUDC)objectState.Entity);
                if (o.UDC_Description == description)
                {
                    if (objectState.State == System.Data.Entity.EntityState.Deleted)
                    {
                        return null;
                    }
                    else
                    {
                        return o;
                    }
                }
            }

            return ent.MSECUDC.FirstOrDefault(c => c.UDC_Description == description);
        }

        /// <summary>
        /// An options value above 1 goes to BaseObjects.Delete and any other value (1, 0 or
        /// negative) goes to DeleteUndo. For example, options 2 calls Delete and options 1 calls
        /// DeleteUndo, both with the same arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, System.Guid? reference = null)
        {
            if (options > 1)
            {
                return TORLATIX.ValvaRia.Business.BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
            {
                return TORLATIX.ValvaRia.Business.BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
            }
        }

        /// <summary>
        /// Fetches this class's MSECUDF rows by adding a foreign-key filter to the caller's
        /// criteria and handing the result to the select callback. Returns null when no callback is
        /// set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Data.EF.MSECUDF[] MSECUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            if (OnSelectCallBack != null)
            {
                // Parenthesising the caller's text keeps an OR inside it from widening the filter:
                // "A OR B" becomes "(A OR B) AND (UDF_Class_FK = {guid})".
                if (!string.IsNullOrEmpty(criteria))
                {
                    criteria = "(" + criteria + ") AND ";
                }

                // When criteria is null or empty this is the whole filter, since concatenating
                // null yields an empty string. The Guid prints in its default hyphenated form
                // inside the braces.
                criteria += "(UDF_Class_FK = {" + PrimaryKey + "})";

                return (Data.EF.MSECUDF[])OnSelectCallBack(typeof(Data.EF.MSECUDF), criteria, orderBy, skip, take);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the new callback to build an MSecUdf from the caption, data type, this PrimaryKey
        /// and seekFirst. When the result passes IsValid, its class foreign key is set to this
        /// PrimaryKey. The result is returned whether or not it is valid, and null is returned when
        /// no callback is set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN", bool seekFirst = false)
        {
            if (OnNewCallBack != null)
            {
                var o = ((MSecUdf)OnNewCallBack(typeof(MSecUdf), "", caption, dataType, PrimaryKey, seekFirst));

                if (IsValid(o))
                {
                    o.Data.UDF_Class_FK = PrimaryKey;
                }

                return o;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the EF key from the context type name, the entity type name as the set, and
        /// UDC_PK with the current PrimaryKey. Assigning it through EntityKey puts it on the
        /// wrapped entity. Anything that changes the key must call this again, as the PrimaryKey
        /// setter does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateEntityKey()
        {
            System.Data.Entity.Core.EntityKey key = new System.Data.Entity.Core.EntityKey();
            key.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCMETAEntities).Name.ToString();
            key.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC).Name;
            key.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember("UDC_PK", PrimaryKey) };
            EntityKey = key;
        }

        /// <summary>
        /// Always returns the EF type name, and the setter discards its value. ToString returns
        /// this name, and NameGuid looks up a field with this name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Uses reflection to find a field on WCMETAGuid named after Name and turns that field's
        /// value into a Guid. The result is null when no such field exists, and a value that is not
        /// Guid text makes the Guid constructor throw FormatException.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override System.Guid? NameGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                var fieldInfo = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid).GetField(this.Name);
                if (fieldInfo != null)
                {
                    return new System.Guid(fieldInfo.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid)).ToString());
                }
                else
                {
                    return null;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the wrapped entity's own key. If there is no row, or the row is not an
        /// EntityObject, the getter falls back to the base value and the setter drops the key
        /// without error.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute, Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey;
                }
                catch
                {
                    return base.EntityKey;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityKey = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Reports the EF tracking state of the first row and falls back to the base value when
        /// there is none. The setter does nothing, because the context owns that state.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        [System.ComponentModel.ReadOnly(true), System.ComponentModel.Browsable(false)]
        public override System.Data.Entity.EntityState EntityState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)m_object[0]).EntityState;
                }
                catch
                {
                    return base.EntityState;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Hands the typed array to BaseObjects as object[]. Through array covariance, storing any
        /// non-MSECUDC element into it throws ArrayTypeMismatchException. The setter ignores its
        /// value; use DataSet to replace the array.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override object[] Object
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_object;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// Returns the first row, or null when the array is null or empty (the index error is
        /// caught). The setter replaces only element 0, only when the array exists, and does not
        /// rebuild EntityKey or ObjectState.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public TORLATIX.ValvaRia.Data.EF.MSECUDC Data
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    if (m_object != null)
                    {
                        return m_object[0];
                    }
                }
                catch
                {
                }
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    if (m_object != null)
                    {
                        m_object[0] = value;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Replaces the whole array without touching ObjectState or EntityKey, so those keep
        /// describing the previous rows until something resets them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public TORLATIX.ValvaRia.Data.EF.MSECUDC[] DataSet
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_object;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_object = value;
            }
        }

        /// <summary>
        /// Returns Guid.Empty when no first row exists. The setter keeps the EntityKey in step with
        /// the new value; if there is no row, the assignment fails and nothing changes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override System.Guid PrimaryKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].UDC_PK;
                }
                catch
                {
                    return System.Guid.Empty;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].UDC_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A null UDC_SortOrder makes .Value throw InvalidOperationException, which is caught, so
        /// unset and 0 both read as 0. The setter is not guarded and throws when there is no row.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override int SortOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].UDC_SortOrder.Value;
                }

                catch (Exception)
                {
                    return 0;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_object[0].UDC_SortOrder = value;
            }
        }

        /// <summary>
        /// A null UDC_SysData reaches the catch through .Value and comes back as null; a missing
        /// row does too. The setter is not guarded.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override decimal? SysData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    var value = m_object[0].UDC_SysData;
                    return value.Value;
                }
                catch (System.Exception)
                {
                    decimal? null_declare_fix;
                    null_declare_fix = null;
                    return (null_declare_fix);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_object[0].UDC_SysData = value;
            }
        }

        /// <summary>
        /// Returns null when there is no row; the setter ignores the write in that case.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override System.DateTime? Deleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].UDC_Deleted;
                }
                catch
                {
                    System.DateTime? null_declare_fix;
                    null_declare_fix = null;
                    return (null_declare_fix);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].UDC_Deleted = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// True only when a first row exists and the base reports the object as not Insertable. The
        /// setter stores into base.Found, which this getter never reads.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override bool Found
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (Data != null) && !Insertable;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Same pattern as Deleted: null without a row, and writes are dropped without a row.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public override System.DateTime? TimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].UDC_TimeStamp;
                }
                catch
                {
                    System.DateTime? null_declare_fix;
                    null_declare_fix = null;
                    return (null_declare_fix);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].UDC_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fields are numbered from 1 in the order of the column constants, from 1 = UDC_PK to 7 =
        /// UDC_TimeStamp; 0 or 8 throws. The getter has no guard, so a missing row throws
        /// NullReferenceException.
        /// </summary>
        public override object this[int fieldNo]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].UDC_PK;
                    case 2:
                        return m_object[0].UDC_Description;
                    case 3:
                        return m_object[0].UDC_IsSystem;
                    case 4:
                        return m_object[0].UDC_SortOrder;
                    case 5:
                        return m_object[0].UDC_SysData;
                    case 6:
                        return m_object[0].UDC_Deleted;
                    case 7:
                        return m_object[0].UDC_TimeStamp;
                    default:
                        throw new System.Exception("Wrong field number..." + fieldNo.ToString() + " for object.");
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Casts are unboxing conversions, so a value must be boxed as exactly the target's
                // underlying type. A boxed int works for field 4, but a boxed long throws
                // InvalidCastException; null is accepted for the nullable fields, while null for
                // field 1 throws NullReferenceException.
                try
                {
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].UDC_PK = (System.Guid)value;
                            break;
                        case 2:
                            // Description goes through CoreLib.ToString with the argument 100
                            // instead of a direct cast.
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;
                        case 3:
                            m_object[0].UDC_IsSystem = (System.Nullable<bool>)value;
                            break;
                        case 4:
                            m_object[0].UDC_SortOrder = (System.Nullable<int>)value;
                            break;
                        case 5:
                            m_object[0].UDC_SysData = (System.Nullable<decimal>)value;
                            break;
                        case 6:
                            m_object[0].UDC_Deleted = (System.Nullable<System.DateTime>)value;
                            break;
                        case 7:
                            m_object[0].UDC_TimeStamp = (System.Nullable<System.DateTime>)value;
                            break;
                        default:
                            throw new System.Exception("Wrong field number..." + fieldNo.ToString() + " for object.");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Field names match case-insensitively after ToUpper, so "udc_pk" finds UDC_PK; a null
        /// fieldName throws NullReferenceException. An unknown name throws after the switch.
        /// </summary>
        public override object this[string fieldName]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                switch (fieldName.ToUpper())
                {
                    case "UDC_PK":
                        return m_object[0].UDC_PK;
                    case "UDC_DESCRIPTION":
                        return m_object[0].UDC_Description;
                    case "UDC_ISSYSTEM":
                        return m_object[0].UDC_IsSystem;
                    case "UDC_SORTORDER":
                        return m_object[0].UDC_SortOrder;
                    case "UDC_SYSDATA":
                        return m_object[0].UDC_SysData;
                    case "UDC_DELETED":
                        return m_object[0].UDC_Deleted;
                    case "UDC_TIMESTAMP":
                        return m_object[0].UDC_TimeStamp;
                }

                throw new System.Exception("Wrong field name..." + fieldName + " for object.");
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDC_PK":
                            m_object[0].UDC_PK = (System.Guid)value;
                            break;
                        case "UDC_DESCRIPTION":
                            m_object[0].UDC_Description = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;
                        case "UDC_ISSYSTEM":
                            m_object[0].UDC_IsSystem = (System.Nullable<bool>)value;
                            break;
                        case "UDC_SORTORDER":
                            m_object[0].UDC_SortOrder = (System.Nullable<int>)value;
                            break;
                        case "UDC_SYSDATA":
                            m_object[0].UDC_SysData = (System.Nullable<decimal>)value;
                            break;
                        case "UDC_DELETED":
                            m_object[0].UDC_Deleted = (System.Nullable<System.DateTime>)value;
                            break;
                        case "UDC_TIMESTAMP":
                        // The setter also accepts the bare name TIMESTAMP, which the getter's
                        // switch does not list.
                        case "TIMESTAMP":
                            m_object[0].UDC_TimeStamp = (System.Nullable<System.DateTime>)value;
                            break;
                        default:
                            throw new System.Exception("Wrong field name..." + fieldName + " for object.");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Creates an empty row with no key value and no EntityKey, so PrimaryKey reads Guid.Empty
        /// until it is set. The ObjectState count is still 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc()
            : base(true)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.MSECUDC[1];
            m_object[0] = new TORLATIX.ValvaRia.Data.EF.MSECUDC();

            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an existing entity. A null entity leaves a one-element array holding null with
        /// count 0. An EntityKey is built only when the entity has none, so a key already set on an
        /// attached entity is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc(TORLATIX.ValvaRia.Data.EF.MSECUDC obj)
            : base(false)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.MSECUDC[1];
            m_object[0] = obj;

            if (obj == null)
            {
                ObjectState = new ObjectState(true, 0);
            }
            else
            {
                if (EntityKey == null)
                {
                    CreateEntityKey();
                }

                ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Takes the array as given, with the count equal to its length. No EntityKey is created
        /// for any element; a null array gives m_object null and count 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc(TORLATIX.ValvaRia.Data.EF.MSECUDC[] obj)
            : base(false)
        {
            m_object = null;

            m_object = obj;

            if (obj == null)
            {
                ObjectState = new ObjectState(true, 0);
            }
            else
            {
                ObjectState = new ObjectState(true, obj.Length);
            }
        }

        /// <summary>
        /// Records the exception in ObjectState and holds one null row, so Data is null and
        /// PrimaryKey reads Guid.Empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MSecUdc(System.Exception err)
            : base(false)
        {
            m_object = null;

            m_object = new TORLATIX.ValvaRia.Data.EF.MSECUDC[1];
            m_object[0] = null;

            ObjectState = new ObjectState(err);
        }

        /// <summary>
        /// Builds an Entity SQL query over MSECUDC with alias T0, runs it with
        /// BaseObjects.MergeOption, and applies paging in LINQ. The criteria and orderBy text are
        /// inserted verbatim, so they must refer to T0. For example, criteria "T0.UDC_IsSystem =
        /// false", no orderBy, skip 20 and take 10 adds ORDER BY T0.UDC_SortOrder and returns rows
        /// 21 to 30.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TORLATIX.ValvaRia.Data.EF.MSECUDC[] MSECUDCS(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Skip and Take need a defined order, so paging without an orderBy falls back to the
            // default sort column.
            if (string.IsNullOrEmpty(orderBy) && ((skip > 0) || (take > 0)))
            {
                orderBy = MSecUdc.SortOrderBy.Default;
            }

            string eSQL = "";

            // A negative take is turned positive, so take -10 with skip 0 pages 10 rows. When skip
            // equals the negative take (both -5, for example), both are reset to 0 and no paging
            // happens.
            if (take < 0)
            {
                if (skip == take)
                {
                    skip = take = 0;
                }
                else
                {
                    take *= -1;
                }

                eSQL += "SELECT VALUE T0 FROM (";
                if (!string.IsNullOrEmpty(criteria))
                {
                    eSQL += " SELECT VALUE T0 FROM MSECUDC AS T0 WHERE " + criteria + " OPTION(FORCE ORDER)";
                }
            }
            else
            {
                eSQL += " SELECT VALUE T0 FROM MSECUDC AS T0 ";

                if (!string.IsNullOrEmpty(criteria))
                {
                    eSQL += " WHERE " + criteria + " OPTION(FORCE ORDER)";
                }

                eSQL += " OPTION(FORCE ORDER)";
            }


            if (!string.IsNullOrEmpty(orderBy))
            {
                eSQL += " ORDER BY " + orderBy;
            }

            var devCamDevice = new System.Data.Entity.Core.Objects.ObjectQuery<TORLATIX.ValvaRia.Data.EF.MSECUDC>(eSQL, ent, BaseObjects.MergeOption);

            // Skip and take both apply when take is positive and skip is not negative. A positive
            // skip with take 0 only skips rows. Any other mix, including a negative skip with a
            // positive take, returns every matching row.
            if ((skip >= 0) && (take > 0))
            {
                return (devCamDevice.Skip(skip).Take(take).ToArray());
            }
            else if (skip > 0)
            {
                return (devCamDevice.Skip(skip).ToArray());
            }

            return (devCamDevice.ToArray());
        }

        /// <summary>
        /// TryGetObjectByKey checks the context's tracked entities before querying the store, so an
        /// entity already loaded is returned without a round trip. Returns null when nothing has
        /// that key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static TORLATIX.ValvaRia.Data.EF.MSECUDC FindByPK(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, System.Guid pk)
        {
            object entity = null;

            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC).Name, "UDC_PK", (object)pk), out entity))
            {
                return (TORLATIX.ValvaRia.Data.EF.MSECUDC)(entity);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// With an empty table the Count result, 0, is returned. Otherwise it returns the largest
        /// UDC_SortOrder, with nulls ignored by the aggregate: sort orders 3, null and 7 give 7,
        /// and all-null sort orders give 0 through GetValueOrDefault.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent)
        {
            if (new System.Data.Entity.Core.Objects.ObjectQuery<TORLATIX.ValvaRia.Data.EF.MSECUDC>(" SELECT VALUE T0 FROM MSECUDC AS T0 OPTION(FORCE ORDER)", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top("1").Count() == 0)
            {
                return ent.MSECUDC.Count();
            }
            else
            {
                return ent.MSECUDC.Select(r => r.UDC_SortOrder).Max().GetValueOrDefault();
            }
        }

        /// <summary>
        /// Counts rows matching criteria, which is inserted verbatim and must use the alias T0. The
        /// query runs without tracking, and its single result row holds the count.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int Count(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria)
        {
            string eSQL = " SELECT VALUE COUNT(1) FROM MSECUDC AS T0 ";

            if (!string.IsNullOrEmpty(criteria))
            {
                eSQL += " WHERE " + criteria + " OPTION(FORCE ORDER)";
            }

            eSQL += " OPTION(FORCE ORDER)";

            var devCamDevice = new System.Data.Entity.Core.Objects.ObjectQuery<int>(eSQL, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);

            return devCamDevice.ToArray()[0];
        }

        /// <summary>
        /// Same as the entity constructor, including the empty, zero-count state when obj is null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSecUdc Cast(TORLATIX.ValvaRia.Data.EF.MSECUDC obj)
        {
            return new MSecUdc(obj);
        }

        /// <summary>
        /// Returns the fixed type name rather than the description, so every instance prints the
        /// same text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Hides object.GetType with new, so it runs only when the static type is MSecUdc. Because
        /// the class is sealed, object.GetType gives the same type anyway.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public new System.Type GetType()
        {
            return typeof(TORLATIX.ValvaRia.Business.MSecUdc);
        }

        /// <summary>
        /// Keeps only the EF entity properties whose names begin with TABLE_NAME plus an
        /// underscore, that is "MSECUDC_", using a case-sensitive StartsWith.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override System.Reflection.PropertyInfo[] GetFieldProperties()
        {
            var allProps = typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC).GetProperties();

            return allProps.Where(r => (r.Name.StartsWith(MSecUdc.TABLE_NAME.ToString() + "_"))).ToArray();
        }

        /// <summary>
        /// Forwards to the static overload. The cast through object means a context that is not a
        /// WCMETAEntities throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            return MSecUdc.MaxSortOrder((TORLATIX.ValvaRia.Data.EF.WCMETAEntities)((object)ent));
        }
    }
}
