// Entity Framework entity class of the WCUSER model (table NODBLDG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODBLDG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODBLDG : EntityObject
    {
        /// <summary>
        /// NODBLDG derives from EntityObject, so every property below reports its changes to the
        /// ObjectContext that tracks the instance. NOB_PK is the only property marked
        /// EntityKeyProperty=true, which makes it the value EF uses to tell NODBLDG instances apart
        /// in the state manager and when saving.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOB_PK
        {
            // Returns the backing field as it is; a freshly constructed NODBLDG holds Guid.Empty
            // here, because Guid is a value type and nothing in this class assigns a new
            // identifier.
            get { return _NOB_PK; }
            set
            {
                // This setter is the only one with an equality guard, so assigning the value
                // already held does nothing. For example, assigning Guid.Empty to a new instance
                // whose field is still Guid.Empty raises no notification and leaves the tracker
                // untouched.
                if (_NOB_PK != value)
                {
                    // The changing notice must come before the field is written, so the change
                    // tracker can still read the old key. EF refuses key changes on an entity it
                    // already tracks outside the Added state, and throws at this point, before the
                    // field is touched.
                    ReportPropertyChanging("NOB_PK");
                    // For a Guid, SetValidValue returns the value unchanged; there is no null to
                    // reject. The call keeps this setter in the same shape as the others.
                    _NOB_PK = StructuralObject.SetValidValue(value, "NOB_PK");
                    // The changed notice follows the write, so PropertyChanged listeners and the
                    // tracker see the new key. Swapping this with the changing call would leave
                    // the old and new values recorded the wrong way round.
                    ReportPropertyChanged("NOB_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Serialization goes through the DataMember-marked property, so
        /// deserializing also runs the setter above.
        /// </summary>
        private global::System.Guid _NOB_PK;

        /// <summary>
        /// Non-nullable Guid column. IsNullable=false cannot be violated here because a Guid can't
        /// be null, but Guid.Empty passes as a legal value and is what an unassigned instance
        /// carries.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOB_Node_FK
        {
            // Returns the stored value without any lookup; it is only a number and does not load
            // any related row.
            get { return _NOB_Node_FK; }
            set
            {
                {
                    // Nothing compares the incoming value with the stored one. Every assignment,
                    // including one that repeats the current value, goes through the changing and
                    // changed notifications.
                    ReportPropertyChanging("NOB_Node_FK");
                    // SetValidValue hands the Guid back as given. Setting this property changes
                    // only this scalar and does not by itself touch the NODE navigation property
                    // further down.
                    _NOB_Node_FK = StructuralObject.SetValidValue(value, "NOB_Node_FK");
                    ReportPropertyChanged("NOB_Node_FK");
                }
            }
        }
        /// <summary>
        /// Backing field, starting as Guid.Empty on a new instance.
        /// </summary>
        private global::System.Guid _NOB_Node_FK;

        /// <summary>
        /// Nullable Guid column. Null stands for no value and is accepted, matching IsNullable=true
        /// in the attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOB_Building_REF
        {
            // Yields null until a value is assigned or the entity is materialized from a row that
            // has one.
            get { return _NOB_Building_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Building_REF");
                    // The Nullable<Guid> overload of SetValidValue passes both null and any Guid
                    // through unchanged.
                    _NOB_Building_REF = StructuralObject.SetValidValue(value, "NOB_Building_REF");
                    ReportPropertyChanged("NOB_Building_REF");
                }
            }
        }
        /// <summary>
        /// Backing field; default null.
        /// </summary>
        private Nullable<global::System.Guid> _NOB_Building_REF;

        /// <summary>
        /// String columns in this class all pass true as the second argument of SetValidValue. That
        /// argument is the nullability flag, so null is accepted; with false, a null would raise a
        /// ConstraintException instead.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Key
        {
            // Returns the stored reference itself; no trimming or normalisation happens on read or
            // write.
            get { return _NOB_Key; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Key");
                    // No length check is made in this setter, so a string of any length is stored
                    // in memory as given.
                    _NOB_Key = StructuralObject.SetValidValue(value, true, "NOB_Key");
                    ReportPropertyChanged("NOB_Key");
                }
            }
        }
        /// <summary>
        /// Backing field; null until assigned.
        /// </summary>
        private global::System.String _NOB_Key;

        /// <summary>
        /// Same nullable-string pattern as NOB_Key: null and the empty string are both accepted and
        /// kept distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Type
        {
            get { return _NOB_Type; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Type");
                    // The value passes SetValidValue untouched because nullability is allowed; any
                    // text, including whitespace, is stored.
                    _NOB_Type = StructuralObject.SetValidValue(value, true, "NOB_Type");
                    ReportPropertyChanged("NOB_Type");
                }
            }
        }
        private global::System.String _NOB_Type;

        /// <summary>
        /// Nullable string column with no format check, so digits and letters are stored alike.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Number
        {
            get { return _NOB_Number; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Number");
                    // Notifications go out in changing, write, changed order, the same as every
                    // other scalar setter here.
                    _NOB_Number = StructuralObject.SetValidValue(value, true, "NOB_Number");
                    ReportPropertyChanged("NOB_Number");
                }
            }
        }
        private global::System.String _NOB_Number;

        /// <summary>
        /// Nullable Guid column. Like NOB_Building_REF, it is only a scalar, and no navigation
        /// property in this class is tied to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOB_Manufacturer_REF
        {
            get { return _NOB_Manufacturer_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Manufacturer_REF");
                    // Null clears the stored value; any Guid, including Guid.Empty, is kept as
                    // given.
                    _NOB_Manufacturer_REF = StructuralObject.SetValidValue(value, "NOB_Manufacturer_REF");
                    ReportPropertyChanged("NOB_Manufacturer_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOB_Manufacturer_REF;

        /// <summary>
        /// Nullable string; stored independently of NOB_BuildingClass, so neither setter updates
        /// the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_BuildingType
        {
            get { return _NOB_BuildingType; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BuildingType");
                    // The isNullable argument is true, so clearing the value with null succeeds.
                    _NOB_BuildingType = StructuralObject.SetValidValue(value, true, "NOB_BuildingType");
                    ReportPropertyChanged("NOB_BuildingType");
                }
            }
        }
        private global::System.String _NOB_BuildingType;

        /// <summary>
        /// Nullable string column, handled exactly like NOB_BuildingType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_BuildingClass
        {
            get { return _NOB_BuildingClass; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BuildingClass");
                    _NOB_BuildingClass = StructuralObject.SetValidValue(value, true, "NOB_BuildingClass");
                    ReportPropertyChanged("NOB_BuildingClass");
                }
            }
        }
        private global::System.String _NOB_BuildingClass;

        /// <summary>
        /// Nullable string; no uniqueness is checked in this class, so two instances may hold the
        /// same text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_InventoryNumber
        {
            get { return _NOB_InventoryNumber; }
            set
            {
                {
                    ReportPropertyChanging("NOB_InventoryNumber");
                    // Stored as given; null and empty both pass.
                    _NOB_InventoryNumber = StructuralObject.SetValidValue(value, true, "NOB_InventoryNumber");
                    ReportPropertyChanged("NOB_InventoryNumber");
                }
            }
        }
        private global::System.String _NOB_InventoryNumber;

        /// <summary>
        /// Nullable string column using the same SetValidValue overload as the other text
        /// properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Function
        {
            get { return _NOB_Function; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Function");
                    _NOB_Function = StructuralObject.SetValidValue(value, true, "NOB_Function");
                    ReportPropertyChanged("NOB_Function");
                }
            }
        }
        private global::System.String _NOB_Function;

        /// <summary>
        /// Nullable string column; NOB_Object and NOB_ObjectType are separate values with no link
        /// between their setters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Object
        {
            get { return _NOB_Object; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Object");
                    _NOB_Object = StructuralObject.SetValidValue(value, true, "NOB_Object");
                    ReportPropertyChanged("NOB_Object");
                }
            }
        }
        private global::System.String _NOB_Object;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_ObjectType
        {
            get { return _NOB_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("NOB_ObjectType");
                    // The value is written between the two notifications, so a PropertyChanged
                    // handler reads the new string.
                    _NOB_ObjectType = StructuralObject.SetValidValue(value, true, "NOB_ObjectType");
                    ReportPropertyChanged("NOB_ObjectType");
                }
            }
        }
        private global::System.String _NOB_ObjectType;

        /// <summary>
        /// Nullable decimal column. Null means no value; any decimal is accepted, including zero
        /// and negatives, since SetValidValue does no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopCoverSize1
        {
            get { return _NOB_TopCoverSize1; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopCoverSize1");
                    // The decimal keeps its full scale in memory; no rounding to a column
                    // precision happens in this setter.
                    _NOB_TopCoverSize1 = StructuralObject.SetValidValue(value, "NOB_TopCoverSize1");
                    ReportPropertyChanged("NOB_TopCoverSize1");
                }
            }
        }
        /// <summary>
        /// Backing field; null until assigned, not zero.
        /// </summary>
        private Nullable<global::System.Decimal> _NOB_TopCoverSize1;

        /// <summary>
        /// Nullable decimal, stored independently of NOB_TopCoverSize1; neither setter reads the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopCoverSize2
        {
            get { return _NOB_TopCoverSize2; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopCoverSize2");
                    _NOB_TopCoverSize2 = StructuralObject.SetValidValue(value, "NOB_TopCoverSize2");
                    ReportPropertyChanged("NOB_TopCoverSize2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_TopCoverSize2;

        /// <summary>
        /// Nullable decimal column with the same pass-through validation as the sizes above.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopCoverHeight
        {
            get { return _NOB_TopCoverHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopCoverHeight");
                    _NOB_TopCoverHeight = StructuralObject.SetValidValue(value, "NOB_TopCoverHeight");
                    ReportPropertyChanged("NOB_TopCoverHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_TopCoverHeight;

        /// <summary>
        /// The bottom cover values mirror the three top cover properties and are set separately,
        /// with no check that ties them together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomCoverSize1
        {
            get { return _NOB_BottomCoverSize1; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomCoverSize1");
                    // Null and any decimal pass through SetValidValue unchanged.
                    _NOB_BottomCoverSize1 = StructuralObject.SetValidValue(value, "NOB_BottomCoverSize1");
                    ReportPropertyChanged("NOB_BottomCoverSize1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomCoverSize1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomCoverSize2
        {
            get { return _NOB_BottomCoverSize2; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomCoverSize2");
                    _NOB_BottomCoverSize2 = StructuralObject.SetValidValue(value, "NOB_BottomCoverSize2");
                    ReportPropertyChanged("NOB_BottomCoverSize2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomCoverSize2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomCoverHeight
        {
            get { return _NOB_BottomCoverHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomCoverHeight");
                    _NOB_BottomCoverHeight = StructuralObject.SetValidValue(value, "NOB_BottomCoverHeight");
                    ReportPropertyChanged("NOB_BottomCoverHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomCoverHeight;

        /// <summary>
        /// Nullable decimal; the top size values are kept apart from the top cover values and are
        /// not derived from them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopSize1
        {
            get { return _NOB_TopSize1; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopSize1");
                    _NOB_TopSize1 = StructuralObject.SetValidValue(value, "NOB_TopSize1");
                    ReportPropertyChanged("NOB_TopSize1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_TopSize1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopSize2
        {
            get { return _NOB_TopSize2; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopSize2");
                    _NOB_TopSize2 = StructuralObject.SetValidValue(value, "NOB_TopSize2");
                    ReportPropertyChanged("NOB_TopSize2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_TopSize2;

        /// <summary>
        /// Nullable decimal column; nothing here checks it against NOB_BottomHeight or any other
        /// height.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_TopHeight
        {
            get { return _NOB_TopHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TopHeight");
                    _NOB_TopHeight = StructuralObject.SetValidValue(value, "NOB_TopHeight");
                    ReportPropertyChanged("NOB_TopHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_TopHeight;

        /// <summary>
        /// The bottom size properties follow the same pattern: nullable decimals with no range or
        /// ordering checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomSize1
        {
            get { return _NOB_BottomSize1; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomSize1");
                    _NOB_BottomSize1 = StructuralObject.SetValidValue(value, "NOB_BottomSize1");
                    ReportPropertyChanged("NOB_BottomSize1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomSize1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomSize2
        {
            get { return _NOB_BottomSize2; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomSize2");
                    _NOB_BottomSize2 = StructuralObject.SetValidValue(value, "NOB_BottomSize2");
                    ReportPropertyChanged("NOB_BottomSize2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomSize2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_BottomHeight
        {
            get { return _NOB_BottomHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_BottomHeight");
                    _NOB_BottomHeight = StructuralObject.SetValidValue(value, "NOB_BottomHeight");
                    ReportPropertyChanged("NOB_BottomHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_BottomHeight;

        /// <summary>
        /// Nullable decimal; like every numeric property here, a negative value is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SensorPosition
        {
            get { return _NOB_SensorPosition; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SensorPosition");
                    _NOB_SensorPosition = StructuralObject.SetValidValue(value, "NOB_SensorPosition");
                    ReportPropertyChanged("NOB_SensorPosition");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SensorPosition;

        /// <summary>
        /// Nullable string column handled like the other text properties: null accepted and no
        /// length check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Material
        {
            get { return _NOB_Material; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Material");
                    _NOB_Material = StructuralObject.SetValidValue(value, true, "NOB_Material");
                    ReportPropertyChanged("NOB_Material");
                }
            }
        }
        private global::System.String _NOB_Material;

        /// <summary>
        /// Nullable string; stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Protection
        {
            get { return _NOB_Protection; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Protection");
                    _NOB_Protection = StructuralObject.SetValidValue(value, true, "NOB_Protection");
                    ReportPropertyChanged("NOB_Protection");
                }
            }
        }
        private global::System.String _NOB_Protection;

        /// <summary>
        /// Nullable string column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Sealing
        {
            get { return _NOB_Sealing; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Sealing");
                    _NOB_Sealing = StructuralObject.SetValidValue(value, true, "NOB_Sealing");
                    ReportPropertyChanged("NOB_Sealing");
                }
            }
        }
        private global::System.String _NOB_Sealing;

        /// <summary>
        /// Nullable string. The type is text, so any string is accepted rather than a true/false
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Bypass
        {
            get { return _NOB_Bypass; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Bypass");
                    _NOB_Bypass = StructuralObject.SetValidValue(value, true, "NOB_Bypass");
                    ReportPropertyChanged("NOB_Bypass");
                }
            }
        }
        private global::System.String _NOB_Bypass;

        /// <summary>
        /// Nullable string column. The property name is also the string passed to both
        /// notifications, so any rename must change all three occurrences together or the change
        /// tracker will get a name it does not know.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Certifiacte
        {
            get { return _NOB_Certifiacte; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Certifiacte");
                    _NOB_Certifiacte = StructuralObject.SetValidValue(value, true, "NOB_Certifiacte");
                    ReportPropertyChanged("NOB_Certifiacte");
                }
            }
        }
        private global::System.String _NOB_Certifiacte;

        /// <summary>
        /// Nullable Int32 column. SetValidValue does no range check, so zero and negative counts
        /// are stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOB_NumberOfCones
        {
            get { return _NOB_NumberOfCones; }
            set
            {
                {
                    ReportPropertyChanging("NOB_NumberOfCones");
                    // Null clears the count; it does not become zero.
                    _NOB_NumberOfCones = StructuralObject.SetValidValue(value, "NOB_NumberOfCones");
                    ReportPropertyChanged("NOB_NumberOfCones");
                }
            }
        }
        private Nullable<global::System.Int32> _NOB_NumberOfCones;

        /// <summary>
        /// Nullable Guid column, stored as a plain scalar like the other Guid references in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOB_Cover_REF
        {
            get { return _NOB_Cover_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Cover_REF");
                    _NOB_Cover_REF = StructuralObject.SetValidValue(value, "NOB_Cover_REF");
                    ReportPropertyChanged("NOB_Cover_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOB_Cover_REF;

        /// <summary>
        /// Nullable Guid; null and Guid.Empty are both kept as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOB_Entry_REF
        {
            get { return _NOB_Entry_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Entry_REF");
                    _NOB_Entry_REF = StructuralObject.SetValidValue(value, "NOB_Entry_REF");
                    ReportPropertyChanged("NOB_Entry_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOB_Entry_REF;

        /// <summary>
        /// Nullable Guid column with the same pass-through validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOB_Point_REF
        {
            get { return _NOB_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Point_REF");
                    _NOB_Point_REF = StructuralObject.SetValidValue(value, "NOB_Point_REF");
                    ReportPropertyChanged("NOB_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOB_Point_REF;

        /// <summary>
        /// Nullable decimal; no comparison is made with NOB_OutflowHeight.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_InflowHeight
        {
            get { return _NOB_InflowHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_InflowHeight");
                    _NOB_InflowHeight = StructuralObject.SetValidValue(value, "NOB_InflowHeight");
                    ReportPropertyChanged("NOB_InflowHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_InflowHeight;

        /// <summary>
        /// Nullable decimal column, set independently of NOB_InflowHeight.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_OutflowHeight
        {
            get { return _NOB_OutflowHeight; }
            set
            {
                {
                    ReportPropertyChanging("NOB_OutflowHeight");
                    _NOB_OutflowHeight = StructuralObject.SetValidValue(value, "NOB_OutflowHeight");
                    ReportPropertyChanged("NOB_OutflowHeight");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_OutflowHeight;

        /// <summary>
        /// Nullable DateTime column. SetValidValue returns the value unchanged, so its Kind is kept
        /// and no conversion to or from UTC happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOB_ConstructionDate
        {
            get { return _NOB_ConstructionDate; }
            set
            {
                {
                    ReportPropertyChanging("NOB_ConstructionDate");
                    _NOB_ConstructionDate = StructuralObject.SetValidValue(value, "NOB_ConstructionDate");
                    ReportPropertyChanged("NOB_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOB_ConstructionDate;

        /// <summary>
        /// Nullable string kept alongside NOB_ConstructionDate. Setting either one leaves the other
        /// as it was; no parsing or formatting links them in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_ConstructionDateText
        {
            get { return _NOB_ConstructionDateText; }
            set
            {
                {
                    ReportPropertyChanging("NOB_ConstructionDateText");
                    // Any text is accepted, because nothing here checks that it reads as a date.
                    _NOB_ConstructionDateText = StructuralObject.SetValidValue(value, true, "NOB_ConstructionDateText");
                    ReportPropertyChanged("NOB_ConstructionDateText");
                }
            }
        }
        private global::System.String _NOB_ConstructionDateText;

        /// <summary>
        /// Nullable DateTime; there is no check against NOB_ConstructionDate or NOB_StartupDate, so
        /// any order of dates is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOB_RenewDate
        {
            get { return _NOB_RenewDate; }
            set
            {
                {
                    ReportPropertyChanging("NOB_RenewDate");
                    _NOB_RenewDate = StructuralObject.SetValidValue(value, "NOB_RenewDate");
                    ReportPropertyChanged("NOB_RenewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOB_RenewDate;

        /// <summary>
        /// Nullable DateTime column with pass-through validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOB_StartupDate
        {
            get { return _NOB_StartupDate; }
            set
            {
                {
                    ReportPropertyChanging("NOB_StartupDate");
                    _NOB_StartupDate = StructuralObject.SetValidValue(value, "NOB_StartupDate");
                    ReportPropertyChanged("NOB_StartupDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOB_StartupDate;

        /// <summary>
        /// Nullable string column; no list of allowed values is checked in this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_DataState
        {
            get { return _NOB_DataState; }
            set
            {
                {
                    ReportPropertyChanging("NOB_DataState");
                    _NOB_DataState = StructuralObject.SetValidValue(value, true, "NOB_DataState");
                    ReportPropertyChanged("NOB_DataState");
                }
            }
        }
        private global::System.String _NOB_DataState;

        /// <summary>
        /// Nullable string; long text is stored in memory without truncation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Memo
        {
            get { return _NOB_Memo; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Memo");
                    _NOB_Memo = StructuralObject.SetValidValue(value, true, "NOB_Memo");
                    ReportPropertyChanged("NOB_Memo");
                }
            }
        }
        private global::System.String _NOB_Memo;

        /// <summary>
        /// Nullable decimal; NOB_Surface is not computed from the other surface properties and is
        /// set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_Surface
        {
            get { return _NOB_Surface; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Surface");
                    _NOB_Surface = StructuralObject.SetValidValue(value, "NOB_Surface");
                    ReportPropertyChanged("NOB_Surface");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_Surface;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SurfaceTank
        {
            get { return _NOB_SurfaceTank; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SurfaceTank");
                    _NOB_SurfaceTank = StructuralObject.SetValidValue(value, "NOB_SurfaceTank");
                    ReportPropertyChanged("NOB_SurfaceTank");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SurfaceTank;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SurfaceExtra
        {
            get { return _NOB_SurfaceExtra; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SurfaceExtra");
                    _NOB_SurfaceExtra = StructuralObject.SetValidValue(value, "NOB_SurfaceExtra");
                    ReportPropertyChanged("NOB_SurfaceExtra");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SurfaceExtra;

        /// <summary>
        /// Nullable decimal; stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SurfaceOther
        {
            get { return _NOB_SurfaceOther; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SurfaceOther");
                    _NOB_SurfaceOther = StructuralObject.SetValidValue(value, "NOB_SurfaceOther");
                    ReportPropertyChanged("NOB_SurfaceOther");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SurfaceOther;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SurfaceSensor
        {
            get { return _NOB_SurfaceSensor; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SurfaceSensor");
                    _NOB_SurfaceSensor = StructuralObject.SetValidValue(value, "NOB_SurfaceSensor");
                    ReportPropertyChanged("NOB_SurfaceSensor");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SurfaceSensor;

        /// <summary>
        /// Nullable decimal; no relation to the surface or height values is enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_Volume
        {
            get { return _NOB_Volume; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Volume");
                    _NOB_Volume = StructuralObject.SetValidValue(value, "NOB_Volume");
                    ReportPropertyChanged("NOB_Volume");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_Volume;

        /// <summary>
        /// Nullable decimal column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_VolumeExtra
        {
            get { return _NOB_VolumeExtra; }
            set
            {
                {
                    ReportPropertyChanging("NOB_VolumeExtra");
                    _NOB_VolumeExtra = StructuralObject.SetValidValue(value, "NOB_VolumeExtra");
                    ReportPropertyChanged("NOB_VolumeExtra");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_VolumeExtra;

        /// <summary>
        /// Nullable decimal column. The name passed to both notifications must match the property
        /// name exactly as spelled here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_VolumnOther
        {
            get { return _NOB_VolumnOther; }
            set
            {
                {
                    ReportPropertyChanging("NOB_VolumnOther");
                    _NOB_VolumnOther = StructuralObject.SetValidValue(value, "NOB_VolumnOther");
                    ReportPropertyChanged("NOB_VolumnOther");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_VolumnOther;

        /// <summary>
        /// Nullable Int32; nothing checks that it matches the content of NOB_InletLists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOB_InletBranches
        {
            get { return _NOB_InletBranches; }
            set
            {
                {
                    ReportPropertyChanging("NOB_InletBranches");
                    _NOB_InletBranches = StructuralObject.SetValidValue(value, "NOB_InletBranches");
                    ReportPropertyChanged("NOB_InletBranches");
                }
            }
        }
        private Nullable<global::System.Int32> _NOB_InletBranches;

        /// <summary>
        /// Nullable string. It is stored as one opaque value, and this class does not split or
        /// parse it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_InletLists
        {
            get { return _NOB_InletLists; }
            set
            {
                {
                    ReportPropertyChanging("NOB_InletLists");
                    _NOB_InletLists = StructuralObject.SetValidValue(value, true, "NOB_InletLists");
                    ReportPropertyChanged("NOB_InletLists");
                }
            }
        }
        private global::System.String _NOB_InletLists;

        /// <summary>
        /// Unlike the other _REF properties, this one is a string, so it accepts any text and no
        /// Guid parsing takes place.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOB_Foreign_REF
        {
            get { return _NOB_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Foreign_REF");
                    _NOB_Foreign_REF = StructuralObject.SetValidValue(value, true, "NOB_Foreign_REF");
                    ReportPropertyChanged("NOB_Foreign_REF");
                }
            }
        }
        private global::System.String _NOB_Foreign_REF;

        /// <summary>
        /// Nullable Int32. There is no uniqueness or range check, so equal or negative values are
        /// allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOB_SortOrder
        {
            get { return _NOB_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SortOrder");
                    _NOB_SortOrder = StructuralObject.SetValidValue(value, "NOB_SortOrder");
                    ReportPropertyChanged("NOB_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _NOB_SortOrder;

        /// <summary>
        /// Nullable decimal column with pass-through validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOB_SysData
        {
            get { return _NOB_SysData; }
            set
            {
                {
                    ReportPropertyChanging("NOB_SysData");
                    _NOB_SysData = StructuralObject.SetValidValue(value, "NOB_SysData");
                    ReportPropertyChanged("NOB_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOB_SysData;

        /// <summary>
        /// Nullable DateTime. It is an ordinary column: setting it changes only this property, and
        /// nothing in this class removes the entity or filters on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOB_Deleted
        {
            get { return _NOB_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("NOB_Deleted");
                    _NOB_Deleted = StructuralObject.SetValidValue(value, "NOB_Deleted");
                    ReportPropertyChanged("NOB_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOB_Deleted;

        /// <summary>
        /// Nullable DateTime column. The class sets no value for it on save; it holds whatever was
        /// assigned or loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOB_TimeStamp
        {
            get { return _NOB_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("NOB_TimeStamp");
                    // Same notification order as every scalar setter: changing, write, changed.
                    _NOB_TimeStamp = StructuralObject.SetValidValue(value, "NOB_TimeStamp");
                    ReportPropertyChanged("NOB_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOB_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the navigation property out of XML and SOAP serialization,
        /// while DataMember keeps it in data-contract serialization. IsReference=true on the class
        /// makes the data-contract serializer write an object reached twice only once, which stops
        /// the serializer from looping through reference cycles.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODBLDG_NODE", "NODE")]
        public NODE NODE
        {
            // The lookup runs on each access. The association and role are matched by string, so a
            // mismatch with the model shows up only at run time. Value is null when no related
            // NODE is in the context, unless the context loads it on access.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODBLDG_NODE", "NODE").Value; }
            // Assigning a NODE relates it through the same association. Assigning null removes the
            // relationship from this end. This does not write NOB_Node_FK directly in this class.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODBLDG_NODE", "NODE").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides the reference object from designer property grids. It stays a
        /// DataMember, so it is still serialized.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODE> NODEReference
        {
            // Returns the EntityReference itself rather than the related NODE. Callers use it to
            // call Load() explicitly or to inspect whether the reference has been loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODBLDG_NODE", "NODE"); }
            set
            {
                // A null assignment is ignored, leaving the current reference in place. A non-null
                // one, such as a reference restored by deserialization, is handed to
                // InitializeRelatedReference to become this entity's reference for the
                // association.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODBLDG_NODE", "NODE", value);
                }
            }
        }

        /// <summary>
        /// Collection end of the FK_NODMES_NODBLDG association; serialized only through DataMember,
        /// as with NODE above.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODMES_NODBLDG", "NODMES")]
        public EntityCollection<NODMES> NODMES
        {
            // Returns the live EntityCollection, which exists even when nothing is related. It
            // stays empty until it is loaded or items are added, so an empty result does not prove
            // that no NODMES rows exist.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODMES>("WCUSERModel.FK_NODMES_NODBLDG", "NODMES"); }
            set
            {
                // A null assignment is skipped, so the existing collection stays. A non-null
                // collection, typically one produced by deserialization, is installed with
                // InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODMES>("WCUSERModel.FK_NODMES_NODBLDG", "NODMES", value);
                }
            }
        }
    }
}
