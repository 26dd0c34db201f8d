// Entity Framework entity class of the WCUSER model (table SECUDC), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="SECUDC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class SECUDC : EntityObject
    {
        /// <summary>
        /// Maps a scalar property of the conceptual model and is included in data-contract
        /// serialization. IsNullable=true matches the Nullable&lt;DateTime&gt; type, so assigning
        /// null clears the value instead of failing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDC_Deleted
        {
            get { return _UDC_Deleted; }
            // No equality test guards this setter, so every assignment raises both change
            // notifications, even one that repeats the current value.
            set
            {
                
                {
                    // This call must come before the field is written, because the change tracker
                    // and any PropertyChanging listeners need to see the old value here. The
                    // string must equal the property name so the tracker can find the property in
                    // the model.
                    ReportPropertyChanging("UDC_Deleted");
                    // The overload for nullable value types lets null through. The value it
                    // returns is what gets stored, not the raw argument.
                    _UDC_Deleted = StructuralObject.SetValidValue(value, "UDC_Deleted");
                    ReportPropertyChanged("UDC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDC_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UDC_Description
        {
            get { return _UDC_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("UDC_Description");
                    _UDC_Description = StructuralObject.SetValidValue(value, true, "UDC_Description");
                    ReportPropertyChanged("UDC_Description");
                }
            }
        }
        private global::System.String _UDC_Description;

        /// <summary>
        /// UDC_PK is the only property of this class marked EntityKeyProperty=true, so it alone is
        /// the entity key, and it is declared non-nullable in both the attribute and the type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UDC_PK
        {
            get { return _UDC_PK; }
            set
            {
                // Assigning the key its current value does nothing and raises no notifications.
                // Only a different value is reported, and once the context tracks the entity
                // outside the Added state, EF rejects a reported change to a key property.
                if (_UDC_PK != value)
                {
                    ReportPropertyChanging("UDC_PK");
                    _UDC_PK = StructuralObject.SetValidValue(value, "UDC_PK");
                    ReportPropertyChanged("UDC_PK");
                }
            }
        }
        private global::System.Guid _UDC_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UDC_SortOrder
        {
            get { return _UDC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("UDC_SortOrder");
                    _UDC_SortOrder = StructuralObject.SetValidValue(value, "UDC_SortOrder");
                    ReportPropertyChanged("UDC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _UDC_SortOrder;

        /// <summary>
        /// Accepts any decimal or null. No range or scale check happens here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> UDC_SysData
        {
            get { return _UDC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("UDC_SysData");
                    _UDC_SysData = StructuralObject.SetValidValue(value, "UDC_SysData");
                    ReportPropertyChanged("UDC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _UDC_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> UDC_TimeStamp
        {
            get { return _UDC_TimeStamp; }
            set
            {
                
                {
                    // If SetValidValue throws on the next line, ReportPropertyChanged is never
                    // reached, so listeners get a changing notice with no matching changed notice.
                    ReportPropertyChanging("UDC_TimeStamp");
                    _UDC_TimeStamp = StructuralObject.SetValidValue(value, "UDC_TimeStamp");
                    // After the write, this records the new value with the tracker and raises
                    // PropertyChanged. A listener that reads the property at that point sees the
                    // new value.
                    ReportPropertyChanged("UDC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _UDC_TimeStamp;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> V_UDC_Source
        {
            get { return _V_UDC_Source; }
            set
            {
                
                {
                    ReportPropertyChanging("V_UDC_Source");
                    _V_UDC_Source = StructuralObject.SetValidValue(value, "V_UDC_Source");
                    ReportPropertyChanged("V_UDC_Source");
                }
            }
        }
        /// <summary>
        /// This backing field is read by the getter and written only through SetValidValue in the
        /// setter. V_UDC_Source is a Nullable&lt;int&gt;, while the same-placed V_UDF_Source in
        /// SECUDF is a string, so comparing the two needs a conversion.
        /// </summary>
        private Nullable<global::System.Int32> _V_UDC_Source;
    }
}
