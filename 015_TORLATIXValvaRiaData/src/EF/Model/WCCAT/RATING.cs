// Entity Framework entity class of the WCCAT model (table RATING), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="RATING")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RATING : EntityObject
    {
        /// <summary>
        /// This is the first of three required Guid references in RATING. As a value type it cannot
        /// hold null, which matches IsNullable=false in the mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAT_BaseCode_FK
        {
            get { return _RAT_BaseCode_FK; }
            set
            {
                
                {
                    // No test for an unchanged value comes first, so assigning the same foreign
                    // key again still raises both notifications through the change tracker.
                    ReportPropertyChanging("RAT_BaseCode_FK");
                    _RAT_BaseCode_FK = StructuralObject.SetValidValue(value, "RAT_BaseCode_FK");
                    ReportPropertyChanged("RAT_BaseCode_FK");
                }
            }
        }
        private global::System.Guid _RAT_BaseCode_FK;

        /// <summary>
        /// PT, RATOBJ and RATOVR each declare a catalog Guid of this same shape, so all four entity
        /// sets can be filtered by one catalog value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAT_Catalog_FK
        {
            get { return _RAT_Catalog_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Catalog_FK");
                    _RAT_Catalog_FK = StructuralObject.SetValidValue(value, "RAT_Catalog_FK");
                    ReportPropertyChanged("RAT_Catalog_FK");
                }
            }
        }
        private global::System.Guid _RAT_Catalog_FK;

        /// <summary>
        /// This third required reference follows the same pattern: non-nullable Guid, no equality
        /// test, and SetValidValue returns the value as passed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAT_CharExt_FK
        {
            get { return _RAT_CharExt_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_CharExt_FK");
                    _RAT_CharExt_FK = StructuralObject.SetValidValue(value, "RAT_CharExt_FK");
                    ReportPropertyChanged("RAT_CharExt_FK");
                }
            }
        }
        private global::System.Guid _RAT_CharExt_FK;

        /// <summary>
        /// The text columns of RATING are nullable strings. Each one is passed to SetValidValue
        /// with true, so null is accepted and saved as a database null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_CodeClass
        {
            get { return _RAT_CodeClass; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_CodeClass");
                    // The true flag is the only validation. An empty string and null both pass,
                    // and the setter keeps them distinct.
                    _RAT_CodeClass = StructuralObject.SetValidValue(value, true, "RAT_CodeClass");
                    ReportPropertyChanged("RAT_CodeClass");
                }
            }
        }
        private global::System.String _RAT_CodeClass;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_CodeExtension
        {
            get { return _RAT_CodeExtension; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_CodeExtension");
                    _RAT_CodeExtension = StructuralObject.SetValidValue(value, true, "RAT_CodeExtension");
                    ReportPropertyChanged("RAT_CodeExtension");
                }
            }
        }
        private global::System.String _RAT_CodeExtension;

        /// <summary>
        /// The mask is held as plain text. Nothing in this class applies it, or checks it against
        /// RAT_CodeClass or RAT_CodeExtension.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_CodeMask
        {
            get { return _RAT_CodeMask; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_CodeMask");
                    _RAT_CodeMask = StructuralObject.SetValidValue(value, true, "RAT_CodeMask");
                    ReportPropertyChanged("RAT_CodeMask");
                }
            }
        }
        private global::System.String _RAT_CodeMask;

        /// <summary>
        /// The value is stored as given. Its setter does not read or change any other RAT_
        /// property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Construction
        {
            get { return _RAT_Construction; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Construction");
                    _RAT_Construction = StructuralObject.SetValidValue(value, true, "RAT_Construction");
                    ReportPropertyChanged("RAT_Construction");
                }
            }
        }
        private global::System.String _RAT_Construction;

        /// <summary>
        /// A nullable date whose setter does no check beyond SetValidValue. It is not tied to
        /// RAT_TimeStamp or to any other member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAT_Deleted
        {
            get { return _RAT_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Deleted");
                    _RAT_Deleted = StructuralObject.SetValidValue(value, "RAT_Deleted");
                    ReportPropertyChanged("RAT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAT_Deleted;

        /// <summary>
        /// RAT_Grade is independent of the three V_RAT_Grade columns below. Assigning it leaves
        /// them untouched.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Grade
        {
            get { return _RAT_Grade; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Grade");
                    _RAT_Grade = StructuralObject.SetValidValue(value, true, "RAT_Grade");
                    ReportPropertyChanged("RAT_Grade");
                }
            }
        }
        private global::System.String _RAT_Grade;

        /// <summary>
        /// The value is stored as free text. This class neither parses it nor checks it against a
        /// fixed set of values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Operator
        {
            get { return _RAT_Operator; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Operator");
                    _RAT_Operator = StructuralObject.SetValidValue(value, true, "RAT_Operator");
                    ReportPropertyChanged("RAT_Operator");
                }
            }
        }
        private global::System.String _RAT_Operator;

        /// <summary>
        /// Another nullable string, passed through SetValidValue with null allowed and reported on
        /// every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Part
        {
            get { return _RAT_Part; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Part");
                    _RAT_Part = StructuralObject.SetValidValue(value, true, "RAT_Part");
                    ReportPropertyChanged("RAT_Part");
                }
            }
        }
        private global::System.String _RAT_Part;

        /// <summary>
        /// The key is declared in the middle of the class. Its position has no effect; only
        /// EntityKeyProperty=true makes RAT_PK the entity key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAT_PK
        {
            get { return _RAT_PK; }
            set
            {
                // As with the other key setters, an equal value skips both reports. This avoids
                // the exception Entity Framework raises when a key of an attached entity reports a
                // change.
                if (_RAT_PK != value)
                {
                    ReportPropertyChanging("RAT_PK");
                    // The new key is written between Changing and Changed, so the tracker sees the
                    // old value and then the new one in that order.
                    _RAT_PK = StructuralObject.SetValidValue(value, "RAT_PK");
                    ReportPropertyChanged("RAT_PK");
                }
            }
        }
        private global::System.Guid _RAT_PK;

        /// <summary>
        /// The value is kept as a string, so any numeric meaning has to be parsed by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Quantification
        {
            get { return _RAT_Quantification; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Quantification");
                    _RAT_Quantification = StructuralObject.SetValidValue(value, true, "RAT_Quantification");
                    ReportPropertyChanged("RAT_Quantification");
                }
            }
        }
        private global::System.String _RAT_Quantification;

        /// <summary>
        /// The reference is a nullable string, not a Guid, and nothing here checks that it is
        /// unique among RATING rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Reference_ID
        {
            get { return _RAT_Reference_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Reference_ID");
                    _RAT_Reference_ID = StructuralObject.SetValidValue(value, true, "RAT_Reference_ID");
                    ReportPropertyChanged("RAT_Reference_ID");
                }
            }
        }
        private global::System.String _RAT_Reference_ID;

        /// <summary>
        /// RAT_Score is a string, not a number, so sorting or arithmetic on scores needs an
        /// explicit parse. For example, an ordinal comparison puts "10" before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAT_Score
        {
            get { return _RAT_Score; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_Score");
                    _RAT_Score = StructuralObject.SetValidValue(value, true, "RAT_Score");
                    ReportPropertyChanged("RAT_Score");
                }
            }
        }
        private global::System.String _RAT_Score;

        /// <summary>
        /// Null and 0 are distinct values here. An unassigned sort order stays null on a new
        /// entity, and the setter does not renumber any other row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RAT_SortOrder
        {
            get { return _RAT_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_SortOrder");
                    _RAT_SortOrder = StructuralObject.SetValidValue(value, "RAT_SortOrder");
                    ReportPropertyChanged("RAT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _RAT_SortOrder;

        /// <summary>
        /// A Decimal? value passes SetValidValue unchanged, and this class does no rounding or
        /// range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RAT_SysData
        {
            get { return _RAT_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_SysData");
                    _RAT_SysData = StructuralObject.SetValidValue(value, "RAT_SysData");
                    ReportPropertyChanged("RAT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _RAT_SysData;

        /// <summary>
        /// The setter does not fill the stamp itself. A value the caller assigns is tracked and
        /// saved like any other scalar.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAT_TimeStamp
        {
            get { return _RAT_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("RAT_TimeStamp");
                    _RAT_TimeStamp = StructuralObject.SetValidValue(value, "RAT_TimeStamp");
                    ReportPropertyChanged("RAT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAT_TimeStamp;

        /// <summary>
        /// The V_ columns carry the same EdmScalarProperty and DataMember attributes as the RAT_
        /// columns. The tracker therefore records and saves assignments to them like any other
        /// property.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_GradeH
        {
            get { return _V_RAT_GradeH; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_GradeH");
                    _V_RAT_GradeH = StructuralObject.SetValidValue(value, true, "V_RAT_GradeH");
                    ReportPropertyChanged("V_RAT_GradeH");
                }
            }
        }
        private global::System.String _V_RAT_GradeH;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_GradeO
        {
            get { return _V_RAT_GradeO; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_GradeO");
                    _V_RAT_GradeO = StructuralObject.SetValidValue(value, true, "V_RAT_GradeO");
                    ReportPropertyChanged("V_RAT_GradeO");
                }
            }
        }
        private global::System.String _V_RAT_GradeO;

        /// <summary>
        /// The three grade variants, suffixed H, O and S, are separate fields. Setting one does not
        /// set the others or RAT_Grade.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_GradeS
        {
            get { return _V_RAT_GradeS; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_GradeS");
                    _V_RAT_GradeS = StructuralObject.SetValidValue(value, true, "V_RAT_GradeS");
                    ReportPropertyChanged("V_RAT_GradeS");
                }
            }
        }
        private global::System.String _V_RAT_GradeS;

        /// <summary>
        /// The score variants mirror the grade variants: three independent nullable strings, with
        /// no numeric conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_ScoreH
        {
            get { return _V_RAT_ScoreH; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_ScoreH");
                    _V_RAT_ScoreH = StructuralObject.SetValidValue(value, true, "V_RAT_ScoreH");
                    ReportPropertyChanged("V_RAT_ScoreH");
                }
            }
        }
        private global::System.String _V_RAT_ScoreH;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_ScoreO
        {
            get { return _V_RAT_ScoreO; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_ScoreO");
                    _V_RAT_ScoreO = StructuralObject.SetValidValue(value, true, "V_RAT_ScoreO");
                    ReportPropertyChanged("V_RAT_ScoreO");
                }
            }
        }
        private global::System.String _V_RAT_ScoreO;

        /// <summary>
        /// This is the last of the six V_ strings. Like the rest, it accepts null and reports both
        /// notifications on every assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String V_RAT_ScoreS
        {
            get { return _V_RAT_ScoreS; }
            set
            {
                
                {
                    ReportPropertyChanging("V_RAT_ScoreS");
                    _V_RAT_ScoreS = StructuralObject.SetValidValue(value, true, "V_RAT_ScoreS");
                    ReportPropertyChanged("V_RAT_ScoreS");
                }
            }
        }
        private global::System.String _V_RAT_ScoreS;
    }
}
