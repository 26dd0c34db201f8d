// Entity Framework entity class of the WCCAT model (table CPX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CPX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CPX : EntityObject
    {
        /// <summary>
        /// This is CPX's only key property. Because it is non-nullable, a freshly created instance
        /// carries Guid.Empty as its key until one is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CPX_PK
        {
            get { return _CPX_PK; }
            set
            {
                // Comparing first means that re-assigning the existing key, for example Guid.Empty
                // on a new object, raises no notifications and leaves the entity's state
                // unchanged.
                if (_CPX_PK != value)
                {
                    // The original value is captured here before the write. The paired Changed
                    // call below is only accepted after this call.
                    ReportPropertyChanging("CPX_PK");
                    _CPX_PK = StructuralObject.SetValidValue(value, "CPX_PK");
                    // This raises PropertyChanged and, on a tracked entity, flags the key property
                    // as modified.
                    ReportPropertyChanged("CPX_PK");
                }
            }
        }
        private global::System.Guid _CPX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CPX_Catalog_FK
        {
            get { return _CPX_Catalog_FK; }
            // This setter has no comparison, so each assignment reports a change and marks the
            // property as modified, even when the Guid is unchanged.
            set
            {
                
                {
                    ReportPropertyChanging("CPX_Catalog_FK");
                    // A Guid has no null case, so this catalog foreign key is stored exactly as
                    // passed.
                    _CPX_Catalog_FK = StructuralObject.SetValidValue(value, "CPX_Catalog_FK");
                    ReportPropertyChanged("CPX_Catalog_FK");
                }
            }
        }
        private global::System.Guid _CPX_Catalog_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CPX_Profile_FK
        {
            get { return _CPX_Profile_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_Profile_FK");
                    // This is the same pass-through as CPX_Catalog_FK; the attribute keeps the
                    // profile foreign key non-nullable.
                    _CPX_Profile_FK = StructuralObject.SetValidValue(value, "CPX_Profile_FK");
                    ReportPropertyChanged("CPX_Profile_FK");
                }
            }
        }
        private global::System.Guid _CPX_Profile_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CPX_IsStart
        {
            get { return _CPX_IsStart; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_IsStart");
                    // A nullable bool has three stored states: null, true and false. The helper
                    // accepts all three unchanged.
                    _CPX_IsStart = StructuralObject.SetValidValue(value, "CPX_IsStart");
                    ReportPropertyChanged("CPX_IsStart");
                }
            }
        }
        private Nullable<global::System.Boolean> _CPX_IsStart;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CPX_IsValvaRia
        {
            get { return _CPX_IsValvaRia; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_IsValvaRia");
                    // This is the same three-state pass-through as CPX_IsStart; null is kept
                    // distinct from false.
                    _CPX_IsValvaRia = StructuralObject.SetValidValue(value, "CPX_IsValvaRia");
                    ReportPropertyChanged("CPX_IsValvaRia");
                }
            }
        }
        private Nullable<global::System.Boolean> _CPX_IsValvaRia;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CPX_SysData
        {
            get { return _CPX_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_SysData");
                    // A nullable decimal is returned as given, with its scale unchanged.
                    _CPX_SysData = StructuralObject.SetValidValue(value, "CPX_SysData");
                    ReportPropertyChanged("CPX_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CPX_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CPX_Deleted
        {
            get { return _CPX_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_Deleted");
                    // A nullable DateTime is returned as given, and its Kind is not adjusted.
                    _CPX_Deleted = StructuralObject.SetValidValue(value, "CPX_Deleted");
                    ReportPropertyChanged("CPX_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CPX_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CPX_TimeStamp
        {
            get { return _CPX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CPX_TimeStamp");
                    // This setter follows the same unconditional Changing, write, Changed sequence
                    // as the other non-key setters.
                    _CPX_TimeStamp = StructuralObject.SetValidValue(value, "CPX_TimeStamp");
                    ReportPropertyChanged("CPX_TimeStamp");
                }
            }
        }
        /// <summary>
        /// This backing field is null on a new CPX until a value is assigned.
        /// </summary>
        private Nullable<global::System.DateTime> _CPX_TimeStamp;
    }
}
