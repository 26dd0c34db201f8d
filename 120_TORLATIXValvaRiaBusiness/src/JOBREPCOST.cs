/*
 * Wraps the JOBREPCOST entity in the JobRepCost business class and lists its field names as string
 * constants. The class holds no state or logic of its own. Its constructors hand an entity, an
 * entity array or an exception to the matching BaseObjects constructor, and JOBREPCOSTS forwards a
 * criteria, order and paging request to the inherited GetObjects. Unlike JobInvoice, no
 * constructor here creates a new entity with its own Guid.
 */
using System;
using System.ComponentModel;

using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Generic arguments tie this wrapper to JOBREPCOST, the entity type that JOBREPCOSTS returns.
	/// </summary>
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class JobRepCost : BaseObjects<JobRepCost, JOBREPCOST>
	{
		#region Constants
		/// <summary>
		/// Each constant's value is the entity field name it stands for. Where identifier and value
		/// differ in casing, the value is the spelling to use; for example COST_JOBREPPOS_FK holds
		/// "COST_JobRepPos_FK", the same JobRepPos name that the JobRepPos class uses.
		/// </summary>
		public const string COST_PK = "COST_PK";
		public const string COST_JOBREPPOS_FK = "COST_JobRepPos_FK";
		public const string COST_KEY = "COST_Key";
		public const string COST_TYPE = "COST_Type";
		public const string COST_POSITION = "COST_Position";
		public const string COST_PRODUCTGROUP = "COST_ProductGroup";
		public const string COST_ITEMNO = "COST_ItemNo";
		public const string COST_WORKPROC = "COST_WorkProc";
		/// <summary>
		/// The numbered fields (Text1 to Text3, Quantity1 and 2, Price1 and 2) are separate fields
		/// with one constant each, not an indexed list.
		/// </summary>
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
		public const string COST_CONTAINER = "COST_Container";
		public const string COST_PERCENTAGE = "COST_Percentage";
		public const string COST_CHARGE = "COST_Charge";
		/// <summary>
		/// From here most names come in ...Is and ...To pairs with one constant per half, so each
		/// quantity name maps to two fields that are read and written separately.
		/// </summary>
		public const string COST_INLETMEASUREMENT = "COST_InletMeasurement";
		public const string COST_DURABLEISDATE = "COST_DurableIsDate";
		public const string COST_DURABLETODATE = "COST_DurableToDate";
		public const string COST_POTLIFEIS = "COST_PotLifeIs";
		public const string COST_POTLIFETO = "COST_PotlifeTo";
		public const string COST_MATDURABLEIS = "COST_MatDurableIs";
		public const string COST_MATDURABLETO = "COST_MatDurableTo";
		public const string COST_RESINVOLUMEIS = "COST_ResinVolumeIs";
		public const string COST_RESINVOLUMETO = "COST_ResinVolumeTo";
		public const string COST_MIXRATIOIS = "COST_MixRatioIs";
		public const string COST_MIXRATIOTO = "COST_MixRatioTo";
		public const string COST_MIXTIMEIS = "COST_MixTimeIs";
		public const string COST_MIXTIMETO = "COST_MixTimeTo";
		public const string COST_STORAGETEMPIS = "COST_StorageTempIs";
		public const string COST_STORAGETEMPTO = "COST_StorageTempTo";
		public const string COST_SOILTEMPIS = "COST_SoilTempIs";
		public const string COST_SOILTEMPTO = "COST_SoilTempTo";
		public const string COST_MATTEMPIS = "COST_MatTempIs";
		public const string COST_MATTEMPTO = "COST_MatTempTo";
		public const string COST_TEMPPROCESSIS = "COST_TempProcessIs";
		public const string COST_TEMPPROCESSTO = "COST_TempProcessTo";
		public const string COST_CHANNELTEMPIS = "COST_ChannelTempIs";
		public const string COST_CHANNELTEMPTO = "COST_ChannelTempTo";
		public const string COST_PROCTIMEIS = "COST_ProcTimeIs";
		public const string COST_PROCTIMETO = "COST_ProcTimeTo";
		public const string COST_HARDENTIMEIS = "COST_HardenTimeIs";
		public const string COST_HARDENTIMETO = "COST_HardenTimeTo";
		public const string COST_DOCKPRESSUREIS = "COST_DockPressureIs";
		public const string COST_DOCKPRESSURETO = "COST_DockPressureTo";
		public const string COST_PROCPRESSUREIS = "COST_ProcPressureIs";
		public const string COST_PROCPRESSURETO = "COST_ProcPressureTo";
		public const string COST_INSTALLPRESSUREIS = "COST_InstallPressureIs";
		public const string COST_INSTALLPRESSURETO = "COST_InstallPressureTo";
		public const string COST_WORKPRESSUREIS = "COST_WorkPressureIs";
		public const string COST_WORKPRESSURETO = "COST_WorkPressureTo";
		public const string COST_OVERLAPPIS = "COST_OverlappIs";
		public const string COST_OVERLAPPTO = "COST_OverlappTo";
		public const string COST_DRUMDISTANCEIS = "COST_DrumDistanceIs";
		public const string COST_DRUMDISTANCETO = "COST_DrumDistanceTo";
		public const string COST_VACUUMIS = "COST_VacuumIs";
		public const string COST_VACUUMTO = "COST_VacuumTo";
		public const string COST_HEATINGTIMEIS = "COST_HeatingTimeIs";
		public const string COST_HEATINGTIMETO = "COST_HeatingTimeTo";
		public const string COST_TRACTIONIS = "COST_TractionIs";
		public const string COST_TRACTIONTO = "COST_TractionTo";
		public const string COST_HUMIDITYIS = "COST_HumidityIs";
		public const string COST_HUMIDITYTO = "COST_HumidityTo";
		public const string COST_ROUGHNESSIS = "COST_RoughnessIs";
		public const string COST_ROUGHNESSTO = "COST_RoughnessTo";
		public const string COST_SURFACESOLIDITYIS = "COST_SurfaceSolidityIs";
		public const string COST_SURFACESOLIDITYTO = "COST_SurfaceSolidityTo";
		public const string COST_DOCUMATCHECKIS = "COST_DocuMatCheckIs";
		public const string COST_DOKUMATCHECKTO = "COST_DokuMatCheckTo";
		public const string COST_DOCUTEMPIS = "COST_DocuTempIs";
		public const string COST_DOCUTEMPTO = "COST_DocuTempTo";
		/// <summary>
		/// After the Is/To pairs come single fields for status, discount, pricing and revenue.
		/// </summary>
		public const string COST_STATERECORD = "COST_StateRecord";
		public const string COST_STATUS = "COST_Status";
		public const string COST_DISCOUNT = "COST_Discount";
		public const string COST_FIXEDPRICE = "COST_FixedPrice";
		/// <summary>
		/// COST_WITHEASYOFUSE holds "COST_WithEasyOfUse", while JobRepPos has a similarly worded
		/// POS_WithEasyToUse; the two values are not the same string.
		/// </summary>
		public const string COST_WITHEASYOFUSE = "COST_WithEasyOfUse";
		public const string COST_CARRIAGEPAID = "COST_CarriagePaid";
		public const string COST_REVENUEACCOUNT = "COST_RevenueAccount";
		public const string COST_REVENUEPRICE = "COST_RevenuePrice";
		public const string COST_REVENUEMARGIN = "COST_RevenueMargin";
		public const string COST_GOVERNINGPOSITION = "COST_GoverningPosition";
		/// <summary>
		/// Supplier fields form two parallel groups, delivered and removed, and each group has its
		/// own note, date and quantity field.
		/// </summary>
		public const string COST_SUPPLIER_REF = "COST_Supplier_REF";
		public const string COST_SUPPLIERREFERENCE = "COST_SupplierReference";
		public const string COST_SUPPLIERDELIVERED = "COST_SupplierDelivered";
		public const string COST_DELIVERYNOTE = "COST_DeliveryNote";
		public const string COST_DELIVERYDATE = "COST_DeliveryDate";
		public const string COST_DELIVERYQUANTITY = "COST_DeliveryQuantity";
		public const string COST_SUPPLIERREMOVED = "COST_SupplierRemoved";
		public const string COST_REMOVENOTE = "COST_RemoveNote";
		public const string COST_REMOVEDATE = "COST_RemoveDate";
		public const string COST_REMOVEQUANTITY = "COST_RemoveQuantity";
		public const string COST_ONSTOCK = "COST_OnStock";
		public const string COST_LASTUSED = "COST_LastUsed";
		public const string COST_ORDERDATE = "COST_OrderDate";
		/// <summary>
		/// Equipment and operator are _REF fields like COST_SUPPLIER_REF; the suffix is part of the
		/// field name and stays in the value.
		/// </summary>
		public const string COST_EQUIPMENT_REF = "COST_Equipment_REF";
		public const string COST_OPERATOR_REF = "COST_Operator_REF";
		public const string COST_MEMO = "COST_Memo";
		/// <summary>
		/// These come in Start/End pairs rather than Is/To, with one pair for each timed step from
		/// pot life to site time.
		/// </summary>
		public const string COST_POTLIFESTART = "COST_PotLifeStart";
		public const string COST_POTLIFEEND = "COST_PotLifeEnd";
		public const string COST_MIXTIMESTART = "COST_MixTimeStart";
		public const string COST_MIXTIMEEND = "COST_MixTimeEnd";
		public const string COST_PROCTIMESTART = "COST_ProcTimeStart";
		public const string COST_PROCTIMEEND = "COST_ProcTimeEnd";
		public const string COST_HARDENTIMESTART = "COST_HardenTimeStart";
		public const string COST_HARDENTIMEEND = "COST_HardenTimeEnd";
		public const string COST_HEATINGTIMESTART = "COST_HeatingTimeStart";
		public const string COST_HEATINGTIMNEEND = "COST_HeatingTimneEnd";
		public const string COST_SITETIMESTART = "COST_SiteTimeStart";
		public const string COST_SITETIMEEND = "COST_SiteTimeEnd";
		/// <summary>
		/// The closing fields end with the same SortOrder, SysData, Deleted and TimeStamp tail that
		/// the other entity classes in this document use.
		/// </summary>
		public const string COST_CONTROL = "COST_Control";
		public const string COST_SORTORDER = "COST_SortOrder";
		public const string COST_SYSDATA = "COST_SysData";
		public const string COST_DELETED = "COST_Deleted";
		public const string COST_TIMESTAMP = "COST_TimeStamp";
		/// <summary>
		/// The V_COST_ group carries a V_ prefix in both identifier and value, which sets these
		/// names apart from the COST_ fields above; each is a separate constant like the rest.
		/// </summary>
		public const string V_COST_DOMILLCUT = "V_COST_DoMillCut";
		public const string V_COST_GWENTRY = "V_COST_GWEntry";
		public const string V_COST_PACKINGOK = "V_COST_PackingOK";
		public const string V_COST_PREPARESOIL = "V_COST_PrepareSoil";
		public const string V_COST_MANUFACTURERRESIN = "V_COST_ManufacturerResin";
		public const string V_COST_DOUVCHECK = "V_COST_DoUVCheck";
		public const string V_COST_CALIBRATION = "V_COST_Calibration";
		public const string V_COST_DISPOSECONDENSATE = "V_COST_DisposeCondensate";
		public const string V_COST_VISUALINSPECTION = "V_COST_VisualInspection";
		public const string V_COST_FIXPOINTS = "V_COST_FixPoints";
		public const string V_COST_PACKAGEINTACT = "V_COST_PackageIntact";
		public const string V_COST_REPAIRDEFECTS = "V_COST_RepairDefects";
		public const string V_COST_REPAIRCORROSION = "V_COST_RepairCorrosion";
		public const string V_COST_WATERSATURATION = "V_COST_WaterSaturation";
		public const string V_COST_BONDINGBRIDGE = "V_COST_BondingBridge";
		public const string V_COST_LIGHTBACKGND = "V_COST_LightBackgnd";
		public const string V_COST_DOAFTERCARE = "V_COST_DoAfterCare";
		public const string V_COST_TENSILESTRENGTH = "V_COST_TensileStrength";
		public const string V_COST_DOGRINDING = "V_COST_DoGrinding";
		#endregion

		#region Constructors
		/// <summary>
		/// Each constructor only passes its argument to the matching BaseObjects constructor; none
		/// creates a JOBREPCOST or assigns a key.
		/// </summary>
		public JobRepCost() : base() { }
		public JobRepCost(JOBREPCOST obj) : base(obj) { }
		public JobRepCost(JOBREPCOST[] obj) : base(obj) { }
		public JobRepCost(System.Exception err) : base(err) { }
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Passes the context, criteria, orderBy, skip and take unchanged to the inherited
		/// GetObjects and returns its JOBREPCOST array as is; this class adds no filter or ordering
		/// of its own.
		/// </summary>
		public static JOBREPCOST[] JOBREPCOSTS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{ return GetObjects(ent, criteria, orderBy, skip, take); }
		#endregion
	}
}
