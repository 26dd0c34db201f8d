// Entity Framework entity class of the WCMETA model (table MLSUDF), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="MLSUDF")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class MLSUDF : EntityObject
    {
        /// <summary>
        /// Primary key; EntityKeyProperty=true makes this Guid the entity's identity inside the
        /// context, and IsNullable=false matches the plain Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UDF_PK
        {
            get { return _UDF_PK; }
            set
            {
                // Only a different value runs the notifications; on a tracked entity EntityObject
                // rejects a key change with an exception, so a new key is set before the entity is
                // attached or added.
                if (_UDF_PK != value)
                {
                    // Reported before the write so the change tracker can snapshot the old value
                    // as the original.
                    ReportPropertyChanging("UDF_PK");
                    _UDF_PK = StructuralObject.SetValidValue(value, "UDF_PK");
                    // Reported after the write, which marks the property modified for the tracker
                    // and raises PropertyChanged.
                    ReportPropertyChanged("UDF_PK");
                }
            }
        }
        private global::System.Guid _UDF_PK;

        /// <summary>
        /// Nullable Guid; this class declares no navigation property for it, so it is read and
        /// written as a bare value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UDF_Class_FK
        {
            get { return _UDF_Class_FK; }
            set
            {
                
                {
                    // Like the other non-key setters, this one has no equality test, so every
                    // assignment raises both notifications even when the value is unchanged.
                    ReportPropertyChanging("UDF_Class_FK");
                    _UDF_Class_FK = StructuralObject.SetValidValue(value, "UDF_Class_FK");
                    ReportPropertyChanged("UDF_Class_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _UDF_Class_FK;

        /// <summary>
        /// Nullable Guid kept as a plain scalar; no relationship lookup is made for it here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> UDF_TableDir_REF
        {
            get { return _UDF_TableDir_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_TableDir_REF");
                    _UDF_TableDir_REF = StructuralObject.SetValidValue(value, "UDF_TableDir_REF");
                    ReportPropertyChanged("UDF_TableDir_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _UDF_TableDir_REF;

        /// <summary>
        /// Nullable string; the true passed to SetValidValue lets null through.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_Caption
        {
            get { return _UDF_Caption; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Caption");
                    // The string overload takes the nullability flag; with true, null and any
                    // text, empty included, are stored unchanged.
                    _UDF_Caption = StructuralObject.SetValidValue(value, true, "UDF_Caption");
                    ReportPropertyChanged("UDF_Caption");
                }
            }
        }
        private global::System.String _UDF_Caption;

        /// <summary>
        /// Free text: the setter checks no list of allowed values, so any string or null is stored.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_DataType
        {
            get { return _UDF_DataType; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_DataType");
                    _UDF_DataType = StructuralObject.SetValidValue(value, true, "UDF_DataType");
                    ReportPropertyChanged("UDF_DataType");
                }
            }
        }
        private global::System.String _UDF_DataType;

        /// <summary>
        /// Three-state flag; null is kept apart from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UDF_Mandatory
        {
            get { return _UDF_Mandatory; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Mandatory");
                    _UDF_Mandatory = StructuralObject.SetValidValue(value, "UDF_Mandatory");
                    ReportPropertyChanged("UDF_Mandatory");
                }
            }
        }
        private Nullable<global::System.Boolean> _UDF_Mandatory;

        /// <summary>
        /// Nullable int with no lower or upper bound checked; zero and negative values are stored
        /// as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UDF_Length
        {
            get { return _UDF_Length; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Length");
                    _UDF_Length = StructuralObject.SetValidValue(value, "UDF_Length");
                    ReportPropertyChanged("UDF_Length");
                }
            }
        }
        private Nullable<global::System.Int32> _UDF_Length;

        /// <summary>
        /// Nullable decimal, stored as given; the setter does not compare it with UDF_RangeTo.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UDF_RangeFrom
        {
            get { return _UDF_RangeFrom; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_RangeFrom");
                    _UDF_RangeFrom = StructuralObject.SetValidValue(value, "UDF_RangeFrom");
                    ReportPropertyChanged("UDF_RangeFrom");
                }
            }
        }
        private Nullable<global::System.Decimal> _UDF_RangeFrom;

        /// <summary>
        /// Nullable decimal; both bounds are set independently, so a value below UDF_RangeFrom is
        /// accepted by this setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UDF_RangeTo
        {
            get { return _UDF_RangeTo; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_RangeTo");
                    _UDF_RangeTo = StructuralObject.SetValidValue(value, "UDF_RangeTo");
                    ReportPropertyChanged("UDF_RangeTo");
                }
            }
        }
        private Nullable<global::System.Decimal> _UDF_RangeTo;

        /// <summary>
        /// Nullable int, no range enforced by the setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UDF_Steps
        {
            get { return _UDF_Steps; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Steps");
                    _UDF_Steps = StructuralObject.SetValidValue(value, "UDF_Steps");
                    ReportPropertyChanged("UDF_Steps");
                }
            }
        }
        private Nullable<global::System.Int32> _UDF_Steps;

        /// <summary>
        /// Nullable string; any text is stored without being parsed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_Mask
        {
            get { return _UDF_Mask; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Mask");
                    _UDF_Mask = StructuralObject.SetValidValue(value, true, "UDF_Mask");
                    ReportPropertyChanged("UDF_Mask");
                }
            }
        }
        private global::System.String _UDF_Mask;

        /// <summary>
        /// Nullable string, stored as given and not checked against UDF_DataType.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_Format
        {
            get { return _UDF_Format; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Format");
                    _UDF_Format = StructuralObject.SetValidValue(value, true, "UDF_Format");
                    ReportPropertyChanged("UDF_Format");
                }
            }
        }
        private global::System.String _UDF_Format;

        /// <summary>
        /// Kept as a string whatever UDF_DataType says, so converting it to a typed value is left
        /// to whoever reads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_Default
        {
            get { return _UDF_Default; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Default");
                    _UDF_Default = StructuralObject.SetValidValue(value, true, "UDF_Default");
                    ReportPropertyChanged("UDF_Default");
                }
            }
        }
        private global::System.String _UDF_Default;

        /// <summary>
        /// Three-state flag; null and false are stored as distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UDF_Visible
        {
            get { return _UDF_Visible; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Visible");
                    _UDF_Visible = StructuralObject.SetValidValue(value, "UDF_Visible");
                    ReportPropertyChanged("UDF_Visible");
                }
            }
        }
        private Nullable<global::System.Boolean> _UDF_Visible;

        /// <summary>
        /// A stored flag only; none of this class's setters read it, so the entity's own properties
        /// stay writable whatever it holds.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UDF_ReadOnly
        {
            get { return _UDF_ReadOnly; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_ReadOnly");
                    _UDF_ReadOnly = StructuralObject.SetValidValue(value, "UDF_ReadOnly");
                    ReportPropertyChanged("UDF_ReadOnly");
                }
            }
        }
        private Nullable<global::System.Boolean> _UDF_ReadOnly;

        /// <summary>
        /// Despite its name this is a nullable string, not a Guid, and is stored as given.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_Column_ID
        {
            get { return _UDF_Column_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Column_ID");
                    _UDF_Column_ID = StructuralObject.SetValidValue(value, true, "UDF_Column_ID");
                    ReportPropertyChanged("UDF_Column_ID");
                }
            }
        }
        private global::System.String _UDF_Column_ID;

        /// <summary>
        /// Nullable string; the true argument to SetValidValue lets null through.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDF_DataSource
        {
            get { return _UDF_DataSource; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_DataSource");
                    _UDF_DataSource = StructuralObject.SetValidValue(value, true, "UDF_DataSource");
                    ReportPropertyChanged("UDF_DataSource");
                }
            }
        }
        private global::System.String _UDF_DataSource;

        /// <summary>
        /// Three-state flag; the setter places no restriction on changing it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> UDF_IsSystem
        {
            get { return _UDF_IsSystem; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_IsSystem");
                    _UDF_IsSystem = StructuralObject.SetValidValue(value, "UDF_IsSystem");
                    ReportPropertyChanged("UDF_IsSystem");
                }
            }
        }
        private Nullable<global::System.Boolean> _UDF_IsSystem;

        /// <summary>
        /// Nullable int; duplicates across rows are not detected here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UDF_SortOrder
        {
            get { return _UDF_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_SortOrder");
                    _UDF_SortOrder = StructuralObject.SetValidValue(value, "UDF_SortOrder");
                    ReportPropertyChanged("UDF_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _UDF_SortOrder;

        /// <summary>
        /// Nullable decimal, passed through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UDF_SysData
        {
            get { return _UDF_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_SysData");
                    _UDF_SysData = StructuralObject.SetValidValue(value, "UDF_SysData");
                    ReportPropertyChanged("UDF_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _UDF_SysData;

        /// <summary>
        /// Nullable DateTime; setting it only stores the value, nothing else on the entity changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDF_Deleted
        {
            get { return _UDF_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_Deleted");
                    _UDF_Deleted = StructuralObject.SetValidValue(value, "UDF_Deleted");
                    ReportPropertyChanged("UDF_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDF_Deleted;

        /// <summary>
        /// Nullable DateTime; nothing in this setter fills it in, so it holds what the caller or
        /// loaded row gives it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDF_TimeStamp
        {
            get { return _UDF_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("UDF_TimeStamp");
                    _UDF_TimeStamp = StructuralObject.SetValidValue(value, "UDF_TimeStamp");
                    ReportPropertyChanged("UDF_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDF_TimeStamp;
    }
}
