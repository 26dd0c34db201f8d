using System;

namespace TORLATIX.ValvaRia.Data.EF
{

#region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBGPX")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public class JOBGPX : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new JOBGPX object.
        /// </summary>
        /// <param name="jGPX_PK">Initial value of the JGPX_PK property.</param>
        /// <param name="jGPX_Job_FK">Initial value of the JGPX_Job_FK property.</param>
        public static JOBGPX CreateJOBGPX(global::System.Guid jGPX_PK, global::System.Guid jGPX_Job_FK)
        {
            JOBGPX jOBGPX = new JOBGPX();
            jOBGPX.JGPX_PK = jGPX_PK;
            jOBGPX.JGPX_Job_FK = jGPX_Job_FK;
            return jOBGPX;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid JGPX_PK
        {
            get
            {
                return _JGPX_PK;
            }
            set
            {
                if (_JGPX_PK != value)
                {
                    ReportPropertyChanging("JGPX_PK");
                    _JGPX_PK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_PK");
                    ReportPropertyChanged("JGPX_PK");
                }
            }
        }
        private global::System.Guid _JGPX_PK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid JGPX_Job_FK
        {
            get
            {
                return _JGPX_Job_FK;
            }
            set
            {
                ReportPropertyChanging("JGPX_Job_FK");
                _JGPX_Job_FK = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_Job_FK");
                ReportPropertyChanged("JGPX_Job_FK");
            }
        }
        private global::System.Guid _JGPX_Job_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_WorkGroup
        {
            get
            {
                return _JGPX_WorkGroup;
            }
            set
            {
                ReportPropertyChanging("JGPX_WorkGroup");
                _JGPX_WorkGroup = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_WorkGroup");
                ReportPropertyChanged("JGPX_WorkGroup");
            }
        }
        private global::System.String _JGPX_WorkGroup;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_WorkProc
        {
            get
            {
                return _JGPX_WorkProc;
            }
            set
            {
                ReportPropertyChanging("JGPX_WorkProc");
                _JGPX_WorkProc = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_WorkProc");
                ReportPropertyChanged("JGPX_WorkProc");
            }
        }
        private global::System.String _JGPX_WorkProc;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_Login
        {
            get
            {
                return _JGPX_Login;
            }
            set
            {
                ReportPropertyChanging("JGPX_Login");
                _JGPX_Login = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_Login");
                ReportPropertyChanged("JGPX_Login");
            }
        }
        private global::System.String _JGPX_Login;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> JGPX_WorkGroup_REF
        {
            get
            {
                return _JGPX_WorkGroup_REF;
            }
            set
            {
                ReportPropertyChanging("JGPX_WorkGroup_REF");
                _JGPX_WorkGroup_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_WorkGroup_REF");
                ReportPropertyChanged("JGPX_WorkGroup_REF");
            }
        }
        private Nullable<global::System.Guid> _JGPX_WorkGroup_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> JGPX_WorkProc_REF
        {
            get
            {
                return _JGPX_WorkProc_REF;
            }
            set
            {
                ReportPropertyChanging("JGPX_WorkProc_REF");
                _JGPX_WorkProc_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_WorkProc_REF");
                ReportPropertyChanged("JGPX_WorkProc_REF");
            }
        }
        private Nullable<global::System.Guid> _JGPX_WorkProc_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> JGPX_Position_REF
        {
            get
            {
                return _JGPX_Position_REF;
            }
            set
            {
                ReportPropertyChanging("JGPX_Position_REF");
                _JGPX_Position_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_Position_REF");
                ReportPropertyChanged("JGPX_Position_REF");
            }
        }
        private Nullable<global::System.Guid> _JGPX_Position_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Guid> JGPX_Report_REF
        {
            get
            {
                return _JGPX_Report_REF;
            }
            set
            {
                ReportPropertyChanging("JGPX_Report_REF");
                _JGPX_Report_REF = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_Report_REF");
                ReportPropertyChanged("JGPX_Report_REF");
            }
        }
        private Nullable<global::System.Guid> _JGPX_Report_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_ExportType
        {
            get
            {
                return _JGPX_ExportType;
            }
            set
            {
                ReportPropertyChanging("JGPX_ExportType");
                _JGPX_ExportType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_ExportType");
                ReportPropertyChanged("JGPX_ExportType");
            }
        }
        private global::System.String _JGPX_ExportType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_ExportHost
        {
            get
            {
                return _JGPX_ExportHost;
            }
            set
            {
                ReportPropertyChanging("JGPX_ExportHost");
                _JGPX_ExportHost = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_ExportHost");
                ReportPropertyChanged("JGPX_ExportHost");
            }
        }
        private global::System.String _JGPX_ExportHost;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_ExportFolder
        {
            get
            {
                return _JGPX_ExportFolder;
            }
            set
            {
                ReportPropertyChanging("JGPX_ExportFolder");
                _JGPX_ExportFolder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_ExportFolder");
                ReportPropertyChanged("JGPX_ExportFolder");
            }
        }
        private global::System.String _JGPX_ExportFolder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_ExportUser
        {
            get
            {
                return _JGPX_ExportUser;
            }
            set
            {
                ReportPropertyChanging("JGPX_ExportUser");
                _JGPX_ExportUser = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_ExportUser");
                ReportPropertyChanged("JGPX_ExportUser");
            }
        }
        private global::System.String _JGPX_ExportUser;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_ExportPassword
        {
            get
            {
                return _JGPX_ExportPassword;
            }
            set
            {
                ReportPropertyChanging("JGPX_ExportPassword");
                _JGPX_ExportPassword = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_ExportPassword");
                ReportPropertyChanged("JGPX_ExportPassword");
            }
        }
        private global::System.String _JGPX_ExportPassword;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_MessageType
        {
            get
            {
                return _JGPX_MessageType;
            }
            set
            {
                ReportPropertyChanging("JGPX_MessageType");
                _JGPX_MessageType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_MessageType");
                ReportPropertyChanged("JGPX_MessageType");
            }
        }
        private global::System.String _JGPX_MessageType;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_MessageReceiver
        {
            get
            {
                return _JGPX_MessageReceiver;
            }
            set
            {
                ReportPropertyChanging("JGPX_MessageReceiver");
                _JGPX_MessageReceiver = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_MessageReceiver");
                ReportPropertyChanged("JGPX_MessageReceiver");
            }
        }
        private global::System.String _JGPX_MessageReceiver;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JGPX_PlanName
        {
            get
            {
                return _JGPX_PlanName;
            }
            set
            {
                ReportPropertyChanging("JGPX_PlanName");
                _JGPX_PlanName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "JGPX_PlanName");
                ReportPropertyChanged("JGPX_PlanName");
            }
        }
        private global::System.String _JGPX_PlanName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> JGPX_SortOrder
        {
            get
            {
                return _JGPX_SortOrder;
            }
            set
            {
                ReportPropertyChanging("JGPX_SortOrder");
                _JGPX_SortOrder = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_SortOrder");
                ReportPropertyChanged("JGPX_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _JGPX_SortOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Decimal> JGPX_SysData
        {
            get
            {
                return _JGPX_SysData;
            }
            set
            {
                ReportPropertyChanging("JGPX_SysData");
                _JGPX_SysData = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_SysData");
                ReportPropertyChanged("JGPX_SysData");
            }
        }
        private Nullable<global::System.Decimal> _JGPX_SysData;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> JGPX_Deleted
        {
            get
            {
                return _JGPX_Deleted;
            }
            set
            {
                ReportPropertyChanging("JGPX_Deleted");
                _JGPX_Deleted = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_Deleted");
                ReportPropertyChanged("JGPX_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _JGPX_Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> JGPX_TimeStamp
        {
            get
            {
                return _JGPX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("JGPX_TimeStamp");
                _JGPX_TimeStamp = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "JGPX_TimeStamp");
                ReportPropertyChanged("JGPX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _JGPX_TimeStamp;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.Xml.Serialization.SoapIgnore]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBGPX_JOB", "JOB")]
        public JOB JOB
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBGPX_JOB", "JOB").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBGPX_JOB", "JOB").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<JOB> JOBReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBGPX_JOB", "JOB");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBGPX_JOB", "JOB", value);
                }
            }
        }

        #endregion
    }

#endregion

}
