/*
 * Wraps one or more NODSUBX Entity Framework rows behind the BaseObjects contract, with the first
 * array element used as the current row by every per-row property and indexer. The constructors
 * fill the backing array and set an ObjectState from either a row count or an exception. Static
 * helpers build Entity SQL text from caller-supplied criteria and ordering to fetch rows, count
 * them or look one up by OSX_PK through a WCUSEREntities context. Most property accessors swallow
 * exceptions and fall back to base values, null or Guid.Empty when no row is present.
 */
using System;
using System.Runtime.Serialization;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using System.Linq;

using TORLATIX.ValvaRia.Data.EF;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    #region NodeSubX

    [Serializable]
    [DataContract]
    [System.ComponentModel.DefaultProperty("Name")]
    public sealed class NodeSubX : BaseObjects
    {
        #region Fields

        public const string OBJECT_NAME = "NodeSubX";
        public const string TABLE_NAME = "NODSUBX";
        /// <summary>
        /// OSX_PK is already all upper case, so the string indexer can use this constant as a case
        /// label after ToUpper; the mixed-case column names below need upper-case literals there
        /// instead.
        /// </summary>
        public const string OSX_PK = "OSX_PK";
        public const string OSX_SUBSCRIPTION_FK = "OSX_Subscription_FK";
        public const string OSX_NODE_FK = "OSX_Node_FK";
        public const string OSX_USER_REF = "OSX_User_REF";
        public const string OSX_TIMESTAMP = "OSX_TimeStamp";

        // Fields holden den DB-Objekt, welchen gekapselt wird.
        private NODSUBX[] m_object;

        #endregion
        [DataMember]
        public override string Name
        {
            // Always the entity type name "NODSUBX", whatever row is held; the setter discards
            // assigned values.
            get { return typeof(NODSUBX).Name; }
            set { }
        }
        /// <summary>
        /// Liefert das Guid des Objektes fur den Teil-Schlussel des Multilagerung Schlusses
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a field named "NODSUBX" on the WCUSERGuid type by reflection and
                // returns null if none exists; a field value whose text is not a GUID makes the
                // Guid constructor throw.
                FieldInfo fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }
            set { }
        }

        [DataMember]
        [System.ComponentModel.Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // A null array, an empty array or a null first row makes this throw, and the
                    // catch then falls back to the base key.
                    return ((EntityObject)m_object[0]).EntityKey;
                }
                catch { }
                return base.EntityKey;

            }
            set
            {
                // Failures are ignored, so with no row the assigned key is silently dropped.
                try
                {
                    ((EntityObject)m_object[0]).EntityKey = value;
                }
                catch { }
            }

        }

        [System.ComponentModel.Browsable(false)]
        [DataMember]
        [System.ComponentModel.ReadOnly(true)]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                try
                {
                    // Falls back to the base state when there is no first row; the setter below is
                    // empty, so the state can only be read here.
                    return ((EntityObject)m_object[0]).EntityState;
                }
                catch { }
                return base.EntityState;
            }
            set
            {

            }
        }

        [System.ComponentModel.Browsable(false)]
        #region Object
        public override object[] Object
        {
            get
            {

                // Returns the backing array itself, so changes made to its elements by a caller
                // change this object's rows.
                return m_object;
            }
            set
            {

            }
        }
        #endregion
        [DataMember]
        public NODSUBX Data
        {
            get
            {
                // A null array gives null directly; an empty array throws inside the try and also
                // ends in null.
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
                    // Only slot 0 is replaced; when the array is null the value is dropped rather
                    // than a new array being created.
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch { }
            }
        }

        [DataMember]
        public NODSUBX[] DataSet
        {
            get
            {
                return m_object;
            }
            set
            {
                // Replaces the whole array without updating ObjectState or building an entity key,
                // unlike the array constructor.
                m_object = value;
            }
        }

        [DataMember]
        public override Guid PrimaryKey
        {
            get
            {
                try
                {
                    // Guid.Empty is returned when there is no row, so callers cannot tell a
                    // missing row from an empty key.
                    return m_object[0].OSX_PK;
                }
                catch
                { }
                return Guid.Empty;
            }
            set
            {
                try
                {
                    // The key must be assigned first, because CreateEntityKey reads it back
                    // through PrimaryKey to rebuild the EntityKey.
                    m_object[0].OSX_PK = value;
                    CreateEntityKey();
                }
                catch
                { }
            }
        }
        [DataMember]
        public override int SortOrder
        {
            get
            {
                try
                {
                    // Always 0, and the setter ignores values; MaxSortOrder likewise returns 0.
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set { }
        }
        [DataMember]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    // Always null; the setter ignores values.
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            set { }
        }
        /// <summary>
        /// Show, if in the DB-Obect is a row.
        /// </summary>
        [DataMember]
        public override bool Found
        {
            // True only when a first row exists and the base class's Insertable is false; the
            // setter writes to the base class, but this getter does not read that stored value.
            get { return Data != null && !Insertable; }
            set { base.Found = value; }
        }

        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    // Null when there is no row, the same result as a row whose timestamp is null.
                    return m_object[0].OSX_TimeStamp;
                }
                catch
                { }
                return null;
            }
            set
            {
                try
                {
                    m_object[0].OSX_TimeStamp = value;
                }
                catch
                { }
            }
        }

        #region Indexers
        /// <summary>
        /// Zugriff den Inhalt ohne Por- und Nachbt.
        /// </summary>
        public override object this[int fieldNo]
        {
            get
            {
                // Numbers 1 to 5 follow the column order PK, Subscription_FK, Node_FK, User_REF,
                // TimeStamp; for example this[3] returns OSX_Node_FK. Any other number throws, and
                // a missing row throws because nothing here is caught.
                switch (fieldNo)
                {
                    case 1:
                        return m_object[0].OSX_PK;
                    case 2:
                        return m_object[0].OSX_Subscription_FK;
                    case 3:
                        return m_object[0].OSX_Node_FK;
                    case 4:
                        return m_object[0].OSX_User_REF;
                    case 5:
                        return m_object[0].OSX_TimeStamp;
                    default:
                        throw new Exception("Felsch FieldNo " + fieldNo.ToString() + " in NodeSubX.Item ");
                }
            }
            set
            {
                try
                {
                    // Cases 1 and 3 unbox to non-nullable Guid, so a null value throws there,
                    // while cases 2, 4 and 5 accept null; a boxed value of another type throws
                    // InvalidCastException.
                    switch (fieldNo)
                    {
                        case 1:
                            m_object[0].OSX_PK = (Guid)value;
                            break;
                        case 2:
                            m_object[0].OSX_Subscription_FK = (Guid?)value;
                            break;
                        case 3:
                            m_object[0].OSX_Node_FK = (Guid)value;
                            break;
                        case 4:
                            m_object[0].OSX_User_REF = (Guid?)value;
                            break;
                        case 5:
                            m_object[0].OSX_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Felsch FieldNo " + fieldNo.ToString() + " in NodeSubX.Item ");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Zugriff den Inhalt ohne Por- und Nachbt.
        /// </summary>
        public override object this[string fieldName]
        {
            get
            {
                // Matching ignores case through ToUpper, so "osx_node_fk" selects OSX_Node_FK; a
                // null name throws at ToUpper.
                switch (fieldName.ToUpper())
                {
                    case (OSX_PK):
                        return m_object[0].OSX_PK;
                    case ("OSX_SUBSCRIPTION_FK"):
                        return m_object[0].OSX_Subscription_FK;
                    case ("OSX_NODE_FK"):
                        return m_object[0].OSX_Node_FK;
                    case ("OSX_USER_REF"):
                        return m_object[0].OSX_User_REF;
                    case ("OSX_TIMESTAMP"):
                        return m_object[0].OSX_TimeStamp;
                    default:
                        throw new Exception("Felsch FieldNo " + fieldName + " in NodeSubX.Item ");
                }
            }
            set
            {
                try
                {
                    // Uses the same casts as the numeric indexer, so null is rejected for OSX_PK
                    // and OSX_NODE_FK.
                    switch (fieldName.ToUpper())
                    {
                        case (OSX_PK):
                            m_object[0].OSX_PK = (Guid)value;
                            break;
                        case ("OSX_SUBSCRIPTION_FK"):
                            m_object[0].OSX_Subscription_FK = (Guid?)value;
                            break;
                        case ("OSX_NODE_FK"):
                            m_object[0].OSX_Node_FK = (Guid)value;
                            break;
                        case ("OSX_USER_REF"):
                            m_object[0].OSX_User_REF = (Guid?)value;
                            break;
                        case ("OSX_TIMESTAMP"):
                            m_object[0].OSX_TimeStamp = (DateTime?)value;
                            break;
                        default:
                            throw new Exception("Felsch FieldNo " + fieldName + " in NodeSubX.Item ");
                    }
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        #endregion

        #region Constructor

        #region NodeSubX()
        /// <summary>
        /// Constructor (default).
        /// </summary>
        public NodeSubX()
            : base(true)
        {
            m_object = null;
            // Starts with one new empty row, and the second ObjectState argument is 1, matching
            // the row count as the array constructor passes it.
            m_object = new NODSUBX[1];
            m_object[0] = new NODSUBX();
            this.ObjectState = new ObjectState(true, 1);
        }
        #endregion
        #region NodeSubX(NODSUBX obj)
        /// <summary>
        /// Constructor with an object of Typ NODSUBX
        /// </summary>
        /// <param name="obj">The DB-Objekt</param>
        public NodeSubX(NODSUBX obj)
            : base(false)
        {
            m_object = null;
            m_object = new NODSUBX[1];
            // A null entity still gives a one-slot array holding null, with a count of 0, so Data
            // returns null and Found is false.
            m_object[0] = obj;
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
            {
                // Builds a key from OSX_PK only when the entity has none yet; an entity that
                // already has a key keeps it.
                if (EntityKey == null)
                    CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1);
            }
        }
        #endregion
        #region NodeSubX(NODSUBX[] obj)
        /// <summary>
        /// Constructor with an object-Array of Typ NODSUBX[]
        /// </summary>
        /// <param name="obj">The DB-Objekt</param>
        public NodeSubX(NODSUBX[] obj)
            : base(false)
        {
            m_object = null;
            // The caller's array is kept as is, not copied, and unlike the single-row constructor
            // no entity key is created here.
            m_object = obj;
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
                this.ObjectState = new ObjectState(true, obj.Length);
        }
        #endregion
        #region NodeSubX(Exception err)
        /// <summary>
        /// Ein Constructor mit der Fehlermeldung.
        /// </summary>
        /// <param name="err">Exception</param>
        public NodeSubX(Exception err)
            : base(false)
        {
            m_object = null;
            // Keeps one empty slot so that Data returns null instead of throwing, while the error
            // is held in ObjectState.
            m_object = new NODSUBX[1];
            m_object[0] = null;
            this.ObjectState = new ObjectState(err);
        }
        #endregion

        #endregion

        #region Methods

        #region NODSUBXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        /// <summary>
        /// Search the records in NODSUBX according the Infomation in criteria.
        /// </summary>
        /// <param name="ent">The EF</param>
        /// <param name="criteria">search criteria</param>
        public static NODSUBX[] NODSUBXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging needs an ordering, so skip or take without an orderBy defaults to ordering by
            // the primary key.
            if (String.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
                orderBy = "Extent1.OSX_PK";
            string cmd = "";
            // Criteria and orderBy are inserted verbatim and must refer to the alias Extent1. For
            // example, with criteria null, orderBy null, skip 10 and take 0, the text ends in
            // "Order By Extent1.OSX_PK" and the skip-only branch returns every row after the first
            // 10.
            cmd = cmd
                + (@" select value Extent1 from WCUSEREntities.NODSUBX as Extent1 ");
            if (!String.IsNullOrEmpty(criteria))
                cmd = cmd + " where " + criteria + " ";
            if (!String.IsNullOrEmpty(orderBy))
                cmd = cmd + " Order By " + orderBy;
            // Unlike Count, which passes MergeOption.NoTracking, this uses the unqualified
            // MergeOption member, so tracking of the returned rows in ent follows that setting.
            ObjectQuery<NODSUBX> qry = new ObjectQuery<NODSUBX>(cmd, ent, MergeOption);
            // With skip 0 and take 20, the first 20 rows are returned; a negative skip with a
            // positive take falls through to the last branch and returns all rows.
            if (skip >= 0 && take > 0)
                return qry.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return qry.Skip(skip).ToArray();
            else
                return qry.ToArray();
        }
        #endregion

        #region FindByPK
        public static NODSUBX FindByPK(WCUSEREntities ent
                                , Guid pk)
        {
            object obj = null;
            // The key names the set "WCUSEREntities.NODSUBX" by OSX_PK; TryGetObjectByKey checks
            // the context's tracked objects before the store and gives null when the key is not
            // found.
            if (ent.TryGetObjectByKey(new EntityKey(typeof(WCUSEREntities).Name + "." + TABLE_NAME
                                                , "OSX_PK"
                                                , pk), out obj))
                return (NODSUBX)obj;
            else
                return null;
        }
        #endregion
        #region MaxSortOrder
        /// <summary>
        /// Liefert die Max SortOrder von allen Objekten aus DB
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        public new static int MaxSortOrder(WCUSEREntities ent)
        {
            // Always 0; the new keyword hides the base class's static method, and the internal
            // override below forwards here.
            return 0;
        }
        #endregion
        #region Count
        /// <summary>
        /// Liefert die Anzahl von Objekte aus DB die angegebenes Kriterium entspricht.
        /// </summary>
        /// <param name="ent"></param>
        /// <param name="criteria"></param>
        /// <returns></returns>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // Counts primary keys with quoted identifiers and without tracking; criteria must
            // again use the alias Extent1, and the single scalar result is read from index 0.
            string cmd = @" select count(""Extent1"".""OSX_PK"") from ""WCUSEREntities"".""NODSUBX"" as ""Extent1"" ";
            if (!String.IsNullOrEmpty(criteria))
                cmd = cmd + " where " + criteria + " ";
            ObjectQuery<Int32> qry = new ObjectQuery<Int32>(cmd, ent, MergeOption.NoTracking);
            return (qry.ToArray())[0];
        }
        #endregion
        #region Cast
        /// <summary>
        /// Static Funktion zur Castring von der Typ NODSUBX nach den Typ NodeSubX
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static NodeSubX Cast(NODSUBX obj)
        {
            // Goes through the single-row constructor, so a null entity yields a wrapper with a
            // count of 0 rather than null.
            return new NodeSubX(obj);
        }
        #endregion
        #region ToString
        public override string ToString()
        {
            // Returns Name, so every instance prints as "NODSUBX".
            return this.Name;
        }
        #endregion
        #region GetType
        public new Type GetType()
        {
            // Hides object.GetType only for calls made through a NodeSubX reference; the result
            // matches the runtime type anyway because the class is sealed.
            return typeof(NodeSubX);
        }
        #endregion
        #region GetFieldProperties
        /// <summary>
        /// Liefert eine Aufstellung von den Eigenschaften des Fachgebietes.
        /// </summary>
        /// <returns></returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            // Keeping only names that start with "OSX_" leaves the table columns and drops
            // inherited EntityObject members such as EntityKey and EntityState.
            PropertyInfo[] ps = typeof(NODSUBX).GetProperties();
            return ps.Where(r => r.Name.StartsWith("OSX_")).ToArray();
        }
        #endregion

        #region PRIVATE

        #region CreateEntityKey()
        private void CreateEntityKey()
        {
            // The key combines the container WCUSEREntities, the set NODSUBX and the current
            // PrimaryKey, which is Guid.Empty when there is no row; it is stored through the
            // EntityKey setter, which ignores failures.
            EntityKey ek = new EntityKey();
            ek.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            ek.EntitySetName = typeof(NODSUBX).Name;
            ek.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("OSX_PK"
                                                        , PrimaryKey) };
            EntityKey = ek;
        }
        #endregion

        #endregion

        #region Internal Functions

        #region MaxSortOrder
        /// <summary>
        /// Liefert die Max SortOrder von allen Objekten aus DB
        /// </summary>
        /// <param name="ent"></param>
        /// <returns></returns>
        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Casting throws InvalidCastException if the context is not a WCUSEREntities;
            // otherwise the result is always 0.
            return MaxSortOrder((WCUSEREntities)ent);
        }
        #endregion

        #endregion

        #endregion
    }
    #endregion
}
