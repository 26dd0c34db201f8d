// Entity Framework entity class of the WCSYS model (table VXVERSION), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="VXVERSION")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class VXVERSION : EntityObject
    {
        /// <summary>
        /// VX_PK is the only property of this class marked as entity key, so it alone makes up the
        /// EntityKey by which an ObjectContext tells one VXVERSION instance from another.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid VX_PK
        {
            get { return _VX_PK; }
            set
            {
                // The equality test means only a different Guid goes through the notify-and-store
                // steps; assigning the key the entity already holds leaves its change state as it
                // was.
                if (_VX_PK != value)
                {
                    // ReportPropertyChanging has to run before the field is overwritten so change
                    // tracking can still read the old value; ReportPropertyChanged after the store
                    // completes the pair. Reordering or dropping either call breaks that tracking.
                    ReportPropertyChanging("VX_PK");
                    _VX_PK = StructuralObject.SetValidValue(value, "VX_PK");
                    ReportPropertyChanged("VX_PK");
                }
            }
        }
        private global::System.Guid _VX_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Version
        {
            get { return _VX_Version; }
            set
            {
                
                {
                    // This setter has no equality test, unlike VX_PK, so every assignment, even of
                    // the string already held, sends the changing/changed pair to change tracking.
                    ReportPropertyChanging("VX_Version");
                    // The true argument is the nullable flag and matches IsNullable=true on the
                    // attribute, so null is accepted and stored; passing false would make
                    // SetValidValue throw on a null string.
                    _VX_Version = StructuralObject.SetValidValue(value, true, "VX_Version");
                    ReportPropertyChanged("VX_Version");
                }
            }
        }
        private global::System.String _VX_Version;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VX_Date
        {
            get { return _VX_Date; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Date");
                    // For a nullable DateTime, SetValidValue hands the value back unchanged; null
                    // here stands for a database NULL in VX_Date.
                    _VX_Date = StructuralObject.SetValidValue(value, "VX_Date");
                    ReportPropertyChanged("VX_Date");
                }
            }
        }
        private Nullable<global::System.DateTime> _VX_Date;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Type
        {
            get { return _VX_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Type");
                    _VX_Type = StructuralObject.SetValidValue(value, true, "VX_Type");
                    ReportPropertyChanged("VX_Type");
                }
            }
        }
        private global::System.String _VX_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Creator
        {
            // VX_Type, VX_Creator and VX_Memo use the same nullable-string path: SetValidValue
            // checks only the null rule, not length or content, so the value is stored exactly as
            // the caller gives it.
            get { return _VX_Creator; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Creator");
                    _VX_Creator = StructuralObject.SetValidValue(value, true, "VX_Creator");
                    ReportPropertyChanged("VX_Creator");
                }
            }
        }
        private global::System.String _VX_Creator;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String VX_Memo
        {
            get { return _VX_Memo; }
            set
            {
                
                {
                    ReportPropertyChanging("VX_Memo");
                    _VX_Memo = StructuralObject.SetValidValue(value, true, "VX_Memo");
                    ReportPropertyChanged("VX_Memo");
                }
            }
        }
        private global::System.String _VX_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> VX_TimeStamp
        {
            get { return _VX_TimeStamp; }
            set
            {
                
                {
                    // The setter stores whatever the caller supplies; nothing in this class fills
                    // VX_TimeStamp or VX_Date on its own.
                    ReportPropertyChanging("VX_TimeStamp");
                    _VX_TimeStamp = StructuralObject.SetValidValue(value, "VX_TimeStamp");
                    ReportPropertyChanged("VX_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _VX_TimeStamp;
    }
}
