/*
 * Wraps the JOBINVCOST entity in BaseObjects<JobInvCost, JOBINVCOST> with no logic of its own:
 * constructors forward to the base class and one static method forwards paged listing. Unlike its
 * sibling wrappers, it has no constructor that fills in a new row and no lookup or delete helper.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Data.EF;
using System.ServiceModel;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Business
{
	[Serializable]
	[DataContract(IsReference = true)]
	[DefaultProperty("Name")]
	public sealed class JobInvCost : BaseObjects<JobInvCost, JOBINVCOST>
	{
		/// <summary>
		/// These constants hold JOBINVCOST column names as strings, each value matching its
		/// constant's name in the entity's own casing, for example COST_VATRATE is "COST_VATRate".
		/// Keep them in step with the entity if a column is renamed.
		/// </summary>
		public const string COST_PK = "COST_PK";
		public const string COST_JOBINVPOS_FK = "COST_JobInvPos_FK";
		public const string COST_KEY = "COST_Key";
		public const string COST_TYPE = "COST_Type";
		public const string COST_POSITION = "COST_Position";
		public const string COST_PRODUCTGROUP = "COST_ProductGroup";
		public const string COST_ITEMNO = "COST_ItemNo";
		public const string COST_TEXT1 = "COST_Text1";
		public const string COST_TEXT2 = "COST_Text2";
		public const string COST_TEXT3 = "COST_Text3";
		public const string COST_PURCHASEPRICE = "COST_PurchasePrice";
		public const string COST_PURCHASEDATE = "COST_PurchaseDate";
		public const string COST_QUANTITY1 = "COST_Quantity1";
		public const string COST_QUANTITY2 = "COST_Quantity2";
		public const string COST_UNIT = "COST_Unit";
		public const string COST_PRICE1 = "COST_Price1";
		public const string COST_PRICE2 = "COST_Price2";
		public const string COST_VATRATE = "COST_VATRate";
		public const string COST_STATUS = "COST_Status";
		public const string COST_DISCOUNT = "COST_Discount";
		public const string COST_FIXEDPRICE = "COST_FixedPrice";
		public const string COST_WITHEASYOFUSE = "COST_WithEasyOfUse";
		public const string COST_CARRIAGEPAID = "COST_CarriagePaid";
		public const string COST_REVENUEACCOUNT = "COST_RevenueAccount";
		public const string COST_REVENUEPRICE = "COST_RevenuePrice";
		public const string COST_REVENUEMARGIN = "COST_RevenueMargin";
		public const string COST_GOVERNINGPOSITION = "COST_GoverningPosition";
		public const string COST_SUPPLIER_REF = "COST_Supplier_REF";
		public const string COST_SUPPLIERREFERENCE = "COST_SupplierReference";
		public const string COST_ONSTOCK = "COST_OnStock";
		public const string COST_LASTUSED = "COST_LastUsed";
		public const string COST_ORDERDATE = "COST_OrderDate";
		public const string COST_EQUIPMENT_REF = "COST_Equipment_REF";
		public const string COST_OPERATOR_REF = "COST_Operator_REF";
		public const string COST_MEMO = "COST_Memo";
		public const string COST_SORTORDER = "COST_SortOrder";
		public const string COST_SYSDATA = "COST_SysData";
		public const string COST_DELETED = "COST_Deleted";
		public const string COST_TIMESTAMP = "COST_TimeStamp";		  
		/// <summary>
		/// Each constructor passes its argument (nothing, one entity, an entity array, or an
		/// exception) to the matching base constructor, so any setup or error handling comes from
		/// BaseObjects.
		/// </summary>
		public JobInvCost() : base()
		{}

		public JobInvCost(JOBINVCOST obj) : base(obj)
		{}

		public JobInvCost(JOBINVCOST[] obj) : base(obj)
		{}

		public JobInvCost(Exception err) : base(err)
		{}

		/// <summary>
		/// Returns a page of JOBINVCOST rows through the inherited GetObjects, with criteria and
		/// orderBy as given and skip/take choosing the window.
		/// </summary>
		public static JOBINVCOST[] JOBINVCOSTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{
			return GetObjects(ent, criteria, orderBy, skip, take);
		}
	}
}
