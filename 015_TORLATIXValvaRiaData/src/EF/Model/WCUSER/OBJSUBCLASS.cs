// Entity Framework entity class of the WCUSER model (table OBJSUBCLASS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="OBJSUBCLASS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class OBJSUBCLASS : EntityObject
    {
        /// <summary>
        /// OSC_PK is the sole entity key of OBJSUBCLASS, a non-nullable Guid by which the context
        /// tracks the object.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OSC_PK
        {
            get { return _OSC_PK; }
            set
            {
                // Same-value guard: assigning the current key raises no notification. This matters
                // because ReportPropertyChanging rejects key changes on tracked entities that are
                // not Added.
                if (_OSC_PK != value)
                {
                    ReportPropertyChanging("OSC_PK");
                    _OSC_PK = StructuralObject.SetValidValue(value, "OSC_PK");
                    ReportPropertyChanged("OSC_PK");
                }
            }
        }
        private global::System.Guid _OSC_PK;

        /// <summary>
        /// Non-nullable Guid, the same type as OBJCLASS.OC_PK. No navigation property here loads an
        /// OBJCLASS, and the setter performs no lookup, so no existence check happens on
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OSC_ObjectClass_FK
        {
            get { return _OSC_ObjectClass_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_ObjectClass_FK");
                    // SetValidValue for a plain Guid takes no nullability flag, since the value
                    // type can't be null.
                    _OSC_ObjectClass_FK = StructuralObject.SetValidValue(value, "OSC_ObjectClass_FK");
                    ReportPropertyChanged("OSC_ObjectClass_FK");
                }
            }
        }
        private global::System.Guid _OSC_ObjectClass_FK;

        /// <summary>
        /// Nullable string stored as given. Nothing here compares it with OC_Key of any OBJCLASS.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OSC_Key
        {
            get { return _OSC_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_Key");
                    _OSC_Key = StructuralObject.SetValidValue(value, true, "OSC_Key");
                    ReportPropertyChanged("OSC_Key");
                }
            }
        }
        private global::System.String _OSC_Key;

        /// <summary>
        /// Free text with no format rule in the setter; null is accepted through the true flag
        /// below.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OSC_Class
        {
            get { return _OSC_Class; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_Class");
                    _OSC_Class = StructuralObject.SetValidValue(value, true, "OSC_Class");
                    ReportPropertyChanged("OSC_Class");
                }
            }
        }
        private global::System.String _OSC_Class;

        /// <summary>
        /// Nullable decimal. Fractions are kept, because the setter applies no rounding.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OSC_Area
        {
            get { return _OSC_Area; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_Area");
                    _OSC_Area = StructuralObject.SetValidValue(value, "OSC_Area");
                    ReportPropertyChanged("OSC_Area");
                }
            }
        }
        private Nullable<global::System.Decimal> _OSC_Area;

        /// <summary>
        /// Nullable Int32 stored unchecked. In an ascending LINQ to Objects sort, null comes before
        /// every number, e.g. 2, null, 0 gives null, 0, 2.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> OSC_SortOrder
        {
            get { return _OSC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_SortOrder");
                    _OSC_SortOrder = StructuralObject.SetValidValue(value, "OSC_SortOrder");
                    ReportPropertyChanged("OSC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _OSC_SortOrder;

        /// <summary>
        /// Decimal? passed through unchanged. The setter raises both notifications on every
        /// assignment.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> OSC_SysData
        {
            get { return _OSC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_SysData");
                    _OSC_SysData = StructuralObject.SetValidValue(value, "OSC_SysData");
                    ReportPropertyChanged("OSC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _OSC_SysData;

        /// <summary>
        /// Nullable DateTime. Null means no date stored, and no time is filled in here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OSC_Deleted
        {
            get { return _OSC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_Deleted");
                    _OSC_Deleted = StructuralObject.SetValidValue(value, "OSC_Deleted");
                    ReportPropertyChanged("OSC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _OSC_Deleted;

        /// <summary>
        /// Whatever DateTime the caller assigns, or null, is kept. Other property changes do not
        /// touch it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> OSC_TimeStamp
        {
            get { return _OSC_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("OSC_TimeStamp");
                    _OSC_TimeStamp = StructuralObject.SetValidValue(value, "OSC_TimeStamp");
                    ReportPropertyChanged("OSC_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field for OSC_TimeStamp, written only through the notifying setter above.
        /// </summary>
        private Nullable<global::System.DateTime> _OSC_TimeStamp;
    }
}
