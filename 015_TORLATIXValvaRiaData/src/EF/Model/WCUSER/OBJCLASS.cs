// Entity Framework entity class of the WCUSER model (table OBJCLASS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="OBJCLASS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class OBJCLASS : EntityObject
    {
        /// <summary>
        /// OC_PK is the only entity key of OBJCLASS and is not nullable. The context tracks an
        /// OBJCLASS by this Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OC_PK
        {
            get { return _OC_PK; }
            set
            {
                // Returns early in effect when the value is unchanged, so no notification fires
                // for a same-value assignment. This keeps reassignment of the key harmless on a
                // tracked entity.
                if (_OC_PK != value)
                {
                    // Reached only for a real key change. On an entity tracked in a state other
                    // than Added, this call throws, because EF does not let the key of an attached
                    // object change.
                    ReportPropertyChanging("OC_PK");
                    _OC_PK = StructuralObject.SetValidValue(value, "OC_PK");
                    ReportPropertyChanged("OC_PK");
                }
            }
        }
        private global::System.Guid _OC_PK;

        /// <summary>
        /// Nullable string column. Nothing enforces uniqueness or a format here, so two OBJCLASS
        /// rows can carry the same OC_Key as far as this class is concerned.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OC_Key
        {
            get { return _OC_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_Key");
                    // The true flag allows null. The name string has to match the property name
                    // exactly for the change tracker to find the member.
                    _OC_Key = StructuralObject.SetValidValue(value, true, "OC_Key");
                    ReportPropertyChanged("OC_Key");
                }
            }
        }
        private global::System.String _OC_Key;

        /// <summary>
        /// Free text, stored as given without checks against OC_Class or OC_Key.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OC_Type
        {
            get { return _OC_Type; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_Type");
                    _OC_Type = StructuralObject.SetValidValue(value, true, "OC_Type");
                    ReportPropertyChanged("OC_Type");
                }
            }
        }
        private global::System.String _OC_Type;

        /// <summary>
        /// Nullable string. Like every non-key setter in this class, it raises notifications even
        /// when the value does not change.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OC_Class
        {
            get { return _OC_Class; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_Class");
                    _OC_Class = StructuralObject.SetValidValue(value, true, "OC_Class");
                    ReportPropertyChanged("OC_Class");
                }
            }
        }
        private global::System.String _OC_Class;

        /// <summary>
        /// Decimal? rather than an integer type, so fractional values are stored as given. Null
        /// means no value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OC_Area
        {
            get { return _OC_Area; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_Area");
                    _OC_Area = StructuralObject.SetValidValue(value, "OC_Area");
                    ReportPropertyChanged("OC_Area");
                }
            }
        }
        private Nullable<global::System.Decimal> _OC_Area;

        /// <summary>
        /// Nullable Int32 stored unchecked. Null and repeated numbers are both allowed, so code
        /// that sorts by it has to handle ties and missing values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OC_SortOrder
        {
            get { return _OC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_SortOrder");
                    _OC_SortOrder = StructuralObject.SetValidValue(value, "OC_SortOrder");
                    ReportPropertyChanged("OC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OC_SortOrder;

        /// <summary>
        /// Nullable decimal passed through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OC_SysData
        {
            get { return _OC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_SysData");
                    _OC_SysData = StructuralObject.SetValidValue(value, "OC_SysData");
                    ReportPropertyChanged("OC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OC_SysData;

        /// <summary>
        /// Nullable DateTime. Null means no date; the setter never sets a time itself.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OC_Deleted
        {
            get { return _OC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_Deleted");
                    _OC_Deleted = StructuralObject.SetValidValue(value, "OC_Deleted");
                    ReportPropertyChanged("OC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OC_Deleted;

        /// <summary>
        /// Stores the caller's DateTime or null as given. Editing other OBJCLASS properties does
        /// not change it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OC_TimeStamp
        {
            get { return _OC_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OC_TimeStamp");
                    _OC_TimeStamp = StructuralObject.SetValidValue(value, "OC_TimeStamp");
                    ReportPropertyChanged("OC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field; direct writes would skip the notifications the setter raises.
        /// </summary>
        private Nullable<global::System.DateTime> _OC_TimeStamp;
    }
}
