// Entity Framework entity class of the WCUSER model (table NODMES), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="NODMES")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class NODMES : EntityObject
    {
        /// <summary>
        /// The entity key: EntityKeyProperty=true and IsNullable=false make this the identity
        /// Object Services uses to track the instance, so one context cannot track two NODMES
        /// objects with the same MES_PK value at the same time.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MES_PK
        {
            // Reads the backing field directly. A newly constructed instance returns the default
            // Guid until the setter has run once.
            get { return _MES_PK; }
            set
            {
                // Reassigning the current key returns early with no notification. Only a real
                // change reaches ReportPropertyChanging, which Object Services refuses for the key
                // of an entity it already tracks as unchanged or modified, so assign MES_PK before
                // the object is added or attached.
                if (_MES_PK != value)
                {
                    // Changing must run before the field write and Changed after it. The change
                    // tracker records the original value between the two calls, so dropping or
                    // swapping either call loses the original value or the record of the edit.
                    ReportPropertyChanging("MES_PK");
                    // A non-nullable Guid gives SetValidValue nothing to reject, so the value is
                    // stored as passed in.
                    _MES_PK = StructuralObject.SetValidValue(value, "MES_PK");
                    ReportPropertyChanged("MES_PK");
                }
            }
        }
        /// <summary>
        /// Backing store for the key. Writing it directly instead of through the property skips
        /// both notifications, and the context then never learns of the change.
        /// </summary>
        private global::System.Guid _MES_PK;

        /// <summary>
        /// Nullable Guid, where null means no value. This setter has no equality guard, unlike the
        /// key, so every assignment raises both notifications, even one that passes the value
        /// already held.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MES_Job_FK
        {
            // Plain read of the field. No loading, conversion or validation happens on get.
            get { return _MES_Job_FK; }
            set
            {
                {
                    // Same Changing, write, Changed order as the key, for the same reason: the
                    // original value is captured on the Changing call.
                    ReportPropertyChanging("MES_Job_FK");
                    // Accepts null or any Guid. Nothing here checks that the Guid names an
                    // existing row.
                    _MES_Job_FK = StructuralObject.SetValidValue(value, "MES_Job_FK");
                    ReportPropertyChanged("MES_Job_FK");
                }
            }
        }
        /// <summary>
        /// Holds whatever the setter last stored, null included. Writes made here directly bypass
        /// change tracking.
        /// </summary>
        private Nullable<global::System.Guid> _MES_Job_FK;

        /// <summary>
        /// Nullable Guid scalar. It is a separate member from the NODINSP navigation property
        /// further down, and this setter writes only its own field.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MES_Inspection_FK
        {
            get { return _MES_Inspection_FK; }
            set
            {
                {
                    // Notifies before the write, so the tracker sees the old value of
                    // MES_Inspection_FK.
                    ReportPropertyChanging("MES_Inspection_FK");
                    // Null passes through, so clearing the value is a plain assignment of null.
                    _MES_Inspection_FK = StructuralObject.SetValidValue(value, "MES_Inspection_FK");
                    ReportPropertyChanged("MES_Inspection_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _MES_Inspection_FK;

        /// <summary>
        /// Nullable Guid scalar, kept apart from the NODBLDG navigation property below. Assigning
        /// it touches only _MES_Building_FK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MES_Building_FK
        {
            get { return _MES_Building_FK; }
            set
            {
                {
                    // Raised on every assignment; there is no equality guard here.
                    ReportPropertyChanging("MES_Building_FK");
                    // Null and any Guid are both stored as given.
                    _MES_Building_FK = StructuralObject.SetValidValue(value, "MES_Building_FK");
                    ReportPropertyChanged("MES_Building_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _MES_Building_FK;

        /// <summary>
        /// Nullable string. The true passed to SetValidValue is its nullability flag: with false, a
        /// null assignment would throw a ConstraintException, so the flag has to agree with
        /// IsNullable=true on the attribute.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Type
        {
            get { return _MES_Type; }
            set
            {
                {
                    ReportPropertyChanging("MES_Type");
                    // Null and empty strings are both accepted, and no length limit is applied at
                    // this point.
                    _MES_Type = StructuralObject.SetValidValue(value, true, "MES_Type");
                    ReportPropertyChanged("MES_Type");
                }
            }
        }
        private global::System.String _MES_Type;

        /// <summary>
        /// Nullable string with the same pattern as MES_Type: notification, validated write,
        /// notification.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Name
        {
            get { return _MES_Name; }
            set
            {
                {
                    ReportPropertyChanging("MES_Name");
                    // The true flag lets MES_Name be cleared with null without an exception.
                    _MES_Name = StructuralObject.SetValidValue(value, true, "MES_Name");
                    ReportPropertyChanged("MES_Name");
                }
            }
        }
        private global::System.String _MES_Name;

        /// <summary>
        /// Nullable string. Its value is stored as text, not checked against any list of allowed
        /// values here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Method
        {
            get { return _MES_Method; }
            set
            {
                {
                    ReportPropertyChanging("MES_Method");
                    // Any string, null included, is accepted and stored unchanged.
                    _MES_Method = StructuralObject.SetValidValue(value, true, "MES_Method");
                    ReportPropertyChanged("MES_Method");
                }
            }
        }
        private global::System.String _MES_Method;

        /// <summary>
        /// Nullable Int32. Null and every int value pass, with no range check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_Number
        {
            get { return _MES_Number; }
            set
            {
                {
                    ReportPropertyChanging("MES_Number");
                    // SetValidValue has nothing to validate for a nullable int and stores the
                    // value as given.
                    _MES_Number = StructuralObject.SetValidValue(value, "MES_Number");
                    ReportPropertyChanged("MES_Number");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_Number;

        /// <summary>
        /// Nullable DateTime. Whatever Kind the assigned value carries is kept as is; nothing here
        /// converts between local time and UTC.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_Date
        {
            get { return _MES_Date; }
            set
            {
                {
                    ReportPropertyChanging("MES_Date");
                    // Null clears the date; any DateTime, including DateTime.MinValue, is accepted
                    // by this setter.
                    _MES_Date = StructuralObject.SetValidValue(value, "MES_Date");
                    ReportPropertyChanged("MES_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_Date;

        /// <summary>
        /// Nullable free-text string with no length or format check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Description
        {
            get { return _MES_Description; }
            set
            {
                {
                    ReportPropertyChanging("MES_Description");
                    // Passing true keeps null legal; a false here would make a null description
                    // throw.
                    _MES_Description = StructuralObject.SetValidValue(value, true, "MES_Description");
                    ReportPropertyChanged("MES_Description");
                }
            }
        }
        private global::System.String _MES_Description;

        /// <summary>
        /// Nullable string, stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Visa
        {
            get { return _MES_Visa; }
            set
            {
                {
                    ReportPropertyChanging("MES_Visa");
                    // Same nullable-string write as the other text columns; null is allowed.
                    _MES_Visa = StructuralObject.SetValidValue(value, true, "MES_Visa");
                    ReportPropertyChanged("MES_Visa");
                }
            }
        }
        private global::System.String _MES_Visa;

        /// <summary>
        /// Starts a group of eight X members: axis text, start and end reference, axis from and to,
        /// unit, dim and color. The Y and Z groups repeat the same eight names and types, so
        /// keeping the three axes parallel means editing all three groups together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_X_Axis
        {
            get { return _MES_X_Axis; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_Axis");
                    // Text value; null allowed through the true flag.
                    _MES_X_Axis = StructuralObject.SetValidValue(value, true, "MES_X_Axis");
                    ReportPropertyChanged("MES_X_Axis");
                }
            }
        }
        private global::System.String _MES_X_Axis;

        /// <summary>
        /// Nullable Decimal. It has no check against MES_X_EndRef, so an end reference lower than
        /// the start, for example start 10 and end 4, is stored without complaint.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_X_StartRef
        {
            get { return _MES_X_StartRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_StartRef");
                    // Null and any decimal pass; scale is not adjusted here.
                    _MES_X_StartRef = StructuralObject.SetValidValue(value, "MES_X_StartRef");
                    ReportPropertyChanged("MES_X_StartRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_X_StartRef;

        /// <summary>
        /// Nullable Decimal, the partner of MES_X_StartRef. The two are set independently, each
        /// through its own setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_X_EndRef
        {
            get { return _MES_X_EndRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_EndRef");
                    // Changing fires before the value changes, so the tracker keeps the previous
                    // end reference as the original value.
                    _MES_X_EndRef = StructuralObject.SetValidValue(value, "MES_X_EndRef");
                    ReportPropertyChanged("MES_X_EndRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_X_EndRef;

        /// <summary>
        /// Nullable Decimal. It is not compared with MES_X_AxisTo, so a from value of 5 with a to
        /// value of 2 is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_X_AxisFrom
        {
            get { return _MES_X_AxisFrom; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_AxisFrom");
                    // Stored as passed, null included.
                    _MES_X_AxisFrom = StructuralObject.SetValidValue(value, "MES_X_AxisFrom");
                    ReportPropertyChanged("MES_X_AxisFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_X_AxisFrom;

        /// <summary>
        /// Nullable Decimal, assigned independently of MES_X_AxisFrom.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_X_AxisTo
        {
            get { return _MES_X_AxisTo; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_AxisTo");
                    // Both notifications fire even when the assigned value equals the current one.
                    _MES_X_AxisTo = StructuralObject.SetValidValue(value, "MES_X_AxisTo");
                    ReportPropertyChanged("MES_X_AxisTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_X_AxisTo;

        /// <summary>
        /// Unit text for the X group, held as a nullable string with no list of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_X_AxisUnit
        {
            get { return _MES_X_AxisUnit; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_AxisUnit");
                    // Null permitted because the nullability flag is true.
                    _MES_X_AxisUnit = StructuralObject.SetValidValue(value, true, "MES_X_AxisUnit");
                    ReportPropertyChanged("MES_X_AxisUnit");
                }
            }
        }
        private global::System.String _MES_X_AxisUnit;

        /// <summary>
        /// Nullable Decimal, set on its own with no link to the other X members in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_X_Dim
        {
            get { return _MES_X_Dim; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_Dim");
                    // No range check is made: negative, zero and null values are all stored.
                    _MES_X_Dim = StructuralObject.SetValidValue(value, "MES_X_Dim");
                    ReportPropertyChanged("MES_X_Dim");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_X_Dim;

        /// <summary>
        /// Nullable Int32. The number is stored as an int, and this class applies no interpretation
        /// to it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_X_Color
        {
            get { return _MES_X_Color; }
            set
            {
                {
                    ReportPropertyChanging("MES_X_Color");
                    // Null and any int pass unchanged.
                    _MES_X_Color = StructuralObject.SetValidValue(value, "MES_X_Color");
                    ReportPropertyChanged("MES_X_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_X_Color;

        /// <summary>
        /// First of the eight Y members, which mirror the X group in names and types.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Y_Axis
        {
            get { return _MES_Y_Axis; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_Axis");
                    // Text value; the true flag allows null.
                    _MES_Y_Axis = StructuralObject.SetValidValue(value, true, "MES_Y_Axis");
                    ReportPropertyChanged("MES_Y_Axis");
                }
            }
        }
        private global::System.String _MES_Y_Axis;

        /// <summary>
        /// Nullable Decimal. As with X, the start and end references are not ordered against each
        /// other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Y_StartRef
        {
            get { return _MES_Y_StartRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_StartRef");
                    // Stored as given; null clears it.
                    _MES_Y_StartRef = StructuralObject.SetValidValue(value, "MES_Y_StartRef");
                    ReportPropertyChanged("MES_Y_StartRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Y_StartRef;

        /// <summary>
        /// Nullable Decimal, the end reference of the Y group.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Y_EndRef
        {
            get { return _MES_Y_EndRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_EndRef");
                    // The notification pair wraps the write so the previous value is recorded as
                    // the original.
                    _MES_Y_EndRef = StructuralObject.SetValidValue(value, "MES_Y_EndRef");
                    ReportPropertyChanged("MES_Y_EndRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Y_EndRef;

        /// <summary>
        /// Nullable Decimal. It is not compared with MES_Y_AxisTo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Y_AxisFrom
        {
            get { return _MES_Y_AxisFrom; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_AxisFrom");
                    // Accepts any decimal or null.
                    _MES_Y_AxisFrom = StructuralObject.SetValidValue(value, "MES_Y_AxisFrom");
                    ReportPropertyChanged("MES_Y_AxisFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Y_AxisFrom;

        /// <summary>
        /// Nullable Decimal, the upper bound partner of MES_Y_AxisFrom in naming only; nothing
        /// links them in code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Y_AxisTo
        {
            get { return _MES_Y_AxisTo; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_AxisTo");
                    // Raised on every assignment, changed or not.
                    _MES_Y_AxisTo = StructuralObject.SetValidValue(value, "MES_Y_AxisTo");
                    ReportPropertyChanged("MES_Y_AxisTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Y_AxisTo;

        /// <summary>
        /// Unit text for the Y group, as a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Y_AxisUnit
        {
            get { return _MES_Y_AxisUnit; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_AxisUnit");
                    // Null accepted by the true flag.
                    _MES_Y_AxisUnit = StructuralObject.SetValidValue(value, true, "MES_Y_AxisUnit");
                    ReportPropertyChanged("MES_Y_AxisUnit");
                }
            }
        }
        private global::System.String _MES_Y_AxisUnit;

        /// <summary>
        /// Nullable Decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Y_Dim
        {
            get { return _MES_Y_Dim; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_Dim");
                    // Stored as passed.
                    _MES_Y_Dim = StructuralObject.SetValidValue(value, "MES_Y_Dim");
                    ReportPropertyChanged("MES_Y_Dim");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Y_Dim;

        /// <summary>
        /// Nullable Int32, kept as a plain number like MES_X_Color.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_Y_Color
        {
            get { return _MES_Y_Color; }
            set
            {
                {
                    ReportPropertyChanging("MES_Y_Color");
                    // Null and any int are stored unchanged.
                    _MES_Y_Color = StructuralObject.SetValidValue(value, "MES_Y_Color");
                    ReportPropertyChanged("MES_Y_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_Y_Color;

        /// <summary>
        /// First of the eight Z members, again matching the X and Y groups in names and types.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Z_Axis
        {
            get { return _MES_Z_Axis; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_Axis");
                    // Null allowed; no format check on the text.
                    _MES_Z_Axis = StructuralObject.SetValidValue(value, true, "MES_Z_Axis");
                    ReportPropertyChanged("MES_Z_Axis");
                }
            }
        }
        private global::System.String _MES_Z_Axis;

        /// <summary>
        /// Nullable Decimal. The start and end references of the Z group are not ordered against
        /// each other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Z_StartRef
        {
            get { return _MES_Z_StartRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_StartRef");
                    // Stored as given.
                    _MES_Z_StartRef = StructuralObject.SetValidValue(value, "MES_Z_StartRef");
                    ReportPropertyChanged("MES_Z_StartRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Z_StartRef;

        /// <summary>
        /// Nullable Decimal, assigned independently of MES_Z_StartRef.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Z_EndRef
        {
            get { return _MES_Z_EndRef; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_EndRef");
                    // Notifications wrap the write exactly as in the other scalar setters.
                    _MES_Z_EndRef = StructuralObject.SetValidValue(value, "MES_Z_EndRef");
                    ReportPropertyChanged("MES_Z_EndRef");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Z_EndRef;

        /// <summary>
        /// Nullable Decimal. It is not compared with MES_Z_AxisTo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Z_AxisFrom
        {
            get { return _MES_Z_AxisFrom; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_AxisFrom");
                    // Any decimal or null is stored.
                    _MES_Z_AxisFrom = StructuralObject.SetValidValue(value, "MES_Z_AxisFrom");
                    ReportPropertyChanged("MES_Z_AxisFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Z_AxisFrom;

        /// <summary>
        /// Nullable Decimal, assigned on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Z_AxisTo
        {
            get { return _MES_Z_AxisTo; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_AxisTo");
                    // Fires even when the new value equals the old one.
                    _MES_Z_AxisTo = StructuralObject.SetValidValue(value, "MES_Z_AxisTo");
                    ReportPropertyChanged("MES_Z_AxisTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Z_AxisTo;

        /// <summary>
        /// Unit text for the Z group, as a nullable string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Z_AxisUnit
        {
            get { return _MES_Z_AxisUnit; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_AxisUnit");
                    // Null allowed by the true flag.
                    _MES_Z_AxisUnit = StructuralObject.SetValidValue(value, true, "MES_Z_AxisUnit");
                    ReportPropertyChanged("MES_Z_AxisUnit");
                }
            }
        }
        private global::System.String _MES_Z_AxisUnit;

        /// <summary>
        /// Nullable Decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Z_Dim
        {
            get { return _MES_Z_Dim; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_Dim");
                    // Stored as passed.
                    _MES_Z_Dim = StructuralObject.SetValidValue(value, "MES_Z_Dim");
                    ReportPropertyChanged("MES_Z_Dim");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Z_Dim;

        /// <summary>
        /// Nullable Int32, stored as a plain number.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_Z_Color
        {
            get { return _MES_Z_Color; }
            set
            {
                {
                    ReportPropertyChanging("MES_Z_Color");
                    // Null and any int pass through.
                    _MES_Z_Color = StructuralObject.SetValidValue(value, "MES_Z_Color");
                    ReportPropertyChanged("MES_Z_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_Z_Color;

        /// <summary>
        /// Held as a nullable string, not a number, so any comparison or arithmetic on it needs
        /// parsing by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_StartPoint
        {
            get { return _MES_StartPoint; }
            set
            {
                {
                    ReportPropertyChanging("MES_StartPoint");
                    // Accepts any text, null included.
                    _MES_StartPoint = StructuralObject.SetValidValue(value, true, "MES_StartPoint");
                    ReportPropertyChanged("MES_StartPoint");
                }
            }
        }
        private global::System.String _MES_StartPoint;

        /// <summary>
        /// Nullable string, set independently of MES_StartPoint with no check between the two.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_EndPoint
        {
            get { return _MES_EndPoint; }
            set
            {
                {
                    ReportPropertyChanging("MES_EndPoint");
                    // Null allowed; the text is stored unchanged.
                    _MES_EndPoint = StructuralObject.SetValidValue(value, true, "MES_EndPoint");
                    ReportPropertyChanged("MES_EndPoint");
                }
            }
        }
        private global::System.String _MES_EndPoint;

        /// <summary>
        /// Nullable Int64, the only 64-bit integer in the class. It is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> MES_Control
        {
            get { return _MES_Control; }
            set
            {
                {
                    ReportPropertyChanging("MES_Control");
                    // Null and any long value pass.
                    _MES_Control = StructuralObject.SetValidValue(value, "MES_Control");
                    ReportPropertyChanged("MES_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _MES_Control;

        /// <summary>
        /// Nullable free-text string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Reason
        {
            get { return _MES_Reason; }
            set
            {
                {
                    ReportPropertyChanging("MES_Reason");
                    // The true flag keeps null legal.
                    _MES_Reason = StructuralObject.SetValidValue(value, true, "MES_Reason");
                    ReportPropertyChanged("MES_Reason");
                }
            }
        }
        private global::System.String _MES_Reason;

        /// <summary>
        /// Nullable Decimal. Negative values are not rejected here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_WaterLevel
        {
            get { return _MES_WaterLevel; }
            set
            {
                {
                    ReportPropertyChanging("MES_WaterLevel");
                    // Stored as passed.
                    _MES_WaterLevel = StructuralObject.SetValidValue(value, "MES_WaterLevel");
                    ReportPropertyChanged("MES_WaterLevel");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_WaterLevel;

        /// <summary>
        /// Nullable string with no list of allowed values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Weather
        {
            get { return _MES_Weather; }
            set
            {
                {
                    ReportPropertyChanging("MES_Weather");
                    // Null accepted.
                    _MES_Weather = StructuralObject.SetValidValue(value, true, "MES_Weather");
                    ReportPropertyChanged("MES_Weather");
                }
            }
        }
        private global::System.String _MES_Weather;

        /// <summary>
        /// Nullable Guid. Unlike the _FK columns, it has no navigation property in this class, so a
        /// related object has to be fetched separately using this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MES_Equipment_REF
        {
            get { return _MES_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("MES_Equipment_REF");
                    // Any Guid or null is stored; nothing checks that it refers to an existing
                    // row.
                    _MES_Equipment_REF = StructuralObject.SetValidValue(value, "MES_Equipment_REF");
                    ReportPropertyChanged("MES_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MES_Equipment_REF;

        /// <summary>
        /// Nullable Int32 holding a number only. This class gives the value no meaning.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_Procedure
        {
            get { return _MES_Procedure; }
            set
            {
                {
                    ReportPropertyChanging("MES_Procedure");
                    // Null and any int pass.
                    _MES_Procedure = StructuralObject.SetValidValue(value, "MES_Procedure");
                    ReportPropertyChanged("MES_Procedure");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_Procedure;

        /// <summary>
        /// Typed as Nullable DateTime, not TimeSpan, so callers read and write it as a date-time
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_SlowDownDuration
        {
            get { return _MES_SlowDownDuration; }
            set
            {
                {
                    ReportPropertyChanging("MES_SlowDownDuration");
                    // Stored as given, Kind included.
                    _MES_SlowDownDuration = StructuralObject.SetValidValue(value, "MES_SlowDownDuration");
                    ReportPropertyChanged("MES_SlowDownDuration");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_SlowDownDuration;

        /// <summary>
        /// Nullable Decimal. It is not compared here with MES_AllowedLoss or MES_MinAllowed, so the
        /// class does not decide whether a test passed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_TestValue
        {
            get { return _MES_TestValue; }
            set
            {
                {
                    ReportPropertyChanging("MES_TestValue");
                    // Any decimal or null is accepted.
                    _MES_TestValue = StructuralObject.SetValidValue(value, "MES_TestValue");
                    ReportPropertyChanged("MES_TestValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_TestValue;

        /// <summary>
        /// Also a Nullable DateTime rather than a TimeSpan, like MES_SlowDownDuration.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TestDuration
        {
            get { return _MES_TestDuration; }
            set
            {
                {
                    ReportPropertyChanging("MES_TestDuration");
                    // Stored unchanged.
                    _MES_TestDuration = StructuralObject.SetValidValue(value, "MES_TestDuration");
                    ReportPropertyChanged("MES_TestDuration");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TestDuration;

        /// <summary>
        /// Nullable Decimal, set independently of the test value and the minimum.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_AllowedLoss
        {
            get { return _MES_AllowedLoss; }
            set
            {
                {
                    ReportPropertyChanging("MES_AllowedLoss");
                    // No sign or range check is made.
                    _MES_AllowedLoss = StructuralObject.SetValidValue(value, "MES_AllowedLoss");
                    ReportPropertyChanged("MES_AllowedLoss");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_AllowedLoss;

        /// <summary>
        /// Nullable Decimal. There is no ordering check against MES_TestValue or MES_AllowedLoss.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_MinAllowed
        {
            get { return _MES_MinAllowed; }
            set
            {
                {
                    ReportPropertyChanging("MES_MinAllowed");
                    // Stored as passed.
                    _MES_MinAllowed = StructuralObject.SetValidValue(value, "MES_MinAllowed");
                    ReportPropertyChanged("MES_MinAllowed");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_MinAllowed;

        /// <summary>
        /// First of five nullable time stamps: start, slow-down, test start, test end and end. No
        /// order is enforced among them, so an end time set earlier than the start time is
        /// accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeStart
        {
            get { return _MES_TimeStart; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeStart");
                    // Stored as given; null clears it.
                    _MES_TimeStart = StructuralObject.SetValidValue(value, "MES_TimeStart");
                    ReportPropertyChanged("MES_TimeStart");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeStart;

        /// <summary>
        /// Nullable DateTime, set independently of the other four time stamps.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeSlowDown
        {
            get { return _MES_TimeSlowDown; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeSlowDown");
                    // Fires on every assignment.
                    _MES_TimeSlowDown = StructuralObject.SetValidValue(value, "MES_TimeSlowDown");
                    ReportPropertyChanged("MES_TimeSlowDown");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeSlowDown;

        /// <summary>
        /// Nullable DateTime. It is not compared with MES_TimeTestEnd.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeTestStart
        {
            get { return _MES_TimeTestStart; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeTestStart");
                    // Stored unchanged.
                    _MES_TimeTestStart = StructuralObject.SetValidValue(value, "MES_TimeTestStart");
                    ReportPropertyChanged("MES_TimeTestStart");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeTestStart;

        /// <summary>
        /// Nullable DateTime, assigned on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeTestEnd
        {
            get { return _MES_TimeTestEnd; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeTestEnd");
                    // Any DateTime or null is stored.
                    _MES_TimeTestEnd = StructuralObject.SetValidValue(value, "MES_TimeTestEnd");
                    ReportPropertyChanged("MES_TimeTestEnd");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeTestEnd;

        /// <summary>
        /// Last of the five time stamps, still unchecked against MES_TimeStart.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeEnd
        {
            get { return _MES_TimeEnd; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeEnd");
                    // Stored as passed.
                    _MES_TimeEnd = StructuralObject.SetValidValue(value, "MES_TimeEnd");
                    ReportPropertyChanged("MES_TimeEnd");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeEnd;

        /// <summary>
        /// Nullable Decimal with no range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_Precision
        {
            get { return _MES_Precision; }
            set
            {
                {
                    ReportPropertyChanging("MES_Precision");
                    // Stored as given.
                    _MES_Precision = StructuralObject.SetValidValue(value, "MES_Precision");
                    ReportPropertyChanged("MES_Precision");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_Precision;

        /// <summary>
        /// Three-state flag. Null is distinct from false, so a test such as MES_GelActive == false
        /// is false for a row where the value was never set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> MES_GelActive
        {
            get { return _MES_GelActive; }
            set
            {
                {
                    ReportPropertyChanging("MES_GelActive");
                    // True, false and null are each stored unchanged.
                    _MES_GelActive = StructuralObject.SetValidValue(value, "MES_GelActive");
                    ReportPropertyChanged("MES_GelActive");
                }
            }
        }
        private Nullable<global::System.Boolean> _MES_GelActive;

        /// <summary>
        /// Nullable Decimal, independent of MES_GelActive. Setting the flag to false does not clear
        /// this amount.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_GelAmount
        {
            get { return _MES_GelAmount; }
            set
            {
                {
                    ReportPropertyChanging("MES_GelAmount");
                    // Stored as passed.
                    _MES_GelAmount = StructuralObject.SetValidValue(value, "MES_GelAmount");
                    ReportPropertyChanged("MES_GelAmount");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_GelAmount;

        /// <summary>
        /// Nullable Guid with no navigation property in this class and no existence check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> MES_Point_REF
        {
            get { return _MES_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("MES_Point_REF");
                    // Null or any Guid is stored.
                    _MES_Point_REF = StructuralObject.SetValidValue(value, "MES_Point_REF");
                    ReportPropertyChanged("MES_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _MES_Point_REF;

        /// <summary>
        /// Nullable string, stored as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Quality
        {
            get { return _MES_Quality; }
            set
            {
                {
                    ReportPropertyChanging("MES_Quality");
                    // Null allowed by the true flag.
                    _MES_Quality = StructuralObject.SetValidValue(value, true, "MES_Quality");
                    ReportPropertyChanged("MES_Quality");
                }
            }
        }
        private global::System.String _MES_Quality;

        /// <summary>
        /// Nullable string. Any structure inside the text is not parsed or checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_TxtValues
        {
            get { return _MES_TxtValues; }
            set
            {
                {
                    ReportPropertyChanging("MES_TxtValues");
                    // Text is stored unchanged, null included.
                    _MES_TxtValues = StructuralObject.SetValidValue(value, true, "MES_TxtValues");
                    ReportPropertyChanged("MES_TxtValues");
                }
            }
        }
        private global::System.String _MES_TxtValues;

        /// <summary>
        /// Nullable byte array. The getter returns the field's array itself, so changing its
        /// elements through that reference skips the setter and raises no change notification;
        /// assign a new array to have the edit reported.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] MES_BinValues
        {
            get { return _MES_BinValues; }
            set
            {
                {
                    ReportPropertyChanging("MES_BinValues");
                    // The true flag lets null clear the value without a ConstraintException.
                    _MES_BinValues = StructuralObject.SetValidValue(value, true, "MES_BinValues");
                    ReportPropertyChanged("MES_BinValues");
                }
            }
        }
        /// <summary>
        /// Holds the array the setter stored. Nothing in this class copies it on read.
        /// </summary>
        private global::System.Byte[] _MES_BinValues;

        /// <summary>
        /// Nullable Decimal. Nothing in this class applies it to any other value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_CorrectionValue
        {
            get { return _MES_CorrectionValue; }
            set
            {
                {
                    ReportPropertyChanging("MES_CorrectionValue");
                    // Stored as given.
                    _MES_CorrectionValue = StructuralObject.SetValidValue(value, "MES_CorrectionValue");
                    ReportPropertyChanged("MES_CorrectionValue");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_CorrectionValue;

        /// <summary>
        /// Nullable free-text string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MES_Memo
        {
            get { return _MES_Memo; }
            set
            {
                {
                    ReportPropertyChanging("MES_Memo");
                    // Null allowed; no length limit is applied here.
                    _MES_Memo = StructuralObject.SetValidValue(value, true, "MES_Memo");
                    ReportPropertyChanged("MES_Memo");
                }
            }
        }
        private global::System.String _MES_Memo;

        /// <summary>
        /// Nullable Int32. Null means no position is set, and duplicate values are not prevented by
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> MES_SortOrder
        {
            get { return _MES_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("MES_SortOrder");
                    // Stored as passed.
                    _MES_SortOrder = StructuralObject.SetValidValue(value, "MES_SortOrder");
                    ReportPropertyChanged("MES_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _MES_SortOrder;

        /// <summary>
        /// Nullable Decimal, stored and read like any other scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> MES_SysData
        {
            get { return _MES_SysData; }
            set
            {
                {
                    ReportPropertyChanging("MES_SysData");
                    // Null and any decimal pass.
                    _MES_SysData = StructuralObject.SetValidValue(value, "MES_SysData");
                    ReportPropertyChanged("MES_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _MES_SysData;

        /// <summary>
        /// Nullable DateTime. Setting it only writes this field; it does not remove the row or the
        /// object from the context, and no query in this class filters on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_Deleted
        {
            get { return _MES_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("MES_Deleted");
                    // Stored as given; null clears it.
                    _MES_Deleted = StructuralObject.SetValidValue(value, "MES_Deleted");
                    ReportPropertyChanged("MES_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_Deleted;

        /// <summary>
        /// A plain nullable DateTime, not a row version. Nothing in this class fills it in on save;
        /// it changes only when assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> MES_TimeStamp
        {
            get { return _MES_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("MES_TimeStamp");
                    // Stored as passed.
                    _MES_TimeStamp = StructuralObject.SetValidValue(value, "MES_TimeStamp");
                    ReportPropertyChanged("MES_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _MES_TimeStamp;

        /// <summary>
        /// Nullable Boolean; null, true and false are three different states.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_MES_Cancelled
        {
            get { return _V_MES_Cancelled; }
            set
            {
                
                {
                    // Fires on every assignment, with the same pattern as the other scalars.
                    ReportPropertyChanging("V_MES_Cancelled");
                    _V_MES_Cancelled = StructuralObject.SetValidValue(value, "V_MES_Cancelled");
                    ReportPropertyChanged("V_MES_Cancelled");
                }
            }
        }
        private Nullable<global::System.Boolean> _V_MES_Cancelled;

        /// <summary>
        /// Nullable Boolean, set independently of V_MES_Cancelled, so both flags can be true at
        /// once.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_MES_Executed
        {
            get { return _V_MES_Executed; }
            set
            {
                
                {
                    // Stored unchanged.
                    ReportPropertyChanging("V_MES_Executed");
                    _V_MES_Executed = StructuralObject.SetValidValue(value, "V_MES_Executed");
                    ReportPropertyChanged("V_MES_Executed");
                }
            }
        }
        private Nullable<global::System.Boolean> _V_MES_Executed;

        /// <summary>
        /// Nullable Boolean with no link in code to the other two V_ flags.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> V_MES_Initialized
        {
            get { return _V_MES_Initialized; }
            set
            {
                
                {
                    // Null, true and false are all stored as given.
                    ReportPropertyChanging("V_MES_Initialized");
                    _V_MES_Initialized = StructuralObject.SetValidValue(value, "V_MES_Initialized");
                    ReportPropertyChanged("V_MES_Initialized");
                }
            }
        }
        private Nullable<global::System.Boolean> _V_MES_Initialized;

        /// <summary>
        /// Navigation to the related building. XmlIgnore and SoapIgnore keep it out of
        /// XmlSerializer and SOAP output, while DataMember keeps it in DataContract output, where
        /// IsReference=true on the class writes a shared object once and refers back to it.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODMES_NODBLDG", "NODBLDG")]
        public NODBLDG NODBLDG
        {
            // Looks up the reference each call by relationship name and role name, which must
            // match the model. Value is null when no building is related.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODBLDG>("WCUSERModel.FK_NODMES_NODBLDG", "NODBLDG").Value; }
            // Assigning a building replaces the related one; assigning null removes the
            // relationship. Either way, the change goes through the relationship manager.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODBLDG>("WCUSERModel.FK_NODMES_NODBLDG", "NODBLDG").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference object itself, for members such as Load and IsLoaded.
        /// Browsable(false) hides it from designers and property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODBLDG> NODBLDGReference
        {
            // Returns the same EntityReference the NODBLDG property reads its Value from, so both
            // views stay in step.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODBLDG>("WCUSERModel.FK_NODMES_NODBLDG", "NODBLDG"); }
            set
            {
                // A null value is ignored, so a serializer assigning null leaves the reference
                // unchanged. A non-null reference is handed to InitializeRelatedReference, which
                // connects that deserialized reference to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODBLDG>("WCUSERModel.FK_NODMES_NODBLDG", "NODBLDG", value);
                }
            }
        }

        /// <summary>
        /// Navigation to the related inspection, with the same serializer attributes and meaning as
        /// NODBLDG.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODMES_NODINSP", "NODINSP")]
        public NODINSP NODINSP
        {
            // Resolved by the strings for FK_NODMES_NODINSP. Value is null when no inspection is
            // related.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODMES_NODINSP", "NODINSP").Value; }
            // Assigning replaces the related inspection; null removes the link.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODMES_NODINSP", "NODINSP").Value = value; }
        }

        /// <summary>
        /// EntityReference view of the inspection link, hidden from designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<NODINSP> NODINSPReference
        {
            // Returns the reference that the NODINSP property reads and writes through.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODINSP>("WCUSERModel.FK_NODMES_NODINSP", "NODINSP"); }
            set
            {
                // Only a non-null reference is initialized; null leaves the current one in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODINSP>("WCUSERModel.FK_NODMES_NODINSP", "NODINSP", value);
                }
            }
        }

        /// <summary>
        /// Collection side of FK_NODMP_NODMES: one NODMES can relate to many NODMP objects. The
        /// role string names the NODMP end.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODMP_NODMES", "NODMP")]
        public EntityCollection<NODMP> NODMP
        {
            // Returns the collection held by the relationship manager. Add and Remove on it change
            // the relationships, so the usual path is to edit this collection rather than replace
            // it.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODMP>("WCUSERModel.FK_NODMP_NODMES", "NODMP"); }
            set
            {
                // A null value is ignored. A non-null collection, as supplied by a deserializer,
                // goes to InitializeRelatedCollection, which connects it to this entity under
                // FK_NODMP_NODMES.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODMP>("WCUSERModel.FK_NODMP_NODMES", "NODMP", value);
                }
            }
        }
    }
}
