// Entity Framework entity class of the WCCAT model (table CATPRO), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CATPRO")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CATPRO : EntityObject
    {
        /// <summary>
        /// Key of the CATPRO type in WCCATModel. Like CAT_PK, it is non-nullable, and each CATPRO
        /// tracked by a context needs its own value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PRO_PK
        {
            get { return _PRO_PK; }
            set
            {
                // An equal assignment skips both notifications. Reassigning the current PRO_PK on
                // an attached CATPRO therefore never reaches EF's refusal to change a key.
                if (_PRO_PK != value)
                {
                    // This call runs before the field write so the tracker can record the old
                    // value. When the value really differs on an attached entity, EF throws here
                    // because PRO_PK is a key.
                    ReportPropertyChanging("PRO_PK");
                    _PRO_PK = StructuralObject.SetValidValue(value, "PRO_PK");
                    ReportPropertyChanged("PRO_PK");
                }
            }
        }
        private global::System.Guid _PRO_PK;

        /// <summary>
        /// Only the Guid is held here. The setter accepts any value, and nothing in it checks that
        /// a row with this key exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRO_CatPro_REF
        {
            get { return _PRO_CatPro_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_CatPro_REF");
                    _PRO_CatPro_REF = StructuralObject.SetValidValue(value, "PRO_CatPro_REF");
                    ReportPropertyChanged("PRO_CatPro_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRO_CatPro_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PRO_CatDir_REF
        {
            get { return _PRO_CatDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_CatDir_REF");
                    // Null passes straight through, so a CATPRO can be saved with PRO_CatDir_REF
                    // as NULL as well as with any Guid.
                    _PRO_CatDir_REF = StructuralObject.SetValidValue(value, "PRO_CatDir_REF");
                    ReportPropertyChanged("PRO_CatDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _PRO_CatDir_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRO_Format
        {
            get { return _PRO_Format; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Format");
                    // The true argument lets PRO_Format be null. With false instead, assigning
                    // null would throw a ConstraintException, even though the attribute still says
                    // IsNullable=true.
                    _PRO_Format = StructuralObject.SetValidValue(value, true, "PRO_Format");
                    ReportPropertyChanged("PRO_Format");
                }
            }
        }
        private global::System.String _PRO_Format;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRO_ExportType
        {
            get { return _PRO_ExportType; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_ExportType");
                    // PRO_ExportType takes any text. Nothing in this class limits it to a set of
                    // values or changes its case.
                    _PRO_ExportType = StructuralObject.SetValidValue(value, true, "PRO_ExportType");
                    ReportPropertyChanged("PRO_ExportType");
                }
            }
        }
        private global::System.String _PRO_ExportType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRO_Description
        {
            get { return _PRO_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Description");
                    _PRO_Description = StructuralObject.SetValidValue(value, true, "PRO_Description");
                    ReportPropertyChanged("PRO_Description");
                }
            }
        }
        private global::System.String _PRO_Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRO_Created
        {
            get { return _PRO_Created; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Created");
                    // PRO_Created is a DateTime? stored exactly as assigned, with no time zone
                    // conversion.
                    _PRO_Created = StructuralObject.SetValidValue(value, "PRO_Created");
                    ReportPropertyChanged("PRO_Created");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRO_Created;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRO_Updated
        {
            get { return _PRO_Updated; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Updated");
                    // PRO_Updated is a string, not a DateTime? like PRO_Created, which is the same
                    // pairing CATALOG uses. Parse it before comparing it with a date.
                    _PRO_Updated = StructuralObject.SetValidValue(value, true, "PRO_Updated");
                    ReportPropertyChanged("PRO_Updated");
                }
            }
        }
        private global::System.String _PRO_Updated;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PRO_Scored
        {
            get { return _PRO_Scored; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Scored");
                    // PRO_Scored is text. The class gives it no numeric or boolean meaning.
                    _PRO_Scored = StructuralObject.SetValidValue(value, true, "PRO_Scored");
                    ReportPropertyChanged("PRO_Scored");
                }
            }
        }
        private global::System.String _PRO_Scored;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PRO_SortOrder
        {
            get { return _PRO_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_SortOrder");
                    // A null PRO_SortOrder needs an explicit sort rule, for example
                    // GetValueOrDefault(int.MaxValue) to place unset rows last.
                    _PRO_SortOrder = StructuralObject.SetValidValue(value, "PRO_SortOrder");
                    ReportPropertyChanged("PRO_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _PRO_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> PRO_SysData
        {
            get { return _PRO_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_SysData");
                    // A decimal? is passed through without rounding or a range check.
                    _PRO_SysData = StructuralObject.SetValidValue(value, "PRO_SysData");
                    ReportPropertyChanged("PRO_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _PRO_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRO_Deleted
        {
            get { return _PRO_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_Deleted");
                    _PRO_Deleted = StructuralObject.SetValidValue(value, "PRO_Deleted");
                    ReportPropertyChanged("PRO_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRO_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PRO_TimeStamp
        {
            get { return _PRO_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PRO_TimeStamp");
                    // The class never sets PRO_TimeStamp itself, just as it never sets
                    // PRO_Deleted. Both come from the caller or from the loaded row.
                    _PRO_TimeStamp = StructuralObject.SetValidValue(value, "PRO_TimeStamp");
                    ReportPropertyChanged("PRO_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PRO_TimeStamp;
    }
}
