// Entity Framework entity class of the WCSYS model (table PROCESS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="PROCESS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROCESS : EntityObject
    {
        /// <summary>
        /// PROC_PK is the single member with EntityKeyProperty=true, so it alone forms the
        /// EntityKey. It is also the only setter in this class guarded by an equality test.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PROC_PK
        {
            get { return _PROC_PK; }
            set
            {
                // Skipping the notifications for an unchanged value keeps a same-key assignment
                // away from ReportPropertyChanging, which throws for key changes on an entity
                // attached with a permanent key. A genuinely different key on such an entity still
                // throws there.
                if (_PROC_PK != value)
                {
                    // This is called before the write so the tracker can snapshot the original
                    // value; ReportPropertyChanged afterwards marks the member modified. Both
                    // calls must stay paired and in this order.
                    ReportPropertyChanging("PROC_PK");
                    _PROC_PK = StructuralObject.SetValidValue(value, "PROC_PK");
                    ReportPropertyChanged("PROC_PK");
                }
            }
        }
        /// <summary>
        /// Holds the key value; being private, it can change only through the guarded setter above.
        /// </summary>
        private global::System.Guid _PROC_PK;

        /// <summary>
        /// Nullable Guid with IsNullable=true, so null is a valid state here. PROC_UserGroup_FK
        /// below is a plain Guid and can never hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PROC_Mandator_FK
        {
            get { return _PROC_Mandator_FK; }
            set
            {
                
                {
                    // This setter and every later one in the class have no equality test. Every
                    // assignment, same value or not, raises both notifications and marks the
                    // member modified.
                    ReportPropertyChanging("PROC_Mandator_FK");
                    // For a nullable Guid, SetValidValue returns the value as given, null
                    // included.
                    _PROC_Mandator_FK = StructuralObject.SetValidValue(value, "PROC_Mandator_FK");
                    ReportPropertyChanged("PROC_Mandator_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _PROC_Mandator_FK;

        /// <summary>
        /// Non-nullable Guid, matching IsNullable=false. A new entity carries the type's default
        /// until a caller assigns a value, because nothing in this class sets it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PROC_UserGroup_FK
        {
            get { return _PROC_UserGroup_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_UserGroup_FK");
                    _PROC_UserGroup_FK = StructuralObject.SetValidValue(value, "PROC_UserGroup_FK");
                    ReportPropertyChanged("PROC_UserGroup_FK");
                }
            }
        }
        private global::System.Guid _PROC_UserGroup_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Number
        {
            get { return _PROC_Number; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Number");
                    // The middle argument true is the isNullable flag, so null passes through:
                    // PROC_Number = null stores null and reports a change. With false, EF would
                    // throw a ConstraintException on null instead.
                    _PROC_Number = StructuralObject.SetValidValue(value, true, "PROC_Number");
                    ReportPropertyChanged("PROC_Number");
                }
            }
        }
        private global::System.String _PROC_Number;

        /// <summary>
        /// DataMemberAttribute on each property makes DataContractSerializer read and write through
        /// the property, so deserializing a PROCESS runs these setters and their notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Key1
        {
            get { return _PROC_Key1; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Key1");
                    // SetValidValue only checks strings for null, so no length or content rule
                    // applies in this setter.
                    _PROC_Key1 = StructuralObject.SetValidValue(value, true, "PROC_Key1");
                    ReportPropertyChanged("PROC_Key1");
                }
            }
        }
        private global::System.String _PROC_Key1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Key2
        {
            get { return _PROC_Key2; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Key2");
                    // PROC_Key2 follows the same rule as PROC_Key1 and is never compared with it;
                    // both may hold the same string or both be null.
                    _PROC_Key2 = StructuralObject.SetValidValue(value, true, "PROC_Key2");
                    ReportPropertyChanged("PROC_Key2");
                }
            }
        }
        private global::System.String _PROC_Key2;

        /// <summary>
        /// PROC_Type is free text: any string is accepted and stored exactly as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Type
        {
            get { return _PROC_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Type");
                    _PROC_Type = StructuralObject.SetValidValue(value, true, "PROC_Type");
                    ReportPropertyChanged("PROC_Type");
                }
            }
        }
        private global::System.String _PROC_Type;

        /// <summary>
        /// PROC_Description has no length limit in this setter; whatever string is assigned is what
        /// the tracker records as the new value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Description
        {
            get { return _PROC_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Description");
                    _PROC_Description = StructuralObject.SetValidValue(value, true, "PROC_Description");
                    ReportPropertyChanged("PROC_Description");
                }
            }
        }
        private global::System.String _PROC_Description;

        /// <summary>
        /// PROC_RuleName is only stored here; nothing in this class looks up or validates anything
        /// by this name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_RuleName
        {
            get { return _PROC_RuleName; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_RuleName");
                    _PROC_RuleName = StructuralObject.SetValidValue(value, true, "PROC_RuleName");
                    ReportPropertyChanged("PROC_RuleName");
                }
            }
        }
        private global::System.String _PROC_RuleName;

        /// <summary>
        /// A nullable Boolean has three states, true, false and null, and all three pass through
        /// SetValidValue unchanged. Callers testing it must handle null as its own case.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PROC_GlobalVisible
        {
            get { return _PROC_GlobalVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_GlobalVisible");
                    _PROC_GlobalVisible = StructuralObject.SetValidValue(value, "PROC_GlobalVisible");
                    ReportPropertyChanged("PROC_GlobalVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _PROC_GlobalVisible;

        /// <summary>
        /// PROC_WebVisible behaves the same way and is independent of PROC_GlobalVisible: setting
        /// one never changes the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PROC_WebVisible
        {
            get { return _PROC_WebVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_WebVisible");
                    _PROC_WebVisible = StructuralObject.SetValidValue(value, "PROC_WebVisible");
                    ReportPropertyChanged("PROC_WebVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _PROC_WebVisible;

        /// <summary>
        /// Nullable DateTime values are stored exactly as given; SetValidValue does not convert
        /// between local and UTC or touch DateTime.Kind.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_CreationDate
        {
            get { return _PROC_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_CreationDate");
                    _PROC_CreationDate = StructuralObject.SetValidValue(value, "PROC_CreationDate");
                    ReportPropertyChanged("PROC_CreationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_CreationDate;

        /// <summary>
        /// PROC_SentTime and PROC_ExecTime are set independently of PROC_CreationDate, and this
        /// class keeps no ordering between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_SentTime
        {
            get { return _PROC_SentTime; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_SentTime");
                    _PROC_SentTime = StructuralObject.SetValidValue(value, "PROC_SentTime");
                    ReportPropertyChanged("PROC_SentTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_SentTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_ExecTime
        {
            get { return _PROC_ExecTime; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_ExecTime");
                    _PROC_ExecTime = StructuralObject.SetValidValue(value, "PROC_ExecTime");
                    ReportPropertyChanged("PROC_ExecTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_ExecTime;

        /// <summary>
        /// PROC_Priority is a string, not a number, so any ordering on it is textual: under ordinal
        /// comparison "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Priority
        {
            get { return _PROC_Priority; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Priority");
                    _PROC_Priority = StructuralObject.SetValidValue(value, true, "PROC_Priority");
                    ReportPropertyChanged("PROC_Priority");
                }
            }
        }
        private global::System.String _PROC_Priority;

        /// <summary>
        /// PROC_Status accepts any string. There is no list of allowed values here, and no other
        /// member changes when it is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Status
        {
            get { return _PROC_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Status");
                    _PROC_Status = StructuralObject.SetValidValue(value, true, "PROC_Status");
                    ReportPropertyChanged("PROC_Status");
                }
            }
        }
        private global::System.String _PROC_Status;

        /// <summary>
        /// PROC_Sender keeps the exact string assigned; nothing links it to PROC_Recipient_REF,
        /// which is a Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_Sender
        {
            get { return _PROC_Sender; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Sender");
                    _PROC_Sender = StructuralObject.SetValidValue(value, true, "PROC_Sender");
                    ReportPropertyChanged("PROC_Sender");
                }
            }
        }
        private global::System.String _PROC_Sender;

        /// <summary>
        /// A nullable Guid like PROC_Mandator_FK; SetValidValue returns either a Guid or null
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PROC_Recipient_REF
        {
            get { return _PROC_Recipient_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Recipient_REF");
                    // Because there is no equality test, assigning the Guid already held still
                    // marks PROC_Recipient_REF modified, so it is included in the next update.
                    _PROC_Recipient_REF = StructuralObject.SetValidValue(value, "PROC_Recipient_REF");
                    ReportPropertyChanged("PROC_Recipient_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PROC_Recipient_REF;

        /// <summary>
        /// PROC_RetryOnAbort, PROC_NotifyFinished and PROC_NotifyAborted are strings, not Booleans.
        /// Nothing here parses them, so any text, for example "1" or "true", is kept verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_RetryOnAbort
        {
            get { return _PROC_RetryOnAbort; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_RetryOnAbort");
                    _PROC_RetryOnAbort = StructuralObject.SetValidValue(value, true, "PROC_RetryOnAbort");
                    ReportPropertyChanged("PROC_RetryOnAbort");
                }
            }
        }
        private global::System.String _PROC_RetryOnAbort;

        /// <summary>
        /// Setting this only records text; the setter sends nothing beyond the EF property-change
        /// reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_NotifyFinished
        {
            get { return _PROC_NotifyFinished; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_NotifyFinished");
                    _PROC_NotifyFinished = StructuralObject.SetValidValue(value, true, "PROC_NotifyFinished");
                    ReportPropertyChanged("PROC_NotifyFinished");
                }
            }
        }
        private global::System.String _PROC_NotifyFinished;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_NotifyAborted
        {
            get { return _PROC_NotifyAborted; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_NotifyAborted");
                    _PROC_NotifyAborted = StructuralObject.SetValidValue(value, true, "PROC_NotifyAborted");
                    ReportPropertyChanged("PROC_NotifyAborted");
                }
            }
        }
        private global::System.String _PROC_NotifyAborted;

        /// <summary>
        /// PROC_StartTime and PROC_EndTime are set separately and no check ties them together. An
        /// EndTime earlier than the StartTime, or an EndTime with no StartTime, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_StartTime
        {
            get { return _PROC_StartTime; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_StartTime");
                    // Assigning null here clears the start time, and the change is reported the
                    // same way as any other value.
                    _PROC_StartTime = StructuralObject.SetValidValue(value, "PROC_StartTime");
                    ReportPropertyChanged("PROC_StartTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_StartTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_EndTime
        {
            get { return _PROC_EndTime; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_EndTime");
                    _PROC_EndTime = StructuralObject.SetValidValue(value, "PROC_EndTime");
                    ReportPropertyChanged("PROC_EndTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_EndTime;

        /// <summary>
        /// PROC_AbortReason is an ordinary nullable string; setting it does not touch PROC_Status
        /// or PROC_EndTime.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROC_AbortReason
        {
            get { return _PROC_AbortReason; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_AbortReason");
                    _PROC_AbortReason = StructuralObject.SetValidValue(value, true, "PROC_AbortReason");
                    ReportPropertyChanged("PROC_AbortReason");
                }
            }
        }
        private global::System.String _PROC_AbortReason;

        /// <summary>
        /// Nullable Int32: null and any int, negative values included, are accepted, because
        /// SetValidValue applies no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROC_SortOrder
        {
            get { return _PROC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_SortOrder");
                    _PROC_SortOrder = StructuralObject.SetValidValue(value, "PROC_SortOrder");
                    ReportPropertyChanged("PROC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PROC_SortOrder;

        /// <summary>
        /// A nullable Decimal passed through unchanged; precision and scale are not checked in this
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PROC_SysData
        {
            get { return _PROC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_SysData");
                    _PROC_SysData = StructuralObject.SetValidValue(value, "PROC_SysData");
                    ReportPropertyChanged("PROC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PROC_SysData;

        /// <summary>
        /// PROC_Deleted is a plain nullable DateTime. Setting it only stores the value and reports
        /// the change; it does not remove the entity from the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_Deleted
        {
            get { return _PROC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PROC_Deleted");
                    _PROC_Deleted = StructuralObject.SetValidValue(value, "PROC_Deleted");
                    ReportPropertyChanged("PROC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROC_Deleted;

        /// <summary>
        /// PROC_TimeStamp is mapped as a plain scalar, so assigning it goes through the same
        /// unconditional notification path as every non-key member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROC_TimeStamp
        {
            get { return _PROC_TimeStamp; }
            set
            {
                
                {
                    // It follows the same Changing, write, Changed order as every setter, which
                    // the tracker needs in order to keep the original value for the update.
                    ReportPropertyChanging("PROC_TimeStamp");
                    _PROC_TimeStamp = StructuralObject.SetValidValue(value, "PROC_TimeStamp");
                    ReportPropertyChanged("PROC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Private, so code outside the class reaches it only through the setter and its
        /// notifications.
        /// </summary>
        private Nullable<global::System.DateTime> _PROC_TimeStamp;
    }
}
