/*
 * Wraps one or more LSSTAT entity rows in a business object derived from BaseObjects, and adds
 * static helpers that load, count and look up LSSTAT rows through a WCUSEREntities context. The
 * constructors fill m_object, and every instance property and both indexers read or write only its
 * first slot, so a multi-row wrapper shows its first row as the current one. CreateEntityKey
 * builds the Entity Framework key from STA_PK, and it runs again whenever PrimaryKey is set. The
 * lookups by type and by inspection search the context's tracked entries before they query the
 * store, so unsaved additions and pending deletions decide the result first. Paging, filtering and
 * counting build Entity SQL text over the alias OBJ from caller-supplied clauses.
 */
#region Using

using System;
using System.Linq;



using TORLATIX.ValvaRia.Data.EF;
using static TORLATIX.ValvaRia.Data.ValvaRiaData.TABLES;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Reflection;
using System.Runtime.Serialization;

#endregion

using System.Data.Entity;
using System.Data.Entity.Core;
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// "LSSTAT"
	/// 
	/// </summary>
	/// <remarks>
	/// This is the BusinessObject Class Definition. It provides some basic access functions.
	/// </remarks>
	[Serializable]
    [DataContract]
    [DefaultProperty("Name")]
    public sealed class LsStatistics : BaseObjects
    {
        #region Constants

        /// <summary>
        /// OBJECT_NAME holds the wrapper class name and TABLE_NAME the entity set name; the latter
        /// equals the LSSTAT type name that Name and CreateEntityKey read by reflection.
        /// </summary>
        public const string OBJECT_NAME = "LsStatistics";
        public const string TABLE_NAME = "LSSTAT";
        /// <summary>
        /// The column-name constants list the 45 LSSTAT columns in the same order as cases 1 to 45
        /// of the numeric indexer, so STA_PK is field 1 and STA_TimeStamp is field 45. Their
        /// upper-cased forms are the labels the string indexer switches on.
        /// </summary>
        public const string STA_PK = "STA_PK";
        public const string STA_TECHASST_REF = "STA_TechAsst_REF";
        public const string STA_LATERALSECTION_REF = "STA_LateralSection_REF";
        public const string STA_INSPECTION_FK = "STA_Inspection_FK";
        public const string STA_TYPE = "STA_Type";
        public const string STA_CATALOG_REF = "STA_Catalog_REF";
        public const string STA_PROFILE_REF = "STA_Profile_REF";
        public const string STA_TEMPLATE_REF = "STA_Template_REF";
        public const string STA_VALUATOR_REF = "STA_Valuator_REF";
        public const string STA_VALUATIONMETHOD = "STA_ValuationMethod";
        public const string STA_VALUATIONTEXT = "STA_ValuationText";
        public const string STA_VALUATIONDATE = "STA_ValuationDate";
        public const string STA_LEADINGDEFECT = "STA_LeadingDefect";
        public const string STA_LEADINGFACTOR = "STA_LeadingFactor";
        public const string STA_SURVEYLENGTH = "STA_SurveyLength";
        public const string STA_SURVEYLENGTHSCORE = "STA_SurveyLengthScore";
        public const string STA_INTERIMSCOREMANU = "STA_InterimScoreManu";
        public const string STA_INTERIMSCOREAUTO = "STA_InterimScoreAuto";
        public const string STA_INTERIMGRADEMANU = "STA_InterimGradeManu";
        public const string STA_INTERIMGRADEAUTO = "STA_InterimGradeAuto";
        public const string STA_SCOREFACTOR = "STA_ScoreFactor";
        public const string STA_SCOREFACTORVALUE = "STA_ScoreFactorValue";
        public const string STA_ADDITIONSCORE = "STA_AdditionScore";
        public const string STA_FINALSCOREMANU = "STA_FinalScoreManu";
        public const string STA_FINALSCOREAUTO = "STA_FinalScoreAuto";
        public const string STA_FINALGRADEMANU = "STA_FinalGradeManu";
        public const string STA_FINALGRADEAUTO = "STA_FinalGradeAuto";
        public const string STA_FINALQUICKSCORE = "STA_FinalQuickScore";
        public const string STA_DEFECTGRADE = "STA_DefectGrade";
        public const string STA_HIGHESTSCORE = "STA_HighestScore";
        public const string STA_HIGHESTGRADE = "STA_HighestGrade";
        public const string STA_AVERAGEGRADE = "STA_AverageGrade";
        public const string STA_MANUALGRADE = "STA_ManualGrade";
        public const string STA_TOTALSCORE = "STA_TotalScore";
        public const string STA_PEAKSCORE = "STA_PeakScore";
        public const string STA_MEANSCORE = "STA_MeanScore";
        public const string STA_DEFECTCOUNT = "STA_DefectCount";
        public const string STA_DEFECTLENGTH = "STA_DefectLength";
        public const string STA_QUICKSCORE = "STA_QuickScore";
        public const string STA_CONTROL = "STA_Control";
        public const string STA_MEMO = "STA_Memo";
        public const string STA_SORTORDER = "STA_SortOrder";
        public const string STA_SYSDATA = "STA_SysData";
        public const string STA_DELETED = "STA_Deleted";
        public const string STA_TIMESTAMP = "STA_TimeStamp";

        #endregion

        /// <summary>
        /// Holds the wrapped rows. Slot 0 is the current row for every single-row accessor. It may
        /// hold null, or be the caller's own array, which is stored without a copy.
        /// </summary>
        private LSSTAT[] m_object;

        #region Constructors

        /// <summary>
        /// Constructs a new LsStatistics with a new "LSSTAT"
        /// </summary>
        public LsStatistics(string type = "UKN")
            : base(true)
        {
            // A call with no arguments binds to the parameterless constructor below, so this one
            // runs only when a type string is passed. It creates a fresh row with a new Guid key.
            m_object = new LSSTAT[1] { null };
            m_object[0] = new LSSTAT();
            // The key value must be in place before CreateEntityKey runs, because that method
            // reads it back through PrimaryKey to fill the EntityKeyMember.
            m_object[0].STA_PK = Guid.NewGuid();
            m_object[0].STA_Type = type;
            CreateEntityKey();
            // ObjectState gets 1 here, the same figure the array constructor passes as obj.Length
            // for a one-row array.
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Constructs a new LsStatistics with an empty "LSSTAT"
        /// </summary>
        public LsStatistics()
            : base(true)
        {
            // Unlike the constructor above, this one assigns no Guid, sets no type and builds no
            // entity key. A caller that sets PrimaryKey later gets the key built at that point.
            m_object = new LSSTAT[1] { null };
            m_object[0] = new LSSTAT();
            ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        /// Constructs a new LsStatistics based on the given instance of "LSSTAT"
        /// </summary>
        /// <param name="obj">The "LSSTAT"</param>
        public LsStatistics(LSSTAT obj)
            : base(false)
        {
            // Wraps an existing row. The base receives false here, where the constructors that
            // create rows pass true.
            m_object = new LSSTAT[1] { null };
            m_object[0] = obj;
            if (obj != null)
            {
                // A row the context already tracks usually carries its own key, so one is built
                // only when the row has none. The EntityKey getter reads obj.EntityKey for this
                // check.
                if (this.EntityKey == null) CreateEntityKey();
                ObjectState = new ObjectState(true, 1);
            }
            else
                ObjectState = new ObjectState(true, 0);
        }

        /// <summary>
        /// Constructs a new LsStatistics based on an array of type "LSSTAT"
        /// </summary>
        /// <param name="obj">The source array</param>
        public LsStatistics(LSSTAT[] obj)
            : base(false)
        {
            // The caller's array becomes the backing store directly. An empty array yields a count
            // of 0, and the single-row accessors then fall into their catch paths or throw,
            // depending on the member.
            m_object = obj;
            if (obj != null)
                ObjectState = new ObjectState(true, obj.Length);
            else
                ObjectState = new ObjectState(true, 0);
        }

        /// <summary>
        /// Constructs a new LsStatistics based on an  Exception
        /// </summary>
        public LsStatistics(Exception err)
            : base(false)
        {
            // An error instance keeps one null slot, so Data returns null and the guarded getters
            // return their defaults, while ObjectState carries the exception.
            m_object = new LSSTAT[1] { null };
            m_object[0] = null;
            ObjectState = new ObjectState(err);
        }
        #endregion

        #region Static Functions
        /// <summary>
        /// Gets an array of "LSSTAT" objects
        /// </summary>
        /// <param name="ent">A LINQ source that supports an ObjectQuery</param>
        /// <param name="criteria">A string in form of a WHERE clause</param>
        /// <param name="orderBy">A string in form of an ORDER BY clause</param>
        /// <param name="skip">Ignore the first n values</param>
        /// <param name="take">Only take first n values</param>
        /// <returns>An array of type "LSSTAT" based on the given criteria</returns>
        /// <remarks>
        /// The conjunction <i>WHERE</i> is not part of <paramref name="criteria"/>
        /// The conjunction <i>ORDER BY</i> is not part of <paramref name="orderBy"/>
        /// if <paramref name="take"/> less than zero, <paramref name="take"/> get multiplicated with -1!
        /// </remarks>
        public static LSSTAT[] LSSTATS(WCUSEREntities ent, String criteria, String orderBy, Int32 skip, Int32 take)
        {
            // When a page is requested without an order, rows are sorted by OBJ.STA_Type so that
            // Skip and Take work on a defined sequence. The criteria and orderBy texts must
            // therefore refer to the alias OBJ.
            if (string.IsNullOrEmpty(orderBy) && (skip > 0 || take != 0))
                orderBy = "OBJ.STA_Type";

            string strCommand = "";
            // A negative take selects a server-side TOP. For example, skip 0 and take -10 makes
            // take 10, builds "Select value Top (10) OBJ", and the final branch then applies
            // Skip(0).Take(10).
            if (take < 0)
            {
                // When skip equals a negative take, for example both -5, both become 0. The
                // command then reads Top (0), and the last branch returns that query unchanged.
                if (skip == take)
                    skip = take = 0;
                else
                    take *= -1;
                strCommand += "Select value Top (" + take.ToString() + ") OBJ ";
                strCommand += " from LSSTAT AS OBJ ";
                if (!string.IsNullOrEmpty(criteria)) strCommand += " where " + criteria + " ";
            }
            else
            {
                // With take zero or positive, no TOP is emitted, and paging is left to the LINQ
                // Skip and Take calls below.
                strCommand += "Select value OBJ ";
                strCommand += " from LSSTAT AS OBJ ";
                if (!string.IsNullOrEmpty(criteria)) strCommand += " where " + criteria + " ";
                strCommand += " ";
            }
            if (!string.IsNullOrEmpty(orderBy)) strCommand += " order by " + orderBy;
            // The merge option is the shared BaseObjects.MergeOption, so loaded rows are tracked
            // or merged by the context according to that setting.
            ObjectQuery<LSSTAT> query = new ObjectQuery<LSSTAT>(strCommand, ent, BaseObjects.MergeOption);

            // The non-short-circuit & evaluates both tests. Take 10 with skip 5 returns rows 6 to
            // 15 of the ordered set. Take 0 with skip 5 skips five rows and returns the rest. Take
            // 0 with skip 0 returns every matching row.
            if ((skip >= 0) & (take > 0))
                return query.Skip(skip).Take(take).ToArray();
            else if (skip > 0)
                return query.Skip(skip).ToArray();
            else
                return query.ToArray();
        }

        /// <summary>
        /// Returns ONE "LSSTAT" instance based on the given criteria
        /// </summary>
        /// <param name="ent">A LINQ source that supports an ObjectQuery</param>
        /// <param name="type">The type of the LSSTAT</param>
        /// <returns>An instance of type "LsStatistics <c>null</c> otherwise</returns>
        /// <remarks>See <b>["LSSTAT"]</b></remarks>
        public static LSSTAT FindByType(WCUSEREntities ent, string type)
        {
            // A null or empty type returns null before the context is touched.
            if (string.IsNullOrEmpty(type)) return null;

            // All four tracked states are requested, so rows added but not saved are found, and
            // rows marked for deletion can shadow the store copy.
            IEnumerable<ObjectStateEntry> coll = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted);

            // The filter compares exact runtime types, so only entries whose entity is exactly
            // LSSTAT are kept.
            coll = coll.Where(r => r.Entity.GetType().Equals(typeof(LSSTAT)));

            LSSTAT lsstat1;
            foreach (ObjectStateEntry r1 in coll)
            {
                lsstat1 = (LSSTAT)r1.Entity;
                // The comparison ignores case, so "abc" matches "ABC". The first matching entry
                // ends the loop. If that entry is marked Deleted the result is null, even when
                // another tracked or stored row has the same type.
                if (type.Equals(lsstat1.STA_Type, StringComparison.OrdinalIgnoreCase))
                    if (r1.State == EntityState.Deleted)
                        return null;
                    else
                        return lsstat1;
            }

            // The store is queried only when no tracked entry matched. FirstOrDefault returns null
            // when nothing matches.
            return ent.LSSTAT.Where(r => r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase)).
                FirstOrDefault();
        }

        /// <summary>
        /// Returns ONE "LSSTAT" instance based on the given criteria
        /// </summary>
        /// <param name="ent">A LINQ source that supports an ObjectQuery</param>
        /// <param name="inspection">The pk of the Inspection</param>
        /// <param name="type">The type of the LSSTAT</param>
        /// <returns>An instance of type "LsStatistics <c>null</c> otherwise</returns>
        /// <remarks>See <b>["LSSTAT"]</b></remarks>
        public static LSSTAT FindByInspectionAndType(WCUSEREntities ent, Guid inspection, string type)
        {
            // A null or empty type returns null even when the inspection key is valid.
            if (string.IsNullOrEmpty(type)) return null;

            IEnumerable<ObjectStateEntry> coll = ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted);

            coll = coll.Where(r => r.Entity.GetType().Equals(typeof(LSSTAT)));

            LSSTAT lsstat1;
            foreach (ObjectStateEntry r1 in coll)
            {
                lsstat1 = (LSSTAT)r1.Entity;
                // Both the inspection key and the case-insensitive type must match. As in
                // FindByType, a matching entry in the Deleted state makes the method return null
                // rather than look further.
                if (lsstat1.STA_Inspection_FK == inspection && type.Equals(lsstat1.STA_Type, StringComparison.OrdinalIgnoreCase))
                    if (r1.State == EntityState.Deleted)
                        return null;
                    else
                        return lsstat1;
            }

            // The store fallback applies the same two conditions and yields the first matching row
            // or null.
            return ent.LSSTAT.Where(r => r.STA_Inspection_FK == inspection && r.STA_Type.Equals(type, StringComparison.OrdinalIgnoreCase)).
                FirstOrDefault();
        }
        #endregion

        #region Overrided Services
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options)
        {
            if ((options & 0x1) > 0)
            {
            }
            // The result comes from DeleteUndo, with the context, object, undo point, user,
            // workstation and options all passed on unchanged.
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options);
        }

        #endregion

        #region service join
        public override DOCU[] DOCUMENTS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Delegates to the base implementation with the same criteria, order and paging
            // arguments.
            return base.DOCUMENTS(criteria, orderBy, skip, take);
        }

        public override DocuX AddDocument(Docu obj, bool exclusive)
        {
            // Delegates to the base implementation with the same document and exclusivity flag.
            return base.AddDocument(obj, exclusive);
        }


        #endregion

        #region public Properties

        [DataMember]
        public override string Name
        {
            get
            {
                // The name is always the entity type name, and the setter discards any value, so
                // Name, ToString and NameGuid all depend on this fixed text.
                return typeof(LSSTAT).Name;
            }
            set { }
        }

        [DataMember]
        public override Guid? NameGuid
        {
            get
            {
                // Looks up a public static field on WCUSERGuid whose name equals Name. The field
                // value's text is parsed into a Guid, which throws FormatException if the text is
                // not a Guid. When no such field exists the result is null.
                FieldInfo f = typeof(WCUSERGuid).GetField(Name);
                if (f != null)
                    return new Guid(f.GetValue(typeof(WCUSERGuid)).ToString());
                else
                    return null;
            }
            set { }
        }

        /// <summary>
        /// Returns or sets the associated EntityKey
        /// </summary>
        /// <returns></returns>
        [DataMember]
        [Browsable(false)]
        public override EntityKey EntityKey
        {
            get
            {
                try
                {
                    // Any failure reading slot 0, such as a null array, an empty array or a null
                    // row, falls back to the key stored by the base class.
                    return m_object[0].EntityKey;
                }
                catch
                {
                    return base.EntityKey;
                }
            }
            set
            {
                try
                {
                    // Failures are swallowed, so on an instance without a row the assignment is
                    // lost, and CreateEntityKey then has no visible effect.
                    m_object[0].EntityKey = value;
                }
                catch { }
            }
        }

        [Browsable(false)]
        [ReadOnly(true)]
        [DataMember]
        public override System.Data.Entity.EntityState EntityState
        {
            get
            {
                try
                {
                    // Reports the row's own change-tracking state. When no row is present, the
                    // base class value is returned instead.
                    return m_object[0].EntityState;
                }
                catch { return base.EntityState; }
            }
            set { }
        }

        // the object stub
        [Browsable(false)]
        public override object[] Object
        {
            get
            {
                // Exposes the live backing array, and the setter ignores assignments. Callers that
                // change elements through this array change the wrapped rows themselves.
                return m_object;
            }
            set
            { }
        }

        /// <summary>
        /// Returns ONE instance of Type LSSTAT 
        /// </summary>
        /// <returns>ONE object LSSTAT</returns>
        [DataMember]
        public LSSTAT Data
        {
            get
            {
                try
                {
                    // Returns null for a null array, and through the catch also for an empty one.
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
                    // Replaces only slot 0. The other elements and the ObjectState are left as
                    // they were.
                    if (m_object != null)
                        m_object[0] = value;
                }
                catch { }
            }
        }


        /// <summary>
        /// Returns or sets the set of objects as an array. 
        /// </summary>
        /// <remarks>We only sets the type of the elements</remarks>
        [DataMember]
        public LSSTAT[] DataSet
        {
            get
            {
                // The getter and setter pass the array reference straight through. Setting it
                // swaps the whole backing store, and ObjectState is not recomputed here.
                return m_object;
            }
            set
            {
                m_object = value;
            }
        }
        /// <summary>
        /// Returns or sets the PrimaryKey of the underlaying LSSTAT object
        /// </summary>
        /// <remarks>
        /// This function returns the primary key value als GUID. To create an general key for all types 
        /// of primary keys we implemented a string based key. Those string based keyes are not used within
        /// ValvaRiaBusiness
        /// </remarks>
        /// <returns>Primary key of the LSSTAT of type Guid</returns>
        [DataMember]
        public override System.Guid PrimaryKey
        {
            get
            {
                try
                {
                    // Guid.Empty signals that no row was available.
                    return m_object[0].STA_PK;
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
                    // Rebuilding the entity key right after the new value keeps the EntityKey in
                    // step with STA_PK. If the row is missing, the exception is swallowed and
                    // neither step takes effect.
                    m_object[0].STA_PK = value;
                    CreateEntityKey();
                }
                catch { }
            }
        }

        [DataMember]
        public override int SortOrder
        {
            get
            {
                try
                {
                    // A null STA_SortOrder makes .Value throw InvalidOperationException, which is
                    // caught, so both a null field and a missing row read as 0.
                    return m_object[0].STA_SortOrder.Value;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // This setter has no guard, so on an instance without a row it throws.
                m_object[0].STA_SortOrder = value;
            }
        }

        [DataMember]
        public override decimal? SysData
        {
            get
            {
                try
                {
                    // A null STA_SysData throws on .Value and is caught, so the result is null in
                    // that case as well as when no row exists.
                    return m_object[0].STA_SysData.Value;
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                // Unguarded like SortOrder, so it throws when slot 0 holds no row.
                m_object[0].STA_SysData = value;
            }
        }

    /// <summary>
    /// Seen als <b>De</b>leted<b>d</b>
    /// </summary>
    [DataMember]
    public override DateTime? Deleted
    {
      get
      {
        try
        {
          // Returns the nullable deletion timestamp as stored. It returns null only when the field
          // is null or no row is present.
          return m_object[0].STA_Deleted;
        }
        catch
        {
          return null;
        }
      }
      set
      {
        try
        {
          // Failures are swallowed, so a wrapper without a row silently ignores the value.
          m_object[0].STA_Deleted = value;
        }
        catch { }
      }
    }

    [DataMember]
    public override bool Found
    {
      get
      {
        // True only when a row is present and the base reports it as not insertable. A freshly
        // built row that is still insertable therefore reads as not found.
        return ((this.Data != null) && !this.Insertable);
      }
      set
      {
        // The value goes to the base class, but the getter above computes its result without
        // reading it.
        base.Found = value;
      }
    }

        /// <summary>
    /// Seen als <b>Ti</b>me<b>S</b>tamp
    /// </summary>
    [DataMember]
    public override DateTime? TimeStamp
    {
      get
      {
        try
        {
          // Returns the nullable timestamp column, or null when no row is present.
          return m_object[0].STA_TimeStamp;
        }
        catch
        {
          return null;
        }
      }
      set
      {
        try
        {
          // As with Deleted, a missing row makes the assignment a silent no-op.
          m_object[0].STA_TimeStamp = value;
        }
        catch { }
      }
    }

        /// <summary>
        /// Returns or sets ONE  field of a LSSTAT. 
        /// </summary>
        /// <remarks> It's sometimes easier to invoke this function to get the desired information.
        /// </remarks>
        /// <param name="fieldNo">Constant number to field "LSSTAT"</param>
        /// <exception cref="System.Exception">Invalid Parameter "fieldNo": +fieldNo.ToString()</exception>
        /// <value>Returns or sets an object.</value>
        /// <remarks>
        /// For each field in "LSSTAT" there is a constant declared. See <b>["LSSTAT"]</b>
        /// </remarks>
        public override Object this[int fieldNo]
        {
            get
            {
                // The getter has no catch, so a null or missing row raises the runtime exception
                // directly. Numbers outside 1 to 45 throw the generic Exception below.
                switch (fieldNo)
                {
                    case 1: return m_object[0].STA_PK;
                    case 2: return m_object[0].STA_TechAsst_REF;
                    case 3: return m_object[0].STA_LateralSection_REF;
                    case 4: return m_object[0].STA_Inspection_FK;
                    case 5: return m_object[0].STA_Type;
                    case 6: return m_object[0].STA_Catalog_REF;
                    case 7: return m_object[0].STA_Profile_REF;
                    case 8: return m_object[0].STA_Template_REF;
                    case 9: return m_object[0].STA_Valuator_REF;
                    case 10: return m_object[0].STA_ValuationMethod;
                    case 11: return m_object[0].STA_ValuationText;
                    case 12: return m_object[0].STA_ValuationDate;
                    case 13: return m_object[0].STA_LeadingDefect;
                    case 14: return m_object[0].STA_LeadingFactor;
                    case 15: return m_object[0].STA_SurveyLength;
                    case 16: return m_object[0].STA_SurveyLengthScore;
                    case 17: return m_object[0].STA_InterimScoreManu;
                    case 18: return m_object[0].STA_InterimScoreAuto;
                    case 19: return m_object[0].STA_InterimGradeManu;
                    case 20: return m_object[0].STA_InterimGradeAuto;
                    case 21: return m_object[0].STA_ScoreFactor;
                    case 22: return m_object[0].STA_ScoreFactorValue;
                    case 23: return m_object[0].STA_AdditionScore;
                    case 24: return m_object[0].STA_FinalScoreManu;
                    case 25: return m_object[0].STA_FinalScoreAuto;
                    case 26: return m_object[0].STA_FinalGradeManu;
                    case 27: return m_object[0].STA_FinalGradeAuto;
                    case 28: return m_object[0].STA_FinalQuickScore;
                    case 29: return m_object[0].STA_DefectGrade;
                    case 30: return m_object[0].STA_HighestScore;
                    case 31: return m_object[0].STA_HighestGrade;
                    case 32: return m_object[0].STA_AverageGrade;
                    case 33: return m_object[0].STA_ManualGrade;
                    case 34: return m_object[0].STA_TotalScore;
                    case 35: return m_object[0].STA_PeakScore;
                    case 36: return m_object[0].STA_MeanScore;
                    case 37: return m_object[0].STA_DefectCount;
                    case 38: return m_object[0].STA_DefectLength;
                    case 39: return m_object[0].STA_QuickScore;
                    case 40: return m_object[0].STA_Control;
                    case 41: return m_object[0].STA_Memo;
                    case 42: return m_object[0].STA_SortOrder;
                    case 43: return m_object[0].STA_SysData;
                    case 44: return m_object[0].STA_Deleted;
                    case 45: return m_object[0].STA_TimeStamp;
                    default: throw new Exception("Invalid Parameter \"fieldNo\": " + fieldNo.ToString() + " is out of range");
                }
            }
            set
            {
                try
                {
                    // Guid, decimal, int, long and DateTime fields are cast directly from the
                    // boxed value. A value of another type throws InvalidCastException, and null
                    // throws for the two non-nullable Guid fields 1 and 4.
                    switch (fieldNo)
                    {
                        case 1: m_object[0].STA_PK = (System.Guid)value; break;
                        case 2: m_object[0].STA_TechAsst_REF = (System.Nullable<Guid>)value; break;
                        case 3: m_object[0].STA_LateralSection_REF = (System.Nullable<Guid>)value; break;
                        case 4: m_object[0].STA_Inspection_FK = (System.Guid)value; break;
                        // Text fields go through CoreLib.ToString with a per-field number: 10 for
                        // the type and quick score, 50 or 100 for valuation and defect texts, and
                        // 2000 for the memo.
                        case 5: m_object[0].STA_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 6: m_object[0].STA_Catalog_REF = (System.Nullable<Guid>)value; break;
                        case 7: m_object[0].STA_Profile_REF = (System.Nullable<Guid>)value; break;
                        case 8: m_object[0].STA_Template_REF = (System.Nullable<Guid>)value; break;
                        case 9: m_object[0].STA_Valuator_REF = (System.Nullable<Guid>)value; break;
                        case 10: m_object[0].STA_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 11: m_object[0].STA_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case 12: m_object[0].STA_ValuationDate = (System.Nullable<System.DateTime>)value; break;
                        case 13: m_object[0].STA_LeadingDefect = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 14: m_object[0].STA_LeadingFactor = (System.Nullable<decimal>)value; break;
                        case 15: m_object[0].STA_SurveyLength = (System.Nullable<decimal>)value; break;
                        case 16: m_object[0].STA_SurveyLengthScore = (System.Nullable<decimal>)value; break;
                        case 17: m_object[0].STA_InterimScoreManu = (System.Nullable<decimal>)value; break;
                        case 18: m_object[0].STA_InterimScoreAuto = (System.Nullable<decimal>)value; break;
                        case 19: m_object[0].STA_InterimGradeManu = (System.Nullable<decimal>)value; break;
                        case 20: m_object[0].STA_InterimGradeAuto = (System.Nullable<decimal>)value; break;
                        case 21: m_object[0].STA_ScoreFactor = (System.Nullable<decimal>)value; break;
                        case 22: m_object[0].STA_ScoreFactorValue = (System.Nullable<decimal>)value; break;
                        case 23: m_object[0].STA_AdditionScore = (System.Nullable<decimal>)value; break;
                        case 24: m_object[0].STA_FinalScoreManu = (System.Nullable<decimal>)value; break;
                        case 25: m_object[0].STA_FinalScoreAuto = (System.Nullable<decimal>)value; break;
                        case 26: m_object[0].STA_FinalGradeManu = (System.Nullable<decimal>)value; break;
                        case 27: m_object[0].STA_FinalGradeAuto = (System.Nullable<decimal>)value; break;
                        case 28: m_object[0].STA_FinalQuickScore = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case 29: m_object[0].STA_DefectGrade = (System.Nullable<decimal>)value; break;
                        case 30: m_object[0].STA_HighestScore = (System.Nullable<decimal>)value; break;
                        case 31: m_object[0].STA_HighestGrade = (System.Nullable<decimal>)value; break;
                        case 32: m_object[0].STA_AverageGrade = (System.Nullable<decimal>)value; break;
                        case 33: m_object[0].STA_ManualGrade = (System.Nullable<decimal>)value; break;
                        case 34: m_object[0].STA_TotalScore = (System.Nullable<decimal>)value; break;
                        case 35: m_object[0].STA_PeakScore = (System.Nullable<decimal>)value; break;
                        case 36: m_object[0].STA_MeanScore = (System.Nullable<decimal>)value; break;
                        case 37: m_object[0].STA_DefectCount = (System.Nullable<int>)value; break;
                        case 38: m_object[0].STA_DefectLength = (System.Nullable<decimal>)value; break;
                        case 39: m_object[0].STA_QuickScore = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case 40: m_object[0].STA_Control = (System.Nullable<long>)value; break;
                        case 41: m_object[0].STA_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                        case 42: m_object[0].STA_SortOrder = (System.Nullable<int>)value; break;
                        case 43: m_object[0].STA_SysData = (System.Nullable<decimal>)value; break;
                        case 44: m_object[0].STA_Deleted = (System.Nullable<System.DateTime>)value; break;
                        case 45: m_object[0].STA_TimeStamp = (System.Nullable<System.DateTime>)value; break;
                        default: throw new Exception("Invalid Parameter \"fieldNo\": " + fieldNo.ToString() + " is out of range");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }

        public override Object this[string fieldName]
        {
            get
            {
                // The name is upper-cased before the switch, so "sta_pk", "STA_PK" and the STA_PK
                // constant all select the same column. A null name throws NullReferenceException.
                switch (fieldName.ToUpper())
                {
                    case "STA_PK": return m_object[0].STA_PK;
                    case "STA_TECHASST_REF": return m_object[0].STA_TechAsst_REF;
                    case "STA_LATERALSECTION_REF": return m_object[0].STA_LateralSection_REF;
                    case "STA_INSPECTION_FK": return m_object[0].STA_Inspection_FK;
                    case "STA_TYPE": return m_object[0].STA_Type;
                    case "STA_CATALOG_REF": return m_object[0].STA_Catalog_REF;
                    case "STA_PROFILE_REF": return m_object[0].STA_Profile_REF;
                    case "STA_TEMPLATE_REF": return m_object[0].STA_Template_REF;
                    case "STA_VALUATOR_REF": return m_object[0].STA_Valuator_REF;
                    case "STA_VALUATIONMETHOD": return m_object[0].STA_ValuationMethod;
                    case "STA_VALUATIONTEXT": return m_object[0].STA_ValuationText;
                    case "STA_VALUATIONDATE": return m_object[0].STA_ValuationDate;
                    case "STA_LEADINGDEFECT": return m_object[0].STA_LeadingDefect;
                    case "STA_LEADINGFACTOR": return m_object[0].STA_LeadingFactor;
                    case "STA_SURVEYLENGTH": return m_object[0].STA_SurveyLength;
                    case "STA_SURVEYLENGTHSCORE": return m_object[0].STA_SurveyLengthScore;
                    case "STA_INTERIMSCOREMANU": return m_object[0].STA_InterimScoreManu;
                    case "STA_INTERIMSCOREAUTO": return m_object[0].STA_InterimScoreAuto;
                    case "STA_INTERIMGRADEMANU": return m_object[0].STA_InterimGradeManu;
                    case "STA_INTERIMGRADEAUTO": return m_object[0].STA_InterimGradeAuto;
                    case "STA_SCOREFACTOR": return m_object[0].STA_ScoreFactor;
                    case "STA_SCOREFACTORVALUE": return m_object[0].STA_ScoreFactorValue;
                    case "STA_ADDITIONSCORE": return m_object[0].STA_AdditionScore;
                    case "STA_FINALSCOREMANU": return m_object[0].STA_FinalScoreManu;
                    case "STA_FINALSCOREAUTO": return m_object[0].STA_FinalScoreAuto;
                    case "STA_FINALGRADEMANU": return m_object[0].STA_FinalGradeManu;
                    case "STA_FINALGRADEAUTO": return m_object[0].STA_FinalGradeAuto;
                    case "STA_FINALQUICKSCORE": return m_object[0].STA_FinalQuickScore;
                    case "STA_DEFECTGRADE": return m_object[0].STA_DefectGrade;
                    case "STA_HIGHESTSCORE": return m_object[0].STA_HighestScore;
                    case "STA_HIGHESTGRADE": return m_object[0].STA_HighestGrade;
                    case "STA_AVERAGEGRADE": return m_object[0].STA_AverageGrade;
                    case "STA_MANUALGRADE": return m_object[0].STA_ManualGrade;
                    case "STA_TOTALSCORE": return m_object[0].STA_TotalScore;
                    case "STA_PEAKSCORE": return m_object[0].STA_PeakScore;
                    case "STA_MEANSCORE": return m_object[0].STA_MeanScore;
                    case "STA_DEFECTCOUNT": return m_object[0].STA_DefectCount;
                    case "STA_DEFECTLENGTH": return m_object[0].STA_DefectLength;
                    case "STA_QUICKSCORE": return m_object[0].STA_QuickScore;
                    case "STA_CONTROL": return m_object[0].STA_Control;
                    case "STA_MEMO": return m_object[0].STA_Memo;
                    case "STA_SORTORDER": return m_object[0].STA_SortOrder;
                    case "STA_SYSDATA": return m_object[0].STA_SysData;
                    case "STA_DELETED": return m_object[0].STA_Deleted;
                    case "STA_TIMESTAMP": return m_object[0].STA_TimeStamp;
                }
                // Any name outside the 45 labels reaches this throw, because every case returns.
                throw new Exception("Invalid Parameter \"fieldName\": " + fieldName + " is not a valid field in LSSTAT");
            }
            set
            {
                try
                {
                    // The same casts and CoreLib.ToString conversions as in the numeric setter
                    // apply here, keyed by the upper-cased name.
                    switch (fieldName.ToUpper())
                    {
                        case "STA_PK": m_object[0].STA_PK = (System.Guid)value; break;
                        case "STA_TECHASST_REF": m_object[0].STA_TechAsst_REF = (System.Nullable<Guid>)value; break;
                        case "STA_LATERALSECTION_REF": m_object[0].STA_LateralSection_REF = (System.Nullable<Guid>)value; break;
                        case "STA_INSPECTION_FK": m_object[0].STA_Inspection_FK = (System.Guid)value; break;
                        case "STA_TYPE": m_object[0].STA_Type = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case "STA_CATALOG_REF": m_object[0].STA_Catalog_REF = (System.Nullable<Guid>)value; break;
                        case "STA_PROFILE_REF": m_object[0].STA_Profile_REF = (System.Nullable<Guid>)value; break;
                        case "STA_TEMPLATE_REF": m_object[0].STA_Template_REF = (System.Nullable<Guid>)value; break;
                        case "STA_VALUATOR_REF": m_object[0].STA_Valuator_REF = (System.Nullable<Guid>)value; break;
                        case "STA_VALUATIONMETHOD": m_object[0].STA_ValuationMethod = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case "STA_VALUATIONTEXT": m_object[0].STA_ValuationText = ValvaRiaBusiness.CoreLib.ToString(value, 100); break;
                        case "STA_VALUATIONDATE": m_object[0].STA_ValuationDate = (System.Nullable<System.DateTime>)value; break;
                        case "STA_LEADINGDEFECT": m_object[0].STA_LeadingDefect = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case "STA_LEADINGFACTOR": m_object[0].STA_LeadingFactor = (System.Nullable<decimal>)value; break;
                        case "STA_SURVEYLENGTH": m_object[0].STA_SurveyLength = (System.Nullable<decimal>)value; break;
                        case "STA_SURVEYLENGTHSCORE": m_object[0].STA_SurveyLengthScore = (System.Nullable<decimal>)value; break;
                        case "STA_INTERIMSCOREMANU": m_object[0].STA_InterimScoreManu = (System.Nullable<decimal>)value; break;
                        case "STA_INTERIMSCOREAUTO": m_object[0].STA_InterimScoreAuto = (System.Nullable<decimal>)value; break;
                        case "STA_INTERIMGRADEMANU": m_object[0].STA_InterimGradeManu = (System.Nullable<decimal>)value; break;
                        case "STA_INTERIMGRADEAUTO": m_object[0].STA_InterimGradeAuto = (System.Nullable<decimal>)value; break;
                        case "STA_SCOREFACTOR": m_object[0].STA_ScoreFactor = (System.Nullable<decimal>)value; break;
                        case "STA_SCOREFACTORVALUE": m_object[0].STA_ScoreFactorValue = (System.Nullable<decimal>)value; break;
                        case "STA_ADDITIONSCORE": m_object[0].STA_AdditionScore = (System.Nullable<decimal>)value; break;
                        case "STA_FINALSCOREMANU": m_object[0].STA_FinalScoreManu = (System.Nullable<decimal>)value; break;
                        case "STA_FINALSCOREAUTO": m_object[0].STA_FinalScoreAuto = (System.Nullable<decimal>)value; break;
                        case "STA_FINALGRADEMANU": m_object[0].STA_FinalGradeManu = (System.Nullable<decimal>)value; break;
                        case "STA_FINALGRADEAUTO": m_object[0].STA_FinalGradeAuto = (System.Nullable<decimal>)value; break;
                        case "STA_FINALQUICKSCORE": m_object[0].STA_FinalQuickScore = ValvaRiaBusiness.CoreLib.ToString(value, 50); break;
                        case "STA_DEFECTGRADE": m_object[0].STA_DefectGrade = (System.Nullable<decimal>)value; break;
                        case "STA_HIGHESTSCORE": m_object[0].STA_HighestScore = (System.Nullable<decimal>)value; break;
                        case "STA_HIGHESTGRADE": m_object[0].STA_HighestGrade = (System.Nullable<decimal>)value; break;
                        case "STA_AVERAGEGRADE": m_object[0].STA_AverageGrade = (System.Nullable<decimal>)value; break;
                        case "STA_MANUALGRADE": m_object[0].STA_ManualGrade = (System.Nullable<decimal>)value; break;
                        case "STA_TOTALSCORE": m_object[0].STA_TotalScore = (System.Nullable<decimal>)value; break;
                        case "STA_PEAKSCORE": m_object[0].STA_PeakScore = (System.Nullable<decimal>)value; break;
                        case "STA_MEANSCORE": m_object[0].STA_MeanScore = (System.Nullable<decimal>)value; break;
                        case "STA_DEFECTCOUNT": m_object[0].STA_DefectCount = (System.Nullable<int>)value; break;
                        case "STA_DEFECTLENGTH": m_object[0].STA_DefectLength = (System.Nullable<decimal>)value; break;
                        case "STA_QUICKSCORE": m_object[0].STA_QuickScore = ValvaRiaBusiness.CoreLib.ToString(value, 10); break;
                        case "STA_CONTROL": m_object[0].STA_Control = (System.Nullable<long>)value; break;
                        case "STA_MEMO": m_object[0].STA_Memo = ValvaRiaBusiness.CoreLib.ToString(value, 2000); break;
                        case "STA_SORTORDER": m_object[0].STA_SortOrder = (System.Nullable<int>)value; break;
                        case "STA_SYSDATA": m_object[0].STA_SysData = (System.Nullable<decimal>)value; break;
                        case "STA_DELETED": m_object[0].STA_Deleted = (System.Nullable<System.DateTime>)value; break;
                        case "STA_TIMESTAMP": m_object[0].STA_TimeStamp = (System.Nullable<System.DateTime>)value; break;
                        default: throw new Exception("Invalid Parameter \"fieldName\": " + fieldName + " is not a valid field in LSSTAT");
                    }
                }
                catch (Exception err) { throw err; }
            }
        }
        #endregion

        #region Standard Services
        /// <summary>
        /// Returns the number of object "LSSTAT" based on the given criteria
        /// </summary>
        /// <param name="ent">A LINQ source that supports an ObjectQuery</param>
        /// <param name="criteria">A string in form of a WHERE clause</param>
        /// <returns>The number of "LSSTAT"</returns>
        /// <remarks>
        /// The conjunction <i>WHERE</i> is not part of <paramref name="criteria"/>
        /// </remarks>
        public static int Count(WCUSEREntities ent, string criteria)
        {
            // Builds an Entity SQL count over the alias OBJ. The criteria text is appended without
            // its WHERE keyword and must use that alias.
            string strCommand = "Select value count(OBJ) from LSSTAT OBJ";
            if (!string.IsNullOrEmpty(criteria)) strCommand += " where " + criteria + " ";
            strCommand += " ";
            // NoTracking is enough here, because the query returns a scalar and no entities.
            ObjectQuery<int> query = new ObjectQuery<int>(strCommand, ent, MergeOption.NoTracking);
            // The count query yields exactly one value, which is the first array element.
            return query.ToArray()[0];
        }

        public static LsStatistics Cast(LSSTAT obj)
        {
            // Equivalent to the single-row constructor, so a null argument yields a wrapper with a
            // zero row count.
            return new LsStatistics(obj);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>Returns a string that represents the current object.</returns>
        /// <remarks>To generate a string that represents the current object, override the ToString method. 
        /// The default implementation returns the fully qualified type name.
        /// To display all properties of this class, try the 
        /// function currentProperties() in ValvaRiaBusiness</remarks>
        public override string ToString()
        {
            // Returns Name, so every instance prints as the entity type name whatever its
            // contents.
            return Name;
        }

        /// <summary>
        /// Return the type of current LsStatistics
        /// </summary>
        /// <returns>the type</returns>
        public Type GetType()
        {
            // This method hides object.GetType rather than overriding it. Calls through a variable
            // typed LsStatistics get this result, while calls through object or BaseObjects get
            // the runtime type as usual.
            return typeof(LsStatistics);
        }

        /// <summary>
        /// Return the properties of currents object as an array
        /// </summary>
        /// <returns>All properties as an array</returns>
        public override PropertyInfo[] GetFieldProperties()
        {
            // Keeps only LSSTAT properties whose names start with "STA_", which leaves out members
            // such as EntityKey, EntityState and any relationship properties.
            return typeof(LSSTAT).GetProperties().Where(r => r.Name.StartsWith("STA_")).ToArray();
        }

        private void CreateEntityKey()
        {
            // Builds the key by hand from the container and set names that FindByPK also uses,
            // with STA_PK as the only key member.
            EntityKey ek = new EntityKey();
            ek.EntityContainerName = typeof(WCUSEREntities).Name.ToString();
            ek.EntitySetName = typeof(LSSTAT).Name;
            ek.EntityKeyValues = new EntityKeyMember[] { new EntityKeyMember("STA_PK", PrimaryKey) };
            // Assigning through the EntityKey property stores the key on the row in slot 0. When
            // no row exists, the setter swallows the failure.
            this.EntityKey = ek;
        }
        #endregion

        #region Common Services
        /// <summary>
        /// Returns ONE "LSSTAT" instance based on the given criteria
        /// </summary>
        /// <param name="ent">A LINQ source that supports an ObjectQuery</param>
        /// <param name="pk">The primary key of the LSSTAT</param>
        /// <returns>An instance of type "LsStatistics <c>null</c> otherwise</returns>
        /// <remarks>See <b>["LSSTAT"]</b></remarks>
        public static LSSTAT FindByPK(WCUSEREntities ent, Guid pk)
        {
            Object o = null;
            // The qualified set name becomes "WCUSEREntities.LSSTAT". TryGetObjectByKey checks the
            // context's cache before the store and returns false when neither holds the key, which
            // yields null.
            if (ent.TryGetObjectByKey(new EntityKey(typeof(WCUSEREntities).Name + "." + typeof(LSSTAT).Name, "STA_PK", pk), out o))
                return (LSSTAT)o;
            else
                return null;
        }

        internal override int MaxSortOrder(ObjectContext ent)
        {
            // Casts the general context to WCUSEREntities, so passing any other ObjectContext type
            // throws InvalidCastException.
            return MaxSortOrder((WCUSEREntities)ent);
        }
        public static int MaxSortOrder(WCUSEREntities ent)
        {
          // Uses an untracked Top 1 query to test whether the set has any rows at all.
          if ((from r in new ObjectQuery<LSSTAT>("select value r from LSSTAT r order by r.STA_SortOrder desc", ent, System.Data.Entity.Core.Objects.MergeOption.NoTracking).Top(" 1") select r).Count() == 0)
            {
                // This branch runs only when the set is empty, so the count it returns is 0 under
                // the same data.
                return ent.LSSTAT.Count();
            }
            else
            {
                // Takes the highest sort order. If every STA_SortOrder is null, Max yields null
                // and GetValueOrDefault turns it into 0. For example, values 3, null and 7 give 7.
                return ent.LSSTAT.Select(r => r.STA_SortOrder).Max().GetValueOrDefault();
            }
            
        }
#endregion

    }
}
