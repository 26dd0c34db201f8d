// Entity Framework entity class of the WCSYS model (table VXBUILD), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXBUILD")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXBUILD : EntityObject
    {
        /// <summary>
        /// The sole entity key of VXBUILD; the EntityKey of each row is built from this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid BLD_PK
        {
            get { return _BLD_PK; }
            set
            {
                // Re-assigning the current key is a no-op. Without this check, the ObjectContext
                // would reject the reported key change on a tracked entity.
                if (_BLD_PK != value)
                {
                    ReportPropertyChanging("BLD_PK");
                    _BLD_PK = StructuralObject.SetValidValue(value, "BLD_PK");
                    ReportPropertyChanged("BLD_PK");
                }
            }
        }
        private global::System.Guid _BLD_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 BLD_Number
        {
            // A non-nullable int, so an unset number reads as 0 rather than null.
            get { return _BLD_Number; }
            set
            {
                
                {
                    ReportPropertyChanging("BLD_Number");
                    // Reported on every assignment, even of the same number, because this setter
                    // has no equality check.
                    _BLD_Number = StructuralObject.SetValidValue(value, "BLD_Number");
                    ReportPropertyChanged("BLD_Number");
                }
            }
        }
        private global::System.Int32 _BLD_Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime BLD_Date
        {
            // Non-nullable, so an unassigned value is default(DateTime), not null.
            get { return _BLD_Date; }
            set
            {
                
                {
                    ReportPropertyChanging("BLD_Date");
                    _BLD_Date = StructuralObject.SetValidValue(value, "BLD_Date");
                    ReportPropertyChanged("BLD_Date");
                }
            }
        }
        private global::System.DateTime _BLD_Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> BLD_TimeStamp
        {
            // Null when no timestamp has been set or loaded; it is separate from BLD_Date.
            get { return _BLD_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("BLD_TimeStamp");
                    // SetValidValue returns the nullable DateTime unchanged; this class fills
                    // neither date on its own.
                    _BLD_TimeStamp = StructuralObject.SetValidValue(value, "BLD_TimeStamp");
                    ReportPropertyChanged("BLD_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _BLD_TimeStamp;
    }
}
