// Entity Framework entity class of the WCSYS model (table SYSCTX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="SYSCTX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SYSCTX : EntityObject
    {
        /// <summary>
        /// CTX_CatalogDir_FK is mapped as a required, non-key Guid column (IsNullable=false), and
        /// DataMemberAttribute includes it when the entity is serialized as a data contract.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CTX_CatalogDir_FK
        {
            get { return _CTX_CatalogDir_FK; }
            // This setter has no equality check, so every assignment, even of the value already
            // held, goes through the full changing/write/changed sequence.
            set
            {
                
                {
                    // ReportPropertyChanging must run before the field is overwritten so EF's
                    // change tracking sees the old value; ReportPropertyChanged afterwards reports
                    // the new one, so moving the write outside this pair would hide the change
                    // from the context.
                    ReportPropertyChanging("CTX_CatalogDir_FK");
                    _CTX_CatalogDir_FK = StructuralObject.SetValidValue(value, "CTX_CatalogDir_FK");
                    ReportPropertyChanged("CTX_CatalogDir_FK");
                }
            }
        }
        /// <summary>
        /// Backing field for CTX_CatalogDir_FK; the setter writes it only between the two change
        /// notifications.
        /// </summary>
        private global::System.Guid _CTX_CatalogDir_FK;

        /// <summary>
        /// CTX_Deleted is nullable in both the model and the CLR type, so null is a legal value and
        /// is stored and reported like any date.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CTX_Deleted
        {
            get { return _CTX_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CTX_Deleted");
                    _CTX_Deleted = StructuralObject.SetValidValue(value, "CTX_Deleted");
                    ReportPropertyChanged("CTX_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CTX_Deleted;

        /// <summary>
        /// CTX_IsStart is a three-state value: true, false or null, with null accepted by the model
        /// (IsNullable=true).
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CTX_IsStart
        {
            get { return _CTX_IsStart; }
            set
            {
                
                {
                    ReportPropertyChanging("CTX_IsStart");
                    _CTX_IsStart = StructuralObject.SetValidValue(value, "CTX_IsStart");
                    ReportPropertyChanged("CTX_IsStart");
                }
            }
        }
        private Nullable<global::System.Boolean> _CTX_IsStart;

        /// <summary>
        /// CTX_PK is the entity key (EntityKeyProperty=true); EF uses it to identify this object
        /// within the context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CTX_PK
        {
            get { return _CTX_PK; }
            set
            {
                // Only the key setter compares before reporting: EF rejects changes to the key of
                // an entity it tracks, so this check makes assigning the same Guid again a
                // harmless no-op instead of an error.
                if (_CTX_PK != value)
                {
                    ReportPropertyChanging("CTX_PK");
                    _CTX_PK = StructuralObject.SetValidValue(value, "CTX_PK");
                    ReportPropertyChanged("CTX_PK");
                }
            }
        }
        private global::System.Guid _CTX_PK;

        /// <summary>
        /// CTX_SysData is an optional decimal, null when no value is set.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CTX_SysData
        {
            get { return _CTX_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CTX_SysData");
                    _CTX_SysData = StructuralObject.SetValidValue(value, "CTX_SysData");
                    ReportPropertyChanged("CTX_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CTX_SysData;

        /// <summary>
        /// CTX_Template_FK is a second required Guid column, handled exactly like
        /// CTX_CatalogDir_FK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CTX_Template_FK
        {
            get { return _CTX_Template_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CTX_Template_FK");
                    _CTX_Template_FK = StructuralObject.SetValidValue(value, "CTX_Template_FK");
                    ReportPropertyChanged("CTX_Template_FK");
                }
            }
        }
        private global::System.Guid _CTX_Template_FK;

        /// <summary>
        /// CTX_TimeStamp is an optional DateTime with the same notify-write-notify setter as the
        /// other nullable columns.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CTX_TimeStamp
        {
            get { return _CTX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CTX_TimeStamp");
                    _CTX_TimeStamp = StructuralObject.SetValidValue(value, "CTX_TimeStamp");
                    ReportPropertyChanged("CTX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CTX_TimeStamp;
    }
}
