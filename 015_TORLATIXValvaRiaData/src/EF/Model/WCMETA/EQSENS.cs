// Entity Framework entity class of the WCMETA model (table EQSENS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="EQSENS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class EQSENS : EntityObject
    {
        /// <summary>
        /// ES_PK is the entity key of EQSENS, and the EQSPSX collection below hangs off this
        /// entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ES_PK
        {
            get { return _ES_PK; }
            set
            {
                // The key setter alone compares before writing, so assigning the same Guid is a
                // no-op and only a real change reaches Entity Framework's rule against changing
                // the key of a tracked object.
                if (_ES_PK != value)
                {
                    // ReportPropertyChanging before the write and ReportPropertyChanged after it
                    // let the change tracker see the old and new value and mark ES_PK modified.
                    ReportPropertyChanging("ES_PK");
                    _ES_PK = StructuralObject.SetValidValue(value, "ES_PK");
                    ReportPropertyChanged("ES_PK");
                }
            }
        }
        private global::System.Guid _ES_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ES_Equipment_FK
        {
            get { return _ES_Equipment_FK; }
            // From here on the setters have no equality test: each assignment raises both
            // notifications, even when the value is unchanged.
            set
            {
                {
                    ReportPropertyChanging("ES_Equipment_FK");
                    // The Guid is stored exactly as passed; Guid.Empty is not rejected by
                    // SetValidValue.
                    _ES_Equipment_FK = StructuralObject.SetValidValue(value, "ES_Equipment_FK");
                    ReportPropertyChanged("ES_Equipment_FK");
                }
            }
        }
        private global::System.Guid _ES_Equipment_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ES_Key
        {
            get { return _ES_Key; }
            set
            {
                {
                    ReportPropertyChanging("ES_Key");
                    // The true argument to SetValidValue allows null, matching IsNullable=true; an
                    // empty string is stored as given.
                    _ES_Key = StructuralObject.SetValidValue(value, true, "ES_Key");
                    ReportPropertyChanged("ES_Key");
                }
            }
        }
        private global::System.String _ES_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ES_Type
        {
            get { return _ES_Type; }
            set
            {
                {
                    ReportPropertyChanging("ES_Type");
                    // Same nullable-string handling as ES_Key; no length limit is checked in this
                    // class.
                    _ES_Type = StructuralObject.SetValidValue(value, true, "ES_Type");
                    ReportPropertyChanged("ES_Type");
                }
            }
        }
        private global::System.String _ES_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ES_Description
        {
            get { return _ES_Description; }
            set
            {
                {
                    ReportPropertyChanging("ES_Description");
                    // Same as ES_Key: null and empty strings are accepted without change.
                    _ES_Description = StructuralObject.SetValidValue(value, true, "ES_Description");
                    ReportPropertyChanged("ES_Description");
                }
            }
        }
        private global::System.String _ES_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ES_Sensor
        {
            get { return _ES_Sensor; }
            set
            {
                {
                    ReportPropertyChanging("ES_Sensor");
                    // A nullable Int32 passes through SetValidValue unchanged, so any int,
                    // including zero and negatives, or null is stored.
                    _ES_Sensor = StructuralObject.SetValidValue(value, "ES_Sensor");
                    ReportPropertyChanged("ES_Sensor");
                }
            }
        }
        private Nullable<global::System.Int32> _ES_Sensor;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ES_Range
        {
            get { return _ES_Range; }
            set
            {
                {
                    ReportPropertyChanging("ES_Range");
                    // ES_Range is stored as given; nothing here ties it to the pressure fields
                    // below.
                    _ES_Range = StructuralObject.SetValidValue(value, "ES_Range");
                    ReportPropertyChanged("ES_Range");
                }
            }
        }
        private Nullable<global::System.Int32> _ES_Range;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ES_MaxPressure
        {
            get { return _ES_MaxPressure; }
            set
            {
                {
                    ReportPropertyChanging("ES_MaxPressure");
                    // Any decimal or null is accepted; this setter does not compare the value with
                    // ES_MinPressure.
                    _ES_MaxPressure = StructuralObject.SetValidValue(value, "ES_MaxPressure");
                    ReportPropertyChanged("ES_MaxPressure");
                }
            }
        }
        private Nullable<global::System.Decimal> _ES_MaxPressure;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ES_MinPressure
        {
            get { return _ES_MinPressure; }
            set
            {
                {
                    ReportPropertyChanging("ES_MinPressure");
                    // Nothing in the class keeps ES_MinPressure at or below ES_MaxPressure, so a
                    // caller can store 10 here and 5 in ES_MaxPressure.
                    _ES_MinPressure = StructuralObject.SetValidValue(value, "ES_MinPressure");
                    ReportPropertyChanged("ES_MinPressure");
                }
            }
        }
        private Nullable<global::System.Decimal> _ES_MinPressure;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ES_Precision
        {
            get { return _ES_Precision; }
            set
            {
                {
                    ReportPropertyChanging("ES_Precision");
                    // Stored as given; SetValidValue performs no scale or precision rounding on
                    // the decimal.
                    _ES_Precision = StructuralObject.SetValidValue(value, "ES_Precision");
                    ReportPropertyChanged("ES_Precision");
                }
            }
        }
        private Nullable<global::System.Decimal> _ES_Precision;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> ES_Immerse
        {
            get { return _ES_Immerse; }
            set
            {
                {
                    ReportPropertyChanging("ES_Immerse");
                    // Nullable<Boolean> gives three states, null, true and false, and a caller
                    // testing this flag has to decide how null counts.
                    _ES_Immerse = StructuralObject.SetValidValue(value, "ES_Immerse");
                    ReportPropertyChanged("ES_Immerse");
                }
            }
        }
        private Nullable<global::System.Boolean> _ES_Immerse;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> ES_ManholeImmerse
        {
            get { return _ES_ManholeImmerse; }
            set
            {
                {
                    ReportPropertyChanging("ES_ManholeImmerse");
                    // Same three-state flag as ES_Immerse, set independently of it.
                    _ES_ManholeImmerse = StructuralObject.SetValidValue(value, "ES_ManholeImmerse");
                    ReportPropertyChanged("ES_ManholeImmerse");
                }
            }
        }
        private Nullable<global::System.Boolean> _ES_ManholeImmerse;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ES_Memo
        {
            get { return _ES_Memo; }
            set
            {
                {
                    ReportPropertyChanging("ES_Memo");
                    // Free-text memo with the same null-allowing string handling as ES_Key.
                    _ES_Memo = StructuralObject.SetValidValue(value, true, "ES_Memo");
                    ReportPropertyChanged("ES_Memo");
                }
            }
        }
        private global::System.String _ES_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> ES_SortOrder
        {
            get { return _ES_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("ES_SortOrder");
                    // A nullable int, so entities ordered by ES_SortOrder can include nulls and
                    // duplicates; nothing here enforces uniqueness.
                    _ES_SortOrder = StructuralObject.SetValidValue(value, "ES_SortOrder");
                    ReportPropertyChanged("ES_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _ES_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> ES_SysData
        {
            get { return _ES_SysData; }
            set
            {
                {
                    ReportPropertyChanging("ES_SysData");
                    // Decimal stored as given, like the pressure fields.
                    _ES_SysData = StructuralObject.SetValidValue(value, "ES_SysData");
                    ReportPropertyChanged("ES_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _ES_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ES_Deleted
        {
            get { return _ES_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("ES_Deleted");
                    // Any DateTime or null is accepted; this class attaches no behaviour to
                    // either.
                    _ES_Deleted = StructuralObject.SetValidValue(value, "ES_Deleted");
                    ReportPropertyChanged("ES_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _ES_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> ES_TimeStamp
        {
            get { return _ES_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("ES_TimeStamp");
                    // Nullable DateTime set through the same notifying setter as the other scalar
                    // properties.
                    _ES_TimeStamp = StructuralObject.SetValidValue(value, "ES_TimeStamp");
                    ReportPropertyChanged("ES_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _ES_TimeStamp;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSENS_EQUIPMENT", "EQUIPMENT")]
        public EQUIPMENT EQUIPMENT
        {
            // Reads Value of the reference for association "WCMETAModel.FK_EQSENS_EQUIPMENT", role
            // "EQUIPMENT"; the getter returns null when that reference is empty.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQUIPMENT").Value; }
            // Assigning through Value sets, replaces or, with null, removes the link to the
            // EQUIPMENT.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQUIPMENT").Value = value; }
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<EQUIPMENT> EQUIPMENTReference
        {
            // Returns the EntityReference behind EQUIPMENT, for access to Load or the EntityKey.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQUIPMENT"); }
            set
            {
                // Null is ignored; a non-null value goes to InitializeRelatedReference, which
                // attaches a reference built during deserialization.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EQUIPMENT>("WCMETAModel.FK_EQSENS_EQUIPMENT", "EQUIPMENT", value);
                }
            }
        }

        /// <summary>
        /// Many side of association FK_EQSPSX_EQSENS: each EQSPSX points back here through its
        /// EQSENS property, and IsReference=true lets that cycle serialize without repeating
        /// objects.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_EQSPSX_EQSENS", "EQSPSX")]
        public EntityCollection<EQSPSX> EQSPSX
        {
            // Returns the EntityCollection kept by the RelationshipManager for this association;
            // adding or removing an EQSPSX through it updates that item's EQSENS end as well.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EQSPSX>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSPSX"); }
            set
            {
                // A null assignment is skipped; a non-null collection goes to
                // InitializeRelatedCollection, the hook that attaches a deserialized collection to
                // this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EQSPSX>("WCMETAModel.FK_EQSPSX_EQSENS", "EQSPSX", value);
                }
            }
        }
    }
}
