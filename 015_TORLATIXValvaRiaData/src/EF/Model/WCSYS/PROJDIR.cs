// Entity Framework entity class of the WCSYS model (table PROJDIR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="PROJDIR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROJDIR : EntityObject
    {
        /// <summary>
        /// PROJDIR's properties appear in name order, so the key PDIR_PK sits in the middle.
        /// Placement has no effect, since the EntityKeyProperty flag in the attribute marks the
        /// key. This first member is a nullable Int32 with no range check in its setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_AltAuthentication
        {
            get { return _PDIR_AltAuthentication; }
            set
            {
                
                {
                    // Non-key setter without an equality check. Every assignment raises
                    // ReportPropertyChanging and ReportPropertyChanged, so the same value assigned
                    // twice still leaves the property marked modified on an attached entity.
                    ReportPropertyChanging("PDIR_AltAuthentication");
                    _PDIR_AltAuthentication = StructuralObject.SetValidValue(value, "PDIR_AltAuthentication");
                    ReportPropertyChanged("PDIR_AltAuthentication");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_AltAuthentication;

        /// <summary>
        /// The Alt-prefixed members have unprefixed counterparts further down, such as
        /// PDIR_Database, PDIR_Port and PDIR_User, held as separate columns. The class keeps no
        /// rule linking a member to its counterpart, so each is set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltDatabase
        {
            get { return _PDIR_AltDatabase; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltDatabase");
                    // The true argument allows null for this string. With false, SetValidValue
                    // would throw a ConstraintException for null.
                    _PDIR_AltDatabase = StructuralObject.SetValidValue(value, true, "PDIR_AltDatabase");
                    ReportPropertyChanged("PDIR_AltDatabase");
                }
            }
        }
        private global::System.String _PDIR_AltDatabase;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltDatabaseOption
        {
            // The option string is stored as given. The class neither parses it nor combines it
            // with PDIR_AltDatabase.
            get { return _PDIR_AltDatabaseOption; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltDatabaseOption");
                    _PDIR_AltDatabaseOption = StructuralObject.SetValidValue(value, true, "PDIR_AltDatabaseOption");
                    ReportPropertyChanged("PDIR_AltDatabaseOption");
                }
            }
        }
        private global::System.String _PDIR_AltDatabaseOption;

        /// <summary>
        /// The database type is a free string here, not an enum, so any text is accepted.
        /// Comparisons against it in reading code match exactly what is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltDatabaseType
        {
            get { return _PDIR_AltDatabaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltDatabaseType");
                    _PDIR_AltDatabaseType = StructuralObject.SetValidValue(value, true, "PDIR_AltDatabaseType");
                    ReportPropertyChanged("PDIR_AltDatabaseType");
                }
            }
        }
        private global::System.String _PDIR_AltDatabaseType;

        /// <summary>
        /// Nullable Boolean with three states: true, false and null. A test written as
        /// PDIR_AltEncrypted == true treats null like false, while PDIR_AltEncrypted != false
        /// treats null like true, so readers have to choose deliberately.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PDIR_AltEncrypted
        {
            get { return _PDIR_AltEncrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltEncrypted");
                    // SetValidValue returns a nullable Boolean unchanged, so null survives the
                    // assignment rather than becoming false.
                    _PDIR_AltEncrypted = StructuralObject.SetValidValue(value, "PDIR_AltEncrypted");
                    ReportPropertyChanged("PDIR_AltEncrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _PDIR_AltEncrypted;

        /// <summary>
        /// Nullable Guid. Null and Guid.Empty are different stored values, and this class does not
        /// resolve the Guid to any other object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PDIR_AltHostDir_REF
        {
            get { return _PDIR_AltHostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltHostDir_REF");
                    // Assigning the value this field already holds still goes through both reports
                    // and marks the column modified on an attached entity.
                    _PDIR_AltHostDir_REF = StructuralObject.SetValidValue(value, "PDIR_AltHostDir_REF");
                    ReportPropertyChanged("PDIR_AltHostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PDIR_AltHostDir_REF;

        /// <summary>
        /// Held as a plain string property. Like every member here it carries DataMember, so it is
        /// part of the object's data-contract serialized form.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltPassword
        {
            get { return _PDIR_AltPassword; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltPassword");
                    _PDIR_AltPassword = StructuralObject.SetValidValue(value, true, "PDIR_AltPassword");
                    ReportPropertyChanged("PDIR_AltPassword");
                }
            }
        }
        private global::System.String _PDIR_AltPassword;

        /// <summary>
        /// Nullable Int32 with no range check. Any Int32, negative values included, is stored as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_AltPort
        {
            get { return _PDIR_AltPort; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltPort");
                    _PDIR_AltPort = StructuralObject.SetValidValue(value, "PDIR_AltPort");
                    ReportPropertyChanged("PDIR_AltPort");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_AltPort;

        /// <summary>
        /// Server-or-path string stored unchanged, with no path normalization. A trailing separator
        /// or a difference in case is kept exactly.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltServerOrPath
        {
            get { return _PDIR_AltServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltServerOrPath");
                    _PDIR_AltServerOrPath = StructuralObject.SetValidValue(value, true, "PDIR_AltServerOrPath");
                    ReportPropertyChanged("PDIR_AltServerOrPath");
                }
            }
        }
        private global::System.String _PDIR_AltServerOrPath;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltService
        {
            // Service string, independent of PDIR_Service further down.
            get { return _PDIR_AltService; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltService");
                    _PDIR_AltService = StructuralObject.SetValidValue(value, true, "PDIR_AltService");
                    ReportPropertyChanged("PDIR_AltService");
                }
            }
        }
        private global::System.String _PDIR_AltService;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_AltUser
        {
            // No rule here requires this to be set together with PDIR_AltPassword.
            get { return _PDIR_AltUser; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_AltUser");
                    _PDIR_AltUser = StructuralObject.SetValidValue(value, true, "PDIR_AltUser");
                    ReportPropertyChanged("PDIR_AltUser");
                }
            }
        }
        private global::System.String _PDIR_AltUser;

        /// <summary>
        /// Nullable Int32. The class gives its values no names, so any number is accepted and its
        /// meaning sits in the code that reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_Authentication
        {
            get { return _PDIR_Authentication; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Authentication");
                    // An Int32 converts implicitly to Nullable<Int32>, so callers can write
                    // PDIR_Authentication = 1 without a cast.
                    _PDIR_Authentication = StructuralObject.SetValidValue(value, "PDIR_Authentication");
                    ReportPropertyChanged("PDIR_Authentication");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_Authentication;

        /// <summary>
        /// The setter does not fill this in itself. A new PROJDIR holds null here until a caller
        /// assigns a date.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PDIR_CreationDate
        {
            get { return _PDIR_CreationDate; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_CreationDate");
                    _PDIR_CreationDate = StructuralObject.SetValidValue(value, "PDIR_CreationDate");
                    ReportPropertyChanged("PDIR_CreationDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PDIR_CreationDate;

        /// <summary>
        /// Unprefixed counterpart of PDIR_AltDatabase. Setting one never changes the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Database
        {
            get { return _PDIR_Database; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Database");
                    _PDIR_Database = StructuralObject.SetValidValue(value, true, "PDIR_Database");
                    ReportPropertyChanged("PDIR_Database");
                }
            }
        }
        private global::System.String _PDIR_Database;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_DatabaseOption
        {
            get { return _PDIR_DatabaseOption; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_DatabaseOption");
                    // Stored unchanged. The class does not check it against PDIR_DatabaseType.
                    _PDIR_DatabaseOption = StructuralObject.SetValidValue(value, true, "PDIR_DatabaseOption");
                    ReportPropertyChanged("PDIR_DatabaseOption");
                }
            }
        }
        private global::System.String _PDIR_DatabaseOption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_DatabaseType
        {
            get { return _PDIR_DatabaseType; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_DatabaseType");
                    _PDIR_DatabaseType = StructuralObject.SetValidValue(value, true, "PDIR_DatabaseType");
                    ReportPropertyChanged("PDIR_DatabaseType");
                }
            }
        }
        private global::System.String _PDIR_DatabaseType;

        /// <summary>
        /// Nullable DateTime; setting null clears it. With no equality guard, clearing a value that
        /// is already null still raises both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PDIR_Deleted
        {
            get { return _PDIR_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Deleted");
                    _PDIR_Deleted = StructuralObject.SetValidValue(value, "PDIR_Deleted");
                    ReportPropertyChanged("PDIR_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PDIR_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Description
        {
            get { return _PDIR_Description; }
            set
            {
                
                {
                    // Description text is stored exactly as assigned, including leading and
                    // trailing whitespace.
                    ReportPropertyChanging("PDIR_Description");
                    _PDIR_Description = StructuralObject.SetValidValue(value, true, "PDIR_Description");
                    ReportPropertyChanged("PDIR_Description");
                }
            }
        }
        private global::System.String _PDIR_Description;

        /// <summary>
        /// Three-state like PDIR_AltEncrypted. Null is neither true nor false, so a reader must
        /// choose how to treat it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PDIR_Encrypted
        {
            get { return _PDIR_Encrypted; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Encrypted");
                    _PDIR_Encrypted = StructuralObject.SetValidValue(value, "PDIR_Encrypted");
                    ReportPropertyChanged("PDIR_Encrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _PDIR_Encrypted;

        /// <summary>
        /// PDIR_GlobalVisible, PDIR_ShowInSidebar and PDIR_WebVisible are separate nullable
        /// Booleans. The class ties none to another, so each must be set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PDIR_GlobalVisible
        {
            get { return _PDIR_GlobalVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_GlobalVisible");
                    _PDIR_GlobalVisible = StructuralObject.SetValidValue(value, "PDIR_GlobalVisible");
                    // Null, false and true are three distinct values here; null does not default
                    // to either.
                    ReportPropertyChanged("PDIR_GlobalVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _PDIR_GlobalVisible;

        /// <summary>
        /// Not part of the entity key despite its name. Only PDIR_PK carries
        /// EntityKeyProperty=true, so this nullable Guid can change on an attached entity without
        /// the key-change exception.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PDIR_GUID_REF
        {
            get { return _PDIR_GUID_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_GUID_REF");
                    _PDIR_GUID_REF = StructuralObject.SetValidValue(value, "PDIR_GUID_REF");
                    ReportPropertyChanged("PDIR_GUID_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PDIR_GUID_REF;

        /// <summary>
        /// Nullable Guid. A null and a Guid.Empty value stay distinct after passing through this
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PDIR_HostDir_REF
        {
            get { return _PDIR_HostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_HostDir_REF");
                    _PDIR_HostDir_REF = StructuralObject.SetValidValue(value, "PDIR_HostDir_REF");
                    ReportPropertyChanged("PDIR_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PDIR_HostDir_REF;

        /// <summary>
        /// PDIR_Key is a string and, like PDIR_GUID_REF, not the entity key. This class does not
        /// check for duplicates.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Key
        {
            get { return _PDIR_Key; }
            set
            {
                
                {
                    // Only PDIR_PK is the entity key, so changing this string on an attached
                    // entity does not trigger the tracker's key-change rule.
                    ReportPropertyChanging("PDIR_Key");
                    _PDIR_Key = StructuralObject.SetValidValue(value, true, "PDIR_Key");
                    ReportPropertyChanged("PDIR_Key");
                }
            }
        }
        private global::System.String _PDIR_Key;

        /// <summary>
        /// PDIR_LastDate, PDIR_LastProcess, PDIR_LastUsed and PDIR_LastUsedBy are independent
        /// columns. The setters do not stamp one when another changes, so callers that update one
        /// have to update the rest themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PDIR_LastDate
        {
            get { return _PDIR_LastDate; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_LastDate");
                    _PDIR_LastDate = StructuralObject.SetValidValue(value, "PDIR_LastDate");
                    ReportPropertyChanged("PDIR_LastDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PDIR_LastDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_LastProcess
        {
            get { return _PDIR_LastProcess; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_LastProcess");
                    // Process text stored as given; the setter records no time with it.
                    _PDIR_LastProcess = StructuralObject.SetValidValue(value, true, "PDIR_LastProcess");
                    ReportPropertyChanged("PDIR_LastProcess");
                }
            }
        }
        private global::System.String _PDIR_LastProcess;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PDIR_LastUsed
        {
            get { return _PDIR_LastUsed; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_LastUsed");
                    // Like PDIR_LastDate, the setter leaves the time exactly as assigned.
                    _PDIR_LastUsed = StructuralObject.SetValidValue(value, "PDIR_LastUsed");
                    ReportPropertyChanged("PDIR_LastUsed");
                }
            }
        }
        private Nullable<global::System.DateTime> _PDIR_LastUsed;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_LastUsedBy
        {
            get { return _PDIR_LastUsedBy; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_LastUsedBy");
                    // Free string; the class does not fill it from the current user.
                    _PDIR_LastUsedBy = StructuralObject.SetValidValue(value, true, "PDIR_LastUsedBy");
                    ReportPropertyChanged("PDIR_LastUsedBy");
                }
            }
        }
        private global::System.String _PDIR_LastUsedBy;

        /// <summary>
        /// Nullable Guid, unlike the non-nullable PV_Program_FK of PROGVIEW, so a PROJDIR row may
        /// carry no value here. The setter performs no lookup of the referenced row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PDIR_Mandator_FK
        {
            get { return _PDIR_Mandator_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Mandator_FK");
                    _PDIR_Mandator_FK = StructuralObject.SetValidValue(value, "PDIR_Mandator_FK");
                    ReportPropertyChanged("PDIR_Mandator_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _PDIR_Mandator_FK;

        /// <summary>
        /// Free text with no length check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Memo
        {
            get { return _PDIR_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Memo");
                    // Null clears the memo and still raises both notifications.
                    _PDIR_Memo = StructuralObject.SetValidValue(value, true, "PDIR_Memo");
                    ReportPropertyChanged("PDIR_Memo");
                }
            }
        }
        private global::System.String _PDIR_Memo;

        /// <summary>
        /// Order number held as a string, so leading zeros are kept: "010" and "10" are different
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_OrderNumber
        {
            get { return _PDIR_OrderNumber; }
            set
            {
                
                {
                    // Stored as text, so numeric comparisons on it need parsing in the reading
                    // code.
                    ReportPropertyChanging("PDIR_OrderNumber");
                    _PDIR_OrderNumber = StructuralObject.SetValidValue(value, true, "PDIR_OrderNumber");
                    ReportPropertyChanged("PDIR_OrderNumber");
                }
            }
        }
        private global::System.String _PDIR_OrderNumber;

        /// <summary>
        /// Nullable Int32 and not a key. Two objects may hold the same number without this class
        /// objecting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_Ordinal_ID
        {
            get { return _PDIR_Ordinal_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Ordinal_ID");
                    _PDIR_Ordinal_ID = StructuralObject.SetValidValue(value, "PDIR_Ordinal_ID");
                    ReportPropertyChanged("PDIR_Ordinal_ID");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_Ordinal_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Owner
        {
            get { return _PDIR_Owner; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Owner");
                    // Owner is a plain string, not a reference to another entity.
                    _PDIR_Owner = StructuralObject.SetValidValue(value, true, "PDIR_Owner");
                    ReportPropertyChanged("PDIR_Owner");
                }
            }
        }
        private global::System.String _PDIR_Owner;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Password
        {
            get { return _PDIR_Password; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Password");
                    // Every assignment, including one of the same string, is reported and on an
                    // attached entity marks the column modified.
                    _PDIR_Password = StructuralObject.SetValidValue(value, true, "PDIR_Password");
                    ReportPropertyChanged("PDIR_Password");
                }
            }
        }
        private global::System.String _PDIR_Password;

        /// <summary>
        /// Entity key of PROJDIR: a non-nullable Guid that starts at Guid.Empty on a new object. It
        /// has to be assigned before the object is added and saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PDIR_PK
        {
            get { return _PDIR_PK; }
            set
            {
                // The comparison makes reassigning the same key a no-op, so only a different Guid
                // is reported. On an attached entity not in the Added state, the change tracker
                // throws for a changed key.
                if (_PDIR_PK != value)
                {
                    // Changing is reported before the write so the tracker can capture the member,
                    // and Changed is reported after it. The tracker rejects a Changed call that
                    // has no matching Changing call.
                    ReportPropertyChanging("PDIR_PK");
                    _PDIR_PK = StructuralObject.SetValidValue(value, "PDIR_PK");
                    ReportPropertyChanged("PDIR_PK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly from another part of the partial class bypasses the equality
        /// check and both notifications.
        /// </summary>
        private global::System.Guid _PDIR_PK;

        /// <summary>
        /// Like PDIR_AltPort, any Int32 is stored, with null meaning no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_Port
        {
            get { return _PDIR_Port; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Port");
                    // No range or port-number check: the Int32 goes through SetValidValue
                    // unchanged.
                    _PDIR_Port = StructuralObject.SetValidValue(value, "PDIR_Port");
                    ReportPropertyChanged("PDIR_Port");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_Port;

        /// <summary>
        /// Three numbered string columns. The numbers are part of the names only, and the class
        /// keeps no order or uniqueness among them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_RecKey1
        {
            get { return _PDIR_RecKey1; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_RecKey1");
                    _PDIR_RecKey1 = StructuralObject.SetValidValue(value, true, "PDIR_RecKey1");
                    ReportPropertyChanged("PDIR_RecKey1");
                }
            }
        }
        private global::System.String _PDIR_RecKey1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_RecKey2
        {
            get { return _PDIR_RecKey2; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_RecKey2");
                    // Setting PDIR_RecKey2 leaves the first and third keys untouched.
                    _PDIR_RecKey2 = StructuralObject.SetValidValue(value, true, "PDIR_RecKey2");
                    ReportPropertyChanged("PDIR_RecKey2");
                }
            }
        }
        private global::System.String _PDIR_RecKey2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_RecKey3
        {
            get { return _PDIR_RecKey3; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_RecKey3");
                    _PDIR_RecKey3 = StructuralObject.SetValidValue(value, true, "PDIR_RecKey3");
                    ReportPropertyChanged("PDIR_RecKey3");
                }
            }
        }
        private global::System.String _PDIR_RecKey3;

        /// <summary>
        /// Counterpart of PDIR_AltServerOrPath. The two are separate columns, and neither setter
        /// reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_ServerOrPath
        {
            get { return _PDIR_ServerOrPath; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_ServerOrPath");
                    _PDIR_ServerOrPath = StructuralObject.SetValidValue(value, true, "PDIR_ServerOrPath");
                    ReportPropertyChanged("PDIR_ServerOrPath");
                }
            }
        }
        private global::System.String _PDIR_ServerOrPath;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Service
        {
            get { return _PDIR_Service; }
            set
            {
                
                {
                    // Stored exactly as passed; no trimming applies.
                    ReportPropertyChanging("PDIR_Service");
                    _PDIR_Service = StructuralObject.SetValidValue(value, true, "PDIR_Service");
                    ReportPropertyChanged("PDIR_Service");
                }
            }
        }
        private global::System.String _PDIR_Service;

        /// <summary>
        /// Nullable Boolean. GetValueOrDefault() turns null into false, which only fits a reader
        /// that wants null treated as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PDIR_ShowInSidebar
        {
            get { return _PDIR_ShowInSidebar; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_ShowInSidebar");
                    _PDIR_ShowInSidebar = StructuralObject.SetValidValue(value, "PDIR_ShowInSidebar");
                    ReportPropertyChanged("PDIR_ShowInSidebar");
                }
            }
        }
        private Nullable<global::System.Boolean> _PDIR_ShowInSidebar;

        /// <summary>
        /// Nullable Int32, so sorting is numeric: 2 comes before 10. A string sort would put "10"
        /// before "2".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_SortOrder
        {
            get { return _PDIR_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_SortOrder");
                    // Null and zero are different values here; SetValidValue keeps null as null.
                    _PDIR_SortOrder = StructuralObject.SetValidValue(value, "PDIR_SortOrder");
                    ReportPropertyChanged("PDIR_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_SortOrder;

        /// <summary>
        /// Status is a bare nullable Int32; no enum or list of values is declared here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_Status
        {
            get { return _PDIR_Status; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Status");
                    // Reported on every assignment, so writing the same status again still counts
                    // as a modification.
                    _PDIR_Status = StructuralObject.SetValidValue(value, "PDIR_Status");
                    ReportPropertyChanged("PDIR_Status");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_Status;

        /// <summary>
        /// Nullable Decimal. The setter applies no scale or range; it passes the value to
        /// SetValidValue and stores what it returns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PDIR_SysData
        {
            get { return _PDIR_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_SysData");
                    _PDIR_SysData = StructuralObject.SetValidValue(value, "PDIR_SysData");
                    ReportPropertyChanged("PDIR_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PDIR_SysData;

        /// <summary>
        /// The setter does not set the time itself. The value changes only when assigned or loaded,
        /// so callers that rely on it have to assign it before saving.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PDIR_TimeStamp
        {
            get { return _PDIR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_TimeStamp");
                    _PDIR_TimeStamp = StructuralObject.SetValidValue(value, "PDIR_TimeStamp");
                    ReportPropertyChanged("PDIR_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PDIR_TimeStamp;

        /// <summary>
        /// Type as free text, matched exactly by any code that compares it; no casing rule applies
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_Type
        {
            get { return _PDIR_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Type");
                    // Reported on every assignment like the other non-key strings.
                    _PDIR_Type = StructuralObject.SetValidValue(value, true, "PDIR_Type");
                    ReportPropertyChanged("PDIR_Type");
                }
            }
        }
        private global::System.String _PDIR_Type;

        /// <summary>
        /// Nullable Int32 stored without range checks; null means no value, not zero.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PDIR_Usage
        {
            get { return _PDIR_Usage; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Usage");
                    _PDIR_Usage = StructuralObject.SetValidValue(value, "PDIR_Usage");
                    ReportPropertyChanged("PDIR_Usage");
                }
            }
        }
        private Nullable<global::System.Int32> _PDIR_Usage;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PDIR_User
        {
            get { return _PDIR_User; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_User");
                    // Unprefixed counterpart of PDIR_AltUser; each is set on its own.
                    _PDIR_User = StructuralObject.SetValidValue(value, true, "PDIR_User");
                    ReportPropertyChanged("PDIR_User");
                }
            }
        }
        private global::System.String _PDIR_User;

        /// <summary>
        /// Like PDIR_GlobalVisible, a nullable Boolean independent of the other two flags.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PDIR_WebVisible
        {
            get { return _PDIR_WebVisible; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_WebVisible");
                    // SetValidValue keeps null here; it is not turned into false.
                    _PDIR_WebVisible = StructuralObject.SetValidValue(value, "PDIR_WebVisible");
                    ReportPropertyChanged("PDIR_WebVisible");
                }
            }
        }
        private Nullable<global::System.Boolean> _PDIR_WebVisible;

        /// <summary>
        /// Nullable Guid despite the _ID suffix, while PDIR_Ordinal_ID is an Int32, so the suffix
        /// says nothing about the type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PDIR_Workstation_ID
        {
            get { return _PDIR_Workstation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("PDIR_Workstation_ID");
                    // A Guid assigned here is stored without checking that any other row holds it.
                    _PDIR_Workstation_ID = StructuralObject.SetValidValue(value, "PDIR_Workstation_ID");
                    ReportPropertyChanged("PDIR_Workstation_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _PDIR_Workstation_ID;

        /// <summary>
        /// Mapped and set like any other scalar. Nothing in this class builds it from
        /// PDIR_AltServerOrPath, PDIR_AltDatabase or the other Alt members, so it changes only when
        /// assigned or loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PDIR_AltDataSource
        {
            get { return _V_PDIR_AltDataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PDIR_AltDataSource");
                    // The true argument lets null through, and a null here is stored as null, not
                    // as an empty string.
                    _V_PDIR_AltDataSource = StructuralObject.SetValidValue(value, true, "V_PDIR_AltDataSource");
                    ReportPropertyChanged("V_PDIR_AltDataSource");
                }
            }
        }
        private global::System.String _V_PDIR_AltDataSource;

        /// <summary>
        /// Likewise not derived here from PDIR_ServerOrPath or PDIR_Database. If those change, this
        /// value stays as it was until it is assigned or reloaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_PDIR_DataSource
        {
            get { return _V_PDIR_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("V_PDIR_DataSource");
                    // The value is written only here and by loading; the class holds no code that
                    // recomputes it.
                    _V_PDIR_DataSource = StructuralObject.SetValidValue(value, true, "V_PDIR_DataSource");
                    ReportPropertyChanged("V_PDIR_DataSource");
                }
            }
        }
        /// <summary>
        /// Last backing field; as with all fields here, only its own setter writes it.
        /// </summary>
        private global::System.String _V_PDIR_DataSource;
    }
}
