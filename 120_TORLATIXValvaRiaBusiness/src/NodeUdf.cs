/*
 * Wraps user-defined field records (NODUDF entities) in a one-row array and exposes their columns
 * through typed BaseObjects overrides and through integer and name indexers. The static find
 * methods first scan the context's ObjectStateManager, so pending added, modified or deleted
 * entries decide the result before the database is asked. NODUDFS, Count and MaxSortOrder build
 * Entity SQL text over the NODUDF set. Constructors fill m_object and set ObjectState, and some
 * also build an entity key from UDF_PK; CreateEntityKey reads PrimaryKey, so the row and its key
 * must exist first. Several accessors catch exceptions and return defaults when no row is held.
 */
using System;
using TORLATIX.Core;
using System.Data;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.Reflection;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Data;
using System.ServiceModel;
using Microsoft.Win32;
using System.ComponentModel;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.SqlServerCe;
using static TORLATIX.ValvaRia.Data.ValvaRiaData;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Serialized by DataContractSerializer and also marked Serializable; all column access goes
    /// through the single field m_object.
    /// </summary>
    [DataContract]
    [DefaultProperty("Name")]
    [Serializable]
    public sealed class NodeUdf : BaseObjects //  As Class
    {
        #region constructor / destructor
        /// <summary>
        /// The key lives on the first wrapped row. With no row, or a null array, the getter
        /// swallows the exception and returns the base key, and the setter silently does nothing.
        /// </summary>
        [Browsable(false)] // auf neg eingestellt
        [DataMember]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch //(Exception err)
                {
                    return base.EntityKey;
                }
                finally
                {
                }
            }
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch //(Exception err)
                {
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Reads the state of the first wrapped row, or the base state if there is none; the setter
        /// ignores the value, so the entity keeps its own state.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        [DataMember]
        public override EntityState EntityState
        {
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch //(Exception err)
                {
                    return base.EntityState;
                }
                finally
                {
                }
            }
            set
            {
            }
        }
        #endregion
        #region TABLE const
        /// <summary>
        /// The column constants use the same spelling as the NODUDF properties. Upper-cased, they
        /// match the cases of the string indexer below.
        /// </summary>
        public const string OBJECT_NAME = "NodeUdf";
        public const string TABLE_NAME = "NODUDF";
        public const string UDF_PK = "UDF_PK";
        public const string UDF_CLASS_FK = "UDF_Class_FK";
        public const string UDF_TABLEDIR_REF = "UDF_TableDir_REF";
        public const string UDF_CAPTION = "UDF_Caption";
        public const string UDF_DATATYPE = "UDF_DataType";
        public const string UDF_MANDATORY = "UDF_Mandatory";
        public const string UDF_LENGTH = "UDF_Length";
        public const string UDF_RANGEFROM = "UDF_RangeFrom";
        public const string UDF_RANGETO = "UDF_RangeTo";
        public const string UDF_STEPS = "UDF_Steps";
        public const string UDF_MASK = "UDF_Mask";
        public const string UDF_FORMAT = "UDF_Format";
        public const string UDF_DEFAULT = "UDF_Default";
        public const string UDF_VISIBLE = "UDF_Visible";
        public const string UDF_READONLY = "UDF_ReadOnly";
        public const string UDF_COLUMN_ID = "UDF_Column_ID";
        public const string UDF_DATASOURCE = "UDF_DataSource";
        public const string UDF_SORTORDER = "UDF_SortOrder";
        public const string UDF_SYSDATA = "UDF_SysData";
        public const string UDF_DELETED = "UDF_Deleted";
        public const string V_UDF_SOURCE = "V_UDF_Source";
        public const string UDF_TIMESTAMP = "UDF_TimeStamp";
        #endregion
        /// <summary>
        /// The only storage. Every constructor except the array one allocates exactly one slot, and
        /// nearly every member reads only index 0.
        /// </summary>
        private NODUDF[] m_object; // As NODUDF()

        /// <summary>
        /// Node - UserDefinedField
        /// </summary>
        public NodeUdf(string caption = "New User Defined Field",
                       string dataType = "UKN") : base(true)
        {
            // The row is given a fresh Guid key before CreateEntityKey runs, because that method
            // reads PrimaryKey from m_object[0]; called earlier, it would read no row and fall
            // back to Guid.Empty.
            m_object = null;
            m_object = new NODUDF[1];
            m_object[0] = (new NODUDF
            {
                UDF_PK = Guid.NewGuid(),
                UDF_Caption = caption,
                UDF_DataType = dataType
            });
            CreateEntityKey();
            // The second argument is the number of rows held, as the array constructor passes
            // obj.Length.
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// A call that gives only caption and data type binds to the previous constructor, since C#
        /// prefers the candidate that leaves no optional argument unfilled. This overload also sets
        /// the table-directory reference and the class FK, both of which may stay null.
        /// </summary>
        public NodeUdf(string caption = "New User Defined Field",
                       string dataType = "UKN",
                       Guid? tdir = null,
                       Guid? udc = null) : base(true)
        {
            m_object = null;
            m_object = new NODUDF[1];
            m_object[0] = (new NODUDF
            {
                UDF_PK = Guid.NewGuid(),
                UDF_Caption = caption,
                UDF_DataType = dataType,
                UDF_TableDir_REF = tdir,
                UDF_Class_FK = udc
            });
            CreateEntityKey();
            ObjectState = new ObjectState(true, 1);
        }

        #region FIND BY

        /// <summary>
        /// Searches tracked entries of every state except Detached. The first tracked NODUDF with
        /// the caption decides: if it is marked Deleted the result is null and the database is not
        /// queried, so a pending delete hides the row. Example: a loaded row captioned "Size" that
        /// is marked Deleted gives null even though the store still holds it. Only when nothing
        /// tracked matches does the database query run, and any exception there yields null.
        /// </summary>
        public static NODUDF FindByCaption(WCUSEREntities ent, string caption)
        {
            var r = from o in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                    where o.Entity.GetType().Equals(typeof(NODUDF))
                    select o;
            foreach (var o in r)
            {
                NODUDF x = (NODUDF)o.Entity;
                if (x.UDF_Caption == caption)
                {
                    return (o.State == EntityState.Deleted) ? null : x;
                }
            }

            try
            {
                return ent.NODUDF.FirstOrDefault(x => x.UDF_Caption == caption);
            }
            catch
            {
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// A null udc matches any class and an empty caption matches any caption. With both left
        /// out, the first tracked NODUDF of any kind is returned, or the first database row. A
        /// tracked match marked Deleted again gives null without querying.
        /// </summary>
        public static NODUDF FindByUserDefinedClassAndCaption(WCUSEREntities ent, Guid? udc, string caption)
        {
            var r = from o in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                    where o.Entity.GetType().Equals(typeof(NODUDF))
                    select o;
            foreach (var o in r)
            {
                NODUDF x = (NODUDF)o.Entity;
                // Guid? equality is lifted, so a set udc never matches a row whose class FK is
                // null.
                if ((udc == null || x.UDF_Class_FK == udc) &&
                    (String.IsNullOrEmpty(caption) || x.UDF_Caption == caption))
                {
                    return (o.State == EntityState.Deleted) ? null : x;
                }
            }

            try
            {
                return ent.NODUDF.FirstOrDefault(x => (udc == null || x.UDF_Class_FK == udc)
                                                   && (String.IsNullOrEmpty(caption) || x.UDF_Caption == caption));
            }
            catch
            {
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Needs a non-empty caption, otherwise the result is null. Unlike the method above, udc is
        /// compared exactly, so a null udc in the tracked scan matches only rows whose class FK is
        /// also null.
        /// </summary>
        public static NODUDF FindByTableDirAndUserDefinedClassAndCaption(WCUSEREntities ent, Guid tdir, Guid? udc, string caption)
        {
            if (String.IsNullOrEmpty(caption)) return null;

            var r = from o in ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted)
                    where o.Entity.GetType().Equals(typeof(NODUDF))
                    select o;
            foreach (var o in r)
            {
                NODUDF x = (NODUDF)o.Entity;
                if (x.UDF_TableDir_REF == tdir &&
                    x.UDF_Class_FK == udc &&
                    x.UDF_Caption == caption)
                {
                    return (o.State == EntityState.Deleted) ? null : x;
                }
            }

            try
            {
                return ent.NODUDF.FirstOrDefault(x => x.UDF_TableDir_REF == tdir
                                                   && x.UDF_Class_FK == udc
                                                   && x.UDF_Caption == caption);
            }
            catch
            {
                return null;
            }
            finally
            {
            }
        }

        #endregion

        #region DELETE
        /// <summary>
        /// Passes every argument unchanged to BaseObjects.DeleteUndo and returns its ObjectState.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }
        
        #endregion

        /// <summary>
        /// Resolves the owning class through OnFindCallBack. The result is null when no callback is
        /// set, when IsValid rejects this object, when the class FK is null, or when the found
        /// object has a Deleted value.
        /// </summary>
        public NodeUdc GetClass()
        {
            if (OnFindCallBack != null)
            {
                if (IsValid(this))
                {
                    if (Data.UDF_Class_FK != null) // else Nothing
                    {
                        BaseObjects obj = OnFindCallBack(typeof(TORLATIX.ValvaRia.Business.NodeUdc), (System.Guid)Data.UDF_Class_FK);
                        return (obj.Deleted == null) ? (NodeUdc) obj : null;
                    }
                }
            }
            return null;
        }

        #region base overloads
        /// <summary>
        /// Always "NODUDF", whatever is stored; the setter discards its value. ToString returns
        /// this name.
        /// </summary>
        [DataMember]
        public override String Name
        {
            get { return typeof(NODUDF).Name; }
            set { }
        }
        [DataMember]
        public override Guid? NameGuid
        {
            // Uses reflection to find a field named after Name on the WCUSERGuid type and parses
            // its value's string form as a Guid. If no such field exists the result is null. The
            // setter is ignored.
            get
            {
                FieldInfo fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (fi != null)
                {
                    return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                }
                else
                {
                    return null;
                }
            }
            set { }
        }

        /// <summary>
        /// Exposes the raw array as object[]; the setter ignores assignments.
        /// </summary>
        [Browsable(false)]
        public override object[] Object { get { return m_object; } set { ; } }

        [DataMember]
        public NODUDF Data
        {
            // Returns the first row, or null when the array is null; an empty array's
            // IndexOutOfRangeException is swallowed and also gives null. The setter does nothing
            // in either case.
            get
            {
                try
                {
                    if (m_object != null) return m_object[0];
                }
                catch //(Exception err)
                {
                }
                finally
                {
                }
                return null;
            }
            set
            {
                try
                {
                    if (m_object != null) m_object[0] = value;
                }
                catch //(Exception err)
                {
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Unlike Object, this setter replaces the whole array. No entity key or ObjectState is
        /// recomputed.
        /// </summary>
        [DataMember]
        public NODUDF[] DataSet { get { return m_object; } set { this.m_object = value; } }

        [DataMember]
        public override Guid PrimaryKey 
        { 
            // Guid.Empty when no row is held. The setter rebuilds the entity key so that it
            // follows the new primary key, and it swallows any failure.
            get
            {
                try
                {
                    return m_object[0].UDF_PK;
                }
                catch
                {
                    return Guid.Empty;
                }
                finally
                {
                }
            }
            set
            {
                try
                {
                    m_object[0].UDF_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
                finally{
                }
            }
        }

        [DataMember]
        public override Int32 SortOrder
        {
            // A null UDF_SortOrder makes the cast throw, so the getter returns 0, as it does when
            // there is no row. The setter has no guard and throws when there is no row.
            get
            {
                try
                {
                    return (Int32)m_object[0].UDF_SortOrder;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                m_object[0].UDF_SortOrder = value;
            }
        }

        [DataMember]
        public override Decimal? SysData
        {
            // A null column value makes the Decimal cast throw, and the catch returns null, so a
            // null still comes back as null. The setter is unguarded.
            get
            {
                Decimal? r;
                try
                {
                    r = m_object[0].UDF_SysData;
                    return (Decimal)r;
                }
                catch (Exception)
                {
                    r = null;
                    return r;
                }
            }
            set
            {
                m_object[0].UDF_SysData = value;
            }
        }

        /// <summary>
        /// Null when there is no row; the setter is silently skipped then.
        /// </summary>
        [DataMember]
        public override DateTime? Deleted {get{try{return m_object[0].UDF_Deleted;}catch{return null;} /*catch returns Null*/ } 
                                           set{try{m_object[0].UDF_Deleted = value;}catch{};}
                                          }

        [DataMember]
        public override bool Found 
        {
            // True only when a row is held and the base Insertable flag is false; the setter
            // writes only to the base.
            get { return (Data != null && !Insertable); }
            set { base.Found = value; }
        }

        [DataMember]
        public override DateTime? TimeStamp
        {
            // Null when there is no row; the setter is silently skipped then.
            get
            {
                try
                {
                    return m_object[0].UDF_TimeStamp;
                }
                catch
                {
                    DateTime? r = null;
                    return r;
                }
                finally
                {
                }
            }
            set
            {
                
                try
                {
                    m_object[0].UDF_TimeStamp = value;
                }
                catch //(Exception err)
                {
                }
                finally
                {
                }
            }
        }
        #endregion

        #region base get,set
        /// <summary>
        /// Field numbers 1 to 22 follow the order of the column constants above, and 0 or anything
        /// past 22 throws. The getter has no guard, so a missing row throws.
        /// </summary>
        public override Object this[int fieldNo]
        {
            get
            {
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].UDF_PK;
                    case 2:
                        return m_object[0].UDF_Class_FK;
                    case 3:
                        return m_object[0].UDF_TableDir_REF;
                    case 4:
                        return m_object[0].UDF_Caption;
                    case 5:
                        return m_object[0].UDF_DataType;
                    case 6:
                        return m_object[0].UDF_Mandatory;
                    case 7:
                        return m_object[0].UDF_Length;
                    case 8:
                        return m_object[0].UDF_RangeFrom;
                    case 9:
                        return m_object[0].UDF_RangeTo;
                    case 10:
                        return m_object[0].UDF_Steps;
                    case 11:
                        return m_object[0].UDF_Mask;
                    case 12:
                        return m_object[0].UDF_Format;
                    case 13:
                        return m_object[0].UDF_Default;
                    case 14:
                        return m_object[0].UDF_Visible;
                    case 15:
                        return m_object[0].UDF_ReadOnly;
                    case 16:
                        return m_object[0].UDF_Column_ID;
                    case 17:
                        return m_object[0].UDF_DataSource;
                    case 18:
                        return m_object[0].UDF_SortOrder;
                    case 19:
                        return m_object[0].UDF_SysData;
                    case 20:
                        return m_object[0].UDF_Deleted;
                    case 21:
                        return m_object[0].V_UDF_Source;
                    case 22:
                        return m_object[0].UDF_TimeStamp;

                    default:
                        throw new Exception("E_INVALIDFIELDINDEX: Invalid fieldIndex (" + fieldNo.ToString() + ") property calling!");
                }
            }
            // Casts unbox exactly, so a boxed long given for an int? column throws
            // InvalidCastException. String columns go through CoreLib.ToString with a number per
            // column: 100 for caption, 10 for data type, 50 for mask, format, default and column
            // ID, and 255 for data source.
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].UDF_PK = (Guid)value;
                            break;
                        case 2:
                            m_object[0].UDF_Class_FK = (Guid?)value;
                            break;
                        case 3:
                            m_object[0].UDF_TableDir_REF = (Guid?)value;
                            break;
                        case 4:
                            m_object[0].UDF_Caption = CoreLib.ToString(value, 100);
                            break;
                        case 5:
                            m_object[0].UDF_DataType = CoreLib.ToString(value, 10);
                            break;
                        case 6:
                            m_object[0].UDF_Mandatory = (bool?)value;
                            break;
                        case 7:
                            m_object[0].UDF_Length = (int?)value;
                            break;
                        case 8:
                            m_object[0].UDF_RangeFrom = (decimal?)value;
                            break;
                        case 9:
                            m_object[0].UDF_RangeTo = (decimal?)value;
                            break;
                        case 10:
                            m_object[0].UDF_Steps = (int?)value;
                            break;
                        case 11:
                            m_object[0].UDF_Mask = CoreLib.ToString(value, 50);
                            break;
                        case 12:
                            m_object[0].UDF_Format = CoreLib.ToString(value, 50);
                            break;
                        case 13:
                            m_object[0].UDF_Default = CoreLib.ToString(value, 50);
                            break;
                        case 14:
                            m_object[0].UDF_Visible = (bool?)value;
                            break;
                        case 15:
                            m_object[0].UDF_ReadOnly = (bool?)value;
                            break;
                        case 16:
                            m_object[0].UDF_Column_ID = CoreLib.ToString(value, 50);
                            break;
                        case 17:
                            m_object[0].UDF_DataSource = CoreLib.ToString(value, 255);
                            break;
                        case 18:
                            m_object[0].UDF_SortOrder = (int?)value;
                            break;
                        case 19:
                            m_object[0].UDF_SysData = (decimal?)value;
                            break;
                        case 20:
                            m_object[0].UDF_Deleted = (DateTime?)value;
                            break;
                        case 21:
                            // This column casts to non-nullable int, so a null value throws here
                            // instead of being stored.
                            m_object[0].V_UDF_Source = (int)value;
                            break;
                        case 22:
                            m_object[0].UDF_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("E_INVALIDFIELDINDEX: Invalid fieldIndex (" + fieldNo.ToString() + ") property calling!");
                    }
                }
                catch (Exception err)
                {
                    // Every error, including an invalid index, reaches the caller.
                    throw err;
                }
            }
        }

        /// <summary>
        /// Names are matched case-insensitively through ToUpper, so "udf_caption" works; a null
        /// name throws before the switch. The getter accepts only the full column names.
        /// </summary>
        public override Object this[String fieldName]
        {
            get
            {
                switch (fieldName.ToUpper())
                {
                    case "UDF_PK":
                        return m_object[0].UDF_PK;
                    case "UDF_CLASS_FK":
                        return m_object[0].UDF_Class_FK;
                    case "UDF_TABLEDIR_REF":
                        return m_object[0].UDF_TableDir_REF;
                    case "UDF_CAPTION":
                        return m_object[0].UDF_Caption;
                    case "UDF_DATATYPE":
                        return m_object[0].UDF_DataType;
                    case "UDF_MANDATORY":
                        return m_object[0].UDF_Mandatory;
                    case "UDF_LENGTH":
                        return m_object[0].UDF_Length;
                    case "UDF_RANGEFROM":
                        return m_object[0].UDF_RangeFrom;
                    case "UDF_RANGETO":
                        return m_object[0].UDF_RangeTo;
                    case "UDF_STEPS":
                        return m_object[0].UDF_Steps;
                    case "UDF_MASK":
                        return m_object[0].UDF_Mask;
                    case "UDF_FORMAT":
                        return m_object[0].UDF_Format;
                    case "UDF_DEFAULT":
                        return m_object[0].UDF_Default;
                    case "UDF_VISIBLE":
                        return m_object[0].UDF_Visible;
                    case "UDF_READONLY":
                        return m_object[0].UDF_ReadOnly;
                    case "UDF_COLUMN_ID":
                        return m_object[0].UDF_Column_ID;
                    case "UDF_DATASOURCE":
                        return m_object[0].UDF_DataSource;
                    case "UDF_SORTORDER":
                        return m_object[0].UDF_SortOrder;
                    case "UDF_SYSDATA":
                        return m_object[0].UDF_SysData;
                    case "UDF_DELETED":
                        return m_object[0].UDF_Deleted;
                    case "V_UDF_SOURCE":
                        return m_object[0].V_UDF_Source;
                    case "UDF_TIMESTAMP":
                        return m_object[0].UDF_TimeStamp;
                    default:
                        throw new Exception("E_INVALIDFIELDNAME: Invalid fieldName (" + fieldName + ") property calling!");
                }
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDF_PK":
                            m_object[0].UDF_PK = (Guid)value;
                            break;
                        case "UDF_CLASS_FK":
                            m_object[0].UDF_Class_FK = (Guid?)value;
                            break;
                        case "UDF_TABLEDIR_REF":
                            m_object[0].UDF_TableDir_REF = (Guid?)value;
                            break;
                        case "UDF_CAPTION":
                            m_object[0].UDF_Caption = CoreLib.ToString(value, 100);
                            break;
                        case "UDF_DATATYPE":
                        // The setter also accepts the short alias DATATYPE, which the getter
                        // rejects.
                        case "DATATYPE":
                            m_object[0].UDF_DataType = CoreLib.ToString(value, 10);
                            break;
                        case "UDF_MANDATORY":
                            m_object[0].UDF_Mandatory = (bool?)value;
                            break;
                        case "UDF_LENGTH":
                            m_object[0].UDF_Length = (int?)value;
                            break;
                        case "UDF_RANGEFROM":
                            m_object[0].UDF_RangeFrom = (decimal?)value;
                            break;
                        case "UDF_RANGETO":
                            m_object[0].UDF_RangeTo = (decimal?)value;
                            break;
                        case "UDF_STEPS":
                            m_object[0].UDF_Steps = (int?)value;
                            break;
                        case "UDF_MASK":
                            m_object[0].UDF_Mask = CoreLib.ToString(value, 50);
                            break;
                        case "UDF_FORMAT":
                            m_object[0].UDF_Format = CoreLib.ToString(value, 50);
                            break;
                        case "UDF_DEFAULT":
                            m_object[0].UDF_Default = CoreLib.ToString(value, 50);
                            break;
                        case "UDF_VISIBLE":
                            m_object[0].UDF_Visible = (bool?)value;
                            break;
                        case "UDF_READONLY":
                            m_object[0].UDF_ReadOnly = (bool?)value;
                            break;
                        case "UDF_COLUMN_ID":
                            m_object[0].UDF_Column_ID = CoreLib.ToString(value, 50);
                            break;
                        case "UDF_DATASOURCE":
                            m_object[0].UDF_DataSource = CoreLib.ToString(value, 255);
                            break;
                        case "UDF_SORTORDER":
                            m_object[0].UDF_SortOrder = (int?)value;
                            break;
                        case "UDF_SYSDATA":
                            m_object[0].UDF_SysData = (decimal?)value;
                            break;
                        case "UDF_DELETED":
                            m_object[0].UDF_Deleted = (DateTime?)value;
                            break;
                        case "V_UDF_SOURCE":
                            m_object[0].V_UDF_Source = (int)value;
                            break;
                        case "UDF_TIMESTAMP":
                        // The alias TIMESTAMP is likewise accepted only when setting.
                        case "TIMESTAMP":
                            m_object[0].UDF_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("E_INVALIDFIELDNAME: Invalid fieldName (" + fieldName + ") property calling!");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }
        #endregion

        #region DataContractSerializer & WCF
        /// <summary>
        /// Used by DataContractSerializer and WCF. It holds an empty NODUDF and, unlike the other
        /// creating constructors, builds no entity key and assigns no new Guid.
        /// </summary>
        public NodeUdf()
            : base(true)
        {
            m_object = null;
            m_object = new NODUDF[1];
            m_object[0] = new NODUDF();
            base.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Wraps an existing row. A null row still leaves one null slot, but the state records 0
        /// rows. A key is created only when the row has none, so the key of a tracked entity is
        /// kept.
        /// </summary>
        public NodeUdf(NODUDF obj)
            : base(false)
        {
            m_object = null;
            m_object = new NODUDF[1];
            m_object[0] = obj;
            if (obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
            {
                if (EntityKey == null) CreateEntityKey();
                base.ObjectState = new ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Takes the caller's array as it is, without copying it, and records its length as the row
        /// count. No key is created. A null array leaves m_object null, so Data returns null.
        /// </summary>
        public NodeUdf(NODUDF[] obj)
            : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
                base.ObjectState = new ObjectState(true, 0);
            else
                base.ObjectState = new ObjectState(true, obj.Length);
        }

        /// <summary>
        /// Holds one null slot and an ObjectState built from the exception. The guarded accessors
        /// then return their defaults and the indexers throw.
        /// </summary>
        public NodeUdf(Exception err) : base(false)
        {
            m_object = null;
            m_object = new NODUDF[1];
            m_object[0] = null;
            base.ObjectState = new ObjectState(err);
        }

        /// <summary>
        /// A negative take asks for a minimized result. If skip equals take both become 0;
        /// otherwise take turns positive. Example: skip 10, take -5 gives Skip(10).Take(5); skip
        /// -5, take -5 gives no paging at all. Any paging without an explicit order gets the
        /// sort-order default. The criteria are inserted verbatim into the Entity SQL and must use
        /// the alias T0.
        /// </summary>
        public static NODUDF[] NODUDFS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            string cmnd = "SELECT VALUE T0 FROM NODUDF AS T0";
            if (take < 0) // minimizeResultSet
            {
                if (skip == take) skip = take = 0; else take *= -1;
            }
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = SortOrderBy.Default;
            if (!string.IsNullOrEmpty(criteria)) cmnd += " WHERE (" + criteria + ")";  /* CriteriaExpressions */
            if (!string.IsNullOrEmpty(orderBy)) cmnd += " ORDER BY " + orderBy;
            var cmd = new ObjectQuery<NODUDF>(cmnd, ent, MergeOption);
            // A page needs skip >= 0 and take > 0. Skip alone needs skip > 0. Anything else, for
            // example skip -1 with take 5, returns every matching row.
            if (skip >= 0 && take > 0) return cmd.Skip(skip).Take(take).ToArray();
            if (skip > 0) return cmd.Skip(skip).ToArray();
            return cmd.ToArray();
        }

        /// <summary>
        /// Hides the base FindByPK. TryGetObjectByKey looks in the context first and then the
        /// store, using the same container, set and key names as CreateEntityKey; it returns null
        /// when the key is not found.
        /// </summary>
        public new static NODUDF FindByPK(WCUSEREntities ent, Guid pk)
        {
            object r;
            if (((ObjectContext)ent).TryGetObjectByKey(new EntityKey("WCUSEREntities.NODUDF", "UDF_PK", pk), out r))
            {
                return (NODUDF)r;
            }
            else return null;
         }
        #endregion
        /// <summary>
        /// ORDER BY fragments that rely on the alias T0 used by the queries in this class.
        /// </summary>
        public static class SortOrderBy { public const string Default = "T0.UDF_SortOrder"; public const string Caption = "T0.UDF_Caption"; }

        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // n is the count of a TOP 1 result, so it is 0 or 1. With 0 the table is empty and
            // Count returns 0. Otherwise the largest sort order is returned, and an all-null
            // column gives 0. Example: sort orders 3, 7 and null give 7.
            int n = new ObjectQuery<NODUDF>("SELECT VALUE T0 FROM NODUDF AS T0 ORDER BY T0.UDF_SortOrder DESC", ent, MergeOption.NoTracking).Top("1").Count(); // NoTracking ist ok!
            if (n == 0) { return ent.NODUDF.Count(); } else return (Int32)(ent.NODUDF.Select(o => o.UDF_SortOrder).Max() ?? 0);
        }

        public static int Count(WCUSEREntities ent, string criteria)
        {
            // The criteria are spliced raw into the inner query, and the single COUNT value is
            // read from the first element.
            var cmnd = "SELECT COUNT(T0.UDF_PK) FROM (SELECT UDF_PK FROM NODUDF" + ((!string.IsNullOrEmpty(criteria)) ? " WHERE " + criteria : "") + ") AS T0";
            var cmd = new ObjectQuery<int>(cmnd, ent, MergeOption.NoTracking);
            return cmd.ToArray()[0];
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Casts the context to WCUSEREntities, which throws InvalidCastException for any other
            // context type.
            return NodeUdf.MaxSortOrder((WCUSEREntities)ent);
        }

        /// <summary>
        /// Same as new NodeUdf(obj), so a null row gives an object whose state records 0 rows.
        /// </summary>
        public static NodeUdf Cast(NODUDF obj) { return new NodeUdf(obj); }
        #region new constructors for non-2C integration

        public override string ToString() { return this.Name; }
        /// <summary>
        /// Declared with new, so it is used only when the static type is NodeUdf. For this sealed
        /// class it gives the same result as object.GetType.
        /// </summary>
        public new Type GetType() { return typeof(NodeUdf); }

        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] pi = typeof(NODUDF).GetProperties();
            // Keeps only properties whose names start with "UDF_", so V_UDF_Source is not listed.
            return pi.Where(r => r.Name.StartsWith("UDF_")).ToArray(); // cast auf Field Properties
        }

        private void CreateEntityKey()
        {
            // The key uses container "WCUSEREntities", set "NODUDF" and the single member UDF_PK
            // taken from PrimaryKey. It is stored through the EntityKey setter, which writes to
            // the first row and is skipped silently when there is none.
            EntityKey ek = new EntityKey();
            ek.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            ek.EntitySetName = typeof(NODUDF).Name;
            ek.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("UDF_PK", PrimaryKey) };
            this.EntityKey = ek;
        }
        #endregion
    }
}
