// Entity Framework entity class of the WCCAT model (table LIST), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="LIST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LIST : EntityObject
    {
        /// <summary>
        /// LIST_PK is the key of LIST, and as a Guid it can never be null. The default is
        /// Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LIST_PK
        {
            get { return _LIST_PK; }
            set
            {
                // The guard keeps a same-value key write silent. Without it, the tracker would
                // reject the reported key change on a tracked entity even though nothing changed.
                if (_LIST_PK != value)
                {
                    // The order of the three steps matters: report Changing, then write, then
                    // report Changed. Moving the write earlier would cause the tracker to record
                    // the new value as the original.
                    ReportPropertyChanging("LIST_PK");
                    _LIST_PK = StructuralObject.SetValidValue(value, "LIST_PK");
                    ReportPropertyChanged("LIST_PK");
                }
            }
        }
        private global::System.Guid _LIST_PK;

        /// <summary>
        /// LIST_Class_FK points to a class row rather than a profile, and because it is
        /// non-nullable every LIST row carries one. An unassigned value is sent as Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LIST_Class_FK
        {
            get { return _LIST_Class_FK; }
            // This setter has no equality check, so reassigning the same class Guid still reports
            // a change.
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Class_FK");
                    _LIST_Class_FK = StructuralObject.SetValidValue(value, "LIST_Class_FK");
                    ReportPropertyChanged("LIST_Class_FK");
                }
            }
        }
        private global::System.Guid _LIST_Class_FK;

        /// <summary>
        /// LIST_Item_ID is a nullable string identifier whose format is not checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Item_ID
        {
            get { return _LIST_Item_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Item_ID");
                    // Passing true as isNullable lets null through; with false, SetValidValue
                    // would throw ConstraintException on null.
                    _LIST_Item_ID = StructuralObject.SetValidValue(value, true, "LIST_Item_ID");
                    ReportPropertyChanged("LIST_Item_ID");
                }
            }
        }
        private global::System.String _LIST_Item_ID;

        /// <summary>
        /// LIST_Operator is kept as free text, and this class neither evaluates nor restricts it to
        /// a set of values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Operator
        {
            get { return _LIST_Operator; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Operator");
                    _LIST_Operator = StructuralObject.SetValidValue(value, true, "LIST_Operator");
                    ReportPropertyChanged("LIST_Operator");
                }
            }
        }
        private global::System.String _LIST_Operator;

        /// <summary>
        /// LIST_Item is nullable text stored exactly as assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Item
        {
            get { return _LIST_Item; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Item");
                    _LIST_Item = StructuralObject.SetValidValue(value, true, "LIST_Item");
                    ReportPropertyChanged("LIST_Item");
                }
            }
        }
        private global::System.String _LIST_Item;

        /// <summary>
        /// LIST_Caption is a nullable string, and null and an empty string stay distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Caption
        {
            get { return _LIST_Caption; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Caption");
                    _LIST_Caption = StructuralObject.SetValidValue(value, true, "LIST_Caption");
                    ReportPropertyChanged("LIST_Caption");
                }
            }
        }
        private global::System.String _LIST_Caption;

        /// <summary>
        /// LIST_Internal is a string rather than a bool, so any text or null can be stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Internal
        {
            get { return _LIST_Internal; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Internal");
                    _LIST_Internal = StructuralObject.SetValidValue(value, true, "LIST_Internal");
                    ReportPropertyChanged("LIST_Internal");
                }
            }
        }
        private global::System.String _LIST_Internal;

        /// <summary>
        /// LIST_Construction is nullable text that this class does not interpret.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Construction
        {
            get { return _LIST_Construction; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Construction");
                    _LIST_Construction = StructuralObject.SetValidValue(value, true, "LIST_Construction");
                    ReportPropertyChanged("LIST_Construction");
                }
            }
        }
        private global::System.String _LIST_Construction;

        /// <summary>
        /// LIST_Comment is a nullable free-text field with no length check at this level, because
        /// any limit comes from the store.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Comment
        {
            get { return _LIST_Comment; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Comment");
                    _LIST_Comment = StructuralObject.SetValidValue(value, true, "LIST_Comment");
                    ReportPropertyChanged("LIST_Comment");
                }
            }
        }
        private global::System.String _LIST_Comment;

        /// <summary>
        /// LIST_Description follows the same nullable string pattern as the other text columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Description
        {
            get { return _LIST_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Description");
                    _LIST_Description = StructuralObject.SetValidValue(value, true, "LIST_Description");
                    ReportPropertyChanged("LIST_Description");
                }
            }
        }
        private global::System.String _LIST_Description;

        /// <summary>
        /// LIST_ItemColor is stored as a string. Nothing here parses it into a color or checks its
        /// format.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_ItemColor
        {
            get { return _LIST_ItemColor; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_ItemColor");
                    _LIST_ItemColor = StructuralObject.SetValidValue(value, true, "LIST_ItemColor");
                    ReportPropertyChanged("LIST_ItemColor");
                }
            }
        }
        private global::System.String _LIST_ItemColor;

        /// <summary>
        /// LIST_Icon_ID is a nullable string reference that this class neither resolves nor checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Icon_ID
        {
            get { return _LIST_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Icon_ID");
                    _LIST_Icon_ID = StructuralObject.SetValidValue(value, true, "LIST_Icon_ID");
                    ReportPropertyChanged("LIST_Icon_ID");
                }
            }
        }
        private global::System.String _LIST_Icon_ID;

        /// <summary>
        /// LIST_ScoreH is typed as a string, so a score is stored as text and not checked as a
        /// number. A value like "abc" is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_ScoreH
        {
            get { return _LIST_ScoreH; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_ScoreH");
                    _LIST_ScoreH = StructuralObject.SetValidValue(value, true, "LIST_ScoreH");
                    ReportPropertyChanged("LIST_ScoreH");
                }
            }
        }
        private global::System.String _LIST_ScoreH;

        /// <summary>
        /// LIST_GradeH is nullable text stored next to LIST_ScoreH, and no rule links the two
        /// fields in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_GradeH
        {
            get { return _LIST_GradeH; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_GradeH");
                    _LIST_GradeH = StructuralObject.SetValidValue(value, true, "LIST_GradeH");
                    ReportPropertyChanged("LIST_GradeH");
                }
            }
        }
        private global::System.String _LIST_GradeH;

        /// <summary>
        /// LIST_ScoreS is text like the other score fields, and it is neither parsed nor
        /// range-checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_ScoreS
        {
            get { return _LIST_ScoreS; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_ScoreS");
                    _LIST_ScoreS = StructuralObject.SetValidValue(value, true, "LIST_ScoreS");
                    ReportPropertyChanged("LIST_ScoreS");
                }
            }
        }
        private global::System.String _LIST_ScoreS;

        /// <summary>
        /// LIST_GradeS is nullable text, and null is accepted through the true flag.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_GradeS
        {
            get { return _LIST_GradeS; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_GradeS");
                    _LIST_GradeS = StructuralObject.SetValidValue(value, true, "LIST_GradeS");
                    ReportPropertyChanged("LIST_GradeS");
                }
            }
        }
        private global::System.String _LIST_GradeS;

        /// <summary>
        /// LIST_ScoreO is stored as text, and no numeric check happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_ScoreO
        {
            get { return _LIST_ScoreO; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_ScoreO");
                    _LIST_ScoreO = StructuralObject.SetValidValue(value, true, "LIST_ScoreO");
                    ReportPropertyChanged("LIST_ScoreO");
                }
            }
        }
        private global::System.String _LIST_ScoreO;

        /// <summary>
        /// LIST_GradeO is nullable text, stored and reported in the same way as the other grade
        /// fields.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_GradeO
        {
            get { return _LIST_GradeO; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_GradeO");
                    _LIST_GradeO = StructuralObject.SetValidValue(value, true, "LIST_GradeO");
                    ReportPropertyChanged("LIST_GradeO");
                }
            }
        }
        private global::System.String _LIST_GradeO;

        /// <summary>
        /// LIST_Translation_ID is a nullable string reference that this class does not resolve.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Translation_ID
        {
            get { return _LIST_Translation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Translation_ID");
                    _LIST_Translation_ID = StructuralObject.SetValidValue(value, true, "LIST_Translation_ID");
                    ReportPropertyChanged("LIST_Translation_ID");
                }
            }
        }
        private global::System.String _LIST_Translation_ID;

        /// <summary>
        /// LIST_Param_ID is a nullable string identifier that this class does not look up.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Param_ID
        {
            get { return _LIST_Param_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Param_ID");
                    _LIST_Param_ID = StructuralObject.SetValidValue(value, true, "LIST_Param_ID");
                    ReportPropertyChanged("LIST_Param_ID");
                }
            }
        }
        private global::System.String _LIST_Param_ID;

        /// <summary>
        /// LIST_SortOrder is a nullable int. Rows without a value load as null, so an ordering must
        /// place them itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LIST_SortOrder
        {
            get { return _LIST_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_SortOrder");
                    _LIST_SortOrder = StructuralObject.SetValidValue(value, "LIST_SortOrder");
                    ReportPropertyChanged("LIST_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LIST_SortOrder;

        /// <summary>
        /// LIST_SysData is a nullable decimal, stored and reported without any computation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LIST_SysData
        {
            get { return _LIST_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_SysData");
                    _LIST_SysData = StructuralObject.SetValidValue(value, "LIST_SysData");
                    ReportPropertyChanged("LIST_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _LIST_SysData;

        /// <summary>
        /// LIST_Deleted is a nullable timestamp. Assigning it only marks the property modified and
        /// does not remove the row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LIST_Deleted
        {
            get { return _LIST_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Deleted");
                    _LIST_Deleted = StructuralObject.SetValidValue(value, "LIST_Deleted");
                    ReportPropertyChanged("LIST_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _LIST_Deleted;

        /// <summary>
        /// LIST_TimeStamp is a nullable date and time that changes only when assigned; no save or
        /// update stamps it here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LIST_TimeStamp
        {
            get { return _LIST_TimeStamp; }
            set
            {
                
                {
                    // Reporting Changing before the write lets the tracker keep the earlier
                    // timestamp as the original value for the update.
                    ReportPropertyChanging("LIST_TimeStamp");
                    _LIST_TimeStamp = StructuralObject.SetValidValue(value, "LIST_TimeStamp");
                    ReportPropertyChanged("LIST_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This is the last backing field, and like the others it is changed only by its property
        /// setter, so that change tracking sees every write.
        /// </summary>
        private Nullable<global::System.DateTime> _LIST_TimeStamp;
    }
}
