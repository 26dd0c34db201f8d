// Entity Framework entity class of the WCSYS model (table TABLEDIR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="TABLEDIR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TABLEDIR : EntityObject
    {
        /// <summary>
        /// Marks TDIR_PK as the single entity key of TABLEDIR and as non-nullable in the WCSYSModel
        /// conceptual model. The object context identifies each tracked TABLEDIR by this value, so
        /// two instances that share a TDIR_PK cannot both be attached to one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TDIR_PK
        {
            // Returns the backing field directly. Nothing is computed or loaded on read.
            get { return _TDIR_PK; }
            set
            {
                // Only this key setter compares before writing. Assigning the Guid it already
                // holds skips both notifications, so the change tracker sees no change at all.
                if (_TDIR_PK != value)
                {
                    // Must come before the field is written. The change tracker records the value
                    // it still holds here as the original value of TDIR_PK.
                    ReportPropertyChanging("TDIR_PK");
                    // The Guid overload has no null case to validate, so it returns the value
                    // unchanged and this is in effect a plain store.
                    _TDIR_PK = StructuralObject.SetValidValue(value, "TDIR_PK");
                    // Comes after the store so the change tracker and any PropertyChanged
                    // listeners see the new key. Without it the new value is never reported.
                    ReportPropertyChanged("TDIR_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. The setter above is the only shown code that writes it.
        /// </summary>
        private global::System.Guid _TDIR_PK;

        /// <summary>
        /// This setter has no equality check, unlike the key setter. Every assignment, even of the
        /// string already held, raises the changing/changed pair, and the object context then
        /// counts TDIR_Key as modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_Key
        {
            get { return _TDIR_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_Key");
                    // The true argument is the isNullable flag, so null is accepted and stored as
                    // null. With false, SetValidValue would throw a ConstraintException on null.
                    _TDIR_Key = StructuralObject.SetValidValue(value, true, "TDIR_Key");
                    ReportPropertyChanged("TDIR_Key");
                }
            }
        }
        private global::System.String _TDIR_Key;

        /// <summary>
        /// Nullable&lt;int&gt; property. Value types use the SetValidValue overload without an
        /// isNullable flag, because Nullable itself carries the null case.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TDIR_Ordinal_REF
        {
            get { return _TDIR_Ordinal_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_Ordinal_REF");
                    // Passes the value through, null included. No range is checked, so any Int32
                    // or null is stored.
                    _TDIR_Ordinal_REF = StructuralObject.SetValidValue(value, "TDIR_Ordinal_REF");
                    ReportPropertyChanged("TDIR_Ordinal_REF");
                }
            }
        }
        private Nullable<global::System.Int32> _TDIR_Ordinal_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_Schema
        {
            get { return _TDIR_Schema; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_Schema");
                    _TDIR_Schema = StructuralObject.SetValidValue(value, true, "TDIR_Schema");
                    ReportPropertyChanged("TDIR_Schema");
                }
            }
        }
        private global::System.String _TDIR_Schema;

        /// <summary>
        /// TDIR_OriginalPrefix and TDIR_TargetPrefix are independent nullable strings. No code here
        /// ties one to the other, and either may be null while the other is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_OriginalPrefix
        {
            get { return _TDIR_OriginalPrefix; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_OriginalPrefix");
                    _TDIR_OriginalPrefix = StructuralObject.SetValidValue(value, true, "TDIR_OriginalPrefix");
                    ReportPropertyChanged("TDIR_OriginalPrefix");
                }
            }
        }
        private global::System.String _TDIR_OriginalPrefix;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_TargetPrefix
        {
            get { return _TDIR_TargetPrefix; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_TargetPrefix");
                    _TDIR_TargetPrefix = StructuralObject.SetValidValue(value, true, "TDIR_TargetPrefix");
                    ReportPropertyChanged("TDIR_TargetPrefix");
                }
            }
        }
        private global::System.String _TDIR_TargetPrefix;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_Description
        {
            get { return _TDIR_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_Description");
                    _TDIR_Description = StructuralObject.SetValidValue(value, true, "TDIR_Description");
                    ReportPropertyChanged("TDIR_Description");
                }
            }
        }
        private global::System.String _TDIR_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TDIR_DAT_Flags
        {
            // TDIR_DAT_Flags is stored as an opaque nullable Int32. This class does not read or
            // test individual bits.
            get { return _TDIR_DAT_Flags; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_DAT_Flags");
                    _TDIR_DAT_Flags = StructuralObject.SetValidValue(value, "TDIR_DAT_Flags");
                    ReportPropertyChanged("TDIR_DAT_Flags");
                }
            }
        }
        private Nullable<global::System.Int32> _TDIR_DAT_Flags;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TDIR_ClassName
        {
            get { return _TDIR_ClassName; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_ClassName");
                    _TDIR_ClassName = StructuralObject.SetValidValue(value, true, "TDIR_ClassName");
                    ReportPropertyChanged("TDIR_ClassName");
                }
            }
        }
        private global::System.String _TDIR_ClassName;

        /// <summary>
        /// TDIR_CreationOrder is a plain nullable Int32. No uniqueness or ordering among TABLEDIR
        /// rows is enforced in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TDIR_CreationOrder
        {
            get { return _TDIR_CreationOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_CreationOrder");
                    _TDIR_CreationOrder = StructuralObject.SetValidValue(value, "TDIR_CreationOrder");
                    ReportPropertyChanged("TDIR_CreationOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _TDIR_CreationOrder;

        /// <summary>
        /// Nullable DateTime property. Whatever the name suggests, it is an ordinary scalar that
        /// the caller must set, not a value the database writes on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TDIR_TimeStamp
        {
            get { return _TDIR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("TDIR_TimeStamp");
                    // SetValidValue passes the DateTime? through unchanged. No time zone
                    // normalisation or kind conversion takes place.
                    _TDIR_TimeStamp = StructuralObject.SetValidValue(value, "TDIR_TimeStamp");
                    ReportPropertyChanged("TDIR_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Holds null until a value is assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _TDIR_TimeStamp;
    }
}
