using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
[assembly: EdmSchemaAttribute()]
namespace TORLATIX.ValvaRia.Data.EF {
    #region Entities
    #region JOBHIST
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBHIST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class JOBHIST : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new JOBHIST object.
        /// </summary>
        /// <param name="h_PK">Initial value of the H_PK property.</param>
        /// <param name="h_Job_FK">Initial value of the H_Job_FK property.</param>
        /// <param name="h_Type">Initial value of the H_Type property.</param>
        public static JOBHIST CreateJOBHIST(global::System.Guid h_PK, global::System.Guid h_Job_FK, global::System.String h_Type) {
            JOBHIST jobhist = new JOBHIST();
            jobhist.H_PK = h_PK;
            jobhist.H_Job_FK = h_Job_FK;
            jobhist.H_Type = h_Type;
            return jobhist;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_PK {
            get {
                return _H_PK;
            }
            set {
                if (_H_PK != value) {
                    ReportPropertyChanging("H_PK");
                    _H_PK = StructuralObject.SetValidValue(value, "H_PK");
                    ReportPropertyChanged("H_PK");
                }
            }
        }
        private global::System.Guid _H_PK;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid H_Job_FK {
            get {
                return _H_Job_FK;
            }
            set {
                ReportPropertyChanging("H_Job_FK");
                _H_Job_FK = StructuralObject.SetValidValue(value, "H_Job_FK");
                ReportPropertyChanged("H_Job_FK");
            }
        }
        private global::System.Guid _H_Job_FK;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_TableType {
            get {
                return _H_TableType;
            }
            set {
                ReportPropertyChanging("H_TableType");
                _H_TableType = StructuralObject.SetValidValue(value, true, "H_TableType");
                ReportPropertyChanged("H_TableType");
            }
        }
        private global::System.String _H_TableType;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> H_Table_REF {
            get {
                return _H_Table_REF;
            }
            set {
                ReportPropertyChanging("H_Table_REF");
                _H_Table_REF = StructuralObject.SetValidValue(value, "H_Table_REF");
                ReportPropertyChanged("H_Table_REF");
            }
        }
        private Nullable<global::System.Guid> _H_Table_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String H_Type {
            get {
                return _H_Type;
            }
            set {
                ReportPropertyChanging("H_Type");
                _H_Type = StructuralObject.SetValidValue(value, false, "H_Type");
                ReportPropertyChanged("H_Type");
            }
        }
        private global::System.String _H_Type;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_ShortText {
            get {
                return _H_ShortText;
            }
            set {
                ReportPropertyChanging("H_ShortText");
                _H_ShortText = StructuralObject.SetValidValue(value, true, "H_ShortText");
                ReportPropertyChanged("H_ShortText");
            }
        }
        private global::System.String _H_ShortText;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Status {
            get {
                return _H_Status;
            }
            set {
                ReportPropertyChanging("H_Status");
                _H_Status = StructuralObject.SetValidValue(value, true, "H_Status");
                ReportPropertyChanged("H_Status");
            }
        }
        private global::System.String _H_Status;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_EnteringDate {
            get {
                return _H_EnteringDate;
            }
            set {
                ReportPropertyChanging("H_EnteringDate");
                _H_EnteringDate = StructuralObject.SetValidValue(value, "H_EnteringDate");
                ReportPropertyChanged("H_EnteringDate");
            }
        }
        private Nullable<global::System.DateTime> _H_EnteringDate;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_PersonEntering {
            get {
                return _H_PersonEntering;
            }
            set {
                ReportPropertyChanging("H_PersonEntering");
                _H_PersonEntering = StructuralObject.SetValidValue(value, true, "H_PersonEntering");
                ReportPropertyChanged("H_PersonEntering");
            }
        }
        private global::System.String _H_PersonEntering;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Concerning {
            get {
                return _H_Concerning;
            }
            set {
                ReportPropertyChanging("H_Concerning");
                _H_Concerning = StructuralObject.SetValidValue(value, true, "H_Concerning");
                ReportPropertyChanged("H_Concerning");
            }
        }
        private global::System.String _H_Concerning;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Responsible {
            get {
                return _H_Responsible;
            }
            set {
                ReportPropertyChanging("H_Responsible");
                _H_Responsible = StructuralObject.SetValidValue(value, true, "H_Responsible");
                ReportPropertyChanged("H_Responsible");
            }
        }
        private global::System.String _H_Responsible;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> H_Contact_REF {
            get {
                return _H_Contact_REF;
            }
            set {
                ReportPropertyChanging("H_Contact_REF");
                _H_Contact_REF = StructuralObject.SetValidValue(value, "H_Contact_REF");
                ReportPropertyChanged("H_Contact_REF");
            }
        }
        private Nullable<global::System.Guid> _H_Contact_REF;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String H_Memo {
            get {
                return _H_Memo;
            }
            set {
                ReportPropertyChanging("H_Memo");
                _H_Memo = StructuralObject.SetValidValue(value, true, "H_Memo");
                ReportPropertyChanged("H_Memo");
            }
        }
        private global::System.String _H_Memo;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_ValidThrough {
            get {
                return _H_ValidThrough;
            }
            set {
                ReportPropertyChanging("H_ValidThrough");
                _H_ValidThrough = StructuralObject.SetValidValue(value, "H_ValidThrough");
                ReportPropertyChanged("H_ValidThrough");
            }
        }
        private Nullable<global::System.DateTime> _H_ValidThrough;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> H_SortOrder {
            get {
                return _H_SortOrder;
            }
            set {
                ReportPropertyChanging("H_SortOrder");
                _H_SortOrder = StructuralObject.SetValidValue(value, "H_SortOrder");
                ReportPropertyChanged("H_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _H_SortOrder;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> H_SysData {
            get {
                return _H_SysData;
            }
            set {
                ReportPropertyChanging("H_SysData");
                _H_SysData = StructuralObject.SetValidValue(value, "H_SysData");
                ReportPropertyChanged("H_SysData");
            }
        }
        private Nullable<global::System.Decimal> _H_SysData;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_Deleted {
            get {
                return _H_Deleted;
            }
            set {
                ReportPropertyChanging("H_Deleted");
                _H_Deleted = StructuralObject.SetValidValue(value, "H_Deleted");
                ReportPropertyChanged("H_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _H_Deleted;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> H_TimeStamp {
            get {
                return _H_TimeStamp;
            }
            set {
                ReportPropertyChanging("H_TimeStamp");
                _H_TimeStamp = StructuralObject.SetValidValue(value, "H_TimeStamp");
                ReportPropertyChanged("H_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _H_TimeStamp;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBHIST_JOB", "JOB")]
        public JOB JOB {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBHIST_JOB", "JOB").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBHIST_JOB", "JOB").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOB> JOBReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOB>("WCUSERModel.FK_JOBHIST_JOB", "JOB");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOB>("WCUSERModel.FK_JOBHIST_JOB", "JOB", value);
                }
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
