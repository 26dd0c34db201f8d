// Entity Framework entity class of the WCUSER model (table POINT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="POINT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class POINT : EntityObject
    {
        /// <summary>
        /// POINT_PK is the only entity key of POINT and can't be null. The context identifies a
        /// tracked point by this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid POINT_PK
        {
            get { return _POINT_PK; }
            set
            {
                // Comparing first means reassigning the same Guid raises nothing. Only a different
                // value reaches ReportPropertyChanging, which throws on an entity tracked in a
                // state other than Added.
                if (_POINT_PK != value)
                {
                    ReportPropertyChanging("POINT_PK");
                    _POINT_PK = StructuralObject.SetValidValue(value, "POINT_PK");
                    ReportPropertyChanged("POINT_PK");
                }
            }
        }
        private global::System.Guid _POINT_PK;

        /// <summary>
        /// Nullable Guid scalar. This setter changes only the scalar; it does not touch the GEOOBJ
        /// navigation property further down.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POINT_GeoObject_FK
        {
            get { return _POINT_GeoObject_FK; }
            set
            {
                {
                    // No equality check, so assigning the current Guid still reports a change.
                    ReportPropertyChanging("POINT_GeoObject_FK");
                    _POINT_GeoObject_FK = StructuralObject.SetValidValue(value, "POINT_GeoObject_FK");
                    ReportPropertyChanged("POINT_GeoObject_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _POINT_GeoObject_FK;

        /// <summary>
        /// Nullable Guid with no navigation property in this class. The setter stores any value,
        /// including null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> POINT_Polyline_FK
        {
            get { return _POINT_Polyline_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("POINT_Polyline_FK");
                    _POINT_Polyline_FK = StructuralObject.SetValidValue(value, "POINT_Polyline_FK");
                    ReportPropertyChanged("POINT_Polyline_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _POINT_Polyline_FK;

        /// <summary>
        /// Free text. The true flag below lets null through and no allowed set of values is
        /// checked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Type
        {
            get { return _POINT_Type; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Type");
                    _POINT_Type = StructuralObject.SetValidValue(value, true, "POINT_Type");
                    ReportPropertyChanged("POINT_Type");
                }
            }
        }
        private global::System.String _POINT_Type;

        /// <summary>
        /// Nullable string stored as given. The setter does not check it against the coordinate
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_GridSystem
        {
            get { return _POINT_GridSystem; }
            set
            {
                {
                    ReportPropertyChanging("POINT_GridSystem");
                    _POINT_GridSystem = StructuralObject.SetValidValue(value, true, "POINT_GridSystem");
                    ReportPropertyChanged("POINT_GridSystem");
                }
            }
        }
        private global::System.String _POINT_GridSystem;

        /// <summary>
        /// Stored independently of POINT_GridSystem; neither setter reads the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_HeightSystem
        {
            get { return _POINT_HeightSystem; }
            set
            {
                {
                    ReportPropertyChanging("POINT_HeightSystem");
                    _POINT_HeightSystem = StructuralObject.SetValidValue(value, true, "POINT_HeightSystem");
                    ReportPropertyChanged("POINT_HeightSystem");
                }
            }
        }
        private global::System.String _POINT_HeightSystem;

        /// <summary>
        /// Decimal keeps the digits exactly: 0.1 plus 0.2 stays 0.3, where double would not. Null
        /// means no value for this coordinate.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POINT_X
        {
            get { return _POINT_X; }
            set
            {
                {
                    ReportPropertyChanging("POINT_X");
                    _POINT_X = StructuralObject.SetValidValue(value, "POINT_X");
                    ReportPropertyChanged("POINT_X");
                }
            }
        }
        private Nullable<global::System.Decimal> _POINT_X;

        /// <summary>
        /// Text stored separately from POINT_X. Setting one does not change or check the other.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_X_Reference
        {
            get { return _POINT_X_Reference; }
            set
            {
                {
                    ReportPropertyChanging("POINT_X_Reference");
                    _POINT_X_Reference = StructuralObject.SetValidValue(value, true, "POINT_X_Reference");
                    ReportPropertyChanged("POINT_X_Reference");
                }
            }
        }
        private global::System.String _POINT_X_Reference;

        /// <summary>
        /// Nullable decimal with the same exactness as POINT_X. The setter applies no range or
        /// rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POINT_Y
        {
            get { return _POINT_Y; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Y");
                    _POINT_Y = StructuralObject.SetValidValue(value, "POINT_Y");
                    ReportPropertyChanged("POINT_Y");
                }
            }
        }
        private Nullable<global::System.Decimal> _POINT_Y;

        /// <summary>
        /// Free text paired by name with POINT_Y but not linked to it in code.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Y_Reference
        {
            get { return _POINT_Y_Reference; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Y_Reference");
                    _POINT_Y_Reference = StructuralObject.SetValidValue(value, true, "POINT_Y_Reference");
                    ReportPropertyChanged("POINT_Y_Reference");
                }
            }
        }
        private global::System.String _POINT_Y_Reference;

        /// <summary>
        /// Nullable decimal. Null is kept distinct from zero, so a missing value and 0 are not the
        /// same here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POINT_Z
        {
            get { return _POINT_Z; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Z");
                    _POINT_Z = StructuralObject.SetValidValue(value, "POINT_Z");
                    ReportPropertyChanged("POINT_Z");
                }
            }
        }
        private Nullable<global::System.Decimal> _POINT_Z;

        /// <summary>
        /// Nullable string stored as assigned, independent of POINT_Z.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Z_Reference
        {
            get { return _POINT_Z_Reference; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Z_Reference");
                    _POINT_Z_Reference = StructuralObject.SetValidValue(value, true, "POINT_Z_Reference");
                    ReportPropertyChanged("POINT_Z_Reference");
                }
            }
        }
        private global::System.String _POINT_Z_Reference;

        /// <summary>
        /// Held as text, not a number, so it is not validated or parsed when set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_XY_Acc
        {
            get { return _POINT_XY_Acc; }
            set
            {
                {
                    ReportPropertyChanging("POINT_XY_Acc");
                    _POINT_XY_Acc = StructuralObject.SetValidValue(value, true, "POINT_XY_Acc");
                    ReportPropertyChanged("POINT_XY_Acc");
                }
            }
        }
        private global::System.String _POINT_XY_Acc;

        /// <summary>
        /// String column; any text or null is accepted by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Z_Acc
        {
            get { return _POINT_Z_Acc; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Z_Acc");
                    _POINT_Z_Acc = StructuralObject.SetValidValue(value, true, "POINT_Z_Acc");
                    ReportPropertyChanged("POINT_Z_Acc");
                }
            }
        }
        private global::System.String _POINT_Z_Acc;

        /// <summary>
        /// Nullable string stored as given, with no check against POINT_HeightSystem.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_VerticalDatum
        {
            get { return _POINT_VerticalDatum; }
            set
            {
                {
                    ReportPropertyChanging("POINT_VerticalDatum");
                    _POINT_VerticalDatum = StructuralObject.SetValidValue(value, true, "POINT_VerticalDatum");
                    ReportPropertyChanged("POINT_VerticalDatum");
                }
            }
        }
        private global::System.String _POINT_VerticalDatum;

        /// <summary>
        /// Free text. The setter raises both notifications on every assignment, even an unchanged
        /// one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Attribute
        {
            get { return _POINT_Attribute; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Attribute");
                    _POINT_Attribute = StructuralObject.SetValidValue(value, true, "POINT_Attribute");
                    ReportPropertyChanged("POINT_Attribute");
                }
            }
        }
        private global::System.String _POINT_Attribute;

        /// <summary>
        /// Nullable decimal stored as given. It is not computed from the coordinates anywhere in
        /// this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POINT_Difference
        {
            get { return _POINT_Difference; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Difference");
                    _POINT_Difference = StructuralObject.SetValidValue(value, "POINT_Difference");
                    ReportPropertyChanged("POINT_Difference");
                }
            }
        }
        private Nullable<global::System.Decimal> _POINT_Difference;

        /// <summary>
        /// Nullable string with no allowed set of values enforced here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_ArcType
        {
            get { return _POINT_ArcType; }
            set
            {
                {
                    ReportPropertyChanging("POINT_ArcType");
                    _POINT_ArcType = StructuralObject.SetValidValue(value, true, "POINT_ArcType");
                    ReportPropertyChanged("POINT_ArcType");
                }
            }
        }
        private global::System.String _POINT_ArcType;

        /// <summary>
        /// Stored as text. Nothing in this class resolves it to another entity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_ArcReference
        {
            get { return _POINT_ArcReference; }
            set
            {
                {
                    ReportPropertyChanging("POINT_ArcReference");
                    _POINT_ArcReference = StructuralObject.SetValidValue(value, true, "POINT_ArcReference");
                    ReportPropertyChanged("POINT_ArcReference");
                }
            }
        }
        private global::System.String _POINT_ArcReference;

        /// <summary>
        /// Nullable string of any length as far as the setter goes; any limit applies only when the
        /// store saves it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Memo
        {
            get { return _POINT_Memo; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Memo");
                    _POINT_Memo = StructuralObject.SetValidValue(value, true, "POINT_Memo");
                    ReportPropertyChanged("POINT_Memo");
                }
            }
        }
        private global::System.String _POINT_Memo;

        /// <summary>
        /// Held as a string, unlike the Guid-typed references of this class. The true flag lets
        /// null through.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String POINT_Foreign_REF
        {
            get { return _POINT_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Foreign_REF");
                    _POINT_Foreign_REF = StructuralObject.SetValidValue(value, true, "POINT_Foreign_REF");
                    ReportPropertyChanged("POINT_Foreign_REF");
                }
            }
        }
        private global::System.String _POINT_Foreign_REF;

        /// <summary>
        /// Nullable Int32 stored unchecked. Duplicates and null are both allowed, so ordering code
        /// must handle ties and missing values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> POINT_SortOrder
        {
            get { return _POINT_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("POINT_SortOrder");
                    _POINT_SortOrder = StructuralObject.SetValidValue(value, "POINT_SortOrder");
                    ReportPropertyChanged("POINT_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _POINT_SortOrder;

        /// <summary>
        /// Decimal? passed through SetValidValue without rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> POINT_SysData
        {
            get { return _POINT_SysData; }
            set
            {
                {
                    ReportPropertyChanging("POINT_SysData");
                    _POINT_SysData = StructuralObject.SetValidValue(value, "POINT_SysData");
                    ReportPropertyChanged("POINT_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _POINT_SysData;

        /// <summary>
        /// Nullable DateTime. Null means no date, and the setter never inserts one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POINT_Deleted
        {
            get { return _POINT_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("POINT_Deleted");
                    _POINT_Deleted = StructuralObject.SetValidValue(value, "POINT_Deleted");
                    ReportPropertyChanged("POINT_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _POINT_Deleted;

        /// <summary>
        /// Keeps the caller's DateTime or null as given. Changing other properties does not update
        /// it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> POINT_TimeStamp
        {
            get { return _POINT_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("POINT_TimeStamp");
                    _POINT_TimeStamp = StructuralObject.SetValidValue(value, "POINT_TimeStamp");
                    ReportPropertyChanged("POINT_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _POINT_TimeStamp;

        /// <summary>
        /// Navigation property over relationship FK_POINT_GEOOBJ to the GEOOBJ end. XmlIgnore and
        /// SoapIgnore drop it from XML and SOAP serialization, while DataMember keeps it in
        /// data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_POINT_GEOOBJ", "GEOOBJ")]
        public GEOOBJ GEOOBJ
        {
            // Reads the Value of the EntityReference held by the relationship manager. Value is
            // null when no GEOOBJ is related or none has been loaded into the reference.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_POINT_GEOOBJ", "GEOOBJ").Value; }
            // Writing Value links this point to the given GEOOBJ through the relationship manager,
            // and writing null removes the link. The qualified name WCUSERModel.FK_POINT_GEOOBJ
            // must match the attribute above, or the lookup fails at run time.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_POINT_GEOOBJ", "GEOOBJ").Value = value; }
        }

        /// <summary>
        /// Exposes the EntityReference itself, e.g. to call Load or to inspect the EntityKey.
        /// Browsable(false) hides it from designer property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<GEOOBJ> GEOOBJReference
        {
            // Returns the same EntityReference instance the GEOOBJ property reads through, so both
            // properties see one shared link.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<GEOOBJ>("WCUSERModel.FK_POINT_GEOOBJ", "GEOOBJ"); }
            // Used when a serialized reference is read back. The incoming EntityReference is wired
            // into this point's relationship manager instead of being copied.
            set
            {
                // A null assignment is ignored and leaves the current reference in place. Only a
                // non-null reference reaches InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<GEOOBJ>("WCUSERModel.FK_POINT_GEOOBJ", "GEOOBJ", value);
                }
            }
        }
    }
}
