// Entity Framework entity class of the WCUSER model (table LSUDV), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSUDV")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSUDV : EntityObject
    {
        /// <summary>
        /// UDV_PK is the sole key member of this class, non-nullable, and the identity under which
        /// the ObjectContext tracks the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UDV_PK
        {
            get { return _UDV_PK; }
            set
            {
                // A same-value assignment stops here. That keeps it from reaching
                // ReportPropertyChanging, which the tracker rejects for a key member once the
                // entity is tracked and not Added.
                if (_UDV_PK != value)
                {
                    ReportPropertyChanging("UDV_PK");
                    _UDV_PK = StructuralObject.SetValidValue(value, "UDV_PK");
                    ReportPropertyChanged("UDV_PK");
                }
            }
        }
        /// <summary>
        /// The getter returns this field directly. Only writes through the setter are seen by the
        /// change tracker.
        /// </summary>
        private global::System.Guid _UDV_PK;

        /// <summary>
        /// A nullable Guid, so null is allowed. The setter does not check the value against any
        /// other table.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UDV_Record_REF
        {
            get { return _UDV_Record_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_Record_REF");
                    _UDV_Record_REF = StructuralObject.SetValidValue(value, "UDV_Record_REF");
                    ReportPropertyChanged("UDV_Record_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _UDV_Record_REF;

        /// <summary>
        /// IsNullable=false matches the non-nullable Guid, so every LSUDV always carries a value
        /// here; unlike UDV_Record_REF, it cannot be cleared to null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UDV_Field_FK
        {
            // The getter returns the stored Guid without loading any related entity.
            get { return _UDV_Field_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_Field_FK");
                    _UDV_Field_FK = StructuralObject.SetValidValue(value, "UDV_Field_FK");
                    ReportPropertyChanged("UDV_Field_FK");
                }
            }
        }
        private global::System.Guid _UDV_Field_FK;

        /// <summary>
        /// The value is held as a string whatever kind of data it represents. Converting it to
        /// another type is up to the code that reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDV_Value
        {
            get { return _UDV_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_Value");
                    // isNullable true lets null through. Passing false here would make
                    // SetValidValue throw a ConstraintException on null.
                    _UDV_Value = StructuralObject.SetValidValue(value, true, "UDV_Value");
                    ReportPropertyChanged("UDV_Value");
                }
            }
        }
        private global::System.String _UDV_Value;

        /// <summary>
        /// The decimal is passed through unchanged; this class imposes no precision.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UDV_SysData
        {
            get { return _UDV_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_SysData");
                    _UDV_SysData = StructuralObject.SetValidValue(value, "UDV_SysData");
                    ReportPropertyChanged("UDV_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _UDV_SysData;

        /// <summary>
        /// Assigning a date here is an ordinary property change. The entity is not removed from the
        /// context and no row is deleted because of it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDV_Deleted
        {
            get { return _UDV_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_Deleted");
                    _UDV_Deleted = StructuralObject.SetValidValue(value, "UDV_Deleted");
                    ReportPropertyChanged("UDV_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDV_Deleted;

        /// <summary>
        /// The setter raises both notifications on every assignment, even when the new DateTime
        /// equals the old one, because there is no equality guard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDV_TimeStamp
        {
            get { return _UDV_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("UDV_TimeStamp");
                    _UDV_TimeStamp = StructuralObject.SetValidValue(value, "UDV_TimeStamp");
                    ReportPropertyChanged("UDV_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDV_TimeStamp;
    }
}
