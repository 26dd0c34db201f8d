// Entity Framework entity class of the WCCAT model (table CLX), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CLX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CLX : EntityObject
    {
        /// <summary>
        /// Entity key of the CLX row. DataMember exposes it to DataContract serialization, and
        /// EntityKeyProperty=true makes it the key by which the context identifies the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLX_PK
        {
            get { return _CLX_PK; }
            set
            {
                // This guard makes re-assigning the same key a no-op. The non-key setters below
                // have no such check.
                if (_CLX_PK != value)
                {
                    // Order matters here. The changing report comes before the write, so the old
                    // value is still in the field when the tracker and listeners are notified.
                    ReportPropertyChanging("CLX_PK");
                    _CLX_PK = StructuralObject.SetValidValue(value, "CLX_PK");
                    ReportPropertyChanged("CLX_PK");
                }
            }
        }
        private global::System.Guid _CLX_PK;

        /// <summary>
        /// CLX_Column_FK is the first of four required Guid references in this class, along with
        /// CLX_BaseCode_FK, CLX_CharExt_FK and CLX_List_FK. Their CLR type is non-nullable, so none
        /// of them can be assigned null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLX_Column_FK
        {
            get { return _CLX_Column_FK; }
            // There is no equality check here. Each assignment raises the changing and changed
            // notifications, even when the value is the same.
            set
            {
                
                {
                    ReportPropertyChanging("CLX_Column_FK");
                    _CLX_Column_FK = StructuralObject.SetValidValue(value, "CLX_Column_FK");
                    ReportPropertyChanged("CLX_Column_FK");
                }
            }
        }
        private global::System.Guid _CLX_Column_FK;

        /// <summary>
        /// Stored by value only. Nothing in this class looks up or validates the row it refers to.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLX_BaseCode_FK
        {
            get { return _CLX_BaseCode_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_BaseCode_FK");
                    _CLX_BaseCode_FK = StructuralObject.SetValidValue(value, "CLX_BaseCode_FK");
                    ReportPropertyChanged("CLX_BaseCode_FK");
                }
            }
        }
        private global::System.Guid _CLX_BaseCode_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLX_CharExt_FK
        {
            get { return _CLX_CharExt_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_CharExt_FK");
                    // This is the SetValidValue overload for non-string types, with no nullable
                    // flag. For a Guid it returns the value unchanged.
                    _CLX_CharExt_FK = StructuralObject.SetValidValue(value, "CLX_CharExt_FK");
                    ReportPropertyChanged("CLX_CharExt_FK");
                }
            }
        }
        private global::System.Guid _CLX_CharExt_FK;

        /// <summary>
        /// CLX_List_FK follows the same rule as the other three references: it is non-nullable, is
        /// not looked up, and has no equality guard.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLX_List_FK
        {
            get { return _CLX_List_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_List_FK");
                    _CLX_List_FK = StructuralObject.SetValidValue(value, "CLX_List_FK");
                    ReportPropertyChanged("CLX_List_FK");
                }
            }
        }
        private global::System.Guid _CLX_List_FK;

        /// <summary>
        /// Nullable Boolean, so it has three states: true, false and null. Code that reads it must
        /// handle null separately; for example, GetValueOrDefault() turns null into false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CLX_Include
        {
            get { return _CLX_Include; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_Include");
                    // The nullable overload of SetValidValue accepts null, so clearing this flag
                    // goes through the same notifications as setting it.
                    _CLX_Include = StructuralObject.SetValidValue(value, "CLX_Include");
                    ReportPropertyChanged("CLX_Include");
                }
            }
        }
        private Nullable<global::System.Boolean> _CLX_Include;

        /// <summary>
        /// Nullable order value. Two CLX rows may carry the same number, or null, because the
        /// setter checks neither.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLX_SortOrder
        {
            get { return _CLX_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_SortOrder");
                    _CLX_SortOrder = StructuralObject.SetValidValue(value, "CLX_SortOrder");
                    ReportPropertyChanged("CLX_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CLX_SortOrder;

        /// <summary>
        /// Nullable decimal, stored as assigned, with no range or scale check in the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CLX_SysData
        {
            get { return _CLX_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_SysData");
                    _CLX_SysData = StructuralObject.SetValidValue(value, "CLX_SysData");
                    ReportPropertyChanged("CLX_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CLX_SysData;

        /// <summary>
        /// Assigning a time here only stores it. This setter does not remove the entity from a
        /// context or the database.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLX_Deleted
        {
            get { return _CLX_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_Deleted");
                    _CLX_Deleted = StructuralObject.SetValidValue(value, "CLX_Deleted");
                    ReportPropertyChanged("CLX_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CLX_Deleted;

        /// <summary>
        /// The setter does not fill this in. It keeps whatever time a caller or a load assigns, and
        /// it may be null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLX_TimeStamp
        {
            get { return _CLX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CLX_TimeStamp");
                    _CLX_TimeStamp = StructuralObject.SetValidValue(value, "CLX_TimeStamp");
                    ReportPropertyChanged("CLX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CLX_TimeStamp;
    }
}
