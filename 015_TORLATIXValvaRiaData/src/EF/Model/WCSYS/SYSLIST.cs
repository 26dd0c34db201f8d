// Entity Framework entity class of the WCSYS model (table SYSLIST), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSLIST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSLIST : EntityObject
    {
        /// <summary>
        /// Optional Guid that the model marks nullable; null is a legal stored value. This class
        /// keeps only the raw Guid and does not check that it matches any other row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> LIST_BasedOn_REF
        {
            get { return _LIST_BasedOn_REF; }
            // No equality guard here, unlike the key setter. Each assignment, even of the value
            // already held, runs both change notifications.
            set
            {
                
                {
                    // ReportPropertyChanging must run before the field is written so the Entity
                    // Framework change tracker can record the original value.
                    // ReportPropertyChanged runs after the write to mark the property modified and
                    // raise PropertyChanged. The string must equal the property name in the model,
                    // or the tracker rejects the call.
                    ReportPropertyChanging("LIST_BasedOn_REF");
                    // For a nullable value type, SetValidValue returns the value as given, so null
                    // and every Guid pass through unchanged.
                    _LIST_BasedOn_REF = StructuralObject.SetValidValue(value, "LIST_BasedOn_REF");
                    ReportPropertyChanged("LIST_BasedOn_REF");
                }
            }
        }
        /// <summary>
        /// Backing field read directly by the getter. Writing it without going through the property
        /// skips both notifications, so an attached context never sees the change.
        /// </summary>
        private Nullable<global::System.Guid> _LIST_BasedOn_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Caption
        {
            get { return _LIST_Caption; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Caption");
                    // For strings, the true argument tells SetValidValue that null is allowed.
                    // With false, a null would throw a ConstraintException instead of being
                    // stored. No length or content check happens here.
                    _LIST_Caption = StructuralObject.SetValidValue(value, true, "LIST_Caption");
                    ReportPropertyChanged("LIST_Caption");
                }
            }
        }
        private global::System.String _LIST_Caption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LIST_Color
        {
            // Nullable Int32. Any value, negative ones included, is stored as given, and null
            // stays distinct from 0.
            get { return _LIST_Color; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Color");
                    // No range check is made for a nullable Int32, so the database column is the
                    // only limit applied when changes are saved.
                    _LIST_Color = StructuralObject.SetValidValue(value, "LIST_Color");
                    ReportPropertyChanged("LIST_Color");
                }
            }
        }
        private Nullable<global::System.Int32> _LIST_Color;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> LIST_Comment
        {
            // Nullable Boolean with three states: null, false and true. A reader must handle null
            // on its own, for example by testing "== true", because null is neither true nor false
            // here.
            get { return _LIST_Comment; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Comment");
                    _LIST_Comment = StructuralObject.SetValidValue(value, "LIST_Comment");
                    ReportPropertyChanged("LIST_Comment");
                }
            }
        }
        private Nullable<global::System.Boolean> _LIST_Comment;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LIST_Deleted
        {
            // Nullable DateTime stored exactly as assigned. The setter neither fills it in nor
            // compares it with any other field.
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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Description
        {
            get { return _LIST_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Description");
                    // Same nullable-string path as LIST_Caption. An empty string and null are
                    // different stored values, since SetValidValue only tests for null.
                    _LIST_Description = StructuralObject.SetValidValue(value, true, "LIST_Description");
                    ReportPropertyChanged("LIST_Description");
                }
            }
        }
        private global::System.String _LIST_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Icon_ID
        {
            get { return _LIST_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Icon_ID");
                    // Text column. The setter checks nothing beyond allowing null.
                    _LIST_Icon_ID = StructuralObject.SetValidValue(value, true, "LIST_Icon_ID");
                    ReportPropertyChanged("LIST_Icon_ID");
                }
            }
        }
        private global::System.String _LIST_Icon_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Icon_Image
        {
            get { return _LIST_Icon_Image; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Icon_Image");
                    // Also held as plain text. Whatever string is assigned is stored without
                    // conversion.
                    _LIST_Icon_Image = StructuralObject.SetValidValue(value, true, "LIST_Icon_Image");
                    ReportPropertyChanged("LIST_Icon_Image");
                }
            }
        }
        private global::System.String _LIST_Icon_Image;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Internal
        {
            get { return _LIST_Internal; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Internal");
                    // Nullable string with the same notification order as the other setters.
                    _LIST_Internal = StructuralObject.SetValidValue(value, true, "LIST_Internal");
                    ReportPropertyChanged("LIST_Internal");
                }
            }
        }
        private global::System.String _LIST_Internal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Item
        {
            get { return _LIST_Item; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Item");
                    // Nullable string. Assigning the same text again still reports a change,
                    // because this setter has no equality test.
                    _LIST_Item = StructuralObject.SetValidValue(value, true, "LIST_Item");
                    ReportPropertyChanged("LIST_Item");
                }
            }
        }
        private global::System.String _LIST_Item;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_Name
        {
            get { return _LIST_Name; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Name");
                    // Nullable string. No uniqueness is checked here, so two instances can hold
                    // the same name.
                    _LIST_Name = StructuralObject.SetValidValue(value, true, "LIST_Name");
                    ReportPropertyChanged("LIST_Name");
                }
            }
        }
        private global::System.String _LIST_Name;

        /// <summary>
        /// Only this property carries EntityKeyProperty=true, so LIST_PK alone forms the entity
        /// key. IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LIST_PK
        {
            get { return _LIST_PK; }
            set
            {
                // Equality guard on the key. If the field already holds Guid g, setting g again
                // returns without any change reporting. Only a different Guid runs the
                // Changing/assign/Changed sequence.
                if (_LIST_PK != value)
                {
                    ReportPropertyChanging("LIST_PK");
                    // SetValidValue for a non-nullable Guid returns the value unchanged.
                    _LIST_PK = StructuralObject.SetValidValue(value, "LIST_PK");
                    ReportPropertyChanged("LIST_PK");
                }
            }
        }
        private global::System.Guid _LIST_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LIST_SortOrder
        {
            // Nullable Int32 taken as given. Null and equal values are both allowed, so the setter
            // imposes no ordering on instances.
            get { return _LIST_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_SortOrder");
                    // Change reporting wraps the write in the same fixed order as every other
                    // setter in this class.
                    _LIST_SortOrder = StructuralObject.SetValidValue(value, "LIST_SortOrder");
                    ReportPropertyChanged("LIST_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LIST_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LIST_State
        {
            get { return _LIST_State; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_State");
                    _LIST_State = StructuralObject.SetValidValue(value, true, "LIST_State");
                    ReportPropertyChanged("LIST_State");
                }
            }
        }
        private global::System.String _LIST_State;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LIST_SysData
        {
            // Nullable Decimal passed through unchanged. Precision and scale are not enforced
            // here, only when the database stores the value.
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

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LIST_TimeStamp
        {
            // This setter stores only what a caller assigns. Nothing in this class fills
            // LIST_TimeStamp on its own when other properties change.
            get { return _LIST_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_TimeStamp");
                    _LIST_TimeStamp = StructuralObject.SetValidValue(value, "LIST_TimeStamp");
                    ReportPropertyChanged("LIST_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _LIST_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> LIST_Variant_REF
        {
            // Optional Guid, handled like LIST_BasedOn_REF: null allowed, no lookup done.
            get { return _LIST_Variant_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("LIST_Variant_REF");
                    // Last scalar of the entity, with the same notify-before and notify-after
                    // pattern around the write.
                    _LIST_Variant_REF = StructuralObject.SetValidValue(value, "LIST_Variant_REF");
                    ReportPropertyChanged("LIST_Variant_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _LIST_Variant_REF;
    }
}
