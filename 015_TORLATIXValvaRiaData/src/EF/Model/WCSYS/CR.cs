// Entity Framework entity class of the WCSYS model (table CR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="CR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CR : EntityObject
    {
        /// <summary>
        /// CR_PK is the one member of this class flagged EntityKeyProperty=true, so the EntityKey
        /// of a CR is built from it alone.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CR_PK
        {
            get { return _CR_PK; }
            set
            {
                // An equal value returns without any reporting. This keeps a repeated assignment
                // of the key on a tracked entity out of the change path, which refuses key
                // changes.
                if (_CR_PK != value)
                {
                    ReportPropertyChanging("CR_PK");
                    _CR_PK = StructuralObject.SetValidValue(value, "CR_PK");
                    // ReportPropertyChanged follows the assignment, so the change tracker and
                    // property-change listeners see the new value when they are notified.
                    ReportPropertyChanged("CR_PK");
                }
            }
        }
        private global::System.Guid _CR_PK;

        /// <summary>
        /// Nullable Guid with IsNullable=true, so, unlike CR_TableDir_FK, a CR can leave this
        /// column null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CR_Mandator_FK
        {
            get { return _CR_Mandator_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CR_Mandator_FK");
                    _CR_Mandator_FK = StructuralObject.SetValidValue(value, "CR_Mandator_FK");
                    ReportPropertyChanged("CR_Mandator_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _CR_Mandator_FK;

        /// <summary>
        /// This column and CR_Mandator_FK each accept null on their own. The setters make no
        /// cross-check between them, so both, either or neither may hold a value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CR_UserGroup_FK
        {
            get { return _CR_UserGroup_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("CR_UserGroup_FK");
                    _CR_UserGroup_FK = StructuralObject.SetValidValue(value, "CR_UserGroup_FK");
                    ReportPropertyChanged("CR_UserGroup_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _CR_UserGroup_FK;

        /// <summary>
        /// Required column: the non-nullable Guid type and IsNullable=false agree, so SetValidValue
        /// has no null case to handle here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CR_TableDir_FK
        {
            get { return _CR_TableDir_FK; }
            // There is no equality test, so every assignment, including one of the current value,
            // raises both change reports.
            set
            {
                
                {
                    ReportPropertyChanging("CR_TableDir_FK");
                    _CR_TableDir_FK = StructuralObject.SetValidValue(value, "CR_TableDir_FK");
                    ReportPropertyChanged("CR_TableDir_FK");
                }
            }
        }
        private global::System.Guid _CR_TableDir_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CR_ColumnName
        {
            get { return _CR_ColumnName; }
            set
            {
                
                {
                    ReportPropertyChanging("CR_ColumnName");
                    // The true argument is SetValidValue's nullability flag, so null is accepted.
                    // It has to stay in step with IsNullable in the attribute if the column's
                    // nullability is changed.
                    _CR_ColumnName = StructuralObject.SetValidValue(value, true, "CR_ColumnName");
                    ReportPropertyChanged("CR_ColumnName");
                }
            }
        }
        private global::System.String _CR_ColumnName;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CR_LevelMask
        {
            get { return _CR_LevelMask; }
            set
            {
                
                {
                    ReportPropertyChanging("CR_LevelMask");
                    // The value is stored exactly as given. SetValidValue applies no length or
                    // format check here, so empty strings and null both pass.
                    _CR_LevelMask = StructuralObject.SetValidValue(value, true, "CR_LevelMask");
                    ReportPropertyChanged("CR_LevelMask");
                }
            }
        }
        private global::System.String _CR_LevelMask;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CR_TimeStamp
        {
            get { return _CR_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CR_TimeStamp");
                    _CR_TimeStamp = StructuralObject.SetValidValue(value, "CR_TimeStamp");
                    ReportPropertyChanged("CR_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Holds null until a value is assigned through the property or materialized from the
        /// database.
        /// </summary>
        private Nullable<global::System.DateTime> _CR_TimeStamp;
    }
}
