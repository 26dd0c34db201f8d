// Entity Framework entity class of the WCUSER model (table LSMP), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSMP")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSMP : EntityObject
    {
        /// <summary>
        /// MP_PK is the only property of LSMP whose attribute sets EntityKeyProperty=true, so it
        /// alone identifies a row; as a non-nullable Guid it reads Guid.Empty on a new instance
        /// until a caller assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MP_PK
        {
            // The getter returns the backing field directly and never involves the change tracker,
            // so reading any property here has no side effects.
            get { return _MP_PK; }
            set
            {
                // A value equal to the current key skips notification and assignment, so setting
                // the same key again leaves the entity's tracked state untouched; Entity Framework
                // does not let the key of a tracked entity be changed to a different value.
                if (_MP_PK != value)
                {
                    // The changing notice must come before the field is written so the change
                    // tracker can still read the original value.
                    ReportPropertyChanging("MP_PK");
                    // For a Guid, SetValidValue hands the value back unchanged; the property name
                    // is passed so any validation error names the column.
                    _MP_PK = StructuralObject.SetValidValue(value, "MP_PK");
                    // Called after the write, this records the property as modified for a tracked
                    // entity and raises PropertyChanged for bound listeners.
                    ReportPropertyChanged("MP_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for MP_PK, holding Guid.Empty until assigned or loaded.
        /// </summary>
        private global::System.Guid _MP_PK;

        /// <summary>
        /// MP_Measurement_FK is a required Guid but not part of the key; IsNullable=false matches
        /// its value type, which cannot hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MP_Measurement_FK
        {
            get { return _MP_Measurement_FK; }
            set
            {
                
                {
                    // This setter has no equality check, unlike MP_PK, so every assignment,
                    // including one with the current value, reports a change and can mark the
                    // property modified; the same holds for every setter below.
                    ReportPropertyChanging("MP_Measurement_FK");
                    _MP_Measurement_FK = StructuralObject.SetValidValue(value, "MP_Measurement_FK");
                    ReportPropertyChanged("MP_Measurement_FK");
                }
            }
        }
        /// <summary>
        /// Backing field for MP_Measurement_FK, Guid.Empty until assigned.
        /// </summary>
        private global::System.Guid _MP_Measurement_FK;

        /// <summary>
        /// Despite its name, MP_Key is not an entity key (EntityKeyProperty=false) and may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MP_Key
        {
            get { return _MP_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Key");
                    // The true argument allows null; with false, SetValidValue would throw a
                    // ConstraintException when given null, so this flag has to agree with
                    // IsNullable in the attribute.
                    _MP_Key = StructuralObject.SetValidValue(value, true, "MP_Key");
                    ReportPropertyChanged("MP_Key");
                }
            }
        }
        /// <summary>
        /// Backing field for MP_Key, null on a new instance.
        /// </summary>
        private global::System.String _MP_Key;

        /// <summary>
        /// MP_State is a nullable int, so null and 0 are distinct stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MP_State
        {
            get { return _MP_State; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_State");
                    // A nullable value passes through SetValidValue unchanged, null included.
                    _MP_State = StructuralObject.SetValidValue(value, "MP_State");
                    ReportPropertyChanged("MP_State");
                }
            }
        }
        private Nullable<global::System.Int32> _MP_State;

        /// <summary>
        /// The X, Y and Z properties come in raw and smoothed pairs of nullable decimals; each pair
        /// member is set on its own, and nothing in this class derives one value from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_X_Value
        {
            get { return _MP_X_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_X_Value");
                    _MP_X_Value = StructuralObject.SetValidValue(value, "MP_X_Value");
                    ReportPropertyChanged("MP_X_Value");
                }
            }
        }
        /// <summary>
        /// Backing field for MP_X_Value, null until assigned or loaded.
        /// </summary>
        private Nullable<global::System.Decimal> _MP_X_Value;

        /// <summary>
        /// Same pattern as MP_X_Value; a smoothed value can be stored or left null independently of
        /// the raw one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_X_ValueSmoothed
        {
            get { return _MP_X_ValueSmoothed; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_X_ValueSmoothed");
                    _MP_X_ValueSmoothed = StructuralObject.SetValidValue(value, "MP_X_ValueSmoothed");
                    ReportPropertyChanged("MP_X_ValueSmoothed");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_X_ValueSmoothed;

        /// <summary>
        /// MP_Y_Value follows the X pattern exactly, with its own change notifications under its
        /// own name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_Y_Value
        {
            get { return _MP_Y_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Y_Value");
                    _MP_Y_Value = StructuralObject.SetValidValue(value, "MP_Y_Value");
                    ReportPropertyChanged("MP_Y_Value");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_Y_Value;

        /// <summary>
        /// Stored independently of MP_Y_Value; setting one never updates the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_Y_ValueSmoothed
        {
            get { return _MP_Y_ValueSmoothed; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Y_ValueSmoothed");
                    _MP_Y_ValueSmoothed = StructuralObject.SetValidValue(value, "MP_Y_ValueSmoothed");
                    ReportPropertyChanged("MP_Y_ValueSmoothed");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_Y_ValueSmoothed;

        /// <summary>
        /// MP_Z_Value completes the three raw values, again nullable and set with no checks beyond
        /// SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_Z_Value
        {
            get { return _MP_Z_Value; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Z_Value");
                    _MP_Z_Value = StructuralObject.SetValidValue(value, "MP_Z_Value");
                    ReportPropertyChanged("MP_Z_Value");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_Z_Value;

        /// <summary>
        /// The last smoothed value, with the same independence from its raw counterpart.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_Z_ValueSmoothed
        {
            get { return _MP_Z_ValueSmoothed; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Z_ValueSmoothed");
                    _MP_Z_ValueSmoothed = StructuralObject.SetValidValue(value, "MP_Z_ValueSmoothed");
                    ReportPropertyChanged("MP_Z_ValueSmoothed");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_Z_ValueSmoothed;

        /// <summary>
        /// MP_AddedValue is a nullable decimal that no other member of this class reads or sets.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_AddedValue
        {
            get { return _MP_AddedValue; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_AddedValue");
                    _MP_AddedValue = StructuralObject.SetValidValue(value, "MP_AddedValue");
                    ReportPropertyChanged("MP_AddedValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_AddedValue;

        /// <summary>
        /// MP_GelCounter is typed as a nullable decimal, so it can hold fractional values and null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_GelCounter
        {
            get { return _MP_GelCounter; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_GelCounter");
                    _MP_GelCounter = StructuralObject.SetValidValue(value, "MP_GelCounter");
                    ReportPropertyChanged("MP_GelCounter");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_GelCounter;

        /// <summary>
        /// MP_SortOrder only stores a nullable int; this class does not sort anything itself, so
        /// any ordering depends on queries that read it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MP_SortOrder
        {
            get { return _MP_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_SortOrder");
                    _MP_SortOrder = StructuralObject.SetValidValue(value, "MP_SortOrder");
                    ReportPropertyChanged("MP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MP_SortOrder;

        /// <summary>
        /// MP_SysData is another nullable decimal that this class stores without any
        /// interpretation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MP_SysData
        {
            get { return _MP_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_SysData");
                    _MP_SysData = StructuralObject.SetValidValue(value, "MP_SysData");
                    ReportPropertyChanged("MP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _MP_SysData;

        /// <summary>
        /// MP_Deleted is a nullable DateTime; setting it only stores the value and does not remove
        /// the entity from the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MP_Deleted
        {
            get { return _MP_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_Deleted");
                    _MP_Deleted = StructuralObject.SetValidValue(value, "MP_Deleted");
                    ReportPropertyChanged("MP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _MP_Deleted;

        /// <summary>
        /// MP_TimeStamp is an ordinary nullable DateTime set only through this setter; nothing here
        /// fills it in automatically on save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MP_TimeStamp
        {
            get { return _MP_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("MP_TimeStamp");
                    _MP_TimeStamp = StructuralObject.SetValidValue(value, "MP_TimeStamp");
                    ReportPropertyChanged("MP_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for MP_TimeStamp, null on a new instance.
        /// </summary>
        private Nullable<global::System.DateTime> _MP_TimeStamp;
    }
}
