// Entity Framework entity class of the WCUSER model (table LSC), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LSC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LSC : EntityObject
    {
        /// <summary>
        /// Holds one row of the LSC table as an Entity Framework ObjectContext entity. Each column
        /// is a public property backed by a private field, and each setter wraps the field write
        /// between ReportPropertyChanging and ReportPropertyChanged, so an attached state manager
        /// can record the old value and then mark the member modified. CON_PK is the sole key
        /// member and the sole non-nullable one; the others are nullable strings, decimals, an
        /// integer, Guids and dates. Because the class is a reference-preserving data contract, one
        /// instance reached twice in a serialized graph is written once and referenced after that.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CON_PK
        {
            // Returns the backing field as it stands, so a read never touches the database; the
            // value is whatever was last materialized or assigned.
            get { return _CON_PK; }
            set
            {
                // Only the key setter compares before reporting. Assigning the key it already
                // holds skips both notifications, so re-setting the same Guid on an entity tracked
                // in a non-Added state never reaches the state manager's check that rejects
                // changes to key members.
                if (_CON_PK != value)
                {
                    // Must run before the field write, because this is where the change tracker
                    // captures the current value as the original. Reversing the order would record
                    // the new value as original, and the update could not tell what changed.
                    ReportPropertyChanging("CON_PK");
                    // The Guid overload takes no nullability flag because a non-nullable Guid
                    // cannot be null; it returns the value unchanged.
                    _CON_PK = StructuralObject.SetValidValue(value, "CON_PK");
                    // Runs after the write: it marks CON_PK modified in the state entry and raises
                    // PropertyChanged so bound listeners read the new value.
                    ReportPropertyChanged("CON_PK");
                }
            }
        }
        /// <summary>
        /// Any code inside this partial class that writes this field directly bypasses both
        /// notifications, and the change tracker never learns of the new key.
        /// </summary>
        private global::System.Guid _CON_PK;

        /// <summary>
        /// IsNullable=true here matches the true passed to SetValidValue below. With false in that
        /// call, assigning null would throw a ConstraintException instead of storing null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Key
        {
            get { return _CON_Key; }
            // No equality guard precedes this body. Setting CON_Key to "A" when it already holds
            // "A" still raises both notifications and leaves the member marked modified, so the
            // next save includes it.
            set
            {
                
                {
                    ReportPropertyChanging("CON_Key");
                    // The true argument is isNullable, so null is kept as null. Non-null strings
                    // come back as given, with no trimming or length check in this call.
                    _CON_Key = StructuralObject.SetValidValue(value, true, "CON_Key");
                    ReportPropertyChanged("CON_Key");
                }
            }
        }
        private global::System.String _CON_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Type
        {
            get { return _CON_Type; }
            set
            {
                
                {
                    // The name string passed to both reports must equal the property name. The
                    // state manager looks the member up by that text, and a mismatch would fail
                    // when the entity is tracked.
                    ReportPropertyChanging("CON_Type");
                    _CON_Type = StructuralObject.SetValidValue(value, true, "CON_Type");
                    ReportPropertyChanged("CON_Type");
                }
            }
        }
        private global::System.String _CON_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_State
        {
            get { return _CON_State; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_State");
                    // Same nullable-string pattern as CON_Key: the value is stored as given, and
                    // every assignment, changed or not, is reported.
                    _CON_State = StructuralObject.SetValidValue(value, true, "CON_State");
                    ReportPropertyChanged("CON_State");
                }
            }
        }
        private global::System.String _CON_State;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_System
        {
            get { return _CON_System; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_System");
                    // Validation here covers only nullability. Any further rule on the text would
                    // have to live elsewhere, since this setter accepts every string.
                    _CON_System = StructuralObject.SetValidValue(value, true, "CON_System");
                    ReportPropertyChanged("CON_System");
                }
            }
        }
        private global::System.String _CON_System;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Building
        {
            get { return _CON_Building; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Building");
                    _CON_Building = StructuralObject.SetValidValue(value, true, "CON_Building");
                    ReportPropertyChanged("CON_Building");
                }
            }
        }
        private global::System.String _CON_Building;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Owner
        {
            get { return _CON_Owner; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Owner");
                    // Changing, write, Changed must stay in this order for this and each later
                    // member, for the reason given at the key setter.
                    _CON_Owner = StructuralObject.SetValidValue(value, true, "CON_Owner");
                    ReportPropertyChanged("CON_Owner");
                }
            }
        }
        private global::System.String _CON_Owner;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Perimeter
        {
            get { return _CON_Perimeter; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Perimeter");
                    _CON_Perimeter = StructuralObject.SetValidValue(value, true, "CON_Perimeter");
                    ReportPropertyChanged("CON_Perimeter");
                }
            }
        }
        private global::System.String _CON_Perimeter;

        /// <summary>
        /// Nullable decimal: the Nullable&lt;T&gt; overload of SetValidValue has no flag and passes
        /// null and every decimal through. No precision or scale check happens in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_AreaType
        {
            get { return _CON_AreaType; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_AreaType");
                    // For example, assigning 1.25m stores 1.25m and assigning null stores null;
                    // both raise the two notifications.
                    _CON_AreaType = StructuralObject.SetValidValue(value, "CON_AreaType");
                    ReportPropertyChanged("CON_AreaType");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_AreaType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_OutflowCoefficient
        {
            get { return _CON_OutflowCoefficient; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_OutflowCoefficient");
                    // Assigning the value already held still marks this decimal modified, as with
                    // the string members.
                    _CON_OutflowCoefficient = StructuralObject.SetValidValue(value, "CON_OutflowCoefficient");
                    ReportPropertyChanged("CON_OutflowCoefficient");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_OutflowCoefficient;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_ForeignWater
        {
            get { return _CON_ForeignWater; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_ForeignWater");
                    // Returns the argument unchanged; the decimal is not rounded or range-checked
                    // before being stored.
                    _CON_ForeignWater = StructuralObject.SetValidValue(value, "CON_ForeignWater");
                    ReportPropertyChanged("CON_ForeignWater");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_ForeignWater;

        /// <summary>
        /// Nullable Guid kept as a plain scalar. This setter loads or attaches nothing for the Guid
        /// it receives; only the value itself is tracked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CON_Point_REF
        {
            get { return _CON_Point_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Point_REF");
                    // Null clears the reference value and is stored as null; no relationship
                    // fix-up runs from this call.
                    _CON_Point_REF = StructuralObject.SetValidValue(value, "CON_Point_REF");
                    ReportPropertyChanged("CON_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CON_Point_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CON_Location_REF
        {
            get { return _CON_Location_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Location_REF");
                    // Same scalar Guid handling as CON_Point_REF, with no check that the Guid
                    // exists anywhere.
                    _CON_Location_REF = StructuralObject.SetValidValue(value, "CON_Location_REF");
                    ReportPropertyChanged("CON_Location_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CON_Location_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CON_Polyline_REF
        {
            get { return _CON_Polyline_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Polyline_REF");
                    // Reported under its own name, so each of the three Guid members is marked
                    // modified independently of the other two.
                    _CON_Polyline_REF = StructuralObject.SetValidValue(value, "CON_Polyline_REF");
                    ReportPropertyChanged("CON_Polyline_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CON_Polyline_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_DangerousSource
        {
            get { return _CON_DangerousSource; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_DangerousSource");
                    // Nullable string with the same flag as CON_Key, so null is accepted.
                    _CON_DangerousSource = StructuralObject.SetValidValue(value, true, "CON_DangerousSource");
                    ReportPropertyChanged("CON_DangerousSource");
                }
            }
        }
        private global::System.String _CON_DangerousSource;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_DangerousMat
        {
            get { return _CON_DangerousMat; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_DangerousMat");
                    // Every assignment, including one equal to the current text, leaves this
                    // member modified.
                    _CON_DangerousMat = StructuralObject.SetValidValue(value, true, "CON_DangerousMat");
                    ReportPropertyChanged("CON_DangerousMat");
                }
            }
        }
        private global::System.String _CON_DangerousMat;

        /// <summary>
        /// Decimal with no range check; negative values and zero are stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_BendClkH
        {
            get { return _CON_BendClkH; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_BendClkH");
                    _CON_BendClkH = StructuralObject.SetValidValue(value, "CON_BendClkH");
                    ReportPropertyChanged("CON_BendClkH");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_BendClkH;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_JointAngle
        {
            get { return _CON_JointAngle; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_JointAngle");
                    // Passes through SetValidValue unchanged, like the other decimals; the setter
                    // applies no unit conversion or normalization.
                    _CON_JointAngle = StructuralObject.SetValidValue(value, "CON_JointAngle");
                    ReportPropertyChanged("CON_JointAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_JointAngle;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_Distance
        {
            get { return _CON_Distance; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Distance");
                    // Same decimal pattern; null is accepted because the attribute and the missing
                    // flag both allow it.
                    _CON_Distance = StructuralObject.SetValidValue(value, "CON_Distance");
                    ReportPropertyChanged("CON_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_Distance;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CON_Memo
        {
            get { return _CON_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Memo");
                    // Nullable string handled like the others; its length is not checked in this
                    // setter.
                    _CON_Memo = StructuralObject.SetValidValue(value, true, "CON_Memo");
                    ReportPropertyChanged("CON_Memo");
                }
            }
        }
        private global::System.String _CON_Memo;

        /// <summary>
        /// Nullable int: SetValidValue returns it unchanged, so null, zero and negative values are
        /// all stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CON_SortOrder
        {
            get { return _CON_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_SortOrder");
                    // Nothing here keeps values unique across rows, so two entities may hold the
                    // same number.
                    _CON_SortOrder = StructuralObject.SetValidValue(value, "CON_SortOrder");
                    ReportPropertyChanged("CON_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CON_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CON_SysData
        {
            get { return _CON_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_SysData");
                    // Another pass-through decimal; its content is not interpreted anywhere in
                    // this class.
                    _CON_SysData = StructuralObject.SetValidValue(value, "CON_SysData");
                    ReportPropertyChanged("CON_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CON_SysData;

        /// <summary>
        /// Nullable DateTime: the value and its Kind are stored exactly as assigned, with no
        /// conversion to or from UTC in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CON_Deleted
        {
            get { return _CON_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_Deleted");
                    // Null is accepted and stored. Assigning the date already held still marks the
                    // member modified.
                    _CON_Deleted = StructuralObject.SetValidValue(value, "CON_Deleted");
                    ReportPropertyChanged("CON_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CON_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CON_TimeStamp
        {
            get { return _CON_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CON_TimeStamp");
                    // The setter does not fill or refresh this value on its own; it stores
                    // whatever the caller assigns, null included.
                    _CON_TimeStamp = StructuralObject.SetValidValue(value, "CON_TimeStamp");
                    ReportPropertyChanged("CON_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Last backing field of the entity; like the others, it changes with notifications only
        /// when written through its property.
        /// </summary>
        private Nullable<global::System.DateTime> _CON_TimeStamp;
    }
}
