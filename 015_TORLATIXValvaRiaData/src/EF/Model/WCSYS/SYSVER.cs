// Entity Framework entity class of the WCSYS model (table SYSVER), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSVER")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSVER : EntityObject
    {
        /// <summary>
        /// The properties of SYSVER appear in alphabetical order, so the key VER_PK sits in the
        /// middle. Declaration order has no effect on which member is the key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VER_Creator
        {
            get { return _VER_Creator; }
            set
            {
                
                {
                    // Every non-key setter here reports on each assignment with no equality check,
                    // so setting VER_Creator to its current value still marks it modified.
                    ReportPropertyChanging("VER_Creator");
                    // The true argument is isNullable and lets null through, matching
                    // IsNullable=true on the attribute. With false, SetValidValue would throw a
                    // ConstraintException for null.
                    _VER_Creator = StructuralObject.SetValidValue(value, true, "VER_Creator");
                    ReportPropertyChanged("VER_Creator");
                }
            }
        }
        private global::System.String _VER_Creator;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VER_Date
        {
            get { return _VER_Date; }
            set
            {
                
                {
                    // VER_Date is a nullable DateTime passed through unchanged, with null kept as
                    // is.
                    ReportPropertyChanging("VER_Date");
                    _VER_Date = StructuralObject.SetValidValue(value, "VER_Date");
                    ReportPropertyChanged("VER_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _VER_Date;

        /// <summary>
        /// VER_GUID is a separate nullable Guid, not the entity key. As far as this class is
        /// concerned it may be null or repeat across rows, and only VER_PK identifies the entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> VER_GUID
        {
            get { return _VER_GUID; }
            set
            {
                
                {
                    ReportPropertyChanging("VER_GUID");
                    _VER_GUID = StructuralObject.SetValidValue(value, "VER_GUID");
                    ReportPropertyChanged("VER_GUID");
                }
            }
        }
        private Nullable<global::System.Guid> _VER_GUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VER_Memo
        {
            get { return _VER_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("VER_Memo");
                    _VER_Memo = StructuralObject.SetValidValue(value, true, "VER_Memo");
                    ReportPropertyChanged("VER_Memo");
                }
            }
        }
        private global::System.String _VER_Memo;

        /// <summary>
        /// VER_PK is the only property here marked EntityKeyProperty=true, with IsNullable=false
        /// matching its non-nullable Guid. The EntityKey of a SYSVER is formed from this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VER_PK
        {
            get { return _VER_PK; }
            set
            {
                // The equality check turns re-assigning the same key into a no-op, so no key
                // change is reported. A different value goes through the key-change path, which EF
                // can reject once the entity's key is set.
                if (_VER_PK != value)
                {
                    ReportPropertyChanging("VER_PK");
                    _VER_PK = StructuralObject.SetValidValue(value, "VER_PK");
                    ReportPropertyChanged("VER_PK");
                }
            }
        }
        /// <summary>
        /// Only VER_PK writes this field, so every key change passes through the reports around it.
        /// </summary>
        private global::System.Guid _VER_PK;

        /// <summary>
        /// VER_Security is a nullable string that this class stores as given, without parsing or
        /// checking its contents.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VER_Security
        {
            get { return _VER_Security; }
            set
            {
                
                {
                    ReportPropertyChanging("VER_Security");
                    _VER_Security = StructuralObject.SetValidValue(value, true, "VER_Security");
                    ReportPropertyChanged("VER_Security");
                }
            }
        }
        private global::System.String _VER_Security;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VER_TimeStamp
        {
            get { return _VER_TimeStamp; }
            set
            {
                
                {
                    // VER_TimeStamp is stored only when assigned, because nothing in this class
                    // sets it.
                    ReportPropertyChanging("VER_TimeStamp");
                    _VER_TimeStamp = StructuralObject.SetValidValue(value, "VER_TimeStamp");
                    ReportPropertyChanged("VER_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VER_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VER_Type
        {
            get { return _VER_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("VER_Type");
                    _VER_Type = StructuralObject.SetValidValue(value, true, "VER_Type");
                    ReportPropertyChanged("VER_Type");
                }
            }
        }
        private global::System.String _VER_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> VER_Update
        {
            get { return _VER_Update; }
            set
            {
                
                {
                    // VER_Update is a nullable Int32 and VER_Version a nullable string. This class
                    // does not relate or compare the two values.
                    ReportPropertyChanging("VER_Update");
                    _VER_Update = StructuralObject.SetValidValue(value, "VER_Update");
                    ReportPropertyChanged("VER_Update");
                }
            }
        }
        private Nullable<global::System.Int32> _VER_Update;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VER_Version
        {
            get { return _VER_Version; }
            set
            {
                
                {
                    // The name string given to both reports must equal the property's model name,
                    // because the change tracker looks the member up by it. A rename must
                    // therefore update both strings.
                    ReportPropertyChanging("VER_Version");
                    _VER_Version = StructuralObject.SetValidValue(value, true, "VER_Version");
                    ReportPropertyChanged("VER_Version");
                }
            }
        }
        private global::System.String _VER_Version;
    }
}
