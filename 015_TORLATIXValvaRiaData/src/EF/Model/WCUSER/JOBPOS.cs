// Entity Framework entity class of the WCUSER model (table JOBPOS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPOS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBPOS : EntityObject
    {
        /// <summary>
        /// Entity key of the row. EntityKeyProperty=true makes the change tracker identify each
        /// JOBPOS by this Guid, so one ObjectContext cannot track two JOBPOS objects with the same
        /// POS_PK. IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POS_PK
        {
            // Returns the backing field directly, with no lookup or conversion.
            get { return _POS_PK; }
            // Only this setter compares the new value with the stored one first. Every other
            // scalar setter below raises the notifications unconditionally.
            set
            {
                // The equality test matters for a key. The change tracker refuses a key change on
                // an entity it already tracks outside the Added state. Without the test, even a
                // same-value assignment, such as a mapper copying every field back, would reach
                // ReportPropertyChanging and fail there.
                if (_POS_PK != value)
                {
                    // The changing notice must come before the field is written, so the tracker
                    // and PropertyChanging listeners still see the old value.
                    // ReportPropertyChanged after the write completes the pair. Reordering or
                    // dropping either call breaks change tracking for this property.
                    ReportPropertyChanging("POS_PK");
                    // For a Guid, SetValidValue has nothing to reject and passes the value
                    // through. The name argument is used in any error it raises.
                    _POS_PK = StructuralObject.SetValidValue(value, "POS_PK");
                    // After this call, PropertyChanged listeners read the new key. The name string
                    // must stay identical to the property's model name, or listeners and the
                    // tracker are told about a member that does not exist.
                    ReportPropertyChanged("POS_PK");
                }
            }
        }
        /// <summary>
        /// Backing field of the key. Its default is Guid.Empty, so a new instance carries that
        /// value as its key until one is assigned.
        /// </summary>
        private global::System.Guid _POS_PK;

        /// <summary>
        /// Required Guid column with no key role. Because the type cannot be null, an instance
        /// whose value was never assigned holds Guid.Empty here, and that value would be written as
        /// is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POS_Job_FK
        {
            // Plain field read. Callers get Guid.Empty rather than null when nothing has been set.
            get { return _POS_Job_FK; }
            // No equality check here. Assigning the current value again still raises both
            // notifications and tells the tracker the property changed. The same holds for every
            // setter below the key.
            set
            {
                {
                    // The string passed here and in the two neighbouring calls must match the
                    // property name exactly. It is how the tracker and PropertyChanged subscribers
                    // learn which member changed.
                    ReportPropertyChanging("POS_Job_FK");
                    // For a non-nullable value type, SetValidValue returns its argument unchanged.
                    _POS_Job_FK = StructuralObject.SetValidValue(value, "POS_Job_FK");
                    ReportPropertyChanged("POS_Job_FK");
                }
            }
        }
        /// <summary>
        /// Only the property should write this field. A direct write skips both notifications, so
        /// the context would not see the change.
        /// </summary>
        private global::System.Guid _POS_Job_FK;

        /// <summary>
        /// Optional Guid column. Null means no value; Guid.Empty is a real value and would be saved
        /// as such.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_JobVariant_FK
        {
            // Returns the Nullable<Guid> as stored. Reading .Value on a null result throws
            // InvalidOperationException, so callers test HasValue or compare with null first.
            get { return _POS_JobVariant_FK; }
            set
            {
                {
                    // ReportPropertyChanging runs before the new value is validated, so listeners
                    // hear of the change before SetValidValue has seen it.
                    ReportPropertyChanging("POS_JobVariant_FK");
                    // A null value passes through, matching IsNullable=true above.
                    _POS_JobVariant_FK = StructuralObject.SetValidValue(value, "POS_JobVariant_FK");
                    ReportPropertyChanged("POS_JobVariant_FK");
                }
            }
        }
        /// <summary>
        /// Starts as null on a new instance.
        /// </summary>
        private Nullable<global::System.Guid> _POS_JobVariant_FK;

        /// <summary>
        /// Optional Guid column kept as a bare value. No navigation property in this class reads
        /// it, so getting the referenced row means a separate query keyed on this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_JobPos_REF
        {
            // Returns null when no reference is stored.
            get { return _POS_JobPos_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_JobPos_REF");
                    // Any Guid, including Guid.Empty, is accepted. Whether the id points at an
                    // existing row is not checked in this setter.
                    _POS_JobPos_REF = StructuralObject.SetValidValue(value, "POS_JobPos_REF");
                    ReportPropertyChanged("POS_JobPos_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_JobPos_REF;

        /// <summary>
        /// First string column. String setters pass an extra argument, true, to SetValidValue. This
        /// is the string overload's isNullable flag and mirrors IsNullable=true in the attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Type
        {
            // Returns the stored reference. Null and the empty string are different values and are
            // both possible.
            get { return _POS_Type; }
            set
            {
                {
                    ReportPropertyChanging("POS_Type");
                    // With the flag set to true, null is accepted. Had it been false, a null would
                    // throw ConstraintException here. That happens after ReportPropertyChanging
                    // has already run and before the field changes.
                    _POS_Type = StructuralObject.SetValidValue(value, true, "POS_Type");
                    ReportPropertyChanged("POS_Type");
                }
            }
        }
        /// <summary>
        /// Default null. The setter keeps the string exactly as given, with no trimming or case
        /// change.
        /// </summary>
        private global::System.String _POS_Type;

        /// <summary>
        /// Nullable int column. Null and 0 are distinct, and C# lifted comparisons treat null
        /// specially. For example, with POS_Level null, both POS_Level &gt; 0 and POS_Level &lt;= 0
        /// evaluate to false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POS_Level
        {
            // Plain read of the nullable field.
            get { return _POS_Level; }
            set
            {
                {
                    ReportPropertyChanging("POS_Level");
                    // Any Int32 passes, negatives included. No range is enforced in this setter.
                    _POS_Level = StructuralObject.SetValidValue(value, "POS_Level");
                    ReportPropertyChanged("POS_Level");
                }
            }
        }
        /// <summary>
        /// Default null, not 0.
        /// </summary>
        private Nullable<global::System.Int32> _POS_Level;

        /// <summary>
        /// Free-text string column. The value is persisted as assigned, with no normalisation or
        /// lookup against a list.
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
                    // Same string validation as POS_Type: null allowed, nothing else checked by
                    // this call.
                    _POS_ProductGroup = StructuralObject.SetValidValue(value, true, "POS_ProductGroup");
                    ReportPropertyChanged("POS_ProductGroup");
                }
            }
        }
        private global::System.String _POS_ProductGroup;

        /// <summary>
        /// Another optional string column with the same setter behaviour.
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
                    // Empty string and null both pass this call and are stored as different
                    // values.
                    _POS_RehabGroup = StructuralObject.SetValidValue(value, true, "POS_RehabGroup");
                    ReportPropertyChanged("POS_RehabGroup");
                }
            }
        }
        private global::System.String _POS_RehabGroup;

        /// <summary>
        /// Optional Guid reference stored as a scalar, with no navigation property attached in this
        /// class.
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
                    // Null is accepted. No lookup checks that a row with this Guid exists.
                    _POS_MethodGroup_REF = StructuralObject.SetValidValue(value, "POS_MethodGroup_REF");
                    ReportPropertyChanged("POS_MethodGroup_REF");
                }
            }
        }
        /// <summary>
        /// Writing this field directly would bypass ReportPropertyChanging/Changed, and the context
        /// would not see the update when saving.
        /// </summary>
        private Nullable<global::System.Guid> _POS_MethodGroup_REF;

        /// <summary>
        /// Nullable Guid column. Unset is null, never Guid.Empty.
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
                    // Value passes through unchanged for Nullable<Guid>.
                    _POS_SingleMethod_REF = StructuralObject.SetValidValue(value, "POS_SingleMethod_REF");
                    ReportPropertyChanged("POS_SingleMethod_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_SingleMethod_REF;

        /// <summary>
        /// Optional Guid reference, set independently of the cost collection JOBPOSCOST further
        /// down. Neither property updates the other.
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
                    // Assigning null clears the stored reference and still raises both
                    // notifications.
                    _POS_CostPos_REF = StructuralObject.SetValidValue(value, "POS_CostPos_REF");
                    ReportPropertyChanged("POS_CostPos_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_CostPos_REF;

        /// <summary>
        /// Text column. POS_WorkProc_REF further down is a separate Guid column, and setting one
        /// does not change the other.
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
                    // Null passes because of the true flag.
                    _POS_WorkProc = StructuralObject.SetValidValue(value, true, "POS_WorkProc");
                    ReportPropertyChanged("POS_WorkProc");
                }
            }
        }
        private global::System.String _POS_WorkProc;

        /// <summary>
        /// Nullable int column, separate from the string POS_ItemNo and POS_Position columns.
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
                    // No uniqueness or sequencing is enforced here. Two positions may carry the
                    // same number.
                    _POS_Number = StructuralObject.SetValidValue(value, "POS_Number");
                    ReportPropertyChanged("POS_Number");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Number;

        /// <summary>
        /// Position is stored as a string, so ordering is textual. In ordinal string order "10"
        /// sorts before "9".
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
                    // Whatever text is assigned is kept, including leading zeros or spaces, which
                    // affect that textual ordering.
                    _POS_Position = StructuralObject.SetValidValue(value, true, "POS_Position");
                    ReportPropertyChanged("POS_Position");
                }
            }
        }
        private global::System.String _POS_Position;

        /// <summary>
        /// String sub-position column, independent of POS_Position. Nothing here requires
        /// POS_Position to be set first.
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
                    // Null allowed. Setting this does not touch POS_Position.
                    _POS_SubPosition = StructuralObject.SetValidValue(value, true, "POS_SubPosition");
                    ReportPropertyChanged("POS_SubPosition");
                }
            }
        }
        private global::System.String _POS_SubPosition;

        /// <summary>
        /// String column, so values like "001" and "1" stay distinct.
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
                    // No format or length check is done in this call.
                    _POS_ItemNo = StructuralObject.SetValidValue(value, true, "POS_ItemNo");
                    ReportPropertyChanged("POS_ItemNo");
                }
            }
        }
        private global::System.String _POS_ItemNo;

        /// <summary>
        /// First of three parallel text columns, each stored independently.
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
                    // Accepts null and any string content.
                    _POS_Text1 = StructuralObject.SetValidValue(value, true, "POS_Text1");
                    ReportPropertyChanged("POS_Text1");
                }
            }
        }
        private global::System.String _POS_Text1;

        /// <summary>
        /// Second text column, with a setter identical in shape to POS_Text1.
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
                    // Null allowed. Writing this column does not touch POS_Text1 or POS_Text3.
                    _POS_Text2 = StructuralObject.SetValidValue(value, true, "POS_Text2");
                    ReportPropertyChanged("POS_Text2");
                }
            }
        }
        private global::System.String _POS_Text2;

        /// <summary>
        /// Third text column.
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
                    // Null passes through with the true flag.
                    _POS_Text3 = StructuralObject.SetValidValue(value, true, "POS_Text3");
                    ReportPropertyChanged("POS_Text3");
                }
            }
        }
        private global::System.String _POS_Text3;

        /// <summary>
        /// First of three nullable decimal quantities. Nullable arithmetic propagates null. For
        /// example, POS_Quantity1 * POS_Price1 with Quantity1 = 2 and Price1 null yields null, not
        /// 0.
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
                    // Any decimal is accepted, including negative values and zero.
                    _POS_Quantity1 = StructuralObject.SetValidValue(value, "POS_Quantity1");
                    ReportPropertyChanged("POS_Quantity1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Quantity1;

        /// <summary>
        /// Second quantity column, stored independently of the first and third.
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
                    // SetValidValue passes nullable decimals through unchanged.
                    _POS_Quantity2 = StructuralObject.SetValidValue(value, "POS_Quantity2");
                    ReportPropertyChanged("POS_Quantity2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Quantity2;

        /// <summary>
        /// Third quantity column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Quantity3
        {
            get { return _POS_Quantity3; }
            set
            {
                {
                    ReportPropertyChanging("POS_Quantity3");
                    // Assignment never rounds. The decimal is stored in the field exactly as
                    // given.
                    _POS_Quantity3 = StructuralObject.SetValidValue(value, "POS_Quantity3");
                    ReportPropertyChanged("POS_Quantity3");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Quantity3;

        /// <summary>
        /// Unit text column. Nothing ties it to the quantity columns in this class.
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
                    // Null allowed. No list of units is checked.
                    _POS_Unit = StructuralObject.SetValidValue(value, true, "POS_Unit");
                    ReportPropertyChanged("POS_Unit");
                }
            }
        }
        private global::System.String _POS_Unit;

        /// <summary>
        /// First of three price columns, paired by number with the quantities.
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
                    // Any decimal passes, so a negative price is accepted.
                    _POS_Price1 = StructuralObject.SetValidValue(value, "POS_Price1");
                    ReportPropertyChanged("POS_Price1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Price1;

        /// <summary>
        /// Second price column.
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
                    // Assigning a price does not recompute any total.
                    _POS_Price2 = StructuralObject.SetValidValue(value, "POS_Price2");
                    ReportPropertyChanged("POS_Price2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Price2;

        /// <summary>
        /// Third price column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Price3
        {
            get { return _POS_Price3; }
            set
            {
                {
                    ReportPropertyChanging("POS_Price3");
                    // Value stored unchanged.
                    _POS_Price3 = StructuralObject.SetValidValue(value, "POS_Price3");
                    ReportPropertyChanged("POS_Price3");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Price3;

        /// <summary>
        /// First discount column. Nothing here applies it to a price or total.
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
                    // No range is enforced. The setter accepts a value such as 150 or -5 as
                    // readily as 10.
                    _POS_Discount1 = StructuralObject.SetValidValue(value, "POS_Discount1");
                    ReportPropertyChanged("POS_Discount1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Discount1;

        /// <summary>
        /// Second discount column, independent of the first.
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
                    // Null clears the discount for this position.
                    _POS_Discount2 = StructuralObject.SetValidValue(value, "POS_Discount2");
                    ReportPropertyChanged("POS_Discount2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Discount2;

        /// <summary>
        /// VAT rate column stored as a nullable decimal. The setter checks no range and does not
        /// apply the rate anywhere.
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
                    // Whatever scale the caller uses, fraction or percent, is stored as given.
                    _POS_VATRate = StructuralObject.SetValidValue(value, "POS_VATRate");
                    ReportPropertyChanged("POS_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_VATRate;

        /// <summary>
        /// Totals are stored values, not computed ones. Setting POS_Quantity1 = 2 and POS_Price1 =
        /// 5 leaves POS_Total1 at whatever was last assigned, not 10. Code that changes a quantity
        /// or price must set the total itself.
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
                    // Stored unchanged, with no comparison against quantity times price.
                    _POS_Total1 = StructuralObject.SetValidValue(value, "POS_Total1");
                    ReportPropertyChanged("POS_Total1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Total1;

        /// <summary>
        /// Second total column, kept apart from the first.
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
                    // Null allowed.
                    _POS_Total2 = StructuralObject.SetValidValue(value, "POS_Total2");
                    ReportPropertyChanged("POS_Total2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Total2;

        /// <summary>
        /// Third total column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Total3
        {
            get { return _POS_Total3; }
            set
            {
                {
                    ReportPropertyChanging("POS_Total3");
                    // Stored as given.
                    _POS_Total3 = StructuralObject.SetValidValue(value, "POS_Total3");
                    ReportPropertyChanged("POS_Total3");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Total3;

        /// <summary>
        /// Formula text column. This class stores the text only and does not evaluate it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Formula1
        {
            get { return _POS_Formula1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Formula1");
                    // Any string is accepted. Syntax is not checked on assignment.
                    _POS_Formula1 = StructuralObject.SetValidValue(value, true, "POS_Formula1");
                    ReportPropertyChanged("POS_Formula1");
                }
            }
        }
        private global::System.String _POS_Formula1;

        /// <summary>
        /// Second formula text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Formula2
        {
            get { return _POS_Formula2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Formula2");
                    // Null allowed.
                    _POS_Formula2 = StructuralObject.SetValidValue(value, true, "POS_Formula2");
                    ReportPropertyChanged("POS_Formula2");
                }
            }
        }
        private global::System.String _POS_Formula2;

        /// <summary>
        /// The result is a string, not a decimal, so numeric use needs parsing by the caller. It is
        /// also not refreshed when a formula column changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_FormulaResult
        {
            get { return _POS_FormulaResult; }
            set
            {
                {
                    ReportPropertyChanging("POS_FormulaResult");
                    // Assigning here does not compare the result with either formula.
                    _POS_FormulaResult = StructuralObject.SetValidValue(value, true, "POS_FormulaResult");
                    ReportPropertyChanged("POS_FormulaResult");
                }
            }
        }
        private global::System.String _POS_FormulaResult;

        /// <summary>
        /// Tri-state flag: true, false or null. The test chosen decides how null counts.
        /// POS_Finished == true treats null as not finished, while POS_Finished != false treats
        /// null as finished.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_Finished
        {
            get { return _POS_Finished; }
            set
            {
                {
                    ReportPropertyChanging("POS_Finished");
                    // Null is a valid stored state, distinct from false.
                    _POS_Finished = StructuralObject.SetValidValue(value, "POS_Finished");
                    ReportPropertyChanged("POS_Finished");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_Finished;

        /// <summary>
        /// Another tri-state flag column. Do not equate null with false when filtering.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_ReportsTo
        {
            get { return _POS_ReportsTo; }
            set
            {
                {
                    ReportPropertyChanging("POS_ReportsTo");
                    // Stored as given.
                    _POS_ReportsTo = StructuralObject.SetValidValue(value, "POS_ReportsTo");
                    ReportPropertyChanged("POS_ReportsTo");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_ReportsTo;

        /// <summary>
        /// Nullable boolean. A query filtering on == false misses rows where it is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> POS_IsCharged
        {
            get { return _POS_IsCharged; }
            set
            {
                {
                    ReportPropertyChanging("POS_IsCharged");
                    // Null passes through.
                    _POS_IsCharged = StructuralObject.SetValidValue(value, "POS_IsCharged");
                    ReportPropertyChanged("POS_IsCharged");
                }
            }
        }
        private Nullable<global::System.Boolean> _POS_IsCharged;

        /// <summary>
        /// Nullable start date. Nothing in this class checks it against POS_EndDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_StartDate
        {
            get { return _POS_StartDate; }
            set
            {
                {
                    ReportPropertyChanging("POS_StartDate");
                    // Any DateTime passes, and the Kind of the value is not altered here.
                    _POS_StartDate = StructuralObject.SetValidValue(value, "POS_StartDate");
                    ReportPropertyChanged("POS_StartDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_StartDate;

        /// <summary>
        /// End date column. An end earlier than the start is accepted by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_EndDate
        {
            get { return _POS_EndDate; }
            set
            {
                {
                    ReportPropertyChanging("POS_EndDate");
                    // Stored unchanged.
                    _POS_EndDate = StructuralObject.SetValidValue(value, "POS_EndDate");
                    ReportPropertyChanged("POS_EndDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_EndDate;

        /// <summary>
        /// Start time is a full DateTime column of its own. No code here combines it with
        /// POS_StartDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_StartTime
        {
            get { return _POS_StartTime; }
            set
            {
                {
                    ReportPropertyChanging("POS_StartTime");
                    // The date part of the assigned value is kept as given, not replaced with
                    // POS_StartDate.
                    _POS_StartTime = StructuralObject.SetValidValue(value, "POS_StartTime");
                    ReportPropertyChanged("POS_StartTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_StartTime;

        /// <summary>
        /// End time column, independent of POS_EndDate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_EndTime
        {
            get { return _POS_EndTime; }
            set
            {
                {
                    ReportPropertyChanging("POS_EndTime");
                    // Accepts any DateTime or null.
                    _POS_EndTime = StructuralObject.SetValidValue(value, "POS_EndTime");
                    ReportPropertyChanged("POS_EndTime");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_EndTime;

        /// <summary>
        /// Execution date column, separate from the start and end columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POS_ExecutionDate
        {
            get { return _POS_ExecutionDate; }
            set
            {
                {
                    ReportPropertyChanging("POS_ExecutionDate");
                    // Stored as given.
                    _POS_ExecutionDate = StructuralObject.SetValidValue(value, "POS_ExecutionDate");
                    ReportPropertyChanged("POS_ExecutionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_ExecutionDate;

        /// <summary>
        /// Nullable int priority. Ordering on it places nulls where the database puts them, not
        /// where this class decides.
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
                    // No range check.
                    _POS_Priority = StructuralObject.SetValidValue(value, "POS_Priority");
                    ReportPropertyChanged("POS_Priority");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Priority;

        /// <summary>
        /// Nullable decimal consumption value. No unit is recorded in this class.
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
                    // Negative values are not rejected here.
                    _POS_WaterConsumption = StructuralObject.SetValidValue(value, "POS_WaterConsumption");
                    ReportPropertyChanged("POS_WaterConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_WaterConsumption;

        /// <summary>
        /// Second consumption column, stored independently of POS_WaterConsumption.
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
                    // Stored unchanged.
                    _POS_ElectricConsumption = StructuralObject.SetValidValue(value, "POS_ElectricConsumption");
                    ReportPropertyChanged("POS_ElectricConsumption");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_ElectricConsumption;

        /// <summary>
        /// Optional Guid reference with no navigation property in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Inspection_REF
        {
            get { return _POS_Inspection_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Inspection_REF");
                    // Null clears the reference.
                    _POS_Inspection_REF = StructuralObject.SetValidValue(value, "POS_Inspection_REF");
                    ReportPropertyChanged("POS_Inspection_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Inspection_REF;

        /// <summary>
        /// Text column. It is not kept in step with POS_Object or POS_Object_REF.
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
                    // Null allowed.
                    _POS_ObjectType = StructuralObject.SetValidValue(value, true, "POS_ObjectType");
                    ReportPropertyChanged("POS_ObjectType");
                }
            }
        }
        private global::System.String _POS_ObjectType;

        /// <summary>
        /// Object text column. Its Guid counterpart, POS_Object_REF, is a separate column and is
        /// not updated by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Object
        {
            get { return _POS_Object; }
            set
            {
                {
                    ReportPropertyChanging("POS_Object");
                    // Stored as given.
                    _POS_Object = StructuralObject.SetValidValue(value, true, "POS_Object");
                    ReportPropertyChanged("POS_Object");
                }
            }
        }
        private global::System.String _POS_Object;

        /// <summary>
        /// Guid link beside the POS_Object text. Setting one leaves the other unchanged, so both
        /// must be assigned if they are meant to agree.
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
                    // Null accepted.
                    _POS_Object_REF = StructuralObject.SetValidValue(value, "POS_Object_REF");
                    ReportPropertyChanged("POS_Object_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Object_REF;

        /// <summary>
        /// Decimal length column, separate from POS_Length further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_ObjectLength
        {
            get { return _POS_ObjectLength; }
            set
            {
                {
                    ReportPropertyChanging("POS_ObjectLength");
                    // Stored as given.
                    _POS_ObjectLength = StructuralObject.SetValidValue(value, "POS_ObjectLength");
                    ReportPropertyChanged("POS_ObjectLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_ObjectLength;

        /// <summary>
        /// Defect code as text, alongside POS_Defect and POS_Defect_REF. The three are written
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_DefectCode
        {
            get { return _POS_DefectCode; }
            set
            {
                {
                    ReportPropertyChanging("POS_DefectCode");
                    // No code list is checked.
                    _POS_DefectCode = StructuralObject.SetValidValue(value, true, "POS_DefectCode");
                    ReportPropertyChanged("POS_DefectCode");
                }
            }
        }
        private global::System.String _POS_DefectCode;

        /// <summary>
        /// Defect text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Defect
        {
            get { return _POS_Defect; }
            set
            {
                {
                    ReportPropertyChanging("POS_Defect");
                    // Null allowed.
                    _POS_Defect = StructuralObject.SetValidValue(value, true, "POS_Defect");
                    ReportPropertyChanged("POS_Defect");
                }
            }
        }
        private global::System.String _POS_Defect;

        /// <summary>
        /// Guid reference kept next to the two defect text columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POS_Defect_REF
        {
            get { return _POS_Defect_REF; }
            set
            {
                {
                    ReportPropertyChanging("POS_Defect_REF");
                    // Changing this does not refresh POS_DefectCode or POS_Defect.
                    _POS_Defect_REF = StructuralObject.SetValidValue(value, "POS_Defect_REF");
                    ReportPropertyChanged("POS_Defect_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Defect_REF;

        /// <summary>
        /// Text column, paired with POS_ToInfo only by name. No code links them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_FromInfo
        {
            get { return _POS_FromInfo; }
            set
            {
                {
                    ReportPropertyChanging("POS_FromInfo");
                    // Null allowed.
                    _POS_FromInfo = StructuralObject.SetValidValue(value, true, "POS_FromInfo");
                    ReportPropertyChanged("POS_FromInfo");
                }
            }
        }
        private global::System.String _POS_FromInfo;

        /// <summary>
        /// Text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_ToInfo
        {
            get { return _POS_ToInfo; }
            set
            {
                {
                    ReportPropertyChanging("POS_ToInfo");
                    // Stored as given.
                    _POS_ToInfo = StructuralObject.SetValidValue(value, true, "POS_ToInfo");
                    ReportPropertyChanged("POS_ToInfo");
                }
            }
        }
        private global::System.String _POS_ToInfo;

        /// <summary>
        /// Nullable decimal length. Any value, including zero or negative, is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Length
        {
            get { return _POS_Length; }
            set
            {
                {
                    ReportPropertyChanging("POS_Length");
                    // Not derived from POS_FromInfo, POS_ToInfo or POS_Distance.
                    _POS_Length = StructuralObject.SetValidValue(value, "POS_Length");
                    ReportPropertyChanged("POS_Length");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Length;

        /// <summary>
        /// Profile text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Profile
        {
            get { return _POS_Profile; }
            set
            {
                {
                    ReportPropertyChanging("POS_Profile");
                    // Null allowed.
                    _POS_Profile = StructuralObject.SetValidValue(value, true, "POS_Profile");
                    ReportPropertyChanged("POS_Profile");
                }
            }
        }
        private global::System.String _POS_Profile;

        /// <summary>
        /// First of two nullable decimal size columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Size1
        {
            get { return _POS_Size1; }
            set
            {
                {
                    ReportPropertyChanging("POS_Size1");
                    // Stored as given.
                    _POS_Size1 = StructuralObject.SetValidValue(value, "POS_Size1");
                    ReportPropertyChanged("POS_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Size1;

        /// <summary>
        /// Second size column. Nothing relates it to POS_Size1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POS_Size2
        {
            get { return _POS_Size2; }
            set
            {
                {
                    ReportPropertyChanging("POS_Size2");
                    // Null accepted.
                    _POS_Size2 = StructuralObject.SetValidValue(value, "POS_Size2");
                    ReportPropertyChanged("POS_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Size2;

        /// <summary>
        /// Material text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Material
        {
            get { return _POS_Material; }
            set
            {
                {
                    ReportPropertyChanging("POS_Material");
                    // Stored as assigned.
                    _POS_Material = StructuralObject.SetValidValue(value, true, "POS_Material");
                    ReportPropertyChanged("POS_Material");
                }
            }
        }
        private global::System.String _POS_Material;

        /// <summary>
        /// Nullable decimal distance column.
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
                    // No bounds against POS_Length or POS_ObjectLength are checked.
                    _POS_Distance = StructuralObject.SetValidValue(value, "POS_Distance");
                    ReportPropertyChanged("POS_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_Distance;

        /// <summary>
        /// Nullable int column. The setter accepts any Int32, negatives included.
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
                    // Stored unchanged.
                    _POS_ClockPos1 = StructuralObject.SetValidValue(value, "POS_ClockPos1");
                    ReportPropertyChanged("POS_ClockPos1");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_ClockPos1;

        /// <summary>
        /// Second int column of the pair, set independently of POS_ClockPos1.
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
                    // Null allowed.
                    _POS_ClockPos2 = StructuralObject.SetValidValue(value, "POS_ClockPos2");
                    ReportPropertyChanged("POS_ClockPos2");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_ClockPos2;

        /// <summary>
        /// Colour stored as a nullable int. No conversion or validation happens here.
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
                    // Stored as given.
                    _POS_Color = StructuralObject.SetValidValue(value, "POS_Color");
                    ReportPropertyChanged("POS_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_Color;

        /// <summary>
        /// Optional Guid reference.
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
                    // Null clears it.
                    _POS_Zone_REF = StructuralObject.SetValidValue(value, "POS_Zone_REF");
                    ReportPropertyChanged("POS_Zone_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Zone_REF;

        /// <summary>
        /// Optional Guid reference.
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
                    // Stored unchanged.
                    _POS_WorkGroup_REF = StructuralObject.SetValidValue(value, "POS_WorkGroup_REF");
                    ReportPropertyChanged("POS_WorkGroup_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_WorkGroup_REF;

        /// <summary>
        /// Guid counterpart of the POS_WorkProc text column. The two are independent columns.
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
                    // Setting this does not change POS_WorkProc.
                    _POS_WorkProc_REF = StructuralObject.SetValidValue(value, "POS_WorkProc_REF");
                    ReportPropertyChanged("POS_WorkProc_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_WorkProc_REF;

        /// <summary>
        /// Optional Guid reference.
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
                    // Null allowed.
                    _POS_Operator_REF = StructuralObject.SetValidValue(value, "POS_Operator_REF");
                    ReportPropertyChanged("POS_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Operator_REF;

        /// <summary>
        /// Optional Guid reference.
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
                    // Stored as given.
                    _POS_Present_REF = StructuralObject.SetValidValue(value, "POS_Present_REF");
                    ReportPropertyChanged("POS_Present_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Present_REF;

        /// <summary>
        /// Optional Guid reference.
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
                    // Null allowed.
                    _POS_Equipment_REF = StructuralObject.SetValidValue(value, "POS_Equipment_REF");
                    ReportPropertyChanged("POS_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Equipment_REF;

        /// <summary>
        /// Optional Guid reference.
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
                    // Stored unchanged.
                    _POS_Camera_REF = StructuralObject.SetValidValue(value, "POS_Camera_REF");
                    ReportPropertyChanged("POS_Camera_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _POS_Camera_REF;

        /// <summary>
        /// Shape kept as a plain string. The setter does not parse or validate the text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_Shape_WKT
        {
            get { return _POS_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("POS_Shape_WKT");
                    // Null allowed, and malformed content is accepted as is.
                    _POS_Shape_WKT = StructuralObject.SetValidValue(value, true, "POS_Shape_WKT");
                    ReportPropertyChanged("POS_Shape_WKT");
                }
            }
        }
        private global::System.String _POS_Shape_WKT;

        /// <summary>
        /// Status kept as free text.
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
                    // No list of allowed values is checked.
                    _POS_GAEBStatus = StructuralObject.SetValidValue(value, true, "POS_GAEBStatus");
                    ReportPropertyChanged("POS_GAEBStatus");
                }
            }
        }
        private global::System.String _POS_GAEBStatus;

        /// <summary>
        /// Status text column, independent of the other status columns.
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
                    // Null allowed.
                    _POS_MERGEStatus = StructuralObject.SetValidValue(value, true, "POS_MERGEStatus");
                    ReportPropertyChanged("POS_MERGEStatus");
                }
            }
        }
        private global::System.String _POS_MERGEStatus;

        /// <summary>
        /// Status text column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POS_WorkStatus
        {
            get { return _POS_WorkStatus; }
            set
            {
                {
                    ReportPropertyChanging("POS_WorkStatus");
                    // Stored as given.
                    _POS_WorkStatus = StructuralObject.SetValidValue(value, true, "POS_WorkStatus");
                    ReportPropertyChanged("POS_WorkStatus");
                }
            }
        }
        private global::System.String _POS_WorkStatus;

        /// <summary>
        /// Nullable 64-bit integer column, the only Int64 in this entity. Values beyond Int32 range
        /// fit here but not in the int columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> POS_Control
        {
            get { return _POS_Control; }
            set
            {
                {
                    ReportPropertyChanging("POS_Control");
                    // Stored unchanged.
                    _POS_Control = StructuralObject.SetValidValue(value, "POS_Control");
                    ReportPropertyChanged("POS_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _POS_Control;

        /// <summary>
        /// Nullable sort key. Positions with the same value or with null have no defined relative
        /// order unless a query adds another key.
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
                    // Duplicates are not prevented.
                    _POS_SortOrder = StructuralObject.SetValidValue(value, "POS_SortOrder");
                    ReportPropertyChanged("POS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _POS_SortOrder;

        /// <summary>
        /// Nullable decimal column.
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
                    // Stored as given.
                    _POS_SysData = StructuralObject.SetValidValue(value, "POS_SysData");
                    ReportPropertyChanged("POS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _POS_SysData;

        /// <summary>
        /// Ordinary nullable DateTime column. Assigning it only marks this property changed; it
        /// does not delete the row or detach the entity, which needs DeleteObject on the context.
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
                    // Null clears the value like any other nullable column.
                    _POS_Deleted = StructuralObject.SetValidValue(value, "POS_Deleted");
                    ReportPropertyChanged("POS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_Deleted;

        /// <summary>
        /// Ordinary settable DateTime column. The setter does not fill it with the current time;
        /// whatever the caller assigns is stored.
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
                    // Stored unchanged.
                    _POS_TimeStamp = StructuralObject.SetValidValue(value, "POS_TimeStamp");
                    ReportPropertyChanged("POS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _POS_TimeStamp;

        /// <summary>
        /// Navigation to the related JOBVAR through association FK_JOBPOS_JOBVAR. XmlIgnore and
        /// SoapIgnore keep it out of XML and SOAP serialization, while DataMember keeps it in
        /// data-contract serialization. There, IsReference=true on the class writes shared or
        /// circular objects once.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOS_JOBVAR", "JOBVAR")]
        public JOBVAR JOBVAR
        {
            // Fetches the EntityReference from the relationship manager and returns its Value,
            // which may be null. The association name here carries the namespace prefix, unlike
            // the attribute, and both must match the model.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBVAR>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBVAR").Value; }
            // Assigning a JOBVAR sets the relationship, and assigning null removes it. Both
            // entities must belong to the same context, or the relationship manager throws.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBVAR>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBVAR").Value = value; }
        }

        /// <summary>
        /// Raw EntityReference for the same association, hidden from designers and property grids
        /// by Browsable(false). It gives Load(), IsLoaded and EntityKey without going through
        /// Value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBVAR> JOBVARReference
        {
            // Returns the same reference object that JOBVAR reads, so both properties act on one
            // relationship.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBVAR>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBVAR"); }
            set
            {
                // Null is ignored, so this setter can neither clear nor replace the reference. It
                // only hands a non-null reference, for example from deserialization, to
                // InitializeRelatedReference. Clearing the link goes through JOBVAR = null.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBVAR>("WCUSERModel.FK_JOBPOS_JOBVAR", "JOBVAR", value);
                }
            }
        }

        /// <summary>
        /// Navigation to the parent JOB through association FK_JOBPOS_JOB. It is serialized the
        /// same way as JOBVAR.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOS_JOB", "JOB")]
        public JOB JOB
        {
            // The string pair must name the association and target role exactly as the model does,
            // or the relationship manager cannot resolve the end.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPOS_JOB", "JOB").Value; }
            // Setting a JOB relates this position to it in the context. A null assignment removes
            // the relationship.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPOS_JOB", "JOB").Value = value; }
        }

        /// <summary>
        /// Reference object for the JOB association. Load() can fill it on demand, and IsLoaded
        /// tells whether that has happened.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            // Same EntityReference instance that JOB's getter and setter use.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBPOS_JOB", "JOB"); }
            set
            {
                // A null assignment is skipped, leaving the current reference in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBPOS_JOB", "JOB", value);
                }
            }
        }

        /// <summary>
        /// Child JOBPOSATTR rows related through FK_JOBPOSATTR_JOBPOS. The property name equals the
        /// type name, so inside this class JOBPOSATTR refers to the property.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSATTR_JOBPOS", "JOBPOSATTR")]
        public EntityCollection<JOBPOSATTR> JOBPOSATTR
        {
            // Returns the relationship manager's collection for this end, an empty collection
            // rather than null when nothing is related. Adding an item relates it to this
            // position. Removing one only breaks the relationship and does not call DeleteObject
            // on the child.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOSATTR>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOSATTR"); }
            set
            {
                // The setter cannot clear or swap the collection. A null is ignored, and a
                // non-null value is handed to InitializeRelatedCollection. To empty the
                // relationship, call Clear on the collection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOSATTR>("WCUSERModel.FK_JOBPOSATTR_JOBPOS", "JOBPOSATTR", value);
                }
            }
        }

        /// <summary>
        /// Child JOBPOSCOST rows for this position.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSCOST_JOBPOS", "JOBPOSCOST")]
        public EntityCollection<JOBPOSCOST> JOBPOSCOST
        {
            // The collection holds only items that are loaded or added. A Count of 0 does not show
            // that the database has no rows until Load() has run or IsLoaded is true.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOSCOST>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOSCOST"); }
            set
            {
                // Null leaves the existing collection untouched.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOSCOST>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOSCOST", value);
                }
            }
        }

        /// <summary>
        /// Child JOBPOSEXT rows for this position.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSEXT_JOBPOS", "JOBPOSEXT")]
        public EntityCollection<JOBPOSEXT> JOBPOSEXT
        {
            // Same collection instance on every call for this entity, so items added through one
            // read stay visible through later reads.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOSEXT>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOSEXT"); }
            set
            {
                // Only a non-null collection is passed on for initialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOSEXT>("WCUSERModel.FK_JOBPOSEXT_JOBPOS", "JOBPOSEXT", value);
                }
            }
        }

        /// <summary>
        /// Child JOBPOSMM rows for this position.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSMM_JOBPOS", "JOBPOSMM")]
        public EntityCollection<JOBPOSMM> JOBPOSMM
        {
            // Adding an item that belongs to another context makes the relationship manager throw.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOSMM>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOSMM"); }
            set
            {
                // Null assignment is ignored.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOSMM>("WCUSERModel.FK_JOBPOSMM_JOBPOS", "JOBPOSMM", value);
                }
            }
        }

        /// <summary>
        /// Child JOBPOSSTAT rows for this position. They are excluded from XML and SOAP output but
        /// included in data-contract output.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSSTAT_JOBPOS", "JOBPOSSTAT")]
        public EntityCollection<JOBPOSSTAT> JOBPOSSTAT
        {
            // Returns the collection for association FK_JOBPOSSTAT_JOBPOS. It is empty, not null,
            // before anything is loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBPOSSTAT>("WCUSERModel.FK_JOBPOSSTAT_JOBPOS", "JOBPOSSTAT"); }
            set
            {
                // As with the other collection setters, null changes nothing.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBPOSSTAT>("WCUSERModel.FK_JOBPOSSTAT_JOBPOS", "JOBPOSSTAT", value);
                }
            }
        }
    }
}
