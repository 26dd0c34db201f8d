using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    #region Entities
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBOBJX")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class JOBOBJX : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new JOBOBJX object.
        /// </summary>
        /// <param name="jOX_PK">Initial value of the JOX_PK property.</param>
        /// <param name="jOX_Type">Initial value of the JOX_Type property.</param>
        /// <param name="jOX_Job_REF">Initial value of the JOX_Job_REF property.</param>
        public static JOBOBJX CreateJOBOBJX(global::System.Guid jOX_PK, global::System.String jOX_Type, global::System.Guid jOX_Job_REF)
        {
            JOBOBJX jOBOBJX = new JOBOBJX();
            jOBOBJX.JOX_PK = jOX_PK;
            jOBOBJX.JOX_Type = jOX_Type;
            jOBOBJX.JOX_Job_REF = jOX_Job_REF;
            return jOBOBJX;
        }

        #endregion
        #region Primitive Properties
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JOX_PK
        {
            get
            {
                return _JOX_PK;
            }
            set
            {
                if (_JOX_PK != value)
                {
                    ReportPropertyChanging("JOX_PK");
                    _JOX_PK = StructuralObject.SetValidValue(value, "JOX_PK");
                    ReportPropertyChanged("JOX_PK");
                }
            }
        }
        private global::System.Guid _JOX_PK;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String JOX_Type
        {
            get
            {
                return _JOX_Type;
            }
            set
            {
                ReportPropertyChanging("JOX_Type");
                _JOX_Type = StructuralObject.SetValidValue(value, false, "JOX_Type");
                ReportPropertyChanged("JOX_Type");
            }
        }
        private global::System.String _JOX_Type;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid JOX_Job_REF
        {
            get
            {
                return _JOX_Job_REF;
            }
            set
            {
                ReportPropertyChanging("JOX_Job_REF");
                _JOX_Job_REF = StructuralObject.SetValidValue(value, "JOX_Job_REF");
                ReportPropertyChanged("JOX_Job_REF");
            }
        }
        private global::System.Guid _JOX_Job_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> JOX_Object_REF
        {
            get
            {
                return _JOX_Object_REF;
            }
            set
            {
                ReportPropertyChanging("JOX_Object_REF");
                _JOX_Object_REF = StructuralObject.SetValidValue(value, "JOX_Object_REF");
                ReportPropertyChanged("JOX_Object_REF");
            }
        }
        private Nullable<global::System.Guid> _JOX_Object_REF;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> JOX_TimeStamp
        {
            get
            {
                return _JOX_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("JOX_TimeStamp");
                _JOX_TimeStamp = StructuralObject.SetValidValue(value, "JOX_TimeStamp");
                ReportPropertyChanged("JOX_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _JOX_TimeStamp;

        #endregion

        #region Navigation Properties
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBOBJX_JOB", "JOB")]
        public TORLATIX.ValvaRia.Data.EF.JOB JOB
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOB>("WCUSERModel.FK_JOBOBJX_JOB", "JOB").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOB>("WCUSERModel.FK_JOBOBJX_JOB", "JOB").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<TORLATIX.ValvaRia.Data.EF.JOB> JOBReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<TORLATIX.ValvaRia.Data.EF.JOB>("WCUSERModel.FK_JOBOBJX_JOB", "JOB");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<TORLATIX.ValvaRia.Data.EF.JOB>("WCUSERModel.FK_JOBOBJX_JOB", "JOB", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
