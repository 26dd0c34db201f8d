/*
 * Wraps rows of the MLSUDF entity in a business object that keeps them in an array and treats
 * element 0 as the current row for every property and indexer. Constructors fill that array with a
 * new row, an existing entity, a whole result array or an error, and record an ObjectState with
 * the row count. Static finders first scan the context's tracked entries in all four states so
 * pending changes win over the database, and only then query the store. Listing and counting build
 * Entity SQL text around the alias T0, which the SortOrderBy strings also use.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using System.Resources;

using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	[Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.ComponentModel.DefaultPropertyAttribute("Name")]
	public sealed class MLsUdf : BaseObjects
	{
		/// <summary>
		/// Column-name strings for the MLSUDF table; uppercased, they match the cases of the string
		/// indexer below.
		/// </summary>
		public const string OBJECT_NAME = "MLsUdf";
		public const string TABLE_NAME = "MLSUDF";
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
		public const string UDF_ISSYSTEM = "UDF_IsSystem";
		public const string UDF_SORTORDER = "UDF_SortOrder";
		public const string UDF_SYSDATA = "UDF_SysData";
		public const string UDF_DELETED = "UDF_Deleted";
		public const string UDF_TIMESTAMP = "UDF_TimeStamp";

		/// <summary>
		/// Backing rows; index 0 is the row that Data, PrimaryKey and both indexers read and write,
		/// while DataSet and the array constructor can hold more rows.
		/// </summary>
		private TORLATIX.ValvaRia.Data.EF.MLSUDF[] m_object;
		/// <summary>
		/// Creates a new row with a fresh Guid key, the given caption and data type, then builds
		/// its entity key from that key, so the key must be set before CreateEntityKey runs.
		/// </summary>
		public MLsUdf(string caption = "New User Defined Field", string dataType = "UKN"): base(true) 
		{
			m_object = null;
	        m_object = new TORLATIX.ValvaRia.Data.EF.MLSUDF[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.MLSUDF();
			m_object[0].UDF_PK = Guid.NewGuid();
			m_object[0].UDF_Caption = caption;
			m_object[0].UDF_DataType = dataType;
			CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
		}
		/// <summary>
		/// Same as the two-argument constructor, but also links the row to a class; udc is written
		/// even when null, leaving UDF_Class_FK empty.
		/// </summary>
		public MLsUdf(string caption = "New User Defined Field", string dataType = "UKN", Guid? tdir = null, Guid? udc = null) : base(true) 
		{
			m_object = null;
	        m_object = new TORLATIX.ValvaRia.Data.EF.MLSUDF[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.MLSUDF();
			m_object[0].UDF_PK = Guid.NewGuid();
			m_object[0].UDF_Caption = caption;
			m_object[0].UDF_DataType = dataType;
			// The table reference is set only when tdir is given.
			if (tdir.HasValue) m_object[0].UDF_TableDir_REF = tdir.Value;
			m_object[0].UDF_Class_FK = udc;
			CreateEntityKey();
            base.ObjectState = new ObjectState(true, 1);
		}

        /// <summary>
        /// Finds the first row whose caption matches exactly; returns null when no tracked or
        /// stored row has that caption.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.MLSUDF FindByCaption(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string caption)
        {
			// Only entries whose entity is exactly MLSUDF are scanned; the first matching entry in
			// enumeration order decides the result.
			foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF))))
			{
				var obj = (TORLATIX.ValvaRia.Data.EF.MLSUDF)o.Entity;
				if (obj.UDF_Caption == caption)
				{
					// A tracked match is returned, or null when it is marked deleted, before the
					// database is queried.
					return o.State == EntityState.Deleted ? null : obj;
				}
			}
			// Reached only when nothing tracked matches, so a row deleted in the context is not
			// fetched again from the database.
			return ent.MLSUDF.FirstOrDefault(r => r.UDF_Caption == caption);
        }

        /// <summary>
        /// A null udc or an empty caption acts as a wildcard; for example udc = null and caption =
        /// "Colour" matches any class, and both empty return the first tracked MLSUDF entry or else
        /// the first stored row.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.MLSUDF FindByUserDefinedClassAndOrCaption(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, Guid? udc, string caption)
        {
			foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF))))
			{
				var obj = (TORLATIX.ValvaRia.Data.EF.MLSUDF)o.Entity;
				if ((udc.HasValue ? obj.UDF_Class_FK == udc : true) && (string.IsNullOrEmpty(caption) ? true : obj.UDF_Caption == caption))
				{
					return o.State == EntityState.Deleted ? null : obj;
				}
			}

			// The same wildcard rules are repeated inside the query so they are translated for the
			// database.
			return ent.MLSUDF.FirstOrDefault(r =>
				(udc == null ? true : r.UDF_Class_FK == udc) &&
				(string.IsNullOrEmpty(caption) ? true : r.UDF_Caption == caption));
        }

        /// <summary>
        /// Unlike the other finders, here the class is compared for equality rather than treated as
        /// a wildcard, so in the tracked scan a null udc matches only rows whose class link is also
        /// null.
        /// </summary>
        public static TORLATIX.ValvaRia.Data.EF.MLSUDF FindByTableDirAndOrUserDefinedClassAndOrCaption(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, Guid tdir, Guid? udc, string caption)
        {
            // An empty or null caption returns null at once, without scanning or querying.
            if (string.IsNullOrEmpty(caption)) return null;
			foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF))))
			{
				var obj = (TORLATIX.ValvaRia.Data.EF.MLSUDF)o.Entity;
				if (obj.UDF_TableDir_REF == tdir && obj.UDF_Class_FK == udc && obj.UDF_Caption == caption)
				{
					return o.State == EntityState.Deleted ? null : obj;
				}
			}

			return ent.MLSUDF.FirstOrDefault(r => r.UDF_TableDir_REF == tdir && r.UDF_Class_FK == udc && r.UDF_Caption == caption);
        }

        /// <summary>
        /// Chooses the delete path by options: values above 1 go to BaseObjects.Delete, and 0, 1 or
        /// any negative value go to DeleteUndo; all other arguments pass through unchanged.
        /// </summary>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Looks up the owning MLsUdc through OnFindCallBack using UDF_Class_FK; returns null when
        /// no callback is set, this object is not valid, the row has no class link, or the found
        /// class has a Deleted date.
        /// </summary>
        public MLsUdc GetClass()
        {
            if (OnFindCallBack != null && IsValid(this))
            {
                BaseObjects b;
                if (Data.UDF_Class_FK != null)
                {
                    b = OnFindCallBack(typeof(MLsUdc), Data.UDF_Class_FK.Value);
                    if (b.Deleted == null) return (MLsUdc)b;
                }
            }
            return null;
        }     

	/// <summary>
	/// Reports the entity type name rather than the caption; assignments are ignored.
	/// </summary>
	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override string Name
        {
            get
            {
                return typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF).Name;
            }
            set
            {
            }
        }

	/// <summary>
	/// Uses reflection to read the WCMETAGuid member named after Name and parses its text as a
	/// Guid; null when no member of that name exists. Assignments are ignored.
	/// </summary>
	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override Guid? NameGuid
        {
            get
            {
                FieldInfo field = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid).GetField(Name);
                if (field != null) return new Guid(field.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCMETAGuid)).ToString());
                return null;
            }
            set
            {
            }
        }

	[global::System.ComponentModel.Browsable(false)]
	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override EntityKey EntityKey
        {
            // Reads the key of the current row; any exception, such as an empty array or a null
            // row, falls back to the base key, and failed assignments are dropped silently.
            get { try { return m_object[0].EntityKey; } catch { } return base.EntityKey; }
            set { try { m_object[0].EntityKey = value; } catch { } }
        }

	[global::System.ComponentModel.Browsable(false)]
	[global::System.ComponentModel.ReadOnly(true)]
	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override EntityState EntityState
        {
            // Reflects the tracking state of the current row and is read-only; the setter does
            // nothing.
            get { try { return m_object[0].EntityState; } catch { } return base.EntityState; }
            set { }
        }

	[global::System.ComponentModel.Browsable(false)]
        public override Object[] Object
        {
            // Exposes the backing array itself, so changes through it affect this object;
            // assignments are ignored.
            get { return m_object; }
            set { }
        }   

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.Data.EF.MLSUDF Data
        {
            // Returns the current row, or null when the array is null or has no element.
            get
            {
                try
                {
                    if (m_object != null) 
                        return m_object[0];
                }
                catch { }
                return null;
            }
            set
            {
                try
                {
                    if (m_object != null)
                        m_object[0] = (TORLATIX.ValvaRia.Data.EF.MLSUDF)value;
                }
                catch { }
            }
        }

        
	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public TORLATIX.ValvaRia.Data.EF.MLSUDF[] DataSet
        {
            // Replaces the whole backing array; the ObjectState count set by the constructors is
            // left as it was.
            get 
            {
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public override System.Guid PrimaryKey
        {
            // Guid.Empty when there is no current row.
            get
            {
                try
                {
                    return m_object[0].UDF_PK;
                }
                catch { }

                return Guid.Empty;
            }
            // The entity key is rebuilt after the key changes so that it keeps naming the same
            // UDF_PK value.
            set
            {
                try
                {
                    m_object[0].UDF_PK = value;
					CreateEntityKey();
                }
                catch { }
            }
        }

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override int SortOrder
        {
            // A null UDF_SortOrder or a missing row both give 0, because reading Value of a null
            // int? throws and is caught.
            get
            {
                try
                {
                    return m_object[0].UDF_SortOrder.Value;
                }
                catch (Exception) { }
                return 0;
            }
            // Not wrapped in try, so a null array or null row throws here.
            set
            {
                m_object[0].UDF_SortOrder =  value;
            }
        }

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override decimal? SysData
        {
            // Reading Value of a null decimal? throws, so both a null column and a missing row
            // give null.
            get
            {
                try
                {
                    var sysdata = m_object[0].UDF_SysData;
                    return sysdata.Value;
                }
                catch (Exception) 
                {
                    decimal? val = null;
                    return val;
                }
                
            }
            set
            {
                m_object[0].UDF_SysData = value;
            }
        }

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override DateTime? Deleted
        {
            // Null both when the row is not deleted and when there is no current row.
            get
            {
                try
                {
                    return m_object[0].UDF_Deleted;
                }
                catch { }
                return null;
            }
            set
            {
                try
                {
                    m_object[0].UDF_Deleted = value;
                }
                catch { }
            }
        }

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override bool Found
        {
            // True only when a current row exists and Insertable is false; the setter writes to
            // the base class and does not affect this getter.
            get { return (Data != null && !Insertable); }
            set { base.Found = value; }
        }

	[global::System.Runtime.Serialization.DataMemberAttribute()]
        public override System.DateTime? TimeStamp
        {
            get
            {
                try
                {
                    return m_object[0].UDF_TimeStamp;
                }
                catch { }
                return null;
            }
            set
            {
                try
                {
                    m_object[0].UDF_TimeStamp = value;
                }
                catch { }
            }
        }

		/// <summary>
		/// Fields are numbered from 1 in the same order as the column constants, e.g. 4 is
		/// UDF_Caption and 22 is UDF_TimeStamp; any other number throws.
		/// </summary>
		public override object this[int fieldNo]
		{
			get
			{
			    switch (fieldNo)
				{
					case 1: return m_object[0].UDF_PK;
					case 2: return m_object[0].UDF_Class_FK;
					case 3: return m_object[0].UDF_TableDir_REF;
					case 4: return m_object[0].UDF_Caption;
					case 5: return m_object[0].UDF_DataType;
					case 6: return m_object[0].UDF_Mandatory;
					case 7: return m_object[0].UDF_Length;
					case 8: return m_object[0].UDF_RangeFrom;
					case 9: return m_object[0].UDF_RangeTo;
					case 10: return m_object[0].UDF_Steps;
					case 11: return m_object[0].UDF_Mask;
					case 12: return m_object[0].UDF_Format;
					case 13: return m_object[0].UDF_Default;
					case 14: return m_object[0].UDF_Visible;
					case 15: return m_object[0].UDF_ReadOnly;
					case 16: return m_object[0].UDF_Column_ID;
					case 17: return m_object[0].UDF_DataSource;
					case 18: return m_object[0].UDF_IsSystem;
					case 19: return m_object[0].UDF_SortOrder;
					case 20: return m_object[0].UDF_SysData;
					case 21: return m_object[0].UDF_Deleted;
					case 22: return m_object[0].UDF_TimeStamp;
				    default:
						throw new Exception("Field number for component database table 'MLSUDF' is invalid.\nField No = "+fieldNo.ToString()+".");
					}
				}

			// Non-text values are cast directly, so a boxed value of another type throws
			// InvalidCastException, and null for field 1 or 3 throws because Guid is not nullable.
			// Text fields go through CoreLib.ToString with a length argument: 100 for caption, 10
			// for data type, 255 for data source and 50 for the rest.
			set
			{
                try
                {
				    switch (fieldNo)
					{
						case 1: m_object[0].UDF_PK = (System.Guid)value; break;
						case 2: m_object[0].UDF_Class_FK = (System.Nullable<System.Guid>)value; break;
						case 3: m_object[0].UDF_TableDir_REF = (System.Guid)value; break;
						case 4: m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
						case 5: m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
						case 6: m_object[0].UDF_Mandatory = (System.Nullable<System.Boolean>)value; break;
						case 7: m_object[0].UDF_Length = (System.Nullable<System.Int32>)value; break;
						case 8: m_object[0].UDF_RangeFrom = (System.Nullable<System.Decimal>)value; break;
						case 9: m_object[0].UDF_RangeTo = (System.Nullable<System.Decimal>)value; break;
						case 10: m_object[0].UDF_Steps = (System.Nullable<System.Int32>)value; break;
						case 11: m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 12: m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 13: m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 14: m_object[0].UDF_Visible = (System.Nullable<System.Boolean>)value; break;
						case 15: m_object[0].UDF_ReadOnly = (System.Nullable<System.Boolean>)value; break;
						case 16: m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
						case 17: m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255); break;
						case 18: m_object[0].UDF_IsSystem = (System.Nullable<System.Boolean>)value; break;
						case 19: m_object[0].UDF_SortOrder = (System.Nullable<System.Int32>)value; break;
						case 20: m_object[0].UDF_SysData = (System.Nullable<System.Decimal>)value; break;
						case 21: m_object[0].UDF_Deleted = (System.Nullable<System.DateTime>)value; break;
						case 22: m_object[0].UDF_TimeStamp = (System.Nullable<System.DateTime>)value; break;
					    default:
						    throw new Exception("Field number for component database table 'MLSUDF' is invalid.\nField No = "+fieldNo.ToString()+".");
					    }
                    }
                    catch (Exception err) { throw err; }
				}
            }

		/// <summary>
		/// Names are matched after ToUpper, so "udf_caption" and "UDF_Caption" select the same
		/// column; a null name throws from ToUpper.
		/// </summary>
		public override object this[string fieldName]
		{
			get
			{
					switch (fieldName.ToUpper())
					{
						case "UDF_PK":	return m_object[0].UDF_PK;
						case "UDF_CLASS_FK":	return m_object[0].UDF_Class_FK;
						case "UDF_TABLEDIR_REF":	return m_object[0].UDF_TableDir_REF;
						case "UDF_CAPTION":	return m_object[0].UDF_Caption;
						case "UDF_DATATYPE":	return m_object[0].UDF_DataType;
						case "UDF_MANDATORY":	return m_object[0].UDF_Mandatory;
						case "UDF_LENGTH":	return m_object[0].UDF_Length;
						case "UDF_RANGEFROM":	return m_object[0].UDF_RangeFrom;
						case "UDF_RANGETO":	return m_object[0].UDF_RangeTo;
						case "UDF_STEPS":	return m_object[0].UDF_Steps;
						case "UDF_MASK":	return m_object[0].UDF_Mask;
						case "UDF_FORMAT":	return m_object[0].UDF_Format;
						case "UDF_DEFAULT":	return m_object[0].UDF_Default;
						case "UDF_VISIBLE":	return m_object[0].UDF_Visible;
						case "UDF_READONLY":	return m_object[0].UDF_ReadOnly;
						case "UDF_COLUMN_ID":	return m_object[0].UDF_Column_ID;
						case "UDF_DATASOURCE":	return m_object[0].UDF_DataSource;
						case "UDF_ISSYSTEM":	return m_object[0].UDF_IsSystem;
						case "UDF_SORTORDER":	return m_object[0].UDF_SortOrder;
						case "UDF_SYSDATA":	return m_object[0].UDF_SysData;
						case "UDF_DELETED":	return m_object[0].UDF_Deleted;
						case "UDF_TIMESTAMP":	return m_object[0].UDF_TimeStamp;
						}
				throw new Exception("Fieldname '"+fieldName+"' for component database table 'MLSUDF' is invalid.");
				}
			// Uses the same casts and length arguments as the numeric indexer.
			set
			{
				try
				{
					switch (fieldName.ToUpper())
					{
						case "UDF_PK":	m_object[0].UDF_PK = (System.Guid)value;	break;
						case "UDF_CLASS_FK":	m_object[0].UDF_Class_FK = (System.Nullable<System.Guid>)value;	break;
						case "UDF_TABLEDIR_REF":	m_object[0].UDF_TableDir_REF = (System.Guid)value;	break;
						case "UDF_CAPTION":	m_object[0].UDF_Caption = ValvaRiaBusiness.CoreLib.ToString(value, 100);	break;
						case "UDF_DATATYPE":	m_object[0].UDF_DataType = ValvaRiaBusiness.CoreLib.ToString(value, 10);	break;
						case "UDF_MANDATORY":	m_object[0].UDF_Mandatory = (System.Nullable<System.Boolean>)value;	break;
						case "UDF_LENGTH":	m_object[0].UDF_Length = (System.Nullable<System.Int32>)value;	break;
						case "UDF_RANGEFROM":	m_object[0].UDF_RangeFrom = (System.Nullable<System.Decimal>)value;	break;
						case "UDF_RANGETO":	m_object[0].UDF_RangeTo = (System.Nullable<System.Decimal>)value;	break;
						case "UDF_STEPS":	m_object[0].UDF_Steps = (System.Nullable<System.Int32>)value;	break;
						case "UDF_MASK":	m_object[0].UDF_Mask = ValvaRiaBusiness.CoreLib.ToString(value, 50);	break;
						case "UDF_FORMAT":	m_object[0].UDF_Format = ValvaRiaBusiness.CoreLib.ToString(value, 50);	break;
						case "UDF_DEFAULT":	m_object[0].UDF_Default = ValvaRiaBusiness.CoreLib.ToString(value, 50);	break;
						case "UDF_VISIBLE":	m_object[0].UDF_Visible = (System.Nullable<System.Boolean>)value;	break;
						case "UDF_READONLY":	m_object[0].UDF_ReadOnly = (System.Nullable<System.Boolean>)value;	break;
						case "UDF_COLUMN_ID":	m_object[0].UDF_Column_ID = ValvaRiaBusiness.CoreLib.ToString(value, 50);	break;
						case "UDF_DATASOURCE":	m_object[0].UDF_DataSource = ValvaRiaBusiness.CoreLib.ToString(value, 255);	break;
						case "UDF_ISSYSTEM":	m_object[0].UDF_IsSystem = (System.Nullable<System.Boolean>)value;	break;
						case "UDF_SORTORDER":	m_object[0].UDF_SortOrder = (System.Nullable<System.Int32>)value;	break;
						case "UDF_SYSDATA":	m_object[0].UDF_SysData = (System.Nullable<System.Decimal>)value;	break;
						case "UDF_DELETED":	m_object[0].UDF_Deleted = (System.Nullable<System.DateTime>)value;	break;
						case "UDF_TIMESTAMP":	m_object[0].UDF_TimeStamp = (System.Nullable<System.DateTime>)value;	break;
						default:
							throw new Exception("Fieldname '"+fieldName+"' for component database table 'MLSUDF' is invalid.");
						}
					}
				catch(Exception err){throw err;}
				}
			}

	    /// <summary>
	    /// Creates an empty row whose UDF_PK is left as the default Guid and without an entity key;
	    /// callers must set PrimaryKey to get a key.
	    /// </summary>
	    public MLsUdf()
			: base(true) 
		{
			m_object = null;
			m_object = new TORLATIX.ValvaRia.Data.EF.MLSUDF[1];
			m_object[0] = new TORLATIX.ValvaRia.Data.EF.MLSUDF();
            base.ObjectState = new ObjectState(true, 1);
		}

		/// <summary>
		/// Wraps an existing entity; a null entity gives a row count of 0, and an entity key is
		/// built from UDF_PK only when none is present.
		/// </summary>
		public MLsUdf(TORLATIX.ValvaRia.Data.EF.MLSUDF obj)
			: base(false) 
		{
			m_object = null;
	        m_object = new TORLATIX.ValvaRia.Data.EF.MLSUDF[1];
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
		/// Wraps a whole result array; the row count is its length, and no entity keys are created
		/// for its rows.
		/// </summary>
		public MLsUdf(TORLATIX.ValvaRia.Data.EF.MLSUDF[] obj)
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
		/// Keeps a single null slot so Data and the properties guarded by try return null or their
		/// defaults; the state carries the error.
		/// </summary>
		public MLsUdf(Exception err)
            : base(false)
		{
			m_object = null;
            m_object = new TORLATIX.ValvaRia.Data.EF.MLSUDF[1];
            m_object[0] = null;
			base.ObjectState = new ObjectState(err);
		}

		/// <summary>
		/// Builds Entity SQL over alias T0, so criteria and orderBy must be written against T0,
		/// e.g. "T0.UDF_Caption = 'X'". When paging is asked for with no order, the rows are
		/// ordered by caption.
		/// </summary>
		public static TORLATIX.ValvaRia.Data.EF.MLSUDF[] MLSUDFS(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
		{
			if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
				orderBy = "T0.UDF_Caption";

			string query = "";
			if (take < 0)
			{// using skip and negative to get take records in reverse order
				// Trace: skip = -3, take = -3 turns both into 0 and returns all rows; skip = 0,
				// take = -5 becomes take = 5.
				if (skip == take) skip = take = 0;
				else take *= -1;

				query += "select value T0 from ent.MLSUDF as T0 ";
				if (!string.IsNullOrEmpty(criteria))
					query += "where "+criteria+" ";
			}
			else
			{
				query += "select value T0 from ent.MLSUDF as T0 ";
				if (!string.IsNullOrEmpty(criteria))
					query += "where "+criteria+" ";
				query += " ";
			}

			if (!string.IsNullOrEmpty(orderBy))
				query += "order by " + orderBy;

            ObjectQuery<TORLATIX.ValvaRia.Data.EF.MLSUDF> items = new ObjectQuery<TORLATIX.ValvaRia.Data.EF.MLSUDF>(query, ent, MergeOption);
			// E.g. skip = 10, take = 20 returns rows 11 to 30; skip = 5, take = 0 skips five and
			// returns the rest; a negative skip with take 0 returns everything.
			if (skip >= 0 && take > 0) return items.Skip(skip).Take(take).ToArray();
			else if (skip > 0) return items.Skip(skip).ToArray();
			return items.ToArray();
		}

		/// <summary>
		/// TryGetObjectByKey looks in the context first and then in the store; null when no row has
		/// this key.
		/// </summary>
		public static TORLATIX.ValvaRia.Data.EF.MLSUDF FindByPK(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, Guid pk)
		{
			object objectfound = null;
			if (ent.TryGetObjectByKey(new EntityKey("WCMETAEntities.MLSUDF", "UDF_PK", pk), out objectfound))
				return (TORLATIX.ValvaRia.Data.EF.MLSUDF)objectfound;
			return null;
		}

        /// <summary>
        /// Returns the highest UDF_SortOrder, used to place new rows after existing ones.
        /// </summary>
        public static int MaxSortOrder(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent)
        {
            // A one-row, non-tracking probe detects an empty table; in that case the row count is
            // returned instead of the maximum.
            if (new ObjectQuery<TORLATIX.ValvaRia.Data.EF.MLSUDF>("select value T0 from ent.MLSUDF as T0", ent, MergeOption.NoTracking).Top("1").Count() == 0)
            {
                return ent.MLSUDF.Count();
            }
            // Max skips nulls; if every UDF_SortOrder is null, 0 is returned.
            return ent.MLSUDF.Select(r => r.UDF_SortOrder).Max().GetValueOrDefault();
        }

		/// <summary>
		/// Counts rows with an Entity SQL count(*); criteria follows the same T0 rules as MLSUDFS,
		/// and the single result is read from the first element.
		/// </summary>
		public static int Count(TORLATIX.ValvaRia.Data.EF.WCMETAEntities ent, string criteria)
		{
			string query = "select count(*) FROM ent.MLSUDF as T0 ";
			if (!string.IsNullOrEmpty(criteria))
				query += "where "+criteria+" ";
			query += " ";
            ObjectQuery<Int32> obj = new ObjectQuery<Int32>(query, ent, MergeOption.NoTracking);
			return obj.ToArray()[0];//gets the result
		}

		/// <summary>
		/// Same as calling the single-entity constructor, including a row count of 0 for null.
		/// </summary>
		public static MLsUdf Cast(TORLATIX.ValvaRia.Data.EF.MLSUDF obj) 
		{
			return new MLsUdf(obj);
		}


		/// <summary>
		/// Returns the entity type name from Name, not the caption.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		public Type GetType()
		{
			return typeof(MLsUdf);
		}

        /// <summary>
        /// Keeps only entity properties prefixed UDF_, which leaves out members such as the entity
        /// key and state.
        /// </summary>
        public override PropertyInfo[] GetFieldProperties()
        {
            PropertyInfo[] properties = typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF).GetProperties();

            return properties.Where(r => r.Name.StartsWith("UDF_")).ToArray();
        }

        #region -- private methods ---

        /// <summary>
        /// Builds the key from the container type name, the entity type name and the current
        /// PrimaryKey, then stores it through the EntityKey setter on row 0.
        /// </summary>
        private void CreateEntityKey()
        {
            EntityKey entitykey = new EntityKey();
            entitykey.EntityContainerName = typeof(TORLATIX.ValvaRia.Data.EF.WCMETAEntities).Name.ToString();
            entitykey.EntitySetName = typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF).Name;
            entitykey.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("UDF_PK", PrimaryKey) };
            EntityKey = entitykey;
        }

        /// <summary>
        /// The context is cast with as, so a context that is not WCMETAEntities reaches the static
        /// overload as null.
        /// </summary>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder(ent as TORLATIX.ValvaRia.Data.EF.WCMETAEntities);
        }

        #endregion

        /// <summary>
        /// Ready-made orderBy values for MLSUDFS; they use the T0 alias that the query declares.
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            ///Default
            /// </summary>
            public const string Default = "T0.UDF_SortOrder";
            /// <summary>
            ///Caption
            /// </summary>
            public const string Caption = "T0.UDF_Caption";
        }
	}
}
