namespace TORLATIX.ValvaRia.Data.EF {
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName = "WCUSERModel", Name = "JOBINVCOST")]
    [DataContractAttribute(IsReference = true)]
    [Serializable()]
    public class JOBINVCOST : EntityObject {
        [EdmScalarPropertyAttribute(EntityKeyProperty = true, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_PK {
            get { return _COST_PK; }
            set {
                if (_COST_PK != value) {
                    ReportPropertyChanging("COST_PK");
                    _COST_PK = SetValidValue(value, "COST_PK");
                    ReportPropertyChanged("COST_PK");
                }
            }
        }
        private global::System.Guid _COST_PK;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_JobInvPos_FK {
            get { return _COST_JobInvPos_FK; }
            set {
                ReportPropertyChanging("COST_JobInvPos_FK");
                _COST_JobInvPos_FK = SetValidValue(value, "COST_JobInvPos_FK");
                ReportPropertyChanged("COST_JobInvPos_FK");
            }
        }
        private global::System.Guid _COST_JobInvPos_FK;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Key {
            get { return _COST_Key; }
            set {
                ReportPropertyChanging("COST_Key");
                _COST_Key = SetValidValue(value, true, "COST_Key");
                ReportPropertyChanged("COST_Key");
            }
        }
        private string _COST_Key;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public string COST_Type {
            get { return _COST_Type; }
            set {
                ReportPropertyChanging("COST_Type");
                _COST_Type = SetValidValue(value, false, "COST_Type");
                ReportPropertyChanged("COST_Type");
            }
        }
        private string _COST_Type;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Position {
            get { return _COST_Position; }
            set {
                ReportPropertyChanging("COST_Position");
                _COST_Position = SetValidValue(value, true, "COST_Position");
                ReportPropertyChanged("COST_Position");
            }
        }
        private string _COST_Position;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_ProductGroup {
            get { return _COST_ProductGroup; }
            set {
                ReportPropertyChanging("COST_ProductGroup");
                _COST_ProductGroup = SetValidValue(value, true, "COST_ProductGroup");
                ReportPropertyChanged("COST_ProductGroup");
            }
        }
        private string _COST_ProductGroup;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_ItemNo {
            get { return _COST_ItemNo; }
            set {
                ReportPropertyChanging("COST_ItemNo");
                _COST_ItemNo = SetValidValue(value, true, "COST_ItemNo");
                ReportPropertyChanged("COST_ItemNo");
            }
        }
        private string _COST_ItemNo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = false)]
        [DataMemberAttribute()]
        public string COST_Text1 {
            get { return _COST_Text1; }
            set {
                ReportPropertyChanging("COST_Text1");
                _COST_Text1 = SetValidValue(value, false, "COST_Text1");
                ReportPropertyChanged("COST_Text1");
            }
        }
        private string _COST_Text1;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Text2 {
            get { return _COST_Text2; }
            set {
                ReportPropertyChanging("COST_Text2");
                _COST_Text2 = SetValidValue(value, true, "COST_Text2");
                ReportPropertyChanged("COST_Text2");
            }
        }
        private string _COST_Text2;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Text3 {
            get { return _COST_Text3; }
            set {
                ReportPropertyChanging("COST_Text3");
                _COST_Text3 = SetValidValue(value, true, "COST_Text3");
                ReportPropertyChanged("COST_Text3");
            }
        }
        private string _COST_Text3;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_PurchasePrice {
            get { return _COST_PurchasePrice; }
            set {
                ReportPropertyChanging("COST_PurchasePrice");
                _COST_PurchasePrice = SetValidValue(value, "COST_PurchasePrice");
                ReportPropertyChanged("COST_PurchasePrice");
            }
        }
        private Nullable<decimal> _COST_PurchasePrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_PurchaseDate {
            get { return _COST_PurchaseDate; }
            set {
                ReportPropertyChanging("COST_PurchaseDate");
                _COST_PurchaseDate = SetValidValue(value, "COST_PurchaseDate");
                ReportPropertyChanged("COST_PurchaseDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_PurchaseDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_Quantity1 {
            get { return _COST_Quantity1; }
            set {
                ReportPropertyChanging("COST_Quantity1");
                _COST_Quantity1 = SetValidValue(value, "COST_Quantity1");
                ReportPropertyChanged("COST_Quantity1");
            }
        }
        private Nullable<decimal> _COST_Quantity1;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_Quantity2 {
            get { return _COST_Quantity2; }
            set {
                ReportPropertyChanging("COST_Quantity2");
                _COST_Quantity2 = SetValidValue(value, "COST_Quantity2");
                ReportPropertyChanged("COST_Quantity2");
            }
        }
        private Nullable<decimal> _COST_Quantity2;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Unit {
            get { return _COST_Unit; }
            set {
                ReportPropertyChanging("COST_Unit");
                _COST_Unit = SetValidValue(value, true, "COST_Unit");
                ReportPropertyChanged("COST_Unit");
            }
        }
        private string _COST_Unit;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_Price1 {
            get { return _COST_Price1; }
            set {
                ReportPropertyChanging("COST_Price1");
                _COST_Price1 = SetValidValue(value, "COST_Price1");
                ReportPropertyChanged("COST_Price1");
            }
        }
        private Nullable<decimal> _COST_Price1;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_Price2 {
            get { return _COST_Price2; }
            set {
                ReportPropertyChanging("COST_Price2");
                _COST_Price2 = SetValidValue(value, "COST_Price2");
                ReportPropertyChanged("COST_Price2");
            }
        }
        private Nullable<decimal> _COST_Price2;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_VATRate {
            get { return _COST_VATRate; }
            set {
                ReportPropertyChanging("COST_VATRate");
                _COST_VATRate = SetValidValue(value, "COST_VATRate");
                ReportPropertyChanged("COST_VATRate");
            }
        }
        private Nullable<decimal> _COST_VATRate;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Status {
            get { return _COST_Status; }
            set {
                ReportPropertyChanging("COST_Status");
                _COST_Status = SetValidValue(value, true, "COST_Status");
                ReportPropertyChanged("COST_Status");
            }
        }
        private string _COST_Status;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_Discount {
            get { return _COST_Discount; }
            set {
                ReportPropertyChanging("COST_Discount");
                _COST_Discount = SetValidValue(value, "COST_Discount");
                ReportPropertyChanged("COST_Discount");
            }
        }
        private Nullable<decimal> _COST_Discount;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> COST_FixedPrice {
            get { return _COST_FixedPrice; }
            set {
                ReportPropertyChanging("COST_FixedPrice");
                _COST_FixedPrice = SetValidValue(value, "COST_FixedPrice");
                ReportPropertyChanged("COST_FixedPrice");
            }
        }
        private Nullable<bool> _COST_FixedPrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> COST_WithEasyOfUse {
            get { return _COST_WithEasyOfUse; }
            set {
                ReportPropertyChanging("COST_WithEasyOfUse");
                _COST_WithEasyOfUse = SetValidValue(value, "COST_WithEasyOfUse");
                ReportPropertyChanged("COST_WithEasyOfUse");
            }
        }
        private Nullable<bool> _COST_WithEasyOfUse;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> COST_CarriagePaid {
            get { return _COST_CarriagePaid; }
            set {
                ReportPropertyChanging("COST_CarriagePaid");
                _COST_CarriagePaid = SetValidValue(value, "COST_CarriagePaid");
                ReportPropertyChanged("COST_CarriagePaid");
            }
        }
        private Nullable<bool> _COST_CarriagePaid;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_RevenueAccount {
            get { return _COST_RevenueAccount; }
            set {
                ReportPropertyChanging("COST_RevenueAccount");
                _COST_RevenueAccount = SetValidValue(value, true, "COST_RevenueAccount");
                ReportPropertyChanged("COST_RevenueAccount");
            }
        }
        private string _COST_RevenueAccount;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_RevenuePrice {
            get { return _COST_RevenuePrice; }
            set {
                ReportPropertyChanging("COST_RevenuePrice");
                _COST_RevenuePrice = SetValidValue(value, "COST_RevenuePrice");
                ReportPropertyChanged("COST_RevenuePrice");
            }
        }
        private Nullable<decimal> _COST_RevenuePrice;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_RevenueMargin {
            get { return _COST_RevenueMargin; }
            set {
                ReportPropertyChanging("COST_RevenueMargin");
                _COST_RevenueMargin = SetValidValue(value, "COST_RevenueMargin");
                ReportPropertyChanged("COST_RevenueMargin");
            }
        }
        private Nullable<decimal> _COST_RevenueMargin;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<bool> COST_GoverningPosition {
            get { return _COST_GoverningPosition; }
            set {
                ReportPropertyChanging("COST_GoverningPosition");
                _COST_GoverningPosition = SetValidValue(value, "COST_GoverningPosition");
                ReportPropertyChanged("COST_GoverningPosition");
            }
        }
        private Nullable<bool> _COST_GoverningPosition;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Supplier_REF {
            get { return _COST_Supplier_REF; }
            set {
                ReportPropertyChanging("COST_Supplier_REF");
                _COST_Supplier_REF = SetValidValue(value, "COST_Supplier_REF");
                ReportPropertyChanged("COST_Supplier_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Supplier_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_SupplierReference {
            get { return _COST_SupplierReference; }
            set {
                ReportPropertyChanging("COST_SupplierReference");
                _COST_SupplierReference = SetValidValue(value, true, "COST_SupplierReference");
                ReportPropertyChanged("COST_SupplierReference");
            }
        }
        private string _COST_SupplierReference;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> COST_OnStock {
            get { return _COST_OnStock; }
            set {
                ReportPropertyChanging("COST_OnStock");
                _COST_OnStock = SetValidValue(value, "COST_OnStock");
                ReportPropertyChanged("COST_OnStock");
            }
        }
        private Nullable<int> _COST_OnStock;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_LastUsed {
            get { return _COST_LastUsed; }
            set {
                ReportPropertyChanging("COST_LastUsed");
                _COST_LastUsed = SetValidValue(value, "COST_LastUsed");
                ReportPropertyChanged("COST_LastUsed");
            }
        }
        private Nullable<global::System.DateTime> _COST_LastUsed;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_OrderDate {
            get { return _COST_OrderDate; }
            set {
                ReportPropertyChanging("COST_OrderDate");
                _COST_OrderDate = SetValidValue(value, "COST_OrderDate");
                ReportPropertyChanged("COST_OrderDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_OrderDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Equipment_REF {
            get { return _COST_Equipment_REF; }
            set {
                ReportPropertyChanging("COST_Equipment_REF");
                _COST_Equipment_REF = SetValidValue(value, "COST_Equipment_REF");
                ReportPropertyChanged("COST_Equipment_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Equipment_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Operator_REF {
            get { return _COST_Operator_REF; }
            set {
                ReportPropertyChanging("COST_Operator_REF");
                _COST_Operator_REF = SetValidValue(value, "COST_Operator_REF");
                ReportPropertyChanged("COST_Operator_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Operator_REF;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public string COST_Memo {
            get { return _COST_Memo; }
            set {
                ReportPropertyChanging("COST_Memo");
                _COST_Memo = SetValidValue(value, true, "COST_Memo");
                ReportPropertyChanged("COST_Memo");
            }
        }
        private string _COST_Memo;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<int> COST_SortOrder {
            get { return _COST_SortOrder; }
            set {
                ReportPropertyChanging("COST_SortOrder");
                _COST_SortOrder = SetValidValue(value, "COST_SortOrder");
                ReportPropertyChanged("COST_SortOrder");
            }
        }
        private Nullable<int> _COST_SortOrder;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<decimal> COST_SysData {
            get { return _COST_SysData; }
            set {
                ReportPropertyChanging("COST_SysData");
                _COST_SysData = SetValidValue(value, "COST_SysData");
                ReportPropertyChanged("COST_SysData");
            }
        }
        private Nullable<decimal> _COST_SysData;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_Deleted {
            get { return _COST_Deleted; }
            set {
                ReportPropertyChanging("COST_Deleted");
                _COST_Deleted = SetValidValue(value, "COST_Deleted");
                ReportPropertyChanged("COST_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _COST_Deleted;

        [EdmScalarPropertyAttribute(EntityKeyProperty = false, IsNullable = true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_TimeStamp {
            get { return _COST_TimeStamp; }
            set {
                ReportPropertyChanging("COST_TimeStamp");
                _COST_TimeStamp = SetValidValue(value, "COST_TimeStamp");
                ReportPropertyChanged("COST_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _COST_TimeStamp;

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBINVCOST_JOBINVPOS", "JOBINVPOS")]
        public JOBINVPOS JOBINVPOS {
            get => ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBINVPOS>("WCUSERModel.FK_JOBINVCOST_JOBINVPOS", "JOBINVPOS").Value;
            set => ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBINVPOS>("WCUSERModel.FK_JOBINVCOST_JOBINVPOS", "JOBINVPOS").Value = value;
        }

        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBINVPOS> JOBINVPOSReference {
            get => ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBINVPOS>("WCUSERModel.FK_JOBINVCOST_JOBINVPOS", "JOBINVPOS");
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBINVPOS>("WCUSERModel.FK_JOBINVCOST_JOBINVPOS", "JOBINVPOS", value);
                }
            }
        }

        public static JOBINVCOST CreateJOBINVCOST(global::System.Guid cOST_PK, global::System.Guid cOST_JobInvPos_FK, string cOST_Type, string cOST_Text1) {
            return new JOBINVCOST {
                COST_PK = cOST_PK,
                COST_JobInvPos_FK = cOST_JobInvPos_FK,
                COST_Type = cOST_Type,
                COST_Text1 = cOST_Text1,
            };
        }
    }
}
