// Entity Framework entity class of the WCCAT model (table RATOVR), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="RATOVR")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RATOVR : EntityObject
    {
        /// <summary>
        /// RAV_PK is the single entity key of RATOVR. Its non-nullable Guid type matches
        /// IsNullable=false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAV_PK
        {
            get { return _RAV_PK; }
            set
            {
                // If the new value equals the current key, the setter returns without reporting.
                // This avoids the exception Entity Framework raises when a key of an attached
                // entity reports a change.
                if (_RAV_PK != value)
                {
                    ReportPropertyChanging("RAV_PK");
                    // For a Guid, SetValidValue returns the value as passed. Writing it between
                    // the two reports lets the tracker see the old key first and then the new one.
                    _RAV_PK = StructuralObject.SetValidValue(value, "RAV_PK");
                    ReportPropertyChanged("RAV_PK");
                }
            }
        }
        private global::System.Guid _RAV_PK;

        /// <summary>
        /// This required catalog Guid has the same shape as in RATOBJ, so both entity sets can be
        /// filtered by one catalog value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RAV_Catalog_FK
        {
            get { return _RAV_Catalog_FK; }
            set
            {
                
                {
                    // The setter has no equality test, so every assignment raises both
                    // notifications to the tracker and to listeners, whether or not the value
                    // changed.
                    ReportPropertyChanging("RAV_Catalog_FK");
                    _RAV_Catalog_FK = StructuralObject.SetValidValue(value, "RAV_Catalog_FK");
                    ReportPropertyChanged("RAV_Catalog_FK");
                }
            }
        }
        private global::System.Guid _RAV_Catalog_FK;

        /// <summary>
        /// The reference is a nullable string with no uniqueness or format check in this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAV_Reference_ID
        {
            get { return _RAV_Reference_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_Reference_ID");
                    _RAV_Reference_ID = StructuralObject.SetValidValue(value, true, "RAV_Reference_ID");
                    ReportPropertyChanged("RAV_Reference_ID");
                }
            }
        }
        private global::System.String _RAV_Reference_ID;

        /// <summary>
        /// RATOVR's text fields match RATOBJ's, plus this description. It accepts null because
        /// SetValidValue is called with true.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAV_Description
        {
            get { return _RAV_Description; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_Description");
                    _RAV_Description = StructuralObject.SetValidValue(value, true, "RAV_Description");
                    ReportPropertyChanged("RAV_Description");
                }
            }
        }
        private global::System.String _RAV_Description;

        /// <summary>
        /// The target is held as text rather than a Guid. A lookup against a Guid key must convert
        /// one side, and the comparison is then a string comparison.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAV_Target_ID
        {
            get { return _RAV_Target_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_Target_ID");
                    _RAV_Target_ID = StructuralObject.SetValidValue(value, true, "RAV_Target_ID");
                    ReportPropertyChanged("RAV_Target_ID");
                }
            }
        }
        private global::System.String _RAV_Target_ID;

        /// <summary>
        /// The type and the target id are independent properties. The class does not require them
        /// to be set together.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAV_TargetType
        {
            get { return _RAV_TargetType; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_TargetType");
                    _RAV_TargetType = StructuralObject.SetValidValue(value, true, "RAV_TargetType");
                    ReportPropertyChanged("RAV_TargetType");
                }
            }
        }
        private global::System.String _RAV_TargetType;

        /// <summary>
        /// The formula is kept as a plain string and is neither parsed nor evaluated here. An empty
        /// string and null are both accepted and kept distinct.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String RAV_Formula
        {
            get { return _RAV_Formula; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_Formula");
                    _RAV_Formula = StructuralObject.SetValidValue(value, true, "RAV_Formula");
                    ReportPropertyChanged("RAV_Formula");
                }
            }
        }
        private global::System.String _RAV_Formula;

        /// <summary>
        /// Null and 0 are distinct here. The setter changes only this entity's value and does not
        /// renumber other rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> RAV_SortOrder
        {
            get { return _RAV_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_SortOrder");
                    _RAV_SortOrder = StructuralObject.SetValidValue(value, "RAV_SortOrder");
                    ReportPropertyChanged("RAV_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _RAV_SortOrder;

        /// <summary>
        /// A Decimal? value passes SetValidValue unchanged, and this class does no rounding or
        /// range check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> RAV_SysData
        {
            get { return _RAV_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_SysData");
                    _RAV_SysData = StructuralObject.SetValidValue(value, "RAV_SysData");
                    ReportPropertyChanged("RAV_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _RAV_SysData;

        /// <summary>
        /// The value is stored as assigned, null included. The setter does not read or change
        /// RAV_TimeStamp or any other member.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAV_Deleted
        {
            get { return _RAV_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_Deleted");
                    _RAV_Deleted = StructuralObject.SetValidValue(value, "RAV_Deleted");
                    ReportPropertyChanged("RAV_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _RAV_Deleted;

        /// <summary>
        /// The setter keeps only what the caller passes and does not take the current time. A new
        /// entity whose stamp is never assigned is saved with a null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> RAV_TimeStamp
        {
            get { return _RAV_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("RAV_TimeStamp");
                    _RAV_TimeStamp = StructuralObject.SetValidValue(value, "RAV_TimeStamp");
                    ReportPropertyChanged("RAV_TimeStamp");
                }
            }
        }
        /// <summary>
        /// The getter returns this field directly. The setter writes it only between
        /// ReportPropertyChanging and ReportPropertyChanged, like every other backing field of
        /// these classes.
        /// </summary>
        private Nullable<global::System.DateTime> _RAV_TimeStamp;
    }
}
