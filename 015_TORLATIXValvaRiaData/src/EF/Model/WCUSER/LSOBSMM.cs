// Entity Framework entity class of the WCUSER model (table LSOBSMM), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSOBSMM")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSOBSMM : EntityObject
    {
        /// <summary>
        /// Entity key of LSOBSMM: EntityKeyProperty=true puts this Guid into the EntityKey by which
        /// the ObjectContext identifies and tracks the instance. IsNullable=false matches the Guid
        /// type, which cannot hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OMM_PK
        {
            // Returns the backing field directly, so reading the property never raises a
            // notification and never touches the change tracker.
            get { return _OMM_PK; }
            set
            {
                // Only the key setter compares before writing. Assigning the key the object
                // already holds skips the notification pair entirely, whereas every other setter
                // in this class raises it on each assignment.
                if (_OMM_PK != value)
                {
                    // Changing is raised before the field is written so the change tracker and
                    // PropertyChanging listeners still see the old value. Every setter in the
                    // class keeps the order Changing, assignment, Changed.
                    ReportPropertyChanging("OMM_PK");
                    // A Guid has no null to reject, so SetValidValue passes the value through. The
                    // same property name string appears here and in both report calls.
                    _OMM_PK = StructuralObject.SetValidValue(value, "OMM_PK");
                    // Changed runs after the write, so listeners that read the property get the
                    // new value. The name string must equal the property name, because it is how
                    // the notification identifies the member.
                    ReportPropertyChanged("OMM_PK");
                }
            }
        }
        /// <summary>
        /// Backing field and the state that [Serializable] serialization stores. Writing it
        /// directly instead of through the property skips change reporting.
        /// </summary>
        private global::System.Guid _OMM_PK;

        /// <summary>
        /// Required column that is not part of the key. A plain Guid cannot be null, so
        /// IsNullable=false holds by type alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OMM_Observation_FK
        {
            get { return _OMM_Observation_FK; }
            // This setter has no equality test, and neither do the remaining ones. It raises
            // Changing and Changed even when the new value equals the current one.
            set
            {
                
                {
                    ReportPropertyChanging("OMM_Observation_FK");
                    // This is the same pass-through call as on the key. Value types other than
                    // string take no nullability flag.
                    _OMM_Observation_FK = StructuralObject.SetValidValue(value, "OMM_Observation_FK");
                    ReportPropertyChanged("OMM_Observation_FK");
                }
            }
        }
        private global::System.Guid _OMM_Observation_FK;

        /// <summary>
        /// String column marked IsNullable=true. This flag and the true passed to SetValidValue in
        /// the setter must agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_Type
        {
            get { return _OMM_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_Type");
                    // The true argument lets null be stored. With false, SetValidValue would throw
                    // on a null string, so changing either nullability marker means changing the
                    // other.
                    _OMM_Type = StructuralObject.SetValidValue(value, true, "OMM_Type");
                    ReportPropertyChanged("OMM_Type");
                }
            }
        }
        private global::System.String _OMM_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_Key
        {
            get { return _OMM_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_Key");
                    _OMM_Key = StructuralObject.SetValidValue(value, true, "OMM_Key");
                    ReportPropertyChanged("OMM_Key");
                }
            }
        }
        private global::System.String _OMM_Key;

        /// <summary>
        /// Nullable&lt;int&gt; column. Null means no number is stored, which is distinct from 0, so
        /// callers must check HasValue before reading Value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OMM_FileNo
        {
            get { return _OMM_FileNo; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_FileNo");
                    // The Nullable<int> overload of SetValidValue takes no flag because the type
                    // already admits null.
                    _OMM_FileNo = StructuralObject.SetValidValue(value, "OMM_FileNo");
                    ReportPropertyChanged("OMM_FileNo");
                }
            }
        }
        private Nullable<global::System.Int32> _OMM_FileNo;

        /// <summary>
        /// Nullable Guid column. The setter accepts null as well as any Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OMM_HostDir_REF
        {
            get { return _OMM_HostDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_HostDir_REF");
                    _OMM_HostDir_REF = StructuralObject.SetValidValue(value, "OMM_HostDir_REF");
                    ReportPropertyChanged("OMM_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OMM_HostDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_FilePath
        {
            get { return _OMM_FilePath; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_FilePath");
                    // SetValidValue considers only null here. This class applies no length or
                    // format rule to the string.
                    _OMM_FilePath = StructuralObject.SetValidValue(value, true, "OMM_FilePath");
                    ReportPropertyChanged("OMM_FilePath");
                }
            }
        }
        private global::System.String _OMM_FilePath;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_FileName
        {
            get { return _OMM_FileName; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_FileName");
                    // Every string setter repeats the same three-call sequence. A new string
                    // column follows this pattern, with its own name in all three places.
                    _OMM_FileName = StructuralObject.SetValidValue(value, true, "OMM_FileName");
                    ReportPropertyChanged("OMM_FileName");
                }
            }
        }
        private global::System.String _OMM_FileName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_FileType
        {
            get { return _OMM_FileType; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_FileType");
                    _OMM_FileType = StructuralObject.SetValidValue(value, true, "OMM_FileType");
                    ReportPropertyChanged("OMM_FileType");
                }
            }
        }
        private global::System.String _OMM_FileType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_TargetDisk
        {
            get { return _OMM_TargetDisk; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_TargetDisk");
                    _OMM_TargetDisk = StructuralObject.SetValidValue(value, true, "OMM_TargetDisk");
                    ReportPropertyChanged("OMM_TargetDisk");
                }
            }
        }
        private global::System.String _OMM_TargetDisk;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OMM_TargetName
        {
            get { return _OMM_TargetName; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_TargetName");
                    _OMM_TargetName = StructuralObject.SetValidValue(value, true, "OMM_TargetName");
                    ReportPropertyChanged("OMM_TargetName");
                }
            }
        }
        private global::System.String _OMM_TargetName;

        /// <summary>
        /// Nullable&lt;int&gt;. As with OMM_FileNo, null and 0 are different stored states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OMM_SortOrder
        {
            get { return _OMM_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_SortOrder");
                    _OMM_SortOrder = StructuralObject.SetValidValue(value, "OMM_SortOrder");
                    ReportPropertyChanged("OMM_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OMM_SortOrder;

        /// <summary>
        /// Nullable&lt;decimal&gt;, so fractional values such as 0.1 are held exactly in memory
        /// rather than as binary floating point.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OMM_SysData
        {
            get { return _OMM_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_SysData");
                    _OMM_SysData = StructuralObject.SetValidValue(value, "OMM_SysData");
                    ReportPropertyChanged("OMM_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OMM_SysData;

        /// <summary>
        /// Nullable&lt;DateTime&gt;, where null stores no date. The setter passes the value on
        /// without any time-zone adjustment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OMM_Deleted
        {
            get { return _OMM_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_Deleted");
                    _OMM_Deleted = StructuralObject.SetValidValue(value, "OMM_Deleted");
                    ReportPropertyChanged("OMM_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OMM_Deleted;

        /// <summary>
        /// Another Nullable&lt;DateTime&gt;. The class never fills it itself, so it holds only what
        /// code or a query load assigns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OMM_TimeStamp
        {
            get { return _OMM_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OMM_TimeStamp");
                    _OMM_TimeStamp = StructuralObject.SetValidValue(value, "OMM_TimeStamp");
                    ReportPropertyChanged("OMM_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field. Every field here is private and must be reached through its property
        /// for change reporting to work.
        /// </summary>
        private Nullable<global::System.DateTime> _OMM_TimeStamp;
    }
}
