// Entity Framework entity class of the WCUSER model (table NODCOVER), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODCOVER")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODCOVER : EntityObject
    {
        /// <summary>
        /// EntityKeyProperty=true makes NOC_PK the only member EF uses to build this object's
        /// EntityKey, so it identifies the row in the ObjectContext's state manager. Every other
        /// scalar below is marked false. IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOC_PK
        {
            // Returns the backing field directly, so a newly constructed NODCOVER reads Guid.Empty
            // until a value is assigned or loaded from the store.
            get { return _NOC_PK; }
            set
            {
                // The equality check keeps a same-value assignment away from
                // ReportPropertyChanging. For a key property of an attached entity that is not in
                // the Added state, that call throws InvalidOperationException. Re-assigning the
                // current key is therefore harmless, while assigning a different key to a tracked,
                // already saved entity fails before the field changes.
                if (_NOC_PK != value)
                {
                    // This call comes before the field is written, so the change tracker is told
                    // about the change and PropertyChanging is raised while the old value is still
                    // in place.
                    ReportPropertyChanging("NOC_PK");
                    // For a non-nullable Guid, SetValidValue passes the value straight through, so
                    // Guid.Empty is accepted like any other key.
                    _NOC_PK = StructuralObject.SetValidValue(value, "NOC_PK");
                    // This call runs after the write, so the tracker and any PropertyChanged
                    // listeners see the new value rather than the old one.
                    ReportPropertyChanged("NOC_PK");
                }
            }
        }
        /// <summary>
        /// Holds the key. Within this class it is written only through the setter above, so every
        /// change to it goes through the guard and the report pair.
        /// </summary>
        private global::System.Guid _NOC_PK;

        /// <summary>
        /// A required Guid that is not part of the key. Unlike NOC_PK, it can be changed on a
        /// tracked entity without the key exception. DataMemberAttribute on each property means
        /// DataContractSerializer reads and writes the value through these accessors, so
        /// deserializing an object runs each setter and its report calls.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid NOC_Node_FK
        {
            get { return _NOC_Node_FK; }
            // This setter has no equality guard, unlike NOC_PK. Every assignment, including one
            // with the current value, calls both report methods, so listeners receive change
            // events even when nothing differs.
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Node_FK");
                    // The Guid overload accepts any value here, Guid.Empty included.
                    _NOC_Node_FK = StructuralObject.SetValidValue(value, "NOC_Node_FK");
                    ReportPropertyChanged("NOC_Node_FK");
                }
            }
        }
        /// <summary>
        /// Defaults to Guid.Empty. A new NODCOVER saved without assigning NOC_Node_FK carries
        /// Guid.Empty rather than null, because neither the type nor the setter allows null.
        /// </summary>
        private global::System.Guid _NOC_Node_FK;

        /// <summary>
        /// An optional text column. IsNullable=true here and the true flag in the setter agree, so
        /// null is stored and read back as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Key
        {
            get { return _NOC_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Key");
                    // The true argument is the isNullable flag, so null is stored as is. The same
                    // overload throws ConstraintException for null only when that flag is false.
                    // An empty string is kept unchanged, not turned into null.
                    _NOC_Key = StructuralObject.SetValidValue(value, true, "NOC_Key");
                    ReportPropertyChanged("NOC_Key");
                }
            }
        }
        /// <summary>
        /// Stays null until assigned or loaded.
        /// </summary>
        private global::System.String _NOC_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Type
        {
            get { return _NOC_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Type");
                    _NOC_Type = StructuralObject.SetValidValue(value, true, "NOC_Type");
                    ReportPropertyChanged("NOC_Type");
                }
            }
        }
        private global::System.String _NOC_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Plate
        {
            get { return _NOC_Plate; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Plate");
                    _NOC_Plate = StructuralObject.SetValidValue(value, true, "NOC_Plate");
                    ReportPropertyChanged("NOC_Plate");
                }
            }
        }
        private global::System.String _NOC_Plate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Shape
        {
            get { return _NOC_Shape; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Shape");
                    _NOC_Shape = StructuralObject.SetValidValue(value, true, "NOC_Shape");
                    ReportPropertyChanged("NOC_Shape");
                }
            }
        }
        private global::System.String _NOC_Shape;

        /// <summary>
        /// A nullable decimal, where null means no value and is distinct from 0. The setter makes
        /// no range or sign check, so a negative size such as -5.0 is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOC_Size1
        {
            get { return _NOC_Size1; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Size1");
                    // For Nullable<decimal>, the generic SetValidValue overload returns the value
                    // unchanged, null included, so no constraint error arises here.
                    _NOC_Size1 = StructuralObject.SetValidValue(value, "NOC_Size1");
                    ReportPropertyChanged("NOC_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOC_Size1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOC_Size2
        {
            get { return _NOC_Size2; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Size2");
                    _NOC_Size2 = StructuralObject.SetValidValue(value, "NOC_Size2");
                    ReportPropertyChanged("NOC_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOC_Size2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOC_Thickness
        {
            get { return _NOC_Thickness; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Thickness");
                    _NOC_Thickness = StructuralObject.SetValidValue(value, "NOC_Thickness");
                    ReportPropertyChanged("NOC_Thickness");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOC_Thickness;

        /// <summary>
        /// A nullable Int32 with no bound check. Both null and negative counts reach the backing
        /// field unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOC_RingCount
        {
            get { return _NOC_RingCount; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_RingCount");
                    _NOC_RingCount = StructuralObject.SetValidValue(value, "NOC_RingCount");
                    ReportPropertyChanged("NOC_RingCount");
                }
            }
        }
        private Nullable<global::System.Int32> _NOC_RingCount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Material
        {
            get { return _NOC_Material; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Material");
                    _NOC_Material = StructuralObject.SetValidValue(value, true, "NOC_Material");
                    ReportPropertyChanged("NOC_Material");
                }
            }
        }
        private global::System.String _NOC_Material;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Class
        {
            get { return _NOC_Class; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Class");
                    _NOC_Class = StructuralObject.SetValidValue(value, true, "NOC_Class");
                    ReportPropertyChanged("NOC_Class");
                }
            }
        }
        private global::System.String _NOC_Class;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_SerialNo
        {
            get { return _NOC_SerialNo; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_SerialNo");
                    _NOC_SerialNo = StructuralObject.SetValidValue(value, true, "NOC_SerialNo");
                    ReportPropertyChanged("NOC_SerialNo");
                }
            }
        }
        private global::System.String _NOC_SerialNo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Certifiacte
        {
            get { return _NOC_Certifiacte; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Certifiacte");
                    // The string passed to both report calls must match the mapped property name
                    // exactly, spelling included, because the tracker finds the member by that
                    // string. Renaming the property alone, without these literals and the model,
                    // would break change reporting.
                    _NOC_Certifiacte = StructuralObject.SetValidValue(value, true, "NOC_Certifiacte");
                    ReportPropertyChanged("NOC_Certifiacte");
                }
            }
        }
        private global::System.String _NOC_Certifiacte;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOC_Measuring
        {
            get { return _NOC_Measuring; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Measuring");
                    _NOC_Measuring = StructuralObject.SetValidValue(value, "NOC_Measuring");
                    ReportPropertyChanged("NOC_Measuring");
                }
            }
        }
        private Nullable<global::System.Int32> _NOC_Measuring;

        /// <summary>
        /// A nullable Guid, so unlike NOC_Node_FK it may be null. Assigning a value only stores the
        /// Guid; nothing in this class checks that a matching row exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOC_Manufacturer_REF
        {
            get { return _NOC_Manufacturer_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Manufacturer_REF");
                    _NOC_Manufacturer_REF = StructuralObject.SetValidValue(value, "NOC_Manufacturer_REF");
                    ReportPropertyChanged("NOC_Manufacturer_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOC_Manufacturer_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Brand
        {
            get { return _NOC_Brand; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Brand");
                    _NOC_Brand = StructuralObject.SetValidValue(value, true, "NOC_Brand");
                    ReportPropertyChanged("NOC_Brand");
                }
            }
        }
        private global::System.String _NOC_Brand;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Number
        {
            get { return _NOC_Number; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Number");
                    _NOC_Number = StructuralObject.SetValidValue(value, true, "NOC_Number");
                    ReportPropertyChanged("NOC_Number");
                }
            }
        }
        private global::System.String _NOC_Number;

        /// <summary>
        /// A binary column held as a byte array reference. IsNullable=true lets the picture be
        /// absent.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] NOC_Picture
        {
            // The getter hands out the stored array itself. Writing into its elements changes the
            // entity's data without passing through the setter, so no change is reported. Assign a
            // new array for the change to be tracked.
            get { return _NOC_Picture; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Picture");
                    // The true flag lets a null picture through. A zero-length array is stored as
                    // an empty array, not as null.
                    _NOC_Picture = StructuralObject.SetValidValue(value, true, "NOC_Picture");
                    ReportPropertyChanged("NOC_Picture");
                }
            }
        }
        private global::System.Byte[] _NOC_Picture;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> NOC_Point_REF
        {
            get { return _NOC_Point_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Point_REF");
                    _NOC_Point_REF = StructuralObject.SetValidValue(value, "NOC_Point_REF");
                    ReportPropertyChanged("NOC_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _NOC_Point_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Mounting
        {
            get { return _NOC_Mounting; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Mounting");
                    _NOC_Mounting = StructuralObject.SetValidValue(value, true, "NOC_Mounting");
                    ReportPropertyChanged("NOC_Mounting");
                }
            }
        }
        private global::System.String _NOC_Mounting;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOC_Load
        {
            get { return _NOC_Load; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Load");
                    _NOC_Load = StructuralObject.SetValidValue(value, "NOC_Load");
                    ReportPropertyChanged("NOC_Load");
                }
            }
        }
        /// <summary>
        /// Like the other decimals, null means no load recorded. No unit or range is enforced by
        /// this class.
        /// </summary>
        private Nullable<global::System.Decimal> _NOC_Load;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Fender
        {
            get { return _NOC_Fender; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Fender");
                    _NOC_Fender = StructuralObject.SetValidValue(value, true, "NOC_Fender");
                    ReportPropertyChanged("NOC_Fender");
                }
            }
        }
        private global::System.String _NOC_Fender;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Ventilation
        {
            get { return _NOC_Ventilation; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Ventilation");
                    _NOC_Ventilation = StructuralObject.SetValidValue(value, true, "NOC_Ventilation");
                    ReportPropertyChanged("NOC_Ventilation");
                }
            }
        }
        private global::System.String _NOC_Ventilation;

        /// <summary>
        /// One of three nullable dates. The setters make no ordering check between construction,
        /// renewal and startup dates, so a startup earlier than construction is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOC_ConstructionDate
        {
            get { return _NOC_ConstructionDate; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_ConstructionDate");
                    // The generic overload leaves the DateTime value, null included, exactly as
                    // passed in.
                    _NOC_ConstructionDate = StructuralObject.SetValidValue(value, "NOC_ConstructionDate");
                    ReportPropertyChanged("NOC_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOC_ConstructionDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOC_RenewDate
        {
            get { return _NOC_RenewDate; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_RenewDate");
                    _NOC_RenewDate = StructuralObject.SetValidValue(value, "NOC_RenewDate");
                    ReportPropertyChanged("NOC_RenewDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOC_RenewDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOC_StartupDate
        {
            get { return _NOC_StartupDate; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_StartupDate");
                    _NOC_StartupDate = StructuralObject.SetValidValue(value, "NOC_StartupDate");
                    ReportPropertyChanged("NOC_StartupDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOC_StartupDate;

        /// <summary>
        /// Stored as free text. The setter does not restrict which strings are allowed, so any
        /// value, empty or null, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_DataState
        {
            get { return _NOC_DataState; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_DataState");
                    _NOC_DataState = StructuralObject.SetValidValue(value, true, "NOC_DataState");
                    ReportPropertyChanged("NOC_DataState");
                }
            }
        }
        private global::System.String _NOC_DataState;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Memo
        {
            get { return _NOC_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Memo");
                    _NOC_Memo = StructuralObject.SetValidValue(value, true, "NOC_Memo");
                    ReportPropertyChanged("NOC_Memo");
                }
            }
        }
        private global::System.String _NOC_Memo;

        /// <summary>
        /// A nullable string rather than a Guid like the other _REF members, so its content is not
        /// checked against any format here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String NOC_Foreign_REF
        {
            get { return _NOC_Foreign_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Foreign_REF");
                    _NOC_Foreign_REF = StructuralObject.SetValidValue(value, true, "NOC_Foreign_REF");
                    ReportPropertyChanged("NOC_Foreign_REF");
                }
            }
        }
        private global::System.String _NOC_Foreign_REF;

        /// <summary>
        /// Null and duplicate values are both accepted. Nothing in this class keeps sort positions
        /// unique or contiguous, so two rows with 3 keep whatever order the query returns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> NOC_SortOrder
        {
            get { return _NOC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_SortOrder");
                    _NOC_SortOrder = StructuralObject.SetValidValue(value, "NOC_SortOrder");
                    ReportPropertyChanged("NOC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _NOC_SortOrder;

        /// <summary>
        /// A nullable decimal passed through unchanged. This class neither interprets nor sets it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> NOC_SysData
        {
            get { return _NOC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_SysData");
                    _NOC_SysData = StructuralObject.SetValidValue(value, "NOC_SysData");
                    ReportPropertyChanged("NOC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _NOC_SysData;

        /// <summary>
        /// An ordinary nullable date. Assigning it does not remove the object from the context or
        /// change its state the way a delete does, so it is saved like any other column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOC_Deleted
        {
            get { return _NOC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_Deleted");
                    _NOC_Deleted = StructuralObject.SetValidValue(value, "NOC_Deleted");
                    ReportPropertyChanged("NOC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _NOC_Deleted;

        /// <summary>
        /// Assigned through the same unguarded setter as the other columns. Nothing in this class
        /// fills it automatically, so it keeps whatever callers or the store supply.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> NOC_TimeStamp
        {
            get { return _NOC_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("NOC_TimeStamp");
                    _NOC_TimeStamp = StructuralObject.SetValidValue(value, "NOC_TimeStamp");
                    ReportPropertyChanged("NOC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Null until assigned or loaded. Like every backing field here, it is changed only through
        /// its property within this class, so the report pair always surrounds the write.
        /// </summary>
        private Nullable<global::System.DateTime> _NOC_TimeStamp;
    }
}
