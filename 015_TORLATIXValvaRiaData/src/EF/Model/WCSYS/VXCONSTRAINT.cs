// Entity Framework entity class of the WCSYS model (table VXCONSTRAINT), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXCONSTRAINT")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXCONSTRAINT : EntityObject
    {
        /// <summary>
        /// VX_CascadeDelete, VX_CascadeUpdate and VX_SetNull are held as nullable strings, not
        /// Booleans. The class places no restriction on their content, so any interpretation of
        /// them happens in the code that reads them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_CascadeDelete
        {
            get { return _VX_CascadeDelete; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_CascadeDelete");
                    // The true flag matches IsNullable=true, so null is stored. A non-null string
                    // goes through unchanged.
                    _VX_CascadeDelete = StructuralObject.SetValidValue(value, true, "VX_CascadeDelete");
                    ReportPropertyChanged("VX_CascadeDelete");
                }
            }
        }
        private global::System.String _VX_CascadeDelete;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_CascadeUpdate
        {
            get { return _VX_CascadeUpdate; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_CascadeUpdate");
                    _VX_CascadeUpdate = StructuralObject.SetValidValue(value, true, "VX_CascadeUpdate");
                    ReportPropertyChanged("VX_CascadeUpdate");
                }
            }
        }
        private global::System.String _VX_CascadeUpdate;

        /// <summary>
        /// VX_Check is kept as opaque text. This class does not parse or evaluate it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Check
        {
            get { return _VX_Check; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Check");
                    _VX_Check = StructuralObject.SetValidValue(value, true, "VX_Check");
                    ReportPropertyChanged("VX_Check");
                }
            }
        }
        private global::System.String _VX_Check;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Column
        {
            get { return _VX_Column; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Column");
                    _VX_Column = StructuralObject.SetValidValue(value, true, "VX_Column");
                    ReportPropertyChanged("VX_Column");
                }
            }
        }
        private global::System.String _VX_Column;

        /// <summary>
        /// VX_CreationOrder is a string here, while VXCOLUMN declares a member of the same name as
        /// Nullable&lt;int&gt;. Ordering by this property sorts text, so "10" comes before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_CreationOrder
        {
            get { return _VX_CreationOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_CreationOrder");
                    _VX_CreationOrder = StructuralObject.SetValidValue(value, true, "VX_CreationOrder");
                    ReportPropertyChanged("VX_CreationOrder");
                }
            }
        }
        private global::System.String _VX_CreationOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Description
        {
            get { return _VX_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Description");
                    _VX_Description = StructuralObject.SetValidValue(value, true, "VX_Description");
                    ReportPropertyChanged("VX_Description");
                }
            }
        }
        private global::System.String _VX_Description;

        /// <summary>
        /// VX_IsPersistent is a string here but a Nullable&lt;bool&gt; in VXCOLUMN. The setter
        /// accepts any text, so values cannot be copied between the two entities without a
        /// conversion.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_IsPersistent
        {
            get { return _VX_IsPersistent; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_IsPersistent");
                    _VX_IsPersistent = StructuralObject.SetValidValue(value, true, "VX_IsPersistent");
                    ReportPropertyChanged("VX_IsPersistent");
                }
            }
        }
        private global::System.String _VX_IsPersistent;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Name
        {
            get { return _VX_Name; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Name");
                    _VX_Name = StructuralObject.SetValidValue(value, true, "VX_Name");
                    ReportPropertyChanged("VX_Name");
                }
            }
        }
        private global::System.String _VX_Name;

        /// <summary>
        /// VX_ParentColumn and VX_ParentTable are plain strings. No foreign key or navigation
        /// property in this class ties them to VXCOLUMN or VXTABLE rows, so keeping them consistent
        /// with those entities is up to the code that writes them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_ParentColumn
        {
            get { return _VX_ParentColumn; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_ParentColumn");
                    _VX_ParentColumn = StructuralObject.SetValidValue(value, true, "VX_ParentColumn");
                    ReportPropertyChanged("VX_ParentColumn");
                }
            }
        }
        private global::System.String _VX_ParentColumn;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_ParentTable
        {
            get { return _VX_ParentTable; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_ParentTable");
                    _VX_ParentTable = StructuralObject.SetValidValue(value, true, "VX_ParentTable");
                    ReportPropertyChanged("VX_ParentTable");
                }
            }
        }
        private global::System.String _VX_ParentTable;

        /// <summary>
        /// VX_PK is the entity key of VXCONSTRAINT and the only member marked with
        /// EntityKeyProperty=true in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_PK
        {
            get { return _VX_PK; }
            set
            {
                // This is the same equality guard as in VXCOLUMN.VX_PK. Assigning the current key
                // does nothing, so the state manager, which would refuse a key change on an
                // attached entity that is not in the Added state, never sees a changing
                // notification.
                if (_VX_PK != value)
                {
                    ReportPropertyChanging("VX_PK");
                    _VX_PK = StructuralObject.SetValidValue(value, "VX_PK");
                    ReportPropertyChanged("VX_PK");
                }
            }
        }
        private global::System.Guid _VX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_SetNull
        {
            get { return _VX_SetNull; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_SetNull");
                    _VX_SetNull = StructuralObject.SetValidValue(value, true, "VX_SetNull");
                    ReportPropertyChanged("VX_SetNull");
                }
            }
        }
        private global::System.String _VX_SetNull;

        /// <summary>
        /// VX_Table_FK is a required Guid outside the key. Unlike the key's setter, this one
        /// reports on every assignment, whether or not the value changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_Table_FK
        {
            get { return _VX_Table_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Table_FK");
                    _VX_Table_FK = StructuralObject.SetValidValue(value, "VX_Table_FK");
                    ReportPropertyChanged("VX_Table_FK");
                }
            }
        }
        private global::System.Guid _VX_Table_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VX_TimeStamp
        {
            get { return _VX_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_TimeStamp");
                    // The timestamp is stored as given. Nothing here updates it when another
                    // property changes.
                    _VX_TimeStamp = StructuralObject.SetValidValue(value, "VX_TimeStamp");
                    ReportPropertyChanged("VX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VX_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Type
        {
            get { return _VX_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Type");
                    // This is the setter of the last mapped member. As with every other setter in
                    // the class, the literal "VX_Type" must match the property name exactly.
                    _VX_Type = StructuralObject.SetValidValue(value, true, "VX_Type");
                    ReportPropertyChanged("VX_Type");
                }
            }
        }
        private global::System.String _VX_Type;
    }
}
