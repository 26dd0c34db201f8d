#pragma warning disable 1591

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="USRCLASS")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class USRCLASS : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new USRCLASS object.
        /// </summary>
        /// <param name="cLASS_PK">Initial value of the CLASS_PK property.</param>
        /// <param name="cLASS_Template_FK">Initial value of the CLASS_Template_FK property.</param>
        /// <param name="cLASS_Key">Initial value of the CLASS_Key property.</param>
        /// <param name="cLASS_Type">Initial value of the CLASS_Type property.</param>
        public static USRCLASS CreateUSRCLASS(global::System.Guid cLASS_PK, global::System.Guid cLASS_Template_FK, string cLASS_Key, string cLASS_Type)
        {
            USRCLASS uSRCLASS = new USRCLASS();
            uSRCLASS.CLASS_PK = cLASS_PK;
            uSRCLASS.CLASS_Template_FK = cLASS_Template_FK;
            uSRCLASS.CLASS_Key = cLASS_Key;
            uSRCLASS.CLASS_Type = cLASS_Type;
            return uSRCLASS;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid CLASS_PK
        {
            get
            {
                return _CLASS_PK;
            }
            set
            {
                if (_CLASS_PK != value)
                {
                    OnCLASS_PKChanging(value);
                    ReportPropertyChanging("CLASS_PK");
                    _CLASS_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_PK");
                    ReportPropertyChanged("CLASS_PK");
                    OnCLASS_PKChanged();
                }
            }
        }
        private global::System.Guid _CLASS_PK;
        partial void OnCLASS_PKChanging(global::System.Guid value);
        partial void OnCLASS_PKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid CLASS_Template_FK
        {
            get
            {
                return _CLASS_Template_FK;
            }
            set
            {
                OnCLASS_Template_FKChanging(value);
                ReportPropertyChanging("CLASS_Template_FK");
                _CLASS_Template_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_Template_FK");
                ReportPropertyChanged("CLASS_Template_FK");
                OnCLASS_Template_FKChanged();
            }
        }
        private global::System.Guid _CLASS_Template_FK;
        partial void OnCLASS_Template_FKChanging(global::System.Guid value);
        partial void OnCLASS_Template_FKChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_Key
        {
            get
            {
                return _CLASS_Key;
            }
            set
            {
                OnCLASS_KeyChanging(value);
                ReportPropertyChanging("CLASS_Key");
                _CLASS_Key = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CLASS_Key");
                ReportPropertyChanged("CLASS_Key");
                OnCLASS_KeyChanged();
            }
        }
        private string _CLASS_Key;
        partial void OnCLASS_KeyChanging(string value);
        partial void OnCLASS_KeyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_Type
        {
            get
            {
                return _CLASS_Type;
            }
            set
            {
                OnCLASS_TypeChanging(value);
                ReportPropertyChanging("CLASS_Type");
                _CLASS_Type = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "CLASS_Type");
                ReportPropertyChanged("CLASS_Type");
                OnCLASS_TypeChanged();
            }
        }
        private string _CLASS_Type;
        partial void OnCLASS_TypeChanging(string value);
        partial void OnCLASS_TypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> CLASS_NumberFrom
        {
            get
            {
                return _CLASS_NumberFrom;
            }
            set
            {
                OnCLASS_NumberFromChanging(value);
                ReportPropertyChanging("CLASS_NumberFrom");
                _CLASS_NumberFrom = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_NumberFrom");
                ReportPropertyChanged("CLASS_NumberFrom");
                OnCLASS_NumberFromChanged();
            }
        }
        private global::System.Nullable<decimal> _CLASS_NumberFrom;
        partial void OnCLASS_NumberFromChanging(global::System.Nullable<decimal> value);
        partial void OnCLASS_NumberFromChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> CLASS_NumberTo
        {
            get
            {
                return _CLASS_NumberTo;
            }
            set
            {
                OnCLASS_NumberToChanging(value);
                ReportPropertyChanging("CLASS_NumberTo");
                _CLASS_NumberTo = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_NumberTo");
                ReportPropertyChanged("CLASS_NumberTo");
                OnCLASS_NumberToChanged();
            }
        }
        private global::System.Nullable<decimal> _CLASS_NumberTo;
        partial void OnCLASS_NumberToChanging(global::System.Nullable<decimal> value);
        partial void OnCLASS_NumberToChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_Description
        {
            get
            {
                return _CLASS_Description;
            }
            set
            {
                OnCLASS_DescriptionChanging(value);
                ReportPropertyChanging("CLASS_Description");
                _CLASS_Description = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CLASS_Description");
                ReportPropertyChanged("CLASS_Description");
                OnCLASS_DescriptionChanged();
            }
        }
        private string _CLASS_Description;
        partial void OnCLASS_DescriptionChanging(string value);
        partial void OnCLASS_DescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> CLASS_Color
        {
            get
            {
                return _CLASS_Color;
            }
            set
            {
                OnCLASS_ColorChanging(value);
                ReportPropertyChanging("CLASS_Color");
                _CLASS_Color = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_Color");
                ReportPropertyChanged("CLASS_Color");
                OnCLASS_ColorChanged();
            }
        }
        private global::System.Nullable<int> _CLASS_Color;
        partial void OnCLASS_ColorChanging(global::System.Nullable<int> value);
        partial void OnCLASS_ColorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_TextA
        {
            get
            {
                return _CLASS_TextA;
            }
            set
            {
                OnCLASS_TextAChanging(value);
                ReportPropertyChanging("CLASS_TextA");
                _CLASS_TextA = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CLASS_TextA");
                ReportPropertyChanged("CLASS_TextA");
                OnCLASS_TextAChanged();
            }
        }
        private string _CLASS_TextA;
        partial void OnCLASS_TextAChanging(string value);
        partial void OnCLASS_TextAChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_TextB
        {
            get
            {
                return _CLASS_TextB;
            }
            set
            {
                OnCLASS_TextBChanging(value);
                ReportPropertyChanging("CLASS_TextB");
                _CLASS_TextB = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CLASS_TextB");
                ReportPropertyChanged("CLASS_TextB");
                OnCLASS_TextBChanged();
            }
        }
        private string _CLASS_TextB;
        partial void OnCLASS_TextBChanging(string value);
        partial void OnCLASS_TextBChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> CLASS_ButtonColor
        {
            get
            {
                return _CLASS_ButtonColor;
            }
            set
            {
                OnCLASS_ButtonColorChanging(value);
                ReportPropertyChanging("CLASS_ButtonColor");
                _CLASS_ButtonColor = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_ButtonColor");
                ReportPropertyChanged("CLASS_ButtonColor");
                OnCLASS_ButtonColorChanged();
            }
        }
        private global::System.Nullable<int> _CLASS_ButtonColor;
        partial void OnCLASS_ButtonColorChanging(global::System.Nullable<int> value);
        partial void OnCLASS_ButtonColorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CLASS_ButtonCaption
        {
            get
            {
                return _CLASS_ButtonCaption;
            }
            set
            {
                OnCLASS_ButtonCaptionChanging(value);
                ReportPropertyChanging("CLASS_ButtonCaption");
                _CLASS_ButtonCaption = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "CLASS_ButtonCaption");
                ReportPropertyChanged("CLASS_ButtonCaption");
                OnCLASS_ButtonCaptionChanged();
            }
        }
        private string _CLASS_ButtonCaption;
        partial void OnCLASS_ButtonCaptionChanging(string value);
        partial void OnCLASS_ButtonCaptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> CLASS_SortOrder
        {
            get
            {
                return _CLASS_SortOrder;
            }
            set
            {
                OnCLASS_SortOrderChanging(value);
                ReportPropertyChanging("CLASS_SortOrder");
                _CLASS_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_SortOrder");
                ReportPropertyChanged("CLASS_SortOrder");
                OnCLASS_SortOrderChanged();
            }
        }
        private global::System.Nullable<int> _CLASS_SortOrder;
        partial void OnCLASS_SortOrderChanging(global::System.Nullable<int> value);
        partial void OnCLASS_SortOrderChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<decimal> CLASS_SysData
        {
            get
            {
                return _CLASS_SysData;
            }
            set
            {
                OnCLASS_SysDataChanging(value);
                ReportPropertyChanging("CLASS_SysData");
                _CLASS_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_SysData");
                ReportPropertyChanged("CLASS_SysData");
                OnCLASS_SysDataChanged();
            }
        }
        private global::System.Nullable<decimal> _CLASS_SysData;
        partial void OnCLASS_SysDataChanging(global::System.Nullable<decimal> value);
        partial void OnCLASS_SysDataChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CLASS_Deleted
        {
            get
            {
                return _CLASS_Deleted;
            }
            set
            {
                OnCLASS_DeletedChanging(value);
                ReportPropertyChanging("CLASS_Deleted");
                _CLASS_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_Deleted");
                ReportPropertyChanged("CLASS_Deleted");
                OnCLASS_DeletedChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _CLASS_Deleted;
        partial void OnCLASS_DeletedChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCLASS_DeletedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> CLASS_TimeStamp
        {
            get
            {
                return _CLASS_TimeStamp;
            }
            set
            {
                OnCLASS_TimeStampChanging(value);
                ReportPropertyChanging("CLASS_TimeStamp");
                _CLASS_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CLASS_TimeStamp");
                ReportPropertyChanged("CLASS_TimeStamp");
                OnCLASS_TimeStampChanged();
            }
        }
        private global::System.Nullable<global::System.DateTime> _CLASS_TimeStamp;
        partial void OnCLASS_TimeStampChanging(global::System.Nullable<global::System.DateTime> value);
        partial void OnCLASS_TimeStampChanged();
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> V_CLASS_Source
        {
            get
            {
                return m_CLASS_Source;
            }
            set
            {
                m_CLASS_Source = value;
            }
        }
        private global::System.Nullable<int> m_CLASS_Source = 3;

        #endregion

        public System.Nullable<System.DateTime> TimeStamp
        {
            get { return CLASS_TimeStamp; }
            set { CLASS_TimeStamp = value; }
        }
    }

}

#pragma warning restore 1591
