/*
 * Defines the string codes that identify messages. Because they are const, the compiler copies
 * each value into every assembly that references it, so changing a value means rebuilding those
 * assemblies too. Values vary in letter case and sometimes in wording from their member names. A
 * match by ordinary string equality therefore needs the exact value shown here, not one derived
 * from the member name.
 */
namespace TORLATIX.ValvaRia.MQ
{
	// Codes must not be enum to make external expansion simple!
	public class MessageCodes
	{
		public const string ProjectId = "projectid";

		public const string VxConnectionMode = "vxconnectionmode";

		/// <summary>
		/// The transmitted value is "currentsection", which shares no wording with the member name.
		/// </summary>
		public const string InitCompleted = "currentsection";

		public const string Init = "init";

		public const string Select = "select";

		public const string Create = "create";

		public const string Modify = "modify";

		public const string Delete = "delete";

		public const string ModifyByKey = "modifyByKey";

		public const string DeleteByKey = "deleteByKey";

		public const string Batch = "batch";

		/// <summary>
		/// Capitalised "BatchId", unlike the lower-case "batch" and "batchdelete" around it.
		/// </summary>
		public const string BatchId = "BatchId";

		public const string BatchDelete = "batchdelete";

		public const string ScanEx = "ScanEx";

		/// <summary>
		/// The value has a lower-case "s" ("Cleverscan"), unlike the member name.
		/// </summary>
		public const string CleverScan = "Cleverscan";

		public const string MetaDB = "MetaDB";

		public const string Alive3D = "alive3D";

		public const string Closed3D = "closed3D";

		public const string AliveMap = "aliveMap";

		public const string ClosedMap = "closedMap";

		public const string Filter = "filter";

		public const string JoinPipes = "joinPipes";

		public const string SplitPipes = "splitPipes";

		public const string InvertPipesDirection = "invertPipesDirection";

		/// <summary>
		/// Sent as the upper-case "THEME".
		/// </summary>
		public const string Theme = "THEME";

		public const string GetVisibleRowKeys = "getVisibleRowKeys";

		public const string GetSectionMeasurement = "getSectionMeasurement";

		public const string GetNodeMeasurement = "getNodeMeasurement";

		public const string ProjectPicture = "projectPicture";

		public const string GetLogo = "getLogo";

		public const string SetFile = "setFile";

		public const string GetFile = "getFile";

		public const string OpenFileDialog = "openFileDialog";

		/// <summary>
		/// Upper-case with an underscore, and distinct from the "getVisibleRowKeys" value of
		/// GetVisibleRowKeys.
		/// </summary>
		public const string VisibleRowsKeys = "VISIBLE_ROW_KEYS";

		public const string Reinitialize = "reinitialize";

		public const string SelectRange = "SELECT_RANGE";

		/// <summary>
		/// The value is "wordorder", spelled differently from the member name.
		/// </summary>
		public const string WorkOrder = "wordorder";

		public const string WorkOrderChanged = "WORKORDER_CHANGED";

		public const string ProjectReinitialized = "PROJECT_REINITIALIZE";

		public const string DistanceChanged = "DistanceChanged";

		public const string SelectDirection = "SelectDirection";

		public const string SelectDirectionEnd = "SelectDirectionEnd";

		public const string PlotNode = "PlotNode";

		public const string ShiftNode = "ShiftNode";

		public const string CalibrationStart = "CalibrationStart";

		public const string CalibrationEnd = "CalibrationEnd";

		public const string ValueList = "valuelist";

		public const string TemplateCaption = "templatecaption";

		public const string Error = "error";

		public const string GetTemplateData = "GETTEMPLATEDATA";

		public const string GetVisibleSectionsAndConnected = "VISIBLESECTIONSANDCONNECTED";

		public const string SectionPageChanged = "SECTIONPAGECHANGED";

		/// <summary>
		/// Sent as the short form "CMD".
		/// </summary>
		public const string Command = "CMD";

		///Standalone application sends this to VX which notifies VX Enterprise to create a work order at the server.
		public const string EnterpriseCreateWorkOrder = "createWorkOrder";

		public const string VxUserLevel = "vxUserLevel";

		public const string ApplyMeasurementShapeToSection = "APPLYMEASUREMENTSHAPETOSECTION";

		public const string PostProcessing = "POSTPROCESSING";

		public const string Options = "OPTIONS";

		public const string SetInspectionDirection = "setInspectionDirection";

		public const string RecalculateCoordinates = "recalculateCoordinates";

		public const string OpenProject = "PROJECT_OPEN";

		public const string CloseProject = "PROJECT_CLOSE";

		public const string VxApplicationClosed = "VX_CLOSED";
	}
}
