#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="WCUSERModel", Name="JOBPOSCOST")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class JOBPOSCOST : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new JOBPOSCOST object.
        /// </summary>
        /// <param name="cOST_PK">Initial value of the COST_PK property.</param>
        /// <param name="cOST_JobPos_FK">Initial value of the COST_JobPos_FK property.</param>
        /// <param name="cOST_Type">Initial value of the COST_Type property.</param>
        /// <param name="cOST_Text1">Initial value of the COST_Text1 property.</param>
        public static JOBPOSCOST CreateJOBPOSCOST(global::System.Guid cOST_PK, global::System.Guid cOST_JobPos_FK, global::System.String cOST_Type, global::System.String cOST_Text1)
        {
            JOBPOSCOST jOBPOSCOST = new JOBPOSCOST();
            jOBPOSCOST.COST_PK = cOST_PK;
            jOBPOSCOST.COST_JobPos_FK = cOST_JobPos_FK;
            jOBPOSCOST.COST_Type = cOST_Type;
            jOBPOSCOST.COST_Text1 = cOST_Text1;
            return jOBPOSCOST;
        }
        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_PK
        {
            get
            {
                return _COST_PK;
            }
            set
            {
                if (_COST_PK != value)
                {
                    ReportPropertyChanging("COST_PK");
                    _COST_PK = StructuralObject.SetValidValue(value, "COST_PK");
                    ReportPropertyChanged("COST_PK");
                }
            }
        }
        private global::System.Guid _COST_PK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid COST_JobPos_FK
        {
            get
            {
                return _COST_JobPos_FK;
            }
            set
            {
                ReportPropertyChanging("COST_JobPos_FK");
                _COST_JobPos_FK = StructuralObject.SetValidValue(value, "COST_JobPos_FK");
                ReportPropertyChanged("COST_JobPos_FK");
            }
        }
        private global::System.Guid _COST_JobPos_FK;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Key
        {
            get
            {
                return _COST_Key;
            }
            set
            {
                ReportPropertyChanging("COST_Key");
                _COST_Key = StructuralObject.SetValidValue(value, true, "COST_Key");
                ReportPropertyChanged("COST_Key");
            }
        }
        private global::System.String _COST_Key;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String COST_Type
        {
            get
            {
                return _COST_Type;
            }
            set
            {
                ReportPropertyChanging("COST_Type");
                _COST_Type = StructuralObject.SetValidValue(value, false, "COST_Type");
                ReportPropertyChanged("COST_Type");
            }
        }
        private global::System.String _COST_Type;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Position
        {
            get
            {
                return _COST_Position;
            }
            set
            {
                ReportPropertyChanging("COST_Position");
                _COST_Position = StructuralObject.SetValidValue(value, true, "COST_Position");
                ReportPropertyChanged("COST_Position");
            }
        }
        private global::System.String _COST_Position;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_WorkProc
        {
            get
            {
                return _COST_WorkProc;
            }
            set
            {
                ReportPropertyChanging("COST_WorkProc");
                _COST_WorkProc = StructuralObject.SetValidValue(value, true, "COST_WorkProc");
                ReportPropertyChanged("COST_WorkProc");
            }
        }
        private global::System.String _COST_WorkProc;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProductGroup
        {
            get
            {
                return _COST_ProductGroup;
            }
            set
            {
                ReportPropertyChanging("COST_ProductGroup");
                _COST_ProductGroup = StructuralObject.SetValidValue(value, true, "COST_ProductGroup");
                ReportPropertyChanged("COST_ProductGroup");
            }
        }
        private global::System.String _COST_ProductGroup;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ItemNo
        {
            get
            {
                return _COST_ItemNo;
            }
            set
            {
                ReportPropertyChanging("COST_ItemNo");
                _COST_ItemNo = StructuralObject.SetValidValue(value, true, "COST_ItemNo");
                ReportPropertyChanged("COST_ItemNo");
            }
        }
        private global::System.String _COST_ItemNo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String COST_Text1
        {
            get
            {
                return _COST_Text1;
            }
            set
            {
                ReportPropertyChanging("COST_Text1");
                _COST_Text1 = StructuralObject.SetValidValue(value, false, "COST_Text1");
                ReportPropertyChanged("COST_Text1");
            }
        }
        private global::System.String _COST_Text1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Text2
        {
            get
            {
                return _COST_Text2;
            }
            set
            {
                ReportPropertyChanging("COST_Text2");
                _COST_Text2 = StructuralObject.SetValidValue(value, true, "COST_Text2");
                ReportPropertyChanged("COST_Text2");
            }
        }
        private global::System.String _COST_Text2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Text3
        {
            get
            {
                return _COST_Text3;
            }
            set
            {
                ReportPropertyChanging("COST_Text3");
                _COST_Text3 = StructuralObject.SetValidValue(value, true, "COST_Text3");
                ReportPropertyChanged("COST_Text3");
            }
        }
        private global::System.String _COST_Text3;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_PurchasePrice
        {
            get
            {
                return _COST_PurchasePrice;
            }
            set
            {
                ReportPropertyChanging("COST_PurchasePrice");
                _COST_PurchasePrice = StructuralObject.SetValidValue(value, "COST_PurchasePrice");
                ReportPropertyChanged("COST_PurchasePrice");
            }
        }
        private Nullable<global::System.Decimal> _COST_PurchasePrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_PurchaseDate
        {
            get
            {
                return _COST_PurchaseDate;
            }
            set
            {
                ReportPropertyChanging("COST_PurchaseDate");
                _COST_PurchaseDate = StructuralObject.SetValidValue(value, "COST_PurchaseDate");
                ReportPropertyChanged("COST_PurchaseDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_PurchaseDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Quantity1
        {
            get
            {
                return _COST_Quantity1;
            }
            set
            {
                ReportPropertyChanging("COST_Quantity1");
                _COST_Quantity1 = StructuralObject.SetValidValue(value, "COST_Quantity1");
                ReportPropertyChanged("COST_Quantity1");
            }
        }
        private Nullable<global::System.Decimal> _COST_Quantity1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Quantity2
        {
            get
            {
                return _COST_Quantity2;
            }
            set
            {
                ReportPropertyChanging("COST_Quantity2");
                _COST_Quantity2 = StructuralObject.SetValidValue(value, "COST_Quantity2");
                ReportPropertyChanged("COST_Quantity2");
            }
        }
        private Nullable<global::System.Decimal> _COST_Quantity2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Unit
        {
            get
            {
                return _COST_Unit;
            }
            set
            {
                ReportPropertyChanging("COST_Unit");
                _COST_Unit = StructuralObject.SetValidValue(value, true, "COST_Unit");
                ReportPropertyChanged("COST_Unit");
            }
        }
        private global::System.String _COST_Unit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Price1
        {
            get
            {
                return _COST_Price1;
            }
            set
            {
                ReportPropertyChanging("COST_Price1");
                _COST_Price1 = StructuralObject.SetValidValue(value, "COST_Price1");
                ReportPropertyChanged("COST_Price1");
            }
        }
        private Nullable<global::System.Decimal> _COST_Price1;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Price2
        {
            get
            {
                return _COST_Price2;
            }
            set
            {
                ReportPropertyChanging("COST_Price2");
                _COST_Price2 = StructuralObject.SetValidValue(value, "COST_Price2");
                ReportPropertyChanged("COST_Price2");
            }
        }
        private Nullable<global::System.Decimal> _COST_Price2;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_VATRate
        {
            get
            {
                return _COST_VATRate;
            }
            set
            {
                ReportPropertyChanging("COST_VATRate");
                _COST_VATRate = StructuralObject.SetValidValue(value, "COST_VATRate");
                ReportPropertyChanged("COST_VATRate");
            }
        }
        private Nullable<global::System.Decimal> _COST_VATRate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Status
        {
            get
            {
                return _COST_Status;
            }
            set
            {
                ReportPropertyChanging("COST_Status");
                _COST_Status = StructuralObject.SetValidValue(value, true, "COST_Status");
                ReportPropertyChanged("COST_Status");
            }
        }
        private global::System.String _COST_Status;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Discount
        {
            get
            {
                return _COST_Discount;
            }
            set
            {
                ReportPropertyChanging("COST_Discount");
                _COST_Discount = StructuralObject.SetValidValue(value, "COST_Discount");
                ReportPropertyChanged("COST_Discount");
            }
        }
        private Nullable<global::System.Decimal> _COST_Discount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COST_FixedPrice
        {
            get
            {
                return _COST_FixedPrice;
            }
            set
            {
                ReportPropertyChanging("COST_FixedPrice");
                _COST_FixedPrice = StructuralObject.SetValidValue(value, "COST_FixedPrice");
                ReportPropertyChanged("COST_FixedPrice");
            }
        }
        private Nullable<global::System.Boolean> _COST_FixedPrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COST_WithEasyOfUse
        {
            get
            {
                return _COST_WithEasyOfUse;
            }
            set
            {
                ReportPropertyChanging("COST_WithEasyOfUse");
                _COST_WithEasyOfUse = StructuralObject.SetValidValue(value, "COST_WithEasyOfUse");
                ReportPropertyChanged("COST_WithEasyOfUse");
            }
        }
        private Nullable<global::System.Boolean> _COST_WithEasyOfUse;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COST_CarriagePaid
        {
            get
            {
                return _COST_CarriagePaid;
            }
            set
            {
                ReportPropertyChanging("COST_CarriagePaid");
                _COST_CarriagePaid = StructuralObject.SetValidValue(value, "COST_CarriagePaid");
                ReportPropertyChanged("COST_CarriagePaid");
            }
        }
        private Nullable<global::System.Boolean> _COST_CarriagePaid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_RevenueAccount
        {
            get
            {
                return _COST_RevenueAccount;
            }
            set
            {
                ReportPropertyChanging("COST_RevenueAccount");
                _COST_RevenueAccount = StructuralObject.SetValidValue(value, true, "COST_RevenueAccount");
                ReportPropertyChanged("COST_RevenueAccount");
            }
        }
        private global::System.String _COST_RevenueAccount;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_RevenuePrice
        {
            get
            {
                return _COST_RevenuePrice;
            }
            set
            {
                ReportPropertyChanging("COST_RevenuePrice");
                _COST_RevenuePrice = StructuralObject.SetValidValue(value, "COST_RevenuePrice");
                ReportPropertyChanged("COST_RevenuePrice");
            }
        }
        private Nullable<global::System.Decimal> _COST_RevenuePrice;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_RevenueMargin
        {
            get
            {
                return _COST_RevenueMargin;
            }
            set
            {
                ReportPropertyChanging("COST_RevenueMargin");
                _COST_RevenueMargin = StructuralObject.SetValidValue(value, "COST_RevenueMargin");
                ReportPropertyChanged("COST_RevenueMargin");
            }
        }
        private Nullable<global::System.Decimal> _COST_RevenueMargin;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> COST_GoverningPosition
        {
            get
            {
                return _COST_GoverningPosition;
            }
            set
            {
                ReportPropertyChanging("COST_GoverningPosition");
                _COST_GoverningPosition = StructuralObject.SetValidValue(value, "COST_GoverningPosition");
                ReportPropertyChanged("COST_GoverningPosition");
            }
        }
        private Nullable<global::System.Boolean> _COST_GoverningPosition;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Supplier_REF
        {
            get
            {
                return _COST_Supplier_REF;
            }
            set
            {
                ReportPropertyChanging("COST_Supplier_REF");
                _COST_Supplier_REF = StructuralObject.SetValidValue(value, "COST_Supplier_REF");
                ReportPropertyChanged("COST_Supplier_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Supplier_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierReference
        {
            get
            {
                return _COST_SupplierReference;
            }
            set
            {
                ReportPropertyChanging("COST_SupplierReference");
                _COST_SupplierReference = StructuralObject.SetValidValue(value, true, "COST_SupplierReference");
                ReportPropertyChanged("COST_SupplierReference");
            }
        }
        private global::System.String _COST_SupplierReference;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COST_OnStock
        {
            get
            {
                return _COST_OnStock;
            }
            set
            {
                ReportPropertyChanging("COST_OnStock");
                _COST_OnStock = StructuralObject.SetValidValue(value, "COST_OnStock");
                ReportPropertyChanged("COST_OnStock");
            }
        }
        private Nullable<global::System.Int32> _COST_OnStock;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_LastUsed
        {
            get
            {
                return _COST_LastUsed;
            }
            set
            {
                ReportPropertyChanging("COST_LastUsed");
                _COST_LastUsed = StructuralObject.SetValidValue(value, "COST_LastUsed");
                ReportPropertyChanged("COST_LastUsed");
            }
        }
        private Nullable<global::System.DateTime> _COST_LastUsed;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_OrderDate
        {
            get
            {
                return _COST_OrderDate;
            }
            set
            {
                ReportPropertyChanging("COST_OrderDate");
                _COST_OrderDate = StructuralObject.SetValidValue(value, "COST_OrderDate");
                ReportPropertyChanged("COST_OrderDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_OrderDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Container
        {
            get
            {
                return _COST_Container;
            }
            set
            {
                ReportPropertyChanging("COST_Container");
                _COST_Container = StructuralObject.SetValidValue(value, true, "COST_Container");
                ReportPropertyChanged("COST_Container");
            }
        }
        private global::System.String _COST_Container;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_Percentage
        {
            get
            {
                return _COST_Percentage;
            }
            set
            {
                ReportPropertyChanging("COST_Percentage");
                _COST_Percentage = StructuralObject.SetValidValue(value, "COST_Percentage");
                ReportPropertyChanged("COST_Percentage");
            }
        }
        private Nullable<global::System.Decimal> _COST_Percentage;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Charge
        {
            get
            {
                return _COST_Charge;
            }
            set
            {
                ReportPropertyChanging("COST_Charge");
                _COST_Charge = StructuralObject.SetValidValue(value, true, "COST_Charge");
                ReportPropertyChanged("COST_Charge");
            }
        }
        private global::System.String _COST_Charge;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_InletMeasurement
        {
            get
            {
                return _COST_InletMeasurement;
            }
            set
            {
                ReportPropertyChanging("COST_InletMeasurement");
                _COST_InletMeasurement = StructuralObject.SetValidValue(value, "COST_InletMeasurement");
                ReportPropertyChanged("COST_InletMeasurement");
            }
        }
        private Nullable<global::System.Decimal> _COST_InletMeasurement;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_DurableIsDate
        {
            get
            {
                return _COST_DurableIsDate;
            }
            set
            {
                ReportPropertyChanging("COST_DurableIsDate");
                _COST_DurableIsDate = StructuralObject.SetValidValue(value, "COST_DurableIsDate");
                ReportPropertyChanged("COST_DurableIsDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_DurableIsDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_DurableToDate
        {
            get
            {
                return _COST_DurableToDate;
            }
            set
            {
                ReportPropertyChanging("COST_DurableToDate");
                _COST_DurableToDate = StructuralObject.SetValidValue(value, "COST_DurableToDate");
                ReportPropertyChanged("COST_DurableToDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_DurableToDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_PotLifeIs
        {
            get
            {
                return _COST_PotLifeIs;
            }
            set
            {
                ReportPropertyChanging("COST_PotLifeIs");
                _COST_PotLifeIs = StructuralObject.SetValidValue(value, true, "COST_PotLifeIs");
                ReportPropertyChanged("COST_PotLifeIs");
            }
        }
        private global::System.String _COST_PotLifeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_PotlifeTo
        {
            get
            {
                return _COST_PotlifeTo;
            }
            set
            {
                ReportPropertyChanging("COST_PotlifeTo");
                _COST_PotlifeTo = StructuralObject.SetValidValue(value, true, "COST_PotlifeTo");
                ReportPropertyChanged("COST_PotlifeTo");
            }
        }
        private global::System.String _COST_PotlifeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MatDurableIs
        {
            get
            {
                return _COST_MatDurableIs;
            }
            set
            {
                ReportPropertyChanging("COST_MatDurableIs");
                _COST_MatDurableIs = StructuralObject.SetValidValue(value, "COST_MatDurableIs");
                ReportPropertyChanged("COST_MatDurableIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_MatDurableIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MatDurableTo
        {
            get
            {
                return _COST_MatDurableTo;
            }
            set
            {
                ReportPropertyChanging("COST_MatDurableTo");
                _COST_MatDurableTo = StructuralObject.SetValidValue(value, "COST_MatDurableTo");
                ReportPropertyChanged("COST_MatDurableTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_MatDurableTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ResinVolumeIs
        {
            get
            {
                return _COST_ResinVolumeIs;
            }
            set
            {
                ReportPropertyChanging("COST_ResinVolumeIs");
                _COST_ResinVolumeIs = StructuralObject.SetValidValue(value, "COST_ResinVolumeIs");
                ReportPropertyChanged("COST_ResinVolumeIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_ResinVolumeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ResinVolumeTo
        {
            get
            {
                return _COST_ResinVolumeTo;
            }
            set
            {
                ReportPropertyChanging("COST_ResinVolumeTo");
                _COST_ResinVolumeTo = StructuralObject.SetValidValue(value, "COST_ResinVolumeTo");
                ReportPropertyChanged("COST_ResinVolumeTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_ResinVolumeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MixRatioIs
        {
            get
            {
                return _COST_MixRatioIs;
            }
            set
            {
                ReportPropertyChanging("COST_MixRatioIs");
                _COST_MixRatioIs = StructuralObject.SetValidValue(value, "COST_MixRatioIs");
                ReportPropertyChanged("COST_MixRatioIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_MixRatioIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MixRatioTo
        {
            get
            {
                return _COST_MixRatioTo;
            }
            set
            {
                ReportPropertyChanging("COST_MixRatioTo");
                _COST_MixRatioTo = StructuralObject.SetValidValue(value, "COST_MixRatioTo");
                ReportPropertyChanged("COST_MixRatioTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_MixRatioTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MixTimeIs
        {
            get
            {
                return _COST_MixTimeIs;
            }
            set
            {
                ReportPropertyChanging("COST_MixTimeIs");
                _COST_MixTimeIs = StructuralObject.SetValidValue(value, "COST_MixTimeIs");
                ReportPropertyChanged("COST_MixTimeIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_MixTimeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MixTimeTo
        {
            get
            {
                return _COST_MixTimeTo;
            }
            set
            {
                ReportPropertyChanging("COST_MixTimeTo");
                _COST_MixTimeTo = StructuralObject.SetValidValue(value, "COST_MixTimeTo");
                ReportPropertyChanged("COST_MixTimeTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_MixTimeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_StorageTempIs
        {
            get
            {
                return _COST_StorageTempIs;
            }
            set
            {
                ReportPropertyChanging("COST_StorageTempIs");
                _COST_StorageTempIs = StructuralObject.SetValidValue(value, "COST_StorageTempIs");
                ReportPropertyChanged("COST_StorageTempIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_StorageTempIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_StorageTempTo
        {
            get
            {
                return _COST_StorageTempTo;
            }
            set
            {
                ReportPropertyChanging("COST_StorageTempTo");
                _COST_StorageTempTo = StructuralObject.SetValidValue(value, "COST_StorageTempTo");
                ReportPropertyChanged("COST_StorageTempTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_StorageTempTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_SoilTempIs
        {
            get
            {
                return _COST_SoilTempIs;
            }
            set
            {
                ReportPropertyChanging("COST_SoilTempIs");
                _COST_SoilTempIs = StructuralObject.SetValidValue(value, "COST_SoilTempIs");
                ReportPropertyChanged("COST_SoilTempIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_SoilTempIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_SoilTempTo
        {
            get
            {
                return _COST_SoilTempTo;
            }
            set
            {
                ReportPropertyChanging("COST_SoilTempTo");
                _COST_SoilTempTo = StructuralObject.SetValidValue(value, "COST_SoilTempTo");
                ReportPropertyChanged("COST_SoilTempTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_SoilTempTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MatTempIs
        {
            get
            {
                return _COST_MatTempIs;
            }
            set
            {
                ReportPropertyChanging("COST_MatTempIs");
                _COST_MatTempIs = StructuralObject.SetValidValue(value, "COST_MatTempIs");
                ReportPropertyChanged("COST_MatTempIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_MatTempIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_MatTempTo
        {
            get
            {
                return _COST_MatTempTo;
            }
            set
            {
                ReportPropertyChanging("COST_MatTempTo");
                _COST_MatTempTo = StructuralObject.SetValidValue(value, "COST_MatTempTo");
                ReportPropertyChanged("COST_MatTempTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_MatTempTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_TempProcessIs
        {
            get
            {
                return _COST_TempProcessIs;
            }
            set
            {
                ReportPropertyChanging("COST_TempProcessIs");
                _COST_TempProcessIs = StructuralObject.SetValidValue(value, "COST_TempProcessIs");
                ReportPropertyChanged("COST_TempProcessIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_TempProcessIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_TempProcessTo
        {
            get
            {
                return _COST_TempProcessTo;
            }
            set
            {
                ReportPropertyChanging("COST_TempProcessTo");
                _COST_TempProcessTo = StructuralObject.SetValidValue(value, "COST_TempProcessTo");
                ReportPropertyChanged("COST_TempProcessTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_TempProcessTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ChannelTempIs
        {
            get
            {
                return _COST_ChannelTempIs;
            }
            set
            {
                ReportPropertyChanging("COST_ChannelTempIs");
                _COST_ChannelTempIs = StructuralObject.SetValidValue(value, "COST_ChannelTempIs");
                ReportPropertyChanged("COST_ChannelTempIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_ChannelTempIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ChannelTempTo
        {
            get
            {
                return _COST_ChannelTempTo;
            }
            set
            {
                ReportPropertyChanging("COST_ChannelTempTo");
                _COST_ChannelTempTo = StructuralObject.SetValidValue(value, "COST_ChannelTempTo");
                ReportPropertyChanged("COST_ChannelTempTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_ChannelTempTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProcTimeIs
        {
            get
            {
                return _COST_ProcTimeIs;
            }
            set
            {
                ReportPropertyChanging("COST_ProcTimeIs");
                _COST_ProcTimeIs = StructuralObject.SetValidValue(value, true, "COST_ProcTimeIs");
                ReportPropertyChanged("COST_ProcTimeIs");
            }
        }
        private global::System.String _COST_ProcTimeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_ProcTimeTo
        {
            get
            {
                return _COST_ProcTimeTo;
            }
            set
            {
                ReportPropertyChanging("COST_ProcTimeTo");
                _COST_ProcTimeTo = StructuralObject.SetValidValue(value, true, "COST_ProcTimeTo");
                ReportPropertyChanged("COST_ProcTimeTo");
            }
        }
        private global::System.String _COST_ProcTimeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_HardenTimeIs
        {
            get
            {
                return _COST_HardenTimeIs;
            }
            set
            {
                ReportPropertyChanging("COST_HardenTimeIs");
                _COST_HardenTimeIs = StructuralObject.SetValidValue(value, true, "COST_HardenTimeIs");
                ReportPropertyChanged("COST_HardenTimeIs");
            }
        }
        private global::System.String _COST_HardenTimeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_HardenTimeTo
        {
            get
            {
                return _COST_HardenTimeTo;
            }
            set
            {
                ReportPropertyChanging("COST_HardenTimeTo");
                _COST_HardenTimeTo = StructuralObject.SetValidValue(value, true, "COST_HardenTimeTo");
                ReportPropertyChanged("COST_HardenTimeTo");
            }
        }
        private global::System.String _COST_HardenTimeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DockPressureIs
        {
            get
            {
                return _COST_DockPressureIs;
            }
            set
            {
                ReportPropertyChanging("COST_DockPressureIs");
                _COST_DockPressureIs = StructuralObject.SetValidValue(value, "COST_DockPressureIs");
                ReportPropertyChanged("COST_DockPressureIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_DockPressureIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DockPressureTo
        {
            get
            {
                return _COST_DockPressureTo;
            }
            set
            {
                ReportPropertyChanging("COST_DockPressureTo");
                _COST_DockPressureTo = StructuralObject.SetValidValue(value, "COST_DockPressureTo");
                ReportPropertyChanged("COST_DockPressureTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_DockPressureTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ProcPressureIs
        {
            get
            {
                return _COST_ProcPressureIs;
            }
            set
            {
                ReportPropertyChanging("COST_ProcPressureIs");
                _COST_ProcPressureIs = StructuralObject.SetValidValue(value, "COST_ProcPressureIs");
                ReportPropertyChanged("COST_ProcPressureIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_ProcPressureIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_ProcPressureTo
        {
            get
            {
                return _COST_ProcPressureTo;
            }
            set
            {
                ReportPropertyChanging("COST_ProcPressureTo");
                _COST_ProcPressureTo = StructuralObject.SetValidValue(value, "COST_ProcPressureTo");
                ReportPropertyChanged("COST_ProcPressureTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_ProcPressureTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_InstallPressureIs
        {
            get
            {
                return _COST_InstallPressureIs;
            }
            set
            {
                ReportPropertyChanging("COST_InstallPressureIs");
                _COST_InstallPressureIs = StructuralObject.SetValidValue(value, "COST_InstallPressureIs");
                ReportPropertyChanged("COST_InstallPressureIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_InstallPressureIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_InstallPressureTo
        {
            get
            {
                return _COST_InstallPressureTo;
            }
            set
            {
                ReportPropertyChanging("COST_InstallPressureTo");
                _COST_InstallPressureTo = StructuralObject.SetValidValue(value, "COST_InstallPressureTo");
                ReportPropertyChanged("COST_InstallPressureTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_InstallPressureTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_WorkPressureIs
        {
            get
            {
                return _COST_WorkPressureIs;
            }
            set
            {
                ReportPropertyChanging("COST_WorkPressureIs");
                _COST_WorkPressureIs = StructuralObject.SetValidValue(value, "COST_WorkPressureIs");
                ReportPropertyChanged("COST_WorkPressureIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_WorkPressureIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_WorkPressureTo
        {
            get
            {
                return _COST_WorkPressureTo;
            }
            set
            {
                ReportPropertyChanging("COST_WorkPressureTo");
                _COST_WorkPressureTo = StructuralObject.SetValidValue(value, "COST_WorkPressureTo");
                ReportPropertyChanged("COST_WorkPressureTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_WorkPressureTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_OverlappIs
        {
            get
            {
                return _COST_OverlappIs;
            }
            set
            {
                ReportPropertyChanging("COST_OverlappIs");
                _COST_OverlappIs = StructuralObject.SetValidValue(value, "COST_OverlappIs");
                ReportPropertyChanged("COST_OverlappIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_OverlappIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_OverlappTo
        {
            get
            {
                return _COST_OverlappTo;
            }
            set
            {
                ReportPropertyChanging("COST_OverlappTo");
                _COST_OverlappTo = StructuralObject.SetValidValue(value, "COST_OverlappTo");
                ReportPropertyChanged("COST_OverlappTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_OverlappTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DrumDistanceIs
        {
            get
            {
                return _COST_DrumDistanceIs;
            }
            set
            {
                ReportPropertyChanging("COST_DrumDistanceIs");
                _COST_DrumDistanceIs = StructuralObject.SetValidValue(value, "COST_DrumDistanceIs");
                ReportPropertyChanged("COST_DrumDistanceIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_DrumDistanceIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DrumDistanceTo
        {
            get
            {
                return _COST_DrumDistanceTo;
            }
            set
            {
                ReportPropertyChanging("COST_DrumDistanceTo");
                _COST_DrumDistanceTo = StructuralObject.SetValidValue(value, "COST_DrumDistanceTo");
                ReportPropertyChanged("COST_DrumDistanceTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_DrumDistanceTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_VacuumIs
        {
            get
            {
                return _COST_VacuumIs;
            }
            set
            {
                ReportPropertyChanging("COST_VacuumIs");
                _COST_VacuumIs = StructuralObject.SetValidValue(value, "COST_VacuumIs");
                ReportPropertyChanged("COST_VacuumIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_VacuumIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_VacuumTo
        {
            get
            {
                return _COST_VacuumTo;
            }
            set
            {
                ReportPropertyChanging("COST_VacuumTo");
                _COST_VacuumTo = StructuralObject.SetValidValue(value, "COST_VacuumTo");
                ReportPropertyChanged("COST_VacuumTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_VacuumTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_HeatingTimeIs
        {
            get
            {
                return _COST_HeatingTimeIs;
            }
            set
            {
                ReportPropertyChanging("COST_HeatingTimeIs");
                _COST_HeatingTimeIs = StructuralObject.SetValidValue(value, "COST_HeatingTimeIs");
                ReportPropertyChanged("COST_HeatingTimeIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_HeatingTimeIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_HeatingTimeTo
        {
            get
            {
                return _COST_HeatingTimeTo;
            }
            set
            {
                ReportPropertyChanging("COST_HeatingTimeTo");
                _COST_HeatingTimeTo = StructuralObject.SetValidValue(value, "COST_HeatingTimeTo");
                ReportPropertyChanged("COST_HeatingTimeTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_HeatingTimeTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_TractionIs
        {
            get
            {
                return _COST_TractionIs;
            }
            set
            {
                ReportPropertyChanging("COST_TractionIs");
                _COST_TractionIs = StructuralObject.SetValidValue(value, "COST_TractionIs");
                ReportPropertyChanged("COST_TractionIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_TractionIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_TractionTo
        {
            get
            {
                return _COST_TractionTo;
            }
            set
            {
                ReportPropertyChanging("COST_TractionTo");
                _COST_TractionTo = StructuralObject.SetValidValue(value, "COST_TractionTo");
                ReportPropertyChanged("COST_TractionTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_TractionTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_HumidityIs
        {
            get
            {
                return _COST_HumidityIs;
            }
            set
            {
                ReportPropertyChanging("COST_HumidityIs");
                _COST_HumidityIs = StructuralObject.SetValidValue(value, "COST_HumidityIs");
                ReportPropertyChanged("COST_HumidityIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_HumidityIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_HumidityTo
        {
            get
            {
                return _COST_HumidityTo;
            }
            set
            {
                ReportPropertyChanging("COST_HumidityTo");
                _COST_HumidityTo = StructuralObject.SetValidValue(value, "COST_HumidityTo");
                ReportPropertyChanged("COST_HumidityTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_HumidityTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_RoughnessIs
        {
            get
            {
                return _COST_RoughnessIs;
            }
            set
            {
                ReportPropertyChanging("COST_RoughnessIs");
                _COST_RoughnessIs = StructuralObject.SetValidValue(value, "COST_RoughnessIs");
                ReportPropertyChanged("COST_RoughnessIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_RoughnessIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_RoughnessTo
        {
            get
            {
                return _COST_RoughnessTo;
            }
            set
            {
                ReportPropertyChanging("COST_RoughnessTo");
                _COST_RoughnessTo = StructuralObject.SetValidValue(value, "COST_RoughnessTo");
                ReportPropertyChanged("COST_RoughnessTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_RoughnessTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_SurfaceSolidityIs
        {
            get
            {
                return _COST_SurfaceSolidityIs;
            }
            set
            {
                ReportPropertyChanging("COST_SurfaceSolidityIs");
                _COST_SurfaceSolidityIs = StructuralObject.SetValidValue(value, "COST_SurfaceSolidityIs");
                ReportPropertyChanged("COST_SurfaceSolidityIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_SurfaceSolidityIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_SurfaceSolidityTo
        {
            get
            {
                return _COST_SurfaceSolidityTo;
            }
            set
            {
                ReportPropertyChanging("COST_SurfaceSolidityTo");
                _COST_SurfaceSolidityTo = StructuralObject.SetValidValue(value, "COST_SurfaceSolidityTo");
                ReportPropertyChanged("COST_SurfaceSolidityTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_SurfaceSolidityTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DocuMatCheckIs
        {
            get
            {
                return _COST_DocuMatCheckIs;
            }
            set
            {
                ReportPropertyChanging("COST_DocuMatCheckIs");
                _COST_DocuMatCheckIs = StructuralObject.SetValidValue(value, true, "COST_DocuMatCheckIs");
                ReportPropertyChanged("COST_DocuMatCheckIs");
            }
        }
        private global::System.String _COST_DocuMatCheckIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DokuMatCheckTo
        {
            get
            {
                return _COST_DokuMatCheckTo;
            }
            set
            {
                ReportPropertyChanging("COST_DokuMatCheckTo");
                _COST_DokuMatCheckTo = StructuralObject.SetValidValue(value, true, "COST_DokuMatCheckTo");
                ReportPropertyChanged("COST_DokuMatCheckTo");
            }
        }
        private global::System.String _COST_DokuMatCheckTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DocuTempIs
        {
            get
            {
                return _COST_DocuTempIs;
            }
            set
            {
                ReportPropertyChanging("COST_DocuTempIs");
                _COST_DocuTempIs = StructuralObject.SetValidValue(value, "COST_DocuTempIs");
                ReportPropertyChanged("COST_DocuTempIs");
            }
        }
        private Nullable<global::System.Decimal> _COST_DocuTempIs;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DocuTempTo
        {
            get
            {
                return _COST_DocuTempTo;
            }
            set
            {
                ReportPropertyChanging("COST_DocuTempTo");
                _COST_DocuTempTo = StructuralObject.SetValidValue(value, "COST_DocuTempTo");
                ReportPropertyChanged("COST_DocuTempTo");
            }
        }
        private Nullable<global::System.Decimal> _COST_DocuTempTo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_StateRecord
        {
            get
            {
                return _COST_StateRecord;
            }
            set
            {
                ReportPropertyChanging("COST_StateRecord");
                _COST_StateRecord = StructuralObject.SetValidValue(value, "COST_StateRecord");
                ReportPropertyChanged("COST_StateRecord");
            }
        }
        private Nullable<global::System.Decimal> _COST_StateRecord;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierDelivered
        {
            get
            {
                return _COST_SupplierDelivered;
            }
            set
            {
                ReportPropertyChanging("COST_SupplierDelivered");
                _COST_SupplierDelivered = StructuralObject.SetValidValue(value, true, "COST_SupplierDelivered");
                ReportPropertyChanged("COST_SupplierDelivered");
            }
        }
        private global::System.String _COST_SupplierDelivered;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_DeliveryNote
        {
            get
            {
                return _COST_DeliveryNote;
            }
            set
            {
                ReportPropertyChanging("COST_DeliveryNote");
                _COST_DeliveryNote = StructuralObject.SetValidValue(value, true, "COST_DeliveryNote");
                ReportPropertyChanged("COST_DeliveryNote");
            }
        }
        private global::System.String _COST_DeliveryNote;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_DeliveryDate
        {
            get
            {
                return _COST_DeliveryDate;
            }
            set
            {
                ReportPropertyChanging("COST_DeliveryDate");
                _COST_DeliveryDate = StructuralObject.SetValidValue(value, "COST_DeliveryDate");
                ReportPropertyChanged("COST_DeliveryDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_DeliveryDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_DeliveryQuantity
        {
            get
            {
                return _COST_DeliveryQuantity;
            }
            set
            {
                ReportPropertyChanging("COST_DeliveryQuantity");
                _COST_DeliveryQuantity = StructuralObject.SetValidValue(value, "COST_DeliveryQuantity");
                ReportPropertyChanged("COST_DeliveryQuantity");
            }
        }
        private Nullable<global::System.Decimal> _COST_DeliveryQuantity;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_SupplierRemoved
        {
            get
            {
                return _COST_SupplierRemoved;
            }
            set
            {
                ReportPropertyChanging("COST_SupplierRemoved");
                _COST_SupplierRemoved = StructuralObject.SetValidValue(value, true, "COST_SupplierRemoved");
                ReportPropertyChanged("COST_SupplierRemoved");
            }
        }
        private global::System.String _COST_SupplierRemoved;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_RemoveNote
        {
            get
            {
                return _COST_RemoveNote;
            }
            set
            {
                ReportPropertyChanging("COST_RemoveNote");
                _COST_RemoveNote = StructuralObject.SetValidValue(value, true, "COST_RemoveNote");
                ReportPropertyChanged("COST_RemoveNote");
            }
        }
        private global::System.String _COST_RemoveNote;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_RemoveDate
        {
            get
            {
                return _COST_RemoveDate;
            }
            set
            {
                ReportPropertyChanging("COST_RemoveDate");
                _COST_RemoveDate = StructuralObject.SetValidValue(value, "COST_RemoveDate");
                ReportPropertyChanged("COST_RemoveDate");
            }
        }
        private Nullable<global::System.DateTime> _COST_RemoveDate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_RemoveQuantity
        {
            get
            {
                return _COST_RemoveQuantity;
            }
            set
            {
                ReportPropertyChanging("COST_RemoveQuantity");
                _COST_RemoveQuantity = StructuralObject.SetValidValue(value, "COST_RemoveQuantity");
                ReportPropertyChanged("COST_RemoveQuantity");
            }
        }
        private Nullable<global::System.Decimal> _COST_RemoveQuantity;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_DoMillCut
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 1); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 1, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_GWEntry
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 2); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 2, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_PackingOK
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 3); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 3, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_PrepareSoil
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 4); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 4, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_ManufacturerResin
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 5); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 5, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_DoUVCheck
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 6); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 6, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_Calibration
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 7); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 7, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_DisposeCondensate
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 8); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 8, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_VisualInspection
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 9); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 9, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_FixPoints
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 10); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 10, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_PackageIntact
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 11); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 11, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_RepairDefects
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 12); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 12, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_RepairCorrosion
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 13); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 13, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_WaterSaturation
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 14); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 14, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_BondingBridge
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 15); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 15, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_LightBackgnd
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 16); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 16, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_DoAfterCare
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 17); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 17, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_TensileStrength
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 18); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 18, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Nullable<bool> V_COST_DoGrinding
        {
            get { return TORLATIX.Core.CoreLib.BitTest(COST_Control, 19); }
            set { COST_Control = TORLATIX.Core.CoreLib.BitCopy(COST_Control, 19, value); }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> COST_Control
        {
            get
            {
                return _COST_Control;
            }
            set
            {
                ReportPropertyChanging("COST_Control");
                _COST_Control = StructuralObject.SetValidValue(value, "COST_Control");
                ReportPropertyChanged("COST_Control");
            }
        }
        private Nullable<global::System.Int64> _COST_Control;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Equipment_REF
        {
            get
            {
                return _COST_Equipment_REF;
            }
            set
            {
                ReportPropertyChanging("COST_Equipment_REF");
                _COST_Equipment_REF = StructuralObject.SetValidValue(value, "COST_Equipment_REF");
                ReportPropertyChanged("COST_Equipment_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Equipment_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> COST_Operator_REF
        {
            get
            {
                return _COST_Operator_REF;
            }
            set
            {
                ReportPropertyChanging("COST_Operator_REF");
                _COST_Operator_REF = StructuralObject.SetValidValue(value, "COST_Operator_REF");
                ReportPropertyChanged("COST_Operator_REF");
            }
        }
        private Nullable<global::System.Guid> _COST_Operator_REF;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String COST_Memo
        {
            get
            {
                return _COST_Memo;
            }
            set
            {
                ReportPropertyChanging("COST_Memo");
                _COST_Memo = StructuralObject.SetValidValue(value, true, "COST_Memo");
                ReportPropertyChanged("COST_Memo");
            }
        }
        private global::System.String _COST_Memo;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_HardenTimeStart
        {
            get
            {
                return _COST_HardenTimeStart;
            }
            set
            {
                ReportPropertyChanging("COST_HardenTimeStart");
                _COST_HardenTimeStart = StructuralObject.SetValidValue(value, "COST_HardenTimeStart");
                ReportPropertyChanged("COST_HardenTimeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_HardenTimeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_HardenTimeEnd
        {
            get
            {
                return _COST_HardenTimeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_HardenTimeEnd");
                _COST_HardenTimeEnd = StructuralObject.SetValidValue(value, "COST_HardenTimeEnd");
                ReportPropertyChanged("COST_HardenTimeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_HardenTimeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_ProcTimeStart
        {
            get
            {
                return _COST_ProcTimeStart;
            }
            set
            {
                ReportPropertyChanging("COST_ProcTimeStart");
                _COST_ProcTimeStart = StructuralObject.SetValidValue(value, "COST_ProcTimeStart");
                ReportPropertyChanged("COST_ProcTimeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_ProcTimeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_ProcTimeEnd
        {
            get
            {
                return _COST_ProcTimeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_ProcTimeEnd");
                _COST_ProcTimeEnd = StructuralObject.SetValidValue(value, "COST_ProcTimeEnd");
                ReportPropertyChanged("COST_ProcTimeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_ProcTimeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_MixTimeStart
        {
            get
            {
                return _COST_MixTimeStart;
            }
            set
            {
                ReportPropertyChanging("COST_MixTimeStart");
                _COST_MixTimeStart = StructuralObject.SetValidValue(value, "COST_MixTimeStart");
                ReportPropertyChanged("COST_MixTimeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_MixTimeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_MixTimeEnd
        {
            get
            {
                return _COST_MixTimeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_MixTimeEnd");
                _COST_MixTimeEnd = StructuralObject.SetValidValue(value, "COST_MixTimeEnd");
                ReportPropertyChanged("COST_MixTimeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_MixTimeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_PotLifeStart
        {
            get
            {
                return _COST_PotLifeStart;
            }
            set
            {
                ReportPropertyChanging("COST_PotLifeStart");
                _COST_PotLifeStart = StructuralObject.SetValidValue(value, "COST_PotLifeStart");
                ReportPropertyChanged("COST_PotLifeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_PotLifeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_PotLifeEnd
        {
            get
            {
                return _COST_PotLifeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_PotLifeEnd");
                _COST_PotLifeEnd = StructuralObject.SetValidValue(value, "COST_PotLifeEnd");
                ReportPropertyChanged("COST_PotLifeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_PotLifeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_HeatingTimeStart
        {
            get
            {
                return _COST_HeatingTimeStart;
            }
            set
            {
                ReportPropertyChanging("COST_HeatingTimeStart");
                _COST_HeatingTimeStart = StructuralObject.SetValidValue(value, "COST_HeatingTimeStart");
                ReportPropertyChanged("COST_HeatingTimeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_HeatingTimeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_HeatingTimeEnd
        {
            get
            {
                return _COST_HeatingTimeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_HeatingTimeEnd");
                _COST_HeatingTimeEnd = StructuralObject.SetValidValue(value, "COST_HeatingTimeEnd");
                ReportPropertyChanged("COST_HeatingTimeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_HeatingTimeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_SiteTimeStart
        {
            get
            {
                return _COST_SiteTimeStart;
            }
            set
            {
                ReportPropertyChanging("COST_SiteTimeStart");
                _COST_SiteTimeStart = StructuralObject.SetValidValue(value, "COST_SiteTimeStart");
                ReportPropertyChanged("COST_SiteTimeStart");
            }
        }
        private Nullable<global::System.DateTime> _COST_SiteTimeStart;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_SiteTimeEnd
        {
            get
            {
                return _COST_SiteTimeEnd;
            }
            set
            {
                ReportPropertyChanging("COST_SiteTimeEnd");
                _COST_SiteTimeEnd = StructuralObject.SetValidValue(value, "COST_SiteTimeEnd");
                ReportPropertyChanged("COST_SiteTimeEnd");
            }
        }
        private Nullable<global::System.DateTime> _COST_SiteTimeEnd;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> COST_SortOrder
        {
            get
            {
                return _COST_SortOrder;
            }
            set
            {
                ReportPropertyChanging("COST_SortOrder");
                _COST_SortOrder = StructuralObject.SetValidValue(value, "COST_SortOrder");
                ReportPropertyChanged("COST_SortOrder");
            }
        }
        private Nullable<global::System.Int32> _COST_SortOrder;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Decimal> COST_SysData
        {
            get
            {
                return _COST_SysData;
            }
            set
            {
                ReportPropertyChanging("COST_SysData");
                _COST_SysData = StructuralObject.SetValidValue(value, "COST_SysData");
                ReportPropertyChanged("COST_SysData");
            }
        }
        private Nullable<global::System.Decimal> _COST_SysData;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_Deleted
        {
            get
            {
                return _COST_Deleted;
            }
            set
            {
                ReportPropertyChanging("COST_Deleted");
                _COST_Deleted = StructuralObject.SetValidValue(value, "COST_Deleted");
                ReportPropertyChanged("COST_Deleted");
            }
        }
        private Nullable<global::System.DateTime> _COST_Deleted;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.DateTime> COST_TimeStamp
        {
            get
            {
                return _COST_TimeStamp;
            }
            set
            {
                ReportPropertyChanging("COST_TimeStamp");
                _COST_TimeStamp = StructuralObject.SetValidValue(value, "COST_TimeStamp");
                ReportPropertyChanged("COST_TimeStamp");
            }
        }
        private Nullable<global::System.DateTime> _COST_TimeStamp;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("WCUSERModel", "FK_JOBPOSCOST_JOBPOS", "JOBPOS")]
        public JOBPOS JOBPOS
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOS").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOS").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<JOBPOS> JOBPOSReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOS");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<JOBPOS>("WCUSERModel.FK_JOBPOSCOST_JOBPOS", "JOBPOS", value);
                }
            }
        }

        #endregion
        #region VSTS_2874
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public System.DateTime? TimeStamp
        {
            get
            {
                return COST_TimeStamp;
            }
            set
            {
                COST_TimeStamp = value;
            }
        }


        #endregion

    }
}

#pragma warning restore 1591
