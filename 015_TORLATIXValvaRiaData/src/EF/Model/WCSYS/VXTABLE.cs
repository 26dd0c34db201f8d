// Entity Framework entity class of the WCSYS model (table VXTABLE), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXTABLE")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXTABLE : EntityObject
    {
        /// <summary>
        /// VXTABLE maps two members, its key and a timestamp. VXCOLUMN and VXCONSTRAINT each carry
        /// a VX_Table_FK Guid, but no navigation property connects them to this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_PK
        {
            get { return _VX_PK; }
            set
            {
                // This is the same equality guard as the other key setters, so assigning the
                // current key on an attached entity raises no notification.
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
        public Nullable<global::System.DateTime> VX_TimeStamp
        {
            get { return _VX_TimeStamp; }
            set
            {
                
                {
                    // Like the other non-key setters, this one reports before and after every
                    // write, including writes of an equal value.
                    ReportPropertyChanging("VX_TimeStamp");
                    _VX_TimeStamp = StructuralObject.SetValidValue(value, "VX_TimeStamp");
                    ReportPropertyChanged("VX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VX_TimeStamp;
    }
}
