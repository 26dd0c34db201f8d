// Entity Framework entity class of the WCSYS model (table HOSTDIR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="HOSTDIR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class HOSTDIR : EntityObject
    {
        /// <summary>
        /// HDIR_PK sits among the other columns rather than first. Member order has no effect on
        /// the mapping, which EF makes by property name. This is a nullable Int32, so null is
        /// stored as is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_Authentication
        {
            get { return _HDIR_Authentication; }
            // Neither this setter nor any other non-key setter of HOSTDIR has an equality check.
            // Each assignment reports a change even when the value stays the same.
            set
            {
                
                {
                    // Every setter in HOSTDIR keeps this order: report changing, store through
                    // SetValidValue, report changed. Reversing the first two would let change
                    // tracking capture the new value as the original.
                    ReportPropertyChanging("HDIR_Authentication");
                    _HDIR_Authentication = StructuralObject.SetValidValue(value, "HDIR_Authentication");
                    ReportPropertyChanged("HDIR_Authentication");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_Authentication;

        /// <summary>
        /// The setter does not fill in a creation time. The value stays null until a caller assigns
        /// one or the database supplies it on materialization.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HDIR_CreationDate
        {
            get { return _HDIR_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_CreationDate");
                    _HDIR_CreationDate = StructuralObject.SetValidValue(value, "HDIR_CreationDate");
                    ReportPropertyChanged("HDIR_CreationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _HDIR_CreationDate;

        /// <summary>
        /// HDIR_Deleted is a nullable DateTime, not a Boolean, so its value is either null or a
        /// point in time; a test for it has to check HasValue rather than compare with true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HDIR_Deleted
        {
            get { return _HDIR_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Deleted");
                    _HDIR_Deleted = StructuralObject.SetValidValue(value, "HDIR_Deleted");
                    ReportPropertyChanged("HDIR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _HDIR_Deleted;

        /// <summary>
        /// String column accepting null through the true flag passed to SetValidValue, matching
        /// IsNullable=true in the attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Description
        {
            get { return _HDIR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Description");
                    _HDIR_Description = StructuralObject.SetValidValue(value, true, "HDIR_Description");
                    ReportPropertyChanged("HDIR_Description");
                }
            }
        }
        private global::System.String _HDIR_Description;

        /// <summary>
        /// Tri-state Boolean. For a null value, HDIR_Encrypted == true and HDIR_Encrypted == false
        /// are both false, while HDIR_Encrypted != false is true, so code reading it has to decide
        /// how null is treated.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> HDIR_Encrypted
        {
            get { return _HDIR_Encrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Encrypted");
                    _HDIR_Encrypted = StructuralObject.SetValidValue(value, "HDIR_Encrypted");
                    ReportPropertyChanged("HDIR_Encrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _HDIR_Encrypted;

        /// <summary>
        /// Tri-state like HDIR_Encrypted. A nullable Boolean read with GetValueOrDefault() turns
        /// null into false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> HDIR_GlobalVisible
        {
            get { return _HDIR_GlobalVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_GlobalVisible");
                    _HDIR_GlobalVisible = StructuralObject.SetValidValue(value, "HDIR_GlobalVisible");
                    ReportPropertyChanged("HDIR_GlobalVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _HDIR_GlobalVisible;

        /// <summary>
        /// Nullable Guid that is not flagged as part of the key. Assigning it goes through ordinary
        /// change reporting with no guard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> HDIR_GUID_REF
        {
            get { return _HDIR_GUID_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_GUID_REF");
                    _HDIR_GUID_REF = StructuralObject.SetValidValue(value, "HDIR_GUID_REF");
                    ReportPropertyChanged("HDIR_GUID_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _HDIR_GUID_REF;

        /// <summary>
        /// The setter stores true, false or null as given and looks at no other HOSTDIR object, so
        /// any rule spanning several rows is not kept by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> HDIR_IsDefault
        {
            get { return _HDIR_IsDefault; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_IsDefault");
                    _HDIR_IsDefault = StructuralObject.SetValidValue(value, "HDIR_IsDefault");
                    ReportPropertyChanged("HDIR_IsDefault");
                }
            }
        }
        private Nullable<global::System.Boolean> _HDIR_IsDefault;

        /// <summary>
        /// String column stored unchanged. The true argument lets null through, and no trimming or
        /// length check is applied.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Key
        {
            get { return _HDIR_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Key");
                    _HDIR_Key = StructuralObject.SetValidValue(value, true, "HDIR_Key");
                    ReportPropertyChanged("HDIR_Key");
                }
            }
        }
        private global::System.String _HDIR_Key;

        /// <summary>
        /// Nullable DateTime stored as given. The setter does not touch HDIR_LastUsed or any other
        /// date column when this one changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HDIR_LastDate
        {
            get { return _HDIR_LastDate; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_LastDate");
                    _HDIR_LastDate = StructuralObject.SetValidValue(value, "HDIR_LastDate");
                    ReportPropertyChanged("HDIR_LastDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _HDIR_LastDate;

        /// <summary>
        /// Nullable string with the same SetValidValue call as the other string columns. Null and
        /// empty string are kept as distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_LastProcess
        {
            get { return _HDIR_LastProcess; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_LastProcess");
                    _HDIR_LastProcess = StructuralObject.SetValidValue(value, true, "HDIR_LastProcess");
                    ReportPropertyChanged("HDIR_LastProcess");
                }
            }
        }
        private global::System.String _HDIR_LastProcess;

        /// <summary>
        /// HDIR_LastUsed and HDIR_LastUsedBy have independent setters. Assigning one does not
        /// update the other, so code that keeps them together must set both.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HDIR_LastUsed
        {
            get { return _HDIR_LastUsed; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_LastUsed");
                    _HDIR_LastUsed = StructuralObject.SetValidValue(value, "HDIR_LastUsed");
                    ReportPropertyChanged("HDIR_LastUsed");
                }
            }
        }
        private Nullable<global::System.DateTime> _HDIR_LastUsed;

        /// <summary>
        /// A string counterpart of HDIR_LastUsed. Each of the two assignments raises its own pair
        /// of change reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_LastUsedBy
        {
            get { return _HDIR_LastUsedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_LastUsedBy");
                    _HDIR_LastUsedBy = StructuralObject.SetValidValue(value, true, "HDIR_LastUsedBy");
                    ReportPropertyChanged("HDIR_LastUsedBy");
                }
            }
        }
        private global::System.String _HDIR_LastUsedBy;

        /// <summary>
        /// Nullable Guid like CR_Mandator_FK in CR. Null is accepted, and nothing in this setter
        /// checks that the value refers to an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> HDIR_Mandator_FK
        {
            get { return _HDIR_Mandator_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Mandator_FK");
                    _HDIR_Mandator_FK = StructuralObject.SetValidValue(value, "HDIR_Mandator_FK");
                    ReportPropertyChanged("HDIR_Mandator_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _HDIR_Mandator_FK;

        /// <summary>
        /// Nullable Int32 stored without range checks. Zero, negative values and null are all
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_Ordinal_ID
        {
            get { return _HDIR_Ordinal_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Ordinal_ID");
                    _HDIR_Ordinal_ID = StructuralObject.SetValidValue(value, "HDIR_Ordinal_ID");
                    ReportPropertyChanged("HDIR_Ordinal_ID");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_Ordinal_ID;

        /// <summary>
        /// Nullable string stored as given through SetValidValue with the nullability flag set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Owner
        {
            get { return _HDIR_Owner; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Owner");
                    _HDIR_Owner = StructuralObject.SetValidValue(value, true, "HDIR_Owner");
                    ReportPropertyChanged("HDIR_Owner");
                }
            }
        }
        private global::System.String _HDIR_Owner;

        /// <summary>
        /// Stored exactly as given, since SetValidValue does not transform strings. Like every
        /// property here, it carries DataMemberAttribute, so it is part of the entity's data
        /// contract serialization.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Password
        {
            get { return _HDIR_Password; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Password");
                    _HDIR_Password = StructuralObject.SetValidValue(value, true, "HDIR_Password");
                    ReportPropertyChanged("HDIR_Password");
                }
            }
        }
        private global::System.String _HDIR_Password;

        /// <summary>
        /// HDIR_PK is the only member of HOSTDIR with EntityKeyProperty=true, and the only one
        /// whose setter compares before reporting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid HDIR_PK
        {
            get { return _HDIR_PK; }
            set
            {
                // The comparison lets an equal key be reassigned without going through
                // ReportPropertyChanging, which the tracker rejects for a key member of a tracked
                // entity.
                if (_HDIR_PK != value)
                {
                    ReportPropertyChanging("HDIR_PK");
                    // The Guid overload of SetValidValue returns the value unchanged. The call
                    // keeps this setter in the same shape as the others.
                    _HDIR_PK = StructuralObject.SetValidValue(value, "HDIR_PK");
                    ReportPropertyChanged("HDIR_PK");
                }
            }
        }
        private global::System.Guid _HDIR_PK;

        /// <summary>
        /// No range check is applied: a value of -1 or 70000 is stored as given, and null is
        /// allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_Port
        {
            get { return _HDIR_Port; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Port");
                    _HDIR_Port = StructuralObject.SetValidValue(value, "HDIR_Port");
                    ReportPropertyChanged("HDIR_Port");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_Port;

        /// <summary>
        /// Nullable string held apart from HDIR_LastProcess. Setting one leaves the other
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Process
        {
            get { return _HDIR_Process; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Process");
                    _HDIR_Process = StructuralObject.SetValidValue(value, true, "HDIR_Process");
                    ReportPropertyChanged("HDIR_Process");
                }
            }
        }
        private global::System.String _HDIR_Process;

        /// <summary>
        /// Nullable string stored unchanged. Its format is not parsed or checked anywhere in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Proxy
        {
            get { return _HDIR_Proxy; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Proxy");
                    _HDIR_Proxy = StructuralObject.SetValidValue(value, true, "HDIR_Proxy");
                    ReportPropertyChanged("HDIR_Proxy");
                }
            }
        }
        private global::System.String _HDIR_Proxy;

        /// <summary>
        /// Nullable string stored as given. SetValidValue does not normalize separators or trailing
        /// characters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_RootDirectory
        {
            get { return _HDIR_RootDirectory; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_RootDirectory");
                    _HDIR_RootDirectory = StructuralObject.SetValidValue(value, true, "HDIR_RootDirectory");
                    ReportPropertyChanged("HDIR_RootDirectory");
                }
            }
        }
        private global::System.String _HDIR_RootDirectory;

        /// <summary>
        /// Nullable string stored unchanged, with null accepted through the true nullability flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_ServerOrPath
        {
            get { return _HDIR_ServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_ServerOrPath");
                    _HDIR_ServerOrPath = StructuralObject.SetValidValue(value, true, "HDIR_ServerOrPath");
                    ReportPropertyChanged("HDIR_ServerOrPath");
                }
            }
        }
        private global::System.String _HDIR_ServerOrPath;

        /// <summary>
        /// HDIR_Service, HDIR_ServiceOption and HDIR_ServiceType are three independent string
        /// columns. The setters do not validate one against another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Service
        {
            get { return _HDIR_Service; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Service");
                    _HDIR_Service = StructuralObject.SetValidValue(value, true, "HDIR_Service");
                    ReportPropertyChanged("HDIR_Service");
                }
            }
        }
        private global::System.String _HDIR_Service;

        /// <summary>
        /// Nullable string with the same SetValidValue call and change reporting as HDIR_Service.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_ServiceOption
        {
            get { return _HDIR_ServiceOption; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_ServiceOption");
                    _HDIR_ServiceOption = StructuralObject.SetValidValue(value, true, "HDIR_ServiceOption");
                    ReportPropertyChanged("HDIR_ServiceOption");
                }
            }
        }
        private global::System.String _HDIR_ServiceOption;

        /// <summary>
        /// Nullable string. An assignment is reported as a change even if the text is identical to
        /// the current value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_ServiceType
        {
            get { return _HDIR_ServiceType; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_ServiceType");
                    _HDIR_ServiceType = StructuralObject.SetValidValue(value, true, "HDIR_ServiceType");
                    ReportPropertyChanged("HDIR_ServiceType");
                }
            }
        }
        private global::System.String _HDIR_ServiceType;

        /// <summary>
        /// Nullable Int32, so code that orders HOSTDIR objects by this column has to handle objects
        /// that hold no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_SortOrder
        {
            get { return _HDIR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_SortOrder");
                    _HDIR_SortOrder = StructuralObject.SetValidValue(value, "HDIR_SortOrder");
                    ReportPropertyChanged("HDIR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_SortOrder;

        /// <summary>
        /// Nullable Int32 stored without any check against a set of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_Status
        {
            get { return _HDIR_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Status");
                    _HDIR_Status = StructuralObject.SetValidValue(value, "HDIR_Status");
                    ReportPropertyChanged("HDIR_Status");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_Status;

        /// <summary>
        /// Held at full System.Decimal precision in this property. The setter does not apply the
        /// column's precision or scale, so any difference shows only when the value reaches the
        /// database.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> HDIR_SysData
        {
            get { return _HDIR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_SysData");
                    _HDIR_SysData = StructuralObject.SetValidValue(value, "HDIR_SysData");
                    ReportPropertyChanged("HDIR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _HDIR_SysData;

        /// <summary>
        /// A plain nullable DateTime, not a byte-array row version. This setter stores whatever the
        /// caller passes and sets no time itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> HDIR_TimeStamp
        {
            get { return _HDIR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_TimeStamp");
                    _HDIR_TimeStamp = StructuralObject.SetValidValue(value, "HDIR_TimeStamp");
                    ReportPropertyChanged("HDIR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _HDIR_TimeStamp;

        /// <summary>
        /// Nullable string kept apart from HDIR_ServiceType; the two are set and reported
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_Type
        {
            get { return _HDIR_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Type");
                    _HDIR_Type = StructuralObject.SetValidValue(value, true, "HDIR_Type");
                    ReportPropertyChanged("HDIR_Type");
                }
            }
        }
        private global::System.String _HDIR_Type;

        /// <summary>
        /// Nullable Int32 stored as given. No counting or incrementing happens in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> HDIR_Usage
        {
            get { return _HDIR_Usage; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Usage");
                    _HDIR_Usage = StructuralObject.SetValidValue(value, "HDIR_Usage");
                    ReportPropertyChanged("HDIR_Usage");
                }
            }
        }
        private Nullable<global::System.Int32> _HDIR_Usage;

        /// <summary>
        /// Nullable string stored unchanged through SetValidValue with the nullability flag set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String HDIR_User
        {
            get { return _HDIR_User; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_User");
                    _HDIR_User = StructuralObject.SetValidValue(value, true, "HDIR_User");
                    ReportPropertyChanged("HDIR_User");
                }
            }
        }
        private global::System.String _HDIR_User;

        /// <summary>
        /// Tri-state Boolean like HDIR_GlobalVisible. The two visibility columns are set
        /// independently, and neither setter reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> HDIR_WebVisible
        {
            get { return _HDIR_WebVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_WebVisible");
                    _HDIR_WebVisible = StructuralObject.SetValidValue(value, "HDIR_WebVisible");
                    ReportPropertyChanged("HDIR_WebVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _HDIR_WebVisible;

        /// <summary>
        /// Nullable Guid that is not part of the key. Null and any Guid are accepted unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> HDIR_Workstation_ID
        {
            get { return _HDIR_Workstation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("HDIR_Workstation_ID");
                    _HDIR_Workstation_ID = StructuralObject.SetValidValue(value, "HDIR_Workstation_ID");
                    ReportPropertyChanged("HDIR_Workstation_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _HDIR_Workstation_ID;

        /// <summary>
        /// Mapped and tracked the same way as the HDIR_ columns despite its different prefix, so an
        /// assignment counts as a modification of the entity like any other scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_HDIR_DataSource
        {
            get { return _V_HDIR_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_HDIR_DataSource");
                    _V_HDIR_DataSource = StructuralObject.SetValidValue(value, true, "V_HDIR_DataSource");
                    ReportPropertyChanged("V_HDIR_DataSource");
                }
            }
        }
        /// <summary>
        /// Backing field. A direct write here bypasses change reporting, so the context would not
        /// mark the entity as modified.
        /// </summary>
        private global::System.String _V_HDIR_DataSource;
    }
}
