// Entity Framework entity class of the WCCAT model (table LC), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="LC")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class LC : EntityObject
    {
        /// <summary>
        /// LC_PK is the entity key of LC, and IsNullable=false matches the non-nullable Guid type.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LC_PK
        {
            get { return _LC_PK; }
            set
            {
                // Skipping equal values keeps a same-value write from reaching the tracker, which
                // refuses key edits on entities it tracks as already existing.
                if (_LC_PK != value)
                {
                    ReportPropertyChanging("LC_PK");
                    // For a Guid, SetValidValue returns the value as given. The property name here
                    // must match the real property so the tracker can find it.
                    _LC_PK = StructuralObject.SetValidValue(value, "LC_PK");
                    ReportPropertyChanged("LC_PK");
                }
            }
        }
        private global::System.Guid _LC_PK;

        /// <summary>
        /// LC_Profile_FK ties the row to a profile by Guid. With no navigation property here, the
        /// related row is not loaded through this class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LC_Profile_FK
        {
            get { return _LC_Profile_FK; }
            // There is no equality check, so each assignment fires Changing and Changed even when
            // the value is the same, and the property can end up marked modified.
            set
            {
                
                {
                    ReportPropertyChanging("LC_Profile_FK");
                    _LC_Profile_FK = StructuralObject.SetValidValue(value, "LC_Profile_FK");
                    ReportPropertyChanged("LC_Profile_FK");
                }
            }
        }
        private global::System.Guid _LC_Profile_FK;

        /// <summary>
        /// LC_Class_ID is a nullable string identifier, and this class does not check its format or
        /// length.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LC_Class_ID
        {
            get { return _LC_Class_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_Class_ID");
                    // The true flag lets null through SetValidValue; a false flag would throw
                    // ConstraintException on null.
                    _LC_Class_ID = StructuralObject.SetValidValue(value, true, "LC_Class_ID");
                    ReportPropertyChanged("LC_Class_ID");
                }
            }
        }
        private global::System.String _LC_Class_ID;

        /// <summary>
        /// LC_TypeFlags is a nullable int. Any bit combination or null is stored as given, and
        /// nothing here decodes it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LC_TypeFlags
        {
            get { return _LC_TypeFlags; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_TypeFlags");
                    _LC_TypeFlags = StructuralObject.SetValidValue(value, "LC_TypeFlags");
                    ReportPropertyChanged("LC_TypeFlags");
                }
            }
        }
        private Nullable<global::System.Int32> _LC_TypeFlags;

        /// <summary>
        /// LC_Range is stored as text, and this class does not parse it into bounds or check it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LC_Range
        {
            get { return _LC_Range; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_Range");
                    _LC_Range = StructuralObject.SetValidValue(value, true, "LC_Range");
                    ReportPropertyChanged("LC_Range");
                }
            }
        }
        private global::System.String _LC_Range;

        /// <summary>
        /// LC_FileName is stored as a plain string. Neither the path nor the file is checked here.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LC_FileName
        {
            get { return _LC_FileName; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_FileName");
                    // As with every string property in this class, the call passes true, so null
                    // is a valid file name value.
                    _LC_FileName = StructuralObject.SetValidValue(value, true, "LC_FileName");
                    ReportPropertyChanged("LC_FileName");
                }
            }
        }
        private global::System.String _LC_FileName;

        /// <summary>
        /// LC_Caption is nullable text, and an empty string and null are kept as distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LC_Caption
        {
            get { return _LC_Caption; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_Caption");
                    _LC_Caption = StructuralObject.SetValidValue(value, true, "LC_Caption");
                    ReportPropertyChanged("LC_Caption");
                }
            }
        }
        private global::System.String _LC_Caption;

        /// <summary>
        /// LC_Icon_ID is a nullable string reference, and it is not resolved or checked by this
        /// class.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String LC_Icon_ID
        {
            get { return _LC_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_Icon_ID");
                    _LC_Icon_ID = StructuralObject.SetValidValue(value, true, "LC_Icon_ID");
                    ReportPropertyChanged("LC_Icon_ID");
                }
            }
        }
        private global::System.String _LC_Icon_ID;

        /// <summary>
        /// LC_SortOrder is a nullable int. Callers that order by it must decide where null rows go.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> LC_SortOrder
        {
            get { return _LC_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_SortOrder");
                    _LC_SortOrder = StructuralObject.SetValidValue(value, "LC_SortOrder");
                    ReportPropertyChanged("LC_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _LC_SortOrder;

        /// <summary>
        /// LC_SysData is a nullable decimal that passes through SetValidValue unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> LC_SysData
        {
            get { return _LC_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_SysData");
                    _LC_SysData = StructuralObject.SetValidValue(value, "LC_SysData");
                    ReportPropertyChanged("LC_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _LC_SysData;

        /// <summary>
        /// LC_Deleted is a nullable timestamp that this class only stores. Setting it removes
        /// nothing.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LC_Deleted
        {
            get { return _LC_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("LC_Deleted");
                    _LC_Deleted = StructuralObject.SetValidValue(value, "LC_Deleted");
                    ReportPropertyChanged("LC_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _LC_Deleted;

        /// <summary>
        /// LC_TimeStamp is not updated automatically on change; it holds only what was assigned or
        /// loaded.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> LC_TimeStamp
        {
            get { return _LC_TimeStamp; }
            set
            {
                
                {
                    // Changing still precedes the write here, so the tracker can keep the previous
                    // timestamp as the original value.
                    ReportPropertyChanging("LC_TimeStamp");
                    _LC_TimeStamp = StructuralObject.SetValidValue(value, "LC_TimeStamp");
                    ReportPropertyChanged("LC_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _LC_TimeStamp;
    }
}
