// Entity Framework entity class of the WCSYS model (table METADIR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="METADIR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METADIR : EntityObject
    {
        /// <summary>
        /// Maps this property to a scalar of the WCSYSModel entity type; EntityKeyProperty=false
        /// keeps it out of the entity key, and IsNullable=true lets the model hold null for it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_AltAuthentication
        {
            // The getter returns the backing field as stored; reading a property never calls the
            // change tracker, so reads leave the entity state untouched.
            get { return _MDIR_AltAuthentication; }
            // The setter does not compare the new value with the current one, so every assignment,
            // even of the same number, goes through both change reports and can mark a tracked
            // entity as modified.
            set
            {
                
                {
                    // Reported before the field is written, so the change tracker can still see
                    // the old value; if this call throws, the assignment below never runs and the
                    // field keeps its previous value.
                    ReportPropertyChanging("MDIR_AltAuthentication");
                    // For a nullable Int32 this overload of SetValidValue hands the value back as
                    // given, so null stays null and 5 stays 5; there is no range check here.
                    _MDIR_AltAuthentication = StructuralObject.SetValidValue(value, "MDIR_AltAuthentication");
                    // Reported after the write, so listeners and the tracker see the new value;
                    // together with the call before the write, this pair frames the change.
                    ReportPropertyChanged("MDIR_AltAuthentication");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltAuthentication; it is null until the setter runs, either from
        /// caller code or when Entity Framework materializes a row.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_AltAuthentication;

        /// <summary>
        /// A string column; IsNullable=true here agrees with the true flag that the setter passes
        /// to SetValidValue, so both the model and the setter accept null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltDatabase
        {
            get { return _MDIR_AltDatabase; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltDatabase");
                    // The middle argument is the nullability flag of SetValidValue: with true, a
                    // null string is stored as null; with false, SetValidValue would reject null
                    // with a ConstraintException instead of storing it.
                    _MDIR_AltDatabase = StructuralObject.SetValidValue(value, true, "MDIR_AltDatabase");
                    ReportPropertyChanged("MDIR_AltDatabase");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltDatabase; null until assigned or loaded.
        /// </summary>
        private global::System.String _MDIR_AltDatabase;

        /// <summary>
        /// DataMemberAttribute puts this property into the data contract, so DataContractSerializer
        /// writes and reads it along with the class's IsReference=true handling of shared object
        /// references.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltDatabaseOption
        {
            get { return _MDIR_AltDatabaseOption; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltDatabaseOption");
                    // The literal passed here names the property for SetValidValue's error
                    // messages, while the literals in the two report calls name it for the change
                    // tracker; all three must stay equal to the property's model name.
                    _MDIR_AltDatabaseOption = StructuralObject.SetValidValue(value, true, "MDIR_AltDatabaseOption");
                    ReportPropertyChanged("MDIR_AltDatabaseOption");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltDatabaseOption; null by default.
        /// </summary>
        private global::System.String _MDIR_AltDatabaseOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltDatabaseType
        {
            get { return _MDIR_AltDatabaseType; }
            set
            {
                
                {
                    // The same property-name string appears three times in this setter; a rename
                    // of the property has to update all three, or the tracker will be told about a
                    // property it cannot find.
                    ReportPropertyChanging("MDIR_AltDatabaseType");
                    _MDIR_AltDatabaseType = StructuralObject.SetValidValue(value, true, "MDIR_AltDatabaseType");
                    ReportPropertyChanged("MDIR_AltDatabaseType");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltDatabaseType; null by default.
        /// </summary>
        private global::System.String _MDIR_AltDatabaseType;

        /// <summary>
        /// A nullable Boolean gives three states, null, true and false; code that reads it must
        /// handle null separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MDIR_AltEncrypted
        {
            get { return _MDIR_AltEncrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltEncrypted");
                    // SetValidValue returns a nullable Boolean unchanged, so assigning null clears
                    // the value instead of turning it into false.
                    _MDIR_AltEncrypted = StructuralObject.SetValidValue(value, "MDIR_AltEncrypted");
                    ReportPropertyChanged("MDIR_AltEncrypted");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltEncrypted; null until set.
        /// </summary>
        private Nullable<global::System.Boolean> _MDIR_AltEncrypted;

        /// <summary>
        /// A nullable Guid held as a plain scalar; the setter only stores the value and does not
        /// look up or load any row it may point to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MDIR_AltHostDir_REF
        {
            get { return _MDIR_AltHostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltHostDir_REF");
                    // A Guid has no invalid values for SetValidValue to reject, so any Guid or
                    // null is stored as given.
                    _MDIR_AltHostDir_REF = StructuralObject.SetValidValue(value, "MDIR_AltHostDir_REF");
                    ReportPropertyChanged("MDIR_AltHostDir_REF");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltHostDir_REF; null until assigned.
        /// </summary>
        private Nullable<global::System.Guid> _MDIR_AltHostDir_REF;

        /// <summary>
        /// Stored as an ordinary string field; DataMemberAttribute includes it in the serialized
        /// data contract like every other property of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltPassword
        {
            get { return _MDIR_AltPassword; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltPassword");
                    // No trimming or transformation happens on the way in; the string is kept
                    // exactly as assigned, or null.
                    _MDIR_AltPassword = StructuralObject.SetValidValue(value, true, "MDIR_AltPassword");
                    ReportPropertyChanged("MDIR_AltPassword");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltPassword.
        /// </summary>
        private global::System.String _MDIR_AltPassword;

        /// <summary>
        /// A nullable Int32 with no bounds check in the setter, so for example -1 or 70000 are kept
        /// in the object exactly as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_AltPort
        {
            get { return _MDIR_AltPort; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltPort");
                    // The value returned by SetValidValue is the same number that was passed in;
                    // assigning 0 stores 0, not null.
                    _MDIR_AltPort = StructuralObject.SetValidValue(value, "MDIR_AltPort");
                    ReportPropertyChanged("MDIR_AltPort");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltPort; null until set.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_AltPort;

        /// <summary>
        /// A nullable string; null and an empty string remain distinct, since the setter converts
        /// neither into the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltServerOrPath
        {
            get { return _MDIR_AltServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltServerOrPath");
                    // With the true flag, a null value is accepted and stored as null.
                    _MDIR_AltServerOrPath = StructuralObject.SetValidValue(value, true, "MDIR_AltServerOrPath");
                    ReportPropertyChanged("MDIR_AltServerOrPath");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltServerOrPath.
        /// </summary>
        private global::System.String _MDIR_AltServerOrPath;

        /// <summary>
        /// A nullable string scalar of the entity; the setter follows the same report, validate and
        /// report sequence as the other string properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltService
        {
            get { return _MDIR_AltService; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltService");
                    _MDIR_AltService = StructuralObject.SetValidValue(value, true, "MDIR_AltService");
                    ReportPropertyChanged("MDIR_AltService");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltService.
        /// </summary>
        private global::System.String _MDIR_AltService;

        /// <summary>
        /// A nullable string; like every setter in this class except the key, it reports a change
        /// even when the new string equals the old one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_AltUser
        {
            get { return _MDIR_AltUser; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_AltUser");
                    _MDIR_AltUser = StructuralObject.SetValidValue(value, true, "MDIR_AltUser");
                    ReportPropertyChanged("MDIR_AltUser");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_AltUser.
        /// </summary>
        private global::System.String _MDIR_AltUser;

        /// <summary>
        /// A nullable Int32 stored without interpretation; the setter does not map the number to
        /// any named set of values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_Authentication
        {
            get { return _MDIR_Authentication; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Authentication");
                    // A nullable integer passes through SetValidValue unchanged, for example 2 is
                    // stored as 2 and null as null.
                    _MDIR_Authentication = StructuralObject.SetValidValue(value, "MDIR_Authentication");
                    ReportPropertyChanged("MDIR_Authentication");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Authentication.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_Authentication;

        /// <summary>
        /// A nullable DateTime; nothing in this class fills it in automatically, so it holds only
        /// what a caller assigns or what a loaded row supplies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MDIR_CreationDate
        {
            get { return _MDIR_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_CreationDate");
                    // SetValidValue returns the DateTime as given, with its Kind unchanged; the
                    // setter does not convert it between local time and UTC.
                    _MDIR_CreationDate = StructuralObject.SetValidValue(value, "MDIR_CreationDate");
                    ReportPropertyChanged("MDIR_CreationDate");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_CreationDate; null until set.
        /// </summary>
        private Nullable<global::System.DateTime> _MDIR_CreationDate;

        /// <summary>
        /// A nullable string column of the entity, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Database
        {
            get { return _MDIR_Database; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Database");
                    // Assigning null is accepted because of the true nullability flag.
                    _MDIR_Database = StructuralObject.SetValidValue(value, true, "MDIR_Database");
                    ReportPropertyChanged("MDIR_Database");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Database.
        /// </summary>
        private global::System.String _MDIR_Database;

        /// <summary>
        /// A nullable string, stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_DatabaseOption
        {
            get { return _MDIR_DatabaseOption; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_DatabaseOption");
                    // Same pattern as the other string setters: the change is reported before the
                    // write, the value goes through SetValidValue, and the change is reported
                    // again after the write.
                    _MDIR_DatabaseOption = StructuralObject.SetValidValue(value, true, "MDIR_DatabaseOption");
                    ReportPropertyChanged("MDIR_DatabaseOption");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_DatabaseOption.
        /// </summary>
        private global::System.String _MDIR_DatabaseOption;

        /// <summary>
        /// A nullable string; the setter does not check it against any list of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_DatabaseType
        {
            get { return _MDIR_DatabaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_DatabaseType");
                    _MDIR_DatabaseType = StructuralObject.SetValidValue(value, true, "MDIR_DatabaseType");
                    ReportPropertyChanged("MDIR_DatabaseType");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_DatabaseType.
        /// </summary>
        private global::System.String _MDIR_DatabaseType;

        /// <summary>
        /// Typed as a nullable DateTime rather than a Boolean, so code reading it tests HasValue or
        /// compares dates instead of checking true or false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MDIR_Deleted
        {
            get { return _MDIR_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Deleted");
                    // Assigning null clears the stored date; assigning a date stores it unchanged.
                    _MDIR_Deleted = StructuralObject.SetValidValue(value, "MDIR_Deleted");
                    ReportPropertyChanged("MDIR_Deleted");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Deleted; null until set.
        /// </summary>
        private Nullable<global::System.DateTime> _MDIR_Deleted;

        /// <summary>
        /// A nullable free-text string column, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Description
        {
            get { return _MDIR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Description");
                    _MDIR_Description = StructuralObject.SetValidValue(value, true, "MDIR_Description");
                    ReportPropertyChanged("MDIR_Description");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Description.
        /// </summary>
        private global::System.String _MDIR_Description;

        /// <summary>
        /// A nullable Boolean; null, true and false are the three distinct states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MDIR_Encrypted
        {
            get { return _MDIR_Encrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Encrypted");
                    _MDIR_Encrypted = StructuralObject.SetValidValue(value, "MDIR_Encrypted");
                    ReportPropertyChanged("MDIR_Encrypted");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Encrypted.
        /// </summary>
        private Nullable<global::System.Boolean> _MDIR_Encrypted;

        /// <summary>
        /// A nullable Boolean; the setter stores it without deriving or defaulting a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MDIR_GlobalVisible
        {
            get { return _MDIR_GlobalVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_GlobalVisible");
                    _MDIR_GlobalVisible = StructuralObject.SetValidValue(value, "MDIR_GlobalVisible");
                    ReportPropertyChanged("MDIR_GlobalVisible");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_GlobalVisible.
        /// </summary>
        private Nullable<global::System.Boolean> _MDIR_GlobalVisible;

        /// <summary>
        /// A nullable Guid scalar; the setter performs no lookup and does not check that a matching
        /// row exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MDIR_GUID_REF
        {
            get { return _MDIR_GUID_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_GUID_REF");
                    _MDIR_GUID_REF = StructuralObject.SetValidValue(value, "MDIR_GUID_REF");
                    ReportPropertyChanged("MDIR_GUID_REF");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_GUID_REF.
        /// </summary>
        private Nullable<global::System.Guid> _MDIR_GUID_REF;

        /// <summary>
        /// A nullable Guid stored as a plain value; assigning it does not attach or load any
        /// related object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MDIR_HostDir_REF
        {
            get { return _MDIR_HostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_HostDir_REF");
                    _MDIR_HostDir_REF = StructuralObject.SetValidValue(value, "MDIR_HostDir_REF");
                    ReportPropertyChanged("MDIR_HostDir_REF");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_HostDir_REF.
        /// </summary>
        private Nullable<global::System.Guid> _MDIR_HostDir_REF;

        /// <summary>
        /// Despite its name, this is not part of the entity key, because EntityKeyProperty=false;
        /// the key of this entity is MDIR_PK alone, so MDIR_Key may be null and may change freely.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Key
        {
            get { return _MDIR_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Key");
                    _MDIR_Key = StructuralObject.SetValidValue(value, true, "MDIR_Key");
                    ReportPropertyChanged("MDIR_Key");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Key.
        /// </summary>
        private global::System.String _MDIR_Key;

        /// <summary>
        /// A nullable DateTime; nothing in this class updates it when other properties change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MDIR_LastDate
        {
            get { return _MDIR_LastDate; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_LastDate");
                    _MDIR_LastDate = StructuralObject.SetValidValue(value, "MDIR_LastDate");
                    ReportPropertyChanged("MDIR_LastDate");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_LastDate.
        /// </summary>
        private Nullable<global::System.DateTime> _MDIR_LastDate;

        /// <summary>
        /// A nullable DateTime that holds only what is assigned to it; reading the entity does not
        /// refresh it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MDIR_LastUsed
        {
            get { return _MDIR_LastUsed; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_LastUsed");
                    _MDIR_LastUsed = StructuralObject.SetValidValue(value, "MDIR_LastUsed");
                    ReportPropertyChanged("MDIR_LastUsed");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_LastUsed.
        /// </summary>
        private Nullable<global::System.DateTime> _MDIR_LastUsed;

        /// <summary>
        /// A nullable string stored verbatim, without any check of the text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_LastUsedBy
        {
            get { return _MDIR_LastUsedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_LastUsedBy");
                    _MDIR_LastUsedBy = StructuralObject.SetValidValue(value, true, "MDIR_LastUsedBy");
                    ReportPropertyChanged("MDIR_LastUsedBy");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_LastUsedBy.
        /// </summary>
        private global::System.String _MDIR_LastUsedBy;

        /// <summary>
        /// A nullable Guid scalar; setting it changes only this column value and does not touch any
        /// related entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MDIR_Mandator_FK
        {
            get { return _MDIR_Mandator_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Mandator_FK");
                    _MDIR_Mandator_FK = StructuralObject.SetValidValue(value, "MDIR_Mandator_FK");
                    ReportPropertyChanged("MDIR_Mandator_FK");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Mandator_FK.
        /// </summary>
        private Nullable<global::System.Guid> _MDIR_Mandator_FK;

        /// <summary>
        /// Despite the _ID suffix, this is a nullable, non-key Int32 (EntityKeyProperty=false), so
        /// several rows may hold the same value and it may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_Ordinal_ID
        {
            get { return _MDIR_Ordinal_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Ordinal_ID");
                    _MDIR_Ordinal_ID = StructuralObject.SetValidValue(value, "MDIR_Ordinal_ID");
                    ReportPropertyChanged("MDIR_Ordinal_ID");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Ordinal_ID.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_Ordinal_ID;

        /// <summary>
        /// A nullable string stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Owner
        {
            get { return _MDIR_Owner; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Owner");
                    _MDIR_Owner = StructuralObject.SetValidValue(value, true, "MDIR_Owner");
                    ReportPropertyChanged("MDIR_Owner");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Owner.
        /// </summary>
        private global::System.String _MDIR_Owner;

        /// <summary>
        /// Stored as an ordinary string with no transformation in the setter; as a data member it
        /// is serialized together with the other properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Password
        {
            get { return _MDIR_Password; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Password");
                    _MDIR_Password = StructuralObject.SetValidValue(value, true, "MDIR_Password");
                    ReportPropertyChanged("MDIR_Password");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Password.
        /// </summary>
        private global::System.String _MDIR_Password;

        /// <summary>
        /// The only property marked EntityKeyProperty=true and IsNullable=false, so it alone
        /// identifies the entity and is a plain Guid, not a nullable one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MDIR_PK
        {
            // Returns the key as stored; before any assignment or load this is the default Guid.
            get { return _MDIR_PK; }
            set
            {
                // Unlike every other setter here, the key setter reports a change only when the
                // value really differs, so assigning the entity's current key again skips both
                // reports and leaves the tracker untouched.
                if (_MDIR_PK != value)
                {
                    // Entity Framework does not allow the key of an attached, tracked entity to
                    // change, and rejects it at this call; because the call comes before the
                    // write, _MDIR_PK keeps its old value when that happens.
                    ReportPropertyChanging("MDIR_PK");
                    // This overload of SetValidValue, for a non-nullable Guid, returns the value
                    // as given.
                    _MDIR_PK = StructuralObject.SetValidValue(value, "MDIR_PK");
                    ReportPropertyChanged("MDIR_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; it starts at the default Guid until it is set or
        /// loaded.
        /// </summary>
        private global::System.Guid _MDIR_PK;

        /// <summary>
        /// A nullable Int32 with no range check; for example, 0 is stored as 0 and stays distinct
        /// from null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_Port
        {
            get { return _MDIR_Port; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Port");
                    _MDIR_Port = StructuralObject.SetValidValue(value, "MDIR_Port");
                    ReportPropertyChanged("MDIR_Port");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Port.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_Port;

        /// <summary>
        /// A nullable string stored verbatim; the setter does not check or normalize its format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_ServerOrPath
        {
            get { return _MDIR_ServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_ServerOrPath");
                    _MDIR_ServerOrPath = StructuralObject.SetValidValue(value, true, "MDIR_ServerOrPath");
                    ReportPropertyChanged("MDIR_ServerOrPath");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_ServerOrPath.
        /// </summary>
        private global::System.String _MDIR_ServerOrPath;

        /// <summary>
        /// A nullable string; with the true flag, null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Service
        {
            get { return _MDIR_Service; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Service");
                    _MDIR_Service = StructuralObject.SetValidValue(value, true, "MDIR_Service");
                    ReportPropertyChanged("MDIR_Service");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Service.
        /// </summary>
        private global::System.String _MDIR_Service;

        /// <summary>
        /// A nullable Boolean; readers must decide how to treat null, because the setter does not
        /// turn it into false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MDIR_ShowInSidebar
        {
            get { return _MDIR_ShowInSidebar; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_ShowInSidebar");
                    _MDIR_ShowInSidebar = StructuralObject.SetValidValue(value, "MDIR_ShowInSidebar");
                    ReportPropertyChanged("MDIR_ShowInSidebar");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_ShowInSidebar.
        /// </summary>
        private Nullable<global::System.Boolean> _MDIR_ShowInSidebar;

        /// <summary>
        /// A nullable Int32; rows that leave it null keep null, since the setter supplies no
        /// default ordering value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_SortOrder
        {
            get { return _MDIR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_SortOrder");
                    _MDIR_SortOrder = StructuralObject.SetValidValue(value, "MDIR_SortOrder");
                    ReportPropertyChanged("MDIR_SortOrder");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_SortOrder.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_SortOrder;

        /// <summary>
        /// A nullable Int32 stored without interpretation or range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_Status
        {
            get { return _MDIR_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Status");
                    _MDIR_Status = StructuralObject.SetValidValue(value, "MDIR_Status");
                    ReportPropertyChanged("MDIR_Status");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Status.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_Status;

        /// <summary>
        /// A nullable Decimal; the setter keeps the value exactly, so for example 12.345m stays
        /// 12.345m in the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MDIR_SysData
        {
            get { return _MDIR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_SysData");
                    _MDIR_SysData = StructuralObject.SetValidValue(value, "MDIR_SysData");
                    ReportPropertyChanged("MDIR_SysData");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_SysData.
        /// </summary>
        private Nullable<global::System.Decimal> _MDIR_SysData;

        /// <summary>
        /// A nullable DateTime; this setter does not stamp the current time, so it changes only
        /// when a caller assigns it or a row is loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MDIR_TimeStamp
        {
            get { return _MDIR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_TimeStamp");
                    _MDIR_TimeStamp = StructuralObject.SetValidValue(value, "MDIR_TimeStamp");
                    ReportPropertyChanged("MDIR_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_TimeStamp.
        /// </summary>
        private Nullable<global::System.DateTime> _MDIR_TimeStamp;

        /// <summary>
        /// A nullable string stored as assigned, without checking it against a set of allowed
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_Type
        {
            get { return _MDIR_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Type");
                    _MDIR_Type = StructuralObject.SetValidValue(value, true, "MDIR_Type");
                    ReportPropertyChanged("MDIR_Type");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Type.
        /// </summary>
        private global::System.String _MDIR_Type;

        /// <summary>
        /// A nullable Int32 stored unchanged; the setter neither increments it nor checks its
        /// range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MDIR_Usage
        {
            get { return _MDIR_Usage; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Usage");
                    _MDIR_Usage = StructuralObject.SetValidValue(value, "MDIR_Usage");
                    ReportPropertyChanged("MDIR_Usage");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Usage.
        /// </summary>
        private Nullable<global::System.Int32> _MDIR_Usage;

        /// <summary>
        /// A nullable string stored verbatim.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MDIR_User
        {
            get { return _MDIR_User; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_User");
                    _MDIR_User = StructuralObject.SetValidValue(value, true, "MDIR_User");
                    ReportPropertyChanged("MDIR_User");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_User.
        /// </summary>
        private global::System.String _MDIR_User;

        /// <summary>
        /// A nullable Boolean with three states: null, true and false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MDIR_WebVisible
        {
            get { return _MDIR_WebVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_WebVisible");
                    _MDIR_WebVisible = StructuralObject.SetValidValue(value, "MDIR_WebVisible");
                    ReportPropertyChanged("MDIR_WebVisible");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_WebVisible.
        /// </summary>
        private Nullable<global::System.Boolean> _MDIR_WebVisible;

        /// <summary>
        /// Despite the _ID suffix, this is a non-key nullable Guid, so it may be null and may
        /// repeat across rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MDIR_Workstation_ID
        {
            get { return _MDIR_Workstation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("MDIR_Workstation_ID");
                    _MDIR_Workstation_ID = StructuralObject.SetValidValue(value, "MDIR_Workstation_ID");
                    ReportPropertyChanged("MDIR_Workstation_ID");
                }
            }
        }
        /// <summary>
        /// Backing field for MDIR_Workstation_ID.
        /// </summary>
        private Nullable<global::System.Guid> _MDIR_Workstation_ID;

        /// <summary>
        /// This property uses the prefix MIDR_ rather than MDIR_, and the same spelling is passed
        /// to the change reports and to SetValidValue below; code and model lookups must use it
        /// exactly as written.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MIDR_LastProcess
        {
            get { return _MIDR_LastProcess; }
            set
            {
                
                {
                    ReportPropertyChanging("MIDR_LastProcess");
                    // The name string matches the property's own spelling, which is how the change
                    // tracker finds this member.
                    _MIDR_LastProcess = StructuralObject.SetValidValue(value, true, "MIDR_LastProcess");
                    ReportPropertyChanged("MIDR_LastProcess");
                }
            }
        }
        /// <summary>
        /// Backing field for MIDR_LastProcess.
        /// </summary>
        private global::System.String _MIDR_LastProcess;

        /// <summary>
        /// A nullable string property of the entity; its setter follows the same report, validate
        /// and report sequence as the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_MDIR_AltDataSource
        {
            get { return _V_MDIR_AltDataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_MDIR_AltDataSource");
                    _V_MDIR_AltDataSource = StructuralObject.SetValidValue(value, true, "V_MDIR_AltDataSource");
                    ReportPropertyChanged("V_MDIR_AltDataSource");
                }
            }
        }
        /// <summary>
        /// Backing field for V_MDIR_AltDataSource.
        /// </summary>
        private global::System.String _V_MDIR_AltDataSource;

        /// <summary>
        /// A nullable string stored as assigned; assigning null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_MDIR_DataSource
        {
            get { return _V_MDIR_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_MDIR_DataSource");
                    // With the true flag, SetValidValue accepts null here and stores it as null.
                    _V_MDIR_DataSource = StructuralObject.SetValidValue(value, true, "V_MDIR_DataSource");
                    ReportPropertyChanged("V_MDIR_DataSource");
                }
            }
        }
        /// <summary>
        /// Backing field for V_MDIR_DataSource; like the other reference-type fields, it is null
        /// until set or loaded.
        /// </summary>
        private global::System.String _V_MDIR_DataSource;
    }
}
