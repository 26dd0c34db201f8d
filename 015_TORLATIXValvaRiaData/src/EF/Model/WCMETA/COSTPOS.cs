// Entity Framework entity class of the WCMETA model (table COSTPOS), in the form of the
// ObjectContext code generation the other classes of this folder have.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName="WCMETAModel", Name="COSTPOS")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class COSTPOS : EntityObject
    {
        /// <summary>
        /// Entity key, the only property here with EntityKeyProperty=true; the context tells cost
        /// positions apart by this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid CP_PK
        {
            get { return _CP_PK; }
            set
            {
                // Reassigning the current key is skipped without notification; any other value
                // counts as a key change, which Entity Framework accepts only while the entity is
                // detached or newly added.
                if (_CP_PK != value)
                {
                    // Reported before the field changes, so a key change on a tracked entity is
                    // checked against the old value.
                    ReportPropertyChanging("CP_PK");
                    _CP_PK = StructuralObject.SetValidValue(value, "CP_PK");
                    ReportPropertyChanged("CP_PK");
                }
            }
        }
        private global::System.Guid _CP_PK;

        /// <summary>
        /// Nullable foreign-key Guid: null means no link, and the setter neither checks that the
        /// referenced row exists nor loads it.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CP_Rehab_FK
        {
            get { return _CP_Rehab_FK; }
            set
            {
                {
                    // From here on no setter compares the old and new values, so each assignment
                    // raises both the changing and the changed notification.
                    ReportPropertyChanging("CP_Rehab_FK");
                    _CP_Rehab_FK = StructuralObject.SetValidValue(value, "CP_Rehab_FK");
                    ReportPropertyChanged("CP_Rehab_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _CP_Rehab_FK;

        /// <summary>
        /// A second, independent nullable link; the class lets this one and CP_Rehab_FK be set in
        /// any combination, including neither.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CP_SingleMethod_FK
        {
            get { return _CP_SingleMethod_FK; }
            set
            {
                {
                    ReportPropertyChanging("CP_SingleMethod_FK");
                    _CP_SingleMethod_FK = StructuralObject.SetValidValue(value, "CP_SingleMethod_FK");
                    ReportPropertyChanged("CP_SingleMethod_FK");
                }
            }
        }
        private Nullable<global::System.Guid> _CP_SingleMethod_FK;

        /// <summary>
        /// CP_Key is a nullable text column and plays no part in the entity key, which is CP_PK.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Key
        {
            get { return _CP_Key; }
            set
            {
                {
                    // The true argument lets null through; with false, SetValidValue would throw
                    // for a null string.
                    ReportPropertyChanging("CP_Key");
                    _CP_Key = StructuralObject.SetValidValue(value, true, "CP_Key");
                    ReportPropertyChanged("CP_Key");
                }
            }
        }
        private global::System.String _CP_Key;

        /// <summary>
        /// Type, product group and position are free text; these setters check no list of allowed
        /// values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Type
        {
            get { return _CP_Type; }
            set
            {
                {
                    ReportPropertyChanging("CP_Type");
                    _CP_Type = StructuralObject.SetValidValue(value, true, "CP_Type");
                    ReportPropertyChanged("CP_Type");
                }
            }
        }
        private global::System.String _CP_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_ProductGroup
        {
            get { return _CP_ProductGroup; }
            set
            {
                {
                    ReportPropertyChanging("CP_ProductGroup");
                    _CP_ProductGroup = StructuralObject.SetValidValue(value, true, "CP_ProductGroup");
                    ReportPropertyChanged("CP_ProductGroup");
                }
            }
        }
        private global::System.String _CP_ProductGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Position
        {
            get { return _CP_Position; }
            set
            {
                {
                    ReportPropertyChanging("CP_Position");
                    _CP_Position = StructuralObject.SetValidValue(value, true, "CP_Position");
                    ReportPropertyChanged("CP_Position");
                }
            }
        }
        private global::System.String _CP_Position;

        /// <summary>
        /// The item number is kept as a string, so leading zeros and letters survive, and ordering
        /// by it is textual: "10" sorts before "9".
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_ItemNo
        {
            get { return _CP_ItemNo; }
            set
            {
                {
                    ReportPropertyChanging("CP_ItemNo");
                    _CP_ItemNo = StructuralObject.SetValidValue(value, true, "CP_ItemNo");
                    ReportPropertyChanged("CP_ItemNo");
                }
            }
        }
        private global::System.String _CP_ItemNo;

        /// <summary>
        /// Three separate text columns; nothing here joins, trims or limits them.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Text1
        {
            get { return _CP_Text1; }
            set
            {
                {
                    ReportPropertyChanging("CP_Text1");
                    _CP_Text1 = StructuralObject.SetValidValue(value, true, "CP_Text1");
                    ReportPropertyChanged("CP_Text1");
                }
            }
        }
        private global::System.String _CP_Text1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Text2
        {
            get { return _CP_Text2; }
            set
            {
                {
                    ReportPropertyChanging("CP_Text2");
                    _CP_Text2 = StructuralObject.SetValidValue(value, true, "CP_Text2");
                    ReportPropertyChanged("CP_Text2");
                }
            }
        }
        private global::System.String _CP_Text2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Text3
        {
            get { return _CP_Text3; }
            set
            {
                {
                    ReportPropertyChanging("CP_Text3");
                    _CP_Text3 = StructuralObject.SetValidValue(value, true, "CP_Text3");
                    ReportPropertyChanged("CP_Text3");
                }
            }
        }
        private global::System.String _CP_Text3;

        /// <summary>
        /// Purchase price and purchase date are independent columns; setting one leaves the other
        /// as it is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_PurchasePrice
        {
            get { return _CP_PurchasePrice; }
            set
            {
                {
                    ReportPropertyChanging("CP_PurchasePrice");
                    _CP_PurchasePrice = StructuralObject.SetValidValue(value, "CP_PurchasePrice");
                    ReportPropertyChanged("CP_PurchasePrice");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_PurchasePrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CP_PurchaseDate
        {
            get { return _CP_PurchaseDate; }
            set
            {
                {
                    ReportPropertyChanging("CP_PurchaseDate");
                    _CP_PurchaseDate = StructuralObject.SetValidValue(value, "CP_PurchaseDate");
                    ReportPropertyChanged("CP_PurchaseDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CP_PurchaseDate;

        /// <summary>
        /// Quantities 1 to 3 and prices 1 to 3 are stored independently: no setter multiplies a
        /// quantity by a price or keeps a total, so any amount must be worked out by the caller.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Quantity1
        {
            get { return _CP_Quantity1; }
            set
            {
                {
                    // Decimal values go through SetValidValue without a nullable flag, since
                    // Nullable<Decimal> already allows null; no range, sign or scale check is
                    // made.
                    ReportPropertyChanging("CP_Quantity1");
                    _CP_Quantity1 = StructuralObject.SetValidValue(value, "CP_Quantity1");
                    ReportPropertyChanged("CP_Quantity1");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Quantity1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Quantity2
        {
            get { return _CP_Quantity2; }
            set
            {
                {
                    ReportPropertyChanging("CP_Quantity2");
                    _CP_Quantity2 = StructuralObject.SetValidValue(value, "CP_Quantity2");
                    ReportPropertyChanged("CP_Quantity2");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Quantity2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Quantity3
        {
            get { return _CP_Quantity3; }
            set
            {
                {
                    ReportPropertyChanging("CP_Quantity3");
                    _CP_Quantity3 = StructuralObject.SetValidValue(value, "CP_Quantity3");
                    ReportPropertyChanged("CP_Quantity3");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Quantity3;

        /// <summary>
        /// Unit of the quantities as free text; changing it does not convert any quantity.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Unit
        {
            get { return _CP_Unit; }
            set
            {
                {
                    ReportPropertyChanging("CP_Unit");
                    _CP_Unit = StructuralObject.SetValidValue(value, true, "CP_Unit");
                    ReportPropertyChanged("CP_Unit");
                }
            }
        }
        private global::System.String _CP_Unit;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Price1
        {
            get { return _CP_Price1; }
            set
            {
                {
                    ReportPropertyChanging("CP_Price1");
                    _CP_Price1 = StructuralObject.SetValidValue(value, "CP_Price1");
                    ReportPropertyChanged("CP_Price1");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Price1;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Price2
        {
            get { return _CP_Price2; }
            set
            {
                {
                    ReportPropertyChanging("CP_Price2");
                    _CP_Price2 = StructuralObject.SetValidValue(value, "CP_Price2");
                    ReportPropertyChanged("CP_Price2");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Price2;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Price3
        {
            get { return _CP_Price3; }
            set
            {
                {
                    ReportPropertyChanging("CP_Price3");
                    _CP_Price3 = StructuralObject.SetValidValue(value, "CP_Price3");
                    ReportPropertyChanged("CP_Price3");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Price3;

        /// <summary>
        /// Stored as given: the code fixes neither a percent nor a fraction form, and no price
        /// column is recalculated when the rate changes.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_VATRate
        {
            get { return _CP_VATRate; }
            set
            {
                {
                    ReportPropertyChanging("CP_VATRate");
                    _CP_VATRate = StructuralObject.SetValidValue(value, "CP_VATRate");
                    ReportPropertyChanged("CP_VATRate");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_VATRate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Status
        {
            get { return _CP_Status; }
            set
            {
                {
                    ReportPropertyChanging("CP_Status");
                    _CP_Status = StructuralObject.SetValidValue(value, true, "CP_Status");
                    ReportPropertyChanged("CP_Status");
                }
            }
        }
        private global::System.String _CP_Status;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_Discount
        {
            get { return _CP_Discount; }
            set
            {
                {
                    // Storing a discount does not alter any price column of this class.
                    ReportPropertyChanging("CP_Discount");
                    _CP_Discount = StructuralObject.SetValidValue(value, "CP_Discount");
                    ReportPropertyChanged("CP_Discount");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_Discount;

        /// <summary>
        /// Nullable Boolean in which null, false and true are three distinct stored states, so a
        /// test for a fixed price should compare with true rather than treat null as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CP_FixedPrice
        {
            get { return _CP_FixedPrice; }
            set
            {
                {
                    ReportPropertyChanging("CP_FixedPrice");
                    _CP_FixedPrice = StructuralObject.SetValidValue(value, "CP_FixedPrice");
                    ReportPropertyChanged("CP_FixedPrice");
                }
            }
        }
        private Nullable<global::System.Boolean> _CP_FixedPrice;

        /// <summary>
        /// Revenue account is text; the revenue price and margin below are separate decimals, and
        /// no setter derives the margin from the prices.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_RevenueAccount
        {
            get { return _CP_RevenueAccount; }
            set
            {
                {
                    ReportPropertyChanging("CP_RevenueAccount");
                    _CP_RevenueAccount = StructuralObject.SetValidValue(value, true, "CP_RevenueAccount");
                    ReportPropertyChanged("CP_RevenueAccount");
                }
            }
        }
        private global::System.String _CP_RevenueAccount;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_RevenuePrice
        {
            get { return _CP_RevenuePrice; }
            set
            {
                {
                    ReportPropertyChanging("CP_RevenuePrice");
                    _CP_RevenuePrice = StructuralObject.SetValidValue(value, "CP_RevenuePrice");
                    ReportPropertyChanged("CP_RevenuePrice");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_RevenuePrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_RevenueMargin
        {
            get { return _CP_RevenueMargin; }
            set
            {
                {
                    ReportPropertyChanging("CP_RevenueMargin");
                    _CP_RevenueMargin = StructuralObject.SetValidValue(value, "CP_RevenueMargin");
                    ReportPropertyChanged("CP_RevenueMargin");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_RevenueMargin;

        /// <summary>
        /// Another three-state Boolean; this class does not read null as false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CP_GoverningPosition
        {
            get { return _CP_GoverningPosition; }
            set
            {
                {
                    ReportPropertyChanging("CP_GoverningPosition");
                    _CP_GoverningPosition = StructuralObject.SetValidValue(value, "CP_GoverningPosition");
                    ReportPropertyChanged("CP_GoverningPosition");
                }
            }
        }
        private Nullable<global::System.Boolean> _CP_GoverningPosition;

        /// <summary>
        /// A Guid reference kept only as a value; CP_SupplierReference below is a separate
        /// free-text field, and nothing keeps the two in step.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CP_Supplier_REF
        {
            get { return _CP_Supplier_REF; }
            set
            {
                {
                    ReportPropertyChanging("CP_Supplier_REF");
                    _CP_Supplier_REF = StructuralObject.SetValidValue(value, "CP_Supplier_REF");
                    ReportPropertyChanged("CP_Supplier_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CP_Supplier_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_SupplierReference
        {
            get { return _CP_SupplierReference; }
            set
            {
                {
                    ReportPropertyChanging("CP_SupplierReference");
                    _CP_SupplierReference = StructuralObject.SetValidValue(value, true, "CP_SupplierReference");
                    ReportPropertyChanged("CP_SupplierReference");
                }
            }
        }
        private global::System.String _CP_SupplierReference;

        /// <summary>
        /// Stock count as a nullable Int32; the setter also accepts negative numbers.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CP_OnStock
        {
            get { return _CP_OnStock; }
            set
            {
                {
                    ReportPropertyChanging("CP_OnStock");
                    _CP_OnStock = StructuralObject.SetValidValue(value, "CP_OnStock");
                    ReportPropertyChanged("CP_OnStock");
                }
            }
        }
        private Nullable<global::System.Int32> _CP_OnStock;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CP_LastUsed
        {
            get { return _CP_LastUsed; }
            set
            {
                {
                    // LastUsed and OrderDate change only when callers set them; no other setter
                    // here updates them.
                    ReportPropertyChanging("CP_LastUsed");
                    _CP_LastUsed = StructuralObject.SetValidValue(value, "CP_LastUsed");
                    ReportPropertyChanged("CP_LastUsed");
                }
            }
        }
        private Nullable<global::System.DateTime> _CP_LastUsed;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CP_OrderDate
        {
            get { return _CP_OrderDate; }
            set
            {
                {
                    ReportPropertyChanging("CP_OrderDate");
                    _CP_OrderDate = StructuralObject.SetValidValue(value, "CP_OrderDate");
                    ReportPropertyChanged("CP_OrderDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _CP_OrderDate;

        /// <summary>
        /// The equipment and operator references are nullable Guids kept as plain values, like the
        /// supplier reference.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CP_Equipment_REF
        {
            get { return _CP_Equipment_REF; }
            set
            {
                {
                    ReportPropertyChanging("CP_Equipment_REF");
                    _CP_Equipment_REF = StructuralObject.SetValidValue(value, "CP_Equipment_REF");
                    ReportPropertyChanged("CP_Equipment_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CP_Equipment_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> CP_Operator_REF
        {
            get { return _CP_Operator_REF; }
            set
            {
                {
                    ReportPropertyChanging("CP_Operator_REF");
                    _CP_Operator_REF = StructuralObject.SetValidValue(value, "CP_Operator_REF");
                    ReportPropertyChanged("CP_Operator_REF");
                }
            }
        }
        private Nullable<global::System.Guid> _CP_Operator_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CP_Memo
        {
            get { return _CP_Memo; }
            set
            {
                {
                    // No length check or truncation happens in this setter.
                    ReportPropertyChanging("CP_Memo");
                    _CP_Memo = StructuralObject.SetValidValue(value, true, "CP_Memo");
                    ReportPropertyChanged("CP_Memo");
                }
            }
        }
        private global::System.String _CP_Memo;

        /// <summary>
        /// Nullable sort position; positions without one read back as null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> CP_SortOrder
        {
            get { return _CP_SortOrder; }
            set
            {
                {
                    ReportPropertyChanging("CP_SortOrder");
                    _CP_SortOrder = StructuralObject.SetValidValue(value, "CP_SortOrder");
                    ReportPropertyChanged("CP_SortOrder");
                }
            }
        }
        private Nullable<global::System.Int32> _CP_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> CP_SysData
        {
            get { return _CP_SysData; }
            set
            {
                {
                    ReportPropertyChanging("CP_SysData");
                    _CP_SysData = StructuralObject.SetValidValue(value, "CP_SysData");
                    ReportPropertyChanged("CP_SysData");
                }
            }
        }
        private Nullable<global::System.Decimal> _CP_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CP_Deleted
        {
            get { return _CP_Deleted; }
            set
            {
                {
                    ReportPropertyChanging("CP_Deleted");
                    _CP_Deleted = StructuralObject.SetValidValue(value, "CP_Deleted");
                    ReportPropertyChanged("CP_Deleted");
                }
            }
        }
        private Nullable<global::System.DateTime> _CP_Deleted;

        /// <summary>
        /// A DateTime set by callers, not a binary row-version value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> CP_TimeStamp
        {
            get { return _CP_TimeStamp; }
            set
            {
                {
                    ReportPropertyChanging("CP_TimeStamp");
                    _CP_TimeStamp = StructuralObject.SetValidValue(value, "CP_TimeStamp");
                    ReportPropertyChanged("CP_TimeStamp");
                }
            }
        }
        private Nullable<global::System.DateTime> _CP_TimeStamp;

        /// <summary>
        /// XmlIgnore and SoapIgnore keep the collection out of XML and SOAP serialization, while
        /// DataMember includes it in data-contract serialization; IsReference=true on the class
        /// lets a graph of cost positions and SMCPX entities be written with shared references.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCMETAModel", "FK_SMCPX_COSTPOS", "SMCPX")]
        public EntityCollection<SMCPX> SMCPX
        {
            // The relationship manager holds one collection per entity for relationship
            // FK_SMCPX_COSTPOS and target role SMCPX, so repeated reads return the same
            // collection, and both names must match the model. Whether it is filled on access
            // depends on the lazy-loading setting of the context tracking this entity; otherwise
            // Load has to be called.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SMCPX>("WCMETAModel.FK_SMCPX_COSTPOS", "SMCPX"); }
            // Present so a data-contract serializer can hand back a collection during
            // deserialization; the collection is attached through InitializeRelatedCollection
            // rather than kept in a field.
            set
            {
                // A null value is ignored, so the getter keeps returning the collection the
                // relationship manager already holds.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SMCPX>("WCMETAModel.FK_SMCPX_COSTPOS", "SMCPX", value);
                }
            }
        }
    }
}
