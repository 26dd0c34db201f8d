/*
 * Defines two change-tracked entity classes, METALOG and METAOBJ, for the Entity Framework
 * ObjectContext model named WCMETAModel. Both derive from EntityObject and are marked for binary
 * and data-contract serialization. Every property keeps its value in a private backing field, and
 * each write runs the same three steps: ReportPropertyChanging, StructuralObject.SetValidValue,
 * then ReportPropertyChanged, so an attached context sees both the old and the new value. Only the
 * key setters, L_PK and OBJ_PK, skip those steps when the value is unchanged. The static Create
 * methods set the non-nullable members through their setters, so construction goes through the
 * same validation.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    
    /// <summary>
    /// No Metadoc comments were found for this entity type.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METALOG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class METALOG : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new METALOG object.
        /// </summary>
        /// <param name="l_PK">Initial value of the L_PK property.</param>
        /// <param name="l_Type">Initial value of the L_Type property.</param>
        public static METALOG CreateMETALOG(global::System.Guid l_PK, global::System.String l_Type)
        {
            // The object initializer assigns through the public setters rather than the backing
            // fields, so both values are validated and reported like any later write. L_Type is
            // required here because its setter rejects null. For example,
            // CreateMETALOG(Guid.NewGuid(), null) fails inside the L_Type setter with a
            // ConstraintException and returns no object. Every other column starts at null.
            return new METALOG{L_PK = l_PK, L_Type = l_Type};
        }

        /// <summary>
        /// Backing field for the entity key. The EdmScalarProperty attribute below marks it as the
        /// only key member of METALOG, so the context identifies a tracked METALOG instance by this
        /// value alone.
        /// </summary>
        private System.Guid _L_PK;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid L_PK
        {
            // Reads come straight from the field, with no notification and no lazy work, so
            // reading the key never affects change tracking.
            get
            {
                return _L_PK;
            }
            set
            {
                // Unlike the other setters, this one does nothing when the incoming Guid equals
                // the stored one. Re-assigning the same key, for example while filling the object
                // from a serialized copy, therefore raises no key-change notification on an
                // attached entity.
                if (_L_PK != value)
                {
					// The changing notice must come before the field is overwritten, because
					// change tracking takes the current value at this moment as the original.
					// Calling it after the assignment would record the new value as the old one.
					ReportPropertyChanging("L_PK");
                    // For a non-nullable Guid, SetValidValue passes the value through unchanged;
                    // it is kept for the same shape as the other setters.
                    _L_PK = StructuralObject.SetValidValue(value, "L_PK");
                    // The changed notice closes the pair opened above. The two calls must stay
                    // balanced, with Changing always before Changed for the same property name, or
                    // the tracker's bookkeeping for the entity goes out of step.
                    ReportPropertyChanged("L_PK");
                }
            }
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// Nullable Guid column with no constraint in the setter: null means the column holds no
        /// value, and any Guid is accepted as given.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_Database_REF;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Database_REF
        {
            get
            {
                return _L_Database_REF;
            }
            set
            {
                // There is no equality check here, so assigning the value already stored still
                // raises both notifications. On a tracked entity, the property can then count as
                // modified even though nothing changed.
                ReportPropertyChanging("L_Database_REF");
                // The property name string passed here and to both notifications must match the
                // property name exactly. Change tracking looks the member up by this string, so a
                // rename must update all three literals.
                _L_Database_REF = StructuralObject.SetValidValue(value, "L_Database_REF");
                // After this call, listeners on PropertyChanged, such as data binding, see the new
                // value already in place, because the field was set on the line before.
                ReportPropertyChanged("L_Database_REF");
            }
        }
    
        /// <summary>
        /// Another optional Guid column. Like L_Database_REF, it has no relationship wiring in this
        /// class; it is a plain scalar, and loading a related row is left to callers.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_TableDir_REF;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_TableDir_REF
        {
            get
            {
                return _L_TableDir_REF;
            }
            set
            {
                // The same unconditional Changing, assign, Changed order as the other non-key
                // setters.
                ReportPropertyChanging("L_TableDir_REF");
                _L_TableDir_REF = StructuralObject.SetValidValue(value, "L_TableDir_REF");
                ReportPropertyChanged("L_TableDir_REF");
            }
        }
    
        /// <summary>
        /// Optional Guid column. Null is allowed by both the Nullable type and the IsNullable=true
        /// mapping, so the database column must also accept NULL for saves to succeed.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_Record_REF;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Record_REF
        {
            get
            {
                return _L_Record_REF;
            }
            set
            {
                ReportPropertyChanging("L_Record_REF");
                _L_Record_REF = StructuralObject.SetValidValue(value, "L_Record_REF");
                ReportPropertyChanged("L_Record_REF");
            }
        }
    
        /// <summary>
        /// Optional Guid column, stored and reported exactly like the other nullable Guid members
        /// above.
        /// </summary>
        private System.Nullable<global::System.Guid> _L_Reference_REF;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> L_Reference_REF
        {
            get
            {
                return _L_Reference_REF;
            }
            set
            {
                ReportPropertyChanging("L_Reference_REF");
                _L_Reference_REF = StructuralObject.SetValidValue(value, "L_Reference_REF");
                ReportPropertyChanged("L_Reference_REF");
            }
        }

        /// <summary>
        /// Optional text column. The true passed to SetValidValue in its setter allows null, so
        /// clearing it with null is valid.
        /// </summary>
        private string _L_Key;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Key
        {
            get
            {
                return _L_Key;
            }
            set
            {
                ReportPropertyChanging("L_Key");
                // The boolean argument is the nullability flag. With true, a null string is stored
                // as is, and a non-null string is passed through.
                _L_Key = StructuralObject.SetValidValue(value, true, "L_Key");
                ReportPropertyChanged("L_Key");
            }
        }

        /// <summary>
        /// Backing field for the one string column of METALOG that is mapped with IsNullable=false.
        /// It stays null on a plain new METALOG() until a value is assigned, which is why the
        /// factory takes it as an argument.
        /// </summary>
        private string _L_Type;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string L_Type
        {
            get
            {
                return _L_Type;
            }
            set
            {
                ReportPropertyChanging("L_Type");
                // The false argument makes SetValidValue throw a ConstraintException for null.
                // Because the Changing notice has already been sent when it throws, the field
                // keeps its old value and the matching Changed notice is never raised.
                _L_Type = StructuralObject.SetValidValue(value, false, "L_Type");
                ReportPropertyChanged("L_Type");
            }
        }

        /// <summary>
        /// Optional text column; null accepted by the setter below.
        /// </summary>
        private string _L_Status;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Status
        {
            get
            {
                return _L_Status;
            }
            set
            {
                ReportPropertyChanging("L_Status");
                _L_Status = StructuralObject.SetValidValue(value, true, "L_Status");
                ReportPropertyChanged("L_Status");
            }
        }
    
        /// <summary>
        /// Optional date-time column. Null is passed through, and any DateTime, whatever its Kind,
        /// is stored as given.
        /// </summary>
        private Nullable<global::System.DateTime> _L_DateTime;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_DateTime
        {
            get
            {
                return _L_DateTime;
            }
            set
            {
                ReportPropertyChanging("L_DateTime");
                // For a DateTime the helper does not change the value, so any time-zone handling
                // has to happen before assignment.
                _L_DateTime = StructuralObject.SetValidValue(value, "L_DateTime");
                ReportPropertyChanged("L_DateTime");
            }
        }

        /// <summary>
        /// Optional text column, handled like L_Key: null allowed, no length check in this class.
        /// </summary>
        private string _L_User;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_User
        {
            get
            {
                return _L_User;
            }
            set
            {
                ReportPropertyChanging("L_User");
                _L_User = StructuralObject.SetValidValue(value, true, "L_User");
                ReportPropertyChanged("L_User");
            }
        }

        /// <summary>
        /// Optional text column. Any length limit comes from the database schema, not from this
        /// setter.
        /// </summary>
        private string _L_Workstation;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Workstation
        {
            get
            {
                return _L_Workstation;
            }
            set
            {
                ReportPropertyChanging("L_Workstation");
                _L_Workstation = StructuralObject.SetValidValue(value, true, "L_Workstation");
                ReportPropertyChanged("L_Workstation");
            }
        }

        /// <summary>
        /// Optional text column with the same nullable-string handling.
        /// </summary>
        private string _L_Appendix;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Appendix
        {
            get
            {
                return _L_Appendix;
            }
            set
            {
                ReportPropertyChanging("L_Appendix");
                _L_Appendix = StructuralObject.SetValidValue(value, true, "L_Appendix");
                ReportPropertyChanged("L_Appendix");
            }
        }

        /// <summary>
        /// Optional text column. It is an ordinary string property in this class with no
        /// concurrency role; the concurrency-related attribute arguments are absent from its
        /// mapping.
        /// </summary>
        private string _L_Version;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Version
        {
            get
            {
                return _L_Version;
            }
            set
            {
                ReportPropertyChanging("L_Version");
                _L_Version = StructuralObject.SetValidValue(value, true, "L_Version");
                ReportPropertyChanged("L_Version");
            }
        }
    
        /// <summary>
        /// Optional Guid column that is separate from the key L_PK; the two are never synchronized
        /// here.
        /// </summary>
        private Nullable<global::System.Guid> _L_GUID;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> L_GUID
        {
            get
            {
                return _L_GUID;
            }
            set
            {
                ReportPropertyChanging("L_GUID");
                _L_GUID = StructuralObject.SetValidValue(value, "L_GUID");
                ReportPropertyChanged("L_GUID");
            }
        }
    
        /// <summary>
        /// Optional integer column. Null and any Int32, including negatives, pass through
        /// unchanged; no range is enforced.
        /// </summary>
        private Nullable<global::System.Int32> _L_Count;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Count
        {
            get
            {
                return _L_Count;
            }
            set
            {
                ReportPropertyChanging("L_Count");
                _L_Count = StructuralObject.SetValidValue(value, "L_Count");
                ReportPropertyChanged("L_Count");
            }
        }
    
        /// <summary>
        /// Optional integer column; as with L_Count, the class sets no relation between this value
        /// and the other integer columns.
        /// </summary>
        private Nullable<global::System.Int32> _L_Start;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Start
        {
            get
            {
                return _L_Start;
            }
            set
            {
                ReportPropertyChanging("L_Start");
                _L_Start = StructuralObject.SetValidValue(value, "L_Start");
                ReportPropertyChanged("L_Start");
            }
        }
    
        /// <summary>
        /// Optional integer column. This class does not compare it with L_Start or L_Count, so a
        /// value lower than either is stored without complaint.
        /// </summary>
        private Nullable<global::System.Int32> _L_Max;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Max
        {
            get
            {
                return _L_Max;
            }
            set
            {
                ReportPropertyChanging("L_Max");
                _L_Max = StructuralObject.SetValidValue(value, "L_Max");
                ReportPropertyChanged("L_Max");
            }
        }
    
        /// <summary>
        /// Optional integer column. Zero and negative values are accepted as is.
        /// </summary>
        private Nullable<global::System.Int32> _L_Step;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_Step
        {
            get
            {
                return _L_Step;
            }
            set
            {
                ReportPropertyChanging("L_Step");
                _L_Step = StructuralObject.SetValidValue(value, "L_Step");
                ReportPropertyChanged("L_Step");
            }
        }

        /// <summary>
        /// Optional text column with nullable-string validation only.
        /// </summary>
        private string _L_Result;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Result
        {
            get
            {
                return _L_Result;
            }
            set
            {
                ReportPropertyChanging("L_Result");
                _L_Result = StructuralObject.SetValidValue(value, true, "L_Result");
                ReportPropertyChanged("L_Result");
            }
        }

        /// <summary>
        /// Optional text column. Its setter matches the other nullable strings, so large text is
        /// limited only by the mapped column.
        /// </summary>
        private string _L_Memo;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string L_Memo
        {
            get
            {
                return _L_Memo;
            }
            set
            {
                ReportPropertyChanging("L_Memo");
                _L_Memo = StructuralObject.SetValidValue(value, true, "L_Memo");
                ReportPropertyChanged("L_Memo");
            }
        }
    
        /// <summary>
        /// Optional integer column. Ordering by it is left to queries; null rows sort according to
        /// the database's NULL ordering.
        /// </summary>
        private Nullable<global::System.Int32> _L_SortOrder;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> L_SortOrder
        {
            get
            {
                return _L_SortOrder;
            }
            set
            {
                ReportPropertyChanging("L_SortOrder");
                _L_SortOrder = StructuralObject.SetValidValue(value, "L_SortOrder");
                ReportPropertyChanged("L_SortOrder");
            }
        }
    
        /// <summary>
        /// Optional decimal column. Precision and scale are not checked here, so a value with more
        /// digits than the column holds is rejected or rounded only when saved.
        /// </summary>
        private Nullable<global::System.Decimal> _L_SysData;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> L_SysData
        {
            get
            {
                return _L_SysData;
            }
            set
            {
                ReportPropertyChanging("L_SysData");
                _L_SysData = StructuralObject.SetValidValue(value, "L_SysData");
                ReportPropertyChanged("L_SysData");
            }
        }
    
        /// <summary>
        /// Optional date-time column. Setting it is a plain value change; no row is removed by this
        /// class.
        /// </summary>
        private Nullable<global::System.DateTime> _L_Deleted;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_Deleted
        {
            get
            {
                return _L_Deleted;
            }
            set
            {
                ReportPropertyChanging("L_Deleted");
                _L_Deleted = StructuralObject.SetValidValue(value, "L_Deleted");
                ReportPropertyChanged("L_Deleted");
            }
        }
    
        /// <summary>
        /// Optional date-time column. It is a normal writable property, so whatever value the
        /// caller or the database supplies is stored.
        /// </summary>
        private Nullable<global::System.DateTime> _L_TimeStamp;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> L_TimeStamp
        {
            get
            {
                return _L_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("L_TimeStamp");
                _L_TimeStamp = StructuralObject.SetValidValue(value, "L_TimeStamp");
                // Closes the last property's notice pair. METALOG declares no navigation
                // properties, so all of its data is in these scalar columns.
                ReportPropertyChanged("L_TimeStamp");
            }
        }

        #endregion

    }
    
    /// <summary>
    /// No Metadoc comments were found for this entity type.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METAOBJ")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class METAOBJ : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new METAOBJ object.
        /// </summary>
        /// <param name="oBJ_PK">Initial value of the OBJ_PK property.</param>
        /// <param name="oBJ_ProjDir_REF">Initial value of the OBJ_ProjDir_REF property.</param>
        public static METAOBJ CreateMETAOBJ(global::System.Guid oBJ_PK, global::System.Guid oBJ_ProjDir_REF)
        {
            // Sets both non-nullable Guid members through their setters. OBJ_ProjDir_REF, unlike
            // the nullable Guids in METALOG, has no null state, so the factory requires a value
            // for it.
            return new METAOBJ{OBJ_PK = oBJ_PK, OBJ_ProjDir_REF = oBJ_ProjDir_REF};
        }
        #endregion

        #region Primitive Properties

        /// <summary>
        /// Backing field for METAOBJ's only key member, mapped with EntityKeyProperty=true.
        /// </summary>
        private System.Guid _OBJ_PK;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBJ_PK
        {
            get
            {
                return _OBJ_PK;
            }
            set
            {
                // The same equality guard as L_PK: assigning the stored key again raises no
                // notifications. Any other value goes through the full Changing, assign, Changed
                // sequence.
                if (_OBJ_PK != value)
                {
					ReportPropertyChanging("OBJ_PK");
                    _OBJ_PK = StructuralObject.SetValidValue(value, "OBJ_PK");
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }

        /// <summary>
        /// A required Guid column, mapped with IsNullable=false, and the only non-key member of
        /// either class that cannot be null.
        /// </summary>
        private System.Guid _OBJ_ProjDir_REF;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBJ_ProjDir_REF
        {
            get
            {
                return _OBJ_ProjDir_REF;
            }
            set
            {
                // This setter has no equality guard, unlike the key setter above, so every
                // assignment is reported even when the Guid is unchanged.
                ReportPropertyChanging("OBJ_ProjDir_REF");
                _OBJ_ProjDir_REF = StructuralObject.SetValidValue(value, "OBJ_ProjDir_REF");
                ReportPropertyChanged("OBJ_ProjDir_REF");
            }
        }

        /// <summary>
        /// Optional text column; the true flag in its setter lets null through.
        /// </summary>
        private string _OBJ_Key;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OBJ_Key
        {
            get
            {
                return _OBJ_Key;
            }
            set
            {
                ReportPropertyChanging("OBJ_Key");
                // Nullable-string validation: null is stored, and any other string is kept as
                // given.
                _OBJ_Key = StructuralObject.SetValidValue(value, true, "OBJ_Key");
                ReportPropertyChanged("OBJ_Key");
            }
        }

        /// <summary>
        /// Optional text column. Despite being mapped as a string rather than a Guid, it is handled
        /// like any other nullable string, with no format check.
        /// </summary>
        private string _OBJ_Foreign_REF;

        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OBJ_Foreign_REF
        {
            get
            {
                return _OBJ_Foreign_REF;
            }
            set
            {
                ReportPropertyChanging("OBJ_Foreign_REF");
                _OBJ_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBJ_Foreign_REF");
                ReportPropertyChanged("OBJ_Foreign_REF");
            }
        }
    
        /// <summary>
        /// Optional integer column with no range check; null is allowed.
        /// </summary>
        private Nullable<global::System.Int32> _OBJ_SortOrder;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_SortOrder
        {
            get
            {
                return _OBJ_SortOrder;
            }
            set
            {
                ReportPropertyChanging("OBJ_SortOrder");
                _OBJ_SortOrder = StructuralObject.SetValidValue(value, "OBJ_SortOrder");
                ReportPropertyChanged("OBJ_SortOrder");
            }
        }
    
        /// <summary>
        /// Optional decimal column, the counterpart of METALOG's L_SysData, with the same
        /// pass-through handling.
        /// </summary>
        private Nullable<global::System.Decimal> _OBJ_SysData;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_SysData
        {
            get
            {
                return _OBJ_SysData;
            }
            set
            {
                ReportPropertyChanging("OBJ_SysData");
                _OBJ_SysData = StructuralObject.SetValidValue(value, "OBJ_SysData");
                ReportPropertyChanged("OBJ_SysData");
            }
        }
    
        /// <summary>
        /// Optional date-time column. Setting or clearing it changes only this value; nothing in
        /// the class filters on it.
        /// </summary>
        private Nullable<global::System.DateTime> _OBJ_Deleted;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Deleted
        {
            get
            {
                return _OBJ_Deleted;
            }
            set
            {
                ReportPropertyChanging("OBJ_Deleted");
                _OBJ_Deleted = StructuralObject.SetValidValue(value, "OBJ_Deleted");
                ReportPropertyChanged("OBJ_Deleted");
            }
        }
    
        /// <summary>
        /// Optional date-time column, written like every other property. The class never sets it
        /// itself.
        /// </summary>
        private Nullable<global::System.DateTime> _OBJ_TimeStamp;
        
        /// <summary>
        /// No Metadoc comments were found for this property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_TimeStamp
        {
            get
            {
                return _OBJ_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("OBJ_TimeStamp");
                _OBJ_TimeStamp = StructuralObject.SetValidValue(value, "OBJ_TimeStamp");
                // Last notice pair in the file. METAOBJ, like METALOG, has only scalar members, so
                // callers must join rows by comparing these Guid and string values.
                ReportPropertyChanged("OBJ_TimeStamp");
            }
        }

        #endregion

    }

    #endregion

}
