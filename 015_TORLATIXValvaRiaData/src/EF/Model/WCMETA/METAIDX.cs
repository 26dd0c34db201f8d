// Entity Framework entity class of the WCMETA model (table METAIDX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="METAIDX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class METAIDX : EntityObject
    {
        /// <summary>
        /// The one key property: EntityKeyProperty=true makes this Guid the identity by which the
        /// object context tracks METAIDX instances. Two instances with the same MI_PK cannot be
        /// attached to one context together, and key lookups compare against this value.
        /// IsNullable=false matches the non-nullable Guid type, so no null can ever be assigned
        /// here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MI_PK
        {
            // The getter returns the backing field as it is; reading the key never goes through
            // the change tracker.
            get { return _MI_PK; }
            set
            {
                // This is the only setter in the class that compares before writing, and for the
                // key that matters. The change tracker refuses a key modification on an entity it
                // tracks in a state other than Added. With this check, writing back the Guid the
                // instance already holds makes no tracker call and does not throw.
                if (_MI_PK != value)
                {
                    // ReportPropertyChanging must run before the field changes, so
                    // PropertyChanging handlers and the tracker still see the old value. EF throws
                    // InvalidOperationException when ReportPropertyChanged for a property arrives
                    // without this call first. The literal must equal the property's own name,
                    // because nothing derives it from the property.
                    ReportPropertyChanging("MI_PK");
                    // The Guid overload of SetValidValue has no null case and returns the value it
                    // is given, so this assignment stores the new key unchanged.
                    _MI_PK = StructuralObject.SetValidValue(value, "MI_PK");
                    // This runs after the write, so a PropertyChanged handler that reads MI_PK
                    // gets the new Guid, not the old one.
                    ReportPropertyChanged("MI_PK");
                }
            }
        }
        /// <summary>
        /// The class is marked [Serializable], so binary serialization reads and writes this
        /// private field directly. A deserialized instance gets its key without passing through the
        /// setter and without raising notifications.
        /// </summary>
        private global::System.Guid _MI_PK;

        /// <summary>
        /// This is the first of nine string slots, MI_ObjectIdx1 through MI_ObjectIdx9, which
        /// differ only in their names. IsNullable=true in the attribute agrees with the true passed
        /// to SetValidValue below, and the two have to stay in step. The attribute describes the
        /// model, while the argument decides whether this setter throws on null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx1
        {
            get { return _MI_ObjectIdx1; }
            // From here on no setter tests for equality. Assigning a value the property already
            // holds still raises PropertyChanging and PropertyChanged and still makes both tracker
            // calls.
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx1");
                    // With isNullable true, the string overload returns the value unchanged, null
                    // included; passing false would make a null assignment throw
                    // ConstraintException. No trimming, case change or length check happens here,
                    // so the text the caller assigns is the text stored in the field.
                    _MI_ObjectIdx1 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx1");
                    ReportPropertyChanged("MI_ObjectIdx1");
                }
            }
        }
        /// <summary>
        /// A new instance starts with null here, which the nullable mapping accepts, so an
        /// unassigned slot is written as null when the entity is saved.
        /// </summary>
        private global::System.String _MI_ObjectIdx1;

        /// <summary>
        /// This has the same shape as MI_ObjectIdx1, and null passes through SetValidValue
        /// untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx2
        {
            get { return _MI_ObjectIdx2; }
            set
            {
                {
                    // The three calls keep the order used in every setter of the class: announce
                    // the change, write the field, then confirm it.
                    ReportPropertyChanging("MI_ObjectIdx2");
                    _MI_ObjectIdx2 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx2");
                    ReportPropertyChanged("MI_ObjectIdx2");
                }
            }
        }
        private global::System.String _MI_ObjectIdx2;

        /// <summary>
        /// Each setter spells out its own name in three string literals, so renaming this property
        /// means changing all three here by hand.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx3
        {
            get { return _MI_ObjectIdx3; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx3");
                    _MI_ObjectIdx3 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx3");
                    ReportPropertyChanged("MI_ObjectIdx3");
                }
            }
        }
        private global::System.String _MI_ObjectIdx3;

        /// <summary>
        /// Like its neighbours, this fourth string slot has no default value other than null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx4
        {
            get { return _MI_ObjectIdx4; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx4");
                    _MI_ObjectIdx4 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx4");
                    ReportPropertyChanged("MI_ObjectIdx4");
                }
            }
        }
        private global::System.String _MI_ObjectIdx4;

        /// <summary>
        /// Nothing ties this fifth slot's value to the other numbered slots, so any subset of them
        /// may be filled.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx5
        {
            get { return _MI_ObjectIdx5; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx5");
                    _MI_ObjectIdx5 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx5");
                    ReportPropertyChanged("MI_ObjectIdx5");
                }
            }
        }
        private global::System.String _MI_ObjectIdx5;

        /// <summary>
        /// The setter does not check whether lower-numbered slots are filled first, so slot six may
        /// hold text while slot one is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx6
        {
            get { return _MI_ObjectIdx6; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx6");
                    _MI_ObjectIdx6 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx6");
                    ReportPropertyChanged("MI_ObjectIdx6");
                }
            }
        }
        private global::System.String _MI_ObjectIdx6;

        /// <summary>
        /// This seventh numbered slot follows the same null rule and notification order as
        /// MI_ObjectIdx1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx7
        {
            get { return _MI_ObjectIdx7; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx7");
                    _MI_ObjectIdx7 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx7");
                    ReportPropertyChanged("MI_ObjectIdx7");
                }
            }
        }
        private global::System.String _MI_ObjectIdx7;

        /// <summary>
        /// This setter raises both notifications even when the assigned text equals the current
        /// text.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx8
        {
            get { return _MI_ObjectIdx8; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx8");
                    _MI_ObjectIdx8 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx8");
                    ReportPropertyChanged("MI_ObjectIdx8");
                }
            }
        }
        private global::System.String _MI_ObjectIdx8;

        /// <summary>
        /// This is the last of the nine numbered object strings; the lettered slots that follow
        /// hold typed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdx9
        {
            get { return _MI_ObjectIdx9; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdx9");
                    _MI_ObjectIdx9 = StructuralObject.SetValidValue(value, true, "MI_ObjectIdx9");
                    ReportPropertyChanged("MI_ObjectIdx9");
                }
            }
        }
        private global::System.String _MI_ObjectIdx9;

        /// <summary>
        /// This is the first typed slot of the object group, a nullable DateTime, and letters do
        /// not fix a type across groups. MI_ObjectIdxA and MI_InspIdxA are DateTimes, while
        /// MI_ObsIdxA and MI_JobPosIdxA are Int32. Copying slots between groups by letter therefore
        /// needs a conversion in some cases.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_ObjectIdxA
        {
            get { return _MI_ObjectIdxA; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdxA");
                    // The nullable DateTime overload returns its argument as given: null clears
                    // the slot, and a date is stored with whatever Kind the caller supplied.
                    _MI_ObjectIdxA = StructuralObject.SetValidValue(value, "MI_ObjectIdxA");
                    ReportPropertyChanged("MI_ObjectIdxA");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_ObjectIdxA;

        /// <summary>
        /// This slot is a nullable Int32 at letter B, while MI_InspIdxB holds a DateTime at the
        /// same letter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_ObjectIdxB
        {
            get { return _MI_ObjectIdxB; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdxB");
                    // For nullable value types SetValidValue performs no check and returns the
                    // value, so assigning null here is as valid as assigning a number.
                    _MI_ObjectIdxB = StructuralObject.SetValidValue(value, "MI_ObjectIdxB");
                    ReportPropertyChanged("MI_ObjectIdxB");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_ObjectIdxB;

        /// <summary>
        /// MI_ObjectIdxC and MI_ObjectIdxD are both nullable Decimals. The setter neither rounds
        /// nor rescales, so a value such as 12.345 reaches the field with all three decimals.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_ObjectIdxC
        {
            get { return _MI_ObjectIdxC; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdxC");
                    _MI_ObjectIdxC = StructuralObject.SetValidValue(value, "MI_ObjectIdxC");
                    ReportPropertyChanged("MI_ObjectIdxC");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_ObjectIdxC;

        /// <summary>
        /// This second Decimal slot of the object group has no link to MI_ObjectIdxC beyond sharing
        /// its type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_ObjectIdxD
        {
            get { return _MI_ObjectIdxD; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdxD");
                    _MI_ObjectIdxD = StructuralObject.SetValidValue(value, "MI_ObjectIdxD");
                    ReportPropertyChanged("MI_ObjectIdxD");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_ObjectIdxD;

        /// <summary>
        /// This closes the object group's slots with a string. Each of the four groups here
        /// (Object, Insp, Obs and JobPos) has one such ...IdxM string after its lettered slots.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObjectIdxM
        {
            get { return _MI_ObjectIdxM; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectIdxM");
                    _MI_ObjectIdxM = StructuralObject.SetValidValue(value, true, "MI_ObjectIdxM");
                    ReportPropertyChanged("MI_ObjectIdxM");
                }
            }
        }
        private global::System.String _MI_ObjectIdxM;

        /// <summary>
        /// This nullable Guid is paired by name with MI_Object_REF. The setter stores the raw Guid:
        /// nothing here resolves it, checks that a matching row exists, or keeps it in step with
        /// MI_Object_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_ObjectTableDir_REF
        {
            get { return _MI_ObjectTableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObjectTableDir_REF");
                    _MI_ObjectTableDir_REF = StructuralObject.SetValidValue(value, "MI_ObjectTableDir_REF");
                    ReportPropertyChanged("MI_ObjectTableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_ObjectTableDir_REF;

        /// <summary>
        /// This reference is set on its own, independent of MI_ObjectTableDir_REF; null is accepted
        /// and leaves the reference empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_Object_REF
        {
            get { return _MI_Object_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_Object_REF");
                    _MI_Object_REF = StructuralObject.SetValidValue(value, "MI_Object_REF");
                    ReportPropertyChanged("MI_Object_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_Object_REF;

        /// <summary>
        /// This starts the Insp group, which repeats the object layout of nine numbered strings but
        /// changes the lettered types: A and B are DateTime, C is Int32 and D is Decimal.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx1
        {
            get { return _MI_InspIdx1; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx1");
                    // The same string rule as in the object slots applies: null is stored, and
                    // nothing is trimmed or shortened.
                    _MI_InspIdx1 = StructuralObject.SetValidValue(value, true, "MI_InspIdx1");
                    ReportPropertyChanged("MI_InspIdx1");
                }
            }
        }
        private global::System.String _MI_InspIdx1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx2
        {
            get { return _MI_InspIdx2; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx2");
                    _MI_InspIdx2 = StructuralObject.SetValidValue(value, true, "MI_InspIdx2");
                    ReportPropertyChanged("MI_InspIdx2");
                }
            }
        }
        private global::System.String _MI_InspIdx2;

        /// <summary>
        /// This third Insp string is stored exactly as assigned, and assigning its current value
        /// again still raises both notifications.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx3
        {
            get { return _MI_InspIdx3; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx3");
                    _MI_InspIdx3 = StructuralObject.SetValidValue(value, true, "MI_InspIdx3");
                    ReportPropertyChanged("MI_InspIdx3");
                }
            }
        }
        private global::System.String _MI_InspIdx3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx4
        {
            get { return _MI_InspIdx4; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx4");
                    _MI_InspIdx4 = StructuralObject.SetValidValue(value, true, "MI_InspIdx4");
                    ReportPropertyChanged("MI_InspIdx4");
                }
            }
        }
        private global::System.String _MI_InspIdx4;

        /// <summary>
        /// The Insp group and the object group each have nine numbered strings, while Obs and
        /// JobPos have five.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx5
        {
            get { return _MI_InspIdx5; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx5");
                    _MI_InspIdx5 = StructuralObject.SetValidValue(value, true, "MI_InspIdx5");
                    ReportPropertyChanged("MI_InspIdx5");
                }
            }
        }
        private global::System.String _MI_InspIdx5;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx6
        {
            get { return _MI_InspIdx6; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx6");
                    _MI_InspIdx6 = StructuralObject.SetValidValue(value, true, "MI_InspIdx6");
                    ReportPropertyChanged("MI_InspIdx6");
                }
            }
        }
        private global::System.String _MI_InspIdx6;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx7
        {
            get { return _MI_InspIdx7; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx7");
                    _MI_InspIdx7 = StructuralObject.SetValidValue(value, true, "MI_InspIdx7");
                    ReportPropertyChanged("MI_InspIdx7");
                }
            }
        }
        private global::System.String _MI_InspIdx7;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx8
        {
            get { return _MI_InspIdx8; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx8");
                    _MI_InspIdx8 = StructuralObject.SetValidValue(value, true, "MI_InspIdx8");
                    ReportPropertyChanged("MI_InspIdx8");
                }
            }
        }
        private global::System.String _MI_InspIdx8;

        /// <summary>
        /// This ninth Insp string is the last numbered one in its group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdx9
        {
            get { return _MI_InspIdx9; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdx9");
                    _MI_InspIdx9 = StructuralObject.SetValidValue(value, true, "MI_InspIdx9");
                    ReportPropertyChanged("MI_InspIdx9");
                }
            }
        }
        private global::System.String _MI_InspIdx9;

        /// <summary>
        /// This is one of two nullable DateTime slots in this group, A and B; the object group has
        /// a DateTime only at A.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_InspIdxA
        {
            get { return _MI_InspIdxA; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdxA");
                    _MI_InspIdxA = StructuralObject.SetValidValue(value, "MI_InspIdxA");
                    ReportPropertyChanged("MI_InspIdxA");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_InspIdxA;

        /// <summary>
        /// The setter does not compare this date with MI_InspIdxA, so B may be earlier than A,
        /// equal to it, or set while A is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_InspIdxB
        {
            get { return _MI_InspIdxB; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdxB");
                    _MI_InspIdxB = StructuralObject.SetValidValue(value, "MI_InspIdxB");
                    ReportPropertyChanged("MI_InspIdxB");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_InspIdxB;

        /// <summary>
        /// Int32 sits at letter C in this group, whereas the object group keeps its Int32 at B and
        /// its Decimals at C and D.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_InspIdxC
        {
            get { return _MI_InspIdxC; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdxC");
                    _MI_InspIdxC = StructuralObject.SetValidValue(value, "MI_InspIdxC");
                    ReportPropertyChanged("MI_InspIdxC");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_InspIdxC;

        /// <summary>
        /// This is the single Decimal slot of the Insp group, returned unchanged by SetValidValue,
        /// null included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_InspIdxD
        {
            get { return _MI_InspIdxD; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdxD");
                    _MI_InspIdxD = StructuralObject.SetValidValue(value, "MI_InspIdxD");
                    ReportPropertyChanged("MI_InspIdxD");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_InspIdxD;

        /// <summary>
        /// This string closes the Insp group's slots; null is allowed and stored as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_InspIdxM
        {
            get { return _MI_InspIdxM; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspIdxM");
                    _MI_InspIdxM = StructuralObject.SetValidValue(value, true, "MI_InspIdxM");
                    ReportPropertyChanged("MI_InspIdxM");
                }
            }
        }
        private global::System.String _MI_InspIdxM;

        /// <summary>
        /// This nullable Guid is paired by name with MI_Insp_REF; as with the object pair, the two
        /// are set separately and never checked against each other here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_InspTableDir_REF
        {
            get { return _MI_InspTableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_InspTableDir_REF");
                    _MI_InspTableDir_REF = StructuralObject.SetValidValue(value, "MI_InspTableDir_REF");
                    ReportPropertyChanged("MI_InspTableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_InspTableDir_REF;

        /// <summary>
        /// The setter stores whatever Guid is assigned, or null, without looking it up.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_Insp_REF
        {
            get { return _MI_Insp_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_Insp_REF");
                    _MI_Insp_REF = StructuralObject.SetValidValue(value, "MI_Insp_REF");
                    ReportPropertyChanged("MI_Insp_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_Insp_REF;

        /// <summary>
        /// The Obs group has five numbered strings, MI_ObsIdx1 to MI_ObsIdx5, followed by an Int32
        /// at A and Decimals at B, C and D.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdx1
        {
            get { return _MI_ObsIdx1; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdx1");
                    _MI_ObsIdx1 = StructuralObject.SetValidValue(value, true, "MI_ObsIdx1");
                    ReportPropertyChanged("MI_ObsIdx1");
                }
            }
        }
        private global::System.String _MI_ObsIdx1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdx2
        {
            get { return _MI_ObsIdx2; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdx2");
                    _MI_ObsIdx2 = StructuralObject.SetValidValue(value, true, "MI_ObsIdx2");
                    ReportPropertyChanged("MI_ObsIdx2");
                }
            }
        }
        private global::System.String _MI_ObsIdx2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdx3
        {
            get { return _MI_ObsIdx3; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdx3");
                    _MI_ObsIdx3 = StructuralObject.SetValidValue(value, true, "MI_ObsIdx3");
                    ReportPropertyChanged("MI_ObsIdx3");
                }
            }
        }
        private global::System.String _MI_ObsIdx3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdx4
        {
            get { return _MI_ObsIdx4; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdx4");
                    _MI_ObsIdx4 = StructuralObject.SetValidValue(value, true, "MI_ObsIdx4");
                    ReportPropertyChanged("MI_ObsIdx4");
                }
            }
        }
        private global::System.String _MI_ObsIdx4;

        /// <summary>
        /// This fifth numbered Obs string is the last one in its group; no MI_ObsIdx6 to MI_ObsIdx9
        /// are declared here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdx5
        {
            get { return _MI_ObsIdx5; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdx5");
                    _MI_ObsIdx5 = StructuralObject.SetValidValue(value, true, "MI_ObsIdx5");
                    ReportPropertyChanged("MI_ObsIdx5");
                }
            }
        }
        private global::System.String _MI_ObsIdx5;

        /// <summary>
        /// This slot holds an Int32 at letter A, so a value read from MI_ObjectIdxA, which is a
        /// DateTime, cannot be assigned here without conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_ObsIdxA
        {
            get { return _MI_ObsIdxA; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdxA");
                    _MI_ObsIdxA = StructuralObject.SetValidValue(value, "MI_ObsIdxA");
                    ReportPropertyChanged("MI_ObsIdxA");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_ObsIdxA;

        /// <summary>
        /// This is the first of three nullable Decimal slots, B to D; SetValidValue returns each
        /// value unchanged, including null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_ObsIdxB
        {
            get { return _MI_ObsIdxB; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdxB");
                    _MI_ObsIdxB = StructuralObject.SetValidValue(value, "MI_ObsIdxB");
                    ReportPropertyChanged("MI_ObsIdxB");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_ObsIdxB;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_ObsIdxC
        {
            get { return _MI_ObsIdxC; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdxC");
                    _MI_ObsIdxC = StructuralObject.SetValidValue(value, "MI_ObsIdxC");
                    ReportPropertyChanged("MI_ObsIdxC");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_ObsIdxC;

        /// <summary>
        /// This last Decimal of the Obs group has no rounding or range check in its setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_ObsIdxD
        {
            get { return _MI_ObsIdxD; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdxD");
                    _MI_ObsIdxD = StructuralObject.SetValidValue(value, "MI_ObsIdxD");
                    ReportPropertyChanged("MI_ObsIdxD");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_ObsIdxD;

        /// <summary>
        /// This string closes the Obs group's slots, and its setter accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ObsIdxM
        {
            get { return _MI_ObsIdxM; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsIdxM");
                    _MI_ObsIdxM = StructuralObject.SetValidValue(value, true, "MI_ObsIdxM");
                    ReportPropertyChanged("MI_ObsIdxM");
                }
            }
        }
        private global::System.String _MI_ObsIdxM;

        /// <summary>
        /// This nullable Guid is paired by name with MI_Obs_REF, and its setter stores the value
        /// without any check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_ObsTableDir_REF
        {
            get { return _MI_ObsTableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_ObsTableDir_REF");
                    _MI_ObsTableDir_REF = StructuralObject.SetValidValue(value, "MI_ObsTableDir_REF");
                    ReportPropertyChanged("MI_ObsTableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_ObsTableDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_Obs_REF
        {
            get { return _MI_Obs_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_Obs_REF");
                    _MI_Obs_REF = StructuralObject.SetValidValue(value, "MI_Obs_REF");
                    ReportPropertyChanged("MI_Obs_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_Obs_REF;

        /// <summary>
        /// The project fields start here: MI_ProjDir_REF and MI_Project_REF are nullable Guids,
        /// followed by two strings and two Int64 values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_ProjDir_REF
        {
            get { return _MI_ProjDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_ProjDir_REF");
                    _MI_ProjDir_REF = StructuralObject.SetValidValue(value, "MI_ProjDir_REF");
                    ReportPropertyChanged("MI_ProjDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_ProjDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_Project_REF
        {
            get { return _MI_Project_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_Project_REF");
                    _MI_Project_REF = StructuralObject.SetValidValue(value, "MI_Project_REF");
                    ReportPropertyChanged("MI_Project_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_Project_REF;

        /// <summary>
        /// The version is kept as a nullable string, exactly as assigned, and no parsing happens.
        /// If two values are compared as strings, "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ProjectVersion
        {
            get { return _MI_ProjectVersion; }
            set
            {
                {
                    ReportPropertyChanging("MI_ProjectVersion");
                    _MI_ProjectVersion = StructuralObject.SetValidValue(value, true, "MI_ProjectVersion");
                    ReportPropertyChanged("MI_ProjectVersion");
                }
            }
        }
        private global::System.String _MI_ProjectVersion;

        /// <summary>
        /// This is free text stored unchanged, with null allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ProjectType
        {
            get { return _MI_ProjectType; }
            set
            {
                {
                    ReportPropertyChanging("MI_ProjectType");
                    _MI_ProjectType = StructuralObject.SetValidValue(value, true, "MI_ProjectType");
                    ReportPropertyChanged("MI_ProjectType");
                }
            }
        }
        private global::System.String _MI_ProjectType;

        /// <summary>
        /// This is a nullable Int64, as is MI_ProjectStatus, so values beyond the Int32 range, such
        /// as 3000000000, fit without overflow.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> MI_ProjectUsage
        {
            get { return _MI_ProjectUsage; }
            set
            {
                {
                    ReportPropertyChanging("MI_ProjectUsage");
                    _MI_ProjectUsage = StructuralObject.SetValidValue(value, "MI_ProjectUsage");
                    ReportPropertyChanged("MI_ProjectUsage");
                }
            }
        }
        private Nullable<global::System.Int64> _MI_ProjectUsage;

        /// <summary>
        /// The setter accepts any long or null and checks no range.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> MI_ProjectStatus
        {
            get { return _MI_ProjectStatus; }
            set
            {
                {
                    ReportPropertyChanging("MI_ProjectStatus");
                    _MI_ProjectStatus = StructuralObject.SetValidValue(value, "MI_ProjectStatus");
                    ReportPropertyChanged("MI_ProjectStatus");
                }
            }
        }
        private Nullable<global::System.Int64> _MI_ProjectStatus;

        /// <summary>
        /// From MI_DatabaseKey through MI_HostDir_REF come nine strings, one Int32, one Boolean and
        /// one Guid, each of them nullable.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_DatabaseKey
        {
            get { return _MI_DatabaseKey; }
            set
            {
                {
                    ReportPropertyChanging("MI_DatabaseKey");
                    _MI_DatabaseKey = StructuralObject.SetValidValue(value, true, "MI_DatabaseKey");
                    ReportPropertyChanged("MI_DatabaseKey");
                }
            }
        }
        private global::System.String _MI_DatabaseKey;

        /// <summary>
        /// This value is stored as plain text; the setter does not limit it to a set of known
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_DatabaseType
        {
            get { return _MI_DatabaseType; }
            set
            {
                {
                    ReportPropertyChanging("MI_DatabaseType");
                    _MI_DatabaseType = StructuralObject.SetValidValue(value, true, "MI_DatabaseType");
                    ReportPropertyChanged("MI_DatabaseType");
                }
            }
        }
        private global::System.String _MI_DatabaseType;

        /// <summary>
        /// This nullable Int32 accepts any integer, so which values are meaningful is left to the
        /// code that reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_Authentication
        {
            get { return _MI_Authentication; }
            set
            {
                {
                    ReportPropertyChanging("MI_Authentication");
                    // No value is mapped or translated before the write; the integer the caller
                    // passes is the one stored.
                    _MI_Authentication = StructuralObject.SetValidValue(value, "MI_Authentication");
                    ReportPropertyChanged("MI_Authentication");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_Authentication;

        /// <summary>
        /// This nullable string is taken as given; no normalisation or validation of its form
        /// happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_ServerOrPath
        {
            get { return _MI_ServerOrPath; }
            set
            {
                {
                    ReportPropertyChanging("MI_ServerOrPath");
                    _MI_ServerOrPath = StructuralObject.SetValidValue(value, true, "MI_ServerOrPath");
                    ReportPropertyChanged("MI_ServerOrPath");
                }
            }
        }
        private global::System.String _MI_ServerOrPath;

        /// <summary>
        /// The port is typed as a string rather than a number, so the setter accepts text such as
        /// "abc" as readily as digits. Code that needs a number has to parse it and handle a failed
        /// parse.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_Port
        {
            get { return _MI_Port; }
            set
            {
                {
                    ReportPropertyChanging("MI_Port");
                    _MI_Port = StructuralObject.SetValidValue(value, true, "MI_Port");
                    ReportPropertyChanged("MI_Port");
                }
            }
        }
        private global::System.String _MI_Port;

        /// <summary>
        /// This nullable string is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_Service
        {
            get { return _MI_Service; }
            set
            {
                {
                    ReportPropertyChanging("MI_Service");
                    _MI_Service = StructuralObject.SetValidValue(value, true, "MI_Service");
                    ReportPropertyChanged("MI_Service");
                }
            }
        }
        private global::System.String _MI_Service;

        /// <summary>
        /// Both null and any text are accepted here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_Database
        {
            get { return _MI_Database; }
            set
            {
                {
                    ReportPropertyChanging("MI_Database");
                    _MI_Database = StructuralObject.SetValidValue(value, true, "MI_Database");
                    ReportPropertyChanged("MI_Database");
                }
            }
        }
        private global::System.String _MI_Database;

        /// <summary>
        /// This option string is stored without any parsing into parts.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_DatabaseOption
        {
            get { return _MI_DatabaseOption; }
            set
            {
                {
                    ReportPropertyChanging("MI_DatabaseOption");
                    _MI_DatabaseOption = StructuralObject.SetValidValue(value, true, "MI_DatabaseOption");
                    ReportPropertyChanged("MI_DatabaseOption");
                }
            }
        }
        private global::System.String _MI_DatabaseOption;

        /// <summary>
        /// This nullable string is stored without transformation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_User
        {
            get { return _MI_User; }
            set
            {
                {
                    ReportPropertyChanging("MI_User");
                    _MI_User = StructuralObject.SetValidValue(value, true, "MI_User");
                    ReportPropertyChanged("MI_User");
                }
            }
        }
        private global::System.String _MI_User;

        /// <summary>
        /// The setter stores the string exactly as given and does not consult MI_Encrypted, which
        /// is a separate property set on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_Password
        {
            get { return _MI_Password; }
            set
            {
                {
                    ReportPropertyChanging("MI_Password");
                    _MI_Password = StructuralObject.SetValidValue(value, true, "MI_Password");
                    ReportPropertyChanged("MI_Password");
                }
            }
        }
        private global::System.String _MI_Password;

        /// <summary>
        /// This nullable Boolean has three states: true, false and null. A bare if on this property
        /// does not compile, so callers compare it with true or use GetValueOrDefault, which turns
        /// null into false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MI_Encrypted
        {
            get { return _MI_Encrypted; }
            set
            {
                {
                    ReportPropertyChanging("MI_Encrypted");
                    _MI_Encrypted = StructuralObject.SetValidValue(value, "MI_Encrypted");
                    ReportPropertyChanged("MI_Encrypted");
                }
            }
        }
        private Nullable<global::System.Boolean> _MI_Encrypted;

        /// <summary>
        /// This nullable Guid is stored without a check, like the other Guid references.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_HostDir_REF
        {
            get { return _MI_HostDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_HostDir_REF");
                    _MI_HostDir_REF = StructuralObject.SetValidValue(value, "MI_HostDir_REF");
                    ReportPropertyChanged("MI_HostDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_HostDir_REF;

        /// <summary>
        /// This is a nullable Int64, and the setter applies no range or bit checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> MI_Control
        {
            get { return _MI_Control; }
            set
            {
                {
                    ReportPropertyChanging("MI_Control");
                    // Null is a valid assignment here and clears the value.
                    _MI_Control = StructuralObject.SetValidValue(value, "MI_Control");
                    ReportPropertyChanged("MI_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _MI_Control;

        /// <summary>
        /// This nullable string is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_FromSource
        {
            get { return _MI_FromSource; }
            set
            {
                {
                    ReportPropertyChanging("MI_FromSource");
                    _MI_FromSource = StructuralObject.SetValidValue(value, true, "MI_FromSource");
                    ReportPropertyChanged("MI_FromSource");
                }
            }
        }
        private global::System.String _MI_FromSource;

        /// <summary>
        /// MI_IndexCreated and MI_IndexUpdated are nullable DateTimes that their setters only
        /// store; neither stamps the current time, so a caller that wants one must assign it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_IndexCreated
        {
            get { return _MI_IndexCreated; }
            set
            {
                {
                    ReportPropertyChanging("MI_IndexCreated");
                    _MI_IndexCreated = StructuralObject.SetValidValue(value, "MI_IndexCreated");
                    ReportPropertyChanged("MI_IndexCreated");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_IndexCreated;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_IndexUpdated
        {
            get { return _MI_IndexUpdated; }
            set
            {
                {
                    ReportPropertyChanging("MI_IndexUpdated");
                    // Assigning MI_IndexUpdated does not touch MI_IndexCreated, so no order
                    // between the two dates is enforced.
                    _MI_IndexUpdated = StructuralObject.SetValidValue(value, "MI_IndexUpdated");
                    ReportPropertyChanged("MI_IndexUpdated");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_IndexUpdated;

        /// <summary>
        /// This nullable Boolean, like MI_OnReIndex, treats null as a third state distinct from
        /// false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MI_IndexActiv
        {
            get { return _MI_IndexActiv; }
            set
            {
                {
                    ReportPropertyChanging("MI_IndexActiv");
                    _MI_IndexActiv = StructuralObject.SetValidValue(value, "MI_IndexActiv");
                    ReportPropertyChanged("MI_IndexActiv");
                }
            }
        }
        private Nullable<global::System.Boolean> _MI_IndexActiv;

        /// <summary>
        /// Assigning the same flag again still raises both notifications, since this setter has no
        /// equality test.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MI_OnReIndex
        {
            get { return _MI_OnReIndex; }
            set
            {
                {
                    ReportPropertyChanging("MI_OnReIndex");
                    _MI_OnReIndex = StructuralObject.SetValidValue(value, "MI_OnReIndex");
                    ReportPropertyChanged("MI_OnReIndex");
                }
            }
        }
        private Nullable<global::System.Boolean> _MI_OnReIndex;

        /// <summary>
        /// This nullable string is stored as given, and nothing here fills it automatically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_UpdatedBy
        {
            get { return _MI_UpdatedBy; }
            set
            {
                {
                    ReportPropertyChanging("MI_UpdatedBy");
                    _MI_UpdatedBy = StructuralObject.SetValidValue(value, true, "MI_UpdatedBy");
                    ReportPropertyChanged("MI_UpdatedBy");
                }
            }
        }
        private global::System.String _MI_UpdatedBy;

        /// <summary>
        /// As with MI_UpdatedBy, the value is stored unchanged and null is allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_FromWorkstation
        {
            get { return _MI_FromWorkstation; }
            set
            {
                {
                    ReportPropertyChanging("MI_FromWorkstation");
                    _MI_FromWorkstation = StructuralObject.SetValidValue(value, true, "MI_FromWorkstation");
                    ReportPropertyChanged("MI_FromWorkstation");
                }
            }
        }
        private global::System.String _MI_FromWorkstation;

        /// <summary>
        /// The other _REF properties are nullable Guids, but this one is a string, so it accepts
        /// any text and no Guid format is checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_Foreign_REF
        {
            get { return _MI_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_Foreign_REF");
                    _MI_Foreign_REF = StructuralObject.SetValidValue(value, true, "MI_Foreign_REF");
                    ReportPropertyChanged("MI_Foreign_REF");
                }
            }
        }
        private global::System.String _MI_Foreign_REF;

        /// <summary>
        /// Nothing here substitutes a default for null, so an entity without a value keeps null in
        /// this Int32 slot.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_SortOrder
        {
            get { return _MI_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MI_SortOrder");
                    _MI_SortOrder = StructuralObject.SetValidValue(value, "MI_SortOrder");
                    ReportPropertyChanged("MI_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_SortOrder;

        /// <summary>
        /// This nullable Decimal is stored with exactly the precision the caller gives it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_SysData
        {
            get { return _MI_SysData; }
            set
            {
                {
                    ReportPropertyChanging("MI_SysData");
                    _MI_SysData = StructuralObject.SetValidValue(value, "MI_SysData");
                    ReportPropertyChanged("MI_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_SysData;

        /// <summary>
        /// This holds a nullable DateTime rather than a flag. Setting it is an ordinary property
        /// change: the entity stays in the context and is not marked for deletion, and only the
        /// stored date changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_Deleted
        {
            get { return _MI_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("MI_Deleted");
                    // Assigning null here is accepted like any date and simply clears the stored
                    // value.
                    _MI_Deleted = StructuralObject.SetValidValue(value, "MI_Deleted");
                    ReportPropertyChanged("MI_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_Deleted;

        /// <summary>
        /// This is typed as a nullable DateTime, not a byte array, so it holds a date the caller
        /// assigns; the setter does not stamp it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_TimeStamp
        {
            get { return _MI_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MI_TimeStamp");
                    // The value written is the argument itself, with no conversion of time zone or
                    // Kind.
                    _MI_TimeStamp = StructuralObject.SetValidValue(value, "MI_TimeStamp");
                    ReportPropertyChanged("MI_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_TimeStamp;

        /// <summary>
        /// The JobPos group has five numbered strings, an Int32 at A, eleven Decimal slots from B
        /// through L, a string at M, three Guid references, and DateTime slots at X, Y and Z.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdx1
        {
            get { return _MI_JobPosIdx1; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdx1");
                    _MI_JobPosIdx1 = StructuralObject.SetValidValue(value, true, "MI_JobPosIdx1");
                    ReportPropertyChanged("MI_JobPosIdx1");
                }
            }
        }
        private global::System.String _MI_JobPosIdx1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdx2
        {
            get { return _MI_JobPosIdx2; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdx2");
                    _MI_JobPosIdx2 = StructuralObject.SetValidValue(value, true, "MI_JobPosIdx2");
                    ReportPropertyChanged("MI_JobPosIdx2");
                }
            }
        }
        private global::System.String _MI_JobPosIdx2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdx3
        {
            get { return _MI_JobPosIdx3; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdx3");
                    _MI_JobPosIdx3 = StructuralObject.SetValidValue(value, true, "MI_JobPosIdx3");
                    ReportPropertyChanged("MI_JobPosIdx3");
                }
            }
        }
        private global::System.String _MI_JobPosIdx3;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdx4
        {
            get { return _MI_JobPosIdx4; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdx4");
                    _MI_JobPosIdx4 = StructuralObject.SetValidValue(value, true, "MI_JobPosIdx4");
                    ReportPropertyChanged("MI_JobPosIdx4");
                }
            }
        }
        private global::System.String _MI_JobPosIdx4;

        /// <summary>
        /// This is the fifth and last numbered JobPos string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdx5
        {
            get { return _MI_JobPosIdx5; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdx5");
                    _MI_JobPosIdx5 = StructuralObject.SetValidValue(value, true, "MI_JobPosIdx5");
                    ReportPropertyChanged("MI_JobPosIdx5");
                }
            }
        }
        private global::System.String _MI_JobPosIdx5;

        /// <summary>
        /// This slot holds an Int32 at letter A, as in the Obs group; the object group has a
        /// DateTime at this letter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MI_JobPosIdxA
        {
            get { return _MI_JobPosIdxA; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxA");
                    _MI_JobPosIdxA = StructuralObject.SetValidValue(value, "MI_JobPosIdxA");
                    ReportPropertyChanged("MI_JobPosIdxA");
                }
            }
        }
        private Nullable<global::System.Int32> _MI_JobPosIdxA;

        /// <summary>
        /// This is the first of eleven nullable Decimal slots, MI_JobPosIdxB through MI_JobPosIdxL.
        /// They share one setter shape, and none is checked against another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxB
        {
            get { return _MI_JobPosIdxB; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxB");
                    _MI_JobPosIdxB = StructuralObject.SetValidValue(value, "MI_JobPosIdxB");
                    ReportPropertyChanged("MI_JobPosIdxB");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxB;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxC
        {
            get { return _MI_JobPosIdxC; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxC");
                    _MI_JobPosIdxC = StructuralObject.SetValidValue(value, "MI_JobPosIdxC");
                    ReportPropertyChanged("MI_JobPosIdxC");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxC;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxD
        {
            get { return _MI_JobPosIdxD; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxD");
                    _MI_JobPosIdxD = StructuralObject.SetValidValue(value, "MI_JobPosIdxD");
                    ReportPropertyChanged("MI_JobPosIdxD");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxD;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxE
        {
            get { return _MI_JobPosIdxE; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxE");
                    _MI_JobPosIdxE = StructuralObject.SetValidValue(value, "MI_JobPosIdxE");
                    ReportPropertyChanged("MI_JobPosIdxE");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxE;

        /// <summary>
        /// This Decimal slot, letter F, stores its argument unchanged, null included.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxF
        {
            get { return _MI_JobPosIdxF; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxF");
                    _MI_JobPosIdxF = StructuralObject.SetValidValue(value, "MI_JobPosIdxF");
                    ReportPropertyChanged("MI_JobPosIdxF");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxG
        {
            get { return _MI_JobPosIdxG; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxG");
                    _MI_JobPosIdxG = StructuralObject.SetValidValue(value, "MI_JobPosIdxG");
                    ReportPropertyChanged("MI_JobPosIdxG");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxG;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxH
        {
            get { return _MI_JobPosIdxH; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxH");
                    _MI_JobPosIdxH = StructuralObject.SetValidValue(value, "MI_JobPosIdxH");
                    ReportPropertyChanged("MI_JobPosIdxH");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxH;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxI
        {
            get { return _MI_JobPosIdxI; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxI");
                    _MI_JobPosIdxI = StructuralObject.SetValidValue(value, "MI_JobPosIdxI");
                    ReportPropertyChanged("MI_JobPosIdxI");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxI;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxJ
        {
            get { return _MI_JobPosIdxJ; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxJ");
                    _MI_JobPosIdxJ = StructuralObject.SetValidValue(value, "MI_JobPosIdxJ");
                    ReportPropertyChanged("MI_JobPosIdxJ");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxJ;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxK
        {
            get { return _MI_JobPosIdxK; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxK");
                    _MI_JobPosIdxK = StructuralObject.SetValidValue(value, "MI_JobPosIdxK");
                    ReportPropertyChanged("MI_JobPosIdxK");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxK;

        /// <summary>
        /// This is the last of the eleven Decimal slots.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MI_JobPosIdxL
        {
            get { return _MI_JobPosIdxL; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxL");
                    _MI_JobPosIdxL = StructuralObject.SetValidValue(value, "MI_JobPosIdxL");
                    ReportPropertyChanged("MI_JobPosIdxL");
                }
            }
        }
        private Nullable<global::System.Decimal> _MI_JobPosIdxL;

        /// <summary>
        /// This string closes the JobPos group's numbered and lettered slots.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MI_JobPosIdxM
        {
            get { return _MI_JobPosIdxM; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxM");
                    _MI_JobPosIdxM = StructuralObject.SetValidValue(value, true, "MI_JobPosIdxM");
                    ReportPropertyChanged("MI_JobPosIdxM");
                }
            }
        }
        private global::System.String _MI_JobPosIdxM;

        /// <summary>
        /// This nullable Guid is paired by name with MI_JobPos_REF, and the two are set
        /// independently.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_JobPosTableDir_REF
        {
            get { return _MI_JobPosTableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosTableDir_REF");
                    _MI_JobPosTableDir_REF = StructuralObject.SetValidValue(value, "MI_JobPosTableDir_REF");
                    ReportPropertyChanged("MI_JobPosTableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_JobPosTableDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_JobPos_REF
        {
            get { return _MI_JobPos_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPos_REF");
                    _MI_JobPos_REF = StructuralObject.SetValidValue(value, "MI_JobPos_REF");
                    ReportPropertyChanged("MI_JobPos_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_JobPos_REF;

        /// <summary>
        /// The Object, Insp, Obs and JobPos references each have a ...TableDir_REF partner, but
        /// MI_JobVar_REF has none.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MI_JobVar_REF
        {
            get { return _MI_JobVar_REF; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobVar_REF");
                    _MI_JobVar_REF = StructuralObject.SetValidValue(value, "MI_JobVar_REF");
                    ReportPropertyChanged("MI_JobVar_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MI_JobVar_REF;

        /// <summary>
        /// The letters jump from M to X here; MI_JobPosIdxX, Y and Z are nullable DateTimes, each
        /// accepting null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_JobPosIdxX
        {
            get { return _MI_JobPosIdxX; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxX");
                    _MI_JobPosIdxX = StructuralObject.SetValidValue(value, "MI_JobPosIdxX");
                    ReportPropertyChanged("MI_JobPosIdxX");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_JobPosIdxX;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_JobPosIdxY
        {
            get { return _MI_JobPosIdxY; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxY");
                    _MI_JobPosIdxY = StructuralObject.SetValidValue(value, "MI_JobPosIdxY");
                    ReportPropertyChanged("MI_JobPosIdxY");
                }
            }
        }
        private Nullable<global::System.DateTime> _MI_JobPosIdxY;

        /// <summary>
        /// The last property follows the same pattern: no equality test, then Changing, write and
        /// Changed in that order.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MI_JobPosIdxZ
        {
            get { return _MI_JobPosIdxZ; }
            set
            {
                {
                    ReportPropertyChanging("MI_JobPosIdxZ");
                    _MI_JobPosIdxZ = StructuralObject.SetValidValue(value, "MI_JobPosIdxZ");
                    ReportPropertyChanged("MI_JobPosIdxZ");
                }
            }
        }
        /// <summary>
        /// As with the other backing fields, binary serialization writes this field directly,
        /// without going through the setter.
        /// </summary>
        private Nullable<global::System.DateTime> _MI_JobPosIdxZ;
    }
}
