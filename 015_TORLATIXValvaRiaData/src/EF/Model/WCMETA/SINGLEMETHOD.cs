// Entity Framework entity class of the WCMETA model (table SINGLEMETHOD), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="SINGLEMETHOD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SINGLEMETHOD : EntityObject
    {
        /// <summary>
        /// SM_PK is the only member of this class with EntityKeyProperty=true, so it alone forms
        /// the entity key. A new instance holds Guid.Empty here until a value is assigned or
        /// materialized.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SM_PK
        {
            // The getter returns the backing field directly and never consults the context or the
            // store.
            get { return _SM_PK; }
            set
            {
                // Only the key setter compares before writing. Assigning the value already held,
                // such as Guid.Empty on a fresh instance, leaves the setter without raising either
                // notification.
                if (_SM_PK != value)
                {
                    // Changing comes before the field is overwritten so that a tracking context
                    // can record the old value as the original. Changed follows once the new value
                    // is in place.
                    ReportPropertyChanging("SM_PK");
                    // For a non-nullable Guid, SetValidValue has no null case and returns the
                    // value as passed.
                    _SM_PK = StructuralObject.SetValidValue(value, "SM_PK");
                    ReportPropertyChanged("SM_PK");
                }
            }
        }
        /// <summary>
        /// Writing this field directly skips both notifications, so the change tracker would not
        /// see the edit. Assign through SM_PK instead.
        /// </summary>
        private global::System.Guid _SM_PK;

        /// <summary>
        /// This property is nullable both in the attribute and in the CLR type, so null records an
        /// absent reference. This class has no navigation property that is fed from this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SM_Rehab_FK
        {
            // Callers must test HasValue first, because reading .Value of a null Nullable<Guid>
            // throws InvalidOperationException.
            get { return _SM_Rehab_FK; }
            set
            {
                {
                    // This setter has no equality check, unlike SM_PK's. Every assignment,
                    // including one that repeats the current value, raises Changing and Changed.
                    ReportPropertyChanging("SM_Rehab_FK");
                    // The Nullable<Guid> overload passes both null and non-null values through
                    // unchanged.
                    _SM_Rehab_FK = StructuralObject.SetValidValue(value, "SM_Rehab_FK");
                    ReportPropertyChanged("SM_Rehab_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _SM_Rehab_FK;

        /// <summary>
        /// SM_MethodGroup_FK follows the same nullable Guid pattern as SM_Rehab_FK. Nothing in this
        /// setter touches the MGSMX or SMCPX collections further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SM_MethodGroup_FK
        {
            get { return _SM_MethodGroup_FK; }
            set
            {
                {
                    ReportPropertyChanging("SM_MethodGroup_FK");
                    _SM_MethodGroup_FK = StructuralObject.SetValidValue(value, "SM_MethodGroup_FK");
                    // The string argument must equal the property name, because the change tracker
                    // looks up the member by that name in the model metadata.
                    ReportPropertyChanged("SM_MethodGroup_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _SM_MethodGroup_FK;

        /// <summary>
        /// SM_Key is an ordinary nullable string. EntityKeyProperty=false keeps it out of the
        /// entity key, so duplicate or null values in it do not clash with entity identity in the
        /// context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Key
        {
            get { return _SM_Key; }
            set
            {
                {
                    ReportPropertyChanging("SM_Key");
                    // Passing true matches IsNullable=true, so null is accepted. With false,
                    // SetValidValue would throw a ConstraintException for null. Empty strings pass
                    // either way.
                    _SM_Key = StructuralObject.SetValidValue(value, true, "SM_Key");
                    ReportPropertyChanged("SM_Key");
                }
            }
        }
        private global::System.String _SM_Key;

        /// <summary>
        /// SM_Type starts as null, the default for an unassigned string field, and stays null until
        /// a value is set or materialized.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Type
        {
            get { return _SM_Type; }
            set
            {
                {
                    ReportPropertyChanging("SM_Type");
                    // This setter does no trimming, case change or length check, so any column
                    // size limit is not enforced in this class.
                    _SM_Type = StructuralObject.SetValidValue(value, true, "SM_Type");
                    ReportPropertyChanged("SM_Type");
                }
            }
        }
        private global::System.String _SM_Type;

        /// <summary>
        /// SM_EvalGroup, SM_DefectGroup and SM_ProductGroup are free strings. No code here checks
        /// them against the Guid held in SM_MethodGroup_FK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_EvalGroup
        {
            get { return _SM_EvalGroup; }
            set
            {
                {
                    ReportPropertyChanging("SM_EvalGroup");
                    // Null and empty strings are both stored exactly as given, as with SM_Type.
                    _SM_EvalGroup = StructuralObject.SetValidValue(value, true, "SM_EvalGroup");
                    ReportPropertyChanged("SM_EvalGroup");
                }
            }
        }
        private global::System.String _SM_EvalGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_DefectGroup
        {
            // The getter does no null substitution, so callers receive null whenever the stored
            // value is NULL.
            get { return _SM_DefectGroup; }
            set
            {
                {
                    ReportPropertyChanging("SM_DefectGroup");
                    _SM_DefectGroup = StructuralObject.SetValidValue(value, true, "SM_DefectGroup");
                    ReportPropertyChanged("SM_DefectGroup");
                }
            }
        }
        private global::System.String _SM_DefectGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_ProductGroup
        {
            get { return _SM_ProductGroup; }
            set
            {
                {
                    ReportPropertyChanging("SM_ProductGroup");
                    _SM_ProductGroup = StructuralObject.SetValidValue(value, true, "SM_ProductGroup");
                    ReportPropertyChanged("SM_ProductGroup");
                }
            }
        }
        private global::System.String _SM_ProductGroup;

        /// <summary>
        /// SM_Standard is nullable text, and the setter neither validates nor normalizes its
        /// format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Standard
        {
            get { return _SM_Standard; }
            set
            {
                {
                    ReportPropertyChanging("SM_Standard");
                    _SM_Standard = StructuralObject.SetValidValue(value, true, "SM_Standard");
                    ReportPropertyChanged("SM_Standard");
                }
            }
        }
        private global::System.String _SM_Standard;

        /// <summary>
        /// This is stored as a plain string, and the class attaches no parsing or lookup to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_WorkProc
        {
            get { return _SM_WorkProc; }
            set
            {
                {
                    ReportPropertyChanging("SM_WorkProc");
                    _SM_WorkProc = StructuralObject.SetValidValue(value, true, "SM_WorkProc");
                    ReportPropertyChanged("SM_WorkProc");
                }
            }
        }
        private global::System.String _SM_WorkProc;

        /// <summary>
        /// SM_Number is a nullable Int32, while SM_ItemNo further down is a string. The two are not
        /// interchangeable without a conversion by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SM_Number
        {
            get { return _SM_Number; }
            set
            {
                {
                    ReportPropertyChanging("SM_Number");
                    // The Nullable<int> overload returns its argument unchanged, so 0 and null
                    // remain distinct values.
                    _SM_Number = StructuralObject.SetValidValue(value, "SM_Number");
                    ReportPropertyChanged("SM_Number");
                }
            }
        }
        private Nullable<global::System.Int32> _SM_Number;

        /// <summary>
        /// SM_Position and SM_SubPosition are separate strings. Setting one leaves the other
        /// untouched, and no code here combines them into a single value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Position
        {
            get { return _SM_Position; }
            set
            {
                {
                    ReportPropertyChanging("SM_Position");
                    _SM_Position = StructuralObject.SetValidValue(value, true, "SM_Position");
                    ReportPropertyChanged("SM_Position");
                }
            }
        }
        private global::System.String _SM_Position;

        /// <summary>
        /// SM_SubPosition may be set while SM_Position stays null, because the class imposes no
        /// dependency between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_SubPosition
        {
            get { return _SM_SubPosition; }
            set
            {
                {
                    ReportPropertyChanging("SM_SubPosition");
                    _SM_SubPosition = StructuralObject.SetValidValue(value, true, "SM_SubPosition");
                    ReportPropertyChanged("SM_SubPosition");
                }
            }
        }
        private global::System.String _SM_SubPosition;

        /// <summary>
        /// SM_ItemNo is text, so leading zeros are kept. For example, "007" stays "007" rather than
        /// becoming 7.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_ItemNo
        {
            get { return _SM_ItemNo; }
            set
            {
                {
                    ReportPropertyChanging("SM_ItemNo");
                    _SM_ItemNo = StructuralObject.SetValidValue(value, true, "SM_ItemNo");
                    ReportPropertyChanged("SM_ItemNo");
                }
            }
        }
        private global::System.String _SM_ItemNo;

        /// <summary>
        /// SM_Text1 to SM_Text3 are three independent nullable strings with identical setter logic.
        /// A change to one raises notifications only under its own name.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Text1
        {
            get { return _SM_Text1; }
            set
            {
                {
                    ReportPropertyChanging("SM_Text1");
                    _SM_Text1 = StructuralObject.SetValidValue(value, true, "SM_Text1");
                    ReportPropertyChanged("SM_Text1");
                }
            }
        }
        private global::System.String _SM_Text1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Text2
        {
            get { return _SM_Text2; }
            set
            {
                {
                    ReportPropertyChanging("SM_Text2");
                    _SM_Text2 = StructuralObject.SetValidValue(value, true, "SM_Text2");
                    ReportPropertyChanged("SM_Text2");
                }
            }
        }
        private global::System.String _SM_Text2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Text3
        {
            get { return _SM_Text3; }
            set
            {
                {
                    ReportPropertyChanging("SM_Text3");
                    _SM_Text3 = StructuralObject.SetValidValue(value, true, "SM_Text3");
                    ReportPropertyChanged("SM_Text3");
                }
            }
        }
        private global::System.String _SM_Text3;

        /// <summary>
        /// SM_PurchasePrice is a nullable decimal, and the setter applies no rounding or scale. A
        /// value such as 12.3456 is held in memory exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_PurchasePrice
        {
            // The getter returns null, not 0, when no price is stored, so any sum over this
            // property must handle null explicitly.
            get { return _SM_PurchasePrice; }
            set
            {
                {
                    ReportPropertyChanging("SM_PurchasePrice");
                    // The Nullable<decimal> overload does no range check, so a negative value such
                    // as -4.50 is accepted.
                    _SM_PurchasePrice = StructuralObject.SetValidValue(value, "SM_PurchasePrice");
                    ReportPropertyChanged("SM_PurchasePrice");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_PurchasePrice;

        /// <summary>
        /// SM_PurchaseDate is passed through unchanged. Neither DateTime.Kind nor the time zone is
        /// converted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SM_PurchaseDate
        {
            get { return _SM_PurchaseDate; }
            set
            {
                {
                    ReportPropertyChanging("SM_PurchaseDate");
                    _SM_PurchaseDate = StructuralObject.SetValidValue(value, "SM_PurchaseDate");
                    ReportPropertyChanged("SM_PurchaseDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _SM_PurchaseDate;

        /// <summary>
        /// SM_Quantity1, SM_Quantity2 and SM_Quantity3 are independent values. Nothing in this
        /// class derives one from another or from SM_Price1 to SM_Price3.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Quantity1
        {
            get { return _SM_Quantity1; }
            set
            {
                {
                    ReportPropertyChanging("SM_Quantity1");
                    _SM_Quantity1 = StructuralObject.SetValidValue(value, "SM_Quantity1");
                    ReportPropertyChanged("SM_Quantity1");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Quantity1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Quantity2
        {
            get { return _SM_Quantity2; }
            set
            {
                {
                    ReportPropertyChanging("SM_Quantity2");
                    _SM_Quantity2 = StructuralObject.SetValidValue(value, "SM_Quantity2");
                    ReportPropertyChanged("SM_Quantity2");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Quantity2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Quantity3
        {
            get { return _SM_Quantity3; }
            set
            {
                {
                    ReportPropertyChanging("SM_Quantity3");
                    _SM_Quantity3 = StructuralObject.SetValidValue(value, "SM_Quantity3");
                    ReportPropertyChanged("SM_Quantity3");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Quantity3;

        /// <summary>
        /// SM_Unit is free text stored beside the decimal quantities. No unit conversion is applied
        /// to any quantity when the unit changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Unit
        {
            get { return _SM_Unit; }
            set
            {
                {
                    ReportPropertyChanging("SM_Unit");
                    _SM_Unit = StructuralObject.SetValidValue(value, true, "SM_Unit");
                    ReportPropertyChanged("SM_Unit");
                }
            }
        }
        private global::System.String _SM_Unit;

        /// <summary>
        /// The three price slots follow the quantity pattern: nullable decimals in which null means
        /// no value rather than 0.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Price1
        {
            get { return _SM_Price1; }
            set
            {
                {
                    ReportPropertyChanging("SM_Price1");
                    _SM_Price1 = StructuralObject.SetValidValue(value, "SM_Price1");
                    ReportPropertyChanged("SM_Price1");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Price1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Price2
        {
            get { return _SM_Price2; }
            set
            {
                {
                    ReportPropertyChanging("SM_Price2");
                    _SM_Price2 = StructuralObject.SetValidValue(value, "SM_Price2");
                    ReportPropertyChanged("SM_Price2");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Price2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Price3
        {
            get { return _SM_Price3; }
            set
            {
                {
                    ReportPropertyChanging("SM_Price3");
                    _SM_Price3 = StructuralObject.SetValidValue(value, "SM_Price3");
                    ReportPropertyChanged("SM_Price3");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Price3;

        /// <summary>
        /// SM_VATRate is stored as assigned and is not applied to any price here. Setting it leaves
        /// SM_Price1 to SM_Price3 unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_VATRate
        {
            get { return _SM_VATRate; }
            set
            {
                {
                    ReportPropertyChanging("SM_VATRate");
                    // Any decimal is accepted here, including values above 100 or below 0, because
                    // no range rule is applied.
                    _SM_VATRate = StructuralObject.SetValidValue(value, "SM_VATRate");
                    ReportPropertyChanged("SM_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_VATRate;

        /// <summary>
        /// SM_Status is an unconstrained nullable string, and the class defines no allowed set of
        /// values for it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Status
        {
            get { return _SM_Status; }
            set
            {
                {
                    ReportPropertyChanging("SM_Status");
                    // ReportPropertyChanged also raises PropertyChanged for bound listeners.
                    // Without an equality check, even rewriting the same status text reaches them.
                    _SM_Status = StructuralObject.SetValidValue(value, true, "SM_Status");
                    ReportPropertyChanged("SM_Status");
                }
            }
        }
        private global::System.String _SM_Status;

        /// <summary>
        /// SM_ObjectType is the only Int64 in this class. A value above Int32.MaxValue, such as
        /// 3000000000, fits here but would not fit in SM_Number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> SM_ObjectType
        {
            get { return _SM_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("SM_ObjectType");
                    _SM_ObjectType = StructuralObject.SetValidValue(value, "SM_ObjectType");
                    ReportPropertyChanged("SM_ObjectType");
                }
            }
        }
        private Nullable<global::System.Int64> _SM_ObjectType;

        /// <summary>
        /// SM_WholeLength is a three-state flag that can be true, false or null. Nothing in this
        /// class treats null as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> SM_WholeLength
        {
            get { return _SM_WholeLength; }
            set
            {
                {
                    ReportPropertyChanging("SM_WholeLength");
                    // For Nullable<bool>, SetValidValue returns its argument unchanged.
                    _SM_WholeLength = StructuralObject.SetValidValue(value, "SM_WholeLength");
                    ReportPropertyChanged("SM_WholeLength");
                }
            }
        }
        private Nullable<global::System.Boolean> _SM_WholeLength;

        /// <summary>
        /// SM_LengthType, SM_DefaultLength and SM_DefaultLengthUnit are set independently. Changing
        /// the unit does not rescale SM_DefaultLength; a value of 2.5 stays 2.5.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_LengthType
        {
            get { return _SM_LengthType; }
            set
            {
                {
                    ReportPropertyChanging("SM_LengthType");
                    _SM_LengthType = StructuralObject.SetValidValue(value, true, "SM_LengthType");
                    ReportPropertyChanged("SM_LengthType");
                }
            }
        }
        private global::System.String _SM_LengthType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_DefaultLength
        {
            get { return _SM_DefaultLength; }
            set
            {
                {
                    ReportPropertyChanging("SM_DefaultLength");
                    _SM_DefaultLength = StructuralObject.SetValidValue(value, "SM_DefaultLength");
                    ReportPropertyChanged("SM_DefaultLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_DefaultLength;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_DefaultLengthUnit
        {
            get { return _SM_DefaultLengthUnit; }
            set
            {
                {
                    ReportPropertyChanging("SM_DefaultLengthUnit");
                    _SM_DefaultLengthUnit = StructuralObject.SetValidValue(value, true, "SM_DefaultLengthUnit");
                    ReportPropertyChanged("SM_DefaultLengthUnit");
                }
            }
        }
        private global::System.String _SM_DefaultLengthUnit;

        /// <summary>
        /// SM_AttributeLimit is a nullable decimal, and this setter compares it against no other
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_AttributeLimit
        {
            get { return _SM_AttributeLimit; }
            set
            {
                {
                    ReportPropertyChanging("SM_AttributeLimit");
                    _SM_AttributeLimit = StructuralObject.SetValidValue(value, "SM_AttributeLimit");
                    ReportPropertyChanged("SM_AttributeLimit");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_AttributeLimit;

        /// <summary>
        /// SM_Accessible is typed as a string, unlike SM_WholeLength, which is a Boolean. Callers
        /// therefore compare text values here rather than true or false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Accessible
        {
            get { return _SM_Accessible; }
            set
            {
                {
                    ReportPropertyChanging("SM_Accessible");
                    _SM_Accessible = StructuralObject.SetValidValue(value, true, "SM_Accessible");
                    ReportPropertyChanged("SM_Accessible");
                }
            }
        }
        private global::System.String _SM_Accessible;

        /// <summary>
        /// SM_Lifetime is a nullable decimal, so a fractional value such as 2.5 is kept as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Lifetime
        {
            get { return _SM_Lifetime; }
            set
            {
                {
                    ReportPropertyChanging("SM_Lifetime");
                    _SM_Lifetime = StructuralObject.SetValidValue(value, "SM_Lifetime");
                    ReportPropertyChanged("SM_Lifetime");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Lifetime;

        /// <summary>
        /// SM_Color is a nullable Int32, and the class assigns no format or meaning to the number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SM_Color
        {
            get { return _SM_Color; }
            set
            {
                {
                    ReportPropertyChanging("SM_Color");
                    _SM_Color = StructuralObject.SetValidValue(value, "SM_Color");
                    ReportPropertyChanged("SM_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _SM_Color;

        /// <summary>
        /// This is held as a nullable string with no lookup attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Symbol
        {
            get { return _SM_Symbol; }
            set
            {
                {
                    ReportPropertyChanging("SM_Symbol");
                    _SM_Symbol = StructuralObject.SetValidValue(value, true, "SM_Symbol");
                    ReportPropertyChanged("SM_Symbol");
                }
            }
        }
        private global::System.String _SM_Symbol;

        /// <summary>
        /// SM_Discount is stored as given and is not subtracted from any price inside this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_Discount
        {
            get { return _SM_Discount; }
            set
            {
                {
                    ReportPropertyChanging("SM_Discount");
                    // Nothing checks that the discount stays within a price, so a discount larger
                    // than SM_Price1 is stored as it is.
                    _SM_Discount = StructuralObject.SetValidValue(value, "SM_Discount");
                    ReportPropertyChanged("SM_Discount");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_Discount;

        /// <summary>
        /// SM_FixedPrice is a nullable bool, and reading .Value on null throws. Use
        /// GetValueOrDefault() where null should count as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> SM_FixedPrice
        {
            get { return _SM_FixedPrice; }
            set
            {
                {
                    ReportPropertyChanging("SM_FixedPrice");
                    _SM_FixedPrice = StructuralObject.SetValidValue(value, "SM_FixedPrice");
                    ReportPropertyChanged("SM_FixedPrice");
                }
            }
        }
        private Nullable<global::System.Boolean> _SM_FixedPrice;

        /// <summary>
        /// SM_RevenueAccount is text, while SM_RevenuePrice and SM_RevenueMargin beside it are
        /// decimals. None of them is computed from the others here, so each needs its own
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_RevenueAccount
        {
            get { return _SM_RevenueAccount; }
            set
            {
                {
                    ReportPropertyChanging("SM_RevenueAccount");
                    _SM_RevenueAccount = StructuralObject.SetValidValue(value, true, "SM_RevenueAccount");
                    ReportPropertyChanged("SM_RevenueAccount");
                }
            }
        }
        private global::System.String _SM_RevenueAccount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_RevenuePrice
        {
            get { return _SM_RevenuePrice; }
            set
            {
                {
                    ReportPropertyChanging("SM_RevenuePrice");
                    _SM_RevenuePrice = StructuralObject.SetValidValue(value, "SM_RevenuePrice");
                    ReportPropertyChanged("SM_RevenuePrice");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_RevenuePrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_RevenueMargin
        {
            get { return _SM_RevenueMargin; }
            set
            {
                {
                    ReportPropertyChanging("SM_RevenueMargin");
                    _SM_RevenueMargin = StructuralObject.SetValidValue(value, "SM_RevenueMargin");
                    ReportPropertyChanged("SM_RevenueMargin");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_RevenueMargin;

        /// <summary>
        /// This is another three-state flag. Only an explicit true compares equal to true; null
        /// does not.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> SM_GoverningPosition
        {
            get { return _SM_GoverningPosition; }
            set
            {
                {
                    ReportPropertyChanging("SM_GoverningPosition");
                    _SM_GoverningPosition = StructuralObject.SetValidValue(value, "SM_GoverningPosition");
                    ReportPropertyChanged("SM_GoverningPosition");
                }
            }
        }
        private Nullable<global::System.Boolean> _SM_GoverningPosition;

        /// <summary>
        /// SM_MinLengthCharge is a decimal, while SM_WastageCharge below is a string. A numeric
        /// value meant for SM_WastageCharge must be converted to text by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_MinLengthCharge
        {
            get { return _SM_MinLengthCharge; }
            set
            {
                {
                    ReportPropertyChanging("SM_MinLengthCharge");
                    _SM_MinLengthCharge = StructuralObject.SetValidValue(value, "SM_MinLengthCharge");
                    ReportPropertyChanged("SM_MinLengthCharge");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_MinLengthCharge;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_WastageCharge
        {
            get { return _SM_WastageCharge; }
            set
            {
                {
                    ReportPropertyChanging("SM_WastageCharge");
                    // Passing true lets null through. The text is kept exactly as given, so "5"
                    // and "5.0" remain different values.
                    _SM_WastageCharge = StructuralObject.SetValidValue(value, true, "SM_WastageCharge");
                    ReportPropertyChanged("SM_WastageCharge");
                }
            }
        }
        private global::System.String _SM_WastageCharge;

        /// <summary>
        /// SM_PerformAcceptance holds a nullable decimal, not a Boolean.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_PerformAcceptance
        {
            get { return _SM_PerformAcceptance; }
            set
            {
                {
                    ReportPropertyChanging("SM_PerformAcceptance");
                    _SM_PerformAcceptance = StructuralObject.SetValidValue(value, "SM_PerformAcceptance");
                    ReportPropertyChanged("SM_PerformAcceptance");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_PerformAcceptance;

        /// <summary>
        /// SM_Supplier_REF, SM_Equipment_REF and SM_Operator_REF are nullable Guids with no
        /// navigation property in this class. Nothing here loads the rows they point to; the class
        /// only stores the Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SM_Supplier_REF
        {
            get { return _SM_Supplier_REF; }
            set
            {
                {
                    ReportPropertyChanging("SM_Supplier_REF");
                    _SM_Supplier_REF = StructuralObject.SetValidValue(value, "SM_Supplier_REF");
                    ReportPropertyChanged("SM_Supplier_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SM_Supplier_REF;

        /// <summary>
        /// SM_SupplierReference is text kept separate from SM_Supplier_REF. Updating one leaves the
        /// other as it was.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_SupplierReference
        {
            get { return _SM_SupplierReference; }
            set
            {
                {
                    ReportPropertyChanging("SM_SupplierReference");
                    _SM_SupplierReference = StructuralObject.SetValidValue(value, true, "SM_SupplierReference");
                    ReportPropertyChanged("SM_SupplierReference");
                }
            }
        }
        private global::System.String _SM_SupplierReference;

        /// <summary>
        /// SM_OnStock is a nullable Int32, so a count of 0 and an unknown count (null) stay
        /// distinguishable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SM_OnStock
        {
            get { return _SM_OnStock; }
            set
            {
                {
                    ReportPropertyChanging("SM_OnStock");
                    // Negative counts are accepted, because no lower bound is enforced here.
                    _SM_OnStock = StructuralObject.SetValidValue(value, "SM_OnStock");
                    ReportPropertyChanged("SM_OnStock");
                }
            }
        }
        private Nullable<global::System.Int32> _SM_OnStock;

        /// <summary>
        /// SM_LastUsed is not stamped automatically; it changes only when code assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SM_LastUsed
        {
            get { return _SM_LastUsed; }
            set
            {
                {
                    ReportPropertyChanging("SM_LastUsed");
                    _SM_LastUsed = StructuralObject.SetValidValue(value, "SM_LastUsed");
                    ReportPropertyChanged("SM_LastUsed");
                }
            }
        }
        private Nullable<global::System.DateTime> _SM_LastUsed;

        /// <summary>
        /// SM_OrderDate is independent of SM_PurchaseDate, and setting either one leaves the other
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SM_OrderDate
        {
            get { return _SM_OrderDate; }
            set
            {
                {
                    ReportPropertyChanging("SM_OrderDate");
                    _SM_OrderDate = StructuralObject.SetValidValue(value, "SM_OrderDate");
                    ReportPropertyChanged("SM_OrderDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _SM_OrderDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SM_Equipment_REF
        {
            get { return _SM_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("SM_Equipment_REF");
                    _SM_Equipment_REF = StructuralObject.SetValidValue(value, "SM_Equipment_REF");
                    ReportPropertyChanged("SM_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SM_Equipment_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SM_Operator_REF
        {
            get { return _SM_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("SM_Operator_REF");
                    _SM_Operator_REF = StructuralObject.SetValidValue(value, "SM_Operator_REF");
                    ReportPropertyChanged("SM_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SM_Operator_REF;

        /// <summary>
        /// SM_Memo is a nullable string, and this setter applies no length limit to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SM_Memo
        {
            get { return _SM_Memo; }
            set
            {
                {
                    ReportPropertyChanging("SM_Memo");
                    _SM_Memo = StructuralObject.SetValidValue(value, true, "SM_Memo");
                    ReportPropertyChanged("SM_Memo");
                }
            }
        }
        private global::System.String _SM_Memo;

        /// <summary>
        /// SM_SortOrder is nullable, so callers that order by it must decide where null rows go.
        /// The class supplies no comparer or default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SM_SortOrder
        {
            get { return _SM_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("SM_SortOrder");
                    _SM_SortOrder = StructuralObject.SetValidValue(value, "SM_SortOrder");
                    ReportPropertyChanged("SM_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SM_SortOrder;

        /// <summary>
        /// SM_SysData is a nullable decimal that is passed through without interpretation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SM_SysData
        {
            get { return _SM_SysData; }
            set
            {
                {
                    ReportPropertyChanging("SM_SysData");
                    _SM_SysData = StructuralObject.SetValidValue(value, "SM_SysData");
                    ReportPropertyChanged("SM_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _SM_SysData;

        /// <summary>
        /// SM_Deleted is a plain nullable DateTime. Nothing in this class filters out rows where it
        /// is set, and assigning it does not remove the entity from the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SM_Deleted
        {
            get { return _SM_Deleted; }
            set
            {
                {
                    // Setting this property is an ordinary property modification to the change
                    // tracker, not a DeleteObject call.
                    ReportPropertyChanging("SM_Deleted");
                    _SM_Deleted = StructuralObject.SetValidValue(value, "SM_Deleted");
                    ReportPropertyChanged("SM_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _SM_Deleted;

        /// <summary>
        /// SM_TimeStamp changes only by assignment, like every other scalar here. The class fills
        /// in no value on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SM_TimeStamp
        {
            get { return _SM_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("SM_TimeStamp");
                    _SM_TimeStamp = StructuralObject.SetValidValue(value, "SM_TimeStamp");
                    ReportPropertyChanged("SM_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _SM_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related MGSMX entities out of XML and SOAP
        /// serialization, while DataMember includes them for DataContractSerializer.
        /// IsReference=true on the class lets that serializer write back-references instead of
        /// looping.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_MGSMX_SINGLEMETHOD", "MGSMX")]
        public EntityCollection<MGSMX> MGSMX
        {
            // GetRelatedCollection returns the collection for the MGSMX end of
            // FK_MGSMX_SINGLEMETHOD. It holds only entities that are loaded or attached, so an
            // unloaded relationship reads as an empty collection rather than null.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MGSMX>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "MGSMX"); }
            set
            {
                // A null assignment is ignored and the existing collection remains. A non-null one
                // goes to InitializeRelatedCollection, which hooks a collection created outside
                // the manager, such as a deserialized one, into this relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MGSMX>("WCMETAModel.FK_MGSMX_SINGLEMETHOD", "MGSMX", value);
                }
            }
        }

        /// <summary>
        /// SMCPX gets the same serialization treatment as MGSMX: it is excluded from XML and SOAP
        /// output but kept for DataContractSerializer.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_SMCPX_SINGLEMETHOD", "SMCPX")]
        public EntityCollection<SMCPX> SMCPX
        {
            // The relationship and role strings must match the model's association names exactly,
            // or the relationship manager cannot find this end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SMCPX>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SMCPX"); }
            set
            {
                // As with MGSMX, a null assignment leaves the current SMCPX collection in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SMCPX>("WCMETAModel.FK_SMCPX_SINGLEMETHOD", "SMCPX", value);
                }
            }
        }
    }
}
