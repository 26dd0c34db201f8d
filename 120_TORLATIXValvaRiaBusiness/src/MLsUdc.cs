/*
 * Wraps rows of the MLSUDC entity table in a BaseObjects business object, keeping either one
 * entity or a whole result set in a backing array whose first element drives every single-object
 * property. Constructors fill that array and record an ObjectState, and those that create or
 * identify a row also build the Entity Framework key from UDC_PK. Static helpers query a
 * WCMETAEntities context through Entity SQL strings or LINQ to look up, list, count and rank rows.
 * MLSUDFS and NewUdf reach linked MLSUDF records only through the OnSelectCallBack and
 * OnNewCallBack hooks. Many accessors swallow failures and fall back to defaults when no entity is
 * loaded.
 */
using System;
using TORLATIX.Core;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Linq.Expressions;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DefaultProperty("Name")]
    [DataContract]
    public sealed class MLsUdc : BaseObjects
    {
        /// <summary>
        /// Column and entity names used to build Entity SQL text, the entity key and the name-based
        /// indexer; they must match the MLSUDC entity model exactly.
        /// </summary>
        public const string OBJECT_NAME = "MLsUdc";
        public const string TABLE_NAME = "MLSUDC";
        public const string UDC_PK = "UDC_PK";
        public const string UDC_DESCRIPTION = "UDC_Description";
        public const string UDC_ISSYSTEM = "UDC_IsSystem";
        public const string UDC_SORTORDER = "UDC_SortOrder";
        public const string UDC_SYSDATA = "UDC_SysData";
        public const string UDC_DELETED = "UDC_Deleted";
        public const string UDC_TIMESTAMP = "UDC_TimeStamp";

        /// <summary>
        /// Backing array: element 0 is the current entity for all single-object members, and the
        /// whole array is the result set exposed through DataSet. It may be null (null-key
        /// constructor) or hold a null slot (error constructor).
        /// </summary>
        private MLSUDC[] m_object;

        /// <summary>
        /// Ready-made ORDER BY expressions that use the T0 alias found in the queries built by
        /// MLSUDCS.
        /// </summary>
        public static class SortOrderBy
        {
            public const string Default = "T0." + MLsUdc.UDC_SORTORDER;
            public const string Description = "T0." + MLsUdc.UDC_DESCRIPTION;
        }

        /// <summary>
        /// Object für ein neues Objekt aus der Datenbank anlegen
        /// </summary>
        /// <param name="description"></param>
        public MLsUdc(string description = "New User Defined Class") : base( true )
        {
            // The primary key has to be set before CreateEntityKey, because the key is built from
            // PrimaryKey, which reads element 0.
            m_object = null;
            m_object = new MLSUDC[1];
            m_object[0] = new MLSUDC();
            m_object[0].UDC_PK = System.Guid.NewGuid();
            m_object[0].UDC_Description = description;
            m_object[0].UDC_IsSystem = false;

            CreateEntityKey();

            ObjectState = new ObjectState( true, 1 );
        }

        /// <summary>
        /// Object für ein vorhandenes Objekt aus der Datenbank anlegen
        /// </summary>
        public MLsUdc(Guid? pk) : base( false )
        {
            m_object = null;
            if (pk != null)
            {
                m_object = new MLSUDC[1];
                m_object[0] = new MLSUDC();
                m_object[0].UDC_PK = pk.Value;

                CreateEntityKey();

                ObjectState = new ObjectState( true, 1 );
            }
        }

        /// <summary>
        /// Objekt suchen
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public static MLSUDC FindByDescription(WCMETAEntities ent, string description)
        {
            // Entities already tracked by the context, including added and deleted ones not yet
            // saved, are checked before the database so that pending changes win. Only the first
            // tracked match counts: if it is marked Deleted the result is null, even when the
            // database still has the row.
            IEnumerable<ObjectStateEntry> entries = ent.ObjectStateManager.GetObjectStateEntries(
                EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(MLSUDC)));

            foreach (ObjectStateEntry o in entries)
            {
                MLSUDC udc = (MLSUDC)o.Entity;
                if (udc.UDC_Description == description)
                {
                    if (o.State == EntityState.Deleted)
                        return null;
                    return udc;
                }
            }
            // No tracked entity matched, so the first stored row with this exact description is
            // returned, or null if none exists.
            return ent.MLSUDC.FirstOrDefault(c => c.UDC_Description == description);
        }
        /// <summary>
        /// Löschen Objekt rückgängig von undoPoint und auf Gelöscht setzen
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="obj"></param>
        /// <param name="undoPoint"></param>
        /// <param name="user"></param>
        /// <param name="workstation"></param>
        /// <param name="options">UndoPre, UndoPost, DeleteCascade, DeleteOnly</param>
        /// <returns></returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = default(Guid?))
        {
            // Only options above 1 go to BaseObjects.Delete. Zero, one and negative values go to
            // DeleteUndo; for example, options = 2 deletes, while options = 1 undoes.
            if (options > 1)
            {
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            }
            else
                return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }

        /// <summary>
        /// Referenzierte MLSUDFS Einträge
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public MLSUDF[] MLSUDFS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Without a registered select callback there is no way to load the fields, and null is
            // returned instead of an empty array.
            if (OnSelectCallBack != null)
            {
                // Any caller criteria is wrapped in parentheses and joined with AND, so "A=1 OR
                // B=2" becomes "(A=1 OR B=2) AND UDF_Class_FK = <this PrimaryKey> ", limiting the
                // result to fields of this class.
                if (!String.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";

                criteria = criteria + "UDF_Class_FK = " + PrimaryKey + " ";

                return (MLSUDF[])OnSelectCallBack(typeof(MLSUDF), new Object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Neues MLsUdf anlegen
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="dataType"></param>
        /// <param name="seekFirst"></param>
        /// <returns></returns>
        public MLsUdf NewUdf(string caption = "New User Defined Field", string dataType = "UKN",
            bool seekFirst = false)
        {
            // The callback receives, in order, an empty string, the caption, the data type, this
            // class's PrimaryKey and seekFirst. The foreign key is set only when the returned
            // object passes IsValid, but the object is returned either way.
            if (OnNewCallBack != null)
            {
                MLsUdf ns = (MLsUdf)OnNewCallBack(typeof(MLsUdf), new Object[] { "", caption, dataType, PrimaryKey, seekFirst });

                if (IsValid(ns))
                {
                    ns.Data.UDF_Class_FK = (Guid?)PrimaryKey;
                }

                return ns;
            }
            return null;
        }

        /// <summary>
        /// Objekt Name (Naming Convention)
        /// </summary>
        [DataMember]
        public override string Name
        {
            // Always the entity type name "MLSUDC", whatever is assigned; the setter discards its
            // value.
            get
            {
                return typeof( MLSUDC ).Name;
            }
            set
            {
            }
        }


        /// <summary>
        /// Objekt GUID (Naming Convention)
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // Looks for a static field on WCMETAGuid that has the same name as Name and parses
                // its value as a Guid. The result is null when no such field exists.
                FieldInfo fieldInfo = typeof( WCMETAGuid ).GetField( Name );
                if (fieldInfo != null)
                    return new Guid( fieldInfo.GetValue( typeof( WCMETAGuid ) ).ToString() );
                else
                    return null;
            }
            set { }
        }



        /// <summary>
        /// Object Entity Key (mit EntityKey(Eigenschaft) verwenden)
        /// </summary>
        [DataMember]
        [Browsable( false )]
        public override EntityKey EntityKey
        {
            // Any failure, such as a null array or a null element 0, falls back to the base key;
            // the setter fails silently in the same cases.
            get
            {
                try
                {
                    return m_object[0].EntityKey;
                }
                catch
                {
                }
                return base.EntityKey;
            }
            set
            {
                try
                {
                    m_object[0].EntityKey = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Objekt Entity State
        /// </summary>
        [DataMember]
        [Browsable( false )]
        [ReadOnly( true )]
        public override EntityState EntityState
        {
            // Reported from the wrapped entity when one exists, otherwise from the base. Assigned
            // values are ignored.
            get
            {
                try
                {
                    return m_object[0].EntityState;
                }
                catch
                {
                }
                return base.EntityState;
            }
            set
            {
            }
        }

        /// <summary>
        /// Objekt Feld
        /// </summary>
        [Browsable( false )]
        public override Object[] Object
        {
            get
            {
                return m_object;
            }
            set
            {
            }
        }

        /// <summary>
        /// Objekt Feld (0)
        /// </summary>
        [DataMember]
        public MLSUDC Data
        {
            // A null array gives null, and an empty array throws inside the try, which also gives
            // null. A null slot from the error constructor returns null as well.
            get
            {
                try
                {
                    if (m_object != null)
                        return m_object[0];
                }
                catch
                {
                }
                return null;
            }
            set
            {
                try
                {
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Objekte Feld (n)
        /// </summary>
        [DataMember]
        public MLSUDC[] DataSet
        {
            // Replacing the array here does not update ObjectState or rebuild any entity key.
            get
            {
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }


        /// <summary>
        /// Key des Objektes (UDC_PK)
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
            // Guid.Empty stands for "no entity loaded". Setting a new key rebuilds the EntityKey
            // so that it stays in step with UDC_PK.
            get
            {
                try
                {
                    return m_object[0].UDC_PK;
                }
                catch
                {
                }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    m_object[0].UDC_PK = value;

                    // aktualisieren
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Object SortOrder
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            // A null UDC_SortOrder makes .Value throw, and the catch turns that into 0. The setter
            // has no guard and throws when no entity is loaded.
            get
            {
                try
                {
                    return m_object[0].UDC_SortOrder.Value;
                }
                catch (Exception )
                {
                    return 0;
                }
            }
            set
            {
                m_object[0].UDC_SortOrder = value;
            }
        }

        /// <summary>
        /// Object Sys Data
        /// </summary>
        [DataMember]
        public override decimal? SysData
        {
            // A null UDC_SysData throws on .Value and is returned as null. The setter throws when
            // no entity is loaded.
            get
            {
                try
                {
                    decimal? i = m_object[0].UDC_SysData;
                    return new decimal?(i.Value);
                }
                catch (Exception )
                {
                    return null;
                }
            }
            set
            {
                m_object[0].UDC_SysData = value;
            }
        }

        /// <summary>
        /// Gelöscht am
        /// </summary>
        [DataMember]
        public override DateTime? Deleted
        {
            get
            {
                try
                {
                    return m_object[0].UDC_Deleted;
                }
                catch
                {
                }
                return null;
            }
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
        ///  Wenn Object vorhanden dann TRUE
        /// </summary>
        [DataMember]
        public override bool Found
        {
            // True only when an entity is loaded and the object is not Insertable. The value
            // stored by the setter in base.Found is not read here.
            get
            {
                return ((this.Data != null) && !Insertable);
            }
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Letzte Änderung am Objekt
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    return m_object[0].UDC_TimeStamp;
                }
                catch
                {
                }
                return null;
            }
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
        /// Feld
        /// </summary>
        /// <param name="fieldNo"></param>
        /// <returns></returns>
        public override Object this[int fieldNo]
        {
            get
            {
                // Field numbers 1 to 7 follow the column order of the constants at the top. Any
                // other number throws.
                switch (fieldNo)
                {
                    case 1: return m_object[0].UDC_PK;
                    case 2: return m_object[0].UDC_Description;
                    case 3: return m_object[0].UDC_IsSystem;
                    case 4: return m_object[0].UDC_SortOrder;
                    case 5: return m_object[0].UDC_SysData;
                    case 6: return m_object[0].UDC_Deleted;
                    case 7: return m_object[0].UDC_TimeStamp;
                }
                throw new Exception( "Unknown Field no " + fieldNo + " in Class " + MethodBase.GetCurrentMethod().DeclaringType.Name + ", Method " + MethodBase.GetCurrentMethod().Name );
            }
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        // Wrong value types fail the casts and are rethrown. A null value throws
                        // for field 1, because it unboxes into a non-nullable Guid, but clears the
                        // nullable fields 3 to 7.
                        case 1: m_object[0].UDC_PK = (Guid)value; break;
                        // Description values pass through CoreLib.ToString with 100 as the second
                        // argument.
                        case 2: m_object[0].UDC_Description = CoreLib.ToString( value, 100 ); break;
                        case 3: m_object[0].UDC_IsSystem = (bool?)value; break;
                        case 4: m_object[0].UDC_SortOrder = (int?)value; break;
                        case 5: m_object[0].UDC_SysData = (decimal?)value; break;
                        case 6: m_object[0].UDC_Deleted = (DateTime?)value; break;
                        case 7: m_object[0].UDC_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception( "Unknown Field no " + fieldNo + " in Class " + MethodBase.GetCurrentMethod().DeclaringType.Name + ", Method " + MethodBase.GetCurrentMethod().Name );
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Feld
        /// </summary>
        /// <param name="fieldName">Feld Name</param>
        /// <returns></returns>
        public override Object this[string fieldName]
        {
            get
            {
                // Matching is case-insensitive because of ToUpper, so "udc_pk" and "UDC_PK" select
                // the same field. A null fieldName throws before the switch.
                switch (fieldName.ToUpper())
                {
                    case "UDC_PK": return m_object[0].UDC_PK;
                    case "UDC_DESCRIPTION": return m_object[0].UDC_Description;
                    case "UDC_ISSYSTEM": return m_object[0].UDC_IsSystem;
                    case "UDC_SORTORDER": return m_object[0].UDC_SortOrder;
                    case "UDC_SYSDATA": return m_object[0].UDC_SysData;
                    case "UDC_DELETED": return m_object[0].UDC_Deleted;
                    case "UDC_TIMESTAMP": return m_object[0].UDC_TimeStamp;
                }
                throw new Exception( "Unknown field " + fieldName + " in Class " + MethodBase.GetCurrentMethod().DeclaringType.Name + ", Method " + MethodBase.GetCurrentMethod().Name );
            }
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case "UDC_PK": m_object[0].UDC_PK = (Guid)value; break;
                        case "UDC_DESCRIPTION": m_object[0].UDC_Description = CoreLib.ToString( value, 100 ); break;
                        case "UDC_ISSYSTEM": m_object[0].UDC_IsSystem = (bool?)value; break;
                        case "UDC_SORTORDER": m_object[0].UDC_SortOrder = (int?)value; break;
                        case "UDC_SYSDATA": m_object[0].UDC_SysData = (decimal?)value; break;
                        case "UDC_DELETED": m_object[0].UDC_Deleted = (DateTime?)value; break;
                        // "LASTUPD_" is accepted as a second name for the timestamp, but only when
                        // setting; the getter rejects it.
                        case "LASTUPD_":
                        case "UDC_TIMESTAMP": m_object[0].UDC_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception( "Unknown field " + fieldName + " in Class " + MethodBase.GetCurrentMethod().DeclaringType.Name + ", Method " + MethodBase.GetCurrentMethod().Name );
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Objekt Konstruktor
        /// </summary>
        public MLsUdc() : base( true )
        {
            // Empty entity with no primary key and no entity key; PrimaryKey stays Guid.Empty
            // until it is set, and setting it also creates the key.
            m_object = null;

            m_object = new MLSUDC[1];
            m_object[0] = new MLSUDC();
            ObjectState = new ObjectState( true, 1 );
        }

        /// <summary>
        /// Objekt Konstruktor
        /// </summary>
        /// <param name="obj"></param>
        public MLsUdc(MLSUDC obj) : base( false )
        {
            m_object = null;

            m_object = new MLSUDC[1];
            m_object[0] = obj;

            // A null entity is recorded with a count of 0. A non-null entity gets a key built only
            // when it has none, so an existing key from the context is kept.
            if (obj == null)
                ObjectState = new ObjectState( true, 0 );
            else
            {
                if (EntityKey == null)
                    CreateEntityKey();

                ObjectState = new ObjectState( true, 1 );
            }
        }

        /// <summary>
        /// Objekt Konstruktor
        /// </summary>
        /// <param name="obj"></param>
        public MLsUdc(MLSUDC[] obj) : base( false )
        {
            m_object = null;

            // The array is used as given, and the ObjectState count equals its length. No entity
            // key is built here.
            m_object = obj;

            if (obj == null)
                ObjectState = new ObjectState( true, 0 );
            else
                ObjectState = new ObjectState( true, obj.Length );
        }

        /// <summary>
        /// Objekt Konstruktor
        /// </summary>
        /// <param name="err"></param>
        public MLsUdc(Exception err) : base( false )
        {
            m_object = null;

            // A single null slot keeps Data and the other guarded getters returning null, while
            // ObjectState carries the error.
            m_object = new MLSUDC[1];
            m_object[0] = null;

            ObjectState = new ObjectState( err );
        }

        /// <summary>
        /// Objekte suchen
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="criteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public static MLSUDC[] MLSUDCS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging gets a default sort on UDC_SortOrder when none is given. This is checked
            // before a negative take is turned around, so skip 0 with take -5 stays unsorted.
            if (String.IsNullOrEmpty(orderBy) && ((skip > 0) || (take > 0)))
                orderBy = "T0." + UDC_SORTORDER;

            String queryString = @"
                SELECT VALUE T0 FROM [WCMETAEntities].[MLSUDC] AS T0 ";

            // A negative take selects the NOT EXISTS form and then works as a positive take: skip
            // 2, take -5 becomes Skip(2).Take(5). When skip equals take, as in -3 and -3, both
            // become 0 and every row returned by the query is kept.
            if (take < 0)
            {
                if (skip == take)
                    skip = take = 0;
                else
                    take = -take;
                queryString = queryString + " WHERE (NOT EXISTS((SELECT VALUE T1 FROM [WCMETAEntities].[MLSUDC] AS T1 ";

                if (!String.IsNullOrEmpty(criteria))
                    queryString = queryString + " WHERE (" + criteria + ")";

                queryString = queryString + ")))";
            }
            else
            {
                // Caller criteria is written into the subquery, where its columns must be
                // addressed through the T1 alias.
                queryString = queryString + "WHERE ( EXISTS(SELECT VALUE T1 FROM [WCMETAEntities].[MLSUDC] AS T1 ";

                if (!String.IsNullOrEmpty(criteria))
                    queryString = queryString + " WHERE (" + criteria + ")";

                queryString = queryString + "))";
            }

            if (!String.IsNullOrEmpty(orderBy))
                queryString = queryString + " ORDER BY " + orderBy;

            // The shared BaseObjects.MergeOption decides how returned entities merge with those
            // the context already tracks.
            ObjectQuery<MLSUDC> qry = new ObjectQuery<MLSUDC>(queryString, ent, BaseObjects.MergeOption);

            // A negative skip is ignored: skip -1 with take 5 returns the whole query result, not
            // five rows.
            if ((skip >= 0) && (take > 0))
                return qry.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return qry.Skip(skip).ToArray();

            return qry.ToArray();
        }

        /// <summary>
        /// Object finden
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="pk"></param>
        /// <returns></returns>
        public static MLSUDC FindByPK(WCMETAEntities ent, Guid pk)
        {
            Object outValue = null;
            // TryGetObjectByKey returns an entity the context already holds, otherwise loads it
            // from the store. It gives false, and here null, when no row has this key.
            if (ent.TryGetObjectByKey( new System.Data.Entity.Core.EntityKey( "WCMETAEntities.MLSUDC", UDC_PK, pk ), out outValue ))
                return (MLSUDC)outValue;
            return null;
        }

        /// <summary>
        /// Höchste SortOrder
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public static int MaxSortOrder(WCMETAEntities ent)
        {
            int i;

            // The untracked TOP 100 probe only tests whether the table has any rows. An empty
            // table yields its count, which is 0.
            if (new ObjectQuery<MLSUDC>
                ( "SELECT VALUE T0 FROM [WCMETAEntities].[MLSUDC] AS T0 ORDER BY T0." + UDC_SORTORDER,
                    ent, MergeOption.NoTracking ).Top( "100" ).Count() == 0)
            {
                i = ent.MLSUDC.Count();
            }
            else
            {
                // Null sort orders are skipped by Max, and an all-null column gives 0; values 3, 7
                // and null give 7.
                i = ( from c in ent.MLSUDC select c.UDC_SortOrder ).Max().GetValueOrDefault();
            }
            return i;
        }

        /// <summary>
        /// Anzahl der Objekte
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static int Count(WCMETAEntities ent, string criteria)
        {
            // Counts every row, or only the rows matching criteria written against the T0 alias.
            // The single-row result is read from index 0.
            String queryString = @"
                SELECT VALUE Count( T0 ) FROM [WCMETAEntities].[MLSUDC] AS T0 ";

            if (!String.IsNullOrEmpty(criteria))
                queryString = queryString + " WHERE (" + criteria + ")";

            ObjectQuery<int> qry = new ObjectQuery<int>(queryString, ent, MergeOption.NoTracking);
            return qry.ToArray()[0];
        }

        /// <summary>
        /// Objekt umwandeln
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static MLsUdc Cast(MLSUDC obj)
        {
            return new MLsUdc(obj);
        }

        /// <summary>
        /// Objektname
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return Name;
        }

        /// <summary>
        /// Object Typ
        /// </summary>
        /// <returns></returns>
        new public Type GetType()
        {
            // Hides object.GetType rather than overriding it, so this version runs only when the
            // static type of the expression is MLsUdc.
            return typeof( MLsUdc );
        }

        /// <summary>
        /// Feld Properties
        /// </summary>
        /// <returns></returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            // Only the entity's UDC_ column properties are kept. Other public members of MLSUDC,
            // such as EntityKey and EntityState, are filtered out by the prefix.
            PropertyInfo[] properties = typeof( MLSUDC ).GetProperties();
            return properties.Where( r => r.Name.StartsWith( "UDC_" ) ).ToArray();
        }

        /// <summary>
        /// Neuen Entity Key setzen
        /// </summary>
        void CreateEntityKey()
        {
            // Erforderlich für Entity Framework
            EntityKey ek = new EntityKey();
            // Container "WCMETAEntities", set "MLSUDC" and the single key member UDC_PK must match
            // the names used in FindByPK. The key is assigned through the EntityKey setter, which
            // does nothing when no entity is loaded.
            ek.EntityContainerName = typeof( WCMETAEntities ).Name.ToString();
            ek.EntitySetName = typeof( MLSUDC ).Name;
            ek.EntityKeyValues = new EntityKeyMember[]
                {
                    new EntityKeyMember(UDC_PK, this.PrimaryKey)
                };
            this.EntityKey = ek;
        }

        /// <summary>
        /// Höchste SortOrder
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            // Lets base-class code ask for the maximum sort order with a plain ObjectContext. A
            // context that is not a WCMETAEntities fails the cast.
            return MaxSortOrder( (WCMETAEntities)ent );
        }
    }
}
