// Entity Framework entity class of the WCUSER model (table TECHASST), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="TECHASST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class TECHASST : EntityObject
    {
        /// <summary>
        /// Holds one TECHASST row, with a Guid key and a long list of optional columns: Guid
        /// references, strings, integers, decimals, booleans and dates. It also has three
        /// one-to-many navigation collections, to NODE, SECTION and TAPX. Every scalar setter wraps
        /// the field write in ReportPropertyChanging and ReportPropertyChanged, so the
        /// ObjectContext change tracker keeps the original value and listeners hear about the
        /// change; only the key setter skips equal values. The collections are held by the
        /// RelationshipManager, not by fields. The TAPX collection is the many side of the same
        /// FK_TAPX_TECHASST association that TAPX.TECHASST reads from the single side.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TEA_PK
        {
            get { return _TEA_PK; }
            set
            {
                // Skipping an unchanged key means assigning the same Guid again never reaches the
                // tracker's key check. A different Guid on an entity that is neither Added nor
                // Detached still throws there.
                if (_TEA_PK != value)
                {
                    ReportPropertyChanging("TEA_PK");
                    _TEA_PK = StructuralObject.SetValidValue(value, "TEA_PK");
                    ReportPropertyChanged("TEA_PK");
                }
            }
        }
        /// <summary>
        /// The field holds Guid.Empty until a value is materialized or assigned. Nothing in this
        /// class generates a key.
        /// </summary>
        private global::System.Guid _TEA_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TEA_TechAsst_REF
        {
            get { return _TEA_TechAsst_REF; }
            set
            {
                {
                    // From here on, every scalar setter reports a change on each assignment
                    // without comparing values. Writing back an equal value still passes through
                    // the change tracker and raises both events.
                    ReportPropertyChanging("TEA_TechAsst_REF");
                    // The Nullable<Guid> overload of SetValidValue takes no nullability flag and
                    // passes null through, matching IsNullable=true.
                    _TEA_TechAsst_REF = StructuralObject.SetValidValue(value, "TEA_TechAsst_REF");
                    ReportPropertyChanged("TEA_TechAsst_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TEA_TechAsst_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_ObjectKey
        {
            get { return _TEA_ObjectKey; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ObjectKey");
                    // The true flag lets SetValidValue accept null. Every string column in this
                    // class passes true, so none of them rejects null in this code.
                    _TEA_ObjectKey = StructuralObject.SetValidValue(value, true, "TEA_ObjectKey");
                    ReportPropertyChanged("TEA_ObjectKey");
                }
            }
        }
        /// <summary>
        /// SetValidValue checks only nullability for strings, not length, so any text is kept here
        /// as assigned until the context saves it.
        /// </summary>
        private global::System.String _TEA_ObjectKey;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_ObjectType
        {
            get { return _TEA_ObjectType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ObjectType");
                    // Setting TEA_ObjectType leaves TEA_OldObjectType untouched. The class keeps
                    // no link between the two columns and copies nothing from one to the other.
                    _TEA_ObjectType = StructuralObject.SetValidValue(value, true, "TEA_ObjectType");
                    ReportPropertyChanged("TEA_ObjectType");
                }
            }
        }
        private global::System.String _TEA_ObjectType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_OldObjectType
        {
            get { return _TEA_OldObjectType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_OldObjectType");
                    // This value is written only by its own setter. No other member of the class
                    // reads or updates it.
                    _TEA_OldObjectType = StructuralObject.SetValidValue(value, true, "TEA_OldObjectType");
                    ReportPropertyChanged("TEA_OldObjectType");
                }
            }
        }
        private global::System.String _TEA_OldObjectType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_SubObject1
        {
            get { return _TEA_SubObject1; }
            set
            {
                {
                    ReportPropertyChanging("TEA_SubObject1");
                    // Each setter reports only its own property name, so TEA_SubObject1 and
                    // TEA_SubObject2 change and notify independently.
                    _TEA_SubObject1 = StructuralObject.SetValidValue(value, true, "TEA_SubObject1");
                    ReportPropertyChanged("TEA_SubObject1");
                }
            }
        }
        private global::System.String _TEA_SubObject1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_SubObject2
        {
            get { return _TEA_SubObject2; }
            set
            {
                {
                    ReportPropertyChanging("TEA_SubObject2");
                    // The same nullable string pattern as TEA_SubObject1: null is accepted and no
                    // length check is made.
                    _TEA_SubObject2 = StructuralObject.SetValidValue(value, true, "TEA_SubObject2");
                    ReportPropertyChanged("TEA_SubObject2");
                }
            }
        }
        private global::System.String _TEA_SubObject2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TEA_Location_REF
        {
            get { return _TEA_Location_REF; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Location_REF");
                    // This is a plain nullable Guid. The class declares no navigation property for
                    // it, so setting it neither loads nor checks a related entity.
                    _TEA_Location_REF = StructuralObject.SetValidValue(value, "TEA_Location_REF");
                    ReportPropertyChanged("TEA_Location_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TEA_Location_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_LISA_GUID
        {
            get { return _TEA_LISA_GUID; }
            set
            {
                {
                    // The value is held as a string, not a Guid, so SetValidValue does no format
                    // check and any text is stored as given.
                    ReportPropertyChanging("TEA_LISA_GUID");
                    _TEA_LISA_GUID = StructuralObject.SetValidValue(value, true, "TEA_LISA_GUID");
                    ReportPropertyChanged("TEA_LISA_GUID");
                }
            }
        }
        private global::System.String _TEA_LISA_GUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_Order_ID
        {
            get { return _TEA_Order_ID; }
            set
            {
                {
                    // A nullable int. The backing field is null until set, and the setter applies
                    // no range check.
                    ReportPropertyChanging("TEA_Order_ID");
                    _TEA_Order_ID = StructuralObject.SetValidValue(value, "TEA_Order_ID");
                    ReportPropertyChanged("TEA_Order_ID");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_Order_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_State
        {
            get { return _TEA_State; }
            set
            {
                {
                    ReportPropertyChanging("TEA_State");
                    // A nullable string with no validation beyond the null-allowed flag.
                    _TEA_State = StructuralObject.SetValidValue(value, true, "TEA_State");
                    ReportPropertyChanged("TEA_State");
                }
            }
        }
        private global::System.String _TEA_State;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_GEOName
        {
            get { return _TEA_GEOName; }
            set
            {
                {
                    ReportPropertyChanging("TEA_GEOName");
                    // The same nullable string pattern: null allowed, no length or content check
                    // in this setter.
                    _TEA_GEOName = StructuralObject.SetValidValue(value, true, "TEA_GEOName");
                    ReportPropertyChanged("TEA_GEOName");
                }
            }
        }
        private global::System.String _TEA_GEOName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_GEOObject
        {
            get { return _TEA_GEOObject; }
            set
            {
                {
                    ReportPropertyChanging("TEA_GEOObject");
                    // A nullable int stored as given; 0 and null are distinct values here.
                    _TEA_GEOObject = StructuralObject.SetValidValue(value, "TEA_GEOObject");
                    ReportPropertyChanged("TEA_GEOObject");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_GEOObject;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_GEOSoftware
        {
            get { return _TEA_GEOSoftware; }
            set
            {
                {
                    ReportPropertyChanging("TEA_GEOSoftware");
                    // A nullable string, written and notified independently of the other TEA_GEO
                    // columns.
                    _TEA_GEOSoftware = StructuralObject.SetValidValue(value, true, "TEA_GEOSoftware");
                    ReportPropertyChanged("TEA_GEOSoftware");
                }
            }
        }
        private global::System.String _TEA_GEOSoftware;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_GEOType
        {
            get { return _TEA_GEOType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_GEOType");
                    // A nullable string, written and notified independently of TEA_GEOName,
                    // TEA_GEOObject and TEA_GEOSoftware.
                    _TEA_GEOType = StructuralObject.SetValidValue(value, true, "TEA_GEOType");
                    ReportPropertyChanged("TEA_GEOType");
                }
            }
        }
        private global::System.String _TEA_GEOType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_Shape_WKT
        {
            get { return _TEA_Shape_WKT; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Shape_WKT");
                    // The text is stored as given. This class neither parses it nor validates it
                    // as geometry.
                    _TEA_Shape_WKT = StructuralObject.SetValidValue(value, true, "TEA_Shape_WKT");
                    ReportPropertyChanged("TEA_Shape_WKT");
                }
            }
        }
        private global::System.String _TEA_Shape_WKT;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_PolygonType
        {
            get { return _TEA_PolygonType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_PolygonType");
                    // A nullable int with no range check. Any Int32 or null is accepted.
                    _TEA_PolygonType = StructuralObject.SetValidValue(value, "TEA_PolygonType");
                    ReportPropertyChanged("TEA_PolygonType");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_PolygonType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_YearOfConstruction
        {
            get { return _TEA_YearOfConstruction; }
            set
            {
                {
                    ReportPropertyChanging("TEA_YearOfConstruction");
                    // The integer and text forms of the year are separate columns. Nothing here
                    // derives one from the other, so updating one leaves the other as it was.
                    _TEA_YearOfConstruction = StructuralObject.SetValidValue(value, "TEA_YearOfConstruction");
                    ReportPropertyChanged("TEA_YearOfConstruction");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_YearOfConstruction;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_YearOfConstructionText
        {
            get { return _TEA_YearOfConstructionText; }
            set
            {
                {
                    ReportPropertyChanging("TEA_YearOfConstructionText");
                    // Set independently of TEA_YearOfConstruction; the class never fills this text
                    // from the integer.
                    _TEA_YearOfConstructionText = StructuralObject.SetValidValue(value, true, "TEA_YearOfConstructionText");
                    ReportPropertyChanged("TEA_YearOfConstructionText");
                }
            }
        }
        private global::System.String _TEA_YearOfConstructionText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_DrainageType
        {
            get { return _TEA_DrainageType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_DrainageType");
                    // A nullable string with the null-allowed flag, like the other string columns.
                    _TEA_DrainageType = StructuralObject.SetValidValue(value, true, "TEA_DrainageType");
                    ReportPropertyChanged("TEA_DrainageType");
                }
            }
        }
        private global::System.String _TEA_DrainageType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_SoilType
        {
            get { return _TEA_SoilType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_SoilType");
                    // A nullable string with no validation beyond the null-allowed flag.
                    _TEA_SoilType = StructuralObject.SetValidValue(value, true, "TEA_SoilType");
                    ReportPropertyChanged("TEA_SoilType");
                }
            }
        }
        private global::System.String _TEA_SoilType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TEA_FloodArea
        {
            get { return _TEA_FloodArea; }
            set
            {
                {
                    ReportPropertyChanging("TEA_FloodArea");
                    // A nullable bool has three states, null, true and false, so code reading it
                    // has to decide how to treat null, for example with GetValueOrDefault.
                    _TEA_FloodArea = StructuralObject.SetValidValue(value, "TEA_FloodArea");
                    ReportPropertyChanged("TEA_FloodArea");
                }
            }
        }
        private Nullable<global::System.Boolean> _TEA_FloodArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_ProtectionArea
        {
            get { return _TEA_ProtectionArea; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ProtectionArea");
                    // A nullable string, unrelated in this class to TEA_FloodArea.
                    _TEA_ProtectionArea = StructuralObject.SetValidValue(value, true, "TEA_ProtectionArea");
                    ReportPropertyChanged("TEA_ProtectionArea");
                }
            }
        }
        private global::System.String _TEA_ProtectionArea;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_WasteWaterType
        {
            get { return _TEA_WasteWaterType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_WasteWaterType");
                    // A nullable string with the null-allowed flag and no content check.
                    _TEA_WasteWaterType = StructuralObject.SetValidValue(value, true, "TEA_WasteWaterType");
                    ReportPropertyChanged("TEA_WasteWaterType");
                }
            }
        }
        private global::System.String _TEA_WasteWaterType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_GroundWater
        {
            get { return _TEA_GroundWater; }
            set
            {
                {
                    ReportPropertyChanging("TEA_GroundWater");
                    // A nullable string with no validation beyond the null-allowed flag.
                    _TEA_GroundWater = StructuralObject.SetValidValue(value, true, "TEA_GroundWater");
                    ReportPropertyChanged("TEA_GroundWater");
                }
            }
        }
        private global::System.String _TEA_GroundWater;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_HazardSubstance
        {
            get { return _TEA_HazardSubstance; }
            set
            {
                {
                    ReportPropertyChanging("TEA_HazardSubstance");
                    // A nullable string; null and text are both accepted.
                    _TEA_HazardSubstance = StructuralObject.SetValidValue(value, true, "TEA_HazardSubstance");
                    ReportPropertyChanged("TEA_HazardSubstance");
                }
            }
        }
        private global::System.String _TEA_HazardSubstance;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_RehabType
        {
            get { return _TEA_RehabType; }
            set
            {
                {
                    ReportPropertyChanging("TEA_RehabType");
                    // A nullable int with no range check in this setter.
                    _TEA_RehabType = StructuralObject.SetValidValue(value, "TEA_RehabType");
                    ReportPropertyChanged("TEA_RehabType");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_RehabType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TEA_OverallScore
        {
            get { return _TEA_OverallScore; }
            set
            {
                {
                    ReportPropertyChanging("TEA_OverallScore");
                    // Decimal values pass through SetValidValue unchanged. Precision and scale are
                    // not enforced by this setter.
                    _TEA_OverallScore = StructuralObject.SetValidValue(value, "TEA_OverallScore");
                    ReportPropertyChanged("TEA_OverallScore");
                }
            }
        }
        private Nullable<global::System.Decimal> _TEA_OverallScore;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TEA_OverallGrade
        {
            get { return _TEA_OverallGrade; }
            set
            {
                {
                    ReportPropertyChanging("TEA_OverallGrade");
                    // Kept independent of TEA_OverallScore: neither setter computes or updates the
                    // other.
                    _TEA_OverallGrade = StructuralObject.SetValidValue(value, "TEA_OverallGrade");
                    ReportPropertyChanged("TEA_OverallGrade");
                }
            }
        }
        private Nullable<global::System.Decimal> _TEA_OverallGrade;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_Memo
        {
            get { return _TEA_Memo; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Memo");
                    // A nullable string with no length check, so text of any size is kept until
                    // save.
                    _TEA_Memo = StructuralObject.SetValidValue(value, true, "TEA_Memo");
                    ReportPropertyChanged("TEA_Memo");
                }
            }
        }
        private global::System.String _TEA_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_ReqXYAccuracy
        {
            get { return _TEA_ReqXYAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ReqXYAccuracy");
                    // A nullable string. It is held as text, not a number, so no numeric parsing
                    // or range check happens here.
                    _TEA_ReqXYAccuracy = StructuralObject.SetValidValue(value, true, "TEA_ReqXYAccuracy");
                    ReportPropertyChanged("TEA_ReqXYAccuracy");
                }
            }
        }
        private global::System.String _TEA_ReqXYAccuracy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_ReqZAccuracy
        {
            get { return _TEA_ReqZAccuracy; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ReqZAccuracy");
                    // Held as text like TEA_ReqXYAccuracy and set independently of it.
                    _TEA_ReqZAccuracy = StructuralObject.SetValidValue(value, true, "TEA_ReqZAccuracy");
                    ReportPropertyChanged("TEA_ReqZAccuracy");
                }
            }
        }
        private global::System.String _TEA_ReqZAccuracy;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_FunctionMask
        {
            get { return _TEA_FunctionMask; }
            set
            {
                {
                    ReportPropertyChanging("TEA_FunctionMask");
                    // A plain nullable int. No bit operations are done on it in this class, and
                    // any Int32 value or null is accepted.
                    _TEA_FunctionMask = StructuralObject.SetValidValue(value, "TEA_FunctionMask");
                    ReportPropertyChanged("TEA_FunctionMask");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_FunctionMask;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TEA_IsDefault
        {
            get { return _TEA_IsDefault; }
            set
            {
                {
                    ReportPropertyChanging("TEA_IsDefault");
                    // A nullable bool. Setting it on one entity does not clear it on any other
                    // TECHASST; this class keeps no such rule.
                    _TEA_IsDefault = StructuralObject.SetValidValue(value, "TEA_IsDefault");
                    ReportPropertyChanged("TEA_IsDefault");
                }
            }
        }
        private Nullable<global::System.Boolean> _TEA_IsDefault;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TEA_ExistMap
        {
            get { return _TEA_ExistMap; }
            set
            {
                {
                    ReportPropertyChanging("TEA_ExistMap");
                    // A nullable bool with three states, null, true and false.
                    _TEA_ExistMap = StructuralObject.SetValidValue(value, "TEA_ExistMap");
                    ReportPropertyChanged("TEA_ExistMap");
                }
            }
        }
        private Nullable<global::System.Boolean> _TEA_ExistMap;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_VVSNumber
        {
            get { return _TEA_VVSNumber; }
            set
            {
                {
                    ReportPropertyChanging("TEA_VVSNumber");
                    // A nullable string with the null-allowed flag.
                    _TEA_VVSNumber = StructuralObject.SetValidValue(value, true, "TEA_VVSNumber");
                    ReportPropertyChanged("TEA_VVSNumber");
                }
            }
        }
        private global::System.String _TEA_VVSNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TEA_Discount
        {
            get { return _TEA_Discount; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Discount");
                    // A nullable decimal stored as given, with no range check, so negative values
                    // are accepted by this setter.
                    _TEA_Discount = StructuralObject.SetValidValue(value, "TEA_Discount");
                    ReportPropertyChanged("TEA_Discount");
                }
            }
        }
        private Nullable<global::System.Decimal> _TEA_Discount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> TEA_MailMerge
        {
            get { return _TEA_MailMerge; }
            set
            {
                {
                    ReportPropertyChanging("TEA_MailMerge");
                    // Set independently of TEA_MailLevel and TEA_MailDate; no setter updates
                    // another.
                    _TEA_MailMerge = StructuralObject.SetValidValue(value, "TEA_MailMerge");
                    ReportPropertyChanged("TEA_MailMerge");
                }
            }
        }
        private Nullable<global::System.Boolean> _TEA_MailMerge;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_MailLevel
        {
            get { return _TEA_MailLevel; }
            set
            {
                {
                    ReportPropertyChanging("TEA_MailLevel");
                    // A nullable int with no range check.
                    _TEA_MailLevel = StructuralObject.SetValidValue(value, "TEA_MailLevel");
                    ReportPropertyChanged("TEA_MailLevel");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_MailLevel;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TEA_MailDate
        {
            get { return _TEA_MailDate; }
            set
            {
                {
                    ReportPropertyChanging("TEA_MailDate");
                    // A DateTime value is stored as given, with its Kind, and no time zone
                    // conversion happens in this setter.
                    _TEA_MailDate = StructuralObject.SetValidValue(value, "TEA_MailDate");
                    ReportPropertyChanged("TEA_MailDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _TEA_MailDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_DispoMemo
        {
            get { return _TEA_DispoMemo; }
            set
            {
                {
                    ReportPropertyChanging("TEA_DispoMemo");
                    // A nullable string, separate from TEA_Memo, with no length check.
                    _TEA_DispoMemo = StructuralObject.SetValidValue(value, true, "TEA_DispoMemo");
                    ReportPropertyChanged("TEA_DispoMemo");
                }
            }
        }
        private global::System.String _TEA_DispoMemo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TEA_Responsible1_REF
        {
            get { return _TEA_Responsible1_REF; }
            set
            {
                {
                    // Two independent Guid references. This class relates neither to an entity and
                    // does not check whether they differ.
                    ReportPropertyChanging("TEA_Responsible1_REF");
                    _TEA_Responsible1_REF = StructuralObject.SetValidValue(value, "TEA_Responsible1_REF");
                    ReportPropertyChanged("TEA_Responsible1_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TEA_Responsible1_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TEA_Responsible2_REF
        {
            get { return _TEA_Responsible2_REF; }
            set
            {
                {
                    // Set separately from TEA_Responsible1_REF, so the two may hold the same Guid
                    // or both be null.
                    ReportPropertyChanging("TEA_Responsible2_REF");
                    _TEA_Responsible2_REF = StructuralObject.SetValidValue(value, "TEA_Responsible2_REF");
                    ReportPropertyChanged("TEA_Responsible2_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TEA_Responsible2_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> TEA_DefTemplate_REF
        {
            get { return _TEA_DefTemplate_REF; }
            set
            {
                {
                    // A plain nullable Guid with no navigation property, so nothing is loaded or
                    // checked when it changes.
                    ReportPropertyChanging("TEA_DefTemplate_REF");
                    _TEA_DefTemplate_REF = StructuralObject.SetValidValue(value, "TEA_DefTemplate_REF");
                    ReportPropertyChanged("TEA_DefTemplate_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _TEA_DefTemplate_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_Foreign_REF
        {
            get { return _TEA_Foreign_REF; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Foreign_REF");
                    // Despite the _REF suffix, this is a string, not a Guid: any text or null is
                    // accepted, with no format check.
                    _TEA_Foreign_REF = StructuralObject.SetValidValue(value, true, "TEA_Foreign_REF");
                    ReportPropertyChanged("TEA_Foreign_REF");
                }
            }
        }
        private global::System.String _TEA_Foreign_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TEA_Path
        {
            get { return _TEA_Path; }
            set
            {
                {
                    ReportPropertyChanging("TEA_Path");
                    // A nullable string stored as given; the setter does not normalize or split
                    // it.
                    _TEA_Path = StructuralObject.SetValidValue(value, true, "TEA_Path");
                    ReportPropertyChanged("TEA_Path");
                }
            }
        }
        private global::System.String _TEA_Path;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> TEA_SortOrder
        {
            get { return _TEA_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("TEA_SortOrder");
                    // A nullable int, so a row may have no sort value. The setter assigns no
                    // default.
                    _TEA_SortOrder = StructuralObject.SetValidValue(value, "TEA_SortOrder");
                    ReportPropertyChanged("TEA_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _TEA_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> TEA_SysData
        {
            get { return _TEA_SysData; }
            set
            {
                {
                    ReportPropertyChanging("TEA_SysData");
                    // A nullable decimal stored as given by SetValidValue.
                    _TEA_SysData = StructuralObject.SetValidValue(value, "TEA_SysData");
                    ReportPropertyChanged("TEA_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _TEA_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TEA_Deleted
        {
            get { return _TEA_Deleted; }
            set
            {
                {
                    // Setting this date is an ordinary property change. Nothing in this class
                    // removes the entity from the context or marks it for deletion.
                    ReportPropertyChanging("TEA_Deleted");
                    _TEA_Deleted = StructuralObject.SetValidValue(value, "TEA_Deleted");
                    ReportPropertyChanged("TEA_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _TEA_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> TEA_TimeStamp
        {
            get { return _TEA_TimeStamp; }
            set
            {
                {
                    // A plain nullable DateTime. Other setters do not refresh it, so it changes
                    // only when it is assigned or reloaded from the store.
                    ReportPropertyChanging("TEA_TimeStamp");
                    _TEA_TimeStamp = StructuralObject.SetValidValue(value, "TEA_TimeStamp");
                    ReportPropertyChanged("TEA_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _TEA_TimeStamp;

        /// <summary>
        /// Hidden from XML and SOAP serialization but kept for DataContract serialization. There,
        /// IsReference=true writes each object once even when it is reached again through another
        /// relationship.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_NODE_TECHASST", "NODE")]
        public EntityCollection<NODE> NODE
        {
            // GetRelatedCollection returns the manager's EntityCollection for the NODE end of
            // WCUSERModel.FK_NODE_TECHASST and creates it on first use. Adding or removing items
            // changes relationships, not this class's fields.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<NODE>("WCUSERModel.FK_NODE_TECHASST", "NODE"); }
            set
            {
                // A null collection is ignored. A non-null one is installed with
                // InitializeRelatedCollection, which lets a deserialized collection become the one
                // the manager tracks.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<NODE>("WCUSERModel.FK_NODE_TECHASST", "NODE", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_SECTION_TECHASST", "SECTION")]
        public EntityCollection<SECTION> SECTION
        {
            // Same pattern as NODE for WCUSERModel.FK_SECTION_TECHASST: adding a SECTION to this
            // collection relates it to this TECHASST.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECTION>("WCUSERModel.FK_SECTION_TECHASST", "SECTION"); }
            set
            {
                // Null is ignored, so a deserializer that supplies no collection leaves the
                // manager's current one in place.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECTION>("WCUSERModel.FK_SECTION_TECHASST", "SECTION", value);
                }
            }
        }

        /// <summary>
        /// This is the other end of TAPX.TECHASST. Both use WCUSERModel.FK_TAPX_TECHASST, so adding
        /// a TAPX here and setting that TAPX's TECHASST to this object describe the same link.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_TAPX_TECHASST", "TAPX")]
        public EntityCollection<TAPX> TAPX
        {
            // Removing a TAPX from this collection breaks its relationship to this object in the
            // RelationshipManager.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<TAPX>("WCUSERModel.FK_TAPX_TECHASST", "TAPX"); }
            set
            {
                // As with the other collection setters, null is ignored and a non-null collection
                // replaces the tracked one through InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<TAPX>("WCUSERModel.FK_TAPX_TECHASST", "TAPX", value);
                }
            }
        }
    }
}
