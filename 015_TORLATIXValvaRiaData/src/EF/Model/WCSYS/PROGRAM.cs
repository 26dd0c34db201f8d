// Entity Framework entity class of the WCSYS model (table PROGRAM), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="PROGRAM")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PROGRAM : EntityObject
    {
        /// <summary>
        /// Entity key of PROG, marked EntityKeyProperty=true. Guid is a value type, so a newly
        /// constructed object holds Guid.Empty here until a key is assigned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PROG_PK
        {
            get { return _PROG_PK; }
            set
            {
                // The comparison makes reassigning the same key a no-op. On an attached entity
                // that is not in the Added state, the change tracker throws when a key member is
                // reported as changing.
                if (_PROG_PK != value)
                {
                    // Changing must come before the field write and Changed after it. The tracker
                    // captures the member on the first call and rejects a Changed call that has no
                    // matching Changing call.
                    ReportPropertyChanging("PROG_PK");
                    _PROG_PK = StructuralObject.SetValidValue(value, "PROG_PK");
                    ReportPropertyChanged("PROG_PK");
                }
            }
        }
        private global::System.Guid _PROG_PK;

        /// <summary>
        /// Non-key setters have no equality check. Assigning the value already held still raises
        /// both notifications and, on a tracked entity, marks the property modified.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String PROG_Key
        {
            get { return _PROG_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("PROG_Key");
                    // The true argument allows null. With false, SetValidValue would throw a
                    // ConstraintException for null.
                    _PROG_Key = StructuralObject.SetValidValue(value, true, "PROG_Key");
                    ReportPropertyChanged("PROG_Key");
                }
            }
        }
        private global::System.String _PROG_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> PROG_Ordinal_REF
        {
            get { return _PROG_Ordinal_REF; }
            set
            {
                
                {
                    ReportPropertyChanging("PROG_Ordinal_REF");
                    _PROG_Ordinal_REF = StructuralObject.SetValidValue(value, "PROG_Ordinal_REF");
                    ReportPropertyChanged("PROG_Ordinal_REF");
                }
            }
        }
        private Nullable<global::System.Int32> _PROG_Ordinal_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> PROG_TimeStamp
        {
            get { return _PROG_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("PROG_TimeStamp");
                    _PROG_TimeStamp = StructuralObject.SetValidValue(value, "PROG_TimeStamp");
                    ReportPropertyChanged("PROG_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _PROG_TimeStamp;
    }
}
