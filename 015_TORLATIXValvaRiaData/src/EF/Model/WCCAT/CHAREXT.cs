// Entity Framework entity class of the WCCAT model (table CHAREXT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CHAREXT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CHAREXT : EntityObject
    {
        /// <summary>
        /// Entity key of CHAREXT: non-nullable, and the value the context uses to tell tracked
        /// CHAREXT instances apart.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CE_PK
        {
            get { return _CE_PK; }
            set
            {
                // The equality guard keeps a same-value assignment from notifying. That matters
                // because EF rejects any real change to the key of an attached entity.
                if (_CE_PK != value)
                {
                    // Runs before the write so the old value can be kept. On an attached entity
                    // this is where the key change is refused.
                    ReportPropertyChanging("CE_PK");
                    _CE_PK = StructuralObject.SetValidValue(value, "CE_PK");
                    ReportPropertyChanged("CE_PK");
                }
            }
        }
        private global::System.Guid _CE_PK;

        /// <summary>
        /// CE_BaseCode_FK is non-nullable in both the model and the CLR type. So unlike the _REF
        /// columns, it can never be saved as NULL.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CE_BaseCode_FK
        {
            get { return _CE_BaseCode_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_BaseCode_FK");
                    // A non-nullable Guid gives SetValidValue nothing to reject, so every assigned
                    // value meets the IsNullable=false mapping.
                    _CE_BaseCode_FK = StructuralObject.SetValidValue(value, "CE_BaseCode_FK");
                    ReportPropertyChanged("CE_BaseCode_FK");
                }
            }
        }
        private global::System.Guid _CE_BaseCode_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CE_CharExt_REF
        {
            // CE_CharExt_REF is a Guid?, unlike the two _FK Guids around it. A CHAREXT can be
            // saved with it null.
            get { return _CE_CharExt_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_CharExt_REF");
                    _CE_CharExt_REF = StructuralObject.SetValidValue(value, "CE_CharExt_REF");
                    ReportPropertyChanged("CE_CharExt_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CE_CharExt_REF;

        /// <summary>
        /// CE_Catalog_FK is a non-nullable Guid like CE_BaseCode_FK. A new CHAREXT should get a
        /// real value here before it is saved.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CE_Catalog_FK
        {
            get { return _CE_Catalog_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Catalog_FK");
                    _CE_Catalog_FK = StructuralObject.SetValidValue(value, "CE_Catalog_FK");
                    ReportPropertyChanged("CE_Catalog_FK");
                }
            }
        }
        private global::System.Guid _CE_Catalog_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Ordinal
        {
            get { return _CE_Ordinal; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Ordinal");
                    // CE_Ordinal is a string, while CAT_Ordinal in CATALOG is an int?. As text,
                    // "10" sorts before "2", so numeric ordering requires parsing.
                    _CE_Ordinal = StructuralObject.SetValidValue(value, true, "CE_Ordinal");
                    ReportPropertyChanged("CE_Ordinal");
                }
            }
        }
        private global::System.String _CE_Ordinal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CE_Level
        {
            get { return _CE_Level; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Level");
                    // CE_Level is an int? stored as given. Nothing here bounds it, so negative
                    // values and null are both accepted.
                    _CE_Level = StructuralObject.SetValidValue(value, "CE_Level");
                    ReportPropertyChanged("CE_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _CE_Level;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CE_TypeFlags
        {
            get { return _CE_TypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_TypeFlags");
                    // CE_TypeFlags is kept as a plain int?, and the class reads no bits from it.
                    // Null and 0 are two different values here.
                    _CE_TypeFlags = StructuralObject.SetValidValue(value, "CE_TypeFlags");
                    ReportPropertyChanged("CE_TypeFlags");
                }
            }
        }
        private Nullable<global::System.Int32> _CE_TypeFlags;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Construction
        {
            get { return _CE_Construction; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Construction");
                    // The true argument allows null for CE_Construction, and the same holds for
                    // every string property below. None of these setters trims or shortens its
                    // text.
                    _CE_Construction = StructuralObject.SetValidValue(value, true, "CE_Construction");
                    ReportPropertyChanged("CE_Construction");
                }
            }
        }
        private global::System.String _CE_Construction;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Item
        {
            get { return _CE_Item; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Item");
                    _CE_Item = StructuralObject.SetValidValue(value, true, "CE_Item");
                    ReportPropertyChanged("CE_Item");
                }
            }
        }
        private global::System.String _CE_Item;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Remarks
        {
            get { return _CE_Remarks; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Remarks");
                    _CE_Remarks = StructuralObject.SetValidValue(value, true, "CE_Remarks");
                    ReportPropertyChanged("CE_Remarks");
                }
            }
        }
        private global::System.String _CE_Remarks;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Code
        {
            get { return _CE_Code; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Code");
                    // CE_Code, CE_AltCode and CE_MetaCode are three independent strings. Nothing
                    // in this class keeps them unique or in step with each other.
                    _CE_Code = StructuralObject.SetValidValue(value, true, "CE_Code");
                    ReportPropertyChanged("CE_Code");
                }
            }
        }
        private global::System.String _CE_Code;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_AltCode
        {
            get { return _CE_AltCode; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_AltCode");
                    _CE_AltCode = StructuralObject.SetValidValue(value, true, "CE_AltCode");
                    ReportPropertyChanged("CE_AltCode");
                }
            }
        }
        private global::System.String _CE_AltCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_MetaCode
        {
            get { return _CE_MetaCode; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_MetaCode");
                    _CE_MetaCode = StructuralObject.SetValidValue(value, true, "CE_MetaCode");
                    ReportPropertyChanged("CE_MetaCode");
                }
            }
        }
        private global::System.String _CE_MetaCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Follower
        {
            get { return _CE_Follower; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Follower");
                    // CE_Follower is free text, and this class doesn't resolve it to another
                    // entity.
                    _CE_Follower = StructuralObject.SetValidValue(value, true, "CE_Follower");
                    ReportPropertyChanged("CE_Follower");
                }
            }
        }
        private global::System.String _CE_Follower;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_ObsText
        {
            get { return _CE_ObsText; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_ObsText");
                    // CE_ObsText and CE_ObsText2 are stored separately. Setting one leaves the
                    // other unchanged.
                    _CE_ObsText = StructuralObject.SetValidValue(value, true, "CE_ObsText");
                    ReportPropertyChanged("CE_ObsText");
                }
            }
        }
        private global::System.String _CE_ObsText;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_ObsText2
        {
            get { return _CE_ObsText2; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_ObsText2");
                    _CE_ObsText2 = StructuralObject.SetValidValue(value, true, "CE_ObsText2");
                    ReportPropertyChanged("CE_ObsText2");
                }
            }
        }
        private global::System.String _CE_ObsText2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_ChildCaption
        {
            get { return _CE_ChildCaption; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_ChildCaption");
                    // CE_ChildCaption is stored as given. An empty string and null stay distinct
                    // values.
                    _CE_ChildCaption = StructuralObject.SetValidValue(value, true, "CE_ChildCaption");
                    ReportPropertyChanged("CE_ChildCaption");
                }
            }
        }
        private global::System.String _CE_ChildCaption;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_CloseCode
        {
            get { return _CE_CloseCode; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_CloseCode");
                    _CE_CloseCode = StructuralObject.SetValidValue(value, true, "CE_CloseCode");
                    ReportPropertyChanged("CE_CloseCode");
                }
            }
        }
        private global::System.String _CE_CloseCode;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_CodeClass
        {
            get { return _CE_CodeClass; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_CodeClass");
                    _CE_CodeClass = StructuralObject.SetValidValue(value, true, "CE_CodeClass");
                    ReportPropertyChanged("CE_CodeClass");
                }
            }
        }
        private global::System.String _CE_CodeClass;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_Translation_ID
        {
            get { return _CE_Translation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Translation_ID");
                    // CE_Translation_ID is a string, unlike the Guid identifiers in this class.
                    // Match it by text, keeping in mind that the comparison depends on case and
                    // whitespace.
                    _CE_Translation_ID = StructuralObject.SetValidValue(value, true, "CE_Translation_ID");
                    ReportPropertyChanged("CE_Translation_ID");
                }
            }
        }
        private global::System.String _CE_Translation_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CE_AutoPicture
        {
            get { return _CE_AutoPicture; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_AutoPicture");
                    // CE_AutoPicture is plain text. The class doesn't load or check anything it
                    // might refer to.
                    _CE_AutoPicture = StructuralObject.SetValidValue(value, true, "CE_AutoPicture");
                    ReportPropertyChanged("CE_AutoPicture");
                }
            }
        }
        private global::System.String _CE_AutoPicture;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CE_SortOrder
        {
            get { return _CE_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_SortOrder");
                    // A null CE_SortOrder needs its own place in any ordering, for example
                    // GetValueOrDefault(int.MaxValue) to put unset rows last.
                    _CE_SortOrder = StructuralObject.SetValidValue(value, "CE_SortOrder");
                    ReportPropertyChanged("CE_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CE_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CE_SysData
        {
            get { return _CE_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_SysData");
                    // A decimal? is passed through as assigned, with no rounding or range check in
                    // this class.
                    _CE_SysData = StructuralObject.SetValidValue(value, "CE_SysData");
                    ReportPropertyChanged("CE_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CE_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CE_Deleted
        {
            get { return _CE_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_Deleted");
                    // CE_Deleted is just a stored DateTime?. The class doesn't exclude rows where
                    // it holds a value.
                    _CE_Deleted = StructuralObject.SetValidValue(value, "CE_Deleted");
                    ReportPropertyChanged("CE_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CE_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CE_TimeStamp
        {
            get { return _CE_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CE_TimeStamp");
                    // The class never sets CE_TimeStamp itself. Its value comes from the caller or
                    // from the loaded row.
                    _CE_TimeStamp = StructuralObject.SetValidValue(value, "CE_TimeStamp");
                    ReportPropertyChanged("CE_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CE_TimeStamp;
    }
}
