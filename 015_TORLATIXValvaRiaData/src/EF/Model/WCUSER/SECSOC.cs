// Entity Framework entity class of the WCUSER model (table SECSOC), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECSOC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECSOC : EntityObject
    {
        /// <summary>
        /// SOC_PK is the only member marked as the entity key, so the context identifies each
        /// SECSOC instance by this Guid alone. Two instances with the same SOC_PK cannot both be
        /// attached to one context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SOC_PK
        {
            get { return _SOC_PK; }
            set
            {
                // Only the key setter compares before reporting. Assigning the value the field
                // already holds skips both reports, so re-setting SOC_PK to itself leaves the
                // entity state exactly as it was.
                if (_SOC_PK != value)
                {
                    // The changing report has to come before the field is written, so the tracker
                    // can capture the original value. The changed report after the write then
                    // marks the member modified and raises PropertyChanged.
                    ReportPropertyChanging("SOC_PK");
                    // The string passed here and to both reports must match the model property
                    // name exactly, because the change tracker resolves the member by that name.
                    // Renaming the property without updating all three strings breaks tracking for
                    // it.
                    _SOC_PK = StructuralObject.SetValidValue(value, "SOC_PK");
                    ReportPropertyChanged("SOC_PK");
                }
            }
        }
        /// <summary>
        /// Backing field for the key. A direct write to it inside the class bypasses both reports,
        /// so a tracked entity would not be marked modified and the new value would not reach the
        /// database.
        /// </summary>
        private global::System.Guid _SOC_PK;

        /// <summary>
        /// IsNullable=false agrees with the non-nullable Guid type, so this setter needs no null
        /// handling. The model requires a value for every SECSOC row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid SOC_Section_FK
        {
            get { return _SOC_Section_FK; }
            set
            {
                {
                    // The non-key setters in this class have no equality check. Every assignment,
                    // even of the same value, reports a change, so writing SOC_Section_FK on an
                    // Unchanged tracked entity turns it Modified.
                    ReportPropertyChanging("SOC_Section_FK");
                    // Nothing in this class copies between this Guid and the SECTION navigation
                    // property further down. The scalar and the relationship are written through
                    // separate members and are not synchronised here.
                    _SOC_Section_FK = StructuralObject.SetValidValue(value, "SOC_Section_FK");
                    ReportPropertyChanged("SOC_Section_FK");
                }
            }
        }
        private global::System.Guid _SOC_Section_FK;

        /// <summary>
        /// String properties pass true as the isNullable argument to SetValidValue, so null is
        /// stored as null. An empty string is kept as it is, distinct from null, and no length or
        /// content check happens in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_Type
        {
            get { return _SOC_Type; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Type");
                    _SOC_Type = StructuralObject.SetValidValue(value, true, "SOC_Type");
                    ReportPropertyChanged("SOC_Type");
                }
            }
        }
        /// <summary>
        /// Backing field for SOC_Type. Only the property setter reports changes, so code in this
        /// class must assign through the property for the tracker to see the change.
        /// </summary>
        private global::System.String _SOC_Type;

        /// <summary>
        /// A null SOC_Position means no value and is different from 0m. Reading .Value on a null
        /// instance throws InvalidOperationException, so callers should check HasValue or use
        /// GetValueOrDefault.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_Position
        {
            get { return _SOC_Position; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Position");
                    _SOC_Position = StructuralObject.SetValidValue(value, "SOC_Position");
                    ReportPropertyChanged("SOC_Position");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_Position;

        /// <summary>
        /// SOC_Material is stored verbatim. The setter does no trimming, case folding or lookup
        /// against any list of allowed values, so " PVC" and "PVC" are two different values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_Material
        {
            get { return _SOC_Material; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Material");
                    _SOC_Material = StructuralObject.SetValidValue(value, true, "SOC_Material");
                    ReportPropertyChanged("SOC_Material");
                }
            }
        }
        private global::System.String _SOC_Material;

        /// <summary>
        /// As with the other strings, null passes straight through SetValidValue. There is no
        /// default value, so a new SECSOC reports null here until something is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_Shape
        {
            get { return _SOC_Shape; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Shape");
                    _SOC_Shape = StructuralObject.SetValidValue(value, true, "SOC_Shape");
                    ReportPropertyChanged("SOC_Shape");
                }
            }
        }
        private global::System.String _SOC_Shape;

        /// <summary>
        /// SOC_PackerLength is a string, unlike the decimal dimension properties after it, so no
        /// numeric parsing or comparison happens. "120" and "120.0" are stored as two different
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_PackerLength
        {
            get { return _SOC_PackerLength; }
            set
            {
                {
                    ReportPropertyChanging("SOC_PackerLength");
                    _SOC_PackerLength = StructuralObject.SetValidValue(value, true, "SOC_PackerLength");
                    ReportPropertyChanged("SOC_PackerLength");
                }
            }
        }
        private global::System.String _SOC_PackerLength;

        /// <summary>
        /// Decimal keeps base-ten digits exactly, so 0.1m + 0.2m equals 0.3m with no binary
        /// rounding. The setter does not round or scale the value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_InnerDiameter
        {
            get { return _SOC_InnerDiameter; }
            set
            {
                {
                    ReportPropertyChanging("SOC_InnerDiameter");
                    _SOC_InnerDiameter = StructuralObject.SetValidValue(value, "SOC_InnerDiameter");
                    ReportPropertyChanged("SOC_InnerDiameter");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_InnerDiameter;

        /// <summary>
        /// No check ties SOC_OuterDiameter to SOC_InnerDiameter or to any other property. Each
        /// dimension is set independently and accepted as given, including negative numbers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_OuterDiameter
        {
            get { return _SOC_OuterDiameter; }
            set
            {
                {
                    ReportPropertyChanging("SOC_OuterDiameter");
                    _SOC_OuterDiameter = StructuralObject.SetValidValue(value, "SOC_OuterDiameter");
                    ReportPropertyChanged("SOC_OuterDiameter");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_OuterDiameter;

        /// <summary>
        /// Null and zero stay distinct for SOC_TubeLength. A query filtering on SOC_TubeLength == 0
        /// will not return rows where the value is null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_TubeLength
        {
            get { return _SOC_TubeLength; }
            set
            {
                {
                    ReportPropertyChanging("SOC_TubeLength");
                    _SOC_TubeLength = StructuralObject.SetValidValue(value, "SOC_TubeLength");
                    ReportPropertyChanged("SOC_TubeLength");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_TubeLength;

        /// <summary>
        /// SOC_TubeInnerDiameter follows the same nullable decimal pattern. Every write raises both
        /// change reports, whether or not the number changed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_TubeInnerDiameter
        {
            get { return _SOC_TubeInnerDiameter; }
            set
            {
                {
                    ReportPropertyChanging("SOC_TubeInnerDiameter");
                    _SOC_TubeInnerDiameter = StructuralObject.SetValidValue(value, "SOC_TubeInnerDiameter");
                    ReportPropertyChanged("SOC_TubeInnerDiameter");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_TubeInnerDiameter;

        /// <summary>
        /// SOC_Surface is stored on its own. Nothing in this class computes it from, or sums it
        /// with, SOC_SurfaceTank, SOC_SurfaceExtra, SOC_SurfaceOther or SOC_SurfaceSensor.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_Surface
        {
            get { return _SOC_Surface; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Surface");
                    _SOC_Surface = StructuralObject.SetValidValue(value, "SOC_Surface");
                    ReportPropertyChanged("SOC_Surface");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_Surface;

        /// <summary>
        /// SOC_SurfaceTank is an independent nullable decimal. Changing it does not update
        /// SOC_Surface or any other member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_SurfaceTank
        {
            get { return _SOC_SurfaceTank; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SurfaceTank");
                    _SOC_SurfaceTank = StructuralObject.SetValidValue(value, "SOC_SurfaceTank");
                    ReportPropertyChanged("SOC_SurfaceTank");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_SurfaceTank;

        /// <summary>
        /// SOC_SurfaceExtra takes any decimal value or null. No range is enforced here, so any
        /// limit has to be applied by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_SurfaceExtra
        {
            get { return _SOC_SurfaceExtra; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SurfaceExtra");
                    _SOC_SurfaceExtra = StructuralObject.SetValidValue(value, "SOC_SurfaceExtra");
                    ReportPropertyChanged("SOC_SurfaceExtra");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_SurfaceExtra;

        /// <summary>
        /// SOC_SurfaceOther behaves like the other surface values. Assigning through the property
        /// is the only path in this class that notifies the tracker.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_SurfaceOther
        {
            get { return _SOC_SurfaceOther; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SurfaceOther");
                    _SOC_SurfaceOther = StructuralObject.SetValidValue(value, "SOC_SurfaceOther");
                    ReportPropertyChanged("SOC_SurfaceOther");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_SurfaceOther;

        /// <summary>
        /// SOC_SurfaceSensor is one of five surface-named decimals. Nothing in this class relates
        /// any of them to the others.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_SurfaceSensor
        {
            get { return _SOC_SurfaceSensor; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SurfaceSensor");
                    _SOC_SurfaceSensor = StructuralObject.SetValidValue(value, "SOC_SurfaceSensor");
                    ReportPropertyChanged("SOC_SurfaceSensor");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_SurfaceSensor;

        /// <summary>
        /// SOC_Volume is not derived from the diameters or lengths above. Any volume has to be
        /// computed by the caller and assigned here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_Volume
        {
            get { return _SOC_Volume; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Volume");
                    _SOC_Volume = StructuralObject.SetValidValue(value, "SOC_Volume");
                    ReportPropertyChanged("SOC_Volume");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_Volume;

        /// <summary>
        /// SOC_VolumeExtra is a stored nullable decimal. Nothing in this class adds it to
        /// SOC_Volume.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_VolumeExtra
        {
            get { return _SOC_VolumeExtra; }
            set
            {
                {
                    ReportPropertyChanging("SOC_VolumeExtra");
                    _SOC_VolumeExtra = StructuralObject.SetValidValue(value, "SOC_VolumeExtra");
                    ReportPropertyChanged("SOC_VolumeExtra");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_VolumeExtra;

        /// <summary>
        /// The property, its field and all three reported names share the spelling SOC_VolumnOther.
        /// They have to stay identical for change tracking to find the member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_VolumnOther
        {
            get { return _SOC_VolumnOther; }
            set
            {
                {
                    ReportPropertyChanging("SOC_VolumnOther");
                    _SOC_VolumnOther = StructuralObject.SetValidValue(value, "SOC_VolumnOther");
                    ReportPropertyChanged("SOC_VolumnOther");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_VolumnOther;

        /// <summary>
        /// SOC_InletBranches holds any Int32 from -2,147,483,648 to 2,147,483,647, or null. Nothing
        /// checks it against the number of entries in SOC_InletLists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SOC_InletBranches
        {
            get { return _SOC_InletBranches; }
            set
            {
                {
                    ReportPropertyChanging("SOC_InletBranches");
                    _SOC_InletBranches = StructuralObject.SetValidValue(value, "SOC_InletBranches");
                    ReportPropertyChanged("SOC_InletBranches");
                }
            }
        }
        private Nullable<global::System.Int32> _SOC_InletBranches;

        /// <summary>
        /// SOC_InletLists is a plain string. The setter neither parses nor validates its format, so
        /// whatever text is assigned is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_InletLists
        {
            get { return _SOC_InletLists; }
            set
            {
                {
                    ReportPropertyChanging("SOC_InletLists");
                    _SOC_InletLists = StructuralObject.SetValidValue(value, true, "SOC_InletLists");
                    ReportPropertyChanged("SOC_InletLists");
                }
            }
        }
        private global::System.String _SOC_InletLists;

        /// <summary>
        /// SOC_Picture returns the stored array itself. Changing bytes inside that array bypasses
        /// the setter, so no change is reported and the tracker will not mark the picture modified;
        /// assign a new array instead.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Byte[] SOC_Picture
        {
            get { return _SOC_Picture; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Picture");
                    _SOC_Picture = StructuralObject.SetValidValue(value, true, "SOC_Picture");
                    ReportPropertyChanged("SOC_Picture");
                }
            }
        }
        private global::System.Byte[] _SOC_Picture;

        /// <summary>
        /// SOC_Memo accepts null or any text. No length limit is checked in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SOC_Memo
        {
            get { return _SOC_Memo; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Memo");
                    _SOC_Memo = StructuralObject.SetValidValue(value, true, "SOC_Memo");
                    ReportPropertyChanged("SOC_Memo");
                }
            }
        }
        private global::System.String _SOC_Memo;

        /// <summary>
        /// SOC_Point_REF is a nullable Guid with no navigation property in this class, so nothing
        /// here checks that it matches an existing row or loads what it refers to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> SOC_Point_REF
        {
            get { return _SOC_Point_REF; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Point_REF");
                    _SOC_Point_REF = StructuralObject.SetValidValue(value, "SOC_Point_REF");
                    ReportPropertyChanged("SOC_Point_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _SOC_Point_REF;

        /// <summary>
        /// Nothing in this class applies SOC_SortOrder. It only takes effect where a query or
        /// caller orders by it, and null is a possible value there.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SOC_SortOrder
        {
            get { return _SOC_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SortOrder");
                    _SOC_SortOrder = StructuralObject.SetValidValue(value, "SOC_SortOrder");
                    ReportPropertyChanged("SOC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _SOC_SortOrder;

        /// <summary>
        /// SOC_SysData is an ordinary tracked nullable decimal. This class neither sets nor reads
        /// it on its own.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> SOC_SysData
        {
            get { return _SOC_SysData; }
            set
            {
                {
                    ReportPropertyChanging("SOC_SysData");
                    _SOC_SysData = StructuralObject.SetValidValue(value, "SOC_SysData");
                    ReportPropertyChanged("SOC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _SOC_SysData;

        /// <summary>
        /// Assigning a date to SOC_Deleted is an ordinary property update. It does not remove the
        /// entity from the context or delete the row, and nothing in this class filters on it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SOC_Deleted
        {
            get { return _SOC_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("SOC_Deleted");
                    _SOC_Deleted = StructuralObject.SetValidValue(value, "SOC_Deleted");
                    ReportPropertyChanged("SOC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _SOC_Deleted;

        /// <summary>
        /// SOC_TimeStamp is not filled in automatically by this class. A caller must assign it, and
        /// the setter stores the DateTime without any time-zone conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> SOC_TimeStamp
        {
            get { return _SOC_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("SOC_TimeStamp");
                    _SOC_TimeStamp = StructuralObject.SetValidValue(value, "SOC_TimeStamp");
                    ReportPropertyChanged("SOC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _SOC_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep SECTION out of XML and SOAP serialization. DataMember
        /// keeps it in DataContract serialization, where IsReference on the class lets the
        /// SECSOC–SECTION–SECSOC cycle be written without endless recursion.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECSOC_SECTION", "SECTION")]
        public SECTION SECTION
        {
            // Each read resolves the reference through the RelationshipManager, using the
            // association name and the SECTION role. SECTION.SECSOC uses the same association from
            // the other end. Value is null when no section is related or the related one has not
            // been loaded.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECSOC_SECTION", "SECTION").Value; }
            // Assigning a SECTION links this entity into that section's SECSOC collection when
            // both are tracked by one context. Assigning null removes the relationship.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECSOC_SECTION", "SECTION").Value = value; }
        }

        /// <summary>
        /// Browsable(false) hides the raw reference from designers and property grids. It is still
        /// a DataMember, so DataContract serialization carries it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<SECTION> SECTIONReference
        {
            // Returns the EntityReference object itself rather than the related entity. Callers
            // use it to check IsLoaded or to call Load when SECTION is still null.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECTION>("WCUSERModel.FK_SECSOC_SECTION", "SECTION"); }
            set
            {
                // A null assignment is ignored, so a deserializer that supplies null leaves the
                // current reference in place. A non-null reference is attached through
                // InitializeRelatedReference under the same association and role as SECTION above.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECTION>("WCUSERModel.FK_SECSOC_SECTION", "SECTION", value);
                }
            }
        }
    }
}
