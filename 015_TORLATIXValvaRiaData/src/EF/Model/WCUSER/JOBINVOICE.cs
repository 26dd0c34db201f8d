// Entity Framework entity class of the WCUSER model (table JOBINVOICE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBINVOICE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class JOBINVOICE : EntityObject
    {
        /// <summary>
        /// JI_PK is the entity key (EntityKeyProperty=true) and cannot be null. The change tracker
        /// uses it to identify this row, so once the entity is attached it should keep the same
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JI_PK
        {
            get { return _JI_PK; }
            set
            {
                // This equality guard makes assigning the current key again a no-op. An attached
                // entity can then be given its own key without raising the change notifications,
                // which the tracker treats as an attempt to modify key information. The other
                // setters in this class have no such guard.
                if (_JI_PK != value)
                {
                    // The tracker is told before the field is written, so it can still read the
                    // old value. If this ran after the assignment, the tracker would see the new
                    // value in place of the original.
                    ReportPropertyChanging("JI_PK");
                    // For a non-nullable value type such as Guid, this call only hands the value
                    // back. It does no range or null check, so any Guid is accepted.
                    _JI_PK = StructuralObject.SetValidValue(value, "JI_PK");
                    // Raised after the write, so that PropertyChanged listeners and the tracker
                    // read the new value when they query the property.
                    ReportPropertyChanged("JI_PK");
                }
            }
        }
        /// <summary>
        /// The backing field for JI_PK. Writing it directly from inside the class, rather than
        /// through the setter, skips both notifications, and the tracker would never learn of the
        /// change.
        /// </summary>
        private global::System.Guid _JI_PK;

        /// <summary>
        /// A required Guid. Its setter raises both notifications on every assignment, even when the
        /// new value equals the current one, so listeners cannot assume that a PropertyChanged
        /// event means the value really changed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JI_Job_FK
        {
            get { return _JI_Job_FK; }
            set
            {
                {
                    // Same Changing, write, Changed order as for the key. The order has to stay
                    // like this in every setter below, or original-value tracking breaks.
                    ReportPropertyChanging("JI_Job_FK");
                    _JI_Job_FK = StructuralObject.SetValidValue(value, "JI_Job_FK");
                    ReportPropertyChanged("JI_Job_FK");
                }
            }
        }
        /// <summary>
        /// The backing field for JI_Job_FK. As with every field in this class, it is kept in step
        /// with the tracker only when it is changed through its property.
        /// </summary>
        private global::System.Guid _JI_Job_FK;

        /// <summary>
        /// A nullable Guid, so null is a valid stored state here, unlike JI_Job_FK and
        /// JI_InvoiceTo_REF, which always hold a Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JI_JobVariant_REF
        {
            get { return _JI_JobVariant_REF; }
            set
            {
                {
                    ReportPropertyChanging("JI_JobVariant_REF");
                    // The Nullable<Guid> overload passes null through unchanged, so clearing this
                    // reference is a plain assignment of null.
                    _JI_JobVariant_REF = StructuralObject.SetValidValue(value, "JI_JobVariant_REF");
                    ReportPropertyChanged("JI_JobVariant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JI_JobVariant_REF;

        /// <summary>
        /// Of the six Guid columns (JI_PK, JI_Job_FK, JI_JobVariant_REF, JI_InvoiceTo_REF,
        /// JI_CopyTo1_REF, JI_CopyTo2_REF), three are non-nullable: JI_PK, JI_Job_FK and
        /// JI_InvoiceTo_REF. A new instance that never has this set still carries whatever default
        /// Guid the field starts with.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JI_InvoiceTo_REF
        {
            get { return _JI_InvoiceTo_REF; }
            set
            {
                {
                    // The notifications fire even for an unchanged value, as in every setter
                    // except the key's.
                    ReportPropertyChanging("JI_InvoiceTo_REF");
                    _JI_InvoiceTo_REF = StructuralObject.SetValidValue(value, "JI_InvoiceTo_REF");
                    ReportPropertyChanged("JI_InvoiceTo_REF");
                }
            }
        }
        private global::System.Guid _JI_InvoiceTo_REF;

        /// <summary>
        /// An optional Guid. It is stored independently of JI_CopyTo2_REF, and nothing in this
        /// class keeps the two distinct or ordered.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JI_CopyTo1_REF
        {
            get { return _JI_CopyTo1_REF; }
            set
            {
                {
                    ReportPropertyChanging("JI_CopyTo1_REF");
                    _JI_CopyTo1_REF = StructuralObject.SetValidValue(value, "JI_CopyTo1_REF");
                    ReportPropertyChanged("JI_CopyTo1_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JI_CopyTo1_REF;

        /// <summary>
        /// The second optional Guid of the pair. Setting it does not require JI_CopyTo1_REF to be
        /// set first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JI_CopyTo2_REF
        {
            get { return _JI_CopyTo2_REF; }
            set
            {
                {
                    ReportPropertyChanging("JI_CopyTo2_REF");
                    _JI_CopyTo2_REF = StructuralObject.SetValidValue(value, "JI_CopyTo2_REF");
                    ReportPropertyChanged("JI_CopyTo2_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JI_CopyTo2_REF;

        /// <summary>
        /// An optional Guid. This class declares no navigation property for it, so it is read and
        /// written only as a raw value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JI_Clerk_REF
        {
            get { return _JI_Clerk_REF; }
            set
            {
                {
                    ReportPropertyChanging("JI_Clerk_REF");
                    _JI_Clerk_REF = StructuralObject.SetValidValue(value, "JI_Clerk_REF");
                    ReportPropertyChanged("JI_Clerk_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _JI_Clerk_REF;

        /// <summary>
        /// A nullable string column. Every string setter in this class passes true as the nullable
        /// flag of SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Key
        {
            get { return _JI_Key; }
            set
            {
                {
                    ReportPropertyChanging("JI_Key");
                    // The true argument lets null through. With false, the same call would throw a
                    // ConstraintException on null. An empty string is stored as it is, not turned
                    // into null.
                    _JI_Key = StructuralObject.SetValidValue(value, true, "JI_Key");
                    ReportPropertyChanged("JI_Key");
                }
            }
        }
        private global::System.String _JI_Key;

        /// <summary>
        /// A free string with no length or value check in this class. Any limit is enforced only by
        /// the store when the change is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Type
        {
            get { return _JI_Type; }
            set
            {
                {
                    ReportPropertyChanging("JI_Type");
                    _JI_Type = StructuralObject.SetValidValue(value, true, "JI_Type");
                    ReportPropertyChanged("JI_Type");
                }
            }
        }
        private global::System.String _JI_Type;

        /// <summary>
        /// Held as a string, not a number, so sorting or comparing these values follows string
        /// rules: "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Number
        {
            get { return _JI_Number; }
            set
            {
                {
                    ReportPropertyChanging("JI_Number");
                    _JI_Number = StructuralObject.SetValidValue(value, true, "JI_Number");
                    ReportPropertyChanged("JI_Number");
                }
            }
        }
        private global::System.String _JI_Number;

        /// <summary>
        /// Another nullable string column, validated only for null, which is allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Description
        {
            get { return _JI_Description; }
            set
            {
                {
                    ReportPropertyChanging("JI_Description");
                    _JI_Description = StructuralObject.SetValidValue(value, true, "JI_Description");
                    ReportPropertyChanged("JI_Description");
                }
            }
        }
        private global::System.String _JI_Description;

        /// <summary>
        /// A nullable DateTime, passed through SetValidValue unchanged. No time-zone or Kind
        /// conversion happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_Date
        {
            get { return _JI_Date; }
            set
            {
                {
                    ReportPropertyChanging("JI_Date");
                    // For Nullable<DateTime>, SetValidValue returns its argument, so null clears
                    // the stored date.
                    _JI_Date = StructuralObject.SetValidValue(value, "JI_Date");
                    ReportPropertyChanged("JI_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_Date;

        /// <summary>
        /// A string column; a revision value here is not tied to JI_RevisionDate by any code in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Revision
        {
            get { return _JI_Revision; }
            set
            {
                {
                    ReportPropertyChanging("JI_Revision");
                    _JI_Revision = StructuralObject.SetValidValue(value, true, "JI_Revision");
                    ReportPropertyChanged("JI_Revision");
                }
            }
        }
        private global::System.String _JI_Revision;

        /// <summary>
        /// A separate nullable DateTime. Setting JI_Revision does not stamp this date; callers must
        /// set both if they belong together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_RevisionDate
        {
            get { return _JI_RevisionDate; }
            set
            {
                {
                    ReportPropertyChanging("JI_RevisionDate");
                    _JI_RevisionDate = StructuralObject.SetValidValue(value, "JI_RevisionDate");
                    ReportPropertyChanged("JI_RevisionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_RevisionDate;

        /// <summary>
        /// An independent nullable DateTime with no ordering check against JI_Date or the other
        /// dates.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_ExecutionDate
        {
            get { return _JI_ExecutionDate; }
            set
            {
                {
                    ReportPropertyChanging("JI_ExecutionDate");
                    _JI_ExecutionDate = StructuralObject.SetValidValue(value, "JI_ExecutionDate");
                    ReportPropertyChanged("JI_ExecutionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_ExecutionDate;

        /// <summary>
        /// A free-text string. No set of allowed values is enforced in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Status
        {
            get { return _JI_Status; }
            set
            {
                {
                    ReportPropertyChanging("JI_Status");
                    _JI_Status = StructuralObject.SetValidValue(value, true, "JI_Status");
                    ReportPropertyChanged("JI_Status");
                }
            }
        }
        private global::System.String _JI_Status;

        /// <summary>
        /// A nullable Int64, the only long column in this class, so values above Int32.MaxValue fit
        /// here but not in JI_SortOrder.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> JI_Condition
        {
            get { return _JI_Condition; }
            set
            {
                {
                    ReportPropertyChanging("JI_Condition");
                    _JI_Condition = StructuralObject.SetValidValue(value, "JI_Condition");
                    ReportPropertyChanged("JI_Condition");
                }
            }
        }
        private Nullable<global::System.Int64> _JI_Condition;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_EnteredBy
        {
            get { return _JI_EnteredBy; }
            set
            {
                {
                    ReportPropertyChanging("JI_EnteredBy");
                    _JI_EnteredBy = StructuralObject.SetValidValue(value, true, "JI_EnteredBy");
                    ReportPropertyChanged("JI_EnteredBy");
                }
            }
        }
        private global::System.String _JI_EnteredBy;

        /// <summary>
        /// Amounts are stored, not computed. Nothing in this class derives JI_NetAmount from the
        /// gross, discount and VAT columns. For example, setting JI_GrossAmount from 100 to 120
        /// leaves JI_NetAmount at whatever it held, so callers must update the dependent amounts
        /// themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_GrossAmount
        {
            get { return _JI_GrossAmount; }
            set
            {
                {
                    ReportPropertyChanging("JI_GrossAmount");
                    _JI_GrossAmount = StructuralObject.SetValidValue(value, "JI_GrossAmount");
                    ReportPropertyChanged("JI_GrossAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_GrossAmount;

        /// <summary>
        /// The discount columns form three groups of five: Text, Code, Ref, Rate and Amount,
        /// numbered 1 to 3. Each member is set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount1Text
        {
            get { return _JI_Discount1Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount1Text");
                    _JI_Discount1Text = StructuralObject.SetValidValue(value, true, "JI_Discount1Text");
                    ReportPropertyChanged("JI_Discount1Text");
                }
            }
        }
        private global::System.String _JI_Discount1Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount1Code
        {
            get { return _JI_Discount1Code; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount1Code");
                    _JI_Discount1Code = StructuralObject.SetValidValue(value, true, "JI_Discount1Code");
                    ReportPropertyChanged("JI_Discount1Code");
                }
            }
        }
        private global::System.String _JI_Discount1Code;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount1Ref
        {
            get { return _JI_Discount1Ref; }
            set
            {
                {
                    // A nullable decimal with no range check. Negative values and null are both
                    // accepted.
                    ReportPropertyChanging("JI_Discount1Ref");
                    _JI_Discount1Ref = StructuralObject.SetValidValue(value, "JI_Discount1Ref");
                    ReportPropertyChanged("JI_Discount1Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount1Ref;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount1Rate
        {
            get { return _JI_Discount1Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount1Rate");
                    // The rate and the amount of a discount are separate columns. Setting a rate
                    // of 5 on a gross of 200 does not fill JI_Discount1Amount with 10; the caller
                    // stores that result.
                    _JI_Discount1Rate = StructuralObject.SetValidValue(value, "JI_Discount1Rate");
                    ReportPropertyChanged("JI_Discount1Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount1Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount1Amount
        {
            get { return _JI_Discount1Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount1Amount");
                    _JI_Discount1Amount = StructuralObject.SetValidValue(value, "JI_Discount1Amount");
                    ReportPropertyChanged("JI_Discount1Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount1Amount;

        /// <summary>
        /// The second discount group has the same five members and setter pattern as the first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount2Text
        {
            get { return _JI_Discount2Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount2Text");
                    _JI_Discount2Text = StructuralObject.SetValidValue(value, true, "JI_Discount2Text");
                    ReportPropertyChanged("JI_Discount2Text");
                }
            }
        }
        private global::System.String _JI_Discount2Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount2Code
        {
            get { return _JI_Discount2Code; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount2Code");
                    _JI_Discount2Code = StructuralObject.SetValidValue(value, true, "JI_Discount2Code");
                    ReportPropertyChanged("JI_Discount2Code");
                }
            }
        }
        private global::System.String _JI_Discount2Code;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount2Ref
        {
            get { return _JI_Discount2Ref; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount2Ref");
                    _JI_Discount2Ref = StructuralObject.SetValidValue(value, "JI_Discount2Ref");
                    ReportPropertyChanged("JI_Discount2Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount2Ref;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount2Rate
        {
            get { return _JI_Discount2Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount2Rate");
                    // As with group 1, changing this rate leaves JI_Discount2Amount untouched.
                    _JI_Discount2Rate = StructuralObject.SetValidValue(value, "JI_Discount2Rate");
                    ReportPropertyChanged("JI_Discount2Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount2Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount2Amount
        {
            get { return _JI_Discount2Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount2Amount");
                    _JI_Discount2Amount = StructuralObject.SetValidValue(value, "JI_Discount2Amount");
                    ReportPropertyChanged("JI_Discount2Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount2Amount;

        /// <summary>
        /// The third and last discount group; no fourth group exists in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount3Text
        {
            get { return _JI_Discount3Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount3Text");
                    _JI_Discount3Text = StructuralObject.SetValidValue(value, true, "JI_Discount3Text");
                    ReportPropertyChanged("JI_Discount3Text");
                }
            }
        }
        private global::System.String _JI_Discount3Text;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Discount3Code
        {
            get { return _JI_Discount3Code; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount3Code");
                    _JI_Discount3Code = StructuralObject.SetValidValue(value, true, "JI_Discount3Code");
                    ReportPropertyChanged("JI_Discount3Code");
                }
            }
        }
        private global::System.String _JI_Discount3Code;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount3Ref
        {
            get { return _JI_Discount3Ref; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount3Ref");
                    _JI_Discount3Ref = StructuralObject.SetValidValue(value, "JI_Discount3Ref");
                    ReportPropertyChanged("JI_Discount3Ref");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount3Ref;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount3Rate
        {
            get { return _JI_Discount3Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount3Rate");
                    // The rate is stored as given. No conversion between percent and fraction
                    // happens here.
                    _JI_Discount3Rate = StructuralObject.SetValidValue(value, "JI_Discount3Rate");
                    ReportPropertyChanged("JI_Discount3Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount3Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_Discount3Amount
        {
            get { return _JI_Discount3Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_Discount3Amount");
                    _JI_Discount3Amount = StructuralObject.SetValidValue(value, "JI_Discount3Amount");
                    ReportPropertyChanged("JI_Discount3Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_Discount3Amount;

        /// <summary>
        /// A nullable bool, so it has three states: true, false and null. Code reading it must
        /// decide how to treat null, because the class supplies no default.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> JI_VATIncluded
        {
            get { return _JI_VATIncluded; }
            set
            {
                {
                    ReportPropertyChanging("JI_VATIncluded");
                    _JI_VATIncluded = StructuralObject.SetValidValue(value, "JI_VATIncluded");
                    ReportPropertyChanged("JI_VATIncluded");
                }
            }
        }
        private Nullable<global::System.Boolean> _JI_VATIncluded;

        /// <summary>
        /// The VAT rate is stored independently. JI_VATAmount is not recalculated when this
        /// changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_VATRate
        {
            get { return _JI_VATRate; }
            set
            {
                {
                    ReportPropertyChanging("JI_VATRate");
                    _JI_VATRate = StructuralObject.SetValidValue(value, "JI_VATRate");
                    ReportPropertyChanged("JI_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_VATRate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_VATAmount
        {
            get { return _JI_VATAmount; }
            set
            {
                {
                    // Like the other amounts, this is whatever the caller last assigned, with no
                    // check that it matches JI_VATRate.
                    ReportPropertyChanging("JI_VATAmount");
                    _JI_VATAmount = StructuralObject.SetValidValue(value, "JI_VATAmount");
                    ReportPropertyChanged("JI_VATAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_VATAmount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_NetAmount
        {
            // The net total is a stored column. It can disagree with the gross, discount and VAT
            // columns if callers do not keep them aligned.
            get { return _JI_NetAmount; }
            set
            {
                {
                    ReportPropertyChanging("JI_NetAmount");
                    _JI_NetAmount = StructuralObject.SetValidValue(value, "JI_NetAmount");
                    ReportPropertyChanged("JI_NetAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_NetAmount;

        /// <summary>
        /// A nullable string with no format check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_IncomeAccount
        {
            get { return _JI_IncomeAccount; }
            set
            {
                {
                    ReportPropertyChanging("JI_IncomeAccount");
                    _JI_IncomeAccount = StructuralObject.SetValidValue(value, true, "JI_IncomeAccount");
                    ReportPropertyChanged("JI_IncomeAccount");
                }
            }
        }
        private global::System.String _JI_IncomeAccount;

        /// <summary>
        /// Another free nullable string, accepted as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_CostUnit
        {
            get { return _JI_CostUnit; }
            set
            {
                {
                    ReportPropertyChanging("JI_CostUnit");
                    _JI_CostUnit = StructuralObject.SetValidValue(value, true, "JI_CostUnit");
                    ReportPropertyChanged("JI_CostUnit");
                }
            }
        }
        private global::System.String _JI_CostUnit;

        /// <summary>
        /// The three Old… amounts are separate columns. Nothing in this class copies the current
        /// gross, net or VAT into them when those change; callers must set them before overwriting
        /// the current values if they are needed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_OldGrossAmount
        {
            get { return _JI_OldGrossAmount; }
            set
            {
                {
                    ReportPropertyChanging("JI_OldGrossAmount");
                    _JI_OldGrossAmount = StructuralObject.SetValidValue(value, "JI_OldGrossAmount");
                    ReportPropertyChanged("JI_OldGrossAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_OldGrossAmount;

        /// <summary>
        /// Independent of JI_NetAmount. Writing JI_NetAmount does not move its previous value here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_OldNetAmount
        {
            get { return _JI_OldNetAmount; }
            set
            {
                {
                    ReportPropertyChanging("JI_OldNetAmount");
                    _JI_OldNetAmount = StructuralObject.SetValidValue(value, "JI_OldNetAmount");
                    ReportPropertyChanged("JI_OldNetAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_OldNetAmount;

        /// <summary>
        /// Same pattern: this holds only what is explicitly assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_OldVATAmount
        {
            get { return _JI_OldVATAmount; }
            set
            {
                {
                    ReportPropertyChanging("JI_OldVATAmount");
                    _JI_OldVATAmount = StructuralObject.SetValidValue(value, "JI_OldVATAmount");
                    ReportPropertyChanged("JI_OldVATAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_OldVATAmount;

        /// <summary>
        /// The payment-term columns form three groups of four: Text, Days, Rate and Amount,
        /// numbered 1 to 3.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment1Text
        {
            get { return _JI_TermsOfPayment1Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Text");
                    _JI_TermsOfPayment1Text = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment1Text");
                    ReportPropertyChanged("JI_TermsOfPayment1Text");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment1Text;

        /// <summary>
        /// The day count is held as a string, so a caller that needs a number must parse it. A
        /// value such as "30" compares as text, not as the integer 30.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment1Days
        {
            get { return _JI_TermsOfPayment1Days; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Days");
                    _JI_TermsOfPayment1Days = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment1Days");
                    ReportPropertyChanged("JI_TermsOfPayment1Days");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment1Days;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment1Rate
        {
            get { return _JI_TermsOfPayment1Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Rate");
                    // As with the discounts, rate and amount are not linked. Setting this rate
                    // does not compute JI_TermsOfPayment1Amount.
                    _JI_TermsOfPayment1Rate = StructuralObject.SetValidValue(value, "JI_TermsOfPayment1Rate");
                    ReportPropertyChanged("JI_TermsOfPayment1Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment1Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment1Amount
        {
            get { return _JI_TermsOfPayment1Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment1Amount");
                    _JI_TermsOfPayment1Amount = StructuralObject.SetValidValue(value, "JI_TermsOfPayment1Amount");
                    ReportPropertyChanged("JI_TermsOfPayment1Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment1Amount;

        /// <summary>
        /// The second payment-term group repeats the four-member pattern of the first.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment2Text
        {
            get { return _JI_TermsOfPayment2Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Text");
                    _JI_TermsOfPayment2Text = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment2Text");
                    ReportPropertyChanged("JI_TermsOfPayment2Text");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment2Text;

        /// <summary>
        /// Also a string day count, stored without parsing or range checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment2Days
        {
            get { return _JI_TermsOfPayment2Days; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Days");
                    _JI_TermsOfPayment2Days = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment2Days");
                    ReportPropertyChanged("JI_TermsOfPayment2Days");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment2Days;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment2Rate
        {
            get { return _JI_TermsOfPayment2Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Rate");
                    _JI_TermsOfPayment2Rate = StructuralObject.SetValidValue(value, "JI_TermsOfPayment2Rate");
                    ReportPropertyChanged("JI_TermsOfPayment2Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment2Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment2Amount
        {
            get { return _JI_TermsOfPayment2Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment2Amount");
                    _JI_TermsOfPayment2Amount = StructuralObject.SetValidValue(value, "JI_TermsOfPayment2Amount");
                    ReportPropertyChanged("JI_TermsOfPayment2Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment2Amount;

        /// <summary>
        /// The third and last payment-term group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment3Text
        {
            get { return _JI_TermsOfPayment3Text; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Text");
                    _JI_TermsOfPayment3Text = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment3Text");
                    ReportPropertyChanged("JI_TermsOfPayment3Text");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment3Text;

        /// <summary>
        /// A string, like the other Days columns in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_TermsOfPayment3Days
        {
            get { return _JI_TermsOfPayment3Days; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Days");
                    _JI_TermsOfPayment3Days = StructuralObject.SetValidValue(value, true, "JI_TermsOfPayment3Days");
                    ReportPropertyChanged("JI_TermsOfPayment3Days");
                }
            }
        }
        private global::System.String _JI_TermsOfPayment3Days;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment3Rate
        {
            get { return _JI_TermsOfPayment3Rate; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Rate");
                    _JI_TermsOfPayment3Rate = StructuralObject.SetValidValue(value, "JI_TermsOfPayment3Rate");
                    ReportPropertyChanged("JI_TermsOfPayment3Rate");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment3Rate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_TermsOfPayment3Amount
        {
            get { return _JI_TermsOfPayment3Amount; }
            set
            {
                {
                    ReportPropertyChanging("JI_TermsOfPayment3Amount");
                    _JI_TermsOfPayment3Amount = StructuralObject.SetValidValue(value, "JI_TermsOfPayment3Amount");
                    ReportPropertyChanged("JI_TermsOfPayment3Amount");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_TermsOfPayment3Amount;

        /// <summary>
        /// A stored nullable decimal. Nothing here compares it with JI_NetAmount or sets
        /// JI_DatePaid when it changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_AmountPaid
        {
            get { return _JI_AmountPaid; }
            set
            {
                {
                    ReportPropertyChanging("JI_AmountPaid");
                    _JI_AmountPaid = StructuralObject.SetValidValue(value, "JI_AmountPaid");
                    ReportPropertyChanged("JI_AmountPaid");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_AmountPaid;

        /// <summary>
        /// Independent of JI_AmountPaid. Each must be assigned on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_DatePaid
        {
            get { return _JI_DatePaid; }
            set
            {
                {
                    ReportPropertyChanging("JI_DatePaid");
                    _JI_DatePaid = StructuralObject.SetValidValue(value, "JI_DatePaid");
                    ReportPropertyChanged("JI_DatePaid");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_DatePaid;

        /// <summary>
        /// A nullable string with no length check in this class. Any limit comes from the store on
        /// save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_Memo
        {
            get { return _JI_Memo; }
            set
            {
                {
                    ReportPropertyChanging("JI_Memo");
                    _JI_Memo = StructuralObject.SetValidValue(value, true, "JI_Memo");
                    ReportPropertyChanged("JI_Memo");
                }
            }
        }
        private global::System.String _JI_Memo;

        /// <summary>
        /// A nullable string, stored without any processing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_HeaderAdvert
        {
            get { return _JI_HeaderAdvert; }
            set
            {
                {
                    ReportPropertyChanging("JI_HeaderAdvert");
                    _JI_HeaderAdvert = StructuralObject.SetValidValue(value, true, "JI_HeaderAdvert");
                    ReportPropertyChanged("JI_HeaderAdvert");
                }
            }
        }
        private global::System.String _JI_HeaderAdvert;

        /// <summary>
        /// A nullable string, paired by name with JI_HeaderAdvert but not linked to it in code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String JI_FooterAdvert
        {
            get { return _JI_FooterAdvert; }
            set
            {
                {
                    ReportPropertyChanging("JI_FooterAdvert");
                    _JI_FooterAdvert = StructuralObject.SetValidValue(value, true, "JI_FooterAdvert");
                    ReportPropertyChanged("JI_FooterAdvert");
                }
            }
        }
        private global::System.String _JI_FooterAdvert;

        /// <summary>
        /// A nullable Int32. Rows with null here have no defined position relative to rows with a
        /// number unless the querying code decides one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> JI_SortOrder
        {
            get { return _JI_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("JI_SortOrder");
                    _JI_SortOrder = StructuralObject.SetValidValue(value, "JI_SortOrder");
                    ReportPropertyChanged("JI_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _JI_SortOrder;

        /// <summary>
        /// A nullable decimal, stored and returned without interpretation by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> JI_SysData
        {
            get { return _JI_SysData; }
            set
            {
                {
                    ReportPropertyChanging("JI_SysData");
                    _JI_SysData = StructuralObject.SetValidValue(value, "JI_SysData");
                    ReportPropertyChanged("JI_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _JI_SysData;

        /// <summary>
        /// A nullable DateTime that this class neither sets nor tests. Queries over JOBINVOICE are
        /// not filtered by it here, so callers must check it themselves if it matters.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_Deleted
        {
            get { return _JI_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("JI_Deleted");
                    _JI_Deleted = StructuralObject.SetValidValue(value, "JI_Deleted");
                    ReportPropertyChanged("JI_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_Deleted;

        /// <summary>
        /// An ordinary scalar here. This class does not stamp it on save, so it changes only when
        /// code assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JI_TimeStamp
        {
            get { return _JI_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("JI_TimeStamp");
                    _JI_TimeStamp = StructuralObject.SetValidValue(value, "JI_TimeStamp");
                    ReportPropertyChanged("JI_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _JI_TimeStamp;

        /// <summary>
        /// The single parent JOB, reached through the FK_JOBINVOICE_JOB relationship. XmlIgnore and
        /// SoapIgnore keep XML and SOAP serializers from walking into the parent, while DataMember
        /// still lets the data contract serializer include it. The class's IsReference=true lets
        /// that serializer handle the JOB-to-invoice cycle.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBINVOICE_JOB", "JOB")]
        public JOB JOB
        {
            // The related reference is looked up by relationship name and target role each time.
            // Value is null when no JOB is attached or loaded, so callers must check it before
            // use.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBINVOICE_JOB", "JOB").Value; }
            // Assigning sets the related end through the relationship manager. Assigning null
            // clears the association on this side.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBINVOICE_JOB", "JOB").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, so callers can test or trigger loading of the JOB.
        /// Browsable(false) hides it from designers and property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference
        {
            // Returns the same reference object that the JOB property reads its Value from, so
            // both always reflect one association.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBINVOICE_JOB", "JOB"); }
            set
            {
                // A null assignment is ignored and leaves the existing reference in place. A
                // non-null reference, for example one restored by deserialization, is wired into
                // this entity's relationship manager.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBINVOICE_JOB", "JOB", value);
                }
            }
        }

        /// <summary>
        /// The child JOBINVPOS rows linked by FK_JOBINVPOS_JOBINVOICE. XML and SOAP serializers
        /// skip them, and the data contract serializer keeps them.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBINVPOS_JOBINVOICE", "JOBINVPOS")]
        public EntityCollection<JOBINVPOS> JOBINVPOS
        {
            // Returns the live EntityCollection for the relationship. Adding or removing items
            // changes the association rather than copying data, and the collection holds only what
            // has been loaded or added.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<JOBINVPOS>("WCUSERModel.FK_JOBINVPOS_JOBINVOICE", "JOBINVPOS"); }
            set
            {
                // As with JOBReference, null is ignored. A non-null collection is attached to this
                // entity's relationship manager instead of replacing the one the getter returns.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<JOBINVPOS>("WCUSERModel.FK_JOBINVPOS_JOBINVOICE", "JOBINVPOS", value);
                }
            }
        }
    }
}
