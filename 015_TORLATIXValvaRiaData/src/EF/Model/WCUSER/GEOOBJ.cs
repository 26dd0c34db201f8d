// Entity Framework entity class of the WCUSER model (table GEOOBJ), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="GEOOBJ")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class GEOOBJ : EntityObject
    {
        /// <summary>
        /// Entity key of the row, built into the EntityKey. A new instance holds Guid.Empty until
        /// assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GO_PK
        {
            get { return _GO_PK; }
            set
            {
                // Only the key setter compares before reporting. Every other setter in this class
                // reports on each assignment, even when the value is unchanged.
                if (_GO_PK != value)
                {
                    // Both reports carry the literal name GO_PK. Renaming the property without
                    // also changing these strings breaks change tracking for it.
                    ReportPropertyChanging("GO_PK");
                    _GO_PK = StructuralObject.SetValidValue(value, "GO_PK");
                    ReportPropertyChanged("GO_PK");
                }
            }
        }
        private global::System.Guid _GO_PK;

        /// <summary>
        /// Nullable Guid with no navigation property in this class, so it is only stored and
        /// reported; null is accepted.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GO_TechAsst_REF
        {
            get { return _GO_TechAsst_REF; }
            set
            {
                {
                    ReportPropertyChanging("GO_TechAsst_REF");
                    _GO_TechAsst_REF = StructuralObject.SetValidValue(value, "GO_TechAsst_REF");
                    ReportPropertyChanged("GO_TechAsst_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _GO_TechAsst_REF;

        /// <summary>
        /// Nullable Guid kept as a plain value. Nothing here checks that it refers to an existing
        /// row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GO_TableDir_REF
        {
            get { return _GO_TableDir_REF; }
            set
            {
                {
                    ReportPropertyChanging("GO_TableDir_REF");
                    _GO_TableDir_REF = StructuralObject.SetValidValue(value, "GO_TableDir_REF");
                    ReportPropertyChanged("GO_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _GO_TableDir_REF;

        /// <summary>
        /// Nullable here, whereas DOCUX and GEOOBJX declare their Record_REF as a required Guid.
        /// Code that handles these types together must therefore allow null for this one.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> GO_Record_REF
        {
            get { return _GO_Record_REF; }
            set
            {
                {
                    ReportPropertyChanging("GO_Record_REF");
                    _GO_Record_REF = StructuralObject.SetValidValue(value, "GO_Record_REF");
                    ReportPropertyChanged("GO_Record_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _GO_Record_REF;

        /// <summary>
        /// String setters use the three-argument SetValidValue with isNullable true, which lets
        /// null through. With false, assigning null would throw a ConstraintException. No length or
        /// content check happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Key
        {
            get { return _GO_Key; }
            set
            {
                {
                    ReportPropertyChanging("GO_Key");
                    _GO_Key = StructuralObject.SetValidValue(value, true, "GO_Key");
                    ReportPropertyChanged("GO_Key");
                }
            }
        }
        private global::System.String _GO_Key;

        /// <summary>
        /// Text with no validation in this class. Null, empty or any other string is stored as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Type
        {
            get { return _GO_Type; }
            set
            {
                {
                    ReportPropertyChanging("GO_Type");
                    _GO_Type = StructuralObject.SetValidValue(value, true, "GO_Type");
                    ReportPropertyChanged("GO_Type");
                }
            }
        }
        private global::System.String _GO_Type;

        /// <summary>
        /// Follows the same string path as the other text fields: report the change, store the
        /// value through SetValidValue, then report it changed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_ObjectType
        {
            get { return _GO_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("GO_ObjectType");
                    _GO_ObjectType = StructuralObject.SetValidValue(value, true, "GO_ObjectType");
                    ReportPropertyChanged("GO_ObjectType");
                }
            }
        }
        private global::System.String _GO_ObjectType;

        /// <summary>
        /// Stored as text. This class never checks it against any other field of the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_GeometryType
        {
            get { return _GO_GeometryType; }
            set
            {
                {
                    ReportPropertyChanging("GO_GeometryType");
                    _GO_GeometryType = StructuralObject.SetValidValue(value, true, "GO_GeometryType");
                    ReportPropertyChanged("GO_GeometryType");
                }
            }
        }
        private global::System.String _GO_GeometryType;

        /// <summary>
        /// GO_AreaType, GO_ProtectionArea and GO_FloodArea are each plain nullable strings. None of
        /// them is parsed or constrained here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_AreaType
        {
            get { return _GO_AreaType; }
            set
            {
                {
                    ReportPropertyChanging("GO_AreaType");
                    _GO_AreaType = StructuralObject.SetValidValue(value, true, "GO_AreaType");
                    ReportPropertyChanged("GO_AreaType");
                }
            }
        }
        private global::System.String _GO_AreaType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_ProtectionArea
        {
            get { return _GO_ProtectionArea; }
            set
            {
                {
                    ReportPropertyChanging("GO_ProtectionArea");
                    _GO_ProtectionArea = StructuralObject.SetValidValue(value, true, "GO_ProtectionArea");
                    ReportPropertyChanged("GO_ProtectionArea");
                }
            }
        }
        private global::System.String _GO_ProtectionArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_FloodArea
        {
            get { return _GO_FloodArea; }
            set
            {
                {
                    ReportPropertyChanging("GO_FloodArea");
                    _GO_FloodArea = StructuralObject.SetValidValue(value, true, "GO_FloodArea");
                    ReportPropertyChanged("GO_FloodArea");
                }
            }
        }
        private global::System.String _GO_FloodArea;

        /// <summary>
        /// Nullable DateTime. null passes through unchanged, and no range check is made in this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GO_Date
        {
            get { return _GO_Date; }
            set
            {
                {
                    ReportPropertyChanging("GO_Date");
                    _GO_Date = StructuralObject.SetValidValue(value, "GO_Date");
                    ReportPropertyChanged("GO_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _GO_Date;

        /// <summary>
        /// Nullable text. Its setter, like every non-key setter here, reports a change on each
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Owner
        {
            get { return _GO_Owner; }
            set
            {
                {
                    ReportPropertyChanging("GO_Owner");
                    _GO_Owner = StructuralObject.SetValidValue(value, true, "GO_Owner");
                    ReportPropertyChanged("GO_Owner");
                }
            }
        }
        private global::System.String _GO_Owner;

        /// <summary>
        /// Kept as a string, not a number, so leading zeros and mixed characters are preserved as
        /// given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_RegisterNumber
        {
            get { return _GO_RegisterNumber; }
            set
            {
                {
                    ReportPropertyChanging("GO_RegisterNumber");
                    _GO_RegisterNumber = StructuralObject.SetValidValue(value, true, "GO_RegisterNumber");
                    ReportPropertyChanged("GO_RegisterNumber");
                }
            }
        }
        private global::System.String _GO_RegisterNumber;

        /// <summary>
        /// Text field. Nothing in this class ties it to the coordinate values below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_GridSystem
        {
            get { return _GO_GridSystem; }
            set
            {
                {
                    ReportPropertyChanging("GO_GridSystem");
                    _GO_GridSystem = StructuralObject.SetValidValue(value, true, "GO_GridSystem");
                    ReportPropertyChanged("GO_GridSystem");
                }
            }
        }
        private global::System.String _GO_GridSystem;

        /// <summary>
        /// Held as text, not a numeric type, so any comparison or arithmetic on it needs parsing by
        /// the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_GPSAccuracy
        {
            get { return _GO_GPSAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("GO_GPSAccuracy");
                    _GO_GPSAccuracy = StructuralObject.SetValidValue(value, true, "GO_GPSAccuracy");
                    ReportPropertyChanged("GO_GPSAccuracy");
                }
            }
        }
        private global::System.String _GO_GPSAccuracy;

        /// <summary>
        /// X, Y and Z are separate nullable decimals, so any one may be null while the others are
        /// set. Decimal keeps the given digits exactly; for example, 12.345 is stored as 12.345,
        /// not as a binary approximation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> GO_X_Reference
        {
            get { return _GO_X_Reference; }
            set
            {
                {
                    ReportPropertyChanging("GO_X_Reference");
                    _GO_X_Reference = StructuralObject.SetValidValue(value, "GO_X_Reference");
                    ReportPropertyChanged("GO_X_Reference");
                }
            }
        }
        private Nullable<global::System.Decimal> _GO_X_Reference;

        /// <summary>
        /// Independent of GO_X_Reference: setting one coordinate never touches the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> GO_Y_Reference
        {
            get { return _GO_Y_Reference; }
            set
            {
                {
                    ReportPropertyChanging("GO_Y_Reference");
                    _GO_Y_Reference = StructuralObject.SetValidValue(value, "GO_Y_Reference");
                    ReportPropertyChanged("GO_Y_Reference");
                }
            }
        }
        private Nullable<global::System.Decimal> _GO_Y_Reference;

        /// <summary>
        /// May stay null while X and Y are set, for example for a position with no height value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> GO_Z_Reference
        {
            get { return _GO_Z_Reference; }
            set
            {
                {
                    ReportPropertyChanging("GO_Z_Reference");
                    _GO_Z_Reference = StructuralObject.SetValidValue(value, "GO_Z_Reference");
                    ReportPropertyChanged("GO_Z_Reference");
                }
            }
        }
        private Nullable<global::System.Decimal> _GO_Z_Reference;

        /// <summary>
        /// Accuracy values are text, while the coordinates above are decimals. The two kinds cannot
        /// be combined without conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_XY_Acc
        {
            get { return _GO_XY_Acc; }
            set
            {
                {
                    ReportPropertyChanging("GO_XY_Acc");
                    _GO_XY_Acc = StructuralObject.SetValidValue(value, true, "GO_XY_Acc");
                    ReportPropertyChanged("GO_XY_Acc");
                }
            }
        }
        private global::System.String _GO_XY_Acc;

        /// <summary>
        /// Nullable string. Null and empty remain distinct values when stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Z_Acc
        {
            get { return _GO_Z_Acc; }
            set
            {
                {
                    ReportPropertyChanging("GO_Z_Acc");
                    _GO_Z_Acc = StructuralObject.SetValidValue(value, true, "GO_Z_Acc");
                    ReportPropertyChanged("GO_Z_Acc");
                }
            }
        }
        private global::System.String _GO_Z_Acc;

        /// <summary>
        /// Plain nullable text, stored and reported with no check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_GEOSoftware
        {
            get { return _GO_GEOSoftware; }
            set
            {
                {
                    ReportPropertyChanging("GO_GEOSoftware");
                    _GO_GEOSoftware = StructuralObject.SetValidValue(value, true, "GO_GEOSoftware");
                    ReportPropertyChanged("GO_GEOSoftware");
                }
            }
        }
        private global::System.String _GO_GEOSoftware;

        /// <summary>
        /// Holds the shape as a string. This class uses no geometry type and does no parsing, so
        /// whether the text is well formed is up to the code that reads or writes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Shape_WKT
        {
            get { return _GO_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("GO_Shape_WKT");
                    _GO_Shape_WKT = StructuralObject.SetValidValue(value, true, "GO_Shape_WKT");
                    ReportPropertyChanged("GO_Shape_WKT");
                }
            }
        }
        private global::System.String _GO_Shape_WKT;

        /// <summary>
        /// Free text. SetValidValue with isNullable true stores null as null rather than as an
        /// empty string.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Memo
        {
            get { return _GO_Memo; }
            set
            {
                {
                    ReportPropertyChanging("GO_Memo");
                    _GO_Memo = StructuralObject.SetValidValue(value, true, "GO_Memo");
                    ReportPropertyChanged("GO_Memo");
                }
            }
        }
        private global::System.String _GO_Memo;

        /// <summary>
        /// Nullable Int64, so values beyond Int32.MaxValue (2147483647) fit. For example,
        /// 3000000000 is held without overflow.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> GO_Control
        {
            get { return _GO_Control; }
            set
            {
                {
                    ReportPropertyChanging("GO_Control");
                    _GO_Control = StructuralObject.SetValidValue(value, "GO_Control");
                    ReportPropertyChanged("GO_Control");
                }
            }
        }
        private Nullable<global::System.Int64> _GO_Control;

        /// <summary>
        /// Unlike the Guid-typed _REF fields, this one is a string, so it can hold keys that are
        /// not Guids.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GO_Foreign_REF
        {
            get { return _GO_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("GO_Foreign_REF");
                    _GO_Foreign_REF = StructuralObject.SetValidValue(value, true, "GO_Foreign_REF");
                    ReportPropertyChanged("GO_Foreign_REF");
                }
            }
        }
        private global::System.String _GO_Foreign_REF;

        /// <summary>
        /// Nullable Int32. null stays distinct from 0, so code that sorts on it must decide where
        /// rows without a value go.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> GO_SortOrder
        {
            get { return _GO_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("GO_SortOrder");
                    _GO_SortOrder = StructuralObject.SetValidValue(value, "GO_SortOrder");
                    ReportPropertyChanged("GO_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _GO_SortOrder;

        /// <summary>
        /// Nullable decimal, stored and reported like the other scalar fields with no check on its
        /// value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> GO_SysData
        {
            get { return _GO_SysData; }
            set
            {
                {
                    ReportPropertyChanging("GO_SysData");
                    _GO_SysData = StructuralObject.SetValidValue(value, "GO_SysData");
                    ReportPropertyChanged("GO_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _GO_SysData;

        /// <summary>
        /// Stored like any other nullable date. This class does not filter, hide or skip rows based
        /// on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GO_Deleted
        {
            get { return _GO_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("GO_Deleted");
                    _GO_Deleted = StructuralObject.SetValidValue(value, "GO_Deleted");
                    ReportPropertyChanged("GO_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _GO_Deleted;

        /// <summary>
        /// Changes only when a caller assigns it; nothing here sets it during save.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> GO_TimeStamp
        {
            get { return _GO_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("GO_TimeStamp");
                    _GO_TimeStamp = StructuralObject.SetValidValue(value, "GO_TimeStamp");
                    ReportPropertyChanged("GO_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _GO_TimeStamp;

        /// <summary>
        /// One-to-many end of WCUSERModel.FK_GEOOBJX_GEOOBJ. GEOOBJX declares the same relationship
        /// with role GEOOBJ, so Entity Framework keeps both ends in step: adding an item here sets
        /// that item's GEOOBJ, and setting an item's GEOOBJ to this object adds it here.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_GEOOBJX_GEOOBJ", "GEOOBJX")]
        public EntityCollection<GEOOBJX> GEOOBJX
        {
            // Returns the EntityCollection held by the RelationshipManager. It is empty rather
            // than null when no related rows are present, so callers may need to call Load first.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<GEOOBJX>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJX"); }
            set
            {
                // A null value is skipped. InitializeRelatedCollection binds a non-null collection
                // to this entity, which DataContract deserialization uses to restore the children.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<GEOOBJX>("WCUSERModel.FK_GEOOBJX_GEOOBJ", "GEOOBJX", value);
                }
            }
        }

        /// <summary>
        /// Second child collection, through WCUSERModel.FK_POINT_GEOOBJ with role POINT. These
        /// strings must match the model and the declaration on the other end.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_POINT_GEOOBJ", "POINT")]
        public EntityCollection<POINT> POINT
        {
            // Same behaviour as the GEOOBJX getter: a collection object is returned whether or not
            // it holds any items.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<POINT>("WCUSERModel.FK_POINT_GEOOBJ", "POINT"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<POINT>("WCUSERModel.FK_POINT_GEOOBJ", "POINT", value);
                }
            }
        }
    }
}
