/*
 * Wraps one row of the NODCOVER entity set, held at index 0 of a private array, in the BaseObjects
 * business model, and exposes its 34 columns through typed properties, a numbered indexer and a
 * name indexer. Constructors do one of three things: create a new row with a fresh Guid and an
 * entity key built from it, wrap rows loaded elsewhere, or carry an exception in the object state.
 * Static helpers load rows. A lookup by node, type and key searches the context's tracked entries
 * before the store. Other helpers look up by primary key, run an Entity SQL query with optional
 * criteria, ordering and paging, and count rows. Many property accessors catch the failure caused
 * by a missing row and fall back to null, Guid.Empty, zero or the base value, so an empty wrapper
 * reads as empty instead of throwing.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;

using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    using CoreLib = ValvaRiaBusiness.CoreLib;

    /// <summary>
    /// Sealed wrapper that presents the NODCOVER row through the BaseObjects contract. The
    /// attributes allow data contract and binary serialization, and make Name the default property
    /// in property grids.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    [Serializable]
    public sealed class NodeCover : BaseObjects { 
     
	  //--------------------------------------------- Constants
      public const string OBJECT_NAME 		= "NodeCover";

      /// <summary>
      /// Column names of the NODCOVER table, listed in the same order as the numbered indexer
      /// (NOC_PK is field 1, NOC_TimeStamp is field 34). The name indexer compares against
      /// TABLE_NAME, a dot and one of these names.
      /// </summary>
      public const string TABLE_NAME 			= "NODCOVER";
      public const string NOC_PK 				= "NOC_PK";
      public const string NOC_NODE_FK 		= "NOC_Node_FK";
      public const string NOC_KEY 			= "NOC_Key";
      public const string NOC_TYPE 			= "NOC_Type";
      public const string NOC_PLATE 			= "NOC_Plate";
      public const string NOC_SHAPE 			= "NOC_Shape";
      public const string NOC_SIZE1 			= "NOC_Size1";
      public const string NOC_SIZE2 			= "NOC_Size2";
      public const string NOC_THICKNESS 		= "NOC_Thickness";
      public const string NOC_RINGCOUNT 		= "NOC_RingCount";
      public const string NOC_MATERIAL 		= "NOC_Material";
      public const string NOC_CLASS 			= "NOC_Class";
      public const string NOC_SERIALNO 		= "NOC_SerialNo";
      public const string NOC_CERTIFIACTE		= "NOC_Certifiacte";
      public const string NOC_MEASURING 		= "NOC_Measuring";
      public const string NOC_MANUFACTURER_REF= "NOC_Manufacturer_REF";
      public const string NOC_BRAND 			= "NOC_Brand";
      public const string NOC_NUMBER 			= "NOC_Number";
      public const string NOC_PICTURE 		= "NOC_Picture";
      public const string NOC_POINT_REF 		= "NOC_Point_REF";
      public const string NOC_MOUNTING 		= "NOC_Mounting";
      public const string NOC_LOAD 			= "NOC_Load";
      public const string NOC_FENDER 			= "NOC_Fender";
      public const string NOC_VENTILATION 	= "NOC_Ventilation";
      public const string NOC_CONSTRUCTIONDATE= "NOC_ConstructionDate";
      public const string NOC_RENEWDATE 		= "NOC_RenewDate";
      public const string NOC_STARTUPDATE 	= "NOC_StartupDate";
      public const string NOC_DATASTATE 		= "NOC_DataState";
      public const string NOC_MEMO 			= "NOC_Memo";
      public const string NOC_FOREIGN_REF 	= "NOC_Foreign_REF";
      public const string NOC_SORTORDER 		= "NOC_SortOrder";
      public const string NOC_SYSDATA 		= "NOC_SysData";
      public const string NOC_DELETED 		= "NOC_Deleted";
      public const string NOC_TIMESTAMP 		= "NOC_TimeStamp";

	  //--------------------------------------------- Variablen
	  NODCOVER[]  m_object = null;

	  //--------------------------------------------- Konstruktoren
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeCover(string key = "New Cover", string type = "UKN")
          : base(true)
      {
          // Builds a new, unsaved row with a fresh Guid as its key. CreateEntityKey must come
          // after the PK assignment because it reads PrimaryKey to build the entity key. The
          // object state counts one row, and the defaults supply a placeholder key and type when
          // the caller passes none.
          m_object = null;
          m_object = new NODCOVER[1];
          m_object[0] = new NODCOVER();
          m_object[0].NOC_PK = Guid.NewGuid();

          m_object[0].NOC_Key = key;
          m_object[0].NOC_Type = type;

          CreateEntityKey();

          ObjectState = new ObjectState(true, 1);
      }
      
      /// <summary>
      /// Finds a node's cover by type and, when key is non-empty, by key too, comparing both
      /// case-insensitively; a null or empty type returns null at once. Tracked entities are
      /// searched first, so rows added or changed in this context but not yet saved are found. A
      /// match whose entry is Deleted yields null instead of falling through to the store, where
      /// that row would still exist. The store is queried only when no tracked entity matches, and
      /// with an empty key the first row of that node and type is returned.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static NODCOVER FindByNodeAndTypeAndKey(WCUSEREntities ent, Guid node, string type, string key) {
          if (string.IsNullOrEmpty(type)) return null;

          // suche im ObjectContext Pool
          var entries = ((ObjectContext)ent).ObjectStateManager.GetObjectStateEntries(
            System.Data.Entity.EntityState.Unchanged | EntityState.Added | EntityState.Modified | System.Data.Entity.EntityState.Deleted);
          // Only NODCOVER entries count; the state manager holds entries of every entity type in
          // the context.
          var pool = entries.Where(r => r.Entity.GetType().Equals(typeof(NODCOVER)));

          // The first matching entry in enumeration order decides the result; later matches are
          // never examined, even when the first one is Deleted.
          foreach (var fld in pool) { 
              var obj = (NODCOVER)fld.Entity;
              if (obj.NOC_Node_FK == node &&
                  ((type.Equals(obj.NOC_Type, StringComparison.OrdinalIgnoreCase)) && 
                      (string.IsNullOrEmpty(key) || key.Equals(obj.NOC_Key, StringComparison.OrdinalIgnoreCase)))) {
                      // A pending delete hides the row, so returning null here keeps the store
                      // query below from finding the row that has not yet been removed.
                      if (fld.State == EntityState.Deleted) return null;
                      return obj;
              }
          }

            // The store query applies the same node, type and optional key rule as the
            // tracked-entry loop.
            return ent.NODCOVER.FirstOrDefault(r => 
                r.NOC_Node_FK == node &&
                    ((r.NOC_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) && 
                        (string.IsNullOrEmpty(key) || key.Equals(r.NOC_Key, StringComparison.OrdinalIgnoreCase))));

      }  

      /// <summary>
      /// Delegates straight to DeleteUndo with the same undo point, user, workstation and options,
      /// and returns the object state it produces.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options) {

          return DeleteUndo(ent, obj, undoPoint, user, workstation, options);

      }

      //--------------------------------------------- Methoden
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public void SetPoint(_Point obj) {
          // Does nothing when this wrapper is not valid. Otherwise it stores the given point's
          // primary key, or clears the reference when the point is not valid.
          if (IsValid(this)) {
              if (IsValid(obj)) Data.NOC_Point_REF = obj.PrimaryKey;
              else Data.NOC_Point_REF = null;
          }
      }
      /// <summary>
      /// Resolves the stored point reference through the registered find callback, since the row
      /// holds only the Guid. Null comes back when no callback is set, this wrapper is not valid,
      /// the reference is empty, or the found object has a Deleted date.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public _Point GetPoint() {
          // find callback registriert?
          if (OnFindCallBack != null && IsValid(this)) {
              if (Data.NOC_Point_REF.HasValue) {
                  BaseObjects obj = OnFindCallBack(typeof(_Point), Data.NOC_Point_REF.Value);
                  // A point with a Deleted date is treated as absent rather than returned.
                  if (!obj.Deleted.HasValue) return (_Point)obj;
              }
          }
          return null;
      }
      /// <summary>
      /// Overrides only to forward to the base implementation unchanged.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override GEOOBJ[] GEOOBJS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
          return base.GEOOBJS(criteria, orderBy, skip, take);
      }
      /// <summary>
      /// Overrides only to forward to the base implementation unchanged.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override GeoObjX AddGeoObject(GeoObject obj, bool exclusive) {
          return base.AddGeoObject(obj, exclusive);
      }

      //--------------------------------------------- Properties

      // Base Properties        
      [System.Runtime.Serialization.DataMember]
      public override string Name                      { get { return typeof(NODCOVER).Name;     } 
                                                         // The setter ignores assignments, so Name always
                                                         // stays the entity type name, NODCOVER. ToString
                                                         // returns this name and NameGuid uses it as a field
                                                         // name.
                                                         set { /*do nothing */ } }
      /// <summary>
      /// Looks up a static field of WCUSERGuid named after the entity type and parses the text of
      /// its value as a Guid. It returns null when no such field exists; text that is not in a Guid
      /// format makes the Guid constructor throw.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override Guid? NameGuid          { get { System.Reflection.FieldInfo field = typeof(WCUSERGuid).GetField(Name);
                                                            if (field != null) return new Guid(field.GetValue(typeof(WCUSERGuid)).ToString()); 
                                                            return null;
                                                        } 
                                                         set { /*do nothing */ } }
      
      /// <summary>
      /// Reads and writes the key on the wrapped row. When no row is present, the getter falls back
      /// to the base key and the setter silently does nothing.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      [System.ComponentModel.Browsable(false)]
      public override EntityKey EntityKey     { get { try {
                                                            return m_object[0].EntityKey; 
                                                        } catch {}
                                                        return base.EntityKey; 
                                                    } 
                                                set { try {
                                                            m_object[0].EntityKey = value; 
                                                        } catch {}
                                                    } }

      /// <summary>
      /// Set by the ObjectContext
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      [System.ComponentModel.Browsable(false)]
      [System.ComponentModel.ReadOnly(true)]
      public override EntityState EntityState { get { try {
                                                            return m_object[0].EntityState; 
                                                        } catch {}
                                                        return base.EntityState; 
                                                    } 
                                                set { /*do nothing */ } }

      /// <summary>
      /// Returns the backing array itself, not a copy, so changes to its elements reach this
      /// wrapper. Assignments to the property are ignored.
      /// </summary>
      [System.ComponentModel.Browsable(false)]
      public override object[] Object { get { return m_object; } 
                                        set { /* do nothing */ } }
      /// <summary>
      /// Returns the row at index 0, or null when the array or its first element is absent; the
      /// catch also turns an empty array into null. The setter replaces index 0 but does nothing
      /// when no array exists.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public NODCOVER Data            { get { try {
                                                            if (m_object != null) 
                                                                return m_object[0];
                                                        } catch {}
                                                        return null; 
                                                    } 
                                        set { try {
                                                            if (m_object != null) 
                                                                m_object[0] = value; 
                                                        } catch {}
                                                    } }
      /// <summary>
      /// Replaces the whole backing array. Unlike the constructors, it leaves the object state
      /// count unchanged, and the single-row accessors only ever see element 0.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public NODCOVER[] DataSet       { get { return m_object; } 
                                        set { m_object = value; } }
      /// <summary>
      /// The setter rebuilds the entity key after changing NOC_PK so the two stay in step. With no
      /// row, the getter gives Guid.Empty and the setter does nothing.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override Guid PrimaryKey { get { try {
                                                            return m_object[0].NOC_PK; 
                                                        } catch {} 
                                                        return Guid.Empty; 
                                                    } 
                                        set { try {
                                                            m_object[0].NOC_PK = value;
                                                            CreateEntityKey(); 
                                                        } catch {}
                                                    } }
      /// <summary>
      /// A null NOC_SortOrder makes Value throw, and the getter turns that into 0. The setter has
      /// no guard and throws when no row is wrapped.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override int SortOrder 
                              { get { try { return m_object[0].NOC_SortOrder.Value; } catch (Exception) { return 0; } } 
                                set { m_object[0].NOC_SortOrder = value; } }
      /// <summary>
      /// The getter returns null both for a null column and for a missing row. The setter has no
      /// guard and throws when no row is wrapped.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override decimal? SysData
                              { get { try { decimal? value = m_object[0].NOC_SysData; return new decimal?(value.Value); } catch (Exception) { decimal? value = null; return value; } } 
                                set { m_object[0].NOC_SysData = value; } }
      /// <summary>
      /// GetPoint relies on this value being null for objects that are still in use. A missing row
      /// reads as null, and writes to it are ignored.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override DateTime? Deleted { get { try { 
                                                            return m_object[0].NOC_Deleted; 
                                                        } catch {} 
                                                        DateTime? d = null;
                                                        return d; 
                                                    } 
                                          set { try {
                                                            m_object[0].NOC_Deleted = value; 
                                                        } catch {}
                                                    } }
      /// <summary>
      /// True only when a row is wrapped and the base Insertable flag is false. The setter writes
      /// to the base, but this getter never reads the base value.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override bool Found      { get { return (this.Data != null && !Insertable); } 
                                        set { base.Found = value; } }

      /// <summary>
      /// Follows the same pattern as Deleted: a missing row reads as null and ignores writes.
      /// </summary>
      [System.Runtime.Serialization.DataMember]
      public override DateTime? TimeStamp { get { try { 
                                                            return m_object[0].NOC_TimeStamp; 
                                                        } catch {} 
                                                        DateTime? d = null;
                                                        return d; 
                                                    } 
                                            set { try {
                                                            m_object[0].NOC_TimeStamp = value; 
                                                        } catch {}
                                                    } }

      /// <summary>
      /// Numbered access for generic code. Field numbers 1 to 34 follow the order of the column
      /// constants, and any other number, including 0, throws. Reads have no guard against a
      /// missing row.
      /// </summary>
      public override object this[int fieldNo] {
          get {
              switch (fieldNo) {
                  case 1: return m_object[0].NOC_PK;
                  case 2: return m_object[0].NOC_Node_FK;
                  case 3: return m_object[0].NOC_Key;
                  case 4: return m_object[0].NOC_Type;
                  case 5: return m_object[0].NOC_Plate;
                  case 6: return m_object[0].NOC_Shape;
                  case 7: return m_object[0].NOC_Size1;
                  case 8: return m_object[0].NOC_Size2;
                  case 9: return m_object[0].NOC_Thickness;
                  case 10: return m_object[0].NOC_RingCount;
                  case 11: return m_object[0].NOC_Material;
                  case 12: return m_object[0].NOC_Class;
                  case 13: return m_object[0].NOC_SerialNo;
                  case 14: return m_object[0].NOC_Certifiacte;
                  case 15: return m_object[0].NOC_Measuring;
                  case 16: return m_object[0].NOC_Manufacturer_REF;
                  case 17: return m_object[0].NOC_Brand;
                  case 18: return m_object[0].NOC_Number;
                  case 19: return m_object[0].NOC_Picture;
                  case 20: return m_object[0].NOC_Point_REF;
                  case 21: return m_object[0].NOC_Mounting;
                  case 22: return m_object[0].NOC_Load;
                  case 23: return m_object[0].NOC_Fender;
                  case 24: return m_object[0].NOC_Ventilation;
                  case 25: return m_object[0].NOC_ConstructionDate;
                  case 26: return m_object[0].NOC_RenewDate;
                  case 27: return m_object[0].NOC_StartupDate;
                  case 28: return m_object[0].NOC_DataState;
                  case 29: return m_object[0].NOC_Memo;
                  case 30: return m_object[0].NOC_Foreign_REF;
                  case 31: return m_object[0].NOC_SortOrder;
                  case 32: return m_object[0].NOC_SysData;
                  case 33: return m_object[0].NOC_Deleted;
                  case 34: return m_object[0].NOC_TimeStamp;
                  default: throw new Exception(String.Concat("FieldNO ", fieldNo.ToString(), " is not assigned"));
              }
          }
          // Values are cast by unboxing, so each must already have the column's exact type, or be
          // null where the column is nullable. For example, a boxed int for field 7 throws
          // InvalidCastException, and null for field 1 or 2 throws as well. Text columns go
          // through CoreLib.ToString with a per-column number: 100 for the key, 10 for the type,
          // 2000 for the memo, 255 for the foreign reference and 50 for the rest.
          set {
              try {
                  switch (fieldNo) {
                      case 1: m_object[0].NOC_PK = (Guid)value; break;
                      case 2: m_object[0].NOC_Node_FK = (Guid)value; break;
                      case 3: m_object[0].NOC_Key = CoreLib.ToString(value, 100); break;
                      case 4: m_object[0].NOC_Type = CoreLib.ToString(value, 10); break;
                      case 5: m_object[0].NOC_Plate = CoreLib.ToString(value, 50); break;
                      case 6: m_object[0].NOC_Shape = CoreLib.ToString(value, 50); break;
                      case 7: m_object[0].NOC_Size1 = (decimal?)value; break;
                      case 8: m_object[0].NOC_Size2 = (decimal?)value; break;
                      case 9: m_object[0].NOC_Thickness = (decimal?)value; break;
                      case 10: m_object[0].NOC_RingCount = (int?)value; break;
                      case 11: m_object[0].NOC_Material = CoreLib.ToString(value, 50); break;
                      case 12: m_object[0].NOC_Class = CoreLib.ToString(value, 50); break;
                      case 13: m_object[0].NOC_SerialNo = CoreLib.ToString(value, 50); break;
                      case 14: m_object[0].NOC_Certifiacte = CoreLib.ToString(value, 50); break;
                      case 15: m_object[0].NOC_Measuring = (int?)value; break;
                      case 16: m_object[0].NOC_Manufacturer_REF = (Guid?)value; break;
                      case 17: m_object[0].NOC_Brand = CoreLib.ToString(value, 50); break;
                      case 18: m_object[0].NOC_Number = CoreLib.ToString(value, 50); break;
                      // The picture is assigned by reference, so later changes to the caller's
                      // byte array show up in the row.
                      case 19: m_object[0].NOC_Picture = (byte[])value; break;
                      case 20: m_object[0].NOC_Point_REF = (Guid?)value; break;
                      case 21: m_object[0].NOC_Mounting = CoreLib.ToString(value, 50); break;
                      case 22: m_object[0].NOC_Load = (decimal?)value; break;
                      case 23: m_object[0].NOC_Fender = CoreLib.ToString(value, 50); break;
                      case 24: m_object[0].NOC_Ventilation = CoreLib.ToString(value, 50); break;
                      case 25: m_object[0].NOC_ConstructionDate = (DateTime?)value; break;
                      case 26: m_object[0].NOC_RenewDate = (DateTime?)value; break;
                      case 27: m_object[0].NOC_StartupDate = (DateTime?)value; break;
                      case 28: m_object[0].NOC_DataState = CoreLib.ToString(value, 50); break;
                      case 29: m_object[0].NOC_Memo = CoreLib.ToString(value, 2000); break;
                      case 30: m_object[0].NOC_Foreign_REF = CoreLib.ToString(value, 255); break;
                      case 31: m_object[0].NOC_SortOrder = (int?)value; break;
                      case 32: m_object[0].NOC_SysData = (decimal?)value; break;
                      case 33: m_object[0].NOC_Deleted = (DateTime?)value; break;
                      case 34: m_object[0].NOC_TimeStamp = (DateTime?)value; break;
                      default: throw new Exception(String.Concat("FieldNO ", fieldNo.ToString(), " is not assigned"));
                  }
              } catch (Exception ex) {
                  throw ex;
              }
          }
      }
      /// <summary>
      /// Access by name in the form table.column. The given name is upper-cased and compared with
      /// TABLE_NAME, a dot and a column constant, for example NODCOVER.NOC_PK. A name that matches
      /// no case throws, and a null name throws on ToUpper.
      /// </summary>
      public override object this[string fieldName] {
          get {
              switch (fieldName.ToUpper()) {
                  case TABLE_NAME + "." + NOC_PK: return m_object[0].NOC_PK;
                  case TABLE_NAME + "." + NOC_NODE_FK: return m_object[0].NOC_Node_FK;
                  case TABLE_NAME + "." + NOC_KEY: return m_object[0].NOC_Key;
                  case TABLE_NAME + "." + NOC_TYPE: return m_object[0].NOC_Type;
                  case TABLE_NAME + "." + NOC_PLATE: return m_object[0].NOC_Plate;
                  case TABLE_NAME + "." + NOC_SHAPE: return m_object[0].NOC_Shape;
                  case TABLE_NAME + "." + NOC_SIZE1: return m_object[0].NOC_Size1;
                  case TABLE_NAME + "." + NOC_SIZE2: return m_object[0].NOC_Size2;
                  case TABLE_NAME + "." + NOC_THICKNESS: return m_object[0].NOC_Thickness;
                  case TABLE_NAME + "." + NOC_RINGCOUNT: return m_object[0].NOC_RingCount;
                  case TABLE_NAME + "." + NOC_MATERIAL: return m_object[0].NOC_Material;
                  case TABLE_NAME + "." + NOC_CLASS: return m_object[0].NOC_Class;
                  case TABLE_NAME + "." + NOC_SERIALNO: return m_object[0].NOC_SerialNo;
                  case TABLE_NAME + "." + NOC_CERTIFIACTE: return m_object[0].NOC_Certifiacte;
                  case TABLE_NAME + "." + NOC_MEASURING: return m_object[0].NOC_Measuring;
                  case TABLE_NAME + "." + NOC_MANUFACTURER_REF: return m_object[0].NOC_Manufacturer_REF;
                  case TABLE_NAME + "." + NOC_BRAND: return m_object[0].NOC_Brand;
                  case TABLE_NAME + "." + NOC_NUMBER: return m_object[0].NOC_Number;
                  case TABLE_NAME + "." + NOC_PICTURE: return m_object[0].NOC_Picture;
                  case TABLE_NAME + "." + NOC_POINT_REF: return m_object[0].NOC_Point_REF;
                  case TABLE_NAME + "." + NOC_MOUNTING: return m_object[0].NOC_Mounting;
                  case TABLE_NAME + "." + NOC_LOAD: return m_object[0].NOC_Load;
                  case TABLE_NAME + "." + NOC_FENDER: return m_object[0].NOC_Fender;
                  case TABLE_NAME + "." + NOC_VENTILATION: return m_object[0].NOC_Ventilation;
                  case TABLE_NAME + "." + NOC_CONSTRUCTIONDATE: return m_object[0].NOC_ConstructionDate;
                  case TABLE_NAME + "." + NOC_RENEWDATE: return m_object[0].NOC_RenewDate;
                  case TABLE_NAME + "." + NOC_STARTUPDATE: return m_object[0].NOC_StartupDate;
                  case TABLE_NAME + "." + NOC_DATASTATE: return m_object[0].NOC_DataState;
                  case TABLE_NAME + "." + NOC_MEMO: return m_object[0].NOC_Memo;
                  case TABLE_NAME + "." + NOC_FOREIGN_REF: return m_object[0].NOC_Foreign_REF;
                  case TABLE_NAME + "." + NOC_SORTORDER: return m_object[0].NOC_SortOrder;
                  case TABLE_NAME + "." + NOC_SYSDATA: return m_object[0].NOC_SysData;
                  case TABLE_NAME + "." + NOC_DELETED: return m_object[0].NOC_Deleted;
                  case TABLE_NAME + "." + NOC_TIMESTAMP: return m_object[0].NOC_TimeStamp;
                  default: throw new Exception(String.Concat("FieldName ", fieldName, " is not assigned"));
              }
          }
          // Uses the same casts and the same CoreLib.ToString numbers as the numbered setter, with
          // the column chosen by the same name comparison as the getter.
          set {
              try {
                  switch (fieldName.ToUpper()) {
                      case TABLE_NAME + "." + NOC_PK: m_object[0].NOC_PK = (Guid)value; break;
                      case TABLE_NAME + "." + NOC_NODE_FK: m_object[0].NOC_Node_FK = (Guid)value; break;
                      case TABLE_NAME + "." + NOC_KEY: m_object[0].NOC_Key = CoreLib.ToString(value, 100); break;
                      case TABLE_NAME + "." + NOC_TYPE: m_object[0].NOC_Type = CoreLib.ToString(value, 10); break;
                      case TABLE_NAME + "." + NOC_PLATE: m_object[0].NOC_Plate = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_SHAPE: m_object[0].NOC_Shape = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_SIZE1: m_object[0].NOC_Size1 = (decimal?)value; break;
                      case TABLE_NAME + "." + NOC_SIZE2: m_object[0].NOC_Size2 = (decimal?)value; break;
                      case TABLE_NAME + "." + NOC_THICKNESS: m_object[0].NOC_Thickness = (decimal?)value; break;
                      case TABLE_NAME + "." + NOC_RINGCOUNT: m_object[0].NOC_RingCount = (int?)value; break;
                      case TABLE_NAME + "." + NOC_MATERIAL: m_object[0].NOC_Material = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_CLASS: m_object[0].NOC_Class = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_SERIALNO: m_object[0].NOC_SerialNo = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_CERTIFIACTE: m_object[0].NOC_Certifiacte = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_MEASURING: m_object[0].NOC_Measuring = (int?)value; break;
                      case TABLE_NAME + "." + NOC_MANUFACTURER_REF: m_object[0].NOC_Manufacturer_REF = (Guid?)value; break;
                      case TABLE_NAME + "." + NOC_BRAND: m_object[0].NOC_Brand = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_NUMBER: m_object[0].NOC_Number = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_PICTURE: m_object[0].NOC_Picture = (byte[])value; break;
                      case TABLE_NAME + "." + NOC_POINT_REF: m_object[0].NOC_Point_REF = (Guid?)value; break;
                      case TABLE_NAME + "." + NOC_MOUNTING: m_object[0].NOC_Mounting = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_LOAD: m_object[0].NOC_Load = (decimal?)value; break;
                      case TABLE_NAME + "." + NOC_FENDER: m_object[0].NOC_Fender = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_VENTILATION: m_object[0].NOC_Ventilation = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_CONSTRUCTIONDATE: m_object[0].NOC_ConstructionDate = (DateTime?)value; break;
                      case TABLE_NAME + "." + NOC_RENEWDATE: m_object[0].NOC_RenewDate = (DateTime?)value; break;
                      case TABLE_NAME + "." + NOC_STARTUPDATE: m_object[0].NOC_StartupDate = (DateTime?)value; break;
                      case TABLE_NAME + "." + NOC_DATASTATE: m_object[0].NOC_DataState = CoreLib.ToString(value, 50); break;
                      case TABLE_NAME + "." + NOC_MEMO: m_object[0].NOC_Memo = CoreLib.ToString(value, 2000); break;
                      case TABLE_NAME + "." + NOC_FOREIGN_REF: m_object[0].NOC_Foreign_REF = CoreLib.ToString(value, 255); break;
                      case TABLE_NAME + "." + NOC_SORTORDER: m_object[0].NOC_SortOrder = (int?)value; break;
                      case TABLE_NAME + "." + NOC_SYSDATA: m_object[0].NOC_SysData = (decimal?)value; break;
                      case TABLE_NAME + "." + NOC_DELETED: m_object[0].NOC_Deleted = (DateTime?)value; break;
                      case TABLE_NAME + "." + NOC_TIMESTAMP: m_object[0].NOC_TimeStamp = (DateTime?)value; break;
                      default: throw new Exception(String.Concat("FieldName ", fieldName, " is not assigned"));
                  }
              } catch (Exception ex) {
                  throw ex;
              }
          }
      }

      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //--------------------------------------------- Construktors
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeCover()
          : base(true)
      {
	    // Creates an empty row whose NOC_PK keeps its default value and which gets no entity key,
	    // unlike the key and type constructor. The state still counts one row.
	    m_object = null;
	    m_object = new NODCOVER[1];
	    m_object[0] = new NODCOVER();
	  
	    ObjectState = new ObjectState(true, 1);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeCover(NODCOVER obj)
          : base(false)
      {
          // Wraps an existing row, for example one returned by FindByPK. A null row gives a state
          // count of 0, and Data then returns null.
          m_object = null;
          m_object = new NODCOVER[1];
          m_object[0] = obj;
	    
          if (obj == null) ObjectState = new ObjectState(true, 0);
          else {
              // A row without an entity key gets one built from its current NOC_PK; a row that
              // already has a key keeps it.
              if (EntityKey == null) CreateEntityKey();
              ObjectState = new ObjectState(true, 1);
          }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeCover(NODCOVER[] obj)
          : base(false)
      {
          // Uses the caller's array as the backing store without copying it, and creates no entity
          // keys. The count is the array length, but the single-row accessors see only element 0:
          // a three-row result from NODCOVERS gives a count of 3, while Data returns the first
          // row.
          m_object = null;
          m_object = obj;

          if (obj == null) ObjectState = new ObjectState(true, 0);
          else ObjectState = new ObjectState(true, obj.Length);
      }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public NodeCover(Exception err)
          : base(false)
      {
          // Error wrapper with one null slot, so Data returns null and Found is false, while the
          // exception is kept in the object state.
          m_object = null;
          m_object = new NODCOVER[1];
          m_object[0] = null;
          
          ObjectState = new ObjectState(err);
      }
      
      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //--------------------------------------------- STATIC Methoden
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static NODCOVER[] NODCOVERS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take) {

	    // Loads rows with an Entity SQL query whose WHERE and ORDER BY text come from the caller
	    // word for word, so both must be valid Entity SQL over the alias it. Paging needs an
	    // order, so when skip or take is set and no order is given, rows are sorted by
	    // NOC_SortOrder. The leading space is required because the ORDER BY keyword is appended
	    // without a space after it.
	    if(string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0)) orderBy = " " + NOC_SORTORDER;

	    string sql = "";
	    // A negative take asks for the first |take| rows through a Top clause. With take -20 and
	    // skip 0, the query gets Top(20), and take becomes 20, so the later Skip(0).Take(20)
	    // applies as well. When skip equals a negative take, both are reset to 0 and the Top
	    // clause receives 0.
	    if (take < 0) {
	      if (skip == take) skip = take = 0;
	      else take *= (-1);

	      sql += " SELECT VALUE Top("+take.ToString()+") ";
	      if(!string.IsNullOrEmpty(criteria)) sql += " it FROM it WHERE " + criteria + ")";
	    } else {
	      sql += " SELECT VALUE it FROM it ";
	      if(!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + ")";
	      sql += ")";
	    }
	    if(!string.IsNullOrEmpty(orderBy)) sql += " ORDER BY" + orderBy;

	    // The query runs under the shared merge option from BaseObjects, so whether and how rows
	    // are tracked follows that setting. Count, by contrast, uses NoTracking.
	    var result = new ObjectQuery<NODCOVER>(sql, ent, BaseObjects.MergeOption);
	    // A positive take pages with LINQ: skip 10 and take 20 return rows 11 to 30 of the ordered
	    // result. With a take of 0, only a positive skip is applied; otherwise all rows come back.
	    if (skip >= 0 && take > 0) return result.Skip(skip).Take(take).ToArray();
	    if (skip > 0) return result.Skip(skip).ToArray();
	    return result.ToArray();
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static NODCOVER FindByPK(WCUSEREntities ent, Guid pk) {
        object obj = null;
        // TryGetObjectByKey reports a missing key through its return value instead of throwing,
        // and that becomes null here.
        if (ent.TryGetObjectByKey(new EntityKey(WCUSEREntities.EntitySetName_NODCOVER, NOC_PK, pk), out obj)) return (NODCOVER)obj;
        return null;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static int MaxSortOrder(WCUSEREntities ent) {
        // An empty table answers with its row count, which is 0. Otherwise the result is the
        // highest NOC_SortOrder, and when every sort order is null, GetValueOrDefault turns the
        // null maximum into 0.
        if(ent.NODCOVER.Top("1").Count() == 0) {
	  return ent.NODCOVER.Count();
        } else {
            return ent.NODCOVER.Max(r => r.NOC_SortOrder).GetValueOrDefault();
        }
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static int Count(WCUSEREntities ent, string criteria) {

	    // Counts the rows matching the caller's Entity SQL criteria, or all rows when no criteria
	    // are given. The query runs without tracking, and its single result row holds the count.
	    string sql = "SELECT Count(it.NOC_PK) FROM it";
	    if (!string.IsNullOrEmpty(criteria)) sql += " WHERE " + criteria + ")";
      sql += ")";

      var result = new ObjectQuery<System.Int32>(sql, ent, MergeOption.NoTracking);
      return result.ToArray()[0];
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static NodeCover Cast(NODCOVER obj) {
	      // Behaves exactly like the single-row constructor, including a count of 0 for a null
	      // row.
	      return new NodeCover(obj);
      }

      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //--------------------------------------------- Methoden

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override string ToString() {
	    // Returns the entity type name, not a column value, so every NodeCover prints as NODCOVER.
	    return Name;
      }
      /// <summary>
      /// Hides object.GetType instead of overriding it, so only calls made through a
      /// NodeCover-typed reference reach this version. It returns typeof(NodeCover), which matches
      /// the runtime type because the class is sealed.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public Type GetType() {
	    return typeof(NodeCover);
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public override PropertyInfo[] GetFieldProperties() {

            // Reflects over the NODCOVER entity and keeps only the properties with the NOC_
            // prefix. This leaves out properties such as EntityKey and EntityState, which the row
            // also exposes.
            PropertyInfo[] pi = typeof(NODCOVER).GetProperties();
            return pi.Where(r => r.Name.StartsWith("NOC_")).ToArray(); 

      }
      
      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //---------------------------------------------
      //--------------------------------------------- Hilfsmethoden
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void CreateEntityKey() {
	    // Builds a key that names the WCUSEREntities container, the NODCOVER set and NOC_PK with
	    // the current PrimaryKey, then stores it on the row through the EntityKey property. With
	    // no row, that assignment is silently dropped. It must run again whenever NOC_PK changes,
	    // as the PrimaryKey setter does.
	    EntityKey et = new EntityKey();
            et.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            et.EntitySetName = typeof(NODCOVER).Name;

            et.EntityKeyValues = new EntityKeyMember[] { 
                new EntityKeyMember(NOC_PK, PrimaryKey) };
	    EntityKey = et;
      }
      
   
      /// <summary>
      /// Lets code that holds only an ObjectContext ask for the maximum sort order. The context is
      /// cast to WCUSEREntities, so it must be one.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	  internal override int MaxSortOrder(ObjectContext ent) {
	    return MaxSortOrder((WCUSEREntities)ent);
      }
    }
}
