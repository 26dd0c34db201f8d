// Entity Framework entity class of the WCSYS model (table LANG), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCSYSModel", Name="LANG")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LANG : EntityObject
    {
        /// <summary>
        /// Members here are declared alphabetically, with the key LANG_PK in the middle. EF maps
        /// each one by its property name and EdmScalarPropertyAttribute, so declaration order does
        /// not change the mapping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LANG_Caption
        {
            get { return _LANG_Caption; }
            // There is no equality test, so each assignment raises both change reports, even one
            // that sets the current caption.
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Caption");
                    // Because isNullable is passed as true, SetValidValue lets a null caption
                    // through instead of throwing a ConstraintException.
                    _LANG_Caption = StructuralObject.SetValidValue(value, true, "LANG_Caption");
                    ReportPropertyChanged("LANG_Caption");
                }
            }
        }
        private global::System.String _LANG_Caption;

        /// <summary>
        /// Nullable DateTime; null is accepted and returned unchanged by SetValidValue.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LANG_Deleted
        {
            get { return _LANG_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Deleted");
                    _LANG_Deleted = StructuralObject.SetValidValue(value, "LANG_Deleted");
                    ReportPropertyChanged("LANG_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _LANG_Deleted;

        /// <summary>
        /// LANG_Key is a plain string column, not part of the entity key (EntityKeyProperty=false).
        /// Only LANG_PK identifies a LANG row to the context, so duplicate LANG_Key values are not
        /// blocked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LANG_Key
        {
            get { return _LANG_Key; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Key");
                    _LANG_Key = StructuralObject.SetValidValue(value, true, "LANG_Key");
                    ReportPropertyChanged("LANG_Key");
                }
            }
        }
        private global::System.String _LANG_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LANG_Language
        {
            get { return _LANG_Language; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Language");
                    _LANG_Language = StructuralObject.SetValidValue(value, true, "LANG_Language");
                    ReportPropertyChanged("LANG_Language");
                }
            }
        }
        private global::System.String _LANG_Language;

        /// <summary>
        /// The entity key of LANG. With IsNullable=false and a non-nullable Guid it cannot be null,
        /// and it starts at Guid.Empty.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LANG_PK
        {
            get { return _LANG_PK; }
            set
            {
                // Only a different value gets through. Re-assigning the same key avoids a reported
                // key change, which the change tracker refuses for an attached entity that is not
                // in the Added state.
                if (_LANG_PK != value)
                {
                    // ReportPropertyChanging has to run before the field changes so the tracker
                    // can record the old value; ReportPropertyChanged afterwards closes the pair.
                    ReportPropertyChanging("LANG_PK");
                    _LANG_PK = StructuralObject.SetValidValue(value, "LANG_PK");
                    ReportPropertyChanged("LANG_PK");
                }
            }
        }
        private global::System.Guid _LANG_PK;

        /// <summary>
        /// Unlike LANG_PK, this nullable Guid may hold null, which SetValidValue returns unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> LANG_Program_FK
        {
            get { return _LANG_Program_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Program_FK");
                    _LANG_Program_FK = StructuralObject.SetValidValue(value, "LANG_Program_FK");
                    ReportPropertyChanged("LANG_Program_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _LANG_Program_FK;

        /// <summary>
        /// Like LANG_Key and LANG_Language, this is a nullable string column with no uniqueness
        /// enforced by this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LANG_Section
        {
            get { return _LANG_Section; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_Section");
                    _LANG_Section = StructuralObject.SetValidValue(value, true, "LANG_Section");
                    ReportPropertyChanged("LANG_Section");
                }
            }
        }
        private global::System.String _LANG_Section;

        /// <summary>
        /// Nullable Int32: an unset sort order stays null rather than becoming 0, and negative
        /// values pass unchecked.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LANG_SortOrder
        {
            get { return _LANG_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_SortOrder");
                    _LANG_SortOrder = StructuralObject.SetValidValue(value, "LANG_SortOrder");
                    ReportPropertyChanged("LANG_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LANG_SortOrder;

        /// <summary>
        /// Nullable Decimal, passed straight through SetValidValue with no range or scale check.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LANG_SysData
        {
            get { return _LANG_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_SysData");
                    _LANG_SysData = StructuralObject.SetValidValue(value, "LANG_SysData");
                    ReportPropertyChanged("LANG_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _LANG_SysData;

        /// <summary>
        /// Like every non-key setter in LANG, this one reports a change on each assignment, because
        /// it never compares with the current value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LANG_TimeStamp
        {
            get { return _LANG_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_TimeStamp");
                    _LANG_TimeStamp = StructuralObject.SetValidValue(value, "LANG_TimeStamp");
                    ReportPropertyChanged("LANG_TimeStamp");
                }
            }
        }
        /// <summary>
        /// Backing field; writing it directly would bypass ReportPropertyChanging and
        /// ReportPropertyChanged.
        /// </summary>
        private Nullable<global::System.DateTime> _LANG_TimeStamp;

        /// <summary>
        /// Declared last in alphabetical order; a nullable Guid with the same shape as
        /// LANG_Program_FK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> LANG_User_FK
        {
            get { return _LANG_User_FK; }
            set
            {
                
                {
                    ReportPropertyChanging("LANG_User_FK");
                    _LANG_User_FK = StructuralObject.SetValidValue(value, "LANG_User_FK");
                    ReportPropertyChanged("LANG_User_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _LANG_User_FK;
    }
}
