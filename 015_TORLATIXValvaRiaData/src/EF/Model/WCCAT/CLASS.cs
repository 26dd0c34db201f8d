// Entity Framework entity class of the WCCAT model (table CLASS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCCATModel", Name="CLASS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CLASS : EntityObject
    {
        /// <summary>
        /// CLASS_PK is the entity key (EntityKeyProperty=true) and cannot be null. DataMember lets
        /// DataContract serialization carry it. Because the class has IsReference=true, an instance
        /// reached twice in one object graph is written once and referenced after that.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLASS_PK
        {
            get { return _CLASS_PK; }
            set
            {
                // If the key is assigned the value it already holds, the block is skipped and no
                // change events fire. Only a real change runs the changing/changed pair.
                if (_CLASS_PK != value)
                {
                    // The changing report must come before the field is written and the changed
                    // report after it. The change tracker reads the old value at the first call
                    // and records the modification at the second, so reordering or dropping either
                    // call breaks tracking.
                    ReportPropertyChanging("CLASS_PK");
                    // For a Guid, SetValidValue returns the value as given. The call keeps this
                    // setter in the same shape as the string setters below, which pass a nullable
                    // flag.
                    _CLASS_PK = StructuralObject.SetValidValue(value, "CLASS_PK");
                    ReportPropertyChanged("CLASS_PK");
                }
            }
        }
        /// <summary>
        /// The getter reads this backing field directly. Because the class is Serializable, binary
        /// serialization stores this field, while DataContract serialization goes through the
        /// property.
        /// </summary>
        private global::System.Guid _CLASS_PK;

        /// <summary>
        /// Required Guid (IsNullable=false and a non-nullable CLR type) that holds the catalog
        /// reference by value only. Nothing in this class loads the row it names or checks that the
        /// row exists.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CLASS_Catalog_FK
        {
            get { return _CLASS_Catalog_FK; }
            // Unlike the key setter, this one has no equality check. Every assignment, even of the
            // value already held, raises both notifications and the PropertyChanged event.
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Catalog_FK");
                    _CLASS_Catalog_FK = StructuralObject.SetValidValue(value, "CLASS_Catalog_FK");
                    ReportPropertyChanged("CLASS_Catalog_FK");
                }
            }
        }
        private global::System.Guid _CLASS_Catalog_FK;

        /// <summary>
        /// Nullable Int32 to match IsNullable=true. It is null until a load or an assignment sets
        /// it, and SetValidValue accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLASS_Level
        {
            get { return _CLASS_Level; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Level");
                    _CLASS_Level = StructuralObject.SetValidValue(value, "CLASS_Level");
                    ReportPropertyChanged("CLASS_Level");
                }
            }
        }
        private Nullable<global::System.Int32> _CLASS_Level;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Item
        {
            get { return _CLASS_Item; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Item");
                    // The true argument tells SetValidValue the property is nullable, so a null
                    // string is accepted and stored. It has to agree with IsNullable=true on the
                    // attribute above.
                    _CLASS_Item = StructuralObject.SetValidValue(value, true, "CLASS_Item");
                    ReportPropertyChanged("CLASS_Item");
                }
            }
        }
        private global::System.String _CLASS_Item;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Remarks
        {
            get { return _CLASS_Remarks; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Remarks");
                    _CLASS_Remarks = StructuralObject.SetValidValue(value, true, "CLASS_Remarks");
                    ReportPropertyChanged("CLASS_Remarks");
                }
            }
        }
        private global::System.String _CLASS_Remarks;

        /// <summary>
        /// Another nullable string. Every string property in this class passes true as the nullable
        /// flag in its setter.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_ChildCaption
        {
            get { return _CLASS_ChildCaption; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_ChildCaption");
                    _CLASS_ChildCaption = StructuralObject.SetValidValue(value, true, "CLASS_ChildCaption");
                    ReportPropertyChanged("CLASS_ChildCaption");
                }
            }
        }
        private global::System.String _CLASS_ChildCaption;

        /// <summary>
        /// Held as a nullable string, not a Boolean. The setter stores any text unchanged, so the
        /// entity neither parses nor limits what it contains.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_IsVirtual
        {
            get { return _CLASS_IsVirtual; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_IsVirtual");
                    _CLASS_IsVirtual = StructuralObject.SetValidValue(value, true, "CLASS_IsVirtual");
                    ReportPropertyChanged("CLASS_IsVirtual");
                }
            }
        }
        private global::System.String _CLASS_IsVirtual;

        /// <summary>
        /// Held as text, unlike the Guid CLASS_Catalog_FK. Nothing in this class resolves it to
        /// another row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Translation_ID
        {
            get { return _CLASS_Translation_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Translation_ID");
                    _CLASS_Translation_ID = StructuralObject.SetValidValue(value, true, "CLASS_Translation_ID");
                    ReportPropertyChanged("CLASS_Translation_ID");
                }
            }
        }
        private global::System.String _CLASS_Translation_ID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CLASS_Icon_ID
        {
            get { return _CLASS_Icon_ID; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Icon_ID");
                    _CLASS_Icon_ID = StructuralObject.SetValidValue(value, true, "CLASS_Icon_ID");
                    ReportPropertyChanged("CLASS_Icon_ID");
                }
            }
        }
        private global::System.String _CLASS_Icon_ID;

        /// <summary>
        /// Because it is nullable, any ordering by it has to decide where rows with null go. The
        /// setter takes any Int32, including negatives and values repeated on other rows.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CLASS_SortOrder
        {
            get { return _CLASS_SortOrder; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_SortOrder");
                    _CLASS_SortOrder = StructuralObject.SetValidValue(value, "CLASS_SortOrder");
                    ReportPropertyChanged("CLASS_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CLASS_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CLASS_SysData
        {
            get { return _CLASS_SysData; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_SysData");
                    _CLASS_SysData = StructuralObject.SetValidValue(value, "CLASS_SysData");
                    ReportPropertyChanged("CLASS_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CLASS_SysData;

        /// <summary>
        /// Nullable DateTime. Assigning it only stores the value and raises notifications; it does
        /// not delete the row or detach the object from a context.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLASS_Deleted
        {
            get { return _CLASS_Deleted; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_Deleted");
                    _CLASS_Deleted = StructuralObject.SetValidValue(value, "CLASS_Deleted");
                    ReportPropertyChanged("CLASS_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CLASS_Deleted;

        /// <summary>
        /// The setter stores whatever time is assigned and does not stamp the current time itself.
        /// Null is allowed.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CLASS_TimeStamp
        {
            get { return _CLASS_TimeStamp; }
            set
            {
                
                {
                    ReportPropertyChanging("CLASS_TimeStamp");
                    _CLASS_TimeStamp = StructuralObject.SetValidValue(value, "CLASS_TimeStamp");
                    ReportPropertyChanged("CLASS_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CLASS_TimeStamp;
    }
}
