// Entity Framework entity class of the WCUSER model (table LS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="LS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LS : EntityObject
    {
        /// <summary>
        /// OBJ_PK is the only property whose attribute has EntityKeyProperty=true and
        /// IsNullable=false, so its value forms the EntityKey the object context uses to identify
        /// and track this row, and it cannot hold null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OBJ_PK
        {
            get { return _OBJ_PK; }
            set
            {
                // Assigning the value the key already holds skips all three calls below. For
                // example, with the key at G1, assigning G1 again does nothing, while assigning G2
                // reports Changing, writes G2 and reports Changed. Entity Framework refuses a
                // reported key change on an attached entity that is not in the Added state, so set
                // the key before the object is added or attached.
                if (_OBJ_PK != value)
                {
                    // Changing must be reported before the field is written so the change tracker
                    // can keep the original value. The string must equal the mapped property name
                    // exactly, because the tracker finds the member by that name.
                    ReportPropertyChanging("OBJ_PK");
                    // For a non-nullable Guid, SetValidValue has no null case to reject and
                    // returns the value it is given.
                    _OBJ_PK = StructuralObject.SetValidValue(value, "OBJ_PK");
                    // Reporting Changed after the write flags the property as modified in the
                    // state entry and raises PropertyChanged for any bound listener.
                    ReportPropertyChanged("OBJ_PK");
                }
            }
        }
        /// <summary>
        /// Only the setter should write this field. EntityObject change tracking relies on the
        /// Report calls, so a direct write to the field is not seen by SaveChanges.
        /// </summary>
        private global::System.Guid _OBJ_PK;

        /// <summary>
        /// A nullable, non-key Guid column. Null means no value is stored, and the column accepts
        /// null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Project_FK
        {
            get { return _OBJ_Project_FK; }
            // Unlike OBJ_PK, this setter has no comparison around its body. Every assignment,
            // including one that repeats the current value, reports Changing and Changed and flags
            // the column as modified.
            set
            {
                
                {
                    ReportPropertyChanging("OBJ_Project_FK");
                    // The Nullable<Guid> overload of SetValidValue accepts both null and non-null
                    // values, because the column allows both.
                    _OBJ_Project_FK = StructuralObject.SetValidValue(value, "OBJ_Project_FK");
                    ReportPropertyChanged("OBJ_Project_FK");
                }
            }
        }
        /// <summary>
        /// Private backing store. [Serializable] binary serialization copies this field directly
        /// and never runs the setter or its tracking calls.
        /// </summary>
        private Nullable<global::System.Guid> _OBJ_Project_FK;

        /// <summary>
        /// Another optional Guid column. In this class it is a plain scalar: assigning it neither
        /// loads nor validates the row it may point to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_TechAsst_FK
        {
            get { return _OBJ_TechAsst_FK; }
            // The setter applies no equality guard. Setting this column to the same Guid twice
            // reports two Changing/Changed pairs.
            set
            {
                
                {
                    // ReportPropertyChanging and ReportPropertyChanged have to come in this order
                    // around the write. Reversing them would record the new value as the original.
                    ReportPropertyChanging("OBJ_TechAsst_FK");
                    _OBJ_TechAsst_FK = StructuralObject.SetValidValue(value, "OBJ_TechAsst_FK");
                    ReportPropertyChanged("OBJ_TechAsst_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_TechAsst_FK;

        /// <summary>
        /// A nullable Guid column that follows the same unconditional notify, write and notify
        /// pattern as the other non-key properties.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Leg_FK
        {
            get { return _OBJ_Leg_FK; }
            set
            {
                
                {
                    // If the property is renamed, all three string literals in this setter and the
                    // name in the EDM model must change together. Otherwise the tracker cannot
                    // match the reported name to a mapped member.
                    ReportPropertyChanging("OBJ_Leg_FK");
                    _OBJ_Leg_FK = StructuralObject.SetValidValue(value, "OBJ_Leg_FK");
                    ReportPropertyChanged("OBJ_Leg_FK");
                }
            }
        }
        /// <summary>
        /// The default is null until a value is loaded or assigned, because the field is a
        /// Nullable&lt;Guid&gt;.
        /// </summary>
        private Nullable<global::System.Guid> _OBJ_Leg_FK;

        /// <summary>
        /// Despite its _REF suffix, this column has the same Guid? type and handling as the _FK
        /// columns above. The setter treats both suffixes identically.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Property_REF
        {
            get { return _OBJ_Property_REF; }
            set
            {
                
                {
                    // While the entity is detached there is no state entry to update. The Report
                    // calls then only raise the change events.
                    ReportPropertyChanging("OBJ_Property_REF");
                    _OBJ_Property_REF = StructuralObject.SetValidValue(value, "OBJ_Property_REF");
                    ReportPropertyChanged("OBJ_Property_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Property_REF;

        /// <summary>
        /// An optional Guid column. The attribute marks it as non-key, so changing it on an
        /// attached entity is allowed and simply marks it modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ObjectSubClass_FK
        {
            get { return _OBJ_ObjectSubClass_FK; }
            set
            {
                
                {
                    // The value is stored only after Changing has been reported. An exception from
                    // a listener at this point leaves the field unchanged.
                    ReportPropertyChanging("OBJ_ObjectSubClass_FK");
                    _OBJ_ObjectSubClass_FK = StructuralObject.SetValidValue(value, "OBJ_ObjectSubClass_FK");
                    ReportPropertyChanged("OBJ_ObjectSubClass_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ObjectSubClass_FK;

        /// <summary>
        /// A nullable Guid column. The setter does not check it against OBJ_PK or any other column
        /// of this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_LateralSection_REF
        {
            get { return _OBJ_LateralSection_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("OBJ_LateralSection_REF");
                    // SetValidValue returns its input for nullable Guids. The assignment therefore
                    // stores exactly what the caller passed, null included.
                    _OBJ_LateralSection_REF = StructuralObject.SetValidValue(value, "OBJ_LateralSection_REF");
                    ReportPropertyChanged("OBJ_LateralSection_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_LateralSection_REF;

        /// <summary>
        /// This is the first string column. Every string property in this class is declared
        /// IsNullable=true and passes true as the second argument of SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Key
        {
            get { return _OBJ_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("OBJ_Key");
                    // The true argument tells SetValidValue that null is allowed. With false, a
                    // null string would raise a ConstraintException before the field changed. No
                    // length or content check happens here.
                    _OBJ_Key = StructuralObject.SetValidValue(value, true, "OBJ_Key");
                    ReportPropertyChanged("OBJ_Key");
                }
            }
        }
        /// <summary>
        /// The default is null. A null value and an empty string are different values to this
        /// setter and are stored as given.
        /// </summary>
        private global::System.String _OBJ_Key;

        /// <summary>
        /// An optional text column. Whatever string is assigned is stored without trimming or case
        /// change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Type
        {
            get { return _OBJ_Type; }
            set
            {
                
                {
                    // As with every non-key setter here, the change is reported even when the new
                    // text equals the old text.
                    ReportPropertyChanging("OBJ_Type");
                    _OBJ_Type = StructuralObject.SetValidValue(value, true, "OBJ_Type");
                    ReportPropertyChanged("OBJ_Type");
                }
            }
        }
        private global::System.String _OBJ_Type;

        /// <summary>
        /// Text is kept as a string, so numeric-looking content such as "007" keeps its leading
        /// zeros; nothing here parses it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Number
        {
            get { return _OBJ_Number; }
            set
            {
                
                {
                    // Listeners subscribed to PropertyChanging and PropertyChanged see this
                    // property name before and after the write.
                    ReportPropertyChanging("OBJ_Number");
                    _OBJ_Number = StructuralObject.SetValidValue(value, true, "OBJ_Number");
                    ReportPropertyChanged("OBJ_Number");
                }
            }
        }
        private global::System.String _OBJ_Number;

        /// <summary>
        /// An optional text column with the same null-accepting string handling as OBJ_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_AssetNumber
        {
            get { return _OBJ_AssetNumber; }
            set
            {
                
                {
                    // The name literal must match the property name exactly, because the tracker
                    // finds the member through that string.
                    ReportPropertyChanging("OBJ_AssetNumber");
                    _OBJ_AssetNumber = StructuralObject.SetValidValue(value, true, "OBJ_AssetNumber");
                    ReportPropertyChanged("OBJ_AssetNumber");
                }
            }
        }
        private global::System.String _OBJ_AssetNumber;

        /// <summary>
        /// An optional text column. The setter enforces no list of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_State
        {
            get { return _OBJ_State; }
            set
            {
                
                {
                    // Assigning null is accepted here because of the true argument to
                    // SetValidValue in the next line.
                    ReportPropertyChanging("OBJ_State");
                    _OBJ_State = StructuralObject.SetValidValue(value, true, "OBJ_State");
                    ReportPropertyChanged("OBJ_State");
                }
            }
        }
        private global::System.String _OBJ_State;

        /// <summary>
        /// A nullable string column whose value passes through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Usage
        {
            get { return _OBJ_Usage; }
            set
            {
                
                {
                    // The column is flagged modified after the first Changing/Changed pair, so a
                    // later assignment does not reset that flag.
                    ReportPropertyChanging("OBJ_Usage");
                    _OBJ_Usage = StructuralObject.SetValidValue(value, true, "OBJ_Usage");
                    ReportPropertyChanged("OBJ_Usage");
                }
            }
        }
        private global::System.String _OBJ_Usage;

        /// <summary>
        /// This is the first decimal column. Nullable&lt;Decimal&gt; values, null included, pass
        /// through SetValidValue without rounding or range checks in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Length
        {
            get { return _OBJ_Length; }
            set
            {
                
                {
                    // For example, setting 12.5 while the field is null reports one
                    // Changing/Changed pair and stores 12.5. Setting 12.5 again reports another
                    // pair, because this setter does not compare values.
                    ReportPropertyChanging("OBJ_Length");
                    _OBJ_Length = StructuralObject.SetValidValue(value, "OBJ_Length");
                    ReportPropertyChanged("OBJ_Length");
                }
            }
        }
        /// <summary>
        /// The field starts as null rather than zero. Callers can therefore tell a missing value
        /// from a stored 0.
        /// </summary>
        private Nullable<global::System.Decimal> _OBJ_Length;

        /// <summary>
        /// An optional decimal column. Negative values and zero are stored as given, since the
        /// setter has no range test.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Offset
        {
            get { return _OBJ_Offset; }
            set
            {
                
                {
                    // Change notification for this column is reported under the name OBJ_Offset,
                    // which must stay identical to the property name.
                    ReportPropertyChanging("OBJ_Offset");
                    _OBJ_Offset = StructuralObject.SetValidValue(value, "OBJ_Offset");
                    ReportPropertyChanged("OBJ_Offset");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Offset;

        /// <summary>
        /// Unlike OBJ_Length, this column is a string rather than a number. Its text is stored
        /// without any parsing or conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LengthRef
        {
            get { return _OBJ_LengthRef; }
            set
            {
                
                {
                    // The Changing report precedes the write so the original text can be recorded
                    // for the update.
                    ReportPropertyChanging("OBJ_LengthRef");
                    _OBJ_LengthRef = StructuralObject.SetValidValue(value, true, "OBJ_LengthRef");
                    ReportPropertyChanged("OBJ_LengthRef");
                }
            }
        }
        private global::System.String _OBJ_LengthRef;

        /// <summary>
        /// An optional decimal column. The setter does not relate it to OBJ_Length or OBJ_Offset.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Distance
        {
            get { return _OBJ_Distance; }
            set
            {
                
                {
                    // Decimal values keep their full scale in memory. Any column precision applies
                    // only when the value reaches the store.
                    ReportPropertyChanging("OBJ_Distance");
                    _OBJ_Distance = StructuralObject.SetValidValue(value, "OBJ_Distance");
                    ReportPropertyChanged("OBJ_Distance");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Distance;

        /// <summary>
        /// The setter stores any decimal, so no range is enforced for this column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ClockPos
        {
            get { return _OBJ_ClockPos; }
            set
            {
                
                {
                    // As elsewhere, repeating the current value still reports a change and still
                    // marks the column modified.
                    ReportPropertyChanging("OBJ_ClockPos");
                    _OBJ_ClockPos = StructuralObject.SetValidValue(value, "OBJ_ClockPos");
                    ReportPropertyChanged("OBJ_ClockPos");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ClockPos;

        /// <summary>
        /// An optional decimal column stored exactly as assigned, with null accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_AxialAngle
        {
            get { return _OBJ_AxialAngle; }
            set
            {
                
                {
                    // No unit conversion happens in this setter. The stored decimal is the
                    // caller's value unchanged.
                    ReportPropertyChanging("OBJ_AxialAngle");
                    _OBJ_AxialAngle = StructuralObject.SetValidValue(value, "OBJ_AxialAngle");
                    ReportPropertyChanged("OBJ_AxialAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_AxialAngle;

        /// <summary>
        /// Another nullable decimal handled identically to OBJ_AxialAngle.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_TangentAngle
        {
            get { return _OBJ_TangentAngle; }
            set
            {
                
                {
                    // Reporting under this name lets data-bound views refresh this column only.
                    ReportPropertyChanging("OBJ_TangentAngle");
                    _OBJ_TangentAngle = StructuralObject.SetValidValue(value, "OBJ_TangentAngle");
                    ReportPropertyChanged("OBJ_TangentAngle");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_TangentAngle;

        /// <summary>
        /// Although the name reads like a line, the column is a nullable decimal, not a string or
        /// geometry. The setter treats it as a plain number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PropertyLine
        {
            get { return _OBJ_PropertyLine; }
            set
            {
                
                {
                    // Null is a valid value here, because the Nullable<Decimal> overload of
                    // SetValidValue accepts it.
                    ReportPropertyChanging("OBJ_PropertyLine");
                    _OBJ_PropertyLine = StructuralObject.SetValidValue(value, "OBJ_PropertyLine");
                    ReportPropertyChanged("OBJ_PropertyLine");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PropertyLine;

        /// <summary>
        /// An optional text column. Any string, null included, is stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_CleanOut
        {
            get { return _OBJ_CleanOut; }
            set
            {
                
                {
                    // The true argument allows null, so clearing this column by assigning null
                    // succeeds.
                    ReportPropertyChanging("OBJ_CleanOut");
                    _OBJ_CleanOut = StructuralObject.SetValidValue(value, true, "OBJ_CleanOut");
                    ReportPropertyChanged("OBJ_CleanOut");
                }
            }
        }
        private global::System.String _OBJ_CleanOut;

        /// <summary>
        /// A nullable decimal column. It is set independently of OBJ_CleanOut, and the setter does
        /// not require one when the other is present.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_CleanOutRimInvert
        {
            get { return _OBJ_CleanOutRimInvert; }
            set
            {
                
                {
                    // The stored value is the decimal returned by SetValidValue, which for this
                    // nullable type is the input.
                    ReportPropertyChanging("OBJ_CleanOutRimInvert");
                    _OBJ_CleanOutRimInvert = StructuralObject.SetValidValue(value, "OBJ_CleanOutRimInvert");
                    ReportPropertyChanged("OBJ_CleanOutRimInvert");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_CleanOutRimInvert;

        /// <summary>
        /// An optional decimal column with no range or sign check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_TapLocation
        {
            get { return _OBJ_TapLocation; }
            set
            {
                
                {
                    // As with every setter here, Changing is reported before the write and Changed
                    // after it.
                    ReportPropertyChanging("OBJ_TapLocation");
                    _OBJ_TapLocation = StructuralObject.SetValidValue(value, "OBJ_TapLocation");
                    ReportPropertyChanged("OBJ_TapLocation");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_TapLocation;

        /// <summary>
        /// A nullable decimal column. Positive, negative and zero values are all accepted by the
        /// setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Declination
        {
            get { return _OBJ_Declination; }
            set
            {
                
                {
                    // Because no comparison guards this block, assigning the value read a moment
                    // earlier still triggers both reports.
                    ReportPropertyChanging("OBJ_Declination");
                    _OBJ_Declination = StructuralObject.SetValidValue(value, "OBJ_Declination");
                    ReportPropertyChanged("OBJ_Declination");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Declination;

        /// <summary>
        /// This is the first Int32 column. It accepts any int or null, with no restriction to a
        /// specific set of codes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FlowDir
        {
            get { return _OBJ_FlowDir; }
            set
            {
                
                {
                    // SetValidValue for Nullable<Int32> returns its input, so the assigned number
                    // is stored unchanged.
                    ReportPropertyChanging("OBJ_FlowDir");
                    _OBJ_FlowDir = StructuralObject.SetValidValue(value, "OBJ_FlowDir");
                    ReportPropertyChanged("OBJ_FlowDir");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FlowDir;

        /// <summary>
        /// A text column distinct from OBJ_Shape_WKT further down. This setter does not keep the
        /// two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape
        {
            get { return _OBJ_Shape; }
            set
            {
                
                {
                    // Null is allowed for this string because of the true argument.
                    ReportPropertyChanging("OBJ_Shape");
                    _OBJ_Shape = StructuralObject.SetValidValue(value, true, "OBJ_Shape");
                    ReportPropertyChanged("OBJ_Shape");
                }
            }
        }
        private global::System.String _OBJ_Shape;

        /// <summary>
        /// An optional decimal column. It is set independently of OBJ_Size2, and the setter imposes
        /// no ordering between them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size1
        {
            get { return _OBJ_Size1; }
            set
            {
                
                {
                    // For example, assigning 150 stores 150 and reports one Changing/Changed pair
                    // under the name OBJ_Size1.
                    ReportPropertyChanging("OBJ_Size1");
                    _OBJ_Size1 = StructuralObject.SetValidValue(value, "OBJ_Size1");
                    ReportPropertyChanged("OBJ_Size1");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size1;

        /// <summary>
        /// A nullable decimal column handled exactly like OBJ_Size1.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Size2
        {
            get { return _OBJ_Size2; }
            set
            {
                
                {
                    // The property name in this literal must not be copied from OBJ_Size1 by
                    // mistake, because the tracker would then flag the wrong column.
                    ReportPropertyChanging("OBJ_Size2");
                    _OBJ_Size2 = StructuralObject.SetValidValue(value, "OBJ_Size2");
                    ReportPropertyChanged("OBJ_Size2");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Size2;

        /// <summary>
        /// An optional text column. The setter does not convert OBJ_Size1, OBJ_Size2 or any other
        /// numeric column according to this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Unit
        {
            get { return _OBJ_Unit; }
            set
            {
                
                {
                    // Change events are raised under OBJ_Unit even when the text is unchanged.
                    ReportPropertyChanging("OBJ_Unit");
                    _OBJ_Unit = StructuralObject.SetValidValue(value, true, "OBJ_Unit");
                    ReportPropertyChanged("OBJ_Unit");
                }
            }
        }
        private global::System.String _OBJ_Unit;

        /// <summary>
        /// An optional text column that is independent of OBJ_Profile in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ProfileState
        {
            get { return _OBJ_ProfileState; }
            set
            {
                
                {
                    // As with every string setter here, null is accepted and stored.
                    ReportPropertyChanging("OBJ_ProfileState");
                    _OBJ_ProfileState = StructuralObject.SetValidValue(value, true, "OBJ_ProfileState");
                    ReportPropertyChanged("OBJ_ProfileState");
                }
            }
        }
        private global::System.String _OBJ_ProfileState;

        /// <summary>
        /// A nullable string column holding whatever text is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Profile
        {
            get { return _OBJ_Profile; }
            set
            {
                
                {
                    // Changing is reported first so the tracker records the prior text.
                    ReportPropertyChanging("OBJ_Profile");
                    _OBJ_Profile = StructuralObject.SetValidValue(value, true, "OBJ_Profile");
                    ReportPropertyChanged("OBJ_Profile");
                }
            }
        }
        private global::System.String _OBJ_Profile;

        /// <summary>
        /// An optional text column with no value list enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Drainage
        {
            get { return _OBJ_Drainage; }
            set
            {
                
                {
                    // The column becomes modified on assignment whether or not the text differs.
                    ReportPropertyChanging("OBJ_Drainage");
                    _OBJ_Drainage = StructuralObject.SetValidValue(value, true, "OBJ_Drainage");
                    ReportPropertyChanged("OBJ_Drainage");
                }
            }
        }
        private global::System.String _OBJ_Drainage;

        /// <summary>
        /// A nullable string column stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Fixing
        {
            get { return _OBJ_Fixing; }
            set
            {
                
                {
                    // The three Report and SetValidValue literals in this block all name
                    // OBJ_Fixing and must stay in agreement.
                    ReportPropertyChanging("OBJ_Fixing");
                    _OBJ_Fixing = StructuralObject.SetValidValue(value, true, "OBJ_Fixing");
                    ReportPropertyChanged("OBJ_Fixing");
                }
            }
        }
        private global::System.String _OBJ_Fixing;

        /// <summary>
        /// An Int64 column. Any long value or null is stored, and the setter applies no bit or
        /// range interpretation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_Control
        {
            get { return _OBJ_Control; }
            set
            {
                
                {
                    // SetValidValue returns the Nullable<Int64> input unchanged.
                    ReportPropertyChanging("OBJ_Control");
                    _OBJ_Control = StructuralObject.SetValidValue(value, "OBJ_Control");
                    ReportPropertyChanged("OBJ_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_Control;

        /// <summary>
        /// An optional text column whose setter does not check it against OBJ_LiningType or
        /// OBJ_LiningMaterial.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Lining
        {
            get { return _OBJ_Lining; }
            set
            {
                
                {
                    // Null is accepted because the second argument of SetValidValue is true.
                    ReportPropertyChanging("OBJ_Lining");
                    _OBJ_Lining = StructuralObject.SetValidValue(value, true, "OBJ_Lining");
                    ReportPropertyChanged("OBJ_Lining");
                }
            }
        }
        private global::System.String _OBJ_Lining;

        /// <summary>
        /// A nullable string column with the same handling as the other text columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_SectionType
        {
            get { return _OBJ_SectionType; }
            set
            {
                
                {
                    // Listeners receive PropertyChanging and PropertyChanged for OBJ_SectionType
                    // around the write.
                    ReportPropertyChanging("OBJ_SectionType");
                    _OBJ_SectionType = StructuralObject.SetValidValue(value, true, "OBJ_SectionType");
                    ReportPropertyChanged("OBJ_SectionType");
                }
            }
        }
        private global::System.String _OBJ_SectionType;

        /// <summary>
        /// An optional text column stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningType
        {
            get { return _OBJ_LiningType; }
            set
            {
                
                {
                    // There is no equality check, so identical text still reports a change.
                    ReportPropertyChanging("OBJ_LiningType");
                    _OBJ_LiningType = StructuralObject.SetValidValue(value, true, "OBJ_LiningType");
                    ReportPropertyChanged("OBJ_LiningType");
                }
            }
        }
        private global::System.String _OBJ_LiningType;

        /// <summary>
        /// A nullable string column. No casing or whitespace normalization happens in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_LiningMaterial
        {
            get { return _OBJ_LiningMaterial; }
            set
            {
                
                {
                    // Reporting Changing before the write keeps the original value available for
                    // the update.
                    ReportPropertyChanging("OBJ_LiningMaterial");
                    _OBJ_LiningMaterial = StructuralObject.SetValidValue(value, true, "OBJ_LiningMaterial");
                    ReportPropertyChanged("OBJ_LiningMaterial");
                }
            }
        }
        private global::System.String _OBJ_LiningMaterial;

        /// <summary>
        /// An optional text column handled like the other strings.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Situation
        {
            get { return _OBJ_Situation; }
            set
            {
                
                {
                    // The property name in the report must match the mapped name so the correct
                    // column is flagged.
                    ReportPropertyChanging("OBJ_Situation");
                    _OBJ_Situation = StructuralObject.SetValidValue(value, true, "OBJ_Situation");
                    ReportPropertyChanged("OBJ_Situation");
                }
            }
        }
        private global::System.String _OBJ_Situation;

        /// <summary>
        /// A nullable Guid column. It is set independently of OBJ_ToNode_REF, and the setter does
        /// not prevent both from holding the same Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromNode_REF
        {
            get { return _OBJ_FromNode_REF; }
            set
            {
                
                {
                    // Assigning a Guid here does not load or verify the referenced row. The value
                    // is only stored and reported.
                    ReportPropertyChanging("OBJ_FromNode_REF");
                    _OBJ_FromNode_REF = StructuralObject.SetValidValue(value, "OBJ_FromNode_REF");
                    ReportPropertyChanged("OBJ_FromNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromNode_REF;

        /// <summary>
        /// An optional decimal column tied to OBJ_FromNode_REF only by name. Setting one does not
        /// change the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_FromNodeDepth
        {
            get { return _OBJ_FromNodeDepth; }
            set
            {
                
                {
                    // A null depth is accepted and stored as null, not as zero.
                    ReportPropertyChanging("OBJ_FromNodeDepth");
                    _OBJ_FromNodeDepth = StructuralObject.SetValidValue(value, "OBJ_FromNodeDepth");
                    ReportPropertyChanged("OBJ_FromNodeDepth");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_FromNodeDepth;

        /// <summary>
        /// A nullable Guid column, the counterpart of OBJ_FromNode_REF, with identical handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToNode_REF
        {
            get { return _OBJ_ToNode_REF; }
            set
            {
                
                {
                    // The value is reported and stored even when it equals the current Guid.
                    ReportPropertyChanging("OBJ_ToNode_REF");
                    _OBJ_ToNode_REF = StructuralObject.SetValidValue(value, "OBJ_ToNode_REF");
                    ReportPropertyChanged("OBJ_ToNode_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToNode_REF;

        /// <summary>
        /// An optional decimal column stored without rounding or range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_ToNodeDepth
        {
            get { return _OBJ_ToNodeDepth; }
            set
            {
                
                {
                    // The Changed report after the write is what marks this column for the next
                    // SaveChanges.
                    ReportPropertyChanging("OBJ_ToNodeDepth");
                    _OBJ_ToNodeDepth = StructuralObject.SetValidValue(value, "OBJ_ToNodeDepth");
                    ReportPropertyChanged("OBJ_ToNodeDepth");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_ToNodeDepth;

        /// <summary>
        /// A nullable decimal column. The setter enforces no scale or bounds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_Rating
        {
            get { return _OBJ_Rating; }
            set
            {
                
                {
                    // For example, assigning 2.5 and then null reports two Changing/Changed pairs
                    // and leaves the field null.
                    ReportPropertyChanging("OBJ_Rating");
                    _OBJ_Rating = StructuralObject.SetValidValue(value, "OBJ_Rating");
                    ReportPropertyChanged("OBJ_Rating");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_Rating;

        /// <summary>
        /// An optional text column stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PressTestProcess
        {
            get { return _OBJ_PressTestProcess; }
            set
            {
                
                {
                    // Null is allowed here because the true argument permits it.
                    ReportPropertyChanging("OBJ_PressTestProcess");
                    _OBJ_PressTestProcess = StructuralObject.SetValidValue(value, true, "OBJ_PressTestProcess");
                    ReportPropertyChanged("OBJ_PressTestProcess");
                }
            }
        }
        private global::System.String _OBJ_PressTestProcess;

        /// <summary>
        /// A nullable decimal column with no unit handling in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_RatedPressure
        {
            get { return _OBJ_RatedPressure; }
            set
            {
                
                {
                    // SetValidValue returns the decimal unchanged for this nullable type.
                    ReportPropertyChanging("OBJ_RatedPressure");
                    _OBJ_RatedPressure = StructuralObject.SetValidValue(value, "OBJ_RatedPressure");
                    ReportPropertyChanged("OBJ_RatedPressure");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_RatedPressure;

        /// <summary>
        /// The column name contains the word System, but the type references in this file use
        /// global::System, so they keep resolving to the framework namespace regardless of member
        /// names.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_System
        {
            get { return _OBJ_System; }
            set
            {
                
                {
                    // The text is stored as given and reported under the name OBJ_System.
                    ReportPropertyChanging("OBJ_System");
                    _OBJ_System = StructuralObject.SetValidValue(value, true, "OBJ_System");
                    ReportPropertyChanged("OBJ_System");
                }
            }
        }
        private global::System.String _OBJ_System;

        /// <summary>
        /// An optional text column with no allowed-value check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_WasteWaterType
        {
            get { return _OBJ_WasteWaterType; }
            set
            {
                
                {
                    // Changing is reported even when the assigned text matches the stored text.
                    ReportPropertyChanging("OBJ_WasteWaterType");
                    _OBJ_WasteWaterType = StructuralObject.SetValidValue(value, true, "OBJ_WasteWaterType");
                    ReportPropertyChanged("OBJ_WasteWaterType");
                }
            }
        }
        private global::System.String _OBJ_WasteWaterType;

        /// <summary>
        /// A nullable Guid column. Assigning it does not load or validate any other entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Section_REF
        {
            get { return _OBJ_Section_REF; }
            set
            {
                
                {
                    // This name literal must match the property name exactly so the tracker flags
                    // this column.
                    ReportPropertyChanging("OBJ_Section_REF");
                    _OBJ_Section_REF = StructuralObject.SetValidValue(value, "OBJ_Section_REF");
                    ReportPropertyChanged("OBJ_Section_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Section_REF;

        /// <summary>
        /// An optional Guid column that is set independently of OBJ_ToLocation_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromLocation_REF
        {
            get { return _OBJ_FromLocation_REF; }
            set
            {
                
                {
                    // Null is accepted and stored, since the Nullable<Guid> overload allows it.
                    ReportPropertyChanging("OBJ_FromLocation_REF");
                    _OBJ_FromLocation_REF = StructuralObject.SetValidValue(value, "OBJ_FromLocation_REF");
                    ReportPropertyChanged("OBJ_FromLocation_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromLocation_REF;

        /// <summary>
        /// A nullable Guid column handled exactly like OBJ_FromLocation_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToLocation_REF
        {
            get { return _OBJ_ToLocation_REF; }
            set
            {
                
                {
                    // The write sits between Changing and Changed, as in every setter here.
                    ReportPropertyChanging("OBJ_ToLocation_REF");
                    _OBJ_ToLocation_REF = StructuralObject.SetValidValue(value, "OBJ_ToLocation_REF");
                    ReportPropertyChanged("OBJ_ToLocation_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToLocation_REF;

        /// <summary>
        /// An optional text column stored without modification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Locality
        {
            get { return _OBJ_Locality; }
            set
            {
                
                {
                    // The true argument lets this column be cleared to null.
                    ReportPropertyChanging("OBJ_Locality");
                    _OBJ_Locality = StructuralObject.SetValidValue(value, true, "OBJ_Locality");
                    ReportPropertyChanged("OBJ_Locality");
                }
            }
        }
        private global::System.String _OBJ_Locality;

        /// <summary>
        /// A nullable Guid column. The setter does not compare it with OBJ_ToPoint_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_FromPoint_REF
        {
            get { return _OBJ_FromPoint_REF; }
            set
            {
                
                {
                    // Assigning the same Guid again still produces both change reports.
                    ReportPropertyChanging("OBJ_FromPoint_REF");
                    _OBJ_FromPoint_REF = StructuralObject.SetValidValue(value, "OBJ_FromPoint_REF");
                    ReportPropertyChanged("OBJ_FromPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_FromPoint_REF;

        /// <summary>
        /// A nullable Guid column with the same unconditional setter as OBJ_FromPoint_REF.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_ToPoint_REF
        {
            get { return _OBJ_ToPoint_REF; }
            set
            {
                
                {
                    // The column is marked modified as soon as this pair of reports completes.
                    ReportPropertyChanging("OBJ_ToPoint_REF");
                    _OBJ_ToPoint_REF = StructuralObject.SetValidValue(value, "OBJ_ToPoint_REF");
                    ReportPropertyChanged("OBJ_ToPoint_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_ToPoint_REF;

        /// <summary>
        /// An optional text column. The setter does not check it against OBJ_ChannelType or any
        /// other type column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_PipeType
        {
            get { return _OBJ_PipeType; }
            set
            {
                
                {
                    // Null is accepted and stored for this string.
                    ReportPropertyChanging("OBJ_PipeType");
                    _OBJ_PipeType = StructuralObject.SetValidValue(value, true, "OBJ_PipeType");
                    ReportPropertyChanged("OBJ_PipeType");
                }
            }
        }
        private global::System.String _OBJ_PipeType;

        /// <summary>
        /// This decimal column is separate from OBJ_Length, and the setter does not derive one from
        /// the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_PipeLength
        {
            get { return _OBJ_PipeLength; }
            set
            {
                
                {
                    // For example, setting 3.0 stores 3.0, because decimal keeps the scale it was
                    // given.
                    ReportPropertyChanging("OBJ_PipeLength");
                    _OBJ_PipeLength = StructuralObject.SetValidValue(value, "OBJ_PipeLength");
                    ReportPropertyChanged("OBJ_PipeLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_PipeLength;

        /// <summary>
        /// An optional text column stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ChannelType
        {
            get { return _OBJ_ChannelType; }
            set
            {
                
                {
                    // The change is reported under OBJ_ChannelType whether or not the text
                    // differs.
                    ReportPropertyChanging("OBJ_ChannelType");
                    _OBJ_ChannelType = StructuralObject.SetValidValue(value, true, "OBJ_ChannelType");
                    ReportPropertyChanged("OBJ_ChannelType");
                }
            }
        }
        private global::System.String _OBJ_ChannelType;

        /// <summary>
        /// A nullable string column with no value list enforced.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ChannelGully
        {
            get { return _OBJ_ChannelGully; }
            set
            {
                
                {
                    // Changing comes before the write so the prior text is kept as the original
                    // value.
                    ReportPropertyChanging("OBJ_ChannelGully");
                    _OBJ_ChannelGully = StructuralObject.SetValidValue(value, true, "OBJ_ChannelGully");
                    ReportPropertyChanged("OBJ_ChannelGully");
                }
            }
        }
        private global::System.String _OBJ_ChannelGully;

        /// <summary>
        /// A nullable Guid column. Setting it does not update OBJ_ConnName or OBJ_ConnType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> OBJ_Connection_REF
        {
            get { return _OBJ_Connection_REF; }
            set
            {
                
                {
                    // The Guid is stored as passed, null included.
                    ReportPropertyChanging("OBJ_Connection_REF");
                    _OBJ_Connection_REF = StructuralObject.SetValidValue(value, "OBJ_Connection_REF");
                    ReportPropertyChanged("OBJ_Connection_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _OBJ_Connection_REF;

        /// <summary>
        /// An optional text column whose setter does not check for uniqueness.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnName
        {
            get { return _OBJ_ConnName; }
            set
            {
                
                {
                    // Null is allowed here because of the true argument.
                    ReportPropertyChanging("OBJ_ConnName");
                    _OBJ_ConnName = StructuralObject.SetValidValue(value, true, "OBJ_ConnName");
                    ReportPropertyChanged("OBJ_ConnName");
                }
            }
        }
        private global::System.String _OBJ_ConnName;

        /// <summary>
        /// A nullable string column handled like OBJ_ConnName.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_ConnType
        {
            get { return _OBJ_ConnType; }
            set
            {
                
                {
                    // The name literals in this block must all read OBJ_ConnType for the correct
                    // column to be flagged.
                    ReportPropertyChanging("OBJ_ConnType");
                    _OBJ_ConnType = StructuralObject.SetValidValue(value, true, "OBJ_ConnType");
                    ReportPropertyChanged("OBJ_ConnType");
                }
            }
        }
        private global::System.String _OBJ_ConnType;

        /// <summary>
        /// An optional text column stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Material
        {
            get { return _OBJ_Material; }
            set
            {
                
                {
                    // Reassigning the current material text still marks the column modified.
                    ReportPropertyChanging("OBJ_Material");
                    _OBJ_Material = StructuralObject.SetValidValue(value, true, "OBJ_Material");
                    ReportPropertyChanged("OBJ_Material");
                }
            }
        }
        private global::System.String _OBJ_Material;

        /// <summary>
        /// A nullable string column with the same null-accepting handling.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Protection
        {
            get { return _OBJ_Protection; }
            set
            {
                
                {
                    // The reports bracket the write so listeners see the value before and after
                    // the change.
                    ReportPropertyChanging("OBJ_Protection");
                    _OBJ_Protection = StructuralObject.SetValidValue(value, true, "OBJ_Protection");
                    ReportPropertyChanged("OBJ_Protection");
                }
            }
        }
        private global::System.String _OBJ_Protection;

        /// <summary>
        /// This is the first DateTime column. Null and any DateTime value are accepted, and the
        /// setter does not check whether the date is in the past or the future.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_ConstructionDate
        {
            get { return _OBJ_ConstructionDate; }
            set
            {
                
                {
                    // The value passes through SetValidValue and is stored. Its DateTimeKind is
                    // not changed by this setter.
                    ReportPropertyChanging("OBJ_ConstructionDate");
                    _OBJ_ConstructionDate = StructuralObject.SetValidValue(value, "OBJ_ConstructionDate");
                    ReportPropertyChanged("OBJ_ConstructionDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_ConstructionDate;

        /// <summary>
        /// An optional Int32 column. Zero and negative numbers are accepted, since there is no
        /// range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_InspInterval
        {
            get { return _OBJ_InspInterval; }
            set
            {
                
                {
                    // The count is stored as given and reported under OBJ_InspInterval.
                    ReportPropertyChanging("OBJ_InspInterval");
                    _OBJ_InspInterval = StructuralObject.SetValidValue(value, "OBJ_InspInterval");
                    ReportPropertyChanged("OBJ_InspInterval");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_InspInterval;

        /// <summary>
        /// A nullable Int32 column that is set independently of OBJ_InspInterval.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FlushInterval
        {
            get { return _OBJ_FlushInterval; }
            set
            {
                
                {
                    // Assigning the same number twice produces two Changing/Changed pairs.
                    ReportPropertyChanging("OBJ_FlushInterval");
                    _OBJ_FlushInterval = StructuralObject.SetValidValue(value, "OBJ_FlushInterval");
                    ReportPropertyChanged("OBJ_FlushInterval");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FlushInterval;

        /// <summary>
        /// A nullable decimal column stored without rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_HydraulicCoefficient
        {
            get { return _OBJ_HydraulicCoefficient; }
            set
            {
                
                {
                    // Null is accepted for this coefficient because the column is nullable.
                    ReportPropertyChanging("OBJ_HydraulicCoefficient");
                    _OBJ_HydraulicCoefficient = StructuralObject.SetValidValue(value, "OBJ_HydraulicCoefficient");
                    ReportPropertyChanged("OBJ_HydraulicCoefficient");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_HydraulicCoefficient;

        /// <summary>
        /// An Int32 column. The setter stores the whole number as given and does not inspect or
        /// combine individual bits.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_FunctionMask
        {
            get { return _OBJ_FunctionMask; }
            set
            {
                
                {
                    // SetValidValue returns the Nullable<Int32> input unchanged.
                    ReportPropertyChanging("OBJ_FunctionMask");
                    _OBJ_FunctionMask = StructuralObject.SetValidValue(value, "OBJ_FunctionMask");
                    ReportPropertyChanged("OBJ_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_FunctionMask;

        /// <summary>
        /// A string column. The setter neither parses nor validates the geometry text, and it does
        /// not keep the text in step with OBJ_Shape.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Shape_WKT
        {
            get { return _OBJ_Shape_WKT; }
            set
            {
                
                {
                    // Any text, including a malformed one, is stored, because SetValidValue checks
                    // only nullability.
                    ReportPropertyChanging("OBJ_Shape_WKT");
                    _OBJ_Shape_WKT = StructuralObject.SetValidValue(value, true, "OBJ_Shape_WKT");
                    ReportPropertyChanged("OBJ_Shape_WKT");
                }
            }
        }
        private global::System.String _OBJ_Shape_WKT;

        /// <summary>
        /// An optional free-text column. No length limit is applied in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Memo
        {
            get { return _OBJ_Memo; }
            set
            {
                
                {
                    // Null and empty text are both accepted and stored as given.
                    ReportPropertyChanging("OBJ_Memo");
                    _OBJ_Memo = StructuralObject.SetValidValue(value, true, "OBJ_Memo");
                    ReportPropertyChanged("OBJ_Memo");
                }
            }
        }
        private global::System.String _OBJ_Memo;

        /// <summary>
        /// A nullable string column. The setter does not link its value to OBJ_Deleted or any other
        /// column.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_DataState
        {
            get { return _OBJ_DataState; }
            set
            {
                
                {
                    // The change is reported even when the state text is unchanged.
                    ReportPropertyChanging("OBJ_DataState");
                    _OBJ_DataState = StructuralObject.SetValidValue(value, true, "OBJ_DataState");
                    ReportPropertyChanged("OBJ_DataState");
                }
            }
        }
        private global::System.String _OBJ_DataState;

        /// <summary>
        /// Unlike the other _REF columns, this one is a string rather than a Guid, so it holds text
        /// and goes through the string overload of SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OBJ_Foreign_REF
        {
            get { return _OBJ_Foreign_REF; }
            set
            {
                
                {
                    // The true argument lets this text reference be null.
                    ReportPropertyChanging("OBJ_Foreign_REF");
                    _OBJ_Foreign_REF = StructuralObject.SetValidValue(value, true, "OBJ_Foreign_REF");
                    ReportPropertyChanged("OBJ_Foreign_REF");
                }
            }
        }
        private global::System.String _OBJ_Foreign_REF;

        /// <summary>
        /// An optional Int32 column that is set independently of OBJ_SortOrder.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_SecOrder
        {
            get { return _OBJ_SecOrder; }
            set
            {
                
                {
                    // The setter does not check the value for uniqueness or range.
                    ReportPropertyChanging("OBJ_SecOrder");
                    _OBJ_SecOrder = StructuralObject.SetValidValue(value, "OBJ_SecOrder");
                    ReportPropertyChanged("OBJ_SecOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_SecOrder;

        /// <summary>
        /// A nullable Int32 column stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OBJ_SortOrder
        {
            get { return _OBJ_SortOrder; }
            set
            {
                
                {
                    // Assigning the current order number still marks the column modified.
                    ReportPropertyChanging("OBJ_SortOrder");
                    _OBJ_SortOrder = StructuralObject.SetValidValue(value, "OBJ_SortOrder");
                    ReportPropertyChanged("OBJ_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OBJ_SortOrder;

        /// <summary>
        /// Despite its name, this column is a nullable decimal, not text or binary. It is stored
        /// without interpretation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OBJ_SysData
        {
            get { return _OBJ_SysData; }
            set
            {
                
                {
                    // SetValidValue returns the decimal input unchanged.
                    ReportPropertyChanging("OBJ_SysData");
                    _OBJ_SysData = StructuralObject.SetValidValue(value, "OBJ_SysData");
                    ReportPropertyChanged("OBJ_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OBJ_SysData;

        /// <summary>
        /// A nullable Int64 column, the same type as OBJ_Control. The setter applies no bit
        /// interpretation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> OBJ_SysControl
        {
            get { return _OBJ_SysControl; }
            set
            {
                
                {
                    // The change is reported under OBJ_SysControl whether or not the number
                    // differs.
                    ReportPropertyChanging("OBJ_SysControl");
                    _OBJ_SysControl = StructuralObject.SetValidValue(value, "OBJ_SysControl");
                    ReportPropertyChanged("OBJ_SysControl");
                }
            }
        }
        private Nullable<global::System.Int64> _OBJ_SysControl;

        /// <summary>
        /// A nullable DateTime column. Setting it changes only this value; the setter does not
        /// remove the entity from the context or change its EntityState.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_Deleted
        {
            get { return _OBJ_Deleted; }
            set
            {
                
                {
                    // Assigning null clears the date and is reported like any other change.
                    ReportPropertyChanging("OBJ_Deleted");
                    _OBJ_Deleted = StructuralObject.SetValidValue(value, "OBJ_Deleted");
                    ReportPropertyChanged("OBJ_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OBJ_Deleted;

        /// <summary>
        /// A nullable DateTime column. The setter does not set it automatically when other
        /// properties change; callers must assign it themselves.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OBJ_TimeStamp
        {
            get { return _OBJ_TimeStamp; }
            set
            {
                
                {
                    // The date is stored and reported as given, with no comparison to the current
                    // value.
                    ReportPropertyChanging("OBJ_TimeStamp");
                    _OBJ_TimeStamp = StructuralObject.SetValidValue(value, "OBJ_TimeStamp");
                    ReportPropertyChanged("OBJ_TimeStamp");
                }
            }
        }
        /// <summary>
        /// The last backing field. Like every field in this class, it should be written only
        /// through its property so the change tracker is notified.
        /// </summary>
        private Nullable<global::System.DateTime> _OBJ_TimeStamp;
    }
}
