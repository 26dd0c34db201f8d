// Entity Framework entity class of the WCSYS model (table CATDIR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="CATDIR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CATDIR : EntityObject
    {
        /// <summary>
        /// Nullable Int32 column property. Like every non-key property here, the setter wraps its
        /// write between ReportPropertyChanging and ReportPropertyChanged so that the ObjectContext
        /// tracking this EntityObject learns of the change. No comparison guards that block, so
        /// assigning 5 when 5 is already stored still raises both reports.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_AltAuthentication
        {
            // The getter returns the backing field directly. Reading never calls into the context
            // or the database.
            get { return _CDIR_AltAuthentication; }
            set
            {
                
                {
                    // Changing must be reported before the field is overwritten, because the state
                    // manager takes the current value as the original at this point. Writing the
                    // field first would let the new value be recorded as the original.
                    ReportPropertyChanging("CDIR_AltAuthentication");
                    // The Nullable overload of SetValidValue is used, so null is accepted and
                    // stored, in line with IsNullable=true on the attribute above.
                    _CDIR_AltAuthentication = StructuralObject.SetValidValue(value, "CDIR_AltAuthentication");
                    // Changed is reported only after the field holds the new value, so listeners
                    // and the state manager read the updated value here.
                    ReportPropertyChanged("CDIR_AltAuthentication");
                }
            }
        }
        /// <summary>
        /// Backing field for the property above. It stays null until a value is assigned through
        /// the setter.
        /// </summary>
        private Nullable<global::System.Int32> _CDIR_AltAuthentication;

        /// <summary>
        /// String column. The second argument true passed to SetValidValue marks the value as
        /// nullable, so a null string is stored as given; passing false there would make a null
        /// raise a constraint error instead.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltDatabase
        {
            // Returns the stored reference unchanged; no trimming or defaulting happens on read.
            get { return _CDIR_AltDatabase; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltDatabase");
                    // The string is kept exactly as assigned. This overload checks only the null
                    // rule and applies no length limit in this class.
                    _CDIR_AltDatabase = StructuralObject.SetValidValue(value, true, "CDIR_AltDatabase");
                    ReportPropertyChanged("CDIR_AltDatabase");
                }
            }
        }
        private global::System.String _CDIR_AltDatabase;

        /// <summary>
        /// Same nullable-string pattern. Assigning "a" and then "a" again still raises both
        /// notifications twice, because the setter does not compare old and new values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltDatabaseOption
        {
            get { return _CDIR_AltDatabaseOption; }
            set
            {
                
                {
                    // The order changing, write, changed is the same in every setter of this class
                    // and has to stay that way for the tracker to see consistent original and
                    // current values.
                    ReportPropertyChanging("CDIR_AltDatabaseOption");
                    _CDIR_AltDatabaseOption = StructuralObject.SetValidValue(value, true, "CDIR_AltDatabaseOption");
                    ReportPropertyChanged("CDIR_AltDatabaseOption");
                }
            }
        }
        private global::System.String _CDIR_AltDatabaseOption;

        /// <summary>
        /// Nullable string column, handled like the other strings: null allowed, no transformation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltDatabaseType
        {
            get { return _CDIR_AltDatabaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltDatabaseType");
                    // The property name passed as the last argument must match the property's own
                    // name exactly, because the context resolves the member by this string.
                    _CDIR_AltDatabaseType = StructuralObject.SetValidValue(value, true, "CDIR_AltDatabaseType");
                    ReportPropertyChanged("CDIR_AltDatabaseType");
                }
            }
        }
        private global::System.String _CDIR_AltDatabaseType;

        /// <summary>
        /// Nullable Boolean, so three stored states exist: true, false and null. The setter
        /// converts none of them, so null is not turned into false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_AltEncrypted
        {
            get { return _CDIR_AltEncrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltEncrypted");
                    // The nullable Boolean overload of SetValidValue is used, which admits null
                    // for this IsNullable=true column.
                    _CDIR_AltEncrypted = StructuralObject.SetValidValue(value, "CDIR_AltEncrypted");
                    ReportPropertyChanged("CDIR_AltEncrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_AltEncrypted;

        /// <summary>
        /// Nullable Guid column. The setter only stores the Guid; it looks up, loads or attaches no
        /// other entity, so keeping this value consistent with another row is up to the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_AltHostDir_REF
        {
            get { return _CDIR_AltHostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltHostDir_REF");
                    // Nullable Guid overload, so clearing the value by assigning null is accepted.
                    _CDIR_AltHostDir_REF = StructuralObject.SetValidValue(value, "CDIR_AltHostDir_REF");
                    ReportPropertyChanged("CDIR_AltHostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_AltHostDir_REF;

        /// <summary>
        /// String column held and returned exactly as assigned. This class applies no
        /// transformation or encoding to the value in either direction.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltPassword
        {
            get { return _CDIR_AltPassword; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltPassword");
                    // Null is allowed through the true flag, matching the attribute's
                    // IsNullable=true.
                    _CDIR_AltPassword = StructuralObject.SetValidValue(value, true, "CDIR_AltPassword");
                    ReportPropertyChanged("CDIR_AltPassword");
                }
            }
        }
        private global::System.String _CDIR_AltPassword;

        /// <summary>
        /// Nullable Int32 column. The setter enforces no range, so values such as -1 or 0 are
        /// stored just as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_AltPort
        {
            get { return _CDIR_AltPort; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltPort");
                    // The string passed must equal the property name so the tracker can match the
                    // change to the mapped member.
                    _CDIR_AltPort = StructuralObject.SetValidValue(value, "CDIR_AltPort");
                    ReportPropertyChanged("CDIR_AltPort");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_AltPort;

        /// <summary>
        /// Nullable string column, same store-as-given setter as the other strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltServerOrPath
        {
            get { return _CDIR_AltServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltServerOrPath");
                    _CDIR_AltServerOrPath = StructuralObject.SetValidValue(value, true, "CDIR_AltServerOrPath");
                    ReportPropertyChanged("CDIR_AltServerOrPath");
                }
            }
        }
        private global::System.String _CDIR_AltServerOrPath;

        /// <summary>
        /// Nullable string column. Every assignment is reported to the context, including one with
        /// the value already held.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltService
        {
            get { return _CDIR_AltService; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltService");
                    _CDIR_AltService = StructuralObject.SetValidValue(value, true, "CDIR_AltService");
                    ReportPropertyChanged("CDIR_AltService");
                }
            }
        }
        private global::System.String _CDIR_AltService;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_AltUser
        {
            get { return _CDIR_AltUser; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_AltUser");
                    // The true flag lets null pass; any other string, including an empty one, is
                    // stored unchanged.
                    _CDIR_AltUser = StructuralObject.SetValidValue(value, true, "CDIR_AltUser");
                    ReportPropertyChanged("CDIR_AltUser");
                }
            }
        }
        private global::System.String _CDIR_AltUser;

        /// <summary>
        /// Nullable Int32 column, separate from CDIR_AltAuthentication above. The two are stored
        /// independently and this class never copies one into the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_Authentication
        {
            get { return _CDIR_Authentication; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Authentication");
                    _CDIR_Authentication = StructuralObject.SetValidValue(value, "CDIR_Authentication");
                    ReportPropertyChanged("CDIR_Authentication");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_Authentication;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_BaseType
        {
            get { return _CDIR_BaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_BaseType");
                    _CDIR_BaseType = StructuralObject.SetValidValue(value, true, "CDIR_BaseType");
                    ReportPropertyChanged("CDIR_BaseType");
                }
            }
        }
        private global::System.String _CDIR_BaseType;

        /// <summary>
        /// Nullable string column. No format or length is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Country
        {
            get { return _CDIR_Country; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Country");
                    _CDIR_Country = StructuralObject.SetValidValue(value, true, "CDIR_Country");
                    ReportPropertyChanged("CDIR_Country");
                }
            }
        }
        private global::System.String _CDIR_Country;

        /// <summary>
        /// Nullable DateTime column. Nothing in this class fills it in when an instance is created,
        /// so it stays null unless assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CDIR_CreationDate
        {
            get { return _CDIR_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_CreationDate");
                    // The nullable DateTime overload is used, so null is accepted.
                    _CDIR_CreationDate = StructuralObject.SetValidValue(value, "CDIR_CreationDate");
                    ReportPropertyChanged("CDIR_CreationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CDIR_CreationDate;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_CustomType
        {
            get { return _CDIR_CustomType; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_CustomType");
                    _CDIR_CustomType = StructuralObject.SetValidValue(value, true, "CDIR_CustomType");
                    ReportPropertyChanged("CDIR_CustomType");
                }
            }
        }
        private global::System.String _CDIR_CustomType;

        /// <summary>
        /// Nullable string column, independent of CDIR_AltDatabase. Setting one leaves the other
        /// untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Database
        {
            get { return _CDIR_Database; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Database");
                    _CDIR_Database = StructuralObject.SetValidValue(value, true, "CDIR_Database");
                    ReportPropertyChanged("CDIR_Database");
                }
            }
        }
        private global::System.String _CDIR_Database;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_DatabaseOption
        {
            get { return _CDIR_DatabaseOption; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_DatabaseOption");
                    _CDIR_DatabaseOption = StructuralObject.SetValidValue(value, true, "CDIR_DatabaseOption");
                    ReportPropertyChanged("CDIR_DatabaseOption");
                }
            }
        }
        private global::System.String _CDIR_DatabaseOption;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_DatabaseType
        {
            get { return _CDIR_DatabaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_DatabaseType");
                    _CDIR_DatabaseType = StructuralObject.SetValidValue(value, true, "CDIR_DatabaseType");
                    ReportPropertyChanged("CDIR_DatabaseType");
                }
            }
        }
        private global::System.String _CDIR_DatabaseType;

        /// <summary>
        /// Nullable DateTime column. This class gives no meaning to null versus a set value and
        /// filters nothing on it; any such rule lives in code that reads the property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CDIR_Deleted
        {
            get { return _CDIR_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Deleted");
                    _CDIR_Deleted = StructuralObject.SetValidValue(value, "CDIR_Deleted");
                    ReportPropertyChanged("CDIR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CDIR_Deleted;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Description
        {
            get { return _CDIR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Description");
                    _CDIR_Description = StructuralObject.SetValidValue(value, true, "CDIR_Description");
                    ReportPropertyChanged("CDIR_Description");
                }
            }
        }
        private global::System.String _CDIR_Description;

        /// <summary>
        /// Nullable Boolean column, independent of CDIR_AltEncrypted. The class does not link the
        /// two flags.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_Encrypted
        {
            get { return _CDIR_Encrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Encrypted");
                    _CDIR_Encrypted = StructuralObject.SetValidValue(value, "CDIR_Encrypted");
                    ReportPropertyChanged("CDIR_Encrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_Encrypted;

        /// <summary>
        /// Nullable Guid column. Despite the name it is neither the entity key nor a navigation;
        /// the attribute sets EntityKeyProperty=false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_GUID_REF
        {
            get { return _CDIR_GUID_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_GUID_REF");
                    _CDIR_GUID_REF = StructuralObject.SetValidValue(value, "CDIR_GUID_REF");
                    ReportPropertyChanged("CDIR_GUID_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_GUID_REF;

        /// <summary>
        /// Nullable Guid column. As with CDIR_AltHostDir_REF, assigning it stores the Guid only and
        /// touches no related entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_HostDir_REF
        {
            get { return _CDIR_HostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_HostDir_REF");
                    _CDIR_HostDir_REF = StructuralObject.SetValidValue(value, "CDIR_HostDir_REF");
                    ReportPropertyChanged("CDIR_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_HostDir_REF;

        /// <summary>
        /// Nullable Boolean column. As with the other flags, null remains a stored state of its
        /// own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_Installed
        {
            get { return _CDIR_Installed; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Installed");
                    _CDIR_Installed = StructuralObject.SetValidValue(value, "CDIR_Installed");
                    ReportPropertyChanged("CDIR_Installed");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_Installed;

        /// <summary>
        /// Despite its name this string is not part of the entity key. The attribute sets
        /// EntityKeyProperty=false, and CDIR_PK alone carries EntityKeyProperty=true, so changing
        /// this value on a tracked entity is an ordinary modification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Key
        {
            get { return _CDIR_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Key");
                    // The true flag allows null; the key of the entity is unaffected by whatever
                    // is stored here.
                    _CDIR_Key = StructuralObject.SetValidValue(value, true, "CDIR_Key");
                    ReportPropertyChanged("CDIR_Key");
                }
            }
        }
        private global::System.String _CDIR_Key;

        /// <summary>
        /// Nullable Guid column, stored as given with no lookup of another entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_Lang_REF
        {
            get { return _CDIR_Lang_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Lang_REF");
                    _CDIR_Lang_REF = StructuralObject.SetValidValue(value, "CDIR_Lang_REF");
                    ReportPropertyChanged("CDIR_Lang_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_Lang_REF;

        /// <summary>
        /// Nullable string column, kept apart from CDIR_Lang_REF. Setting one does not update the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Language
        {
            get { return _CDIR_Language; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Language");
                    _CDIR_Language = StructuralObject.SetValidValue(value, true, "CDIR_Language");
                    ReportPropertyChanged("CDIR_Language");
                }
            }
        }
        private global::System.String _CDIR_Language;

        /// <summary>
        /// Nullable DateTime column. The class never sets it on its own, so it changes only through
        /// explicit assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CDIR_LastDate
        {
            get { return _CDIR_LastDate; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_LastDate");
                    _CDIR_LastDate = StructuralObject.SetValidValue(value, "CDIR_LastDate");
                    ReportPropertyChanged("CDIR_LastDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CDIR_LastDate;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_LastProcess
        {
            get { return _CDIR_LastProcess; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_LastProcess");
                    _CDIR_LastProcess = StructuralObject.SetValidValue(value, true, "CDIR_LastProcess");
                    ReportPropertyChanged("CDIR_LastProcess");
                }
            }
        }
        private global::System.String _CDIR_LastProcess;

        /// <summary>
        /// Nullable DateTime column. Nothing in this class updates it on read or write of other
        /// properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CDIR_LastUsed
        {
            get { return _CDIR_LastUsed; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_LastUsed");
                    _CDIR_LastUsed = StructuralObject.SetValidValue(value, "CDIR_LastUsed");
                    ReportPropertyChanged("CDIR_LastUsed");
                }
            }
        }
        private Nullable<global::System.DateTime> _CDIR_LastUsed;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_LastUsedBy
        {
            get { return _CDIR_LastUsedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_LastUsedBy");
                    _CDIR_LastUsedBy = StructuralObject.SetValidValue(value, true, "CDIR_LastUsedBy");
                    ReportPropertyChanged("CDIR_LastUsedBy");
                }
            }
        }
        private global::System.String _CDIR_LastUsedBy;

        /// <summary>
        /// Nullable Guid column. The _FK suffix carries no behaviour here: the attribute marks a
        /// plain, non-key scalar, and the setter stores the value without touching any associated
        /// entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_Mandator_FK
        {
            get { return _CDIR_Mandator_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Mandator_FK");
                    _CDIR_Mandator_FK = StructuralObject.SetValidValue(value, "CDIR_Mandator_FK");
                    ReportPropertyChanged("CDIR_Mandator_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_Mandator_FK;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_ObjectType
        {
            get { return _CDIR_ObjectType; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_ObjectType");
                    _CDIR_ObjectType = StructuralObject.SetValidValue(value, true, "CDIR_ObjectType");
                    ReportPropertyChanged("CDIR_ObjectType");
                }
            }
        }
        private global::System.String _CDIR_ObjectType;

        /// <summary>
        /// Nullable Int32 column. Despite the _ID suffix it is not a key property, and values need
        /// not be unique as far as this class is concerned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_Ordinal_ID
        {
            get { return _CDIR_Ordinal_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Ordinal_ID");
                    _CDIR_Ordinal_ID = StructuralObject.SetValidValue(value, "CDIR_Ordinal_ID");
                    ReportPropertyChanged("CDIR_Ordinal_ID");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_Ordinal_ID;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Owner
        {
            get { return _CDIR_Owner; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Owner");
                    _CDIR_Owner = StructuralObject.SetValidValue(value, true, "CDIR_Owner");
                    ReportPropertyChanged("CDIR_Owner");
                }
            }
        }
        private global::System.String _CDIR_Owner;

        /// <summary>
        /// Nullable string column. The value is kept and returned exactly as assigned, and the
        /// class does not hash, hide or alter it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Password
        {
            get { return _CDIR_Password; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Password");
                    _CDIR_Password = StructuralObject.SetValidValue(value, true, "CDIR_Password");
                    ReportPropertyChanged("CDIR_Password");
                }
            }
        }
        private global::System.String _CDIR_Password;

        /// <summary>
        /// The only key property of the entity: EntityKeyProperty=true and IsNullable=false, and it
        /// uses a non-nullable Guid, so it can never hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CDIR_PK
        {
            get { return _CDIR_PK; }
            set
            {
                // This is the only setter in the class with an equality check. If the assigned
                // Guid equals the stored one, both reports are skipped and nothing happens. A
                // different Guid goes on to ReportPropertyChanging, where the state manager
                // refuses key changes on an entity it tracks in a non-added state.
                if (_CDIR_PK != value)
                {
                    ReportPropertyChanging("CDIR_PK");
                    // The non-nullable Guid overload of SetValidValue is used; there is no null
                    // case to handle.
                    _CDIR_PK = StructuralObject.SetValidValue(value, "CDIR_PK");
                    ReportPropertyChanged("CDIR_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key. Code outside the setter that writes it would bypass both the
        /// equality check and the change reports.
        /// </summary>
        private global::System.Guid _CDIR_PK;

        /// <summary>
        /// Nullable Int32 column, independent of CDIR_AltPort. No range is checked by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_Port
        {
            get { return _CDIR_Port; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Port");
                    _CDIR_Port = StructuralObject.SetValidValue(value, "CDIR_Port");
                    ReportPropertyChanged("CDIR_Port");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_Port;

        /// <summary>
        /// Nullable Guid column, stored as given with no related entity loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_Profile_REF
        {
            get { return _CDIR_Profile_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Profile_REF");
                    _CDIR_Profile_REF = StructuralObject.SetValidValue(value, "CDIR_Profile_REF");
                    ReportPropertyChanged("CDIR_Profile_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_Profile_REF;

        /// <summary>
        /// Nullable string column, independent of CDIR_AltServerOrPath. The class never falls back
        /// from one to the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_ServerOrPath
        {
            get { return _CDIR_ServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_ServerOrPath");
                    _CDIR_ServerOrPath = StructuralObject.SetValidValue(value, true, "CDIR_ServerOrPath");
                    ReportPropertyChanged("CDIR_ServerOrPath");
                }
            }
        }
        private global::System.String _CDIR_ServerOrPath;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Service
        {
            get { return _CDIR_Service; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Service");
                    _CDIR_Service = StructuralObject.SetValidValue(value, true, "CDIR_Service");
                    ReportPropertyChanged("CDIR_Service");
                }
            }
        }
        private global::System.String _CDIR_Service;

        /// <summary>
        /// Nullable Boolean column. The class keeps true, false and null as three distinct stored
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_ShowInSidebar
        {
            get { return _CDIR_ShowInSidebar; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_ShowInSidebar");
                    _CDIR_ShowInSidebar = StructuralObject.SetValidValue(value, "CDIR_ShowInSidebar");
                    ReportPropertyChanged("CDIR_ShowInSidebar");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_ShowInSidebar;

        /// <summary>
        /// Nullable Int32 column. Any Int32, such as int.MinValue, or null is stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_SortOrder
        {
            get { return _CDIR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_SortOrder");
                    _CDIR_SortOrder = StructuralObject.SetValidValue(value, "CDIR_SortOrder");
                    ReportPropertyChanged("CDIR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_SortOrder;

        /// <summary>
        /// Nullable Int32 column. The setter accepts any integer and defines no set of allowed
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_Status
        {
            get { return _CDIR_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Status");
                    _CDIR_Status = StructuralObject.SetValidValue(value, "CDIR_Status");
                    ReportPropertyChanged("CDIR_Status");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_Status;

        /// <summary>
        /// Nullable Decimal column. The setter does not round the value or check its scale; it
        /// passes through the Decimal overload of SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CDIR_SysData
        {
            get { return _CDIR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_SysData");
                    _CDIR_SysData = StructuralObject.SetValidValue(value, "CDIR_SysData");
                    ReportPropertyChanged("CDIR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CDIR_SysData;

        /// <summary>
        /// Nullable DateTime column marked as an ordinary scalar, with no concurrency setting on
        /// the attribute. This class never updates it automatically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CDIR_TimeStamp
        {
            get { return _CDIR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_TimeStamp");
                    _CDIR_TimeStamp = StructuralObject.SetValidValue(value, "CDIR_TimeStamp");
                    ReportPropertyChanged("CDIR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CDIR_TimeStamp;

        /// <summary>
        /// Nullable Int32 column. The class does not increment it; changes come only from
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CDIR_Usage
        {
            get { return _CDIR_Usage; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Usage");
                    _CDIR_Usage = StructuralObject.SetValidValue(value, "CDIR_Usage");
                    ReportPropertyChanged("CDIR_Usage");
                }
            }
        }
        private Nullable<global::System.Int32> _CDIR_Usage;

        /// <summary>
        /// Nullable string column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_User
        {
            get { return _CDIR_User; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_User");
                    _CDIR_User = StructuralObject.SetValidValue(value, true, "CDIR_User");
                    ReportPropertyChanged("CDIR_User");
                }
            }
        }
        private global::System.String _CDIR_User;

        /// <summary>
        /// Nullable string column. This class never compares, parses or increments the text it
        /// holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CDIR_Version
        {
            get { return _CDIR_Version; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Version");
                    _CDIR_Version = StructuralObject.SetValidValue(value, true, "CDIR_Version");
                    ReportPropertyChanged("CDIR_Version");
                }
            }
        }
        private global::System.String _CDIR_Version;

        /// <summary>
        /// Nullable Boolean column, separate from CDIR_WebVisible. The two flags are stored
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_Visible
        {
            get { return _CDIR_Visible; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Visible");
                    _CDIR_Visible = StructuralObject.SetValidValue(value, "CDIR_Visible");
                    ReportPropertyChanged("CDIR_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_Visible;

        /// <summary>
        /// Nullable Boolean column with the shared reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CDIR_WebVisible
        {
            get { return _CDIR_WebVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_WebVisible");
                    _CDIR_WebVisible = StructuralObject.SetValidValue(value, "CDIR_WebVisible");
                    ReportPropertyChanged("CDIR_WebVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _CDIR_WebVisible;

        /// <summary>
        /// Nullable Guid column. The _ID suffix does not make it a key; the attribute sets
        /// EntityKeyProperty=false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CDIR_Workstation_ID
        {
            get { return _CDIR_Workstation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CDIR_Workstation_ID");
                    _CDIR_Workstation_ID = StructuralObject.SetValidValue(value, "CDIR_Workstation_ID");
                    ReportPropertyChanged("CDIR_Workstation_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _CDIR_Workstation_ID;

        /// <summary>
        /// Nullable string column whose name starts with V_. It is mapped and tracked exactly like
        /// the CDIR_ strings, with no special handling for the prefix.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_CDIR_AltDataSource
        {
            get { return _V_CDIR_AltDataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_CDIR_AltDataSource");
                    _V_CDIR_AltDataSource = StructuralObject.SetValidValue(value, true, "V_CDIR_AltDataSource");
                    ReportPropertyChanged("V_CDIR_AltDataSource");
                }
            }
        }
        /// <summary>
        /// Like every private field here, the [Serializable] attribute lets binary serialization
        /// copy this field directly, which bypasses the setter and its change reports.
        /// </summary>
        private global::System.String _V_CDIR_AltDataSource;

        /// <summary>
        /// Nullable string column, independent of V_CDIR_AltDataSource. The class does not fall
        /// back from one to the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_CDIR_DataSource
        {
            get { return _V_CDIR_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_CDIR_DataSource");
                    // The true flag allows null; the value is stored as given and reported to the
                    // tracker.
                    _V_CDIR_DataSource = StructuralObject.SetValidValue(value, true, "V_CDIR_DataSource");
                    ReportPropertyChanged("V_CDIR_DataSource");
                }
            }
        }
        /// <summary>
        /// Last backing field of the class. Its type is the same as the property's, so reads return
        /// exactly what was last stored.
        /// </summary>
        private global::System.String _V_CDIR_DataSource;
    }
}
