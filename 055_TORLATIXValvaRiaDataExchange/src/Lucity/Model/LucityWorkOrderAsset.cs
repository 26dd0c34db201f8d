/*
 * Holds one asset attached to a work order: LucityWorkOrder keeps a list of these in its Assets
 * property, and each entry may carry a nested pipe or structure inventory record. Apart from those
 * two references, every member is a plain settable value, and nothing in this class parses,
 * validates or computes anything. Most scalars are nullable, so null means no value was supplied
 * rather than zero or false.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model {

	/// <summary>
	/// Binary runtime serialization needs every field type in the object graph to be serializable
	/// as well, so this attribute only holds up if LucityPipeInventory and LucityStructureInventory
	/// are also marked.
	/// </summary>
	[Serializable]
	public class LucityWorkOrderAsset : LucityBaseObject {

		/// <summary>
		/// The pipe and structure references are independent: nothing here requires exactly one of
		/// them, so both, either or neither may be null.
		/// </summary>
		public LucityPipeInventory PipeInventory { get; set; }
		
		public LucityStructureInventory StructureInventory { get; set; }

		public string AssetComment { get; set; }
		public string AssetCommonID1 { get; set; }
		public string AssetCommonID2 { get; set; }
		public string AssetDescription1 { get; set; }
		public string AssetDescription2 { get; set; }
		public Int32? AssetInventoryID { get; set; }
		public Int32? AssetLinkingID { get; set; }
		/// <summary>
		/// Here this is a nullable Int32, but LucityWorkOrder.AutoNumber is a string, so copying
		/// between the two needs an explicit conversion and a rule for non-numeric text.
		/// </summary>
		public Int32? AutoNumber { get; set; }
		public string CategoryCode { get; set; }
		public string CategoryType { get; set; }
		/// <summary>
		/// Dates and times are kept as raw strings with no parsing or format check, so any text
		/// round-trips unchanged.
		/// </summary>
		public string CompletionDate { get; set; }
		public string CompletionTime { get; set; }
		public string CreatedBy { get; set; }
		public string CreationDateTime { get; set; }
		public double? CurrentRead1 { get; set; }
		public double? CurrentRead2 { get; set; }
		public double? CurrentRead3 { get; set; }
		public string Defect { get; set; }
		public string DefectDescription { get; set; }
		public double? DefectDistance { get; set; }
		public double? DefectEstimatedGallonsPerMinute { get; set; }
		public string DefectLocation { get; set; }
		public string DefectLocation2 { get; set; }
		public string DefectLocation2Description { get; set; }
		public string DefectLocationDescription { get; set; }
		public double? DefectObservedGallonsPerMinute { get; set; }
		public double? DefectRating { get; set; }
		public bool? DocumentAvailable { get; set; }
		public Int32? FixedAssetID { get; set; }
		/// <summary>
		/// Hourmeter, Odometer and OtherMeter are double here but float on LucityWorkOrder, so
		/// copying across narrows the value: 0.1 stored as float reads back as 0.10000000149011612.
		/// </summary>
		public double? Hourmeter { get; set; }
		public string InitiatedDateTime { get; set; }
		public string InspectionSource { get; set; }
		public string LastModifiedBy { get; set; }
		public string LastModifiedDate { get; set; }
		public string LastModifiedTime { get; set; }
		/// <summary>
		/// A plain number with no check against the LucityWorkOrder whose Assets list actually
		/// holds this object.
		/// </summary>
		public Int32? LinkToWorkOrder { get; set; }
		/// <summary>
		/// The Int16 codes hold only -32768 to 32767; an unchecked cast from a larger int wraps
		/// silently, so 40000 becomes -25536.
		/// </summary>
		public Int16? MeterLocStatusCode { get; set; }
		public string MeterLocStatusType { get; set; }
		public string MobileTimestamp { get; set; }
		public string NewMeter { get; set; }
		public double? NewRead1 { get; set; }
		public double? NewRead2 { get; set; }
		public double? NewRead3 { get; set; }
		public string ObjectType { get; set; }
		public double? Odometer { get; set; }
		public string OldMeter { get; set; }
		public double? OtherMeter { get; set; }
		public string PMDescription { get; set; }
		public string RowVersion { get; set; }
		public Int16? Sequence { get; set; }
		public double? UnassignedTaskCosts { get; set; }
		public double? Units { get; set; }
		/// <summary>
		/// User fields mix Int16 code with string type pairs, doubles, strings and bools, and their
		/// meaning is fixed only by whatever fills them.
		/// </summary>
		public Int16? User10Code { get; set; }
		public string User10Type { get; set; }
		public double? User11 { get; set; }
		public double? User12 { get; set; }
		public double? User13 { get; set; }
		public double? User14 { get; set; }
		public double? User15 { get; set; }
		public double? User16 { get; set; }
		public double? User17 { get; set; }
		public string User18 { get; set; }
		public string User19 { get; set; }
		public Int16? User1Code { get; set; }
		public string User1Type { get; set; }
		public string User20 { get; set; }
		public string User21 { get; set; }
		public string User22 { get; set; }
		public string User23 { get; set; }
		public bool? User24 { get; set; }
		public bool? User25 { get; set; }
		public bool? User26 { get; set; }
		public bool? User27 { get; set; }
		public Int16? User28Code { get; set; }
		public string User28Type { get; set; }
		public Int16? User29Code { get; set; }
		public string User29Type { get; set; }
		public Int16? User2Code { get; set; }
		public string User2Type { get; set; }
		public Int16? User30Code { get; set; }
		public string User30Type { get; set; }
		public Int16? User31Code { get; set; }
		public string User31Type { get; set; }
		public Int16? User32Code { get; set; }
		public string User32Type { get; set; }
		public double? User33 { get; set; }
		public double? User34 { get; set; }
		public double? User35 { get; set; }
		public double? User36 { get; set; }
		public double? User37 { get; set; }
		public string User38 { get; set; }
		public string User39 { get; set; }
		public Int16? User3Code { get; set; }
		public string User3Type { get; set; }
		public string User40 { get; set; }
		public string User41 { get; set; }
		public string User42 { get; set; }
		public string User43 { get; set; }
		public string User44 { get; set; }
		public string User45 { get; set; }
		public string User46 { get; set; }
		public string User47 { get; set; }
		public bool? User48 { get; set; }
		public bool? User49 { get; set; }
		public Int16? User4Code { get; set; }
		public string User4Type { get; set; }
		public bool? User50 { get; set; }
		public bool? User51 { get; set; }
		public bool? User52 { get; set; }
		public Int16? User5Code { get; set; }
		public string User5Type { get; set; }
		public Int16? User6Code { get; set; }
		public string User6Type { get; set; }
		public Int16? User7Code { get; set; }
		public string User7Type { get; set; }
		public Int16? User8Code { get; set; }
		public string User8Type { get; set; }
		public Int16? User9Code { get; set; }
		public string User9Type { get; set; }
		public string WorkOrderComment { get; set; }
		public double? WorkOrderCost { get; set; }
	}
}
