using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    ///     ObjectClass LsPX with possible instance methods to create new, select, update, insert, and delete LSPX records.
    /// </summary>
    [Serializable]
    [DefaultProperty("Name")]
    [DataContract]
    public sealed class LsPX : BaseObjects
    {
        /// <summary>
        /// The name of the data object class.
        /// </summary>
        public const string OBJECT_NAME = "LsPX";

        /// <summary>
        /// The logical name of the table managed by this class.
        /// </summary>
        public const string TABLE_NAME = "LSPX";

        /// <summary>
        /// The logical name of the primary key column.
        /// </summary>
        public const string OPX_PK = "OPX_PK";

        /// <summary>
        /// The logical name of the column that references a record id.
        /// </summary>
        public const string OPX_TABLEDIR_REF = "OPX_TableDir_REF";

        /// <summary>
        /// The logical name of the column that holds the record guid.
        /// </summary>
        public const string OPX_RECORD_REF = "OPX_Record_REF";

        /// <summary>
        /// The logical name of the column that contains participant identifier for which this entity applies.
        /// </summary>
        public const string OPX_PARTICIPANT_REF = "OPX_Participant_REF";

        /// <summary>
        /// The logical name of the column that contains type identifier for which this entity applies.
        /// </summary>
        public const string OPX_TYPE = "OPX_Type";

        /// <summary>
        /// The logical name of the column that contains the visibility.
        /// </summary>
        public const string OPX_VISIBILITY = "OPX_Visibility";

        /// <summary>
        /// The logical name of the column that contains a timestamp of last update to this record.
        /// </summary>
        public const string OPX_TIMESTAMP = "OPX_TimeStamp";

        /// <summary>
        /// The data object for this class.
        /// </summary>
        private LSPX[] m_object;

        /// <summary>
        /// Constructor used to create new LsPX record from BL.
        /// </summary>
        /// <param name="tableDir">The tabledir to which this record belongs.</param>
        /// <param name="record">Reference value of the record.</param>
        /// <param name="participant">The participant to which this item belongs.</param>
        /// <param name="asType">The object type of this item.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX(Guid tableDir, Guid record, Guid participant, string asType = "UKN")
            : base(true)
        {
            m_object = null;
            m_object = new LSPX[1];
            m_object[0] = new LSPX();
            m_object[0].OPX_PK = Guid.NewGuid();
            m_object[0].OPX_TableDir_REF = tableDir;
            m_object[0].OPX_Record_REF = record;
            m_object[0].OPX_Participant_REF = participant;
            m_object[0].OPX_Type = asType;
            CreateEntityKey();
            base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, 1);
        }

        /// <summary>
        /// Select LsPX by given tableID, record guid and participant .
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <param name="tableDir">The table directory reference to search for.</param>
        /// <param name="record">The record guid to search for.</param>
        /// <param name="participant">The participant to search for.</param>
        /// <param name="asType">The object type to search for.</param>
        /// <returns>The found LSPX element.</returns>
        /// <remarks>This function also returns already inserted objects, but which have not
        /// been commited yet.</remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LSPX FindByObjectAndParticipant(WCUSEREntities ent, Guid tableDir, Guid record, Guid participant, string asType)
        {
            if (string.IsNullOrEmpty(asType)) return null;
            // First search inserted items
            LSPX xObjIns;
            foreach (ObjectStateEntry xObj in ent.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Deleted)
                .Where(entry => entry.Entity.GetType().Equals(typeof(LSPX))))
            {
                xObjIns = (LSPX)xObj.Entity;
                if (xObjIns.OPX_TableDir_REF == tableDir && xObjIns.OPX_Record_REF == record && xObjIns.OPX_Participant_REF == participant && asType.Equals(xObjIns.OPX_Type, StringComparison.OrdinalIgnoreCase))
                {
                    if (xObj.State == System.Data.Entity.EntityState.Deleted) return null;
                    return xObjIns;
                }
            }

            // Search in existing database
            return ent.LSPX
                .FirstOrDefault(item => item.OPX_TableDir_REF == tableDir &&
                    item.OPX_Record_REF == record && item.OPX_Participant_REF == participant && item.OPX_Type.Equals(asType, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Delete LsPX from BL.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <param name="obj">The data object to mark for deletion.</param>
        /// <param name="undoPoint">A DateTime instance used to perform an undo for performed changes.</param>
        /// <param name="user">The record id of the current user.</param>
        /// <param name="workstation">The name of the current workstation.</param>
        /// <param name="options">Option flags for deletion behaviour.</param>
        /// <returns>A <see cref="TORLATIX.ValvaRia.Business.ObjectState" /> instance telling the result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, null);
        }

        /// <summary>
        /// Name of the element in business objects - this does depend on language and
        /// database (specific tables/views may have different names).
        /// </summary>
        [DataMember]
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(LSPX).Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unused - fixed value!
            }
        }

        /// <summary>
        /// Gets the magic name guid.
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Lookup name guid in table
                FieldInfo xResult = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(Name);
                if (xResult != null) return new Guid(xResult.GetValue(null).ToString());
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unused - fixed value!
            }
        }

        /// <summary>
        /// Gets the EF entity key.
        /// </summary>
        [DataMember]
        [Browsable(false)]
        public override System.Data.Entity.Core.EntityKey EntityKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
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
        /// Gets the EF entity state.
        /// </summary>
        [DataMember]
        [ReadOnly(true)]
        [Browsable(false)]
        public override System.Data.Entity.EntityState EntityState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Just ignored, setting not allowed
            }
        }

        /// <summary>
        /// Gets all entities.
        /// </summary>
        [Browsable(false)]
        public override object[] Object
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_object;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unused - fixed value!
            }
        }

        /// <summary>
        /// Data object for active record
        /// </summary>
        [DataMember]
        public LSPX Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    if (m_object != null) return m_object[0];
                }
                catch
                {
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    if (m_object != null) m_object[0] = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Data objects
        /// </summary>
        [DataMember]
        public LSPX[] DataSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_object;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_object = value;
            }
        }

        /// <summary>
        /// Entity key guid
        /// </summary>
        [DataMember]
        public override Guid PrimaryKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].OPX_PK;
                }
                catch
                {
                }
                return Guid.Empty;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].OPX_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Retrieve my own sort order class
        /// </summary>
        [DataMember]
        public override int SortOrder
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return 0;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Nothing to do here - unused keys will be dropped by EF
            }
        }

        /// <summary>
        /// Gets the sys data element.
        /// </summary>
        [DataMember]
        public override decimal? SysData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Nothing to do here - unused keys will be dropped by EF
            }
        }

        /// <summary>
        /// Retrieve my own results found
        /// </summary>
        [DataMember]
        public override bool Found
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Check if the recordset contains any record
                return this.Data != null && !Insertable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Found = value;
            }
        }

        /// <summary>
        /// Time of the last change.
        /// </summary>
        [DataMember]
        public override DateTime? TimeStamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                try
                {
                    return m_object[0].OPX_TimeStamp;
                }
                catch
                {
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    m_object[0].OPX_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Direct access by column ordinals
        /// </summary>
        /// <param name="fieldNo">Index of the column, starting at 1.</param>
        public override object this[int fieldNo]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (fieldNo)
                {
                    case 1: return m_object[0].OPX_PK;
                    case 2: return m_object[0].OPX_TableDir_REF;
                    case 3: return m_object[0].OPX_Record_REF;
                    case 4: return m_object[0].OPX_Participant_REF;
                    case 5: return m_object[0].OPX_Type;
                    case 6: return m_object[0].OPX_Visibility;
                    case 7: return m_object[0].OPX_TimeStamp;
                    default: throw new Exception("No such field (" + fieldNo.ToString() + ") in table LSPX!");
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (fieldNo)
                    {
                        case 1: m_object[0].OPX_PK = (Guid)value; break;
                        case 2: m_object[0].OPX_TableDir_REF = (Guid?)value; break;
                        case 3: m_object[0].OPX_Record_REF = (Guid)value; break;
                        case 4: m_object[0].OPX_Participant_REF = (Guid?)value; break;
                        case 5: m_object[0].OPX_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 6: m_object[0].OPX_Visibility = (int?)value; break;
                        case 7: m_object[0].OPX_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("No such field (" + fieldNo.ToString() + ") in table LSPX!");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Direct access by column names.
        /// </summary>
        /// <param name="fieldName">Field name of table LSPX.</param>
        public override object this[string fieldName]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (fieldName.ToUpper())
                {
                    case OPX_PK: return m_object[0].OPX_PK;
                    case "OPX_TABLEDIR_REF": return m_object[0].OPX_TableDir_REF;
                    case "OPX_RECORD_REF": return m_object[0].OPX_Record_REF;
                    case "OPX_PARTICIPANT_REF": return m_object[0].OPX_Participant_REF;
                    case "OPX_TYPE": return m_object[0].OPX_Type;
                    case "OPX_VISIBILITY": return m_object[0].OPX_Visibility;
                    case "OPX_TIMESTAMP": return m_object[0].OPX_TimeStamp;
                    default: throw new Exception("No such field (" + fieldName + ") in table LSPX!");
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                try
                {
                    switch (fieldName.ToUpper())
                    {
                        case OPX_PK: m_object[0].OPX_PK = (Guid)value; break;
                        case "OPX_TABLEDIR_REF": m_object[0].OPX_TableDir_REF = (Guid?)value; break;
                        case "OPX_RECORD_REF": m_object[0].OPX_Record_REF = (Guid)value; break;
                        case "OPX_PARTICIPANT_REF": m_object[0].OPX_Participant_REF = (Guid?)value; break;
                        case "OPX_TYPE": m_object[0].OPX_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case "OPX_VISIBILITY": m_object[0].OPX_Visibility = (int?)value; break;
                        case "OPX_TIMESTAMP":
                        case "OPX_HASH":
                            m_object[0].OPX_TimeStamp = (DateTime?)value; break;
                        default: throw new Exception("No such field (" + fieldName + ") in table LSPX!");
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Empty constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX()
            : base(true)
        {
            m_object = null;
            m_object = new LSPX[1];
            m_object[0] = new LSPX();
            base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, 1);
        }

        /// <summary>
        /// Constructor with one specific entity model object
        /// </summary>
        /// <param name="obj">Data entity.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX(LSPX obj)
            : base(false)
        {
            m_object = null;
            m_object = new LSPX[] { obj };
            if (obj == null)
            {
                base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, 0);
            }
            else
            {
                if (EntityKey == null) CreateEntityKey();
                base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, 1);
            }
        }

        /// <summary>
        /// Constructor with array of entity model objects
        /// </summary>
        /// <param name="obj">Data entities.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX(LSPX[] obj)
            : base(false)
        {
            m_object = null;
            m_object = obj;
            if (obj == null)
            {
                base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, 0);
            }
            else
            {
                base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(true, obj.Length);
            }
        }

        /// <summary>
        /// Constructor for thrown exceptions
        /// </summary>
        /// <param name="err">Exception thrown.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LsPX(Exception err)
            : base(false)
        {
            m_object = null;
            m_object = new LSPX[1];
            m_object[0] = null;
            base.ObjectState = new TORLATIX.ValvaRia.Business.ObjectState(err);
        }

        /// <summary>
        /// Search for LsPX by given abitrary condition.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <param name="criteria">A SQL criteria string. This is the most inner part without SELECT, FROM and WHERE.</param>
        /// <param name="orderBy">An ORDER BY condition.</param>
        /// <param name="skip">Number of records to skip over.</param>
        /// <param name="take">Number of records to take.</param>
        /// <returns>A LSPX data object array.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LSPX[] LSPXS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
        {
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take > 0))
            {
                orderBy = "OPX.OPX_TimeStamp";
            }

            // If paging is in effect t-sql onlyworks with sort order over table!
            string xEsql = "";

            // (Prefix and alias must be the same otherswise paging will fail)
            xEsql += "SELECT VALUE OPX FROM WCUSEREntities.LSPX AS OPX";

            if (!string.IsNullOrEmpty(criteria))
            {
                xEsql += " WHERE " + criteria;
            }

            if (!string.IsNullOrEmpty(orderBy))
            {
                xEsql += " ORDER BY " + orderBy;
            }

            ObjectQuery<LSPX> xObjectQuery = new ObjectQuery<LSPX>(xEsql, ent, BaseObjects.MergeOption);

            if (skip >= 0 && take > 0)
                return xObjectQuery.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return xObjectQuery.Skip(skip).ToArray();
            else
                return xObjectQuery.ToArray();
        }

        /// <summary>
        /// Search LsPX by its PK.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <param name="pk">The key of the record to search.</param>
        /// <returns>The found LSPX data object.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LSPX FindByPK(WCUSEREntities ent, Guid pk)
        {
            object xResult = null;
            if (ent.TryGetObjectByKey(new System.Data.Entity.Core.EntityKey("WCUSEREntities.LSPX", "OPX_PK", pk), out xResult))
                return (LSPX)xResult;
            else
                return null;
        }

        /// <summary>
        /// Compute maximal value of sort order.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <returns>Maximal sort order number found.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int MaxSortOrder(WCUSEREntities ent)
        {
            return 0;
        }

        /// <summary>
        /// Compute number of elements conforming to criteria.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        /// <param name="criteria">A SQL criteria string. This is the most inner part without SELECT, FROM and WHERE.</param>
        /// <returns>The element count.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Count(WCUSEREntities ent, string criteria)
        {
            string xEsql = "SELECT COUNT(OPX.OPX_PK) FROM WCUSEREntities.LSPX AS OPX";

            if (!string.IsNullOrEmpty(criteria))
            {
                xEsql += " WHERE " + criteria;
            }

            ObjectQuery<int> xObjectQuery = new ObjectQuery<int>(xEsql, ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking);
            return xObjectQuery.ToArray()[0];
        }

        /// <summary>
        /// Cast an EF entity to a BO
        /// </summary>
        /// <param name="obj">Entity instance.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static new LsPX Cast(LSPX obj)
        {
            return new LsPX(obj);
        }

        /// <summary>
        /// Map object name to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Call this function instead of CLR's GetType() function.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new System.Type GetType()
        {
            return typeof(LsPX);
        }

        /// <summary>
        /// Return all field properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PropertyInfo[] GetFieldProperties()
        {
            return typeof(LSPX).GetProperties().Where(r => r.Name.StartsWith("OPX_")).ToArray();
        }

        /// <summary>
        /// Create new and unique entity key from given primary key id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateEntityKey()
        {
            System.Data.Entity.Core.EntityKey xEntyityKey = new System.Data.Entity.Core.EntityKey();
            xEntyityKey.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            xEntyityKey.EntitySetName = typeof(LSPX).Name;
            xEntyityKey.EntityKeyValues = new System.Data.Entity.Core.EntityKeyMember[] { new System.Data.Entity.Core.EntityKeyMember("OPX_PK", PrimaryKey) };

            this.EntityKey = xEntyityKey;
        }

        /// <summary>
        /// Maximum sort order number.
        /// </summary>
        /// <param name="ent">Provided entity context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override int MaxSortOrder(ObjectContext ent)
        {
            return MaxSortOrder((WCUSEREntities)ent);
        }
    }
}
