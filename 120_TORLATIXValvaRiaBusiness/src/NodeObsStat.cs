/*
 * Wraps one or more NODOBSSTAT entity rows from the Entity Framework context in a BaseObjects
 * business object, so callers can read and write the row by field number, by field name or through
 * typed properties. All instance members work on element 0 of the m_object array, and most of them
 * swallow errors and return a default when that element is missing. The static methods read rows
 * from a WCUSEREntities context: by type, by observation and type, by primary key, or by an Entity
 * SQL criteria string with paging. Each constructor sets the ObjectState to a row count. New
 * objects also get an EntityKey built from OS_PK, so a change to the primary key must rebuild that
 * key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Business behaviour and data container of NodeObsStat.
    /// </summary>
    [DefaultProperty("Name")]
    [DataContract]
    [Serializable]
    public sealed class NodeObsStat : BaseObjects
    {
        /// <summary>
        /// OBJECT_NAME and TABLE_NAME are plain labels; Name and ToString do not use them and
        /// derive "NODOBSSTAT" from the entity type instead.
        /// </summary>
        public const String OBJECT_NAME = "NodeObsStat";
        public const String TABLE_NAME = "NODOBSSTAT";

        // Feldindex von "NODOBSSTAT"
        public const string OS_PK = "OS_PK";
        /// <summary>
        /// Each constant holds a column name in the entity's mixed case. The string indexer
        /// upper-cases its argument before matching, so these constants can be passed to it
        /// unchanged.
        /// </summary>
        public const string OS_OBSERVATION_FK = "OS_Observation_FK";
        public const string OS_STATISTICS_REF = "OS_Statistics_REF";
        public const string OS_TYPE = "OS_Type";
        public const string OS_VALUATIONMETHOD = "OS_ValuationMethod";
        public const string OS_VALUATIONTEXT = "OS_ValuationText";
        public const string OS_VALUATIONDATA = "OS_ValuationData";
        public const string OS_VALUATORVISA = "OS_ValuatorVisa";
        public const string OS_PROFILE_REF = "OS_Profile_REF";
        public const string OS_INTERIMGRADEMANU = "OS_InterimGradeManu";
        public const string OS_INTERIMGRADEAUTO = "OS_InterimGradeAuto";
        public const string OS_INTERIMSCOREMANU = "OS_InterimScoreManu";
        public const string OS_INTERIMSCOREAUTO = "OS_InterimScoreAuto";
        public const string OS_DRAINAGEPOINTS = "OS_DrainagePoints";
        public const string OS_WASTEWATERPOINTS = "OS_WasteWaterPoints";
        public const string OS_PROTAREAPOINTS = "OS_ProtAreaPoints";
        public const string OS_GROUNDWATERPOINTS = "OS_GroundWaterPoints";
        public const string OS_SOILTYPEPOINTS = "OS_SoilTypePoints";
        public const string OS_CLOCKPOSITIONPOINTS = "OS_ClockPositionPoints";
        public const string OS_ATJOINTPOINTS = "OS_AtJointPoints";
        public const string OS_DEFECTDENSITY = "OS_DefectDensity";
        public const string OS_DEFECTLENGTH = "OS_DefectLength";
        public const string OS_CHANNELFACTORPOINTS = "OS_ChannelFactorPoints";
        public const string OS_HYDRAULICSFACTORPOINTS = "OS_HydraulicsFactorPoints";
        public const string OS_SEWAGEFACTORPOINTS = "OS_SewageFactorPoints";
        public const string OS_YEARBUILTFACTORPOINTS = "OS_YearBuiltFactorPoints";
        public const string OS_OVERLAPFACTORPOINTS = "OS_OverlapFactorPoints";
        public const string OS_FINALGRADEMANU = "OS_FinalGradeManu";
        public const string OS_FINALGRADEAUTO = "OS_FinalGradeAuto";
        public const string OS_FINALSCOREMANU = "OS_FinalScoreManu";
        public const string OS_FINALSCOREAUTO = "OS_FinalScoreAuto";
        public const string OS_CONTROL = "OS_Control";
        public const string OS_MEMO = "OS_Memo";
        public const string OS_SORTORDER = "OS_SortOrder";
        public const string OS_SYSDATA = "OS_SysData";
        public const string OS_DELETED = "OS_Deleted";
        public const string OS_TIMESTAMP = "OS_TimeStamp";
        /// <summary>
        /// The two V_-prefixed fields are reachable through both indexers (numbers 38 and 39).
        /// GetFieldProperties leaves them out because it keeps only names starting with "OS_".
        /// </summary>
        public const string V_OS_DEFECTLENGTHSCOREMANU = "V_OS_DefectLengthScoreManu";
        public const string V_OS_DEFECTLENGTHSCOREAUTO = "V_OS_DefectLengthScoreAuto";


        /// <summary>
        /// Holds the wrapped rows, and every instance accessor reads or writes element 0. It can be
        /// null (array constructor given null) or hold a null element (exception constructor or a
        /// null row), which is why most accessors wrap their access in try/catch.
        /// </summary>
        private NODOBSSTAT[] m_object = null;

        /// <summary>
        /// Neuinstanzieren einer Ausgangstabelle
        /// </summary>
        public NodeObsStat(String type = "UKN") : base(true) 
        {
            // C# overload resolution picks the parameterless constructor for a call without
            // arguments, so this one only runs when a type string is passed explicitly. It gives
            // the row a fresh OS_PK, whereas the parameterless constructor does not.
            m_object = null;
            m_object = new NODOBSSTAT[1];
            m_object[0] = new NODOBSSTAT();
            // The key must be set before CreateEntityKey runs, because that method reads
            // PrimaryKey to build the key value. Swapping the order would put the row's prior
            // OS_PK into the key instead of the new Guid.
            m_object[0].OS_PK = Guid.NewGuid();
            m_object[0].OS_Type = type;

            // The key has to be built from code here, since the row was created directly and did
            // not come from a context query.
            CreateEntityKey();
            this.ObjectState = new ObjectState(true, 1);	// OK m_object created!
        }

        /// <summary>
        /// Finde Statistik nach Typ (Kanal, Haltung, etc.) im ObjectContext!!! 
        /// </summary>
        /// <param name="ent">Entity Framework Objectcontext</param>
        /// <param name="type">Typ (CHA, RPO, OBS)</param>
        /// <returns>Statistikdatenbankobjekt</returns>
        public static NODOBSSTAT FindByType(WCUSEREntities ent, String type)
        {
            // A null or empty type returns null without touching the context, so the loop below
            // never has to handle a null type.
            if( String.IsNullOrEmpty(type) ) return null;

            // enthält ent? dann diese Daten übernehmen!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODOBSSTAT))))
            {
                // Tracked entries are checked first, so added or edited rows that have not yet
                // been saved take precedence over what the database holds. The first match found
                // in the state manager's enumeration wins.
                NODOBSSTAT nob = (NODOBSSTAT)o.Entity;
                if (type.Equals(nob.OS_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // A row that is marked for deletion in this context reports null even if it
                    // still exists in the store. This stops the database fallback below from
                    // returning it again.
                    if (o.State == EntityState.Deleted) return null;
                    return nob;
                }
            }

            // This is reached only when no tracked entry matches. The type comparison ignores
            // case, so "cha" and "CHA" find the same row.
            return ent.NODOBSSTAT.FirstOrDefault(r => r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Finde Statistik einer Beobachtung nach Typ (Kanal, Haltung, etc.) im ObjectContext!!! 
        /// </summary>
        /// <param name="ent">Entity Framework Objectcontext</param>
        /// <param name="observation">Fremdschlüssel zur Beobachtung</param>
        /// <param name="type">Typ (CHA, RPO, OBS)</param>
        /// <returns>Statistikdatenbankobjekt</returns>
        public static NODOBSSTAT FindByObservationAndType(WCUSEREntities ent, Guid observation, String type)
        {
            // As in FindByType, a null or empty type ends the search at once and returns null.
            if (String.IsNullOrEmpty(type)) return null;

            // enthält ent? dann diese Daten übernehmen!
            foreach (ObjectStateEntry o in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(NODOBSSTAT))))
            {
                NODOBSSTAT nob = (NODOBSSTAT)o.Entity;
                // Both conditions must hold: the row has to belong to the given observation key,
                // and its type has to match without regard to case.
                if (nob.OS_Observation_FK == observation && type.Equals(nob.OS_Type, StringComparison.OrdinalIgnoreCase))
                {
                    // A matching tracked row in the Deleted state yields null instead of falling
                    // through to the store query.
                    if (o.State == EntityState.Deleted) return null;
                    return nob;
                }
            }

            // This store query uses the same two conditions as the tracked-entry scan and returns
            // the first match, or null when nothing matches.
            return ent.NODOBSSTAT.FirstOrDefault(r => r.OS_Observation_FK == observation && r.OS_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Diese Funktion erzeugt ein zum Löschen einens Datensatzes notwendiges Objekt als Undo Objekt
        /// auf Basis eines bestehenden Entity Framework-Objektkontextes.
        /// </summary>
        /// <remarks>Abhängiger Entwickler muss Eigenschaften prüfen!</remarks>
        /// <param name="ent">Entity Framework Objektkontext Entität (Quelle)</param>
        /// <param name="obj">Business Objekt, das gelöscht werden soll.</param>
        /// <param name="undoPoint">Zeitpunkt, als der Löschvorgang angestoßen wurde.</param>
        /// <param name="user">Benutzer, der den Löschvorgang anstößt.</param>
        /// <param name="workstation">Arbeitsplatzbezeichner, von dem aus der Löschvorgang angestoßen wird</param>
        /// <returns>Undo Business Objekt als ObjectState</returns>
        public static ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options)
        {
            // Forwards all arguments to DeleteUndo unchanged and adds null as the final argument;
            // the ObjectState returned there is passed back as is.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, null);
        }

        /// <summary>
        /// Plattformunabhängiger kurzer Name des Datenbankobjektes (für DataGridView-Ausgabe).
        /// </summary>
        [DataMember]
        public override String Name
        {
            // The getter always returns the entity type name "NODOBSSTAT", and the setter ignores
            // any value. NameGuid and ToString both rely on this fixed value.
            get { return typeof(NODOBSSTAT).Name; }
            set
            {
            }
        }

        /// <summary>
        /// Name Guid lookuped from Table WCUSERGuid. Name1 must correspond!
        /// </summary>
        [DataMember]
        public override Guid? NameGuid
        {
            get 
            {
                // Looks for a field named after Name ("NODOBSSTAT") on the WCUSERGuid type by
                // reflection. The type object passed to GetValue is ignored when the field is
                // static.
                FieldInfo fi = typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid).GetField(this.Name);
                // When the field exists, its value is converted to a string and parsed as a Guid.
                // When no such field exists, the getter returns null; the setter ignores values.
                if (fi != null)
                    return new Guid(fi.GetValue(typeof(TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES.WCUSERGuid)).ToString());
                return null;
            }
            set
            {
            }
        }

 
	    #region Standard-Properties und -Methoden für jede Tabelle ------------------------------
        [DataMemberAttribute]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // This throws when m_object or its first element is null. The catch then falls
                    // back to the base class key.
                    return m_object[0].EntityKey;
                }
                catch
                {
                    // A wrapper built from a null row or from an exception therefore still reports
                    // an EntityKey, namely the base class value.
                    return base.EntityKey;
                }
            }
            set
            {
                try
                {
                    // Assignment errors, for example a missing row, are swallowed, so
                    // CreateEntityKey can be called even when no row is present.
                    m_object[0].EntityKey = value;
                }
                catch
                {
                }
            }
        }

        [DataMemberAttribute]
        [Browsable(false)]
        [ReadOnly(true)]
        public override EntityState EntityState
        {
            get
            {
                try
                {
                    // This reports the tracking state of the wrapped row; the setter below ignores
                    // values. When the row is missing, the base class state is returned instead.
                    return m_object[0].EntityState;
                }
                catch
                {
                    return base.EntityState;
                }
            }
            set
            {
            }
        }

        [Browsable(false)]
        public override object[] Object
        {
            get
            {
                // Returns the whole backing array, not just element 0. The setter ignores
                // assignments, so use DataSet to replace the array.
                return m_object;
            }
            set
            {
            }
        }

        [DataMember]
        public NODOBSSTAT Data
        {
            get
            {
                try
                {
                    // Returns the first row, or null when the array is null. An empty array makes
                    // the index throw; the catch then also leads to null.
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
                    // Replaces only element 0 and leaves the EntityKey and ObjectState as they
                    // were. Nothing happens when no array is present.
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch
                {
                }
            }
        }

        [DataMember]
        public NODOBSSTAT[] DataSet
        {
            get
            {
                return m_object;
            }
            set
            {
                // Replaces the whole array without updating ObjectState or the EntityKey, so the
                // count recorded by the constructor can differ from the new length.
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
                    // When there is no row, this returns Guid.Empty instead of throwing.
                    // CreateEntityKey then builds its key from that empty Guid.
                    return m_object[0].OS_PK;
                }
                catch
                {
                    return Guid.Empty;
                }
            }
            set
            {
                try
                {
                    // The EntityKey is rebuilt right after the key column changes so that both
                    // keep the same value. If only OS_PK were set, the key would still carry the
                    // old Guid.
                    m_object[0].OS_PK = value;
                    CreateEntityKey();
                }
                catch
                {
                }
            }
        }
        
        [DataMember]
        public override int SortOrder
        {
            get
            {
                try
                {
                    // Casting a null int? to int throws, and so does a missing row; both cases
                    // return 0. The setter below has no such guard and throws when no row is
                    // present.
                    return (int)m_object[0].OS_SortOrder;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                m_object[0].OS_SortOrder = value;
            }
        }

        [DataMember]
        public override Decimal? SysData
        {
            get
            {
                try
                {
                    // When OS_SysData is null, m.Value throws InvalidOperationException, which the
                    // catch turns into null. A missing row also ends in null.
                    Decimal? m = (Decimal?)m_object[0].OS_SysData;
                    return (Decimal?)m.Value;
                }
                catch (Exception)
                {
                    Decimal? m = null;
                    return m;
                }
            }
            set
            {
                m_object[0].OS_SysData = value;
            }
        }

        [DataMember]
        public override DateTime? Deleted
        {
            get
            {
                try
                {
                    // A missing row gives null, so null here means either "not deleted" or "no
                    // row".
                    return m_object[0].OS_Deleted;
                }
                catch
                {
                    DateTime? n = null;
                    return n;
                }
            }
            set
            {
                try
                {
                    // A failed assignment, such as one on a missing row, is swallowed.
                    m_object[0].OS_Deleted = value;
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Flag indicating if a fetch of a BO has found something.
        /// </summary>
        /// <remarks>Ersetzt Berechtigungsprüfung aber für Objektmodel wichtig!</remarks>
        [DataMember]
        public override bool Found
        {
            get
            {
                // Found is derived entirely from state and never from a stored flag. There must be
                // a first row, and the object must not be marked Insertable.
                if (this.Data == null)
                    return false;
                // A freshly built object that is still Insertable reports false even though it
                // holds data, so a fetch that found a row and a new object can be told apart.
                if (this.Insertable)
                    return false;
                return true;
            }
            set
            {
                // The value is passed on to the base class, but the getter above never reads it
                // back.
                base.Found = value;
            }
        }

        [DataMember]
        public override DateTime? TimeStamp
        {
            get
            {
                try
                {
                    // Follows the same pattern as Deleted: a missing row gives null instead of an
                    // exception.
                    return m_object[0].OS_TimeStamp;
                }
                catch
                {
                    DateTime? n = null;
                    return n;
                }
            }
            set
            {
                try
                {
                    m_object[0].OS_TimeStamp = value;
                }
                catch
                {
                }
            }
        }

        public override object this[int fieldNo]
        {
            get
            {
                // Field numbers 1 to 39 follow the order of the column constants at the top of the
                // class. For example, 4 returns OS_Type and 34 returns OS_SortOrder. The getter
                // has no try/catch, so a missing row raises a NullReferenceException.
                switch (fieldNo)
                {
                    // getattr(PRIMARY KEY)
                    case 1:
                        // Field numbering starts at 1, not 0; 1 is the primary key.
                        return m_object[0].OS_PK;

                    case 2:
                        return m_object[0].OS_Observation_FK;

                    case 3:
                        return m_object[0].OS_Statistics_REF;

                    case 4:
                        return m_object[0].OS_Type;

                    case 5:
                        return m_object[0].OS_ValuationMethod;

                    case 6:
                        return m_object[0].OS_ValuationText;

                    case 7:
                        return m_object[0].OS_ValuationData;

                    case 8:
                        return m_object[0].OS_ValuatorVisa;

                    case 9:
                        return m_object[0].OS_Profile_REF;

                    case 10:
                        return m_object[0].OS_InterimGradeManu;

                    case 11:
                        return m_object[0].OS_InterimGradeAuto;

                    case 12:
                        return m_object[0].OS_InterimScoreManu;

                    case 13:
                        return m_object[0].OS_InterimScoreAuto;

                    case 14:
                        return m_object[0].OS_DrainagePoints;

                    case 15:
                        return m_object[0].OS_WasteWaterPoints;

                    case 16:
                        return m_object[0].OS_ProtAreaPoints;

                    case 17:
                        return m_object[0].OS_GroundWaterPoints;

                    case 18:
                        return m_object[0].OS_SoilTypePoints;

                    case 19:
                        return m_object[0].OS_ClockPositionPoints;

                    case 20:
                        return m_object[0].OS_AtJointPoints;

                    case 21:
                        return m_object[0].OS_DefectDensity;

                    case 22:
                        return m_object[0].OS_DefectLength;

                    case 23:
                        return m_object[0].OS_ChannelFactorPoints;

                    case 24:
                        return m_object[0].OS_HydraulicsFactorPoints;

                    case 25:
                        return m_object[0].OS_SewageFactorPoints;

                    case 26:
                        return m_object[0].OS_YearBuiltFactorPoints;

                    case 27:
                        return m_object[0].OS_OverlapFactorPoints;

                    case 28:
                        return m_object[0].OS_FinalGradeManu;

                    case 29:
                        return m_object[0].OS_FinalGradeAuto;

                    case 30:
                        return m_object[0].OS_FinalScoreManu;

                    case 31:
                        return m_object[0].OS_FinalScoreAuto;

                    case 32:
                        return m_object[0].OS_Control;

                    case 33:
                        return m_object[0].OS_Memo;

                    case 34:
                        return m_object[0].OS_SortOrder;

                    case 35:
                        return m_object[0].OS_SysData;

                    case 36:
                        return m_object[0].OS_Deleted;

                    case 37:
                        return m_object[0].OS_TimeStamp;

                    case 38:
                        return m_object[0].V_OS_DefectLengthScoreManu;

                    case 39:
                        return m_object[0].V_OS_DefectLengthScoreAuto;

                    default:
                        // Numbers outside 1 to 39, including 0, throw a general Exception whose
                        // message contains the number.
                        throw new Exception("NODOBSSTAT[" + fieldNo.ToString() + "] ist unbekannt!");
                }
            }
            set
            {
                // Each case casts the boxed value to the exact column type. A boxed int assigned
                // to a decimal? field, for example 12 with the value 5, throws
                // InvalidCastException. The value has to be boxed as a decimal, such as 5m.
                try
                {
                    switch (fieldNo)
                    {
                        // PRIMARY KEY
                        case 1:
                            // Casting null to the non-nullable Guid throws NullReferenceException,
                            // so OS_PK and OS_Observation_FK cannot be cleared through the
                            // indexer. Unlike the PrimaryKey setter, this path does not rebuild
                            // the EntityKey.
                            m_object[0].OS_PK = (Guid)value;
                            break;

                        case 2:
                            m_object[0].OS_Observation_FK = (Guid)value;
                            break;

                        case 3:
                            m_object[0].OS_Statistics_REF = (Guid?)value;
                            break;

                        case 4:
                            // Text fields go through CoreLib.ToString with a length argument set
                            // per column: 10 for OS_Type, 50 for method and visa, 100 for text and
                            // 2000 for memo.
                            m_object[0].OS_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;

                        case 5:
                            m_object[0].OS_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case 6:
                            m_object[0].OS_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;

                        case 7:
                            m_object[0].OS_ValuationData = (DateTime?)value;
                            break;

                        case 8:
                            m_object[0].OS_ValuatorVisa = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case 9:
                            m_object[0].OS_Profile_REF = (Guid?)value;
                            break;

                        case 10:
                            // Each decimal? case works the same way: null clears the field, a
                            // boxed decimal sets it, and any other boxed numeric type fails the
                            // cast.
                            m_object[0].OS_InterimGradeManu = (decimal?)value;
                            break;

                        case 11:
                            m_object[0].OS_InterimGradeAuto = (decimal?)value;
                            break;

                        case 12:
                            m_object[0].OS_InterimScoreManu = (decimal?)value;
                            break;

                        case 13:
                            m_object[0].OS_InterimScoreAuto = (decimal?)value;
                            break;

                        case 14:
                            m_object[0].OS_DrainagePoints = (decimal?)value;
                            break;

                        case 15:
                            m_object[0].OS_WasteWaterPoints = (decimal?)value;
                            break;

                        case 16:
                            m_object[0].OS_ProtAreaPoints = (decimal?)value;
                            break;

                        case 17:
                            m_object[0].OS_GroundWaterPoints = (decimal?)value;
                            break;

                        case 18:
                            m_object[0].OS_SoilTypePoints = (decimal?)value;
                            break;

                        case 19:
                            m_object[0].OS_ClockPositionPoints = (decimal?)value;
                            break;

                        case 20:
                            m_object[0].OS_AtJointPoints = (decimal?)value;
                            break;

                        case 21:
                            m_object[0].OS_DefectDensity = (decimal?)value;
                            break;

                        case 22:
                            m_object[0].OS_DefectLength = (decimal?)value;
                            break;

                        case 23:
                            m_object[0].OS_ChannelFactorPoints = (decimal?)value;
                            break;

                        case 24:
                            m_object[0].OS_HydraulicsFactorPoints = (decimal?)value;
                            break;

                        case 25:
                            m_object[0].OS_SewageFactorPoints = (decimal?)value;
                            break;

                        case 26:
                            m_object[0].OS_YearBuiltFactorPoints = (decimal?)value;
                            break;

                        case 27:
                            m_object[0].OS_OverlapFactorPoints = (decimal?)value;
                            break;

                        case 28:
                            m_object[0].OS_FinalGradeManu = (decimal?)value;
                            break;

                        case 29:
                            m_object[0].OS_FinalGradeAuto = (decimal?)value;
                            break;

                        case 30:
                            m_object[0].OS_FinalScoreManu = (decimal?)value;
                            break;

                        case 31:
                            m_object[0].OS_FinalScoreAuto = (decimal?)value;
                            break;

                        case 32:
                            // OS_Control is a long?, so a boxed int such as 1 fails here. The
                            // value must be boxed as a long, for example 1L.
                            m_object[0].OS_Control = (long?)value;
                            break;

                        case 33:
                            m_object[0].OS_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                            break;

                        case 34:
                            m_object[0].OS_SortOrder = (int?)value;
                            break;

                        case 35:
                            m_object[0].OS_SysData = (Decimal?)value;
                            break;

                        case 36:
                            m_object[0].OS_Deleted = (DateTime?)value;
                            break;

                        case 37:
                            m_object[0].OS_TimeStamp = (DateTime?)value;
                            break;

                        case 38:
                            m_object[0].V_OS_DefectLengthScoreManu = (decimal?)value;
                            break;

                        case 39:
                            m_object[0].V_OS_DefectLengthScoreAuto = (decimal?)value;
                            break;

                        default:
                            throw new Exception("NODOBSSTAT[" + fieldNo.ToString() + "] ist unbekannt!");
                    }
                }
                catch (Exception e)
                {
                    // Every failure, whether a cast, a missing row or an unknown number, reaches
                    // the caller as an exception; the catch only rethrows it.
                    throw e;
                }
            }
        }

        public override object this[String fieldName]
        {
            get
            {
                // Matching uses the upper-cased name, so "os_type", "OS_Type" and the OS_TYPE
                // constant all select the same column. A null name throws NullReferenceException
                // before any case is tested.
                switch (fieldName.ToUpper())
                {
                    case "OS_PK":
                        return m_object[0].OS_PK;

                    case "OS_OBSERVATION_FK":
                        return m_object[0].OS_Observation_FK;

                    case "OS_STATISTICS_REF":
                        return m_object[0].OS_Statistics_REF;

                    case "OS_TYPE":
                        return m_object[0].OS_Type;

                    case "OS_VALUATIONMETHOD":
                        return m_object[0].OS_ValuationMethod;

                    case "OS_VALUATIONTEXT":
                        return m_object[0].OS_ValuationText;

                    case "OS_VALUATIONDATA":
                        return m_object[0].OS_ValuationData;

                    case "OS_VALUATORVISA":
                        return m_object[0].OS_ValuatorVisa;

                    case "OS_PROFILE_REF":
                        return m_object[0].OS_Profile_REF;

                    case "OS_INTERIMGRADEMANU":
                        return m_object[0].OS_InterimGradeManu;

                    case "OS_INTERIMGRADEAUTO":
                        return m_object[0].OS_InterimGradeAuto;

                    case "OS_INTERIMSCOREMANU":
                        return m_object[0].OS_InterimScoreManu;

                    case "OS_INTERIMSCOREAUTO":
                        return m_object[0].OS_InterimScoreAuto;

                    case "OS_DRAINAGEPOINTS":
                        return m_object[0].OS_DrainagePoints;

                    case "OS_WASTEWATERPOINTS":
                        return m_object[0].OS_WasteWaterPoints;

                    case "OS_PROTAREAPOINTS":
                        return m_object[0].OS_ProtAreaPoints;

                    case "OS_GROUNDWATERPOINTS":
                        return m_object[0].OS_GroundWaterPoints;

                    case "OS_SOILTYPEPOINTS":
                        return m_object[0].OS_SoilTypePoints;

                    case "OS_CLOCKPOSITIONPOINTS":
                        return m_object[0].OS_ClockPositionPoints;

                    case "OS_ATJOINTPOINTS":
                        return m_object[0].OS_AtJointPoints;

                    case "OS_DEFECTDENSITY":
                        return m_object[0].OS_DefectDensity;

                    case "OS_DEFECTLENGTH":
                        return m_object[0].OS_DefectLength;

                    case "OS_CHANNELFACTORPOINTS":
                        return m_object[0].OS_ChannelFactorPoints;

                    case "OS_HYDRAULICSFACTORPOINTS":
                        return m_object[0].OS_HydraulicsFactorPoints;

                    case "OS_SEWAGEFACTORPOINTS":
                        return m_object[0].OS_SewageFactorPoints;

                    case "OS_YEARBUILTFACTORPOINTS":
                        return m_object[0].OS_YearBuiltFactorPoints;

                    case "OS_OVERLAPFACTORPOINTS":
                        return m_object[0].OS_OverlapFactorPoints;

                    case "OS_FINALGRADEMANU":
                        return m_object[0].OS_FinalGradeManu;

                    case "OS_FINALGRADEAUTO":
                        return m_object[0].OS_FinalGradeAuto;

                    case "OS_FINALSCOREMANU":
                        return m_object[0].OS_FinalScoreManu;

                    case "OS_FINALSCOREAUTO":
                        return m_object[0].OS_FinalScoreAuto;

                    case "OS_CONTROL":
                        return m_object[0].OS_Control;

                    case "OS_MEMO":
                        return m_object[0].OS_Memo;

                    case "OS_SORTORDER":
                        return m_object[0].OS_SortOrder;

                    case "OS_SYSDATA":
                        return m_object[0].OS_SysData;

                    case "OS_DELETED":
                        return m_object[0].OS_Deleted;

                    case "OS_TIMESTAMP":
                        return m_object[0].OS_TimeStamp;

                    case "V_OS_DEFECTLENGTHSCOREMANU":
                        return m_object[0].V_OS_DefectLengthScoreManu;

                    case "V_OS_DEFECTLENGTHSCOREAUTO":
                        return m_object[0].V_OS_DefectLengthScoreAuto;

                }
                // Any name that matches no case falls out of the switch and throws here, with the
                // name as given in the message.
                throw new Exception("NODOBSSTAT[" + fieldName + "] ist unbekannt!");
            }
            set
            {
                try
                {
                    // Works the same way as the numbered setter: the name is upper-cased, each
                    // case casts to the column type, and errors are rethrown.
                    switch (fieldName.ToUpper())
                    {
                        // PRIMARY KEY
                        case "OS_PK":
                            // Setting OS_PK by name does not rebuild the EntityKey either. Only
                            // the PrimaryKey property does that.
                            m_object[0].OS_PK = (Guid)value;
                            break;

                        case "OS_OBSERVATION_FK":
                            m_object[0].OS_Observation_FK = (Guid)value;
                            break;

                        case "OS_STATISTICS_REF":
                            m_object[0].OS_Statistics_REF = (Guid?)value;
                            break;

                        case "OS_TYPE":
                            // The same length arguments apply as in the numbered indexer, so both
                            // paths store text in the same way.
                            m_object[0].OS_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10);
                            break;

                        case "OS_VALUATIONMETHOD":
                            m_object[0].OS_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "OS_VALUATIONTEXT":
                            m_object[0].OS_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value, 100);
                            break;

                        case "OS_VALUATIONDATA":
                            m_object[0].OS_ValuationData = (DateTime?)value;
                            break;

                        case "OS_VALUATORVISA":
                            m_object[0].OS_ValuatorVisa = ValvaRiaBusiness.CoreLib.ToString(value, 50);
                            break;

                        case "OS_PROFILE_REF":
                            m_object[0].OS_Profile_REF = (Guid?)value;
                            break;

                        case "OS_INTERIMGRADEMANU":
                            m_object[0].OS_InterimGradeManu = (decimal?)value;
                            break;

                        case "OS_INTERIMGRADEAUTO":
                            m_object[0].OS_InterimGradeAuto = (decimal?)value;
                            break;

                        case "OS_INTERIMSCOREMANU":
                            m_object[0].OS_InterimScoreManu = (decimal?)value;
                            break;

                        case "OS_INTERIMSCOREAUTO":
                            m_object[0].OS_InterimScoreAuto = (decimal?)value;
                            break;

                        case "OS_DRAINAGEPOINTS":
                            m_object[0].OS_DrainagePoints = (decimal?)value;
                            break;

                        case "OS_WASTEWATERPOINTS":
                            m_object[0].OS_WasteWaterPoints = (decimal?)value;
                            break;

                        case "OS_PROTAREAPOINTS":
                            m_object[0].OS_ProtAreaPoints = (decimal?)value;
                            break;

                        case "OS_GROUNDWATERPOINTS":
                            m_object[0].OS_GroundWaterPoints = (decimal?)value;
                            break;

                        case "OS_SOILTYPEPOINTS":
                            m_object[0].OS_SoilTypePoints = (decimal?)value;
                            break;

                        case "OS_CLOCKPOSITIONPOINTS":
                            m_object[0].OS_ClockPositionPoints = (decimal?)value;
                            break;

                        case "OS_ATJOINTPOINTS":
                            m_object[0].OS_AtJointPoints = (decimal?)value;
                            break;

                        case "OS_DEFECTDENSITY":
                            m_object[0].OS_DefectDensity = (decimal?)value;
                            break;

                        case "OS_DEFECTLENGTH":
                            m_object[0].OS_DefectLength = (decimal?)value;
                            break;

                        case "OS_CHANNELFACTORPOINTS":
                            m_object[0].OS_ChannelFactorPoints = (decimal?)value;
                            break;

                        case "OS_HYDRAULICSFACTORPOINTS":
                            m_object[0].OS_HydraulicsFactorPoints = (decimal?)value;
                            break;

                        case "OS_SEWAGEFACTORPOINTS":
                            m_object[0].OS_SewageFactorPoints = (decimal?)value;
                            break;

                        case "OS_YEARBUILTFACTORPOINTS":
                            m_object[0].OS_YearBuiltFactorPoints = (decimal?)value;
                            break;

                        case "OS_OVERLAPFACTORPOINTS":
                            m_object[0].OS_OverlapFactorPoints = (decimal?)value;
                            break;

                        case "OS_FINALGRADEMANU":
                            m_object[0].OS_FinalGradeManu = (decimal?)value;
                            break;

                        case "OS_FINALGRADEAUTO":
                            m_object[0].OS_FinalGradeAuto = (decimal?)value;
                            break;

                        case "OS_FINALSCOREMANU":
                            m_object[0].OS_FinalScoreManu = (decimal?)value;
                            break;

                        case "OS_FINALSCOREAUTO":
                            m_object[0].OS_FinalScoreAuto = (decimal?)value;
                            break;

                        case "OS_CONTROL":
                            m_object[0].OS_Control = (long?)value;
                            break;

                        case "OS_MEMO":
                            m_object[0].OS_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000);
                            break;

                        case "OS_SORTORDER":
                            m_object[0].OS_SortOrder = (int?)value;
                            break;

                        case "OS_SYSDATA":
                            m_object[0].OS_SysData = (Decimal?)value;
                            break;

                        case "OS_DELETED":
                            m_object[0].OS_Deleted = (DateTime?)value;
                            break;

                        case "OS_TIMESTAMP":
                            m_object[0].OS_TimeStamp = (DateTime?)value;
                            break;

                        case "V_OS_DEFECTLENGTHSCOREMANU":
                            m_object[0].V_OS_DefectLengthScoreManu = (decimal?)value;
                            break;

                        case "V_OS_DEFECTLENGTHSCOREAUTO":
                            m_object[0].V_OS_DefectLengthScoreAuto = (decimal?)value;
                            break;

                        default:
                            throw new Exception("NODOBSSTAT[" + fieldName + "] ist unbekannt!");
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
        }
        #endregion ------------------------------------------------------------------------------

	    #region Konstrukturen --------------------------------------------------------------
        public NodeObsStat()
            : base(true)
        {
            // Creates a single empty row but no Guid and no EntityKey. The key is left for the
            // caller, who can set PrimaryKey, which then also builds the EntityKey.
            m_object = null;
            m_object = new NODOBSSTAT[1];
            // The row is not attached to any context, so EntityState reflects a detached entity
            // until the caller adds it.
            m_object[0] = new NODOBSSTAT();	// new object - not from database context!
            this.ObjectState = new ObjectState(true, 1);	// OK m_object created!
        }

        public NodeObsStat(NODOBSSTAT obj)
            : base(false)
        {
            // The given row is stored as element 0 without copying the reference, so changes made
            // through this wrapper show up on the entity that was passed in.
            m_object = null;
            m_object = new NODOBSSTAT[1];
            m_object[0] = obj;  // OK m_object created!
            // A null row still yields a one-element array, but the ObjectState gets a count of 0.
            // A real row gets a count of 1 and, if it has no EntityKey yet, one built from its
            // OS_PK.
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
            {
                // ensure EntityKey exists!
                if (this.EntityKey == null)
                    CreateEntityKey();
                this.ObjectState = new ObjectState(true, 1); 
            }
        }

        public NodeObsStat(NODOBSSTAT[] obj)
            : base(false)
        {
            m_object = null;
            // The array is kept as given, and its length becomes the ObjectState count. Instance
            // accessors still see only element 0; an empty array makes them throw and fall back to
            // their catch defaults.
            m_object = obj;
            if (obj == null)
                this.ObjectState = new ObjectState(true, 0);
            else
                this.ObjectState = new ObjectState(true, obj.Length);
        }

        public NodeObsStat(Exception err)
            : base(false)
        {
            m_object = null;
            // 30.10.2013 30.10.2013: initialize with a "null" Object extension - this allows PCC classes using the object properties!
            m_object = new NODOBSSTAT[1];
            // The single null element lets property getters run without a null array: Data returns
            // null, PrimaryKey returns Guid.Empty, and EntityKey falls back to the base class.
            m_object[0] = null;  // OK m_object created!
            this.ObjectState = new ObjectState(err);
        }
        #endregion ------------------------------------------------------------------------------

	    #region FindBy-Prozeduraufrufe -----------------------------------------------------
        public static NODOBSSTAT[] NODOBSSTATS(WCUSEREntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Builds an Entity SQL statement over NODOBSSTAT. The criteria and orderBy strings are
            // inserted verbatim and must be valid Entity SQL using the alias T0.
            String com = "";
            // A negative take selects the TOP form. For example, skip 0 and take -5 becomes take 5
            // and produces "SELECT VALUE TOP(5) T0 ...".
            if (take < 0)
            {
                // When skip equals the negative take, both are reset to 0 before the TOP clause is
                // built from take.
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;
                com += "SELECT VALUE TOP(" + take.ToString() + ") T0 FROM NODOBSSTAT AS T0 ";
                if( !String.IsNullOrEmpty(criteria) )
                    com += " WHERE " + criteria + " ";
            }
            else
            {
                // For a take of zero or more, no TOP clause is written; any limit is applied later
                // through Skip and Take.
                com += "SELECT VALUE T0 FROM NODOBSSTAT AS T0 ";
                if (!String.IsNullOrEmpty(criteria))
                    com += " WHERE " + criteria + " ";
                com += " ";
            }
            // 04.10.2013: if using skip(take) then some orderBy must be specified!
            if ((String.IsNullOrEmpty(orderBy)) && ((skip > 0) || (take > 0)))
                orderBy = " T0.OS_PK";
            // Paging needs a defined order, so when skip or take is positive and no order is
            // given, T0.OS_PK is used as the default. Without paging, an empty orderBy leaves the
            // statement unordered.
            if (!String.IsNullOrEmpty(orderBy))
                com += " ORDER BY " + orderBy;

            // The query uses the shared BaseObjects.MergeOption, so the tracking of returned rows
            // depends on that setting and not on this method.
            ObjectQuery<NODOBSSTAT> ok = new ObjectQuery<NODOBSSTAT>(com, ent, BaseObjects.MergeOption);

            // The paging branches work like this. Skip 10 with take 20 returns rows 11 to 30 of
            // the ordered result. Skip 10 with take 0 returns everything after the first 10.
            // Otherwise all rows are returned.
            if ((skip >= 0) && (take > 0))
                return ok.Skip<NODOBSSTAT>(skip).Take(take).ToArray();
            else if (skip > 0)
                return ok.Skip<NODOBSSTAT>(skip).ToArray();
            else
                return ok.ToArray();
        }

        #endregion ------------------------------------------------------------------------------

	    #region Findfunktionen Datenzugriff ------------------------------------------------

        // FindByPK entspricht FindByKey!
        public static NODOBSSTAT FindByPK(WCUSEREntities ent, Guid pk)
        {
            object o = null;
            // TryGetObjectByKey looks in the context's tracked objects first and then in the
            // store. A missing key returns null instead of throwing.
            if (ent.TryGetObjectByKey(new EntityKey("WCUSEREntities.NODOBSSTAT", "OS_PK", pk), out o))
                return (NODOBSSTAT)o;
            else
                return null;
        }

        public static int MaxSortOrder(WCUSEREntities ent)
        {
            // Uses a non-tracking TOP 1 query only to test whether the table has any rows at all.
            ObjectQuery<NODOBSSTAT> t = new ObjectQuery<NODOBSSTAT>("SELECT VALUE T0 FROM NODOBSSTAT AS T0", ent, MergeOption.NoTracking).Top("1");
            // With no rows, Count() on the empty set gives 0. Otherwise the largest OS_SortOrder
            // is returned, and null sort orders are counted as 0.
            if (t.Count() == 0)
            {
                // there is no existing row!
                return ent.NODOBSSTAT.Count();
            }
            else
            {
                // there are existing rows!
                return ent.NODOBSSTAT.Select(r => r.OS_SortOrder).Max().GetValueOrDefault();
            }
        }


        public static int Count(WCUSEREntities ent, String criteria)
        {
            // Counts rows with an Entity SQL COUNT. The criteria text is appended verbatim, and
            // without it every row is counted.
            String com = "SELECT COUNT(*) AS [CNT] FROM NODOBSSTAT ";
            if( !String.IsNullOrEmpty(criteria) )
                com += " WHERE " + criteria + " ";
            com += " ";
            ObjectQuery<int> ok = new ObjectQuery<int>(com, ent, MergeOption.NoTracking);
            // The COUNT query yields exactly one value, so element 0 of the result is the count.
            return ok.ToArray()[0];
        }

        #endregion ------------------------------------------------------------------------------

        #region Createfunktionen Datenzugriff ----------------------------------------------
        #endregion ------------------------------------------------------------------------------

        #region Cast -----------------------------------------------------------------------
        public static NodeObsStat Cast(NODOBSSTAT obj)
        {
            // Works exactly like the single-row constructor, so a null argument gives a wrapper
            // with an ObjectState count of 0.
            return new NodeObsStat(obj);
        }
        #endregion ------------------------------------------------------------------------------

        /// <summary>
        /// ToString routine returns the table name as text.
        /// </summary>
        public override String ToString()
        {
            // Returns the fixed Name value, "NODOBSSTAT", for every instance.
            return this.Name;
        }

        public new System.Type GetType()
        {
            // This hides object.GetType with new instead of overriding it, so it only takes effect
            // when the call is made through a NodeObsStat-typed reference. Through a base-typed
            // reference, the runtime type is returned instead.
            return typeof(NodeObsStat);
        }

        /// <summary>
        /// List of all public properties describing the various fields of the object. Mainly used for lookup.
        /// </summary>
        /// <returns>PropertyInfo array of public properties.</returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            // Reads the properties of the entity type, not of this wrapper, so the result lists
            // entity columns.
            PropertyInfo[] m = typeof(NODOBSSTAT).GetProperties();
            // Keeps only names beginning with "OS_". This drops the two V_OS_ fields and any
            // entity members without that prefix.
            return m.Where(r => r.Name.StartsWith("OS_")).ToArray();
        }

        /// <summary>
        /// Method to generate the entity key moved from the constructor to prevent EntityKey errors when constructing.
        /// </summary>
        private void CreateEntityKey()
        {
            // Builds the key by hand from the container name "WCUSEREntities", the entity set name
            // "NODOBSSTAT" and the single key member OS_PK. These must match the names that
            // FindByPK passes to its EntityKey.
            var k = new EntityKey();
            k.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            k.EntitySetName = typeof(NODOBSSTAT).Name;
            // The value comes from PrimaryKey, so callers must set OS_PK before calling this
            // method. With no row present, the key holds Guid.Empty.
            k.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("OS_PK", this.PrimaryKey) };
            // The EntityKey setter swallows errors, so a failed assignment here does not stop
            // construction.
            this.EntityKey = k;
        }

        internal override int MaxSortOrder(System.Data.Entity.Core.Objects.ObjectContext ent)
        {
            // The context is cast to WCUSEREntities before the static overload runs. Passing any
            // other ObjectContext type throws InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }

    }
}
