/*
 * Wraps the JOBREPPOS entity in the JobRepPos business class and lists its field names as string
 * constants. It adds no state or logic: constructors pass an entity, an array or an exception to
 * BaseObjects, and JOBREPPOSS forwards a criteria, order and paging request to the inherited
 * GetObjects.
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
	/// Generic arguments tie this wrapper to JOBREPPOS, the entity type that JOBREPPOSS returns.
	/// </summary>
	[Serializable]
	[DataContract]
	[DefaultProperty("Name")]
	public sealed class JobRepPos : BaseObjects<JobRepPos, JOBREPPOS>
	{
		#region Constants
		/// <summary>
		/// Each value is the entity field name it stands for, and where casing differs from the
		/// identifier the value is the one to use; for example POS_MERGESTATUS holds
		/// "POS_MERGEStatus" and POS_WORKSTATUS holds "POS_WORKStatus".
		/// </summary>
		public const string POS_PK = "POS_PK";
		public const string POS_JOBREPORT_FK = "POS_JobReport_FK";
		public const string POS_REPPOS_REF = "POS_RepPos_REF";
		public const string POS_TYPE = "POS_Type";
		public const string POS_LEVEL = "POS_Level";
		public const string POS_PRODUCTGROUP = "POS_ProductGroup";
		public const string POS_REHABGROUP = "POS_RehabGroup";
		/// <summary>
		/// Several fields end in _REF and one in _FK; the suffix is part of the field name and is
		/// kept in the value.
		/// </summary>
		public const string POS_METHODGROUP_REF = "POS_MethodGroup_REF";
		public const string POS_SINGLEMETHOD_REF = "POS_SingleMethod_REF";
		public const string POS_COSTPOS_REF = "POS_CostPos_REF";
		public const string POS_WORKPROC = "POS_WorkProc";
		public const string POS_NUMBER = "POS_Number";
		public const string POS_POSITION = "POS_Position";
		public const string POS_SUBPOSITION = "POS_SubPosition";
		public const string POS_ITEMNO = "POS_ItemNo";
		/// <summary>
		/// Numbered fields such as Text1 to Text3, Quantity1 and 2, Price1 and 2, Discount1 and 2
		/// and Total1 and 2 are separate fields with one constant each.
		/// </summary>
		public const string POS_TEXT1 = "POS_Text1";
		public const string POS_TEXT2 = "POS_Text2";
		public const string POS_TEXT3 = "POS_Text3";
		public const string POS_QUANTITY1 = "POS_Quantity1";
		public const string POS_QUANTITY2 = "POS_Quantity2";
		public const string POS_UNIT = "POS_Unit";
		public const string POS_PRICE1 = "POS_Price1";
		public const string POS_PRICE2 = "POS_Price2";
		public const string POS_DISCOUNT1 = "POS_Discount1";
		public const string POS_DISCOUNT2 = "POS_Discount2";
		public const string POS_VATRATE = "POS_VATRate";
		public const string POS_TOTAL1 = "POS_Total1";
		public const string POS_TOTAL2 = "POS_Total2";
		public const string POS_PRIORITY = "POS_Priority";
		public const string POS_WITHEASYTOUSE = "POS_WithEasyToUse";
		public const string POS_SILO = "POS_Silo";
		public const string POS_CARRIAGEPAID = "POS_CarriagePaid";
		public const string POS_OFFERS = "POS_Offers";
		public const string POS_WATERCONSUMPTION = "POS_WaterConsumption";
		public const string POS_ELECTRICCONSUMPTION = "POS_ElectricConsumption";
		public const string POS_RECIPIENT = "POS_Recipient";
		public const string POS_DELIVERYNOTE = "POS_DeliveryNote";
		public const string POS_CARGOSHIP = "POS_CargoShip";
		public const string POS_DISTANCE = "POS_Distance";
		public const string POS_CLOCKPOS1 = "POS_ClockPos1";
		public const string POS_CLOCKPOS2 = "POS_ClockPos2";
		public const string POS_COLOR = "POS_Color";
		public const string POS_JOBPOS_REF = "POS_JobPos_REF";
		public const string POS_OBJECTTYPE = "POS_ObjectType";
		public const string POS_OBJECT_REF = "POS_Object_REF";
		public const string POS_ZONE_REF = "POS_Zone_REF";
		public const string POS_WORKGROUP_REF = "POS_WorkGroup_REF";
		public const string POS_WORKPROC_REF = "POS_WorkProc_REF";
		public const string POS_OPERATOR_REF = "POS_Operator_REF";
		public const string POS_PRESENT_REF = "POS_Present_REF";
		public const string POS_EQUIPMENT_REF = "POS_Equipment_REF";
		public const string POS_CAMERA_REF = "POS_Camera_REF";
		/// <summary>
		/// The three Docu fields and the three status fields (GAEB, MERGE, WORK) are independent
		/// columns, each with its own constant.
		/// </summary>
		public const string POS_DOCUBEFORE = "POS_DocuBefore";
		public const string POS_DOCUMILLCUT = "POS_DocuMillCut";
		public const string POS_DOCUAFTER = "POS_DocuAfter";
		public const string POS_MEMO = "POS_Memo";
		public const string POS_GAEBSTATUS = "POS_GAEBStatus";
		public const string POS_MERGESTATUS = "POS_MERGEStatus";
		public const string POS_WORKSTATUS = "POS_WORKStatus";
		public const string POS_SORTORDER = "POS_SortOrder";
		public const string POS_SYSDATA = "POS_SysData";
		public const string POS_DELETED = "POS_Deleted";
		public const string POS_TIMESTAMP = "POS_TimeStamp";
		#endregion

		#region Constructors
		/// <summary>
		/// These only pass their argument to the matching base constructor; none creates an entity
		/// or a key.
		/// </summary>
		public JobRepPos() : base() { }
		public JobRepPos(JOBREPPOS obj) : base(obj) { }
		public JobRepPos(JOBREPPOS[] obj) : base(obj) { }
		public JobRepPos(System.Exception err) : base(err) { }
		#endregion

		#region Public Static Methods
		/// <summary>
		/// Passes context, criteria, orderBy, skip and take unchanged to GetObjects and returns its
		/// JOBREPPOS array as is.
		/// </summary>
		public static JOBREPPOS[] JOBREPPOSS(WCUSEREntities ent, string criteria, string orderBy, int skip, int take)
		{ return GetObjects(ent, criteria, orderBy, skip, take); }
		#endregion
	}
}
