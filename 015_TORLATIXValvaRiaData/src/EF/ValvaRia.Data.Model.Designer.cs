namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRCOLCOND")]
    public class USRCOLCOND : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new USRCOLCOND object.
        /// </summary>
        /// <param name="cOND_PK">Initial value of the COND_PK property.</param>
        /// <param name="cOND_Extension_FK">Initial value of the COND_Extension_FK property.</param>
        /// <param name="cOND_Bound_TableDir_FK">Initial value of the COND_Bound_TableDir_FK property.</param>
        /// <param name="cOND_Bound_Column">Initial value of the COND_Bound_Column property.</param>
        /// <param name="cOND_Operator">Initial value of the COND_Operator property.</param>
        public static USRCOLCOND CreateUSRCOLCOND(global::System.Guid cOND_PK, global::System.Guid cOND_Extension_FK, global::System.Guid cOND_Bound_TableDir_FK, global::System.String cOND_Bound_Column, global::System.String cOND_Operator)
        {
            USRCOLCOND uSRCOLCOND = new USRCOLCOND();
            uSRCOLCOND.COND_PK = cOND_PK;
            uSRCOLCOND.COND_Extension_FK = cOND_Extension_FK;
            uSRCOLCOND.COND_Bound_TableDir_FK = cOND_Bound_TableDir_FK;
            uSRCOLCOND.COND_Bound_Column = cOND_Bound_Column;
            uSRCOLCOND.COND_Operator = cOND_Operator;
            return uSRCOLCOND;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid COND_PK
        {
            get
            {
                return _COND_PK;
            }
            set
            {
                if (_COND_PK != value)
                {
                    this.ReportPropertyChanging("COND_PK");
                    _COND_PK = StructuralObject.SetValidValue(value, "COND_PK");
                    this.ReportPropertyChanged("COND_PK");
                }
            }
        }
        private global::System.Guid _COND_PK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid COND_Extension_FK
        {
            get
            {
                return _COND_Extension_FK;
            }
            set
            {
                this.ReportPropertyChanging("COND_Extension_FK");
                _COND_Extension_FK = StructuralObject.SetValidValue(value, "COND_Extension_FK");
                this.ReportPropertyChanged("COND_Extension_FK");
            }
        }
        private global::System.Guid _COND_Extension_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid COND_Bound_TableDir_FK
        {
            get
            {
                return _COND_Bound_TableDir_FK;
            }
            set
            {
                this.ReportPropertyChanging("COND_Bound_TableDir_FK");
                _COND_Bound_TableDir_FK = StructuralObject.SetValidValue(value, "COND_Bound_TableDir_FK");
                this.ReportPropertyChanged("COND_Bound_TableDir_FK");
            }
        }
        private global::System.Guid _COND_Bound_TableDir_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String COND_Bound_Column
        {
            get
            {
                return _COND_Bound_Column;
            }
            set
            {
                this.ReportPropertyChanging("COND_Bound_Column");
                _COND_Bound_Column = StructuralObject.SetValidValue(value, false, "COND_Bound_Column");
                this.ReportPropertyChanged("COND_Bound_Column");
            }
        }
        private global::System.String _COND_Bound_Column;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String COND_Operator
        {
            get
            {
                return _COND_Operator;
            }
            set
            {
                this.ReportPropertyChanging("COND_Operator");
                _COND_Operator = StructuralObject.SetValidValue(value, false, "COND_Operator");
                this.ReportPropertyChanged("COND_Operator");
            }
        }
        private global::System.String _COND_Operator;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String COND_Value
        {
            get
            {
                return _COND_Value;
            }
            set
            {
                this.ReportPropertyChanging("COND_Value");
                _COND_Value = StructuralObject.SetValidValue(value, true, "COND_Value");
                this.ReportPropertyChanged("COND_Value");
            }
        }
        private global::System.String _COND_Value;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String COND_Linkage
        {
            get
            {
                return _COND_Linkage;
            }
            set
            {
                this.ReportPropertyChanging("COND_Linkage");
                _COND_Linkage = StructuralObject.SetValidValue(value, true, "COND_Linkage");
                this.ReportPropertyChanged("COND_Linkage");
            }
        }
        private global::System.String _COND_Linkage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> COND_SortOrder
        {
            get
            {
                return _COND_SortOrder;
            }
            set
            {
                this.ReportPropertyChanging("COND_SortOrder");
                _COND_SortOrder = StructuralObject.SetValidValue(value, "COND_SortOrder");
                this.ReportPropertyChanged("COND_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _COND_SortOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> COND_SysData
        {
            get
            {
                return _COND_SysData;
            }
            set
            {
                this.ReportPropertyChanging("COND_SysData");
                _COND_SysData = StructuralObject.SetValidValue(value, "COND_SysData");
                this.ReportPropertyChanged("COND_SysData");
            }
        }
        private Nullable<global::System.Decimal> _COND_SysData;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> COND_Deleted
        {
            get
            {
                return _COND_Deleted;
            }
            set
            {
                this.ReportPropertyChanging("COND_Deleted");
                _COND_Deleted = StructuralObject.SetValidValue(value, "COND_Deleted");
                this.ReportPropertyChanged("COND_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _COND_Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> COND_TimeStamp
        {
            get
            {
                return _COND_TimeStamp;
            }
            set
            {
                this.ReportPropertyChanging("COND_TimeStamp");
                _COND_TimeStamp = StructuralObject.SetValidValue(value, "COND_TimeStamp");
                this.ReportPropertyChanged("COND_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _COND_TimeStamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string V_COND_Field
        {
            get
            {
                return m_COND_Field;
            }
            set
            {
                m_COND_Field = value;
            }
        }
        private string m_COND_Field;

        #endregion
        public Nullable<DateTime> TimeStamp
        {
            get
            {
                return COND_TimeStamp;
            }
            set
            {
                COND_TimeStamp = value;
            }
        }
    }
    


    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRCOLEXT")]
    public class USRCOLEXT : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new USRCOLEXT object.
        /// </summary>
        /// <param name="eXT_PK">Initial value of the EXT_PK property.</param>
        /// <param name="eXT_Column_FK">Initial value of the EXT_Column_FK property.</param>
        /// <param name="eXT_Type">Initial value of the EXT_Type property.</param>
        /// <param name="eXT_Property">Initial value of the EXT_Property property.</param>
        /// <param name="eXT_Operator">Initial value of the EXT_Operator property.</param>
        public static USRCOLEXT CreateUSRCOLEXT(global::System.Guid eXT_PK, global::System.Guid eXT_Column_FK, global::System.String eXT_Type, global::System.String eXT_Property, global::System.String eXT_Operator)
        {
            USRCOLEXT uSRCOLEXT = new USRCOLEXT();
            uSRCOLEXT.EXT_PK = eXT_PK;
            uSRCOLEXT.EXT_Column_FK = eXT_Column_FK;
            uSRCOLEXT.EXT_Type = eXT_Type;
            uSRCOLEXT.EXT_Property = eXT_Property;
            uSRCOLEXT.EXT_Operator = eXT_Operator;
            return uSRCOLEXT;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid EXT_PK
        {
            get
            {
                return _EXT_PK;
            }
            set
            {
                if (_EXT_PK != value)
                {
                    this.ReportPropertyChanging("EXT_PK");
                    _EXT_PK = StructuralObject.SetValidValue(value, "EXT_PK");
                    this.ReportPropertyChanged("EXT_PK");
                }
            }
        }
        private global::System.Guid _EXT_PK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> EXT_Template_FK
        {
            get
            {
                return _EXT_Template_FK;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Template_FK");
                _EXT_Template_FK = StructuralObject.SetValidValue(value, "EXT_Template_FK");
                this.ReportPropertyChanged("EXT_Template_FK");
            }
        }
        private Nullable<global::System.Guid> _EXT_Template_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid EXT_Column_FK
        {
            get
            {
                return _EXT_Column_FK;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Column_FK");
                _EXT_Column_FK = StructuralObject.SetValidValue(value, "EXT_Column_FK");
                this.ReportPropertyChanged("EXT_Column_FK");
            }
        }
        private global::System.Guid _EXT_Column_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EXT_Type
        {
            get
            {
                return _EXT_Type;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Type");
                _EXT_Type = StructuralObject.SetValidValue(value, false, "EXT_Type");
                this.ReportPropertyChanged("EXT_Type");
            }
        }
        private global::System.String _EXT_Type;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EXT_Property
        {
            get
            {
                return _EXT_Property;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Property");
                _EXT_Property = StructuralObject.SetValidValue(value, false, "EXT_Property");
                this.ReportPropertyChanged("EXT_Property");
            }
        }
        private global::System.String _EXT_Property;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EXT_Operator
        {
            get
            {
                return _EXT_Operator;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Operator");
                _EXT_Operator = StructuralObject.SetValidValue(value, false, "EXT_Operator");
                this.ReportPropertyChanged("EXT_Operator");
            }
        }
        private global::System.String _EXT_Operator;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EXT_Value
        {
            get
            {
                return _EXT_Value;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Value");
                _EXT_Value = StructuralObject.SetValidValue(value, true, "EXT_Value");
                this.ReportPropertyChanged("EXT_Value");
            }
        }
        private global::System.String _EXT_Value;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int64> EXT_Control
        {
            get
            {
                return _EXT_Control;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Control");
                _EXT_Control = StructuralObject.SetValidValue(value, "EXT_Control");
                this.ReportPropertyChanged("EXT_Control");
            }
        }
        private Nullable<global::System.Int64> _EXT_Control;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> EXT_SortOrder
        {
            get
            {
                return _EXT_SortOrder;
            }
            set
            {
                this.ReportPropertyChanging("EXT_SortOrder");
                _EXT_SortOrder = StructuralObject.SetValidValue(value, "EXT_SortOrder");
                this.ReportPropertyChanged("EXT_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _EXT_SortOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> EXT_SysData
        {
            get
            {
                return _EXT_SysData;
            }
            set
            {
                this.ReportPropertyChanging("EXT_SysData");
                _EXT_SysData = StructuralObject.SetValidValue(value, "EXT_SysData");
                this.ReportPropertyChanged("EXT_SysData");
            }
        }
        private Nullable<global::System.Decimal> _EXT_SysData;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> EXT_Deleted
        {
            get
            {
                return _EXT_Deleted;
            }
            set
            {
                this.ReportPropertyChanging("EXT_Deleted");
                _EXT_Deleted = StructuralObject.SetValidValue(value, "EXT_Deleted");
                this.ReportPropertyChanged("EXT_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _EXT_Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> EXT_TimeStamp
        {
            get
            {
                return _EXT_TimeStamp;
            }
            set
            {
                this.ReportPropertyChanging("EXT_TimeStamp");
                _EXT_TimeStamp = StructuralObject.SetValidValue(value, "EXT_TimeStamp");
                this.ReportPropertyChanged("EXT_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _EXT_TimeStamp;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string V_EXT_Field
        {
            get
            {
                return m_EXT_Field;
            }
            set
            {
                m_EXT_Field = value;
            }
        }
        private string m_EXT_Field;

        #endregion
        public Nullable<DateTime> TimeStamp
        {
            get
            {
                return EXT_TimeStamp;
            }
            set
            {
                EXT_TimeStamp = value;
            }
        }
    }

}
