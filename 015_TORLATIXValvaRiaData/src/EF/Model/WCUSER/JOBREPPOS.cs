// Entity Framework entity class of the WCUSER model (table JOBREPPOS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBREPPOS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBREPPOS : EntityObject
    {
        /// <summary>
        /// POS_PK is the entity key, marked EntityKeyProperty=true and non-nullable. The
        /// ObjectContext uses this value to identify a tracked JOBREPPOS. On a new instance it
        /// holds Guid.Empty until assigned. Once the object is attached and tracked, changing it to
        /// a different Guid is refused by the change tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POS_PK
        {
            // The getter returns the backing field directly. Unlike the navigation properties
            // below, no related data is fetched or loaded here.
            get { return _POS_PK; }
            set
            {
                // This setter is the only one in the class that compares before reporting.
                // Assigning the current key again therefore raises no notification, so code that
                // copies every property back onto a tracked object does not trip over the key. For
                // example, with _POS_PK holding K, setting K again does nothing. Setting a new
                // Guid G reaches ReportPropertyChanging, which rejects a key change on an attached
                // entity.
                if (_POS_PK != value)
                {
                    // ReportPropertyChanging must run before the field is written, so the tracker
                    // can see the old value. ReportPropertyChanged must run after the write, so it
                    // sees the new value. Swapping them, or writing outside this pair, leaves the
                    // tracker and the PropertyChanging/PropertyChanged listeners with the wrong
                    // value.
                    ReportPropertyChanging("POS_PK");
                    // For a non-nullable Guid, SetValidValue has nothing to reject, so the value
                    // is stored as given.
                    _POS_PK = StructuralObject.SetValidValue(value, "POS_PK");
                    ReportPropertyChanged("POS_PK");
                }
            }
        }
        /// <summary>
        /// The key's backing field defaults to Guid.Empty on any instance built with new rather
        /// than loaded by the context.
        /// </summary>
        private global::System.Guid _POS_PK;

        /// <summary>
        /// POS_JobReport_FK is a required Guid (IsNullable=false). This class does not sync it with
        /// the JOBREPORT navigation property further down: assigning one does not write the other
        /// here. Any agreement between the two comes from the relationship machinery, not from this
        /// code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POS_JobReport_FK
        {
            get { return _POS_JobReport_FK; }
            set
            {
                {
                    // The string passed to ReportPropertyChanging and ReportPropertyChanged must
                    // be the EDM property name exactly. The tracker uses it to find the member, so
                    // renaming the property without these literals breaks change reporting.
                    ReportPropertyChanging("POS_JobReport_FK");
                    // There is no equality check here, unlike the key setter. Every assignment,
                    // even of the value already held, reports a change and raises both
                    // notifications.
                    _POS_JobReport_FK = StructuralObject.SetValidValue(value, "POS_JobReport_FK");
                    ReportPropertyChanged("POS_JobReport_FK");
                }
            }
        }
        /// <summary>
        /// The field defaults to Guid.Empty, so a new position refers to no real report until this
        /// is set.
        /// </summary>
        private global::System.Guid _POS_JobReport_FK;

        /// <summary>
        /// POS_RepPos_REF is an optional Guid. Null means no reference, and nothing in this class
        /// checks that a non-null value points at an existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_RepPos_REF
        {
            get { return _POS_RepPos_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_RepPos_REF");
                    // SetValidValue has an overload for Nullable<Guid>, so null passes through
                    // without error.
                    _POS_RepPos_REF = StructuralObject.SetValidValue(value, "POS_RepPos_REF");
                    ReportPropertyChanged("POS_RepPos_REF");
                }
            }
        }
        /// <summary>
        /// The field starts as null on a new instance.
        /// </summary>
        private Nullable<global::System.Guid> _POS_RepPos_REF;

        /// <summary>
        /// POS_Type is a nullable string column. Its value is not checked against any list of
        /// allowed types in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Type
        {
            get { return _POS_Type; }
            set
            {
                {
                    ReportPropertyChanging("POS_Type");
                    // The true argument tells SetValidValue that null is allowed. With false,
                    // assigning null would throw instead of storing it. No length check happens
                    // here, so an over-long string is only refused when the store writes it.
                    _POS_Type = StructuralObject.SetValidValue(value, true, "POS_Type");
                    ReportPropertyChanged("POS_Type");
                }
            }
        }
        /// <summary>
        /// The field starts as null, which is a valid state because the column is nullable.
        /// </summary>
        private global::System.String _POS_Type;

        /// <summary>
        /// POS_Level is an optional Int32. The setter puts no range on it, so negative values are
        /// stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_Level
        {
            get { return _POS_Level; }
            set
            {
                {
                    ReportPropertyChanging("POS_Level");
                    _POS_Level = StructuralObject.SetValidValue(value, "POS_Level");
                    ReportPropertyChanged("POS_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Level;

        /// <summary>
        /// POS_ProductGroup is stored as free text. Nothing here ties it to a lookup table.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_ProductGroup
        {
            get { return _POS_ProductGroup; }
            set
            {
                {
                    ReportPropertyChanging("POS_ProductGroup");
                    // Null is accepted because of the true flag, the same as for the other string
                    // columns in this class.
                    _POS_ProductGroup = StructuralObject.SetValidValue(value, true, "POS_ProductGroup");
                    ReportPropertyChanged("POS_ProductGroup");
                }
            }
        }
        private global::System.String _POS_ProductGroup;

        /// <summary>
        /// POS_RehabGroup is also free text. It has no navigation property, so it cannot be
        /// traversed like JOBREPORT.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_RehabGroup
        {
            get { return _POS_RehabGroup; }
            set
            {
                {
                    ReportPropertyChanging("POS_RehabGroup");
                    _POS_RehabGroup = StructuralObject.SetValidValue(value, true, "POS_RehabGroup");
                    ReportPropertyChanged("POS_RehabGroup");
                }
            }
        }
        private global::System.String _POS_RehabGroup;

        /// <summary>
        /// POS_MethodGroup_REF is a plain optional Guid. No navigation property exists for it in
        /// this class, so reading it never loads the referenced row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_MethodGroup_REF
        {
            get { return _POS_MethodGroup_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_MethodGroup_REF");
                    _POS_MethodGroup_REF = StructuralObject.SetValidValue(value, "POS_MethodGroup_REF");
                    ReportPropertyChanged("POS_MethodGroup_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_MethodGroup_REF;

        /// <summary>
        /// POS_SingleMethod_REF is set independently of POS_MethodGroup_REF. This class does not
        /// require one to be null when the other is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_SingleMethod_REF
        {
            get { return _POS_SingleMethod_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_SingleMethod_REF");
                    _POS_SingleMethod_REF = StructuralObject.SetValidValue(value, "POS_SingleMethod_REF");
                    ReportPropertyChanged("POS_SingleMethod_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_SingleMethod_REF;

        /// <summary>
        /// POS_CostPos_REF is only a Guid value. It is separate from the JOBREPCOST collection
        /// below, which is managed by the RelationshipManager.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_CostPos_REF
        {
            get { return _POS_CostPos_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_CostPos_REF");
                    _POS_CostPos_REF = StructuralObject.SetValidValue(value, "POS_CostPos_REF");
                    ReportPropertyChanged("POS_CostPos_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_CostPos_REF;

        /// <summary>
        /// POS_WorkProc is a string. It lives independently of the Guid POS_WorkProc_REF, and
        /// assigning one never updates the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_WorkProc
        {
            get { return _POS_WorkProc; }
            set
            {
                {
                    ReportPropertyChanging("POS_WorkProc");
                    _POS_WorkProc = StructuralObject.SetValidValue(value, true, "POS_WorkProc");
                    ReportPropertyChanged("POS_WorkProc");
                }
            }
        }
        private global::System.String _POS_WorkProc;

        /// <summary>
        /// POS_Number is an optional Int32 with no uniqueness or range enforced in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_Number
        {
            get { return _POS_Number; }
            set
            {
                {
                    ReportPropertyChanging("POS_Number");
                    _POS_Number = StructuralObject.SetValidValue(value, "POS_Number");
                    ReportPropertyChanged("POS_Number");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Number;

        /// <summary>
        /// POS_Position is a string, not a number. If positions are ordered as text, "10" sorts
        /// before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Position
        {
            get { return _POS_Position; }
            set
            {
                {
                    ReportPropertyChanging("POS_Position");
                    _POS_Position = StructuralObject.SetValidValue(value, true, "POS_Position");
                    ReportPropertyChanged("POS_Position");
                }
            }
        }
        private global::System.String _POS_Position;

        /// <summary>
        /// POS_SubPosition is text as well, so the same textual ordering rule applies to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_SubPosition
        {
            get { return _POS_SubPosition; }
            set
            {
                {
                    ReportPropertyChanging("POS_SubPosition");
                    _POS_SubPosition = StructuralObject.SetValidValue(value, true, "POS_SubPosition");
                    ReportPropertyChanged("POS_SubPosition");
                }
            }
        }
        private global::System.String _POS_SubPosition;

        /// <summary>
        /// POS_ItemNo is kept as a string, so leading zeros and non-digit characters survive as
        /// entered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_ItemNo
        {
            get { return _POS_ItemNo; }
            set
            {
                {
                    ReportPropertyChanging("POS_ItemNo");
                    _POS_ItemNo = StructuralObject.SetValidValue(value, true, "POS_ItemNo");
                    ReportPropertyChanged("POS_ItemNo");
                }
            }
        }
        private global::System.String _POS_ItemNo;

        /// <summary>
        /// POS_Text1 to POS_Text3 are independent nullable strings. Each one raises its own change
        /// notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Text1
        {
            get { return _POS_Text1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Text1");
                    _POS_Text1 = StructuralObject.SetValidValue(value, true, "POS_Text1");
                    ReportPropertyChanged("POS_Text1");
                }
            }
        }
        private global::System.String _POS_Text1;

        /// <summary>
        /// The setter treats null and an empty string as different values. It does not turn one
        /// into the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Text2
        {
            get { return _POS_Text2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Text2");
                    _POS_Text2 = StructuralObject.SetValidValue(value, true, "POS_Text2");
                    ReportPropertyChanged("POS_Text2");
                }
            }
        }
        private global::System.String _POS_Text2;

        /// <summary>
        /// POS_Text3 follows the same nullable-string handling as the two text columns before it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Text3
        {
            get { return _POS_Text3; }
            set
            {
                {
                    ReportPropertyChanging("POS_Text3");
                    _POS_Text3 = StructuralObject.SetValidValue(value, true, "POS_Text3");
                    ReportPropertyChanged("POS_Text3");
                }
            }
        }
        private global::System.String _POS_Text3;

        /// <summary>
        /// POS_Quantity1 is an optional Decimal. The setter applies no sign, range or scale limit.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Quantity1
        {
            get { return _POS_Quantity1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Quantity1");
                    _POS_Quantity1 = StructuralObject.SetValidValue(value, "POS_Quantity1");
                    ReportPropertyChanged("POS_Quantity1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Quantity1;

        /// <summary>
        /// POS_Quantity2 is stored independently of POS_Quantity1, and no relation between them is
        /// enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Quantity2
        {
            get { return _POS_Quantity2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Quantity2");
                    _POS_Quantity2 = StructuralObject.SetValidValue(value, "POS_Quantity2");
                    ReportPropertyChanged("POS_Quantity2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Quantity2;

        /// <summary>
        /// POS_Unit is free text with no check against the quantities it accompanies.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Unit
        {
            get { return _POS_Unit; }
            set
            {
                {
                    ReportPropertyChanging("POS_Unit");
                    _POS_Unit = StructuralObject.SetValidValue(value, true, "POS_Unit");
                    ReportPropertyChanged("POS_Unit");
                }
            }
        }
        private global::System.String _POS_Unit;

        /// <summary>
        /// POS_Price1 is an optional Decimal, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Price1
        {
            get { return _POS_Price1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Price1");
                    _POS_Price1 = StructuralObject.SetValidValue(value, "POS_Price1");
                    ReportPropertyChanged("POS_Price1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Price1;

        /// <summary>
        /// POS_Price2 is a separate optional Decimal. Nothing in this class keeps it in step with
        /// POS_Price1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Price2
        {
            get { return _POS_Price2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Price2");
                    _POS_Price2 = StructuralObject.SetValidValue(value, "POS_Price2");
                    ReportPropertyChanged("POS_Price2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Price2;

        /// <summary>
        /// POS_Discount1 is stored as given. This class does not apply it to any price or total.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Discount1
        {
            get { return _POS_Discount1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Discount1");
                    _POS_Discount1 = StructuralObject.SetValidValue(value, "POS_Discount1");
                    ReportPropertyChanged("POS_Discount1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Discount1;

        /// <summary>
        /// POS_Discount2 gets the same treatment: an optional Decimal with no bounds and no use
        /// inside this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Discount2
        {
            get { return _POS_Discount2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Discount2");
                    _POS_Discount2 = StructuralObject.SetValidValue(value, "POS_Discount2");
                    ReportPropertyChanged("POS_Discount2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Discount2;

        /// <summary>
        /// POS_VATRate is an optional Decimal with no range check. Whether it is held as a fraction
        /// or a percentage is not fixed by this code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_VATRate
        {
            get { return _POS_VATRate; }
            set
            {
                {
                    ReportPropertyChanging("POS_VATRate");
                    _POS_VATRate = StructuralObject.SetValidValue(value, "POS_VATRate");
                    ReportPropertyChanged("POS_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_VATRate;

        /// <summary>
        /// POS_Total1 is not derived from quantity, price, discount or VAT rate anywhere in this
        /// class. It holds whatever value the caller assigns, and it keeps that value when the
        /// inputs change later.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Total1
        {
            get { return _POS_Total1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Total1");
                    _POS_Total1 = StructuralObject.SetValidValue(value, "POS_Total1");
                    ReportPropertyChanged("POS_Total1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Total1;

        /// <summary>
        /// POS_Total2 is likewise only stored, never computed here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Total2
        {
            get { return _POS_Total2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Total2");
                    _POS_Total2 = StructuralObject.SetValidValue(value, "POS_Total2");
                    ReportPropertyChanged("POS_Total2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Total2;

        /// <summary>
        /// POS_Priority is an optional Int32. No ordering meaning is enforced by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_Priority
        {
            get { return _POS_Priority; }
            set
            {
                {
                    ReportPropertyChanging("POS_Priority");
                    _POS_Priority = StructuralObject.SetValidValue(value, "POS_Priority");
                    ReportPropertyChanged("POS_Priority");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Priority;

        /// <summary>
        /// POS_WithEasyToUse is a nullable Boolean, so it has three states: true, false and null.
        /// Code reading it must decide how to treat null, for example with GetValueOrDefault(),
        /// which yields false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_WithEasyToUse
        {
            get { return _POS_WithEasyToUse; }
            set
            {
                {
                    ReportPropertyChanging("POS_WithEasyToUse");
                    _POS_WithEasyToUse = StructuralObject.SetValidValue(value, "POS_WithEasyToUse");
                    ReportPropertyChanged("POS_WithEasyToUse");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_WithEasyToUse;

        /// <summary>
        /// POS_Silo is a three-state nullable Boolean, read the same way.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_Silo
        {
            get { return _POS_Silo; }
            set
            {
                {
                    ReportPropertyChanging("POS_Silo");
                    _POS_Silo = StructuralObject.SetValidValue(value, "POS_Silo");
                    ReportPropertyChanged("POS_Silo");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_Silo;

        /// <summary>
        /// POS_CarriagePaid is also a nullable Boolean. Null here is not the same stored value as
        /// false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_CarriagePaid
        {
            get { return _POS_CarriagePaid; }
            set
            {
                {
                    ReportPropertyChanging("POS_CarriagePaid");
                    _POS_CarriagePaid = StructuralObject.SetValidValue(value, "POS_CarriagePaid");
                    ReportPropertyChanged("POS_CarriagePaid");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_CarriagePaid;

        /// <summary>
        /// POS_Offers is another three-state flag that carries null through to the store unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_Offers
        {
            get { return _POS_Offers; }
            set
            {
                {
                    ReportPropertyChanging("POS_Offers");
                    _POS_Offers = StructuralObject.SetValidValue(value, "POS_Offers");
                    ReportPropertyChanged("POS_Offers");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_Offers;

        /// <summary>
        /// POS_WaterConsumption is an optional Decimal with no unit recorded on the entity itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_WaterConsumption
        {
            get { return _POS_WaterConsumption; }
            set
            {
                {
                    ReportPropertyChanging("POS_WaterConsumption");
                    _POS_WaterConsumption = StructuralObject.SetValidValue(value, "POS_WaterConsumption");
                    ReportPropertyChanged("POS_WaterConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_WaterConsumption;

        /// <summary>
        /// POS_ElectricConsumption is stored independently of the water value, with the same
        /// nullable Decimal handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_ElectricConsumption
        {
            get { return _POS_ElectricConsumption; }
            set
            {
                {
                    ReportPropertyChanging("POS_ElectricConsumption");
                    _POS_ElectricConsumption = StructuralObject.SetValidValue(value, "POS_ElectricConsumption");
                    ReportPropertyChanged("POS_ElectricConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_ElectricConsumption;

        /// <summary>
        /// POS_Recipient is a nullable string. Null is accepted by the true flag passed to
        /// SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Recipient
        {
            get { return _POS_Recipient; }
            set
            {
                {
                    ReportPropertyChanging("POS_Recipient");
                    _POS_Recipient = StructuralObject.SetValidValue(value, true, "POS_Recipient");
                    ReportPropertyChanged("POS_Recipient");
                }
            }
        }
        private global::System.String _POS_Recipient;

        /// <summary>
        /// POS_DeliveryNote is free text, with no format check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_DeliveryNote
        {
            get { return _POS_DeliveryNote; }
            set
            {
                {
                    ReportPropertyChanging("POS_DeliveryNote");
                    _POS_DeliveryNote = StructuralObject.SetValidValue(value, true, "POS_DeliveryNote");
                    ReportPropertyChanged("POS_DeliveryNote");
                }
            }
        }
        private global::System.String _POS_DeliveryNote;

        /// <summary>
        /// POS_CargoShip is also a nullable string, handled the same way.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_CargoShip
        {
            get { return _POS_CargoShip; }
            set
            {
                {
                    ReportPropertyChanging("POS_CargoShip");
                    _POS_CargoShip = StructuralObject.SetValidValue(value, true, "POS_CargoShip");
                    ReportPropertyChanged("POS_CargoShip");
                }
            }
        }
        private global::System.String _POS_CargoShip;

        /// <summary>
        /// POS_Distance is an optional Decimal. Negative or zero values are not rejected here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Distance
        {
            get { return _POS_Distance; }
            set
            {
                {
                    ReportPropertyChanging("POS_Distance");
                    _POS_Distance = StructuralObject.SetValidValue(value, "POS_Distance");
                    ReportPropertyChanged("POS_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Distance;

        /// <summary>
        /// POS_ClockPos1 is an optional Int32. The setter does not limit it to any range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_ClockPos1
        {
            get { return _POS_ClockPos1; }
            set
            {
                {
                    ReportPropertyChanging("POS_ClockPos1");
                    _POS_ClockPos1 = StructuralObject.SetValidValue(value, "POS_ClockPos1");
                    ReportPropertyChanged("POS_ClockPos1");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_ClockPos1;

        /// <summary>
        /// POS_ClockPos2 is set independently. No ordering against POS_ClockPos1 is checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_ClockPos2
        {
            get { return _POS_ClockPos2; }
            set
            {
                {
                    ReportPropertyChanging("POS_ClockPos2");
                    _POS_ClockPos2 = StructuralObject.SetValidValue(value, "POS_ClockPos2");
                    ReportPropertyChanged("POS_ClockPos2");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_ClockPos2;

        /// <summary>
        /// POS_Color is held as an Int32. This class does not interpret it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_Color
        {
            get { return _POS_Color; }
            set
            {
                {
                    ReportPropertyChanging("POS_Color");
                    _POS_Color = StructuralObject.SetValidValue(value, "POS_Color");
                    ReportPropertyChanged("POS_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Color;

        /// <summary>
        /// POS_JobPos_REF is an optional Guid with no navigation property here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_JobPos_REF
        {
            get { return _POS_JobPos_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_JobPos_REF");
                    _POS_JobPos_REF = StructuralObject.SetValidValue(value, "POS_JobPos_REF");
                    ReportPropertyChanged("POS_JobPos_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_JobPos_REF;

        /// <summary>
        /// POS_ObjectType and POS_Object_REF are separate columns. This class does not check that
        /// the Guid in POS_Object_REF refers to the kind named in POS_ObjectType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_ObjectType
        {
            get { return _POS_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("POS_ObjectType");
                    _POS_ObjectType = StructuralObject.SetValidValue(value, true, "POS_ObjectType");
                    ReportPropertyChanged("POS_ObjectType");
                }
            }
        }
        private global::System.String _POS_ObjectType;

        /// <summary>
        /// Setting POS_Object_REF to null does not clear POS_ObjectType, or the reverse.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Object_REF
        {
            get { return _POS_Object_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Object_REF");
                    _POS_Object_REF = StructuralObject.SetValidValue(value, "POS_Object_REF");
                    ReportPropertyChanged("POS_Object_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Object_REF;

        /// <summary>
        /// POS_Zone_REF is an optional Guid, stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Zone_REF
        {
            get { return _POS_Zone_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Zone_REF");
                    _POS_Zone_REF = StructuralObject.SetValidValue(value, "POS_Zone_REF");
                    ReportPropertyChanged("POS_Zone_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Zone_REF;

        /// <summary>
        /// POS_WorkGroup_REF is another optional reference, kept as a bare Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_WorkGroup_REF
        {
            get { return _POS_WorkGroup_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_WorkGroup_REF");
                    _POS_WorkGroup_REF = StructuralObject.SetValidValue(value, "POS_WorkGroup_REF");
                    ReportPropertyChanged("POS_WorkGroup_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_WorkGroup_REF;

        /// <summary>
        /// POS_WorkProc_REF is the Guid reference counterpart of the POS_WorkProc string. The two
        /// are not synchronized.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_WorkProc_REF
        {
            get { return _POS_WorkProc_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_WorkProc_REF");
                    _POS_WorkProc_REF = StructuralObject.SetValidValue(value, "POS_WorkProc_REF");
                    ReportPropertyChanged("POS_WorkProc_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_WorkProc_REF;

        /// <summary>
        /// POS_Operator_REF is an optional Guid. No related entity is loaded through it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Operator_REF
        {
            get { return _POS_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Operator_REF");
                    _POS_Operator_REF = StructuralObject.SetValidValue(value, "POS_Operator_REF");
                    ReportPropertyChanged("POS_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Operator_REF;

        /// <summary>
        /// POS_Present_REF is an optional Guid, stored without validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Present_REF
        {
            get { return _POS_Present_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Present_REF");
                    _POS_Present_REF = StructuralObject.SetValidValue(value, "POS_Present_REF");
                    ReportPropertyChanged("POS_Present_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Present_REF;

        /// <summary>
        /// POS_Equipment_REF is an optional Guid with no navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Equipment_REF
        {
            get { return _POS_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Equipment_REF");
                    _POS_Equipment_REF = StructuralObject.SetValidValue(value, "POS_Equipment_REF");
                    ReportPropertyChanged("POS_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Equipment_REF;

        /// <summary>
        /// POS_Camera_REF is the last of the bare Guid references. Like the others, null means not
        /// set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Camera_REF
        {
            get { return _POS_Camera_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Camera_REF");
                    _POS_Camera_REF = StructuralObject.SetValidValue(value, "POS_Camera_REF");
                    ReportPropertyChanged("POS_Camera_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Camera_REF;

        /// <summary>
        /// POS_DocuBefore is a nullable string. Its content is stored as text without parsing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_DocuBefore
        {
            get { return _POS_DocuBefore; }
            set
            {
                {
                    ReportPropertyChanging("POS_DocuBefore");
                    _POS_DocuBefore = StructuralObject.SetValidValue(value, true, "POS_DocuBefore");
                    ReportPropertyChanged("POS_DocuBefore");
                }
            }
        }
        private global::System.String _POS_DocuBefore;

        /// <summary>
        /// POS_DocuMillCut is handled the same way as the other documentation strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_DocuMillCut
        {
            get { return _POS_DocuMillCut; }
            set
            {
                {
                    ReportPropertyChanging("POS_DocuMillCut");
                    _POS_DocuMillCut = StructuralObject.SetValidValue(value, true, "POS_DocuMillCut");
                    ReportPropertyChanged("POS_DocuMillCut");
                }
            }
        }
        private global::System.String _POS_DocuMillCut;

        /// <summary>
        /// POS_DocuAfter is independent of POS_DocuBefore, and neither is required.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_DocuAfter
        {
            get { return _POS_DocuAfter; }
            set
            {
                {
                    ReportPropertyChanging("POS_DocuAfter");
                    _POS_DocuAfter = StructuralObject.SetValidValue(value, true, "POS_DocuAfter");
                    ReportPropertyChanged("POS_DocuAfter");
                }
            }
        }
        private global::System.String _POS_DocuAfter;

        /// <summary>
        /// POS_Memo is free text with no length limit in the setter. The store column decides the
        /// maximum.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Memo
        {
            get { return _POS_Memo; }
            set
            {
                {
                    ReportPropertyChanging("POS_Memo");
                    _POS_Memo = StructuralObject.SetValidValue(value, true, "POS_Memo");
                    ReportPropertyChanged("POS_Memo");
                }
            }
        }
        private global::System.String _POS_Memo;

        /// <summary>
        /// The status columns POS_GAEBStatus, POS_MERGEStatus and POS_WORKStatus are plain strings.
        /// No enumeration or allowed-value check exists here, so any text, including null, is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_GAEBStatus
        {
            get { return _POS_GAEBStatus; }
            set
            {
                {
                    ReportPropertyChanging("POS_GAEBStatus");
                    _POS_GAEBStatus = StructuralObject.SetValidValue(value, true, "POS_GAEBStatus");
                    ReportPropertyChanged("POS_GAEBStatus");
                }
            }
        }
        private global::System.String _POS_GAEBStatus;

        /// <summary>
        /// POS_MERGEStatus is stored independently of the other two status strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_MERGEStatus
        {
            get { return _POS_MERGEStatus; }
            set
            {
                {
                    ReportPropertyChanging("POS_MERGEStatus");
                    _POS_MERGEStatus = StructuralObject.SetValidValue(value, true, "POS_MERGEStatus");
                    ReportPropertyChanged("POS_MERGEStatus");
                }
            }
        }
        private global::System.String _POS_MERGEStatus;

        /// <summary>
        /// POS_WORKStatus follows the same free-string rule. Callers must agree on the values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_WORKStatus
        {
            get { return _POS_WORKStatus; }
            set
            {
                {
                    ReportPropertyChanging("POS_WORKStatus");
                    _POS_WORKStatus = StructuralObject.SetValidValue(value, true, "POS_WORKStatus");
                    ReportPropertyChanged("POS_WORKStatus");
                }
            }
        }
        private global::System.String _POS_WORKStatus;

        /// <summary>
        /// POS_SortOrder is an optional Int32. Rows with null have no defined place among numbered
        /// ones unless the query handles null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_SortOrder
        {
            get { return _POS_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("POS_SortOrder");
                    _POS_SortOrder = StructuralObject.SetValidValue(value, "POS_SortOrder");
                    ReportPropertyChanged("POS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_SortOrder;

        /// <summary>
        /// POS_SysData is an optional Decimal, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_SysData
        {
            get { return _POS_SysData; }
            set
            {
                {
                    ReportPropertyChanging("POS_SysData");
                    _POS_SysData = StructuralObject.SetValidValue(value, "POS_SysData");
                    ReportPropertyChanged("POS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_SysData;

        /// <summary>
        /// POS_Deleted is a nullable DateTime. Nothing in this class filters rows or blocks changes
        /// based on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_Deleted
        {
            get { return _POS_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("POS_Deleted");
                    _POS_Deleted = StructuralObject.SetValidValue(value, "POS_Deleted");
                    ReportPropertyChanged("POS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_Deleted;

        /// <summary>
        /// POS_TimeStamp is an ordinary nullable DateTime property, written by whoever assigns it.
        /// This class does not set it automatically on change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_TimeStamp
        {
            get { return _POS_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("POS_TimeStamp");
                    _POS_TimeStamp = StructuralObject.SetValidValue(value, "POS_TimeStamp");
                    ReportPropertyChanged("POS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_TimeStamp;

        /// <summary>
        /// JOBREPCOST is the collection side of the FK_JOBREPCOST_JOBREPPOS association. XmlIgnore
        /// and SoapIgnore keep it out of XML and SOAP serialization. DataMember keeps it in
        /// DataContract serialization, where IsReference=true on the class lets cycles back to this
        /// object be written as references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPCOST_JOBREPPOS", "JOBREPCOST")]
        public EntityCollection<JOBREPCOST> JOBREPCOST
        {
            // The RelationshipManager builds the related end on first request and returns it for
            // this relationship name and role. The qualified name and the role string must match
            // the model metadata exactly, or the lookup fails.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBREPCOST>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPCOST"); }
            set
            {
                // A null assignment is ignored, so the property keeps the collection obtained from
                // the manager. A non-null collection is handed to InitializeRelatedCollection to
                // become this entity's end of the relationship.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBREPCOST>("WCUSERModel.FK_JOBREPCOST_JOBREPPOS", "JOBREPCOST", value);
                }
            }
        }

        /// <summary>
        /// JOBREPORT exposes the single related report of FK_JOBREPPOS_JOBREPORT as an entity
        /// rather than an EntityReference.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPPOS_JOBREPORT", "JOBREPORT")]
        public JOBREPORT JOBREPORT
        {
            // Value is null both when no report is related and when the related report has not
            // been loaded yet. Use JOBREPORTReference.IsLoaded and Load to tell these apart.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPORT>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPORT").Value; }
            // Assigning the reference's Value relates this position to the given report. Assigning
            // null removes the relationship.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPORT>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPORT").Value = value; }
        }

        /// <summary>
        /// JOBREPORTReference gives access to the EntityReference itself, for loading and for
        /// checking load state. BrowsableAttribute(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBREPORT> JOBREPORTReference
        {
            // The getter uses the same relationship and role names as the JOBREPORT property, so
            // both work on the same related end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBREPORT>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPORT"); }
            set
            {
                // Null is ignored here too. A non-null reference is passed to
                // InitializeRelatedReference to become this entity's end.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBREPORT>("WCUSERModel.FK_JOBREPPOS_JOBREPORT", "JOBREPORT", value);
                }
            }
        }

        /// <summary>
        /// JOBREPSTAT names its association "FK_JOBREPSTAT_JOPREPORT". That string is matched
        /// against the model as written, so it must stay identical to the association name in the
        /// metadata.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBREPSTAT_JOPREPORT", "JOBREPSTAT")]
        public EntityCollection<JOBREPSTAT> JOBREPSTAT
        {
            // The getter returns the JOBREPSTAT collection end from the RelationshipManager, in
            // the same way as JOBREPCOST.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBREPSTAT>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPSTAT"); }
            set
            {
                // As with the other navigation setters, null leaves the existing collection in
                // place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBREPSTAT>("WCUSERModel.FK_JOBREPSTAT_JOPREPORT", "JOBREPSTAT", value);
                }
            }
        }
    }
}
