// Entity Framework entity class of the WCUSER model (table PROJECT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="PROJECT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROJECT : EntityObject
    {
        /// <summary>
        /// PRJ_PK is the only member marked EntityKeyProperty=true, so the ObjectContext identifies
        /// tracked PROJECT instances by this value alone. Attaching a second instance with the same
        /// PRJ_PK to one context fails. The four relationship collections at the end of the class
        /// relate to a project through this key. IsNullable=false agrees with the non-nullable Guid
        /// type, so the property can never hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PRJ_PK
        {
            // Reads the backing field directly. Reading is not tracked, so only assignments that
            // go through the setter below reach the change tracker and the property events.
            get { return _PRJ_PK; }
            set
            {
                // Entity Framework rejects a reported change to a key property of an entity that
                // is tracked in any state other than Added; ReportPropertyChanging throws
                // InvalidOperationException in that case. Skipping equal values lets a caller
                // assign the current key again without that exception. Of the scalar setters in
                // this class, only this one has the guard.
                if (_PRJ_PK != value)
                {
                    // This call has to come before the field write. The tracker records the coming
                    // change at this point, and a ReportPropertyChanged for the same name throws
                    // if no matching ReportPropertyChanging came first. PropertyChanging
                    // subscribers still read the old key here.
                    ReportPropertyChanging("PRJ_PK");
                    // The Guid overload of SetValidValue has no null case to reject, because Guid
                    // is a value type, so the value comes back as passed in.
                    _PRJ_PK = StructuralObject.SetValidValue(value, "PRJ_PK");
                    // Completes the notification pair opened above with the same property name.
                    // PropertyChanged handlers run after the field write, so they read the new
                    // key.
                    ReportPropertyChanged("PRJ_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. Assigning it directly bypasses both Report calls, so a
        /// tracked entity would not learn of the change.
        /// </summary>
        private global::System.Guid _PRJ_PK;

        /// <summary>
        /// From here on, none of the scalar setters has an equality guard. Every assignment,
        /// including one that repeats the current value, calls ReportPropertyChanging and
        /// ReportPropertyChanged and raises both property events. For string properties, null is a
        /// legal value; IsNullable=true in the attribute and the true argument passed to
        /// SetValidValue agree.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Key
        {
            get { return _PRJ_Key; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Key");
                    // The true argument tells SetValidValue that null is accepted. With false,
                    // assigning null would raise a ConstraintException before the field is
                    // written.
                    _PRJ_Key = StructuralObject.SetValidValue(value, true, "PRJ_Key");
                    ReportPropertyChanged("PRJ_Key");
                }
            }
        }
        /// <summary>
        /// Holds the value exactly as it was assigned; nothing in this class trims it, changes its
        /// case or limits its length.
        /// </summary>
        private global::System.String _PRJ_Key;

        /// <summary>
        /// A plain nullable string with the same changing, store, changed sequence as every scalar
        /// setter. If a PropertyChanging handler throws, the exception leaves the setter before the
        /// field is written, so the old value stays in place.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Type
        {
            get { return _PRJ_Type; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Type");
                    // Whatever SetValidValue returns becomes the stored value. For a nullable
                    // string that is the assigned reference itself, null included.
                    _PRJ_Type = StructuralObject.SetValidValue(value, true, "PRJ_Type");
                    ReportPropertyChanged("PRJ_Type");
                }
            }
        }
        private global::System.String _PRJ_Type;

        /// <summary>
        /// PRJ_ID is an ordinary nullable string, separate from the entity key PRJ_PK. The context
        /// does not use it for identity, so this class does not stop two projects from sharing a
        /// PRJ_ID or from leaving it null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_ID
        {
            get { return _PRJ_ID; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ID");
                    _PRJ_ID = StructuralObject.SetValidValue(value, true, "PRJ_ID");
                    ReportPropertyChanged("PRJ_ID");
                }
            }
        }
        private global::System.String _PRJ_ID;

        /// <summary>
        /// PRJ_Number is typed as string, so comparing or sorting it is lexical rather than
        /// numeric. For example, an ordinal comparison puts "10" before "9", because '1' sorts
        /// before '9'.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Number
        {
            get { return _PRJ_Number; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Number");
                    _PRJ_Number = StructuralObject.SetValidValue(value, true, "PRJ_Number");
                    ReportPropertyChanged("PRJ_Number");
                }
            }
        }
        private global::System.String _PRJ_Number;

        /// <summary>
        /// PRJ_OfficeId is a free string. No navigation property or relationship is declared for it
        /// in this class, so setting it neither loads nor links any other entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_OfficeId
        {
            get { return _PRJ_OfficeId; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_OfficeId");
                    _PRJ_OfficeId = StructuralObject.SetValidValue(value, true, "PRJ_OfficeId");
                    ReportPropertyChanged("PRJ_OfficeId");
                }
            }
        }
        private global::System.String _PRJ_OfficeId;

        /// <summary>
        /// PRJ_Owner follows the usual nullable-string pattern. Setting it to the value it already
        /// holds still raises PropertyChanging and PropertyChanged, because the setter does not
        /// compare values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Owner
        {
            get { return _PRJ_Owner; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Owner");
                    _PRJ_Owner = StructuralObject.SetValidValue(value, true, "PRJ_Owner");
                    ReportPropertyChanged("PRJ_Owner");
                }
            }
        }
        private global::System.String _PRJ_Owner;

        /// <summary>
        /// PRJ_Description is stored unchanged. The DataMember attribute includes it in
        /// DataContract serialization, as it does for every scalar property of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Description
        {
            get { return _PRJ_Description; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Description");
                    _PRJ_Description = StructuralObject.SetValidValue(value, true, "PRJ_Description");
                    ReportPropertyChanged("PRJ_Description");
                }
            }
        }
        private global::System.String _PRJ_Description;

        /// <summary>
        /// PRJ_Date is Nullable&lt;DateTime&gt;, so null is a valid assignment that clears it.
        /// Reading PRJ_Date.Value while it is null throws InvalidOperationException; check HasValue
        /// first or use GetValueOrDefault.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRJ_Date
        {
            get { return _PRJ_Date; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Date");
                    // The Nullable<DateTime> overload of SetValidValue takes no nullability flag,
                    // because the nullable type itself already permits null.
                    _PRJ_Date = StructuralObject.SetValidValue(value, "PRJ_Date");
                    ReportPropertyChanged("PRJ_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRJ_Date;

        /// <summary>
        /// PRJ_Country is a nullable string with no validation against any list of values in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Country
        {
            get { return _PRJ_Country; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Country");
                    _PRJ_Country = StructuralObject.SetValidValue(value, true, "PRJ_Country");
                    ReportPropertyChanged("PRJ_Country");
                }
            }
        }
        private global::System.String _PRJ_Country;

        /// <summary>
        /// PRJ_Language is also a free string; any text, including null, passes through the setter
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Language
        {
            get { return _PRJ_Language; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Language");
                    _PRJ_Language = StructuralObject.SetValidValue(value, true, "PRJ_Language");
                    ReportPropertyChanged("PRJ_Language");
                }
            }
        }
        private global::System.String _PRJ_Language;

        /// <summary>
        /// PRJ_Population is Nullable&lt;int&gt;. The lifted arithmetic operators of C# produce
        /// null when an operand is null; for example, PRJ_Population + 100 is null while the
        /// property is unset, not 100.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_Population
        {
            get { return _PRJ_Population; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Population");
                    // The same overload shape as the other nullable value types: only a value and
                    // the property name, with no flag.
                    _PRJ_Population = StructuralObject.SetValidValue(value, "PRJ_Population");
                    ReportPropertyChanged("PRJ_Population");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_Population;

        /// <summary>
        /// PRJ_AreaType is declared as Nullable&lt;decimal&gt;, not as string or enum, so it
        /// carries numeric values. A comparison such as PRJ_AreaType == 1 evaluates to false when
        /// the property is null, following the lifted equality rules of C#.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PRJ_AreaType
        {
            get { return _PRJ_AreaType; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AreaType");
                    _PRJ_AreaType = StructuralObject.SetValidValue(value, "PRJ_AreaType");
                    ReportPropertyChanged("PRJ_AreaType");
                }
            }
        }
        private Nullable<global::System.Decimal> _PRJ_AreaType;

        /// <summary>
        /// PRJ_GEP_Year is an integer, not a DateTime. The setter has no range check, so 0,
        /// negative numbers and int.MaxValue are all accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_GEP_Year
        {
            get { return _PRJ_GEP_Year; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_GEP_Year");
                    _PRJ_GEP_Year = StructuralObject.SetValidValue(value, "PRJ_GEP_Year");
                    ReportPropertyChanged("PRJ_GEP_Year");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_GEP_Year;

        /// <summary>
        /// PRJ_Point_REF is a scalar Guid column, not a navigation property. Assigning it neither
        /// loads nor attaches another entity, and nothing here checks that the Guid matches an
        /// existing row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_Point_REF
        {
            get { return _PRJ_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Point_REF");
                    _PRJ_Point_REF = StructuralObject.SetValidValue(value, "PRJ_Point_REF");
                    ReportPropertyChanged("PRJ_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_Point_REF;

        /// <summary>
        /// PRJ_Location_REF has the same scalar form as PRJ_Point_REF; the two are independent, and
        /// the class does not relate one to the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_Location_REF
        {
            get { return _PRJ_Location_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Location_REF");
                    _PRJ_Location_REF = StructuralObject.SetValidValue(value, "PRJ_Location_REF");
                    ReportPropertyChanged("PRJ_Location_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_Location_REF;

        /// <summary>
        /// PRJ_Usage holds a raw Nullable&lt;int&gt; with no enum type attached, so callers must
        /// agree on the meaning of each number; the setter accepts any int.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_Usage
        {
            get { return _PRJ_Usage; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Usage");
                    _PRJ_Usage = StructuralObject.SetValidValue(value, "PRJ_Usage");
                    ReportPropertyChanged("PRJ_Usage");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_Usage;

        /// <summary>
        /// PRJ_Status is also an unconstrained Nullable&lt;int&gt;. Any integer, negative ones
        /// included, is stored exactly as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_Status
        {
            get { return _PRJ_Status; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Status");
                    _PRJ_Status = StructuralObject.SetValidValue(value, "PRJ_Status");
                    ReportPropertyChanged("PRJ_Status");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_Status;

        /// <summary>
        /// PRJ_Perimeter is a string, so any structure inside the text is up to the code that reads
        /// and writes it; this class only stores it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Perimeter
        {
            get { return _PRJ_Perimeter; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Perimeter");
                    _PRJ_Perimeter = StructuralObject.SetValidValue(value, true, "PRJ_Perimeter");
                    ReportPropertyChanged("PRJ_Perimeter");
                }
            }
        }
        private global::System.String _PRJ_Perimeter;

        /// <summary>
        /// PRJ_ObjectNumber is a string, like PRJ_Number, and sorts lexically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_ObjectNumber
        {
            get { return _PRJ_ObjectNumber; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ObjectNumber");
                    _PRJ_ObjectNumber = StructuralObject.SetValidValue(value, true, "PRJ_ObjectNumber");
                    ReportPropertyChanged("PRJ_ObjectNumber");
                }
            }
        }
        private global::System.String _PRJ_ObjectNumber;

        /// <summary>
        /// PRJ_ObjectDescription is a nullable free-text value with the standard
        /// notify-on-every-assignment setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_ObjectDescription
        {
            get { return _PRJ_ObjectDescription; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ObjectDescription");
                    _PRJ_ObjectDescription = StructuralObject.SetValidValue(value, true, "PRJ_ObjectDescription");
                    ReportPropertyChanged("PRJ_ObjectDescription");
                }
            }
        }
        private global::System.String _PRJ_ObjectDescription;

        /// <summary>
        /// PRJ_ObjectID is another string identifier, unrelated to the entity key PRJ_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_ObjectID
        {
            get { return _PRJ_ObjectID; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ObjectID");
                    _PRJ_ObjectID = StructuralObject.SetValidValue(value, true, "PRJ_ObjectID");
                    ReportPropertyChanged("PRJ_ObjectID");
                }
            }
        }
        private global::System.String _PRJ_ObjectID;

        /// <summary>
        /// PRJ_ObjectDate is a Nullable&lt;DateTime&gt;, independent of PRJ_Date; setting one never
        /// changes the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRJ_ObjectDate
        {
            get { return _PRJ_ObjectDate; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ObjectDate");
                    _PRJ_ObjectDate = StructuralObject.SetValidValue(value, "PRJ_ObjectDate");
                    ReportPropertyChanged("PRJ_ObjectDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRJ_ObjectDate;

        /// <summary>
        /// PRJ_ObjectUser is a plain nullable string; this class does not resolve it to any user
        /// entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_ObjectUser
        {
            get { return _PRJ_ObjectUser; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_ObjectUser");
                    _PRJ_ObjectUser = StructuralObject.SetValidValue(value, true, "PRJ_ObjectUser");
                    ReportPropertyChanged("PRJ_ObjectUser");
                }
            }
        }
        private global::System.String _PRJ_ObjectUser;

        /// <summary>
        /// This property begins a run of eight PRJ_Admin string properties, from PRJ_AdminDuty to
        /// PRJ_AdminResponsible. All of them have the same nullable-string setter and differ only
        /// in the property name passed to the Report calls and to SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminDuty
        {
            get { return _PRJ_AdminDuty; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminDuty");
                    // The property name string must match the property exactly, because the state
                    // entry looks up the member by this name. A typo would make the Report calls
                    // throw when the entity is tracked.
                    _PRJ_AdminDuty = StructuralObject.SetValidValue(value, true, "PRJ_AdminDuty");
                    ReportPropertyChanged("PRJ_AdminDuty");
                }
            }
        }
        private global::System.String _PRJ_AdminDuty;

        /// <summary>
        /// PRJ_AdminExecute is one of the PRJ_Admin string properties; null clears it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminExecute
        {
            get { return _PRJ_AdminExecute; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminExecute");
                    _PRJ_AdminExecute = StructuralObject.SetValidValue(value, true, "PRJ_AdminExecute");
                    ReportPropertyChanged("PRJ_AdminExecute");
                }
            }
        }
        private global::System.String _PRJ_AdminExecute;

        /// <summary>
        /// PRJ_AdminInspection: the same nullable-string setter, with no validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminInspection
        {
            get { return _PRJ_AdminInspection; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminInspection");
                    _PRJ_AdminInspection = StructuralObject.SetValidValue(value, true, "PRJ_AdminInspection");
                    ReportPropertyChanged("PRJ_AdminInspection");
                }
            }
        }
        private global::System.String _PRJ_AdminInspection;

        /// <summary>
        /// PRJ_AdminManager: the same pattern; it holds text only and links to no other entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminManager
        {
            get { return _PRJ_AdminManager; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminManager");
                    _PRJ_AdminManager = StructuralObject.SetValidValue(value, true, "PRJ_AdminManager");
                    ReportPropertyChanged("PRJ_AdminManager");
                }
            }
        }
        private global::System.String _PRJ_AdminManager;

        /// <summary>
        /// PRJ_AdminNo is a string even though its name suggests a number, so leading zeros such as
        /// "007" are kept exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminNo
        {
            get { return _PRJ_AdminNo; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminNo");
                    _PRJ_AdminNo = StructuralObject.SetValidValue(value, true, "PRJ_AdminNo");
                    ReportPropertyChanged("PRJ_AdminNo");
                }
            }
        }
        private global::System.String _PRJ_AdminNo;

        /// <summary>
        /// PRJ_AdminOffice is independent of PRJ_OfficeId; neither setter reads or updates the
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminOffice
        {
            get { return _PRJ_AdminOffice; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminOffice");
                    _PRJ_AdminOffice = StructuralObject.SetValidValue(value, true, "PRJ_AdminOffice");
                    ReportPropertyChanged("PRJ_AdminOffice");
                }
            }
        }
        private global::System.String _PRJ_AdminOffice;

        /// <summary>
        /// PRJ_AdminPermission is stored as free text; this class does not interpret it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminPermission
        {
            get { return _PRJ_AdminPermission; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminPermission");
                    _PRJ_AdminPermission = StructuralObject.SetValidValue(value, true, "PRJ_AdminPermission");
                    ReportPropertyChanged("PRJ_AdminPermission");
                }
            }
        }
        private global::System.String _PRJ_AdminPermission;

        /// <summary>
        /// PRJ_AdminResponsible is the last of the eight PRJ_Admin string properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AdminResponsible
        {
            get { return _PRJ_AdminResponsible; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AdminResponsible");
                    _PRJ_AdminResponsible = StructuralObject.SetValidValue(value, true, "PRJ_AdminResponsible");
                    ReportPropertyChanged("PRJ_AdminResponsible");
                }
            }
        }
        private global::System.String _PRJ_AdminResponsible;

        /// <summary>
        /// PRJ_Competence is a nullable string with the standard setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Competence
        {
            get { return _PRJ_Competence; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Competence");
                    _PRJ_Competence = StructuralObject.SetValidValue(value, true, "PRJ_Competence");
                    ReportPropertyChanged("PRJ_Competence");
                }
            }
        }
        private global::System.String _PRJ_Competence;

        /// <summary>
        /// PRJ_Reference is a string and is unrelated to the Guid-typed _REF properties; no
        /// relationship is declared for it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Reference
        {
            get { return _PRJ_Reference; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Reference");
                    _PRJ_Reference = StructuralObject.SetValidValue(value, true, "PRJ_Reference");
                    ReportPropertyChanged("PRJ_Reference");
                }
            }
        }
        private global::System.String _PRJ_Reference;

        /// <summary>
        /// PRJ_Remarks is free text stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Remarks
        {
            get { return _PRJ_Remarks; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Remarks");
                    _PRJ_Remarks = StructuralObject.SetValidValue(value, true, "PRJ_Remarks");
                    ReportPropertyChanged("PRJ_Remarks");
                }
            }
        }
        private global::System.String _PRJ_Remarks;

        /// <summary>
        /// PRJ_Memo is another free-text field. Any length limit exists only outside this class,
        /// because the setter checks nothing but null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Memo
        {
            get { return _PRJ_Memo; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Memo");
                    _PRJ_Memo = StructuralObject.SetValidValue(value, true, "PRJ_Memo");
                    ReportPropertyChanged("PRJ_Memo");
                }
            }
        }
        private global::System.String _PRJ_Memo;

        /// <summary>
        /// PRJ_Disclaimer is a nullable string with the same change-reporting setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Disclaimer
        {
            get { return _PRJ_Disclaimer; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Disclaimer");
                    _PRJ_Disclaimer = StructuralObject.SetValidValue(value, true, "PRJ_Disclaimer");
                    ReportPropertyChanged("PRJ_Disclaimer");
                }
            }
        }
        private global::System.String _PRJ_Disclaimer;

        /// <summary>
        /// PRJ_Version is a plain string. It is not used for concurrency anywhere in this class,
        /// and no comparison logic for it is defined here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Version
        {
            get { return _PRJ_Version; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Version");
                    _PRJ_Version = StructuralObject.SetValidValue(value, true, "PRJ_Version");
                    ReportPropertyChanged("PRJ_Version");
                }
            }
        }
        private global::System.String _PRJ_Version;

        /// <summary>
        /// PRJ_SystemOrigin_REF is the first of three Nullable&lt;Guid&gt; scalar properties in a
        /// row, together with PRJ_MetaOrigin_REF and PRJ_DefTemplate_REF. All three store bare
        /// identifiers and load no related entities.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_SystemOrigin_REF
        {
            get { return _PRJ_SystemOrigin_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_SystemOrigin_REF");
                    _PRJ_SystemOrigin_REF = StructuralObject.SetValidValue(value, "PRJ_SystemOrigin_REF");
                    ReportPropertyChanged("PRJ_SystemOrigin_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_SystemOrigin_REF;

        /// <summary>
        /// PRJ_MetaOrigin_REF has the same Nullable&lt;Guid&gt; setter; null is accepted and clears
        /// the value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_MetaOrigin_REF
        {
            get { return _PRJ_MetaOrigin_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaOrigin_REF");
                    _PRJ_MetaOrigin_REF = StructuralObject.SetValidValue(value, "PRJ_MetaOrigin_REF");
                    ReportPropertyChanged("PRJ_MetaOrigin_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_MetaOrigin_REF;

        /// <summary>
        /// PRJ_DefTemplate_REF holds only the identifier; any lookup of the row it names has to
        /// happen outside this entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_DefTemplate_REF
        {
            get { return _PRJ_DefTemplate_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_DefTemplate_REF");
                    _PRJ_DefTemplate_REF = StructuralObject.SetValidValue(value, "PRJ_DefTemplate_REF");
                    ReportPropertyChanged("PRJ_DefTemplate_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_DefTemplate_REF;

        /// <summary>
        /// Unlike the other _REF properties, PRJ_Foreign_REF is a string, so it uses the string
        /// SetValidValue overload with the true flag instead of the Nullable&lt;Guid&gt; one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Foreign_REF
        {
            get { return _PRJ_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Foreign_REF");
                    _PRJ_Foreign_REF = StructuralObject.SetValidValue(value, true, "PRJ_Foreign_REF");
                    ReportPropertyChanged("PRJ_Foreign_REF");
                }
            }
        }
        private global::System.String _PRJ_Foreign_REF;

        /// <summary>
        /// PRJ_Path is stored as plain text; this class does not check or normalise it as a
        /// file-system path.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Path
        {
            get { return _PRJ_Path; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Path");
                    _PRJ_Path = StructuralObject.SetValidValue(value, true, "PRJ_Path");
                    ReportPropertyChanged("PRJ_Path");
                }
            }
        }
        private global::System.String _PRJ_Path;

        /// <summary>
        /// PRJ_LogoFile is a string and is not kept in step with PRJ_LogoImage by any code here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_LogoFile
        {
            get { return _PRJ_LogoFile; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_LogoFile");
                    _PRJ_LogoFile = StructuralObject.SetValidValue(value, true, "PRJ_LogoFile");
                    ReportPropertyChanged("PRJ_LogoFile");
                }
            }
        }
        private global::System.String _PRJ_LogoFile;

        /// <summary>
        /// PRJ_LogoImage is a byte array, which is a reference type, so null is allowed through the
        /// true flag to SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] PRJ_LogoImage
        {
            // Returns the stored array itself, not a copy. Changing its elements in place never
            // passes through the setter, so no change is reported; assign a new array to record
            // the change.
            get { return _PRJ_LogoImage; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_LogoImage");
                    _PRJ_LogoImage = StructuralObject.SetValidValue(value, true, "PRJ_LogoImage");
                    ReportPropertyChanged("PRJ_LogoImage");
                }
            }
        }
        private global::System.Byte[] _PRJ_LogoImage;

        /// <summary>
        /// PRJ_OverallScore and PRJ_OverallGrade are separate Nullable&lt;decimal&gt; values. No
        /// code in this class calculates either one from the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PRJ_OverallScore
        {
            get { return _PRJ_OverallScore; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_OverallScore");
                    _PRJ_OverallScore = StructuralObject.SetValidValue(value, "PRJ_OverallScore");
                    ReportPropertyChanged("PRJ_OverallScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _PRJ_OverallScore;

        /// <summary>
        /// PRJ_OverallGrade is decimal rather than string, so grades are stored as numbers. The
        /// setter accepts any decimal, or null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PRJ_OverallGrade
        {
            get { return _PRJ_OverallGrade; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_OverallGrade");
                    _PRJ_OverallGrade = StructuralObject.SetValidValue(value, "PRJ_OverallGrade");
                    ReportPropertyChanged("PRJ_OverallGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _PRJ_OverallGrade;

        /// <summary>
        /// PRJ_CoordSys is a string, independent of PRJ_SystemCoordinate below; this class enforces
        /// no consistency between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_CoordSys
        {
            get { return _PRJ_CoordSys; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_CoordSys");
                    _PRJ_CoordSys = StructuralObject.SetValidValue(value, true, "PRJ_CoordSys");
                    ReportPropertyChanged("PRJ_CoordSys");
                }
            }
        }
        private global::System.String _PRJ_CoordSys;

        /// <summary>
        /// PRJ_Shape_WKT is stored as text; this class does not parse or validate its contents.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Shape_WKT
        {
            get { return _PRJ_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Shape_WKT");
                    _PRJ_Shape_WKT = StructuralObject.SetValidValue(value, true, "PRJ_Shape_WKT");
                    ReportPropertyChanged("PRJ_Shape_WKT");
                }
            }
        }
        private global::System.String _PRJ_Shape_WKT;

        /// <summary>
        /// PRJ_SystemCoordinate is a nullable string with the standard setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_SystemCoordinate
        {
            get { return _PRJ_SystemCoordinate; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_SystemCoordinate");
                    _PRJ_SystemCoordinate = StructuralObject.SetValidValue(value, true, "PRJ_SystemCoordinate");
                    ReportPropertyChanged("PRJ_SystemCoordinate");
                }
            }
        }
        private global::System.String _PRJ_SystemCoordinate;

        /// <summary>
        /// PRJ_MediaSetName is a string and is not tied to the PRJ_Media connection properties by
        /// any code here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaSetName
        {
            get { return _PRJ_MediaSetName; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaSetName");
                    _PRJ_MediaSetName = StructuralObject.SetValidValue(value, true, "PRJ_MediaSetName");
                    ReportPropertyChanged("PRJ_MediaSetName");
                }
            }
        }
        private global::System.String _PRJ_MediaSetName;

        /// <summary>
        /// PRJ_Study is free text with the usual change reporting.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Study
        {
            get { return _PRJ_Study; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Study");
                    _PRJ_Study = StructuralObject.SetValidValue(value, true, "PRJ_Study");
                    ReportPropertyChanged("PRJ_Study");
                }
            }
        }
        private global::System.String _PRJ_Study;

        /// <summary>
        /// PRJ_Summary is a nullable string, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_Summary
        {
            get { return _PRJ_Summary; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Summary");
                    _PRJ_Summary = StructuralObject.SetValidValue(value, true, "PRJ_Summary");
                    ReportPropertyChanged("PRJ_Summary");
                }
            }
        }
        private global::System.String _PRJ_Summary;

        /// <summary>
        /// PRJ_MetaWorkstation_ID is a Nullable&lt;Guid&gt; scalar. Its name ends in _ID rather
        /// than _REF, but it is handled in exactly the same way as the _REF Guid properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_MetaWorkstation_ID
        {
            get { return _PRJ_MetaWorkstation_ID; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaWorkstation_ID");
                    _PRJ_MetaWorkstation_ID = StructuralObject.SetValidValue(value, "PRJ_MetaWorkstation_ID");
                    ReportPropertyChanged("PRJ_MetaWorkstation_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_MetaWorkstation_ID;

        /// <summary>
        /// This property opens a group of eleven PRJ_Meta properties, from PRJ_MetaDatabaseType to
        /// PRJ_MetaHostDir_REF. The PRJ_AltMeta group later in the class repeats them one for one,
        /// with the same suffixes and types. No member of this class copies values between the two
        /// groups.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaDatabaseType
        {
            get { return _PRJ_MetaDatabaseType; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaDatabaseType");
                    _PRJ_MetaDatabaseType = StructuralObject.SetValidValue(value, true, "PRJ_MetaDatabaseType");
                    ReportPropertyChanged("PRJ_MetaDatabaseType");
                }
            }
        }
        private global::System.String _PRJ_MetaDatabaseType;

        /// <summary>
        /// PRJ_MetaAuthentication is a Nullable&lt;int&gt; in both groups; any integer is accepted,
        /// and null means unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_MetaAuthentication
        {
            get { return _PRJ_MetaAuthentication; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaAuthentication");
                    _PRJ_MetaAuthentication = StructuralObject.SetValidValue(value, "PRJ_MetaAuthentication");
                    ReportPropertyChanged("PRJ_MetaAuthentication");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_MetaAuthentication;

        /// <summary>
        /// PRJ_MetaServerOrPath is a single string; this class does not check whether it holds a
        /// server name or a path.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaServerOrPath
        {
            get { return _PRJ_MetaServerOrPath; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaServerOrPath");
                    _PRJ_MetaServerOrPath = StructuralObject.SetValidValue(value, true, "PRJ_MetaServerOrPath");
                    ReportPropertyChanged("PRJ_MetaServerOrPath");
                }
            }
        }
        private global::System.String _PRJ_MetaServerOrPath;

        /// <summary>
        /// The port is typed as string, so the setter does not reject non-numeric text or values
        /// outside the range 0 to 65535; parsing it is left to whoever reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaPort
        {
            get { return _PRJ_MetaPort; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaPort");
                    _PRJ_MetaPort = StructuralObject.SetValidValue(value, true, "PRJ_MetaPort");
                    ReportPropertyChanged("PRJ_MetaPort");
                }
            }
        }
        private global::System.String _PRJ_MetaPort;

        /// <summary>
        /// PRJ_MetaService is a nullable string with the standard setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaService
        {
            get { return _PRJ_MetaService; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaService");
                    _PRJ_MetaService = StructuralObject.SetValidValue(value, true, "PRJ_MetaService");
                    ReportPropertyChanged("PRJ_MetaService");
                }
            }
        }
        private global::System.String _PRJ_MetaService;

        /// <summary>
        /// PRJ_MetaDatabase is free text, stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaDatabase
        {
            get { return _PRJ_MetaDatabase; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaDatabase");
                    _PRJ_MetaDatabase = StructuralObject.SetValidValue(value, true, "PRJ_MetaDatabase");
                    ReportPropertyChanged("PRJ_MetaDatabase");
                }
            }
        }
        private global::System.String _PRJ_MetaDatabase;

        /// <summary>
        /// PRJ_MetaDatabaseOption is stored as a single string; this class does not split or
        /// interpret it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaDatabaseOption
        {
            get { return _PRJ_MetaDatabaseOption; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaDatabaseOption");
                    _PRJ_MetaDatabaseOption = StructuralObject.SetValidValue(value, true, "PRJ_MetaDatabaseOption");
                    ReportPropertyChanged("PRJ_MetaDatabaseOption");
                }
            }
        }
        private global::System.String _PRJ_MetaDatabaseOption;

        /// <summary>
        /// PRJ_MetaUser is a plain nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaUser
        {
            get { return _PRJ_MetaUser; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaUser");
                    _PRJ_MetaUser = StructuralObject.SetValidValue(value, true, "PRJ_MetaUser");
                    ReportPropertyChanged("PRJ_MetaUser");
                }
            }
        }
        private global::System.String _PRJ_MetaUser;

        /// <summary>
        /// PRJ_MetaPassword is stored and returned exactly as assigned. This class does not
        /// transform the value, and the PRJ_MetaEncrypted flag below is a separate property that
        /// the setter does not read.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MetaPassword
        {
            get { return _PRJ_MetaPassword; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaPassword");
                    _PRJ_MetaPassword = StructuralObject.SetValidValue(value, true, "PRJ_MetaPassword");
                    ReportPropertyChanged("PRJ_MetaPassword");
                }
            }
        }
        private global::System.String _PRJ_MetaPassword;

        /// <summary>
        /// PRJ_MetaEncrypted is a Nullable&lt;bool&gt;, so it has three states: true, false and
        /// null. A test written as if (PRJ_MetaEncrypted == true) treats null the same as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PRJ_MetaEncrypted
        {
            get { return _PRJ_MetaEncrypted; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaEncrypted");
                    _PRJ_MetaEncrypted = StructuralObject.SetValidValue(value, "PRJ_MetaEncrypted");
                    ReportPropertyChanged("PRJ_MetaEncrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _PRJ_MetaEncrypted;

        /// <summary>
        /// PRJ_MetaHostDir_REF closes the PRJ_Meta group and, like the other _REF Guid properties,
        /// is a plain scalar identifier.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_MetaHostDir_REF
        {
            get { return _PRJ_MetaHostDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MetaHostDir_REF");
                    _PRJ_MetaHostDir_REF = StructuralObject.SetValidValue(value, "PRJ_MetaHostDir_REF");
                    ReportPropertyChanged("PRJ_MetaHostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_MetaHostDir_REF;

        /// <summary>
        /// This property opens the eleven PRJ_AltMeta properties. Each one matches its PRJ_Meta
        /// counterpart in type and setter shape, so a change to one group's types usually has to be
        /// made in the other group as well.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaDatabaseType
        {
            get { return _PRJ_AltMetaDatabaseType; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabaseType");
                    _PRJ_AltMetaDatabaseType = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaDatabaseType");
                    ReportPropertyChanged("PRJ_AltMetaDatabaseType");
                }
            }
        }
        private global::System.String _PRJ_AltMetaDatabaseType;

        /// <summary>
        /// PRJ_AltMetaAuthentication is a Nullable&lt;int&gt;, like PRJ_MetaAuthentication.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_AltMetaAuthentication
        {
            get { return _PRJ_AltMetaAuthentication; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaAuthentication");
                    _PRJ_AltMetaAuthentication = StructuralObject.SetValidValue(value, "PRJ_AltMetaAuthentication");
                    ReportPropertyChanged("PRJ_AltMetaAuthentication");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_AltMetaAuthentication;

        /// <summary>
        /// PRJ_AltMetaServerOrPath is a string with no format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaServerOrPath
        {
            get { return _PRJ_AltMetaServerOrPath; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaServerOrPath");
                    _PRJ_AltMetaServerOrPath = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaServerOrPath");
                    ReportPropertyChanged("PRJ_AltMetaServerOrPath");
                }
            }
        }
        private global::System.String _PRJ_AltMetaServerOrPath;

        /// <summary>
        /// PRJ_AltMetaPort is a string, as in the PRJ_Meta group, so a numeric port must be parsed
        /// by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaPort
        {
            get { return _PRJ_AltMetaPort; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaPort");
                    _PRJ_AltMetaPort = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaPort");
                    ReportPropertyChanged("PRJ_AltMetaPort");
                }
            }
        }
        private global::System.String _PRJ_AltMetaPort;

        /// <summary>
        /// PRJ_AltMetaService is a nullable string with the standard setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaService
        {
            get { return _PRJ_AltMetaService; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaService");
                    _PRJ_AltMetaService = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaService");
                    ReportPropertyChanged("PRJ_AltMetaService");
                }
            }
        }
        private global::System.String _PRJ_AltMetaService;

        /// <summary>
        /// PRJ_AltMetaDatabase is stored unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaDatabase
        {
            get { return _PRJ_AltMetaDatabase; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabase");
                    _PRJ_AltMetaDatabase = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaDatabase");
                    ReportPropertyChanged("PRJ_AltMetaDatabase");
                }
            }
        }
        private global::System.String _PRJ_AltMetaDatabase;

        /// <summary>
        /// PRJ_AltMetaDatabaseOption is a single uninterpreted string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaDatabaseOption
        {
            get { return _PRJ_AltMetaDatabaseOption; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaDatabaseOption");
                    _PRJ_AltMetaDatabaseOption = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaDatabaseOption");
                    ReportPropertyChanged("PRJ_AltMetaDatabaseOption");
                }
            }
        }
        private global::System.String _PRJ_AltMetaDatabaseOption;

        /// <summary>
        /// PRJ_AltMetaUser is a plain nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaUser
        {
            get { return _PRJ_AltMetaUser; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaUser");
                    _PRJ_AltMetaUser = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaUser");
                    ReportPropertyChanged("PRJ_AltMetaUser");
                }
            }
        }
        private global::System.String _PRJ_AltMetaUser;

        /// <summary>
        /// PRJ_AltMetaPassword is stored as assigned. PRJ_AltMetaEncrypted is separate, and this
        /// setter does not consult it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_AltMetaPassword
        {
            get { return _PRJ_AltMetaPassword; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaPassword");
                    _PRJ_AltMetaPassword = StructuralObject.SetValidValue(value, true, "PRJ_AltMetaPassword");
                    ReportPropertyChanged("PRJ_AltMetaPassword");
                }
            }
        }
        private global::System.String _PRJ_AltMetaPassword;

        /// <summary>
        /// PRJ_AltMetaEncrypted is a three-state Nullable&lt;bool&gt;, like PRJ_MetaEncrypted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PRJ_AltMetaEncrypted
        {
            get { return _PRJ_AltMetaEncrypted; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaEncrypted");
                    _PRJ_AltMetaEncrypted = StructuralObject.SetValidValue(value, "PRJ_AltMetaEncrypted");
                    ReportPropertyChanged("PRJ_AltMetaEncrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _PRJ_AltMetaEncrypted;

        /// <summary>
        /// PRJ_AltMetaHostDir_REF is a Nullable&lt;Guid&gt; scalar and the last of the PRJ_AltMeta
        /// group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_AltMetaHostDir_REF
        {
            get { return _PRJ_AltMetaHostDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_AltMetaHostDir_REF");
                    _PRJ_AltMetaHostDir_REF = StructuralObject.SetValidValue(value, "PRJ_AltMetaHostDir_REF");
                    ReportPropertyChanged("PRJ_AltMetaHostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_AltMetaHostDir_REF;

        /// <summary>
        /// This property opens the PRJ_Media group of thirteen properties, from
        /// PRJ_MediaWorkstation_ID to PRJ_MediaNaming. It shares several suffixes with the PRJ_Meta
        /// group but also has PRJ_MediaServiceType, PRJ_MediaProcess, PRJ_MediaRootDirectory and
        /// PRJ_MediaNaming, and it has no PRJ_MediaDatabase or PRJ_MediaDatabaseOption.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_MediaWorkstation_ID
        {
            get { return _PRJ_MediaWorkstation_ID; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaWorkstation_ID");
                    _PRJ_MediaWorkstation_ID = StructuralObject.SetValidValue(value, "PRJ_MediaWorkstation_ID");
                    ReportPropertyChanged("PRJ_MediaWorkstation_ID");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_MediaWorkstation_ID;

        /// <summary>
        /// PRJ_MediaServiceType is a string, where the PRJ_Meta group has PRJ_MetaDatabaseType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaServiceType
        {
            get { return _PRJ_MediaServiceType; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaServiceType");
                    _PRJ_MediaServiceType = StructuralObject.SetValidValue(value, true, "PRJ_MediaServiceType");
                    ReportPropertyChanged("PRJ_MediaServiceType");
                }
            }
        }
        private global::System.String _PRJ_MediaServiceType;

        /// <summary>
        /// PRJ_MediaAuthentication is a Nullable&lt;int&gt; with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRJ_MediaAuthentication
        {
            get { return _PRJ_MediaAuthentication; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaAuthentication");
                    _PRJ_MediaAuthentication = StructuralObject.SetValidValue(value, "PRJ_MediaAuthentication");
                    ReportPropertyChanged("PRJ_MediaAuthentication");
                }
            }
        }
        private Nullable<global::System.Int32> _PRJ_MediaAuthentication;

        /// <summary>
        /// PRJ_MediaServerOrPath is free text, unrelated to PRJ_MetaServerOrPath in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaServerOrPath
        {
            get { return _PRJ_MediaServerOrPath; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaServerOrPath");
                    _PRJ_MediaServerOrPath = StructuralObject.SetValidValue(value, true, "PRJ_MediaServerOrPath");
                    ReportPropertyChanged("PRJ_MediaServerOrPath");
                }
            }
        }
        private global::System.String _PRJ_MediaServerOrPath;

        /// <summary>
        /// PRJ_MediaService is a nullable string with the standard setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaService
        {
            get { return _PRJ_MediaService; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaService");
                    _PRJ_MediaService = StructuralObject.SetValidValue(value, true, "PRJ_MediaService");
                    ReportPropertyChanged("PRJ_MediaService");
                }
            }
        }
        private global::System.String _PRJ_MediaService;

        /// <summary>
        /// PRJ_MediaPort is a string, so any text is accepted, just as with the other port
        /// properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaPort
        {
            get { return _PRJ_MediaPort; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaPort");
                    _PRJ_MediaPort = StructuralObject.SetValidValue(value, true, "PRJ_MediaPort");
                    ReportPropertyChanged("PRJ_MediaPort");
                }
            }
        }
        private global::System.String _PRJ_MediaPort;

        /// <summary>
        /// PRJ_MediaProcess is stored as given and not interpreted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaProcess
        {
            get { return _PRJ_MediaProcess; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaProcess");
                    _PRJ_MediaProcess = StructuralObject.SetValidValue(value, true, "PRJ_MediaProcess");
                    ReportPropertyChanged("PRJ_MediaProcess");
                }
            }
        }
        private global::System.String _PRJ_MediaProcess;

        /// <summary>
        /// PRJ_MediaRootDirectory is a string that this class does not check against the file
        /// system.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaRootDirectory
        {
            get { return _PRJ_MediaRootDirectory; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaRootDirectory");
                    _PRJ_MediaRootDirectory = StructuralObject.SetValidValue(value, true, "PRJ_MediaRootDirectory");
                    ReportPropertyChanged("PRJ_MediaRootDirectory");
                }
            }
        }
        private global::System.String _PRJ_MediaRootDirectory;

        /// <summary>
        /// PRJ_MediaUser is a plain nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaUser
        {
            get { return _PRJ_MediaUser; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaUser");
                    _PRJ_MediaUser = StructuralObject.SetValidValue(value, true, "PRJ_MediaUser");
                    ReportPropertyChanged("PRJ_MediaUser");
                }
            }
        }
        private global::System.String _PRJ_MediaUser;

        /// <summary>
        /// PRJ_MediaPassword is stored unchanged, and PRJ_MediaEncrypted is not read by this
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaPassword
        {
            get { return _PRJ_MediaPassword; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaPassword");
                    _PRJ_MediaPassword = StructuralObject.SetValidValue(value, true, "PRJ_MediaPassword");
                    ReportPropertyChanged("PRJ_MediaPassword");
                }
            }
        }
        private global::System.String _PRJ_MediaPassword;

        /// <summary>
        /// PRJ_MediaEncrypted is a three-state Nullable&lt;bool&gt;; null and false are different
        /// stored values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> PRJ_MediaEncrypted
        {
            get { return _PRJ_MediaEncrypted; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaEncrypted");
                    _PRJ_MediaEncrypted = StructuralObject.SetValidValue(value, "PRJ_MediaEncrypted");
                    ReportPropertyChanged("PRJ_MediaEncrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _PRJ_MediaEncrypted;

        /// <summary>
        /// PRJ_MediaHostDir_REF is a scalar Nullable&lt;Guid&gt; identifier with no navigation
        /// attached.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRJ_MediaHostDir_REF
        {
            get { return _PRJ_MediaHostDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaHostDir_REF");
                    _PRJ_MediaHostDir_REF = StructuralObject.SetValidValue(value, "PRJ_MediaHostDir_REF");
                    ReportPropertyChanged("PRJ_MediaHostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRJ_MediaHostDir_REF;

        /// <summary>
        /// PRJ_MediaNaming is free text and the last of the PRJ_Media group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_MediaNaming
        {
            get { return _PRJ_MediaNaming; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_MediaNaming");
                    _PRJ_MediaNaming = StructuralObject.SetValidValue(value, true, "PRJ_MediaNaming");
                    ReportPropertyChanged("PRJ_MediaNaming");
                }
            }
        }
        private global::System.String _PRJ_MediaNaming;

        /// <summary>
        /// PRJ_WebLink is stored as a plain string; this class does not validate it as a URI.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_WebLink
        {
            get { return _PRJ_WebLink; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_WebLink");
                    _PRJ_WebLink = StructuralObject.SetValidValue(value, true, "PRJ_WebLink");
                    ReportPropertyChanged("PRJ_WebLink");
                }
            }
        }
        private global::System.String _PRJ_WebLink;

        /// <summary>
        /// PRJ_Control is a Nullable&lt;long&gt;, so it can hold values beyond the range of Int32.
        /// Lifted operators apply, so PRJ_Control + 1 is null while the property is unset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> PRJ_Control
        {
            get { return _PRJ_Control; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Control");
                    _PRJ_Control = StructuralObject.SetValidValue(value, "PRJ_Control");
                    ReportPropertyChanged("PRJ_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _PRJ_Control;

        /// <summary>
        /// PRJ_SysData is a Nullable&lt;decimal&gt; scalar with no interpretation here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PRJ_SysData
        {
            get { return _PRJ_SysData; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_SysData");
                    _PRJ_SysData = StructuralObject.SetValidValue(value, "PRJ_SysData");
                    ReportPropertyChanged("PRJ_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PRJ_SysData;

        /// <summary>
        /// PRJ_SysControl is a Nullable&lt;long&gt;, like PRJ_Control, and is independent of it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> PRJ_SysControl
        {
            get { return _PRJ_SysControl; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_SysControl");
                    _PRJ_SysControl = StructuralObject.SetValidValue(value, "PRJ_SysControl");
                    ReportPropertyChanged("PRJ_SysControl");
                }
            }
        }
        private Nullable<global::System.Int64> _PRJ_SysControl;

        /// <summary>
        /// PRJ_Deleted is a Nullable&lt;DateTime&gt;. Nothing in this class reads it or filters on
        /// it, so projects with a value here are loaded and tracked like any others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRJ_Deleted
        {
            get { return _PRJ_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_Deleted");
                    _PRJ_Deleted = StructuralObject.SetValidValue(value, "PRJ_Deleted");
                    ReportPropertyChanged("PRJ_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRJ_Deleted;

        /// <summary>
        /// PRJ_TimeStamp is an ordinary nullable date. This class does not set it automatically; it
        /// changes only when a caller assigns it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRJ_TimeStamp
        {
            get { return _PRJ_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_TimeStamp");
                    _PRJ_TimeStamp = StructuralObject.SetValidValue(value, "PRJ_TimeStamp");
                    ReportPropertyChanged("PRJ_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRJ_TimeStamp;

        /// <summary>
        /// PRJ_SystemID is a plain string and is unrelated to the PRJ_PK key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRJ_SystemID
        {
            get { return _PRJ_SystemID; }
            set
            {
                {
                    ReportPropertyChanging("PRJ_SystemID");
                    _PRJ_SystemID = StructuralObject.SetValidValue(value, true, "PRJ_SystemID");
                    ReportPropertyChanged("PRJ_SystemID");
                }
            }
        }
        private global::System.String _PRJ_SystemID;

        /// <summary>
        /// NODE is the collection end of the FK_NODE_PROJECT relationship. XmlIgnore and SoapIgnore
        /// leave it out of XML and SOAP serialization, while DataMember keeps it in DataContract
        /// serialization, where IsReference=true on the class lets reference cycles between related
        /// entities serialize.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODE_PROJECT", "NODE")]
        public EntityCollection<NODE> NODE
        {
            // Asks the relationship manager on each read. The manager creates the EntityCollection
            // on the first request and returns the same instance afterwards. It holds only the
            // NODE entities that have been loaded or added, and calling Load on it fetches rows
            // from the database. The relationship and role strings must match the names in the
            // attribute above.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODE>("WCUSERModel.FK_NODE_PROJECT", "NODE"); }
            set
            {
                // A null value is ignored, so assigning null never removes the existing
                // collection. A non-null collection is handed to InitializeRelatedCollection,
                // which adopts it as this end of the relationship; this is how DataContract
                // deserialization restores the property.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODE>("WCUSERModel.FK_NODE_PROJECT", "NODE", value);
                }
            }
        }

        /// <summary>
        /// PROJECTPX is the collection end of FK_PROJECTPX_PROJECT, with the same serialization
        /// attributes as NODE. Adding an entity to this collection relates it to this project, and
        /// the relationship manager also updates the other end of the relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_PROJECTPX_PROJECT", "PROJECTPX")]
        public EntityCollection<PROJECTPX> PROJECTPX
        {
            // Returns the cached EntityCollection for the FK_PROJECTPX_PROJECT relationship and
            // the PROJECTPX role. Its contents depend on what has been loaded or attached, so an
            // empty collection does not by itself mean that no rows exist in the database.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PROJECTPX>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECTPX"); }
            set
            {
                // The null check gives this setter the same rule as the NODE setter: only a real
                // collection is passed to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PROJECTPX>("WCUSERModel.FK_PROJECTPX_PROJECT", "PROJECTPX", value);
                }
            }
        }

        /// <summary>
        /// PROJHIST is the collection end of FK_PROJHIST_PROJECT. As with the other navigation
        /// properties, it is excluded from XML and SOAP serialization and included in DataContract
        /// serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_PROJHIST_PROJECT", "PROJHIST")]
        public EntityCollection<PROJHIST> PROJHIST
        {
            // Uses the strings "WCUSERModel.FK_PROJHIST_PROJECT" and "PROJHIST". If they were
            // renamed in the model but not here, this lookup would fail at runtime rather than at
            // compile time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PROJHIST>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJHIST"); }
            set
            {
                // Skips null and otherwise initializes the PROJHIST end from the supplied
                // collection, in the same way as the setters above.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PROJHIST>("WCUSERModel.FK_PROJHIST_PROJECT", "PROJHIST", value);
                }
            }
        }

        /// <summary>
        /// SECTION is the last navigation property: the collection end of FK_SECTION_PROJECT, with
        /// the same attributes as the other three.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_PROJECT", "SECTION")]
        public EntityCollection<SECTION> SECTION
        {
            // Returns the cached EntityCollection of SECTION entities for this project. Reading it
            // repeatedly returns the same instance rather than building a new one each time.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECTION>("WCUSERModel.FK_SECTION_PROJECT", "SECTION"); }
            set
            {
                // A null value is ignored. A non-null collection becomes the SECTION end through
                // InitializeRelatedCollection, which completes the deserialization path that all
                // four navigation setters share.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECTION>("WCUSERModel.FK_SECTION_PROJECT", "SECTION", value);
                }
            }
        }
    }
}
