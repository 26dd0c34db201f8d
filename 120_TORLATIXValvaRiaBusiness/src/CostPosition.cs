namespace TORLATIX.ValvaRia.Business
{
    using TORLATIX.ValvaRia.Data.EF;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.SqlServerCe;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;

    /// <summary>
    /// Record type for cost positions. All loading, paging and deletion comes from BaseObjects,
    /// which works on COSTPOS entities, so this class only adds column names and a typed query.
    /// </summary>
    [Serializable, DataContract, System.ComponentModel.DefaultProperty("Name")]
    public sealed class CostPosition : BaseObjects<CostPosition, COSTPOS>
    {
        #region Properties
        /// <summary>
        /// Each value is a COSTPOS column name spelled exactly as in the model, including case.
        /// These are plain strings, so the compiler does not catch a renamed column, and the
        /// constant has to be changed by hand.
        /// </summary>
        public const string CP_PK = "CP_PK";
        public const string CP_REHAB_FK = "CP_Rehab_FK";
        public const string CP_SINGLEMETHOD_FK = "CP_SingleMethod_FK";
        public const string CP_KEY = "CP_Key";
        public const string CP_TYPE = "CP_Type";
        public const string CP_PRODUCTGROUP = "CP_ProductGroup";
        public const string CP_POSITION = "CP_Position";
        public const string CP_ITEMNO = "CP_ItemNo";
        public const string CP_TEXT1 = "CP_Text1";
        public const string CP_TEXT2 = "CP_Text2";
        public const string CP_TEXT3 = "CP_Text3";
        public const string CP_PURCHASEPRICE = "CP_PurchasePrice";
        public const string CP_PURCHASEDATE = "CP_PurchaseDate";
        public const string CP_QUANTITY1 = "CP_Quantity1";
        public const string CP_QUANTITY2 = "CP_Quantity2";
        public const string CP_QUANTITY3 = "CP_Quantity3";
        public const string CP_UNIT = "CP_Unit";
        public const string CP_PRICE1 = "CP_Price1";
        public const string CP_PRICE2 = "CP_Price2";
        public const string CP_PRICE3 = "CP_Price3";
        public const string CP_VATRATE = "CP_VATRate";
        public const string CP_STATUS = "CP_Status";
        public const string CP_DISCOUNT = "CP_Discount";
        public const string CP_FIXEDPRICE = "CP_FixedPrice";
        public const string CP_REVENUEACCOUNT = "CP_RevenueAccount";
        public const string CP_REVENUEPRICE = "CP_RevenuePrice";
        public const string CP_REVENUEMARGIN = "CP_RevenueMargin";
        public const string CP_GOVERNINGPOSITION = "CP_GoverningPosition";
        public const string CP_SUPPLIER_REF = "CP_Supplier_REF";
        public const string CP_SUPPLIERREFERENCE = "CP_SupplierReference";
        public const string CP_ONSTOCK = "CP_OnStock";
        public const string CP_LASTUSED = "CP_LastUsed";
        public const string CP_ORDERDATE = "CP_OrderDate";
        public const string CP_EQUIPMENT_REF = "CP_Equipment_REF";
        public const string CP_OPERATOR_REF = "CP_Operator_REF";
        public const string CP_MEMO = "CP_Memo";
        public const string CP_SORTORDER = "CP_SortOrder";
        public const string CP_SYSDATA = "CP_SysData";
        public const string CP_DELETED = "CP_Deleted";
        public const string CP_TIMESTAMP = "CP_TimeStamp";
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CostPosition"/> class.
        /// </summary>
        public CostPosition()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostPosition"/> class.
        /// </summary>
        /// <param name="obj">The existing object instance</param>
        public CostPosition(COSTPOS obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Wraps several COSTPOS records in one business object, alongside the single-record and
        /// error constructors.
        /// </summary>
        public CostPosition(COSTPOS[] obj)
            : base(obj)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CostPosition"/> class.
        /// </summary>
        /// <param name="err">The exception</param>
        public CostPosition(Exception err)
            : base(err)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Get an array of objects
        /// </summary>
        /// <param name="ent">ENTITIES</param>
        /// <param name="criteria">The criteria for reading the records, separated by |</param>
        /// <param name="orderBy">The sorting of the records</param>
        /// <param name="skip">Amount of records that are skipped before the next set of records are returned</param>
        /// <param name="take">Maximum amount of records that are returned</param>
        /// <returns>An array of objects</returns>
        public static COSTPOS[] COSTPOSS(WCMETAEntities ent, string criteria, string orderBy, int skip, int take)
        {
            // Paging is left to GetObjects, and criteria, orderBy, skip and take are passed
            // through as given. With pages of 25 rows, the fourth page is skip 75, take 25.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }
        #endregion

    }
}
